/*
 * Turns its object off when its viewport depth from the main camera is between -6 and -8, that is,
 * just behind it; it can be set active again later.
 */
using UnityEngine;

public class deactivatingPowerUps : MonoBehaviour
{
    #region Veriable Declaration
   public Vector3 viewPos;

	

    private void OnBecameInvisible()
    {

       

    }
    void Update()
    {


        if (Camera.main != null)
        {
            viewPos = Camera.main.WorldToViewportPoint(transform.position);
            if (viewPos.z < -6 && viewPos.z > -8 && gameObject.activeSelf)
            {

                gameObject.SetActive(false);
            }

        }
    }
    #endregion
}
