using UnityEngine;

public class Scene1 : MonoBehaviour {
    public GameObject LeftLimit;
    public GameObject RightLimit;
    

    public float left;
    public float right;

    public static Scene1 instance;

    void Start()
    {

        instance = this;
    }

    void Update()
    {
        // Which world axis the side limits use depends on the facing, within ±1°: z at 90° or
        // 270°, x at 0° or 180°. eulerAngles.y lies in 0 to 360, so the last branch matches below
        // 1° and above 359°.
        if(transform.eulerAngles.y < 271  && transform.eulerAngles.y > 269)
        {
            left = LeftLimit.transform.position.z;
            right = RightLimit.transform.position.z;
        }
        else if (transform.eulerAngles.y < 181 && transform.eulerAngles.y > 179)
        {
            left = LeftLimit.transform.position.x;
            right = RightLimit.transform.position.x;
        }
        else if (transform.eulerAngles.y < 91 && transform.eulerAngles.y > 89)
        {
            left = LeftLimit.transform.position.z;
            right = RightLimit.transform.position.z;
        }
        else if (transform.eulerAngles.y < 1 || transform.eulerAngles.y > 359)
        {
            left = LeftLimit.transform.position.x;
            right = RightLimit.transform.position.x;

        }

        
    }


}
