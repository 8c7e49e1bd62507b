/*
 * Central sound player reached through a static instance and kept across scene loads. Each method
 * looks up the AudioSource on its assigned GameObject at call time and plays it, except
 * StopCountDown, which stops it. Calling Play on a source that is already playing restarts its
 * clip.
 */
using UnityEngine;


public class SoundController : MonoBehaviour {

	public static SoundController instance;
	public GameObject btnSound;
	public GameObject GiftSound;
	/// <summary>
	/// Each of these must carry an AudioSource, or the matching call fails when it runs.
	/// </summary>
	public GameObject BalloonSound,PowerUpSound,CountDown,HighJump,CarHorn,Cat,Dog,Turtle,Owl,GameOver,Superman;
	// Use this for initialization
	void Start () {
		instance = this;
		DontDestroyOnLoad (this.gameObject);
	}

	public void PlayBtnSound(){
		btnSound.GetComponent<AudioSource> ().Play ();
	}

	public void PlayGiftSound(){
		GiftSound.GetComponent<AudioSource> ().Play ();
	}

	public void PlayBalloonSound(){
		BalloonSound.GetComponent<AudioSource> ().Play ();
	}

	public void PlayPowerUpSound(){
		PowerUpSound.GetComponent<AudioSource> ().Play ();
	}

	public void PlayCountDown(){
		CountDown.GetComponent<AudioSource> ().Play ();
	}

	public void StopCountDown(){
		CountDown.GetComponent<AudioSource> ().Stop ();
	}

	public void PlayHighJump(){
		HighJump.GetComponent<AudioSource> ().Play ();
	}

	
	public void PlayCarHorn(){
		CarHorn.GetComponent<AudioSource> ().Play ();
	}

		public void PlayCat(){
		Cat.GetComponent<AudioSource> ().Play ();
	}
		public void PlayDog(){
		Dog.GetComponent<AudioSource> ().Play ();
	}
		public void PlayTurtle(){
		Turtle.GetComponent<AudioSource> ().Play ();
	}
		public void PlayOwl(){
		Owl.GetComponent<AudioSource> ().Play ();
	}

	public void PlayGameOver(){
		GameOver.GetComponent<AudioSource> ().Play ();
	}

	public void PlaySuperman(){
		Superman.GetComponent<AudioSource> ().Play ();
	}
}
