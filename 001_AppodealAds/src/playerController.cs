/*
 * Runs the endless-runner player. Start shows the saved character, and after 2 seconds moveAnimal
 * sets the static startGame, which lets Update move, turn and clamp the player. Trigger callbacks
 * take the lateral limits from Scene1, queue turns, spawn track and handle pickups. Each power-up
 * is a timed coroutine that sets flags and then restores them. A barrier or car ends the run
 * through PlayerDied unless fastRun is set. The statics startGame, flying and turnOnce are shared
 * state, and the timed coroutines all clear the same PowerUpCollected flag.
 */
using UnityEngine;
using System.Collections;

public class playerController : MonoBehaviour
{
	public  GameObject[] animal;
	public  float animSpeed;
	public float currentanimSpeed;
	public float currentSpeed;
	float leftPosition = 0.2f;
	float RPosition = -0.2f;
	public static  GameObject SelectedPlayer;
	public  Animation anim;
	public  Transform target;
	/// <summary>
	/// 1 normally and 2 while DoubleBalloonCount runs; each balloon hit passes it to ScoreManager.
	/// </summary>
	int balloonMultiplier = 1;
	public  static bool startGame;
	float speed = 2.5f;
	public  GameObject Cape;
	
	bool isBringingBacktoDefaultYPos;
	bool left, right, gameover;
	/// <summary>
	/// Set false once a turn is queued so a held arrow key in OnTriggerStay cannot queue more;
	/// OnTriggerExit of a turn detector sets it back.
	/// </summary>
	public static bool turnOnce = true;
	
	ParticleSystem effects;
	
	public bool PowerUpCollected = false;
	
	float initialYPos;
	float maximumYPos;
	public static playerController instance;
	private int TotalBalloonscountThoughoutGame;
	/// <summary>
	/// Lateral bounds copied from Scene1 on track colliders; on some tracks leftLimit is larger,
	/// and Update handles both orders.
	/// </summary>
	float leftLimit;
	float rightLimit;

	void awake()
	{
		
	}
	
	// Use this for initialization

	void Start ()
	{ 
		// The jump uses initialYPos and maximumYPos only as stored values.
		initialYPos = transform.position.y;
		maximumYPos = initialYPos + 1.05f;
		
		StartCoroutine(moveAnimal());
		instance = this;
		// animal[0] carries the collider and rigidbody; entries 1–4 are the dog, cat, owl and
		// turtle models. If the saved name matches none of these, no model is switched on and the
		// static SelectedPlayer keeps its earlier value.
		if (PlayerPrefs.GetString("SelectedPlayer") == "dog") {
			animal[1].SetActive(true);
			SelectedPlayer = animal [1];
		} else if (PlayerPrefs.GetString("SelectedPlayer") == "cat") {
			animal[2].SetActive(true);
			SelectedPlayer = animal [2];
		} else if (PlayerPrefs.GetString("SelectedPlayer") == "owl") {
			animal[3].SetActive(true);
			SelectedPlayer = animal [3];
		} else if (PlayerPrefs.GetString("SelectedPlayer") == "turtle") {
			animal[4].SetActive(true);
			SelectedPlayer = animal [4];
		}
		
		StartCoroutine(IncreasePlayerSpeed());
	}

	
	IEnumerator moveAnimal()
	{
		// This delay holds the player still, because Update does nothing until startGame is set
		// below.
		yield return new WaitForSeconds (2);
		
		// Plays Run on the first active model; anim is the inspector-assigned Animation whose Run
		// speed follows animSpeed.
		if (animal [1].activeSelf) {
			animal[1].GetComponent<Animation>().Play("Run");
			anim["Run"].speed = animSpeed;
		
		}else if (animal [2].activeSelf) {
			animal[2].GetComponent<Animation>().Play("Run");
			anim["Run"].speed = animSpeed;
		}else if (animal [3].activeSelf) {
			animal[3].GetComponent<Animation>().Play("Run");
			anim["Run"].speed = animSpeed;
		}else if (animal [4].activeSelf) {
			animal[4].GetComponent<Animation>().Play("Run");
			anim["Run"].speed = animSpeed;
		}
		startGame = true;
	}

	//To check if player pressed any button
	void OnTriggerStay(Collider PlayerEnter)
	{
		if (PlayerEnter.gameObject.tag == "trackcollider" || PlayerEnter.gameObject.tag == "lefttrackcollider")
		{
			leftLimit = Scene1.instance.left;
			rightLimit = Scene1.instance.right;
		}
		// OnTriggerStay runs each physics step while inside the detector, so the key can be
		// pressed at any moment within it.
		if(PlayerEnter.gameObject.name == "turnDetector")
		{
			if(Input.GetKey(KeyCode.LeftArrow))
			{
				ISLeftTurn();
				turnOnce=false;
			}
		}
		if(PlayerEnter.gameObject.name == "rightturnDetector")
		{
			if(Input.GetKey(KeyCode.RightArrow))
			{
				ISRightTurn();
				turnOnce=false;
			}
		}
		if (PlayerEnter.gameObject.name == "Jumpstart")
		{
			// Slow motion for the jump ramp; OnTriggerExit restores pitch and time scale.
			Camera.main.GetComponent<AudioSource>().pitch = -0.35f;
			Time.timeScale = 0.2f;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.name == "rightturnDetector" || col.gameObject.name == "turnDetector")
		{
			turnOnce = true;
			Time.timeScale = 1;
		}
		if (col.gameObject.name == "Jumpstart")
		{
			Camera.main.GetComponent<AudioSource>().pitch = 1f;
			Time.timeScale = 1;
		}
	}

	public void ISLeftTurn()
	{
			// The turn is only queued here; Update applies it on the next frame through the once
			// flag, and the lerp timing starts at startTime.
			if(turnOnce)
			{
			right = false;
			left = true;
			once = true;
			startTime = Time.time;

			}


	}
	public void ISRightTurn()
	{
			if(turnOnce)
			{
			left = false;
			right = true;
			once = true;
			startTime = Time.time;

			}

	}

	void OnTriggerEnter(Collider PlayerHit)
	{
		//Touched the environment collider adding new environment

		if(PlayerHit.gameObject.tag == "trackcollider")
		{
			// The three track tags do the same thing: they pass the first child of the touched
			// collider to EnvirnomentController to build the next piece.
			StartCoroutine(EnvirnomentController.instance.CreateNewTrack2(PlayerHit.transform.GetChild(0).gameObject));

		}
		if(PlayerHit.gameObject.tag == "lefttrackcollider")
		{
			StartCoroutine(EnvirnomentController.instance.CreateNewTrack2(PlayerHit.transform.GetChild(0).gameObject));
		}
		if(PlayerHit.gameObject.tag == "righttrackcollider")
		{
			StartCoroutine(EnvirnomentController.instance.CreateNewTrack2(PlayerHit.transform.GetChild(0).gameObject));
		}
		
		//Hitting a baloon
		if (PlayerHit.gameObject.tag == "balloon")
		{
			SoundController.instance.PlayBalloonSound();
			GameObject Balloon_Hit_Particle = (GameObject)Instantiate(Resources.Load("Particles/Balloon_hit") as GameObject);
			Balloon_Hit_Particle.transform.position = new Vector3(PlayerHit.gameObject.transform.position.x - 0.1f, PlayerHit.gameObject.transform.position.y + 0.43f, PlayerHit.gameObject.transform.position.z);
			Balloon_Hit_Particle.GetComponent<ParticleSystem>().Play();
			Destroy(Balloon_Hit_Particle.gameObject, 0.2f);
			// The balloon is deactivated, not destroyed, so it cannot be hit twice.
			PlayerHit.gameObject.SetActive (false);
			ScoreManager.instance.BalloonCollected(balloonMultiplier);
		}
		if (PlayerHit.gameObject.name == "2X item")
		{
			SoundController.instance.PlayPowerUpSound();
			PowerUpCollected = true;
			StartCoroutine(DoubleBalloonCount());
			PlayerHit.gameObject.SetActive(false);
		}
		if (PlayerHit.gameObject.name == "immortal")
		{
			SoundController.instance.PlayPowerUpSound();
			PowerUpCollected = true;
			StartCoroutine(MakePlayerImmortal());
			PlayerHit.gameObject.SetActive(false);
		}
		if (PlayerHit.gameObject.name == "jumper_spring")
		{
			SoundController.instance.PlayHighJump();
			StartCoroutine(Longjump());
		}
		if (PlayerHit.gameObject.name == "Cape_powerup_icon")
		{
			SoundController.instance.PlaySuperman();
			PowerUpCollected = true;
			StartCoroutine(fly());
			PlayerHit.gameObject.SetActive(false);
		}
		if (PlayerHit.gameObject.name == "CharaterToCollect")
		{
			SoundController.instance.PlayPowerUpSound();
			MakeAWord.instance.letterCollected();
			// The trigger sits two levels below the object that is hidden, so the grandparent is
			// deactivated.
			PlayerHit.gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
		}
		if (PlayerHit.gameObject.tag == "FriendCollected")
		{
			SoundController.instance.PlayPowerUpSound();
			GameObject Character_Hit_Particle = (GameObject)Instantiate(Resources.Load("Particles/Charater_Hit") as GameObject);
			Character_Hit_Particle.transform.position = PlayerHit.transform.position;
			Character_Hit_Particle.GetComponent<ParticleSystem>().Play();
			Destroy(Character_Hit_Particle.gameObject, 3f);	
			
			Missions.instance.FriendMissionCompleted();
			PlayerHit.gameObject.SetActive(false);
		}

		// A booster taken while one runs (speed 25) is passed by, so the speed kept to go back to
		// is never the boosted one.
		if (PlayerHit.gameObject.name == "speedBooster" && speed != 25f)
		{
			SoundController.instance.PlayPowerUpSound();
			PowerUpCollected = true;
			// Stores the values to restore; speedBoosters puts them back after the boost.
			currentanimSpeed = animSpeed;
			currentSpeed = speed;
			speed = 25f;
			animSpeed = 2f;
			StartCoroutine(speedBoosters(currentSpeed, currentanimSpeed));
		}


	}

	void OnCollisionEnter(Collision HitByCar)
	{
		if (HitByCar.gameObject.tag == "HitByCar" || HitByCar.gameObject.tag == "Barrier") 
		{
			// fastRun is set by the booster and the shield, so hits during them are ignored.
			// Clearing startGame stops Update movement and blocks a second death, and setting
			// flying blocks jump and roll during the death animation.
			if (startGame == true && fastRun == false) {
				SoundController.instance.PlayGameOver();
				startGame = false;
				flying = true;

				GameObject Collision_Particle = (GameObject)Instantiate (Resources.Load ("Particles/Boom") as GameObject);
				// Parented to the root so the burst follows the player.
				Collision_Particle.transform.parent = animal [0].transform;
				Collision_Particle.transform.position = new Vector3 (SelectedPlayer.transform.position.x, SelectedPlayer.transform.position.y + 0.23f, SelectedPlayer.transform.position.z);
				Collision_Particle.GetComponent<ParticleSystem> ().Play ();
				Destroy (Collision_Particle.gameObject, 3f);
				StartCoroutine (PlayerDied ());
			}
		}
	}
	
	
	// Update is called once per frame
	float startTime ;
	float angle = 0f;
	float prevAngle = 0f;

	float rightangle = 0f;
	float rightprevAngle = 0f;
	
	bool once = false;
	bool rightonce = false;
	float timeCounter;
	bool jumped;
	public static bool flying = false;
	bool fastRun = false;
	float currentTime;
	GameObject RightTurn;
	GameObject LeftTurn;

	void Update()
	{
		
		if (startGame == true)
		{
			
			anim["Run"].speed = animSpeed;
		
			// Sets the target heading once per queued turn. For example, a left turn from 0 gives
			// prevAngle 0 and angle −90.
			if (once) 
			{
				
				prevAngle = angle;
				if (left)
				{
					angle -= 90f;
					
				} 
				else if (right) 
				{
					angle += 90f;
					
				}
				once = false;
				
			}
			
			
			// The lerp factor grows 2 per second, so a turn finishes in 0.5 s. At 0.25 s after
			// startTime the heading is −45°. Mathf.Lerp clamps the factor at 1, so the heading
			// then holds at angle.
			gameObject.transform.localEulerAngles = new Vector3 (0f, Mathf.Lerp (prevAngle, angle, (Time.time - startTime) * 2f), 0);
		
			
			// Both lines add the forward step, so each frame moves 2 × speed × deltaTime forward.
			// Sideways input comes from the keyboard at 3 units/s and from the accelerometer at 7
			// units/s.
			transform.Translate(new Vector3(Input.GetAxisRaw("Horizontal") * Time.deltaTime * 3,0, Time.deltaTime * speed));
			transform.Translate(new Vector3(Input.acceleration.x * Time.deltaTime *7,0, Time.deltaTime * speed));
		
			// Clamping runs only when the heading is within 1° of 270, 180, 90 or 0, so it does
			// not apply during a turn. Facing 90 or 270 clamps z, and facing 0 or 180 clamps x.
			if (transform.localEulerAngles.y < 271 && transform.localEulerAngles.y > 269)
			{
				// When leftLimit < rightLimit the value is clamped to [leftLimit, rightLimit].
				// Otherwise the limits are reversed and the comparisons swap.
				if(leftLimit < rightLimit)
				{
					if (transform.position.z < leftLimit)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, leftLimit);
					}
					if (transform.localPosition.z > rightLimit)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, rightLimit);
					}
				}
				else
				{
					
					if (transform.position.z > leftLimit)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, leftLimit);
					}
					if (transform.localPosition.z < rightLimit)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, rightLimit);
					}	
				}

			}
			else if (transform.localEulerAngles.y < 181 && transform.localEulerAngles.y > 179)
			{
				if(leftLimit < rightLimit)
				{
					if (transform.localPosition.x < leftLimit)
					{
						transform.localPosition = new Vector3(leftLimit, transform.localPosition.y, transform.localPosition.z);
					}
					if (transform.localPosition.x > rightLimit)
					{
						transform.localPosition = new Vector3(rightLimit, transform.localPosition.y, transform.localPosition.z);
					}
				}
				else
				{
					
					if (transform.localPosition.x > leftLimit)
					{
						transform.localPosition = new Vector3(leftLimit, transform.localPosition.y, transform.localPosition.z);
					}
					if (transform.localPosition.x < rightLimit)
					{
						transform.localPosition = new Vector3(rightLimit, transform.localPosition.y, transform.localPosition.z);
					}	
				}

			}
			
			
			else if (transform.localEulerAngles.y < 91 && transform.localEulerAngles.y > 89)
			{
				if(leftLimit < rightLimit)
				{
					if (transform.position.z < leftLimit)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, leftLimit);
					}
					if (transform.localPosition.z > rightLimit)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, rightLimit);
					}
				}
				else
				{
					
					if (transform.position.z > leftLimit)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, leftLimit);
					}
					if (transform.localPosition.z < rightLimit)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, rightLimit);
					}	
				}
			}
			else if (transform.localEulerAngles.y < 1 || transform.localEulerAngles.y > 359)
			{
				if(leftLimit < rightLimit)
				{
					if (transform.localPosition.x < leftLimit)
					{
						transform.localPosition = new Vector3(leftLimit, transform.localPosition.y, transform.localPosition.z);
					}
					if (transform.localPosition.x > rightLimit)
					{
						transform.localPosition = new Vector3(rightLimit, transform.localPosition.y, transform.localPosition.z);
					}
				}
				else
				{
					
					if (transform.localPosition.x > leftLimit)
					{
						transform.localPosition = new Vector3(leftLimit, transform.localPosition.y, transform.localPosition.z);
					}
					if (transform.localPosition.x < rightLimit)
					{
						transform.localPosition = new Vector3(rightLimit, transform.localPosition.y, transform.localPosition.z);
					}	
				}

			}
			
			
			// Jump and roll start as separate coroutines; both return without effect while flying
			// is true.
			if (Input.GetKeyDown(KeyCode.UpArrow)) 
			{
				isBringingBacktoDefaultYPos = false;
				StartCoroutine(jumpPlayer());
			}
			if (Input.GetKeyDown(KeyCode.DownArrow)) 
			{
				isBringingBacktoDefaultYPos = false;
				StartCoroutine(RollPlayer());
			}
		}				
	}
	
	
	//Increasing player speed with time
	public IEnumerator IncreasePlayerSpeed()
	{
		// Each cycle is 21 s, and it restarts itself with no end. From 2.5, speed rises by 0.5
		// while it is ≤ 10, so it reaches 10.5. A boosted speed of 25 is above 10 and gets no
		// increase.
		yield return new WaitForSeconds(20f);
		
		if (speed<=10f)
			speed = speed + 0.5f;
		if(animSpeed < 2f)
		animSpeed =animSpeed + 0.02f;
		yield return new WaitForSeconds(1);
		
		StartCoroutine(IncreasePlayerSpeed());
		
	}
	
	public IEnumerator jumpPlayer()
	{
		if (!flying)
		{
			SelectedPlayer.GetComponent<Animation>().Play("Roll");
			// Moves the root up 2.3 units. The Run clip comes back after the Jump clip length
			// minus 0.5 s.
			iTween.MoveBy(gameObject, iTween.Hash("y", 2.3f, "easeType", "easeOutQuad"));
			yield return new WaitForSeconds(SelectedPlayer.GetComponent<Animation>().GetClip("Jump").length - 0.5f);
			SelectedPlayer.GetComponent<Animation>().Play("Run");

		}
	}
	
	public IEnumerator RollPlayer()
	{
		if (!flying)
		{
			SelectedPlayer.GetComponent<Animation>().Play("Duck");
			
			
			// Lowers the root collider's height from 0.42 to 0.11 for the length of the Duck clip,
			// then restores the standing box.
			animal[0].GetComponent<BoxCollider>().center = new Vector3(0.03f, 0.025f, -0.16f);
			animal[0].GetComponent<BoxCollider>().size = new Vector3(0.17f, 0.11f, 0.32f);
			
			yield return new WaitForSeconds(SelectedPlayer.GetComponent<Animation>().GetClip("Duck").length);
			
			animal[0].GetComponent<BoxCollider>().center = new Vector3(0.00153f, 0.2022f, 0.02f);
			animal[0].GetComponent<BoxCollider>().size = new Vector3(0.16f, 0.42F, 0.17f);
			SelectedPlayer.GetComponent<Animation>().Play("Run");
		}	
	}
	
	
	public IEnumerator Longjump()
	{
		// The model turns from 100° less than its current heading back to its heading over 1 s,
		// while the root moves up 9 and forward 6.
		float Currentangle = SelectedPlayer.transform.localEulerAngles.y - 100f;
		SelectedPlayer.GetComponent<Animation>().Play("Jump");
		iTween.MoveBy(gameObject, iTween.Hash("y", 9f, "z", 6f, "easeType", "LinearTween"));
		iTween.RotateFrom(SelectedPlayer, iTween.Hash("y",Currentangle, "time", 1f,"easeType", "easeOutQuad"));
		yield return new WaitForSeconds(SelectedPlayer.GetComponent<Animation>().GetClip("Jump").length);
		SelectedPlayer.GetComponent<Animation>().Play("Run");
	}
	
	public IEnumerator fly()
	{
		flying = true;
		Cape.SetActive(true);
		  
		// Gravity stays off for the 9 s flight so the 7-unit rise holds. flying also blocks jump
		// and roll. The red bar grows back from 3× over the same 9 s as a countdown.
		animal[0].GetComponent<Rigidbody>().useGravity = false;
		SelectedPlayer.GetComponent<Animation>().Play("Flying");
		iTween.MoveBy(gameObject, iTween.Hash("y", 7f,  "easeType", "LinearTween"));
		iTween.RotateFrom(SelectedPlayer, iTween.Hash("z", 180,  "time", 1f, "easeType", "easeOutQuad"));
		iTween.ScaleFrom(UImanager.instance.MiddleRedBar.gameObject, iTween.Hash("x", 3f, "time", 9f, "easeType", "easeOutQuad"));
		yield return new WaitForSeconds(9f);
		flying = false;
		PowerUpCollected = false;
		animal[0].GetComponent<Rigidbody>().useGravity = true;
		// The cape stays on 1 s after gravity returns and then is hidden.
		yield return new WaitForSeconds(1f);
		Cape.SetActive(false);
		SelectedPlayer.GetComponent<Animation>().Play("Run");
	}

	public IEnumerator speedBoosters(float Currentspeed, float CurrentAnimSpeed)
	{
		Camera.main.GetComponent<AudioSource>().pitch = 1.5f;
		fastRun = true;

		// GameObject.Find returns only active objects, so a detector already hidden or not present
		// gives null, and the ?. calls skip it. Turning is disabled for the 1.82 s boost.
		RightTurn = GameObject.Find("rightturnDetector");
		LeftTurn = GameObject.Find("turnDetector");
		RightTurn?.SetActive(false);
		LeftTurn?.SetActive(false);
		iTween.ScaleFrom(UImanager.instance.MiddleRedBar.gameObject, iTween.Hash("x", 3f, "time", 1.8f, "easeType", "easeOutQuad"));
		yield return new WaitForSeconds(1.82f);
		Camera.main.GetComponent<AudioSource>().pitch = 1f;
		fastRun = false;
		RightTurn?.SetActive(true);
		LeftTurn?.SetActive(true);

		// Restores the values passed in when the booster was taken.
		speed = Currentspeed;
		animSpeed = CurrentAnimSpeed;
			PowerUpCollected = false;
	}

	public IEnumerator DoubleBalloonCount()
	{
		// Balloons score double for 9 s, then go back to 1.
		balloonMultiplier = 2;
		iTween.ScaleFrom(UImanager.instance.MiddleRedBar.gameObject, iTween.Hash("x", 3f, "time", 9f, "easeType", "easeOutQuad"));
		yield return new WaitForSeconds(9f);
		PowerUpCollected = false;

		balloonMultiplier = 1;
	}
	
	public IEnumerator MakePlayerImmortal()
	{
		// fastRun is what makes OnCollisionEnter ignore hits for these 9 s. The shield is parented
		// to the root so it moves with the player.
		fastRun = true;
		GameObject Shield_Particle;
		Shield_Particle = (GameObject)Instantiate(Resources.Load ("Particles/Player_Shield") as GameObject);
		Shield_Particle.transform.parent = animal[0].transform;
		Shield_Particle.transform.position = new Vector3 (SelectedPlayer.transform.position.x, SelectedPlayer.transform.position.y + 0.23f, SelectedPlayer.transform.position.z);
		Shield_Particle.GetComponent<ParticleSystem>().Play();
		iTween.ScaleFrom(UImanager.instance.MiddleRedBar.gameObject, iTween.Hash("x", 3f, "time", 9f, "easeType", "easeOutQuad"));
		yield return new WaitForSeconds(9f);
		Shield_Particle.GetComponent<ParticleSystem>().Stop();
		Destroy(Shield_Particle.gameObject, 3f);	
		PowerUpCollected = false;
		fastRun = false;
	}

	public IEnumerator PlayerDied()
	{
		SelectedPlayer.GetComponent<Animation>().Stop("Run");
		SelectedPlayer.GetComponent<Animation>().Play("Hit");
		// Waits until 0.3 s before the Hit clip ends, then freezes the model in its pose by
		// disabling Animation.
		yield return new WaitForSeconds(SelectedPlayer.GetComponent<Animation>().GetClip("Hit").length - 0.3f);
		SelectedPlayer.GetComponent<Animation>().enabled = false;
		flying = false;
		// Stops the repeating Distance scoring before GameController shows game over.
		ScoreManager.instance.CancelInvoke("Distance");
		GameController.instance.GameOver();
	}
}
