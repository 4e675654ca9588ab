/*
 * Cycles through vehicle models by showing one at a time, with Counter holding the visible index;
 * selecting saves that index under myCar and loads the next scene in build order, while back loads
 * the previous one.
 */
using UnityEngine;

public class VehicleSelectionOld : MonoBehaviour {

	public Transform[] Vehicles;
	private int unlocklevel;
	public GameObject Loading;
	int Counter=0;
	public GameObject[] Locks;
	public AudioClip click;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void BackButton()
	{
		GetComponent<AudioSource> ().PlayOneShot (click);
		Application.LoadLevel(Application.loadedLevel-1);
	}


	void CheckIFLocked()
	{
		for(int i=0;i<unlocklevel;i++)
		{
			Locks[i].SetActive(false);
		
		}
	
	}
	public void Leftbutton()
	{
		this.GetComponent<AudioSource> ().PlayOneShot (click);
		if (Counter < Vehicles.Length) {
			Vehicles [Counter].gameObject.SetActive (false);
			// Wraps left from the first vehicle: with 4 vehicles, Counter 0 becomes 4, then 3.
			if (Counter == 0) {
				Counter = Vehicles.Length;
			}
			Counter--;
			Vehicles [Counter].gameObject.SetActive (true);
		}

	}
	public void Rightbutton()
	{
		this.GetComponent<AudioSource> ().PlayOneShot (click);
		if (Counter < Vehicles.Length) {
			Vehicles [Counter].gameObject.SetActive (false);
			Counter = Counter + 1;
			// Wraps right past the last vehicle back to index 0.
			if (Counter == Vehicles.Length) {
				Counter = 0;
			}
			Vehicles [Counter].gameObject.SetActive (true);
		}

	}
	public void SelectButton()
	{
		this.GetComponent<AudioSource> ().PlayOneShot (click);
		// Saved before the scene change so the next scene can read the chosen index.
		PlayerPrefs.SetInt ("myCar",Counter);
		Vehicles [Counter].gameObject.SetActive (false);
		this.Loading.SetActive (true);
		Application.LoadLevel(Application.loadedLevel+1);
	}
}
