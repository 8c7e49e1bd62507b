/*
 * Shows the saved player animal on the home screen and plays a short scripted intro before the
 * game loads. Update reads SelectedPlayer from PlayerPrefs every frame, activates the matching
 * entry of MainScreenAnimals (dog, cat, owl and turtle at indices 0 to 3) and remembers it.
 * startMovie hides the home menu through HomeSceneManager.instance and runs startanim. startanim
 * walks this object and the friend into place, alternates the two dialogue bubbles on timers, then
 * loads build index 1.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainScreenPlayersDisplay : MonoBehaviour
{

    public GameObject[] MainScreenAnimals;
    public GameObject FriendToCollectBalloon;
    GameObject SelectedPlayerInMAinSceen;
    public GameObject DialogueBubble;
    public GameObject PlayerDialogueBubble;
    public Text DialogueBubbleText;
    public Text PlayerDialogueBubbleText;
    public GameObject whiteFlah;
    void Awake()
    {
        // Defaulting to dog means one Update branch matches on a fresh install, so
        // SelectedPlayerInMAinSceen is set before startMovie uses it.
        if (!PlayerPrefs.HasKey("SelectedPlayer"))
        {
            PlayerPrefs.SetString("SelectedPlayer", "dog");
        }
    }
    void Update()
    {
        // Polled every frame so that a choice made on the selection screen appears without a
        // reload. Any other stored string leaves all four animals as they were.
        if (PlayerPrefs.GetString("SelectedPlayer") == "dog")
        {
            MainScreenAnimals[0].SetActive(true);
            MainScreenAnimals[1].SetActive(false);
            MainScreenAnimals[2].SetActive(false);
            MainScreenAnimals[3].SetActive(false);
            SelectedPlayerInMAinSceen =MainScreenAnimals[0];
        }
        else if (PlayerPrefs.GetString("SelectedPlayer") == "cat")
        {
            MainScreenAnimals[1].SetActive(true);
            SelectedPlayerInMAinSceen = MainScreenAnimals[1];
            MainScreenAnimals[0].SetActive(false);
            MainScreenAnimals[2].SetActive(false);
            MainScreenAnimals[3].SetActive(false);
        }
        else if (PlayerPrefs.GetString("SelectedPlayer") == "owl")
        {
            MainScreenAnimals[2].SetActive(true);
            SelectedPlayerInMAinSceen = MainScreenAnimals[2];
            MainScreenAnimals[1].SetActive(false);
            MainScreenAnimals[0].SetActive(false);
            MainScreenAnimals[3].SetActive(false);
        }
        else if (PlayerPrefs.GetString("SelectedPlayer") == "turtle")
        {
            MainScreenAnimals[3].SetActive(true);
            SelectedPlayerInMAinSceen = MainScreenAnimals[3];
            MainScreenAnimals[1].SetActive(false);
            MainScreenAnimals[2].SetActive(false);
            MainScreenAnimals[0].SetActive(false);
        }




    }
    public void startMovie()
    {
        SoundController.instance.PlayBtnSound();
        HomeSceneManager.instance.skip_btn.SetActive(true);
        HomeSceneManager.instance.MainPanel.SetActive(false);
        // SelectedPlayerInMAinSceen is set only in Update, so this needs Update to have run with
        // one of the four known names.
        SelectedPlayerInMAinSceen.GetComponent<Animation>().Play("Walk");
        StartCoroutine(startanim());

    }

    IEnumerator startanim()
    {
        // Each frame this object moves 1% of its remaining distance toward z -2.87, and the friend
        // moves 2% toward z -3.5, so the motion slows near the target and depends on frame rate.
        // Example: from z 0, the first step reaches about -0.029. The loop ends once z passes
        // -2.5, well before -2.87.
        while (transform.localPosition.z > -2.5f)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(1.25f, -0.075f, -2.87f), 0.01f);
            FriendToCollectBalloon.transform.localPosition = Vector3.Lerp(FriendToCollectBalloon.transform.localPosition, new Vector3(1.35f, -0.062f, -3.5f), 0.02f);
            yield return null;
        }
        // Right after the loop, z lies just below -2.5, so this check normally passes and the walk
        // gives way to Wait.
        if (transform.localPosition.z >=-2.825f)
        {
            SelectedPlayerInMAinSceen.GetComponent<Animation>().Play("Wait");
        }
        FriendToCollectBalloon.GetComponent<Animation>().Play("Idle");

        // From here the bubbles alternate on fixed waits totalling 0.5 + 2 + 2 + 2 + 2 + 2 + 0.2 =
        // 10.7 seconds before the level loads.
        yield return new WaitForSeconds(0.5f);

        PlayerDialogueBubble.SetActive(true);

        yield return new WaitForSeconds(2f);
        FriendToCollectBalloon.GetComponent<Animation>().Play("Talk");
        PlayerDialogueBubble.SetActive(false);
        DialogueBubble.SetActive(true);

        yield return new WaitForSeconds(2f);
        DialogueBubble.SetActive(false);
        PlayerDialogueBubble.SetActive(true);
        PlayerDialogueBubbleText.text = "Balloon for you...";
        SelectedPlayerInMAinSceen.GetComponent<Animation>().Play("Give");
        yield return new WaitForSeconds(2f);
        DialogueBubble.SetActive(true);
        PlayerDialogueBubble.SetActive(false);
        DialogueBubbleText.text = "Just One";
        yield return new WaitForSeconds(2f);
        DialogueBubbleText.text = "I want more Balloons!!";
        FriendToCollectBalloon.GetComponent<Animation>().Play("Failure");
        yield return new WaitForSeconds(2f);
        PlayerDialogueBubbleText.text = "Don't Worry.. Gonna collect'em all!!";
        PlayerDialogueBubble.SetActive(true);
        DialogueBubble.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        // Loads build index 1, the same index HomeSceneManager.JumpToGame loads.
        Application.LoadLevel(1);
    }
}
