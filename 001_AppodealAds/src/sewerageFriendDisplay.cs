using UnityEngine;

public class sewerageFriendDisplay : MonoBehaviour
{ 
    #region Veirable declaration
    private Vector3 viewPos;

    /// <summary>
    /// Only onceDown gets the initializer. onceUp starts false.
    /// </summary>
    private bool onceUp, onceDown = true;
    // managing the timmer of sewerage display
    private float timmer;
    // the amount of friens to choose random number eg( 0-2)
    private int Character;

    //array of Characters whch will differ each time player passes the sewerage
    public GameObject[] Swerage_Characters;

    #endregion
    private void OnBecameInvisible()
    {

      
    }
	void Update () {
        if (Camera.main != null)
        {
            viewPos = Camera.main.WorldToViewportPoint(transform.position);
        }

        // adding timer like 40f to character comes up 
        timmer = timmer + Time.deltaTime;
        ////when the sewrage friend isn viwwport render 
       if( viewPos.z<10 && viewPos.z>8 && !onceUp && timmer > 40 )
        {

            // Picks index 0 to 2 and pops up when 8 to 10 units ahead and more than 40 s have
            // passed since the last pop.
            Character = Random.Range(0, 3);
            Swerage_Characters[Character].SetActive(true);
            iTween.MoveBy(gameObject, iTween.Hash("y", 0.53f, "easeType", "easeInQuart"));
            onceUp = true;
            onceDown = false;
            timmer = 0;
        }
        //if player cross the sewerage character goes back down
		if(viewPos.z<-5 && viewPos.z<-7 && !onceDown)
        {
            Swerage_Characters[Character].SetActive(false);
            onceUp = false;
            iTween.MoveBy(gameObject, iTween.Hash("y", -0.53f, "easeType", "easeInQuart"));
            onceDown = true;

        }
	}
}
