/*
 * Spawns balloon formations and obstacles on the track. EnvirnomentController calls createBalloon
 * with the newest piece and its end point. The piece's yaw chooses which world axis the formation
 * is spread across, and every fifth call adds an obstacle unless the player is flying. Each frame,
 * Update sets the spawn height from the flying flag. It also attaches one balloon to a car
 * whenever cars[0] is switched on, using the yaw CarsController gave carParent.
 */
using UnityEngine;

public class BalloonController : MonoBehaviour
{
    public GameObject[] balloonFormation;
    public GameObject[] obstacles;
    public static BalloonController instance;
    public GameObject Initialposition;
    public float BalloonPos;
    public int count;
    /// <summary>
    /// Set in Update and subtracted from the end point's height. With the end point at y 2, a
    /// balloon spawns at 1.88 on foot and at 8.75 while flying.
    /// </summary>
    private float HeightOfBalloonInstantiate;
    public float xfor1stForm = 0.5f;
    public float xfor3rdForm = 1.5f;
    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    public void createBalloon(GameObject endpoint,GameObject SceneName)
    {
        // Counts every call from 1 to 5 and restarts after the fifth; on the fifth call while not
        // flying an obstacle spawns.
        count = count % 5 + 1;

        // Yaw must lie within one degree of 270, 180, 90 or 0; Unity reports it in 0..360, so the
        // 0 case catches 359 to 360 and 0 to 1, and other yaws spawn nothing.
        if (SceneName.transform.localEulerAngles.y > 269 && SceneName.transform.localEulerAngles.y < 271)
        {
            // At yaw 270, x comes from Initialposition and z is random around the end point. For
            // example, an end point at z 10 gives a value between 9.34265 and 10.8.
            GameObject spwnBalloon = (GameObject)Instantiate(balloonFormation[0], new Vector3(Initialposition.transform.position.x, endpoint.transform.position.y - HeightOfBalloonInstantiate, Random.Range(endpoint.transform.position.z - 0.65735f, endpoint.transform.position.z + 0.8f)),Quaternion.Euler(0,SceneName.transform.localEulerAngles.y,0));
            if (count == 5 && !playerController.flying)
            {
            // The obstacle sits 0.051 above the balloon, turned against the track. Resetting count
            // to 0 makes the next call's count 1.
            Instantiate(obstacles[0], new Vector3(spwnBalloon.transform.position.x,spwnBalloon.transform.position.y+0.051f,spwnBalloon.transform.position.z), Quaternion.Euler(0,SceneName.transform.localEulerAngles.y-180,0));
            count=0;
            }
        }
        else if (SceneName.transform.localEulerAngles.y > 179 &&
 SceneName.transform.localEulerAngles.y < 181)
        {
            // At yaw 180 the roles swap: x is random around the end point and z comes from
            // Initialposition.
            GameObject spwnBalloon = (GameObject)Instantiate(balloonFormation[0], new Vector3(Random.Range(endpoint.transform.position.x - 0.65735f, endpoint.transform.position.x + 0.8f), endpoint.transform.position.y - HeightOfBalloonInstantiate, Initialposition.transform.position.z),Quaternion.Euler(0,SceneName.transform.localEulerAngles.y,0));
            if (count == 5 && !playerController.flying)
            {
            // On yaws 180 and 0 the obstacle is also moved 8 units along z from the balloon.
            Instantiate(obstacles[0], new Vector3(spwnBalloon.transform.position.x,spwnBalloon.transform.position.y+0.051f,spwnBalloon.transform.position.z +8), Quaternion.Euler(0,SceneName.transform.localEulerAngles.y-180,0));
            count=0;
            }
        }
        else if (SceneName.transform.localEulerAngles.y > 89 &&
 SceneName.transform.localEulerAngles.y < 91)
        {
            GameObject spwnBalloon = (GameObject)Instantiate(balloonFormation[0], new Vector3(Initialposition.transform.position.x, endpoint.transform.position.y - HeightOfBalloonInstantiate, Random.Range(endpoint.transform.position.z - 0.65735f, endpoint.transform.position.z + 0.8f)),Quaternion.Euler(0,SceneName.transform.localEulerAngles.y,0));
            if (count == 5 && !playerController.flying)
            {
            // For yaw 90, adding 180 gives 270, the same facing that subtracting 180 would give.
            Instantiate(obstacles[0], new Vector3(spwnBalloon.transform.position.x,spwnBalloon.transform.position.y+0.051f,spwnBalloon.transform.position.z), Quaternion.Euler(0,SceneName.transform.localEulerAngles.y+180,0));
            count=0;
            }
        }
        else if (SceneName.transform.localEulerAngles.y > 359 ||
SceneName.transform.localEulerAngles.y < 1)
        {
            // Here the lower bound is 0.60735 below the end point's x, where the other yaws use
            // 0.65735.
            GameObject spwnBalloon = (GameObject)Instantiate(balloonFormation[0], new Vector3(Random.Range(endpoint.transform.position.x - 0.60735f, endpoint.transform.position.x + 0.8f), endpoint.transform.position.y - HeightOfBalloonInstantiate, Initialposition.transform.position.z), Quaternion.Euler(0,SceneName.transform.localEulerAngles.y,0));
            if (count ==  5 && !playerController.flying)
            {
            Instantiate(obstacles[0], new Vector3(spwnBalloon.transform.position.x,spwnBalloon.transform.position.y+0.051f,spwnBalloon.transform.position.z +8), Quaternion.Euler(0,SceneName.transform.localEulerAngles.y-180,0));
            count=0;
            }
        }
    }

 public void Update()
 {
 	  // Recomputed every frame, so a change in flying takes effect on the next createBalloon call.
 	  if(playerController.flying)
         { 
         HeightOfBalloonInstantiate=-6.75f;
         }else
         HeightOfBalloonInstantiate=0.12f;

 	// Spawns one balloon per activation of cars[0]. The once flag blocks repeats while that car
 	// stays active and is cleared when it is switched off. If carParent's yaw fits none of the
 	// four windows, once stays false and the check runs again next frame.
 	if (CarsController.instance.cars[0].activeSelf && ! once) {
 				if (CarsController.instance.carParent.transform.localEulerAngles.y > 269 &&
                    CarsController.instance.carParent.transform.localEulerAngles.y < 271) {
 					// At yaws 270 and 90 the balloon goes 4 units along x from cars[6] and 0.8 up.
 					// It is parented to that car so it moves with it.
 					GameObject spwnBalloon = (GameObject)Instantiate (balloonFormation [0], new Vector3 (CarsController.instance.cars [6].transform.position.x+4, CarsController.instance.cars [6].transform.position.y+0.8f, CarsController.instance.cars [6].transform.position.z), Quaternion.Euler (0, CarsController.instance.carParent.transform.localEulerAngles.y, 0));
					
                   
                    spwnBalloon.transform.parent = 	CarsController.instance.cars [6].transform;
                   
                   
 					once = true;
                } else if (CarsController.instance.carParent.transform.localEulerAngles.y > 179 &&
                    CarsController.instance.carParent.transform.localEulerAngles.y < 181) {
 					// At yaws 180 and 0 the balloon goes 4.75 along z from cars[0], 0.1 in x and
 					// 0.6 up, and is parented to cars[0].
 					GameObject spwnBalloon = (GameObject)Instantiate (balloonFormation [0], new Vector3 (CarsController.instance.cars [0].transform.position.x+0.1f, CarsController.instance.cars [0].transform.position.y+0.6f, CarsController.instance.cars [0].transform.position.z+4.75f), Quaternion.Euler (0, CarsController.instance.carParent.transform.localEulerAngles.y, 0));
					spwnBalloon.transform.parent = 	CarsController.instance.cars [0].transform;
 					once = true;
                } else if (CarsController.instance.carParent.transform.localEulerAngles.y > 89 &&
                    CarsController.instance.carParent.transform.localEulerAngles.y < 91) {
 					GameObject spwnBalloon = (GameObject)Instantiate (balloonFormation [0], new Vector3 (CarsController.instance.cars [6].transform.position.x-4, CarsController.instance.cars [6].transform.position.y+0.8f, CarsController.instance.cars [6].transform.position.z), Quaternion.Euler (0, CarsController.instance.carParent.transform.localEulerAngles.y, 0));
					spwnBalloon.transform.parent = 	CarsController.instance.cars [6].transform;
 					once = true;
                } else if (CarsController.instance.carParent.transform.localEulerAngles.y > 359 ||
                    CarsController.instance.carParent.transform.localEulerAngles.y < 1) {
 					GameObject spwnBalloon = (GameObject)Instantiate (balloonFormation [0], new Vector3 (CarsController.instance.cars [0].transform.position.x+0.1f, CarsController.instance.cars [0].transform.position.y+0.6f, CarsController.instance.cars [0].transform.position.z-4.75f), Quaternion.Euler (0, CarsController.instance.carParent.transform.localEulerAngles.y, 0));
					spwnBalloon.transform.parent = 	CarsController.instance.cars [0].transform;
 					once = true;
                }
    } else if (!CarsController.instance.cars[0].activeSelf) {
 		once = false;
 	}


 }
 /// <summary>
 /// Set once a car balloon is spawned and cleared in Update while cars[0] is inactive.
 /// </summary>
 private bool once;
}
