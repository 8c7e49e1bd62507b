/*
 * Tests the home-scene and in-run rules: mission completion, the word timer's catch-up after a
 * pause, word rotation, how often ads show, buying characters, barrier spawning, turning, the
 * resume countdown, tutorial hints and store purchases. Each test seeds PlayerPrefs, calls Start
 * or StartRun from Harness, drives the game with Play scripts of click, enter, wait, press and
 * swipe lines, and then checks PlayerPrefs, object activity, text or the captured log in Said.
 * Prefs must be set before Start when the scene is meant to read them on load. PauseAndResume and
 * Crash are shared step sequences that several tests reuse.
 */
using System;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Harness
{
    /// <summary>
    /// Whole seconds since local midnight; tests subtract or add to it to place a saved pause
    /// relative to now.
    /// </summary>
    static int SecondsOfDay { get { return (int)DateTime.Now.TimeOfDay.TotalSeconds; } }

    /// <summary>
    /// Each row names a mission, the pref holding its target count and the pref set to "true" on
    /// completion; the flag's key casing differs per mission and must match exactly.
    /// </summary>
    [Theory]
    [InlineData("Friend", "FriendsToMake", "FriendsCollected")]
    [InlineData("Balloon", "BalloonsToCollect", "balloonsCollected")]
    [InlineData("Distance", "DistanceToCover", "distanceRan")]
    public void MissionCompletesOnTheCallThatReachesItsTarget(string mission, string target, string flag)
    {
        // With a target of 3, the first two calls must not complete the mission and the third
        // must.
        PlayerPrefs.SetInt(target, 3);
        Start();
        Play("click Missions." + mission + "MissionCompleted\nclick Missions." + mission + "MissionCompleted");
        Assert.False(PlayerPrefs.HasKey(flag));
        Play("click Missions." + mission + "MissionCompleted");
        Assert.Equal("true", PlayerPrefs.GetString(flag));
        // Forcing the flag back to "false" shows that calls beyond the target do not complete the
        // mission again.
        PlayerPrefs.SetString(flag, "false");
        Play("click Missions." + mission + "MissionCompleted\nclick Missions." + mission + "MissionCompleted");
        Assert.Equal("false", PlayerPrefs.GetString(flag));
    }

    [Fact]
    public void MissionsWithATickMissingOpenNoReward()
    {
        // Only two of the three missions are marked done, so the reward panel must stay closed
        // when any tick is missing.
        PlayerPrefs.SetString("FriendsCollected", "true");
        PlayerPrefs.SetString("balloonsCollected", "true");
        PlayerPrefs.SetString("distanceRan", "false");
        Start();
        Play("click HomeSceneManager.missions");
        Assert.True(Active("friendsTick") && Active("balloonTick"));
        Assert.False(Active("DistanceTick"));
        Assert.False(Active("RewardsPanel"));
    }

    // Pauses the home scene, moves the saved pause back to the given day and time, and resumes.
    void PauseAndResume(int dayOfYear, int secondsOfDay)
    {
        // The pause writes the current day and time to prefs, and the two SetInt calls then
        // overwrite them before resume reads them back.
        Play("pause");
        PlayerPrefs.SetInt("CurrentDayForWord", dayOfYear);
        PlayerPrefs.SetInt("currentTimeforWord", secondsOfDay);
        Play("resume");
    }

    [Fact]
    public void TimerCatchesUpAfterAPauseOnTheSameDay()
    {
        Start();
        // A gap of 3725 s is 1 h 2 min 5 s, and 23:59:60 less that is 22:57:55; the range allows
        // one extra tick before the read.
        PauseAndResume(DateTime.Now.DayOfYear, SecondsOfDay - 3725);
        Assert.Equal(22, PlayerPrefs.GetInt("HrsInWord"));
        Assert.Equal(57, PlayerPrefs.GetInt("MinInWord"));
        Assert.InRange(PlayerPrefs.GetInt("SecInWord"), 54, 55);
    }

    [Fact]
    public void TimerCatchesUpAfterAPauseThatEndsTheNextDay()
    {
        Start();
        // A pause from yesterday that ended 60 s later than now is taken as just under a day, so
        // the timer reads 0 h 0 min and the day is not marked complete.
        PauseAndResume(DateTime.Now.AddDays(-1).DayOfYear, SecondsOfDay + 60);
        Assert.Equal(0, PlayerPrefs.GetInt("HrsInWord"));
        Assert.Equal(0, PlayerPrefs.GetInt("MinInWord"));
        Assert.False(HomeSceneManager.WordDayCompleted);
    }

    [Fact]
    public void TimerEndsTheDayAfterAPauseOfADayOrMore()
    {
        Start();
        // Two days back counts as a full day or more, so the timer is pinned at 23:59:60 and the
        // day is marked complete.
        PauseAndResume(DateTime.Now.AddDays(-2).DayOfYear, SecondsOfDay + 60);
        Assert.Equal(23, PlayerPrefs.GetInt("HrsInWord"));
        Assert.Equal(59, PlayerPrefs.GetInt("MinInWord"));
        Assert.Equal(60, PlayerPrefs.GetInt("SecInWord"));
        Assert.True(HomeSceneManager.WordDayCompleted);

        // Entering the game on a completed day advances the word of the day and clears the
        // completed flag.
        Play("click HomeSceneManager.JumpToGame\nwait 0.05");
        Assert.Equal("Bravo", PlayerPrefs.GetString("WordOfTheDay"));
        Assert.False(HomeSceneManager.WordDayCompleted);
    }

    [Fact]
    public void TimerTakesNegativeMinutesLeftByACatchUpFromTheHour()
    {
        // The stored time 23:01:30 less a 180 s pause gives minutes 1 − 3 = −2, so an hour is
        // borrowed to reach 22:58:30, and the one-second wait then shows 22:58:29.
        PlayerPrefs.SetInt("HrsInWord", 23);
        PlayerPrefs.SetInt("MinInWord", 1);
        PlayerPrefs.SetInt("SecInWord", 30);
        Start();
        PauseAndResume(DateTime.Now.DayOfYear, SecondsOfDay - 180);
        Play("wait 1.02");
        Assert.Equal("22 : 58 : 29", Text("MakeAWordtimer"));
    }

    [Fact]
    public void TimerKeepsExactTimeAcrossTheMinuteAndTheHour()
    {
        // From 23:01:02, three ticks give 23:00:59, and 59 more reach the top of the hour, which
        // displays as 22:59:60 rather than 23:00:00.
        PlayerPrefs.SetInt("HrsInWord", 23);
        PlayerPrefs.SetInt("MinInWord", 1);
        PlayerPrefs.SetInt("SecInWord", 2);
        Start();
        Play("wait 3.05");
        Assert.Equal("23 : 0 : 59", Text("MakeAWordtimer"));
        Play("wait 59");
        Assert.Equal("22 : 59 : 60", Text("MakeAWordtimer"));
    }

    [Fact]
    public void ANewWordStartsAtItsFirstLetterAndTheListStartsAgainAfterTheLast()
    {
        // Id 24 places the run near the end of the word list; five letter pickups, then two ended
        // days, show the next word unlit and then the wrap back to "Alpha".
        PlayerPrefs.SetInt("WordToMakeId", 24);
        StartRun();
        Play("enter CharaterToCollect\nenter CharaterToCollect\nenter CharaterToCollect\nenter CharaterToCollect\nenter CharaterToCollect");
        PauseAndResume(DateTime.Now.AddDays(-2).DayOfYear, SecondsOfDay);
        Play("wait 0.05");
        Assert.Equal("<color=white></color>Zulu", Text("MakeAword"));
        PauseAndResume(DateTime.Now.AddDays(-2).DayOfYear, SecondsOfDay);
        Play("wait 0.05");
        Assert.Equal("Alpha", PlayerPrefs.GetString("WordOfTheDay"));
    }

    /// <summary>
    /// Restarts the run, waits past the start delay, enters the first track piece so a car is
    /// active, and drives the player into it, then waits long enough for the game-over screen.
    /// </summary>
    void Crash()
    {
        Play("click UImanager.Retart\nwait 2.5\nenter scene1collider\nwait 0.05");
        Play("hit " + ActiveCar().name + "\nwait 1");
    }

    [Fact]
    public void InterstitialShowsOnTheFirstAndEverySecondGameOver()
    {
        StartRun();
        int[] shown = new int[4];
        for (int i = 0; i < 4; i++)
        {
            // The log is cleared before each crash so Said only holds that crash's output.
            output.GetStringBuilder().Clear();
            Crash();
            Assert.True(Active("gameover"));
            shown[i] = Said.Contains("Appodeal: showing ad type 1") ? 1 : 0;
        }
        // The pattern is 1, 0, 1, 0: ads on the first and third game overs and none on the second
        // and fourth.
        Assert.Equal(new[] { 1, 0, 1, 0 }, shown);
    }

    [Fact]
    public void NoAdShowsWhileRemoveAdsIsSet()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        StartRun();
        Crash();
        // Both the banner and the rewarded-video buttons are pressed while RemoveAds is 1; no
        // "showing" log appears and no balloons are credited.
        Play("click Admanager.showBanner\nclick Admanager.showRewardedVideo");
        Assert.True(Active("gameover"));
        Assert.DoesNotContain("Appodeal: showing", Said);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalBalloons"));
    }

    [Fact]
    public void CharacterIsBoughtOnlyWithEnoughBalloonsElseThePopUpOpens()
    {
        // 1,199,999 is exactly one short of the Owl price shown as "12,00,000", so the purchase
        // must fail, open the pop-up and leave the balance unchanged.
        PlayerPrefs.SetInt("TotalBalloons", 1199999);
        Start();
        Play("click HomeSceneManager.PlayerSelectionButton\nenter Dog");
        Assert.Equal("Bruno", Text("CharacterName"));
        Assert.True(Active("SelectButton"));
        Play("enter Owl");
        Assert.Equal("Kiki", Text("CharacterName"));
        Assert.Equal("12,00,000", Text("BuybtnAmt"));
        Play("click playerSelection.PurchaseCharacter");
        Assert.True(Active("pop_up"));
        Assert.False(PlayerPrefs.HasKey("Owlbought"));
        Assert.Equal(1199999, PlayerPrefs.GetInt("TotalBalloons"));
        Play("click HomeSceneManager.ClosePop_up");
        Assert.False(Active("pop_up"));

        // With 2,400,000 the Turtle purchase succeeds, and what is left is not enough for the Owl,
        // so the second purchase opens the pop-up again.
        PlayerPrefs.SetInt("TotalBalloons", 2400000);
        Play("enter Turtle");
        Assert.Equal("Speedy", Text("CharacterName"));
        Play("click playerSelection.PurchaseCharacter\nenter Owl\nclick playerSelection.PurchaseCharacter");
        Assert.Equal(1, PlayerPrefs.GetInt("turtlebought"));
        Assert.True(Active("pop_up"));
        // Going to the shop from the pop-up opens the shop panel and closes both the character
        // list and the pop-up.
        Play("click HomeSceneManager.Gotoshop");
        Assert.True(Active("shopPanel"));
        Assert.False(Active("characters"));
        Assert.False(Active("pop_up"));
    }

    [Fact]
    public void BarrierComesWithEveryFifthBalloon()
    {
        StartRun();
        // The waits and collider entries are timed so that four balloons have spawned at the first
        // check and the fifth spawns after one more second, bringing the one barrier; the next
        // piece adds none.
        Play("wait 2.5\nenter scene3collider\nwait 2.2\nexit scene3collider\nenter scene2collider\nwait 0.05");
        Assert.Empty(All("barrier(Clone)"));
        Play("wait 1.05");
        Assert.Single(All("barrier(Clone)"));
        Play("wait 1.1\nenter scene1collider\nwait 0.05");
        Assert.Single(All("barrier(Clone)"));
    }

    [Fact]
    public void NoBarrierWhileFlyingAndTheNextFifthBalloonAfterLandingBringsOne()
    {
        StartRun();
        Show("Cape_powerup_icon");
        // Taking the cape before the track pieces spawns six free balloons, all above y 6, and no
        // barrier while flying.
        Play("wait 2.5\nenter Cape_powerup_icon\nwait 0.05\nenter scene3collider\nwait 2.2\nenter scene2collider\nwait 2.2");
        Assert.Equal(6, All("balloon(Clone)").Count(balloon => balloon.transform.parent == null));
        Assert.Empty(All("barrier(Clone)"));
        Assert.True(All("balloon(Clone)").First().transform.position.y > 6f);
        // Once the flight ends and the player has landed, the count restarts, so the barrier
        // appears only with the next fifth balloon.
        Play("wait 5\nenter scene1collider\nwait 1\nenter scene3collider\nwait 1.1");
        Assert.False(playerController.flying);
        Assert.Empty(All("barrier(Clone)"));
        Play("wait 1.05");
        Assert.Single(All("barrier(Clone)"));
    }

    [Fact]
    public void TurnsOnlyInsideAJunctionDetector()
    {
        StartRun();
        // A turn held outside any detector leaves the heading at 0°, and a key or a swipe given
        // inside a detector is also ignored here.
        Play("wait 2.5\npress LeftArrow\nwait 0.5\nrelease LeftArrow\nwait 0.6");
        Assert.Equal(0f, Player.localEulerAngles.y, 3);
        Play("enter turnDetector\npress RightArrow\nwait 0.05\nrelease RightArrow\nexit turnDetector\nwait 0.6");
        Assert.Equal(0f, Player.localEulerAngles.y, 3);
        Play("swipe left\nswipe tap\nenter turnDetector\nswipe up\nexit turnDetector\nwait 0.6");
        Assert.Equal(0f, Player.localEulerAngles.y, 3);
    }

    [Fact]
    public void ResumeCountsDownWithTimeFrozenUntilTheEnd()
    {
        StartRun();
        Play("wait 3\nclick UImanager.Pause\nclick UImanager.resume");
        float z = Player.position.z;
        // During the countdown each digit is visible with timeScale 0, so the player's z must not
        // change.
        foreach (string shown in new[] { "3", "2", "1" })
        {
            Play("wait 0.6");
            Assert.Equal(shown, Text("countDown"));
            Assert.Equal(0f, Time.timeScale);
            Play("wait 0.5");
        }
        Assert.Equal(z, Player.position.z);
        // After the last digit, the text clears, time runs again and the home button shows.
        Play("wait 0.5");
        Assert.Equal("", Text("countDown"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Active("home"));
    }

    [Fact]
    public void HintsStayHiddenOnceTheTutorialIsOn()
    {
        PlayerPrefs.SetString("PlayTutorial", "true");
        StartRun();
        Play("wait 7\nenter turnDetector\nwait 0.05");
        // With PlayTutorial "true" already set, no hint object may appear and time is never
        // slowed.
        Assert.DoesNotContain(Engine.Objects, go => go.name.StartsWith("hint") && go.activeInHierarchy);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// Reads the private static purchaseSucceededEvent of the GoogleIAB plugin by reflection and
    /// invokes it with the given SKU, as if the store had confirmed payment; the invoke throws
    /// NullReferenceException if nothing is subscribed.
    /// </summary>
    static void StoreAnswersPaid(string sku)
    {
        var paid = (Action<string>)typeof(GoogleIAB).GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        paid(sku);
    }

    [Fact]
    public void PaidPurchasesAreCreditedAndUnpaidOnesAreNot()
    {
        PlayerPrefs.SetInt("TotalBalloons", 5);
        Start();
        // A click only starts the purchase; the balance must not change until the store reports
        // success.
        Play("click InAppManager.Purchase45000Balloons");
        Assert.Equal(5, PlayerPrefs.GetInt("TotalBalloons"));
        StoreAnswersPaid("balloons_45000");
        Assert.Equal(45005, PlayerPrefs.GetInt("TotalBalloons"));
        // Each confirmed SKU adds its own amount: 5 + 45000 = 45005, then + 1,200,000 = 1,245,005.
        StoreAnswersPaid("balloons_1200000");
        Assert.Equal(1245005, PlayerPrefs.GetInt("TotalBalloons"));

        Play("click InAppManager.PurchaseRemoveAds");
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        StoreAnswersPaid("remove_ads");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        // After remove_ads is confirmed, opening settings must log no banner call, which is why
        // the log is cleared first.
        output.GetStringBuilder().Clear();
        Play("click HomeSceneManager.settings");
        Assert.DoesNotContain("Appodeal.banner", Said);
    }
}
