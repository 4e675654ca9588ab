using UnityEngine;

public class GameController : MonoBehaviour {

	public static bool IsGameOver;
	public static bool IsGamePaused;

	public GameObject[] gameOverMessages; // one message per reason the game can end
	public AudioClip crashSound;

	// A static survives scene loads, so each level starts with the game not over.
	void Start ()
	{
		IsGameOver = false;
	}

	public void GameOverMessage(int reason)
	{
		IsGameOver = true;
		gameOverMessages[reason].SetActive (true);
	}

	public void CrashSoundPlay()
	{
		GetComponent<AudioSource> ().PlayOneShot (crashSound);
	}
}
