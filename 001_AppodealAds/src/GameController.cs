/*
 * Pauses the game on death and shows the game-over panel. Because deathCount starts at 1, an
 * interstitial shows on the first death and on every second death after it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {
	public static GameController instance;
	static int deathCount = 1;
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	public void GameOver()
    {
    	deathCount++;
        Time.timeScale = 0;
        UImanager.instance.gameover.SetActive(true);
        Debug.Log("gameover");
        if(deathCount == 2){
            Admanager.instance.showInterstitial();
            deathCount = 0;
        }
    }
}
