using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;





/// <summary>
/// In-game UI: pause with resume countdown, game-over view, power-up bar and first-play tutorial
/// hints.
/// </summary>
public class UImanager : MonoBehaviour
{
    [Tooltip("referecing Home")]
    public GameObject home;

    [Tooltip("referecing pause")]
    public GameObject pause;

    [Tooltip("a variable to referecne gameOver pannel")]
    public GameObject gameover;

    [Tooltip("activating the game ove molde that disables the shader to make cinematic view")]
    public GameObject gameover_scene;

    [Tooltip("this is the object that is looking at target ")]
    public GameObject maincamera;

    [Tooltip("shader to make theboundary s quite blur")]
    public GameObject vacummShader;

    [Tooltip("acivating PowerUp Bar when player under power up ")]
    public GameObject PowerUpBar;

    [Tooltip("middle bar to deactivate and activate when the effect timmer gets below 5 seconds")]
    public Image MiddleRedBar;

    [Tooltip("a array of animls to play game and show which one defeated by which animal")]
    public GameObject[] defeated_Animals;

    [Tooltip("array of tool tips to show the player how to play the game")]
    public GameObject[] tutorials;

    [Tooltip("a reference for uiman ager scrupt on player so that player script canak UImanaer's effect")]
    public static UImanager instance;

    [Tooltip("see pause timmer show at time of resume ")]
    public Text countDown;

    [Tooltip("This is boolean value is checking if the game size is paused")]
    public bool IsPaused = false;


    public GameObject MainMenuBtn;
    public GameObject ReplayBtn; 





    static int TimeCount = 3;

    void Start()
    {



        instance = this;
        // to enable the sahedow of shader if disabled
        
        vacummShader.SetActive(true);

        // to play for animal as it was defeated by
        if (PlayerPrefs.GetString("SelectedPlayer") == "dog")
        {
            // defeated_Animals is ordered dog, cat, owl, turtle. Any other name shows none.
            defeated_Animals[0].SetActive(true);

        }
        else if (PlayerPrefs.GetString("SelectedPlayer") == "cat")
        {
            defeated_Animals[1].SetActive(true);
        }
        else if (PlayerPrefs.GetString("SelectedPlayer") == "owl")
        {
            defeated_Animals[2].SetActive(true);

        }
        else if (PlayerPrefs.GetString("SelectedPlayer") == "turtle")
        {
            defeated_Animals[3].SetActive(true);

        }

        // A missing key means first play. The tutorial runs while the value is "false".
        if (PlayerPrefs.HasKey("PlayTutorial") == false)
        {
            PlayerPrefs.SetString("PlayTutorial", "false");


        }

        // invokes the function for tutorials
        if (PlayerPrefs.GetString("PlayTutorial") == "false")
        {

            // First hint after 2 s, then one step every 1.25 s.
            InvokeRepeating("PlayTutorial", 2f, 1.25f);
        }
    }
    static int tutorialNo = 0;
    static int PrevtutorialNo = 0;
    private float TimerAfterResume = 0;

    /// <summary>
    /// to play tutorial flickering between slide ,jump and left right turn
    /// </summary>
    void PlayTutorial()
    {
        // points the tool tips between left right jump and slide left to right 
        if (PrevtutorialNo < tutorialNo) { tutorials[PrevtutorialNo].SetActive(false); }
        // Shows tutorials 0 to 3 in turn, hiding the previous one, then does nothing while the
        // invoke keeps firing. tutorialNo is static, so after one full pass reloaded scenes show
        // no hints.
        if (tutorialNo < 4)
        {
            PrevtutorialNo = tutorialNo;
            tutorials[tutorialNo].SetActive(true);
            tutorialNo++;


        }


    }

    void Update()
    {



       

        // fade in effect when u Lose the game
        if (gameover.activeSelf == true)
        {
            // Runs every frame while the game-over panel is active.
            home.SetActive(false);
            Time.timeScale = 1;// resuming teah game 
            gameover_scene.SetActive(true);//showing player crying in the end of the game
            maincamera.SetActive(false);// disabling flat two dimensional
            vacummShader.SetActive(false);// disabling the blur 
        }

        // if u pick up the power up then the power up bar is shown
        if (playerController.instance.PowerUpCollected == true)
        {

            // The bar follows PowerUpCollected every frame.
            PowerUpBar.SetActive(true);


        }
        else
        {
            PowerUpBar.SetActive(false);
        }





    }

    #region Button Functions
    // pause function to pause the game when pause button is pressed
    public void Pause()
    {
       
        // Freezes the game. TimerAfterResume is reset so the resume countdown starts at "3".
        Time.timeScale = 0;
        TimerAfterResume = 0;
        home.SetActive(false);
        pause.SetActive(true);
        IsPaused = true;


    }

    public void Retart()
    {
        Time.timeScale = 1;
        // startGame is static, so it must be cleared before the scene reloads.
        playerController.startGame = false; gameover_scene.SetActive(false); maincamera.SetActive(true);
     
        // Loads the scene at build index 1.
        Application.LoadLevel(1);
    } // function to restart the game and to start it again form basics
 
    public void resume()
    {

        // Time.timeScale stays 0 until CountDown finishes.
        StartCoroutine(CountDown());
        SoundController.instance.PlayCountDown();
        Camera.main.GetComponent<AudioSource>().Stop();
        pause.SetActive(false);
        IsPaused = false;

    }// when paused button is pressed both pause menu is deactivated and Home menu is activated
    public void RateUs()
    {

        // opens the store page to rate this game
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.runnergame");


    }
    public void Home()
    {

        Time.timeScale = 1;

        playerController.startGame = false;
        // Build index 0 is the home scene.
        Application.LoadLevel(0);

    }


    #endregion



    private IEnumerator CountDown()
    {


        // Yielding a plain value waits one frame, and 0.02 is added per frame, so the count takes
        // about 200 frames (about 3.3 s at 60 fps). It shows "3" until 1, "2" until 2.5 and "1"
        // until 4. Nothing here uses scaled time, so it runs while timeScale is 0.
        while (TimerAfterResume < 4)
        {

            countDown.text = "3";
            if (TimerAfterResume > 1 && TimerAfterResume < 2.5)
            {
                countDown.text = "2";
            }
            if (TimerAfterResume > 2.5 && TimerAfterResume < 4)
            {
                countDown.text = "1";
            }

            yield return 0.1f;
            TimerAfterResume += 0.02f;



        }
        countDown.text = string.Empty;
        SoundController.instance.StopCountDown();
        Camera.main.GetComponent<AudioSource>().Play();

        // The game resumes only after the countdown ends.
        Time.timeScale = 1;
        home.SetActive(true);
        TimerAfterResume = 0;




    }
}
