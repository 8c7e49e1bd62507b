/*
 * Runs a countdown of up to 24 hours for the word of the day and writes it to the home scene's
 * timer text each tick. Start keeps one Timer across scene loads, reads any saved hours, minutes
 * and seconds, and starts updateTime, which ticks until HomeSceneManager.WordDayCompleted is true.
 * OnApplicationPause stops the coroutine and saves the remaining time with the wall-clock second
 * of day and day of year. On resume it subtracts the elapsed time from the saved values and starts
 * a new coroutine. Update shows the saved word, or "Alpha" when none is stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Timer : MonoBehaviour {
    /// <summary>
    /// Static, so the countdown is started from Start at most once per app run; later starts come
    /// from OnApplicationPause.
    /// </summary>
    public static bool onceCorutine;
    public static Timer instance;
    bool stop = false;
    int seconds, minutes, hours;
    private IEnumerator coroutineToStop;
    /// <summary>
    /// Defaults when nothing is saved: 23 h 59 min 60 s, the same value updateTime restarts from
    /// after a day.
    /// </summary>
    private int PrevSec = 60;
    private int PrevMin = 59;
    private int PrevHR = 23;

	
	// Use this for initialization
	void Start () {

        
        // The first Timer persists across scene loads; any later copy, such as one in a reloaded
        // home scene, destroys its own GameObject.
        if (instance == null)
        {

            DontDestroyOnLoad(this);
            instance = this;
             
            if (!onceCorutine)
            {
                if (PlayerPrefs.HasKey("SecInWord")) { PrevSec = PlayerPrefs.GetInt("SecInWord"); }
                if (PlayerPrefs.HasKey("MinInWord")) { PrevMin = PlayerPrefs.GetInt("MinInWord"); }
                if (PlayerPrefs.HasKey("HrsInWord")) { PrevHR = PlayerPrefs.GetInt("HrsInWord"); }
                // The IEnumerator is kept so OnApplicationPause can stop this exact run.
                coroutineToStop = instance.updateTime(PrevSec, PrevMin, PrevHR);
                StartCoroutine(coroutineToStop);
                onceCorutine = true;
            }
        }
        else
        {
            Destroy(gameObject);
    


        }


	}

    void Update() {

        if (HomeSceneManager.instance.MainPanelWordToMake != null)
        {
            if (PlayerPrefs.HasKey("WordOfTheDay"))
            {
                HomeSceneManager.instance.MainPanelWordToMake.text = PlayerPrefs.GetString("WordOfTheDay");
            }
            else { HomeSceneManager.instance.MainPanelWordToMake.text = "Alpha"; }
        }
    }

    
    /// <summary>
    /// Seconds run from 60 down to 1: when a tick reaches 0 a minute is borrowed and 60 is shown,
    /// so 0:5:1 becomes 0:4:60.
    /// </summary>
    public IEnumerator updateTime(int sec, int min, int hr)
    {

        seconds = sec;
        minutes = min;
        hours = hr;

        while (HomeSceneManager.WordDayCompleted == false) 
        {
            // WaitForSeconds uses scaled time, so the countdown halts while the game is paused at
            // time scale 0 and slows at 0.1.
            yield return new WaitForSeconds(1);

            seconds--;

            if (seconds == 0)
            {
                minutes--;
                seconds = 60;
            }
            else if (seconds < 0)
            {
                // Saved seconds can be negative after a resume; -10 becomes -11 on the tick and
                // then 49, with one minute borrowed.
                seconds = 60 + seconds; minutes--;

            }

            // Minutes run from 59 down to 0. Going below 0 takes an hour.
            if (minutes < 0) { minutes = 60 + minutes; hours--; }

            // Negative hours end the day: the flag stays true for two seconds, then the count
            // restarts at 23:59:60 and the flag is cleared so the loop goes on.
            if (hours < 0)
            {
                HomeSceneManager.WordDayCompleted = true;
                yield return new WaitForSeconds(2f);
                seconds = 60; minutes = 59; hours = 23;
                HomeSceneManager.WordDayCompleted = false;

            }

            // Counting continues when the text is absent; only the display is skipped.
            if (HomeSceneManager.instance.MakeAWordtimer != null)
            {

                HomeSceneManager.instance.MakeAWordtimer.text = hours + " : " + minutes + " : " + seconds;
            }
        }
    }

    /// <summary>
    /// Wall-clock second of day at pause, 0 to 86399; 13:05:20 gives 47120.
    /// </summary>
    int currentTimeforWord;
    int ResumeTimeforWord;
    int diffOfTimeInSecs;
    int LastDayRemainingTime;
    //use OnApplicationPause for time manipulation
    //each time app is pausedor resumed save time  and on boot  fetch from prefabs
    //save time when OnpauseApplicationGetsCalled With two variables  pause and resume
    int HrsInWord, MinInWord, SecInWord;



    public void OnApplicationPause(bool pause)
    {

        // While the day is marked complete, pause and resume save and restart nothing.
        if (HomeSceneManager.WordDayCompleted == false)
        {


            if (pause == true)
            {
                if (coroutineToStop != null)
                {
                    StopCoroutine(coroutineToStop);
                }

                HrsInWord = hours;
                MinInWord = minutes;
                SecInWord = seconds;
                currentTimeforWord = (DateTime.Now.TimeOfDay.Hours * 60) * 60 + (DateTime.Now.TimeOfDay.Minutes * 60) + (DateTime.Now.TimeOfDay.Seconds);
                PlayerPrefs.SetInt("currentTimeforWord", currentTimeforWord);
                PlayerPrefs.SetInt("CurrentDayForWord", DateTime.Now.DayOfYear);
                PlayerPrefs.SetInt("HrsInWord", HrsInWord);
                PlayerPrefs.SetInt("MinInWord", MinInWord);
                PlayerPrefs.SetInt("SecInWord", SecInWord);


                  
            
            }
            // when app is open then this activates
            else if (pause == false)
            {
                if (coroutineToStop != null)
                {
                    StopCoroutine(coroutineToStop);
                }
                if (PlayerPrefs.HasKey("currentTimeforWord"))
                {
                    currentTimeforWord = PlayerPrefs.GetInt("currentTimeforWord");
                }

                ResumeTimeforWord = (DateTime.Now.TimeOfDay.Hours * 60 * 60) + (DateTime.Now.TimeOfDay.Minutes * 60) + (DateTime.Now.TimeOfDay.Seconds);

                if (PlayerPrefs.GetInt("CurrentDayForWord") == DateTime.Now.DayOfYear)
                {
                    diffOfTimeInSecs = ResumeTimeforWord - currentTimeforWord;
                    // Under a minute only seconds drop: a 45 s gap takes a saved 30 to -15, which
                    // updateTime wraps by borrowing a minute.
                    if (diffOfTimeInSecs < 60) { PlayerPrefs.SetInt("SecInWord", PlayerPrefs.GetInt("SecInWord") - diffOfTimeInSecs); }
                    else if (diffOfTimeInSecs < 3600) {
                        // Example: 754 s gives 12 min and 34 s.
                        int mins = Mathf.FloorToInt(diffOfTimeInSecs / 60); int secs = diffOfTimeInSecs % 60;
                        PlayerPrefs.SetInt("SecInWord", PlayerPrefs.GetInt("SecInWord") - secs); PlayerPrefs.SetInt("MinInWord", PlayerPrefs.GetInt("MinInWord") - mins);
                    }
                    else
                    {
                        // Example: 3725 s gives 1 h, 2 min and 5 s.
                        int secs = diffOfTimeInSecs % 60; int noOfMins = Mathf.FloorToInt(diffOfTimeInSecs / 60); int hrs = Mathf.FloorToInt(noOfMins / 60); int mins = noOfMins % 60;
                        PlayerPrefs.SetInt("SecInWord", PlayerPrefs.GetInt("SecInWord") - secs); PlayerPrefs.SetInt("MinInWord", PlayerPrefs.GetInt("MinInWord") - mins); PlayerPrefs.SetInt("HrsInWord", PlayerPrefs.GetInt("HrsInWord") - hrs);
                    }

                }

                // if resumed after next day 
                else
                {
                    // Seconds left in the pause day plus seconds so far today: paused at 23:00:00
                    // (82800), resumed at 01:00:00 (3600) gives 3600 + 3600 = 7200.
                    LastDayRemainingTime = 24 * 3600 - currentTimeforWord;
                    diffOfTimeInSecs = ResumeTimeforWord + LastDayRemainingTime;
                    // A gap of a full day or more, or a pause two or more days back, resets the
                    // timer to 23:59:60 and ends the day.
                    if (diffOfTimeInSecs < 24 * 3600 && PlayerPrefs.GetInt("CurrentDayForWord") == DateTime.Now.AddDays(-1).DayOfYear)
                    {
                        int secs = diffOfTimeInSecs % 60; int noOfMins = Mathf.FloorToInt(diffOfTimeInSecs / 60); int hrs = Mathf.FloorToInt(noOfMins / 60); int mins = noOfMins % 60;
                        PlayerPrefs.SetInt("SecInWord", PlayerPrefs.GetInt("SecInWord") - secs); PlayerPrefs.SetInt("MinInWord", PlayerPrefs.GetInt("MinInWord") - mins); PlayerPrefs.SetInt("HrsInWord", PlayerPrefs.GetInt("HrsInWord") - hrs);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("SecInWord", 60); PlayerPrefs.SetInt("MinInWord", 59); PlayerPrefs.SetInt("HrsInWord", 23);
                        // With the flag set, the updateTime started below ends without ticking,
                        // and later pause events skip saving until the flag is cleared.
                        HomeSceneManager.WordDayCompleted = true;
                    }

                    



                }


                // The restart reads PlayerPrefs, not the in-memory fields, so it uses the values
                // just adjusted.
                coroutineToStop = updateTime(PlayerPrefs.GetInt("SecInWord"), PlayerPrefs.GetInt("MinInWord"), PlayerPrefs.GetInt("HrsInWord"));
                StartCoroutine(coroutineToStop);

                
            }

        }

    }






}
