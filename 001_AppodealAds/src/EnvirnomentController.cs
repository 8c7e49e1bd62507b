/*
 * Moves and turns three reusable track pieces, scene1 to scene3, as the player reaches one piece's
 * end point. CreateNewTrack2 is a coroutine keyed on that end point's name. A front end point
 * moves the next piece in the cycle scene1, scene3, scene2 to that point and spawns balloons and
 * cars on it over about two seconds. The left and right end points turn scene1 by 90 degrees and
 * place it at the turn. It relies on the BalloonController and CarsController singletons.
 */
using UnityEngine;
using System.Collections;

public class EnvirnomentController : MonoBehaviour
{
    public GameObject ParentEnvirnoment;
    public GameObject scene1, scene2, scene3, scene4;
    int currentScene = 1;
    int carPositionfromLeft = 1;
    int carPositionfromRight = 3;
    public static EnvirnomentController instance;

    // Use this for initialization
    void Start()
    {
        instance = this;
    }
    bool turndirection;
    /// <summary>
    /// Must be started with StartCoroutine; called directly, the returned iterator does nothing
    /// until it is advanced.
    /// </summary>
    public IEnumerator CreateNewTrack2(GameObject EndPoint)
    {
        if (EndPoint.name == "scene1front")
        {

            // Copies scene1's yaw to scene2 and scene3, so after a turn the pieces that follow run
            // in the same direction.
            if (scene1.transform.localEulerAngles.y != scene2.transform.localEulerAngles.y)
            
            {
              scene2.transform.localEulerAngles = scene3.transform.localEulerAngles  = scene1.transform.localEulerAngles;
            }


            scene3.transform.position = EndPoint.transform.position;
            BalloonController.instance.createBalloon(EndPoint, scene1);
            // Three cars 0.8 seconds apart after a single balloon. The other two front cases spawn
            // a balloon with each car, 1.05 seconds apart.
            int i = 0;
            while (i <= 2)
            {
              CarsController.instance.createCar2(EndPoint, scene1);
         
                yield return new WaitForSeconds(0.8f);
                i++;
            }


        }
        else if (EndPoint.name == "scene3front")
        {
            scene2.transform.position = EndPoint.transform.position;
            int i = 0;
            while (i <= 2)
            {

                
                BalloonController.instance.createBalloon(EndPoint, scene3);
                CarsController.instance.createCar2(EndPoint,scene3);
               
                yield return new WaitForSeconds(1.05f);
                i++;
            }
        }
        else if (EndPoint.name == "scene2front")
        {
            scene1.transform.position = EndPoint.transform.position;
            int i = 0;
            while (i <= 2)
            {
                BalloonController.instance.createBalloon(EndPoint,scene2);
                CarsController.instance.createCar2(EndPoint,scene2);
                
                yield return new WaitForSeconds(1.05f);
                i++;
            }

        }
        else if (EndPoint.name == "scene2left")
        {

            int CarPositionOnTrack = Random.Range(0, 3);

           

   // Turning left subtracts 90 degrees. Read back in the 0 to 360 range, yaw 0 becomes 270 and
   // takes the first offset below.
   scene1.transform.localEulerAngles = new Vector3(0, scene1.transform.localEulerAngles.y - 90, 0); 
            
                           
  // Each yaw has its own small offset from the end point to line the turned piece up with the
  // corner.
  if (scene1.transform.localEulerAngles.y < 271 && scene1.transform.localEulerAngles.y > 269) {
            scene1.transform.position = new Vector3 (EndPoint.transform.position.x + 0.444f,
                 EndPoint.transform.position.y - 0.0361f, EndPoint.transform.position.z - 0.323f);
        } else if(scene1.transform.localEulerAngles.y < 181 && scene1.transform.localEulerAngles.y > 179){
            scene1.transform.position = new Vector3 (EndPoint.transform.position.x+0.34f, EndPoint.transform.position.y-0.0252f, EndPoint.transform.position.z);
        }else if(scene1.transform.localEulerAngles.y < 91 && scene1.transform.localEulerAngles.y > 89){
            scene1.transform.position = new Vector3 (EndPoint.transform.position.x, EndPoint.transform.position.y-0.0221f, EndPoint.transform.position.z+.3215f);
        }else if(scene1.transform.localEulerAngles.y < 1 || scene1.transform.localEulerAngles.y > 359){
            scene1.transform.position = new Vector3 (EndPoint.transform.position.x-0.341f, EndPoint.transform.position.y-0.0157f, EndPoint.transform.position.z-0.0781f);
        }


            BalloonController.instance.createBalloon(EndPoint, scene1);
            CarsController.instance.createCar2(EndPoint, scene1);
                
            
        
        }
        else if (EndPoint.name == "scene3right")
        {

            int CarPositionOnTrack = Random.Range(0, 3);
            // Turning right adds 90 degrees and, unlike the left turn, places the piece exactly at
            // the end point.
            scene1.transform.localEulerAngles = new Vector3(0, scene1.transform.localEulerAngles.y + 90, 0);
            scene1.transform.position = EndPoint.transform.position;
            BalloonController.instance.createBalloon(EndPoint,scene1);
            CarsController.instance.createCar2(EndPoint, scene1);
        }
    }
}
