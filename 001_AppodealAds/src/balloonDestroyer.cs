using UnityEngine;

public class balloonDestroyer : MonoBehaviour
{
    #region Veriable declartion
    public Vector3 viewPos;

    public GameObject AccidentColliderOnbarrierLeft;
    public GameObject AccidentColliderOnbarrierRight;


    #endregion

    #region controlling the Deletion of Balloon and barrier

    private void OnBecameInvisible()
    {
        Debug.Log("gone");
    }
    void Update()
    {


        if (Camera.main != null)
        {
            // Viewport z is the distance along the camera's forward axis in world units. Negative
            // means behind the camera.
            viewPos = Camera.main.WorldToViewportPoint(transform.position);
            // destroy balloon when it goes below -10 in z -axsis in view pot
            if (viewPos.z < -10)
            {

                // Destroyed once it is more than 10 units behind the camera.
                Destroy(gameObject);


            }

        }





        // when the barrier comes below twelve in viewport the accident colliders are activated
        if (gameObject.tag == "Barrier")
        {
            // A barrier's accident colliders switch on once it is less than 12 units ahead, and
            // they stay on.
            if (viewPos.z < 12)
            {
                //switch on accident colliders
                AccidentColliderOnbarrierRight.SetActive(true);
                AccidentColliderOnbarrierLeft.SetActive(true);


            }

        }

    }

    #endregion
}
