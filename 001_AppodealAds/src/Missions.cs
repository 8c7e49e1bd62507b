using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps three mission targets (friends, balloons, distance), counts progress toward them and shows
/// a tick for each one done. Targets and completion flags live in PlayerPrefs so they survive
/// restarts.
/// </summary>
public class Missions : MonoBehaviour
{

	#region Veriable Declaration

	[Tooltip("write the task to be for making friends")]
	public Text friendsMission;

	[Tooltip("Write the task to be done in this mission")]
	public Text balloonMission;

	[Tooltip("write the task to be for covering distance")]
	public Text DistanceMission;

	[Tooltip("turned on when friends mission is achieved")]
	public GameObject friendsTick;

	[Tooltip("turned on when balloons mission is achieved")]
	public GameObject balloonTick;

	[Tooltip("turned on when distacne mission is achieved")]
	public GameObject DistanceTick;

	[Tooltip("Freinds to save to complete the FriendsMission")]
	private int FriendsToMake = 5;

	[Tooltip("distance to be covered in the DistanceMission")]
	private int DistanceToCover = 100;

	[Tooltip("Baloons to collect in BalloonMission")]
	private int BalloonsToCollect = 50;

	[HideInInspector]
	public static bool balloonsCollected;

	[HideInInspector]
	public static bool FriendsCollected;

	[HideInInspector]
	public static bool distanceRan;

	[Tooltip("referenece to Missions count for friends save")]
	private int FriendsCount;

	[Tooltip("referenece for Missions count for distance")]
	private int distanceCount;

	[Tooltip("referenece for Missions count for Balloon Collection")]
	private int balloonCount;


	public static Missions instance;

	private IEnumerator coroutineToStop;

	[Tooltip("checks if all Missions are Completd")]
	private bool AllMissionsCompleted;

	[Tooltip("used to activate mission no 3")]
	private bool once;

	#endregion

	void Start ()
	{
		instance = this;
	 
		

		//getting FriendsMissions value from player prefs
		if(PlayerPrefs.HasKey ("FriendsToMake")){

			// A saved target replaces the field default (5 friends, 50 balloons, 100 m), so
			// targets grown by SetNewMissions carry over to the next session.
			FriendsToMake = PlayerPrefs.GetInt("FriendsToMake");
		}
		//getting BalloonToCollect value from player prefs
		if (PlayerPrefs.HasKey ("BalloonsToCollect")){

			BalloonsToCollect = PlayerPrefs.GetInt("BalloonsToCollect");
		}

		//DistanceToCover value from player prefs
		if (PlayerPrefs.HasKey ("DistanceToCover")){

			DistanceToCover = PlayerPrefs.GetInt("DistanceToCover");
		}

		friendsMission.text = "Make " + FriendsToMake + " Friends";
		balloonMission.text = "Collect " + BalloonsToCollect + " Balloons";
		DistanceMission.text = "Run " + DistanceToCover + "m";

	 
	}

	 
 

	#region Mission Task Completed

	/// <summary>
	/// this counts the number of FriendsMissions complete
	/// </summary>
	public void FriendMissionCompleted()
	{
		// The flag is written on the call that reaches the target. With FriendsToMake = 5, calls
		// one to four raise the count to 4 and the fifth call writes the flag and resets the count
		// to 0.
		if (FriendsCount < FriendsToMake - 1)
		{

			FriendsCount++;
		}
		else
		{

			// Completion is stored as the text "true", and CheckMissonsCompleted compares against
			// exactly this string.
			PlayerPrefs.SetString("FriendsCollected", "true");
			FriendsCount = 0;
		}
	}

	/// <summary>
	/// this counts the number of balloons collected
	/// </summary>
	public void BalloonMissionCompleted()
	{
		// Same counting rule as friends: the flag is written on call BalloonsToCollect.
		if (balloonCount < BalloonsToCollect - 1)
		{

			balloonCount++;
		}
		else
		{

			PlayerPrefs.SetString("balloonsCollected", "true");
			balloonCount = 0;
		}
	}

	/// <summary>
	/// this counts the distance ran by player in a particular run
	/// </summary>
	public void DistanceMissionCompleted()
	{
		// Same counting rule again: the flag is written on call DistanceToCover, and the count
		// then restarts at 0.
		if (distanceCount < DistanceToCover - 1)
		{

			distanceCount++;
		}
		else
		{


			PlayerPrefs.SetString("distanceRan", "true");
			once = true;
			Debug.Log(PlayerPrefs.GetString("distanceRan"));
			distanceCount = 0;


		}
	}

	#endregion

	#region Missions checker
	/// <summary>
	/// this cjheck if all three missions were achieved
	/// </summary>
	public void CheckMissonsCompleted()
	{

		// if friends mission is completed then mission completed mark is activated
		if (PlayerPrefs.HasKey("FriendsCollected"))
		{

			// A missing key leaves the tick as it is; only a stored value switches it on or off.
			if (PlayerPrefs.GetString("FriendsCollected") == "true")
			{

				friendsTick.SetActive(true);

			}
			else
			{

				friendsTick.SetActive(false);
			}
		}



		// if ballon mission is completed then mission completed mark is activated
		if (PlayerPrefs.HasKey("balloonsCollected"))
		{

			if (PlayerPrefs.GetString("balloonsCollected") == "true")
			{

				balloonTick.SetActive(true);
			}
			else

			{

				balloonTick.SetActive(false);
			}


		}


		// if distance mission is completed then mission completed mark is activated
		if (PlayerPrefs.HasKey("distanceRan"))
		{

			if (PlayerPrefs.GetString("distanceRan") == "true")
			{
				DistanceTick.SetActive(true);
			}
			else

			{
				DistanceTick.SetActive(false);
			}
		}

		// The reward panel depends on the tick states set just above, so those three checks must
		// run first.
		if (friendsTick.activeSelf && balloonTick.activeSelf && DistanceTick.activeSelf)
		{
			AllMissionsCompleted = true;
			// if all mission completed then Reward section activated else not activated
			HomeSceneManager.instance.RewardsPanel.SetActive(true);
		}
	}

	#endregion

	#region Setting and Displaying New Missions with iteration

	public void SetNewMissions()
	{
		AllMissionsCompleted = false;
		// Random.Range with ints excludes the upper bound, so each round adds 5 to 7 friends, 50
		// to 60 balloons and 500 to 600 m. For example, 5 friends becomes 10 to 12.
		FriendsToMake = FriendsToMake + Random.Range(5, 8);
		BalloonsToCollect = BalloonsToCollect + Random.Range(50, 61);
		DistanceToCover = DistanceToCover + Random.Range(500, 601);
	 
		friendsMission.text = "Make " + FriendsToMake + " Friends";
		balloonMission.text = "Collect " + BalloonsToCollect + " Balloons";
		DistanceMission.text = "Run " + DistanceToCover + "m";
		friendsTick.SetActive(false);
		balloonTick.SetActive(false);
		DistanceTick.SetActive(false);

		// Saved so that Start reloads the grown targets.
		PlayerPrefs.SetInt("FriendsToMake", FriendsToMake);
		PlayerPrefs.SetInt("BalloonsToCollect", BalloonsToCollect);
		PlayerPrefs.SetInt("DistanceToCover", DistanceToCover);

		// The flags are reset to "false" rather than deleted, so HasKey still passes and the next
		// check switches the ticks off.
		PlayerPrefs.SetString("distanceRan", "false");
		PlayerPrefs.SetString("balloonsCollected", "false");
		PlayerPrefs.SetString("FriendsCollected", "false");
	}

	#endregion
}
