/*
 * Runs the character menu: a character model entering this trigger becomes the one in focus. The
 * menu then shows its name and price, and shows the select button only if the character is owned.
 * onLeftClick and onRightClick rotate the carousel by 90°. PurchaseCharacter uses the price label
 * to know which character is being bought and pays from the saved TotalBalloons. playerSelect
 * saves the lower-case name that playerController.Start reads and then closes the menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class playerSelection : MonoBehaviour {

	public static playerSelection instance;
	public GameObject characterParent;
	public GameObject[] animals;
	string selectedPlayer;
	public Text BuybtnAmt;
	public GameObject SelectButton;
	private int TotalBalloonscountThoughoutGame;
	// Use this for initialization
	void Start () {
		instance = this;
	}
	void OnTriggerEnter(Collider InFoucus)
	{
		// The collider's object name decides everything below; only Turtle, Owl, Dog and Cat are
		// handled.
		selectedPlayer = InFoucus.gameObject.name;

		if (selectedPlayer == "Turtle" )
		{
			SoundController.instance.PlayTurtle();
			HomeSceneManager.instance.CharacterName.text = "Speedy";
			BuybtnAmt.text = "24,00,000";
			// Any saved value for the key counts as owned; only the key's presence is checked.
			if(PlayerPrefs.HasKey("turtlebought"))
			{
				SelectButton.SetActive(true);

			}
			else
			{
				SelectButton.SetActive(false);
				BuybtnAmt.text = "24,00,000";
			}

		}

		if (selectedPlayer == "Owl" )
		{
			SoundController.instance.PlayOwl();
			HomeSceneManager.instance.CharacterName.text = "Kiki";
			if(PlayerPrefs.HasKey("Owlbought"))
			{
				SelectButton.SetActive(true);

			}
			else
			{
				SelectButton.SetActive(false);
				BuybtnAmt.text = "12,00,000";
			}
		}
		if (selectedPlayer == "Dog" )
		{
			SoundController.instance.PlayDog();
			HomeSceneManager.instance.CharacterName.text = "Bruno";
			// The dog is always selectable, and the price label is left as it was.
			SelectButton.SetActive(true);
		} 
		if (selectedPlayer == "Cat" )
		{
			SoundController.instance.PlayCat();
			HomeSceneManager.instance.CharacterName.text = "Fluffy";
			if(PlayerPrefs.HasKey("Catbought"))
			{
				SelectButton.SetActive(true);
			}
			else
			{
				SelectButton.SetActive(false);
				BuybtnAmt.text = "9,80,000";
			}
		}
	}
	
	public void PurchaseCharacter()
	{
		// The label text is the only link to the character in focus, so these strings must match
		// the ones set in OnTriggerEnter exactly.
		if(BuybtnAmt.text == "24,00,000")
		{
			if(PlayerPrefs.GetInt("TotalBalloons") >= 2400000)
			{
				PlayerPrefs.SetInt("turtlebought", 1);
				SelectButton.SetActive(true);
				// With 2,500,000 saved, buying the turtle leaves 100,000. Below 2,400,000 the
				// popup opens and nothing is spent.
				TotalBalloonscountThoughoutGame = PlayerPrefs.GetInt("TotalBalloons") - 2400000;
				PlayerPrefs.SetInt ("TotalBalloons", TotalBalloonscountThoughoutGame);
				
			}
			else
			{
				HomeSceneManager.instance.openPopUp();
			}
		}
		else if(BuybtnAmt.text == "12,00,000")
		{
			if(PlayerPrefs.GetInt("TotalBalloons") >= 1200000)
			{
				PlayerPrefs.SetInt("Owlbought", 1);
				SelectButton.SetActive(true);
				TotalBalloonscountThoughoutGame = PlayerPrefs.GetInt("TotalBalloons") - 1200000;
				PlayerPrefs.SetInt ("TotalBalloons", TotalBalloonscountThoughoutGame);
				
			}
			else
			{
				HomeSceneManager.instance.openPopUp();
			}
		}
		else if (BuybtnAmt.text == "9,80,000")
		{
			if(PlayerPrefs.GetInt("TotalBalloons") >= 980000)
			{
				PlayerPrefs.SetInt("Catbought", 1);
				SelectButton.SetActive(true);
				TotalBalloonscountThoughoutGame = PlayerPrefs.GetInt("TotalBalloons") - 980000;
				PlayerPrefs.SetInt ("TotalBalloons", TotalBalloonscountThoughoutGame);
				
			}
			else
			{
				HomeSceneManager.instance.openPopUp();
			}
		}

	}
	public void playerSelect()
	{
		if (selectedPlayer == "Turtle") {
			PlayerPrefs.SetString ("SelectedPlayer", "turtle");
			// The indices here follow this menu's array (0 dog, 1 cat, 2 turtle, 3 owl), not
			// playerController's animal array.
			animals[2].GetComponent<Animation>().Play("Success Turtle");
		}
		if (selectedPlayer == "Owl") {
			PlayerPrefs.SetString ("SelectedPlayer", "owl");
			animals[3].GetComponent<Animation>().Play("Success Owl");
		}
		if (selectedPlayer == "Dog") {
			PlayerPrefs.SetString ("SelectedPlayer", "dog");
			animals[0].GetComponent<Animation>().Play("Success Dog");
		}
		if (selectedPlayer == "Cat") {
			PlayerPrefs.SetString ("SelectedPlayer", "cat");
			animals[1].GetComponent<Animation>().Play("Success Cat");
		}
		StartCoroutine(loadGame());
	}

	IEnumerator loadGame()
	{
		// The wait always uses the Cat success clip plus 0.4 s, whichever character was chosen.
		yield return new WaitForSeconds (animals[1].GetComponent<Animation>().GetClip("Success Cat").length + 0.4f);
		HomeSceneManager.instance.closeMenu ();
	}
	float angle = 0f;
	float prevAngle = 0f;
	float startTime;
	public void onLeftClick()
	{
		prevAngle = angle;
		startTime = Time.time;
		angle -=90f;
		// The rotation snaps at once; prevAngle and startTime are recorded but not read in this
		// class.
		characterParent.transform.localEulerAngles = new Vector3 (0f, angle, 0);
	}

	public void onRightClick()
	{
		prevAngle = angle;
		startTime = Time.time;
		angle +=90f;
		characterParent.transform.localEulerAngles = new Vector3 (0f, angle, 0);
	}
}
