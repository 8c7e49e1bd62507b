/*
 * Checks the home scene through the Harness helpers. Each test first saves any PlayerPrefs values
 * it needs and then calls Start to load the scene. It then plays click and wait commands and
 * asserts on which named objects are active in the hierarchy, what their Text shows and what was
 * written to the console. Harness restores static state before each test, and tests run one at a
 * time.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the home scene, H1 to H8.</summary>
public class HomeTests : Harness
{
    [Fact]
    public void H1_MainScreenShowsBestDistanceTotalAndCharacter()
    {
        // Values are saved before Start so the scene finds them when it loads; the later change to
        // TotalBalloons checks that the panel reads the total again during play.
        PlayerPrefs.SetInt("highestDistance", 42);
        PlayerPrefs.SetInt("TotalBalloons", 900);
        PlayerPrefs.SetString("SelectedPlayer", "cat");
        Start();
        Assert.Equal("42", Text("HighScoreTextMainPanel"));
        Assert.Equal("900", Text("TotalBalloonTextMainPanel"));
        PlayerPrefs.SetInt("TotalBalloons", 1000);
        Play("wait 0.05");
        Assert.Equal("1000", Text("TotalBalloonTextMainPanel"));
        Assert.True(Active("cat"));
        Assert.False(Active("dog"));
    }

    [Fact]
    public void H2_EachMenuOpensOverTheMainPanelWithTheBanner()
    {
        Start();
        foreach (var menu in new[] { ("settings", "settingsPanel"), ("missions", "missionPanel"), ("challenges", "ChallengePanel"), ("topRun", "topRunpanel"), ("shoprun", "shopPanel") })
        {
            Play("click HomeSceneManager." + menu.Item1);
            Assert.True(Active(menu.Item2));
            Assert.False(Active("MainPanel"));
            // EndsWith on the whole console output means the banner call must be the last line
            // written after opening the menu, and the hide call the last after closing it.
            Assert.EndsWith("Appodeal.banner show." + Environment.NewLine, Said);
            Play("click HomeSceneManager.closeMenu");
            Assert.False(Active(menu.Item2));
            Assert.True(Active("MainPanel"));
            Assert.EndsWith("Appodeal.hide" + Environment.NewLine, Said);
        }
    }

    [Fact]
    public void H3_SoundAndTutorialSwitches()
    {
        Start();
        Play("click HomeSceneManager.soundOn");
        // The test expects soundOn to take the listener volume to 0 and show soundbtnoff, and
        // soundOff to put the volume back to 1.
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Active("soundbtnoff"));
        Assert.False(Active("soundbtnon"));
        Play("click HomeSceneManager.soundOff");
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Active("soundbtnon"));
        Play("click HomeSceneManager.tutorialOn");
        Assert.Equal("true", PlayerPrefs.GetString("PlayTutorial"));
        Play("click HomeSceneManager.tutorialOff");
        Assert.Equal("false", PlayerPrefs.GetString("PlayTutorial"));
        Assert.True(Active("tutorialbtnon"));
    }

    [Fact]
    public void H4_CharacterIsTurnedToBoughtSelectedAndRuns()
    {
        PlayerPrefs.SetInt("TotalBalloons", 1000000);
        Start();
        Play("click HomeSceneManager.PlayerSelectionButton\nwait 0.05");
        Assert.True(Active("characters"));
        Assert.True(Active("PlayerSelectionCamera"));
        Assert.False(Active("HomeScreenCamera"));
        Play("click playerSelection.onLeftClick");
        // Transform reads angles back in 0 to 360, so a turn of -90 degrees shows here as 270; the
        // right click returns the carousel to 0.
        Assert.Equal(270f, Obj("carousel").transform.localEulerAngles.y);
        Play("click playerSelection.onRightClick");
        Assert.Equal(0f, Obj("carousel").transform.localEulerAngles.y);

        Play("enter Cat");
        Assert.Equal("Fluffy", Text("CharacterName"));
        // The price is 980000 in grouped digits, so buying with the 1000000 saved above leaves
        // 1000000 - 980000 = 20000, as the next assert checks.
        Assert.Equal("9,80,000", Text("BuybtnAmt"));
        Assert.False(Active("SelectButton"));
        Play("click playerSelection.PurchaseCharacter");
        Assert.Equal(20000, PlayerPrefs.GetInt("TotalBalloons"));
        Assert.True(Active("SelectButton"));
        // The 1.5 seconds of game time let the return to the main panel finish before the saved
        // choice and the active objects are checked.
        Play("click playerSelection.playerSelect\nwait 1.5");
        Assert.Equal("cat", PlayerPrefs.GetString("SelectedPlayer"));
        Assert.True(Active("MainPanel"));
        Assert.False(Active("characters"));
        Assert.True(Active("cat"));

        Play("click HomeSceneManager.JumpToGame\nwait 0.05");
        // In the run the character object is named Cat, capitalised, while the home scene shows
        // cat.
        Assert.True(Active("Cat"));
        Assert.False(Active("Dog"));
    }

    [Fact]
    public void H5_AllMissionsDoneOpenTheGiftAndSetNewMissions()
    {
        // With all three mission flags true, every tick should show and the rewards panel should
        // offer the gift.
        foreach (string flag in new[] { "FriendsCollected", "balloonsCollected", "distanceRan" }) PlayerPrefs.SetString(flag, "true");
        PlayerPrefs.SetInt("TotalBalloons", 1000);
        Start();
        Play("click HomeSceneManager.missions");
        Assert.Equal("Make 5 Friends", Text("friendsMission"));
        Assert.Equal("Collect 50 Balloons", Text("balloonMission"));
        Assert.Equal("Run 100m", Text("DistanceMission"));
        Assert.True(Active("friendsTick") && Active("balloonTick") && Active("DistanceTick"));
        Assert.True(Active("RewardsPanel"));

        Play("click HomeSceneManager.OpenGift\nwait 0.05");
        Assert.True(Active("OpenedGift"));
        // The reward is the gain over the 1000 balloons saved before Start; any of the four listed
        // amounts passes.
        int reward = PlayerPrefs.GetInt("TotalBalloons") - 1000;
        Assert.Contains(reward, new[] { 50, 100, 150, 200 });
        Assert.Equal("You won " + reward + " Balloons", Text("MissionReward"));
        // After 3.1 more seconds the panel should be closed, with new targets inside the asserted
        // ranges and ticks and done flags cleared.
        Play("wait 3.1");
        Assert.False(Active("RewardsPanel"));
        Assert.InRange(PlayerPrefs.GetInt("FriendsToMake"), 10, 12);
        Assert.InRange(PlayerPrefs.GetInt("BalloonsToCollect"), 100, 110);
        Assert.InRange(PlayerPrefs.GetInt("DistanceToCover"), 600, 700);
        Assert.Equal("Make " + PlayerPrefs.GetInt("FriendsToMake") + " Friends", Text("friendsMission"));
        Assert.False(Active("friendsTick"));
        Assert.Equal("false", PlayerPrefs.GetString("distanceRan"));
    }

    [Fact]
    public void H6_WordOfTheDayAndItsCountdown()
    {
        Start();
        Assert.Equal("Alpha", Text("MainPanelWordToMake"));
        Play("wait 2.05");
        // After 2.05 seconds of game time, two whole seconds have gone from a 24-hour count, so
        // the timer reads 23 : 59 : 58; the change to Bravo shows the word is read again while the
        // scene runs.
        Assert.Equal("23 : 59 : 58", Text("MakeAWordtimer"));
        PlayerPrefs.SetString("WordOfTheDay", "Bravo");
        Play("wait 0.05");
        Assert.Equal("Bravo", Text("MainPanelWordToMake"));
    }

    [Fact]
    public void H7_StartMoviePlaysTheWalkAndDialogueThenLoadsTheRun()
    {
        Start();
        // The movie runs on game time: 4 seconds of walking bring the player to z of -2.5 or less
        // with the bubble shown, 8 more give the dialogue line, and 3 more load the run.
        Play("click MainScreenPlayersDisplay.startMovie\nwait 0.05");
        Assert.True(Active("skip_btn"));
        Assert.False(Active("MainPanel"));
        Assert.True(Obj("dog").GetComponent<Animation>().IsPlaying("Walk"));
        Play("wait 4");
        Assert.True(Obj("MainScreenPlayer").transform.localPosition.z <= -2.5f);
        Assert.True(Active("PlayerDialogueBubble"));
        Play("wait 8");
        Assert.Equal("I want more Balloons!!", Text("DialogueBubbleText"));
        Play("wait 3");
        Assert.True(Active("Player"));
        Assert.False(Active("HomeSceneManager"));
    }

    [Fact]
    public void H7_JumpToGameLoadsTheRunAtOnce()
    {
        Start();
        // A wait of 0.02 seconds is enough here, since JumpToGame loads the run without the movie.
        Play("click HomeSceneManager.JumpToGame\nwait 0.02");
        Assert.True(Active("Player"));
        Assert.False(Active("MainPanel"));
        Assert.True(Active("Timer"));
    }

    [Fact]
    public void H8_ShopPurchasesAnswerUnpaidAndFreeVideoPays()
    {
        Start();
        // Every pack purchase is expected to fail and say so, and none may add balloons or set
        // RemoveAds.
        foreach (string pack in new[] { "7500", "45000", "180000", "500000", "1200000" })
        {
            Play("click InAppManager.Purchase" + pack + "Balloons");
            Assert.Contains("Purchase failed: balloons_" + pack, Said);
        }
        Play("click InAppManager.PurchaseRemoveAds");
        Assert.Contains("Purchase failed: remove_ads", Said);
        Assert.Contains("GoogleIAB: asked for balloons_7500, balloons_45000", Said);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalBalloons"));
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));

        // Starting from 0 balloons, the free video should show a rewarded ad and add 100.
        Play("click InAppManager.FreeVideo");
        Assert.Contains("Appodeal.REWARDED_VIDEO show.", Said);
        Assert.Equal(100, PlayerPrefs.GetInt("TotalBalloons"));
    }
}
