/*
 * Shows one randomly chosen character from movingCharacters as this object nears the main camera,
 * and hides it after the object passes behind.
 */
using UnityEngine;

public class MOving_Animals : MonoBehaviour
{
    Vector3 viewPos;
    int placeValue;
    bool once;
    public GameObject[] movingCharacters;
    public ParticleSystem iceEffect;
    public static MOving_Animals instance;
    void Start()
    {
        instance = this;
    }

    void Update()
    {
        if (Camera.main != null)
        {
            viewPos = Camera.main.WorldToViewportPoint(transform.position);
            // viewPos.z is the distance in front of the camera. Below 15 a character appears, and
            // once stops a new pick on every frame.
            if (viewPos.z < 15 && !once)
            {
                // Each instance keeps its own pick. Needs at least four entries in movingCharacters.
                placeValue = Random.Range(0, 4);
                movingCharacters[placeValue].SetActive(true);
                once = true;
            }

            // Between 6 and 8 units behind the camera, the shown character is hidden and once is
            // cleared, which lets the first check pick again.
            if (viewPos.z < -6 && viewPos.z > -8 && movingCharacters[placeValue].activeSelf)
            {
                movingCharacters[placeValue].SetActive(false);
                once = false;
            }
        }
    }
}
