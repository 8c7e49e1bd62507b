using UnityEngine;

/// <summary>
/// Start and Update are empty, so target and Player have no effect here.
/// </summary>
public class CameraController : MonoBehaviour {
    public Transform target;
    public GameObject Player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
