/*
 * Shows a one-time ad consent dialog: until a choice is saved, the yes and no buttons store it in
 * PlayerPrefs, then ads are initialized and the dialog is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserConscent : MonoBehaviour {

	public GameObject consentDialaog;

	public Button yes;
	public Button no;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so the dialog stays up on first launch.
		if (PlayerPrefs.GetInt ("Conscent_toggle") == 0) 
		{
			BindEvents ();
		} 
		else 
		{
			MainMenuScene.InitAllADs ();
			this.consentDialaog.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BindEvents()
	{
		this.yes.onClick.AddListener (()=>{
			PlayerPrefs.SetInt("Conscent_toggle",1);
			PlayerPrefs.SetInt("UserBasedADS",1);
			MainMenuScene.InitAllADs ();
			this.consentDialaog.SetActive (false);
		});

		this.no.onClick.AddListener (()=>{
			PlayerPrefs.SetInt("Conscent_toggle",1);
			PlayerPrefs.SetInt("UserBasedADS",0);
			MainMenuScene.InitAllADs ();
			this.consentDialaog.SetActive (false);
		});
	}
}
