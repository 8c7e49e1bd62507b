/*
 * Keeps the balloon and distance counters and their UI text. Collected balloons add to this run's
 * count and to the TotalBalloons value in PlayerPrefs. Distance grows by one metre per Distance
 * call and updates the stored best. Both paths notify Missions.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;
    public Text balloonCountText, TotalballoonsText,DistancePlayerRan,CurrentDistancePlayerRan,HighestDistancePlayerRan;
    
    int CurrentDistanceRun, highestDistanceRan,CuurentGameBalloonCount;
    int TotalBalloonscountThoughoutGame;
    void Start()
    {
        instance = this;
        // Distance first runs 2 seconds after Start, then every 0.25 seconds, so the counter gains
        // 4 m each second while it runs.
        InvokeRepeating("Distance", 2.0f, 0.25f);
    }

    void Update()
    {
       
    }
    public void BalloonCollected(int count){
    		CuurentGameBalloonCount+=count;
    		balloonCountText.text=CuurentGameBalloonCount.ToString();
        // The total is read again from PlayerPrefs on each call. For example, 3 collected with 50
        // stored saves and shows 53.
        int totalballoons=PlayerPrefs.GetInt("TotalBalloons");
        int totalballoonscollected=count+totalballoons;

        TotalBalloons (totalballoonscollected);
        Missions.instance.BalloonMissionCompleted();
    }
    public void TotalBalloons(int count)
    {
        TotalBalloonscountThoughoutGame=count;
        PlayerPrefs.SetInt("TotalBalloons",TotalBalloonscountThoughoutGame);
        TotalballoonsText.text = TotalBalloonscountThoughoutGame.ToString();
    }

    public void Distance()
    {
        CurrentDistanceRun = CurrentDistanceRun + 1;
        DistancePlayerRan.text = CurrentDistanceRun.ToString()+ " m";
        CurrentDistancePlayerRan.text = CurrentDistanceRun.ToString()+ " m";
        Missions.instance.DistanceMissionCompleted();
        highestDistanceRan = PlayerPrefs.GetInt("highestDistance");
        if (highestDistanceRan < CurrentDistanceRun)
        {
            highestDistanceRan = CurrentDistanceRun;
            PlayerPrefs.SetInt("highestDistance", highestDistanceRan);
            HighestDistancePlayerRan.text= highestDistanceRan.ToString()+ " m";
        }
        else
        {
            HighestDistancePlayerRan.text= highestDistanceRan.ToString()+ " m";
        }
    }
    

}
