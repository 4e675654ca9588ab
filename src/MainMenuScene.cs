using UnityEngine;

public class MainMenuScene : MonoBehaviour {

	// Starts the game's ads with the player's stored choice; the ad networks themselves are not in this build.
	public static void InitAllADs()
	{
		if (PlayerPrefs.GetInt ("UserBasedADS") == 1)
			Debug.Log ("Ads started: personalised");
		else
			Debug.Log ("Ads started: not personalised");
	}
}
