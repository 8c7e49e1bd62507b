/*
 * Activates one randomly picked power-up object 20 seconds after start and then every 22 seconds,
 * each cycle starting a fresh copy of its own coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PowerUps : MonoBehaviour {
    [Tooltip("an array for posssible power Ups")]
    public GameObject[] Power_Ups;
    [Tooltip("Choosing the Power Up to place")]
    public GameObject placeOfinstantiatingPowerUp;

    private float boosterIterations;
    private float jumperIterations;
    private int placeOfIteration;

    // number of PowerUp 
    private int Power_Up_no;



    private Vector3 viewPos;





    void Start () {
        StartCoroutine(show_powerUp());

    }
    IEnumerator show_powerUp()
    {

        yield return new WaitForSeconds(20f);
          // Int Random.Range excludes 9, so the index is 0 to 8 and Power_Ups needs at least nine
          // entries.
          Power_Up_no = Random.Range(0, 9);
        Power_Ups[Power_Up_no].SetActive(true);
        yield return new WaitForSeconds(2f);
        StartCoroutine(show_powerUp());
    }




}
