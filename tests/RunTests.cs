/*
 * Tests the run itself, one test per behaviour G1 to G12: the start delay and speed-up, lane
 * steering, track recycling and junction turns, jump and roll, balloons and 2X, power-ups, letters
 * of the word, friends and animals, distance, cars and cleanup, crash and game over, pause and
 * restart, and the first-play hints. Each test calls StartRun or Start from Harness, drives time
 * and input through Play scripts, and reads the scene through Obj, All, Active, Text, Player and
 * playerController. Most steps wait about 2.5 s first, because the player stays still for roughly
 * two seconds after the run starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the run, G1 to G12.</summary>
public class RunTests : Harness
{
    [Fact]
    public void G1_RunStartsAfterTwoSecondsSpeedsUpAndSteersWithinTheLane()
    {
        StartRun();
        // At 1.5 s the player has not moved, and by 2.5 s the run animation is playing.
        Play("wait 1.5");
        Assert.Equal(0f, Player.position.z);
        Play("wait 1");
        Assert.True(Obj("Dog").GetComponent<Animation>().IsPlaying("Run"));
        float z = Player.position.z;
        Play("wait 1");
        float early = Player.position.z - z;
        // Twenty seconds later, the distance covered in one second must exceed the early one by
        // more than 0.5, so speed rises over time.
        Play("wait 20");
        z = Player.position.z;
        Play("wait 1");
        Assert.True(Player.position.z - z > early + 0.5f);

        // Holding a side key clamps x at ±0.6 rather than moving further, and a device tilt of +1
        // on x steers the same way as the right key.
        Play("enter scene1collider\npress RightArrow\nwait 1");
        Assert.Equal(0.6f, Player.position.x, 3);
        Play("release RightArrow\npress LeftArrow\nwait 1");
        Assert.Equal(-0.6f, Player.position.x, 3);
        Play("release LeftArrow");
        Input.acceleration = new Vector3(1f, 0f, 0f);
        Play("wait 1");
        Assert.Equal(0.6f, Player.position.x, 3);
    }

    [Fact]
    public void G2_TrackMovesAheadAndTurnsAtAJunction()
    {
        StartRun();
        // After entering scene2collider, scene1 is moved 60 units ahead with three free balloons
        // and three active cars.
        Play("wait 2.5\nenter scene2collider\nwait 2.2");
        Assert.Equal(60f, Obj("scene1").transform.position.z, 3);
        Assert.Equal(3, All("balloon(Clone)").Count(balloon => balloon.transform.parent == null));
        Assert.Equal(3, ActiveCars().Length);

        // Inside turnDetector the turn hint shows and time slows to 0.1 until the turn is made.
        Play("enter turnDetector\nwait 0.05");
        Assert.True(Active("hint turn"));
        Assert.Equal(0.1f, Time.timeScale);
        Play("press LeftArrow\nwait 0.05\nrelease LeftArrow\nexit turnDetector\nwait 0.6");
        Assert.Equal(1f, Time.timeScale);
        // A left turn sets the heading to 270°, and the next track piece entered takes the same
        // heading.
        Assert.Equal(270f, Player.localEulerAngles.y, 3);
        Play("enter scene2leftcollider\nwait 0.05");
        Assert.Equal(270f, Obj("scene1").transform.localEulerAngles.y, 3);

        Play("enter rightturnDetector\nswipe right\nwait 0.05\nexit rightturnDetector\nwait 0.6");
        Assert.Equal(0f, Player.localEulerAngles.y, 3);
        // After a right turn the opposite blocker is a trigger; passing disableTurn makes it solid
        // again.
        Assert.True(Obj("rightDisableTurn").GetComponent<BoxCollider>().isTrigger);
        Play("enter disableTurn\nexit disableTurn");
        Assert.False(Obj("rightDisableTurn").GetComponent<BoxCollider>().isTrigger);

        // After a restart and four track pieces, eleven cars are active and the player has moved
        // forward.
        Play("click UImanager.Retart\nwait 0.5\nenter scene1collider\nenter scene3collider\nenter scene2collider\nenter scene1collider\nwait 3");
        Assert.True(Player.position.z > 0f);
        Assert.Equal(11, ActiveCars().Length);
    }

    [Fact]
    public void G3_JumpAndRollByKeyAndBySwipe()
    {
        StartRun();
        // One jump peaks at 2.3 and a swipe jump reaches 4.6, double the height.
        Play("wait 2.5\npress UpArrow\nwait 0.5\nrelease UpArrow\nwait 0.6");
        Assert.Equal(2.3f, Player.position.y, 3);
        Play("swipe up\nwait 1.1");
        Assert.Equal(4.6f, Player.position.y, 3);

        var box = Player.GetComponent<BoxCollider>();
        // Rolling lowers the collider's centre to 0.025 and plays Duck; after 1.1 s the centre is
        // back to 0.2022, and a swipe down shrinks the height to 0.11.
        Play("press DownArrow\nwait 0.02\nrelease DownArrow");
        Assert.Equal(0.025f, box.center.y, 3);
        Assert.True(Obj("Dog").GetComponent<Animation>().IsPlaying("Duck"));
        Play("wait 1.1");
        Assert.Equal(0.2022f, box.center.y, 3);
        Play("swipe down");
        Assert.Equal(0.11f, box.size.y, 3);
    }

    [Fact]
    public void G4_BalloonsPopAndCountTwiceWith2X()
    {
        // With a mission target of 2 and 10 balloons saved, one pop makes 1 and 11; under 2X the
        // next pop adds 2, giving 3 and completing the mission.
        PlayerPrefs.SetInt("BalloonsToCollect", 2);
        PlayerPrefs.SetInt("TotalBalloons", 10);
        Start();
        Play("click HomeSceneManager.JumpToGame\nwait 2.5\nenter scene3collider\nwait 1.1");
        GameObject balloon = GameObject.Find("balloon(Clone)");
        Play("enter balloon(Clone)");
        Assert.False(balloon.activeSelf);
        Assert.True(Active("Balloon_hit(Clone)"));
        Assert.Equal("1", Text("balloonCountText"));
        Assert.Equal("11", Text("TotalballoonsText"));
        Assert.Equal(11, PlayerPrefs.GetInt("TotalBalloons"));
        Show("2X item");
        Play("enter 2X item\nenter balloon(Clone)");
        Assert.Equal("3", Text("balloonCountText"));
        Assert.Equal("true", PlayerPrefs.GetString("balloonsCollected"));
    }

    [Fact]
    public void G5_OnePowerUpShowsEveryTwentySecondsAndTheBarWhileActive()
    {
        StartRun();
        // A power-up that is already showing is hidden after 12 s, and at 20.1 s exactly one child
        // of PowerUps is active.
        GameObject passed = All("immortal").First();
        passed.SetActive(true);
        Play("wait 12");
        Assert.False(passed.activeSelf);
        Play("wait 8.1");
        Assert.Single(Engine.Objects, go => go.transform.parent == Obj("PowerUps").transform && go.activeSelf);
        Show("2X item");
        Play("enter 2X item\nwait 0.05");
        Assert.True(Active("PowerUpBar"));
        // The power-up bar stays only while the effect lasts and is gone nine seconds later.
        Play("wait 9");
        Assert.False(Active("PowerUpBar"));
    }

    [Fact]
    public void G5_ShieldBoostCapeAndSpring()
    {
        StartRun();
        Play("wait 2.5");
        Show("immortal");
        // The shield lets the player hit a car without a game over.
        Play("enter immortal\nwait 0.05");
        Assert.True(Active("Player_Shield(Clone)"));
        Play("enter scene1collider\nwait 0.05");
        Play("hit " + ActiveCar().name + "\nwait 1");
        Assert.False(Active("gameover"));

        Play("wait 9");
        Show("speedBooster");
        // The booster moves the player more than 40 units in one second and raises the camera
        // pitch to 1.5; two seconds later the speed is back under 10 units a second, and the turn
        // detectors are active again.
        Play("enter speedBooster\nwait 0.5\nenter speedBooster");
        float z = Player.position.z;
        Play("wait 1");
        Assert.True(Player.position.z - z > 40f);
        Assert.Equal(1.5f, Obj("Main Camera").GetComponent<AudioSource>().pitch);
        Play("wait 1");
        z = Player.position.z;
        Play("wait 1");
        Assert.True(Player.position.z - z < 10f);
        Assert.True(Active("turnDetector") && Active("rightturnDetector"));

        Show("Cape_powerup_icon");
        // The cape holds the player at y 7 and ends within nine seconds; the spring then lifts the
        // player 9 units above where they were.
        Play("enter Cape_powerup_icon\nwait 1.1");
        Assert.True(Active("Cape"));
        Assert.Equal(7f, Player.position.y, 3);
        Assert.True(playerController.flying);
        Play("wait 9");
        Assert.False(playerController.flying);

        Show("jumper_spring");
        float y = Player.position.y;
        Play("enter jumper_spring\nwait 1.1");
        Assert.Equal(y + 9f, Player.position.y, 3);
    }

    [Fact]
    public void G6_LettersLightTheWordAndTheWholeWordPays()
    {
        StartRun();
        // A fresh save starts on "Alpha", and the pickup's texture names the next letter needed.
        Assert.Equal("Alpha", PlayerPrefs.GetString("WordOfTheDay"));
        Play("wait 0.05");
        Assert.Equal("a", Obj("CharaterToCollect").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
        Play("enter CharaterToCollect\nwait 0.05");
        // Collected letters are wrapped in a white colour tag; after the fifth, the tag is empty,
        // 100 balloons are paid and the letter holder hides.
        Assert.Equal("<color=white>A</color>lpha", Text("MakeAword"));
        Assert.Equal("l", Obj("CharaterToCollect").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
        Play("enter CharaterToCollect\nenter CharaterToCollect\nenter CharaterToCollect\nenter CharaterToCollect");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalBalloons"));
        Assert.Equal("<color=white></color>Alpha", Text("MakeAword"));
        Assert.False(Active("LetterHolder"));
    }

    [Fact]
    public void G7_FriendsCountSewerFriendsPopUpMovingAnimalsPass()
    {
        PlayerPrefs.SetInt("FriendsToMake", 1);
        StartRun();
        Play("enter Friend");
        Assert.False(Active("Friend"));
        Assert.Equal("true", PlayerPrefs.GetString("FriendsCollected"));

        bool animalShown = false, animalHidden = false, sewerFriend = false;
        // Samples every 0.5 s for 50 s to see a moving animal appear and then vanish, and a sewer
        // friend show while the sewer is raised above 0.5.
        for (int i = 0; i < 100; i++)
        {
            Play("wait 0.5");
            bool animal = Enumerable.Range(0, 4).Any(n => Active("movingAnimal" + n));
            animalHidden |= animalShown && !animal;
            animalShown |= animal;
            sewerFriend |= Enumerable.Range(0, 3).Any(n => Active("sewerFriend" + n)) && Obj("Sewer").transform.position.y > 0.5f;
        }
        Assert.True(animalShown && animalHidden && sewerFriend);
    }

    [Fact]
    public void G8_DistanceCountsFourMetresASecondAndIsSaved()
    {
        // With a previous best of 3 and a target of 4, reaching 4 m updates both labels, saves the
        // best and completes the mission.
        PlayerPrefs.SetInt("DistanceToCover", 4);
        PlayerPrefs.SetInt("highestDistance", 3);
        StartRun();
        Play("wait 2.9");
        Assert.Equal("4 m", Text("DistancePlayerRan"));
        Assert.Equal("4 m", Text("HighestDistancePlayerRan"));
        Assert.Equal(4, PlayerPrefs.GetInt("highestDistance"));
        Assert.Equal("true", PlayerPrefs.GetString("distanceRan"));
    }

    [Fact]
    public void G9_CarsDriveAtThePlayerHonkAndGoBalloonsAndBarriersAreCleared()
    {
        StartRun();
        Play("wait 2.5\nenter scene3collider\nwait 0.05");
        GameObject car = ActiveCar();
        // Once the player sees a car, it turns 180° and drives 3 units toward them in one second,
        // then honks.
        Play("seen " + car.name + "\nwait 2");
        Assert.Equal(180f, car.transform.localEulerAngles.y, 3);
        float carZ = car.transform.localPosition.z;
        Play("wait 1");
        Assert.Equal(-3f, car.transform.localPosition.z - carZ, 1);
        Play("wait 2.1");
        Assert.True(car.GetComponent<AudioSource>().isPlaying);
        Play("enter scene2collider\nwait 1.1");
        GameObject barrier = Obj("barrier(Clone)");
        Assert.False(Active("AccidentColliderLeft"));
        Play("wait 4");
        // Four seconds after the barrier appears, its first child is active.
        Assert.True(barrier.transform.GetChild(0).gameObject.activeSelf);
        Play("wait 10");
        // Ten seconds later the car is inactive, no balloon is left active and the barrier is
        // destroyed, which Unity's overloaded == reports as null.
        Assert.False(car.activeSelf);
        Assert.DoesNotContain(Engine.Objects, go => go.name == "balloon(Clone)" && go.activeInHierarchy);
        Assert.True(barrier == null);
    }

    [Fact]
    public void G10_CrashEndsTheRunAndShowsTheFirstInterstitial()
    {
        StartRun();
        Play("wait 2.5\nenter scene1collider\nwait 0.05");
        // A crash stops the run and plays Hit at once; the game-over screen and the first
        // interstitial follow within a second.
        Play("hit " + ActiveCar().name);
        Assert.False(playerController.startGame);
        Assert.True(Obj("Dog").GetComponent<Animation>().IsPlaying("Hit"));
        Play("wait 1");
        Assert.True(Active("gameover"));
        Assert.True(Active("gameover_scene") && Active("defeated dog"));
        Assert.Contains("Appodeal.INTERSTITIAL show.", Said);
        string distance = Text("DistancePlayerRan");
        // After game over the distance text no longer changes.
        Play("wait 2");
        Assert.Equal(distance, Text("DistancePlayerRan"));
    }

    [Fact]
    public void G11_PauseResumeRestartHomeAndRate()
    {
        StartRun();
        Play("wait 3\nclick UImanager.Pause");
        Assert.True(Active("pause"));
        float z = Player.position.z;
        string distance = Text("DistancePlayerRan");
        // While paused, neither the position nor the distance text moves.
        Play("wait 1");
        Assert.Equal(z, Player.position.z);
        Assert.Equal(distance, Text("DistancePlayerRan"));
        // The 3.5 s wait covers the three-second resume countdown, after which time runs again.
        Play("click UImanager.resume\nwait 3.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Player.position.z > z);

        GameObject player = Obj("Player");
        // Restart destroys the old Player object and creates an active new one; Home then shows
        // MainPanel with no active player.
        Play("click UImanager.Retart\nwait 0.05");
        Assert.True(player == null);
        Assert.True(Active("Player"));
        Play("click UImanager.RateUs");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Said);
        Play("click UImanager.Home\nwait 0.05");
        Assert.True(Active("MainPanel"));
        Assert.False(Active("Player"));
    }

    [Fact]
    public void G12_FirstPlayShowsTheFourHintsInTurn()
    {
        StartRun();
        // The four hints are expected in this order, one each 1.25 s from the two-second mark,
        // each hiding the one before; the tutorial pref is then "false".
        string[] hints = { "hint left right", "hint jump", "hint slide", "hint turn" };
        Play("wait 2");
        for (int i = 0; i < 4; i++)
        {
            Assert.True(Active(hints[i]));
            if (i > 0) Assert.False(Active(hints[i - 1]));
            Play("wait 1.25");
        }
        Assert.Equal("false", PlayerPrefs.GetString("PlayTutorial"));
    }
}
