/*
 * Drives the home scene's menus. Button handlers switch between the main panel and its sub-panels,
 * swap the home and player-selection cameras, and show or hide the Admanager banner. Saved
 * PlayerPrefs values (best distance, balloon total, tutorial flag) fill the UI in Start, and
 * Update refreshes the balloon counts every frame. A gift flow spans three members: OpenGift
 * starts the closed gift's animation, Update waits for its Animator to reach the state named new,
 * and closeRewardsMenu then grants a random balloon reward and asks Missions for new missions.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class HomeSceneManager : MonoBehaviour {

    public GameObject HomeScreenCamera;
    public GameObject PlayerSelectionCamera;
    public GameObject MainPanel;
    public GameObject PlayerSelectionPanel;

    public GameObject settingsPanel;
    public GameObject missionPanel;
    public GameObject ChallengePanel;
    public GameObject topRunpanel;
    public GameObject shopPanel;

    ////for shifting 3D characters
    public GameObject characters;

    ///timer and world to make
    public Text Missiontimer;
    public Text MakeAWordtimer;

    public Text MainPanelWordToMake;
    IEnumerator coroutineToStop;

    public static bool WordDayCompleted;

    public GameObject closedGift;
    public GameObject OpenedGift;

    public Text MissionReward;
    public static HomeSceneManager instance;
    private int MissionBalloonRewardIndex;
    public GameObject RewardsPanel;
    public GameObject pop_up;

    public Text CharacterName;

    public GameObject skip_btn;
    public Text HighScoreTextMainPanel;
    public Text TotalBalloonTextMainPanel;

    public GameObject soundbtnon;
    public GameObject soundbtnoff;

    public GameObject tutorialbtnon;
    public GameObject tutorialbtnoff;

    public GameObject playerSelectionScreen;

    public GameObject RemoveAdsBtn;
    public Text PlayerSelectionScreenBalloonCount;
    static int atakState = Animator.StringToHash("new");

    /// <summary>
    /// Set in Awake rather than Start, because Unity runs every Awake before any Start in a scene
    /// load, so other scripts' Start methods can already use instance.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Each label is written only when its key exists, so with no saved data the text keeps
        // whatever the scene gave it.
        if (PlayerPrefs.HasKey("highestDistance"))
        {
            HighScoreTextMainPanel.text = PlayerPrefs.GetInt("highestDistance").ToString();
        }

        if (PlayerPrefs.HasKey("TotalBalloons"))
        {
            // One GetInt feeds both the main panel label and the selection screen label.
            TotalBalloonTextMainPanel.text= PlayerSelectionScreenBalloonCount.text = PlayerPrefs.GetInt("TotalBalloons").ToString();
        }

        // The button shown is the opposite of the stored setting: when the tutorial is set to
        // "true", the button that turns it off is shown, and otherwise the one that turns it on.
        if (PlayerPrefs.HasKey("PlayTutorial") && PlayerPrefs.GetString("PlayTutorial") == "true")
        {
            tutorialbtnoff.SetActive(true);
        }
        else
        {
            tutorialbtnon.SetActive(true);
        }

        // The main panel starts without a banner, the sub-panel handlers show it, and closeMenu
        // hides it again.
        Admanager.instance.hideBanner();
    }

    public void PlayerSelectionButton()
    {
        SoundController.instance.PlayBtnSound();
        HomeScreenCamera.SetActive(false);
        characters.SetActive(true);
        PlayerSelectionCamera.SetActive(true);
        MainPanel.SetActive(false);
        PlayerSelectionPanel.SetActive(true);
        Admanager.instance.showBanner();
    }

    /// <summary>
    /// Sets the global AudioListener volume to 0, muting all audio, and swaps the visible button;
    /// soundOff reverses both with volume 1. The choice is not written to PlayerPrefs.
    /// </summary>
    public void soundOn()
    {
        soundbtnon.SetActive(false);
        soundbtnoff.SetActive(true);
        AudioListener.volume = 0;
    }
    public void soundOff()
    {
        soundbtnon.SetActive(true);
        soundbtnoff.SetActive(false);
        AudioListener.volume = 1;
    }
    /// <summary>
    /// The flag is stored as the string "true" or "false", which matches the comparison in Start.
    /// </summary>
    public void tutorialOn()
    {
        tutorialbtnon.SetActive(false);
        tutorialbtnoff.SetActive(true);
        PlayerPrefs.SetString("PlayTutorial", "true");
    }
    public void tutorialOff()
    {
        tutorialbtnon.SetActive(true);
        tutorialbtnoff.SetActive(false);
        PlayerPrefs.SetString("PlayTutorial", "false");
    }
    /// <summary>
    /// This and the next four handlers follow one pattern: click sound, banner on, main panel off,
    /// one sub-panel on. closeMenu undoes any of them.
    /// </summary>
    public void settings()
    {
        SoundController.instance.PlayBtnSound();
        Admanager.instance.showBanner();
        MainPanel.SetActive(false);
        settingsPanel.SetActive(true);
    }
    public void missions()
    {
        SoundController.instance.PlayBtnSound();
        Admanager.instance.showBanner();
        MainPanel.SetActive(false);
        missionPanel.SetActive(true);
        // Asks Missions to re-check completion each time this panel opens.
        Missions.instance.CheckMissonsCompleted();
    }
    public void challenges()
    {
        SoundController.instance.PlayBtnSound();
        Admanager.instance.showBanner();
        MainPanel.SetActive(false);
        ChallengePanel.SetActive(true);
    }
    public void topRun()
    {
        SoundController.instance.PlayBtnSound();
        Admanager.instance.showBanner();
        MainPanel.SetActive(false);
        topRunpanel.SetActive(true);
    }
    public void shoprun()
    {
        SoundController.instance.PlayBtnSound();
        Admanager.instance.showBanner();
        MainPanel.SetActive(false);
        shopPanel.SetActive(true);
    }

    /// <summary>
    /// Goes from player selection straight to the shop. It restores the home camera and hides the
    /// 3D characters, but MainPanel stays hidden and the banner is left as it was.
    /// </summary>
    public void Gotoshop()
    {
        SoundController.instance.PlayBtnSound();
        pop_up.SetActive(false);
        PlayerSelectionPanel.SetActive(false);
        HomeScreenCamera.SetActive(true);
        PlayerSelectionCamera.SetActive(false);
        characters.SetActive(false);
        shopPanel.SetActive(true);
    }

    public void ClosePop_up()
    {
        SoundController.instance.PlayBtnSound();
        pop_up.SetActive(false);
    }

    public void openPopUp()
    {
        pop_up.SetActive(true);
    }

    /// <summary>
    /// One back handler serves every sub-panel: it turns them all off, whichever is open, and
    /// brings MainPanel back. The camera swap is undone only when the selection camera is active,
    /// which means when returning from player selection.
    /// </summary>
    public void closeMenu()
    {
        SoundController.instance.PlayBtnSound();
        if (PlayerSelectionCamera.activeSelf)
        {
            HomeScreenCamera.SetActive(true);
            PlayerSelectionCamera.SetActive(false);
            characters.SetActive(false);

            Admanager.instance.hideBanner();
        }

        Admanager.instance.hideBanner();
        MainPanel.SetActive(true);
        PlayerSelectionPanel.SetActive(false);
        settingsPanel.SetActive(false);
        missionPanel.SetActive(false);
        ChallengePanel.SetActive(false);
        topRunpanel.SetActive(false);
        shopPanel.SetActive(false);
    }
    /// <summary>
    /// The activeSelf check stops taps from replaying the sound once closeRewardsMenu has hidden
    /// closedGift.
    /// </summary>
    public void OpenGift()
    {
        if (closedGift.activeSelf)
        {
            SoundController.instance.PlayGiftSound();
            closedGift.GetComponent<Animator>().SetBool("Play_Once", true);
        }
    }

    public void JumpToGame()
    {
        SoundController.instance.PlayBtnSound();
        Application.LoadLevel(1);
    }

    void Update()
    {
        // Polls layer 0 of the gift Animator every frame. "Base.new" is the full path of the state
        // named new on the layer named Base.
        AnimatorStateInfo animationState = closedGift.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        if (animationState.IsName("Base.new"))
        {

            // A new coroutine starts on every frame the state holds, but only the first gets past
            // the animationPlayed check; the rest end at once.
            StartCoroutine(closeRewardsMenu());
        }

        // Refreshed every frame so that balloons added elsewhere, such as the gift reward below,
        // appear without reloading the scene.
        if (PlayerPrefs.HasKey("TotalBalloons"))
        {
            TotalBalloonTextMainPanel.text = PlayerSelectionScreenBalloonCount.text = PlayerPrefs.GetInt("TotalBalloons").ToString();
        }
    }

    /// <summary>
    /// Set once in closeRewardsMenu and never cleared in this class, so the gift can pay out only
    /// once while this scene stays loaded.
    /// </summary>
    bool animationPlayed; //bool var for animation

    int[] balloonRewards = { 50, 100, 150, 200 };  //Reward balloons number

    IEnumerator closeRewardsMenu()
    {
        if (!animationPlayed)
        {
            OpenedGift.SetActive(true);
            animationPlayed = true;
            closedGift.GetComponent<Animator>().SetBool("Play_Once", false);
            closedGift.SetActive(false);

            MissionBalloonRewardIndex = Random.Range(0, 4);  //getting a random index from rewards to show and add to the total possession
            MissionReward.text = "You won " + balloonRewards[MissionBalloonRewardIndex] + " Balloons"; //showing the same on dialog
            // The int overload of Random.Range excludes its upper bound, so the index is 0 to 3,
            // covering all four rewards. Example: index 2 adds 150, so a saved total of 1000
            // becomes 1150. With no saved total, GetInt returns 0 and the total becomes 150.
            TotalBalloonscountThoughoutGame = PlayerPrefs.GetInt("TotalBalloons") + balloonRewards[MissionBalloonRewardIndex];
            PlayerPrefs.SetInt("TotalBalloons", TotalBalloonscountThoughoutGame);

            // The reward text stays visible for three seconds before both gift panels close and
            // new missions are set.
            yield return new WaitForSeconds(3f);
            OpenedGift.SetActive(false);
            RewardsPanel.SetActive(false);
            Missions.instance.SetNewMissions();    // once read our reward it will set new missions for us for next day
        }
    }

    int TotalBalloonscountThoughoutGame;
}
