/*
 * Controls a car by its viewport depth from the main camera: outside -5 to 45 it deactivates
 * itself instead of being destroyed, and after each activation its first pass through 29.5 to 30
 * units ahead turns it round and drives it 80 units down local z. Becoming visible plays its horn
 * five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class destroyer : MonoBehaviour
{
    #region Veriable declaration
    public Vector3 viewPos;
    private bool once;

    #endregion

    #region destroyer For cars when goes out of screen
    private void OnBecameInvisible()
    {

       
    }
    void OnEnable()
    {
        // Resetting on each activation lets a reactivated car turn and drive again.
        once = false;
    }

    void OnBecameVisible()
    {
        Invoke("CarHorn", 5);
    }

    void CarHorn()
    {
        // Needs an AudioSource on the same object.
        GetComponent<AudioSource>().Play();
    }
    void Update()
    {


        if (Camera.main != null)
        {
            viewPos = Camera.main.WorldToViewportPoint(transform.position);
            // deactivating cars 
            if (viewPos.z < -5 || viewPos.z > 45)
            {

                gameObject.SetActive(false);
	 

          

            }
             
           
            // Inside the band 29.5 to 30 units ahead, the car is turned to yaw 180 and starts
            // moving, once each time it is activated.
            if (viewPos.z < 30 && viewPos.z > 29.5 && gameObject.activeSelf == true && !once)
            {


                gameObject.transform.localEulerAngles = new Vector3(gameObject.transform.localEulerAngles.x, 180, gameObject.transform.localEulerAngles.z);
                StartCoroutine(moveCar());
                once = true;
            }
           


        }
    }

    void OnCollisionEnter(Collision ObtasclesInfrontOfCar)
    {
        if (ObtasclesInfrontOfCar.gameObject.tag == "Barrier")
        {
            Debug.Log("BArrier");

        }
    }


    private IEnumerator moveCar()
    {


        // At 3 units per second the 80-unit drive takes about 27 s.
        float targetValue = transform.localPosition.z - 80.0f;





        // The drive also stops once playerController.startGame is false, leaving the car where it
        // is.
        while (Mathf.Abs(transform.localPosition.z - targetValue) >= 0.3f && playerController.startGame == true)
        {

            transform.localPosition -= Vector3.forward * Time.deltaTime * 3;

            yield return 0;


        }


    }
    #endregion
}
