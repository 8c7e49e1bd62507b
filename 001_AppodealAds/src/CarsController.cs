/*
 * Places cars from a fixed array on the newest track piece. EnvirnomentController calls createCar2
 * with the piece and its end point. The method switches on a random inactive car, turns carParent
 * to the piece's yaw and sets the car 25 units from CarInitialposition along the track axis, at a
 * random lateral offset. BalloonController reads cars and carParent to attach balloons.
 */
using UnityEngine;

public class CarsController : MonoBehaviour
{
    public GameObject CarInitialposition;
    public GameObject[] cars;
    public GameObject carParent;
     public static CarsController instance;
     int modelNo;
     bool[] vehicleRunning = new bool[12];
    public static bool[] CollidedwithBarrier = new bool[12];
    
    // Use this for initialization
    void Start()
    {
        instance = this;
        
    }

    /// <summary>
    /// Activates a random inactive car from index 0 to 10 (integer Random.Range excludes the max)
    /// and places it at the new track piece; with none of them inactive, no car is placed.
    /// </summary>
    public void createCar2(GameObject EndPoint, GameObject SceneName)
    {
        if (System.Array.FindIndex(cars, 0, 11, car => !car.activeSelf) < 0) return;
        modelNo = Random.Range(0, 11);
        // If the pick is already active, the method calls itself for another pick. Because modelNo
        // is a field, once that call returns the lines below act on the index it chose, so that
        // car is placed again with a fresh random offset.
        if (cars[modelNo].activeSelf == true) {
                createCar2(EndPoint,SceneName);
            }
            cars [modelNo].SetActive (true);
            carParent.transform.localEulerAngles = new Vector3(0, SceneName.transform.localEulerAngles.y, 0);
       // Yaws 270 and 90 offset x by -25 and +25 with a random z. Yaws 180 and 0 offset z by -25
       // and +25 with a random x and lower y by 0.0157.
       if (SceneName.transform.localEulerAngles.y < 271 && SceneName.transform.localEulerAngles.y > 269) {
           
            cars [modelNo].transform.position = new Vector3 (CarInitialposition.transform.position.x-25f, EndPoint.transform.position.y,
                Random.Range (EndPoint.transform.position.z-0.6735f, EndPoint.transform.position.z+0.8f));

        }
        if (SceneName.transform.localEulerAngles.y < 181 && SceneName.transform.localEulerAngles.y > 179) {
          
            cars [modelNo].transform.position = new Vector3 (Random.Range (EndPoint.transform.position.x-0.6735f, EndPoint.transform.position.x+0.8f),
                EndPoint.transform.position.y - 0.0157f, CarInitialposition.transform.position.z-25f);
        }

        if (SceneName.transform.localEulerAngles.y < 91 && SceneName.transform.localEulerAngles.y > 89) {
           
            cars [modelNo].transform.position = new Vector3 (CarInitialposition.transform.position.x+25f, EndPoint.transform.position.y,
                Random.Range (EndPoint.transform.position.z-0.6735f, EndPoint.transform.position.z+0.8f));
        }
        if (SceneName.transform.localEulerAngles.y < 1 || SceneName.transform.localEulerAngles.y > 359) {
         
            cars [modelNo].transform.position = new Vector3 (Random.Range (EndPoint.transform.position.x-0.6735f, EndPoint.transform.position.x+0.8f),
                EndPoint.transform.position.y - 0.0157f, CarInitialposition.transform.position.z+25f);
        }


    }
}
