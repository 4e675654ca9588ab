/*
 * Guides the player through waypoints in order: the arrow points at the current one, painted
 * green, and touching a Box advances it, enabling the parking collider only after the last.
 */
using UnityEngine;

public class WayPointChange : MonoBehaviour {

	public GameObject [] wayPoints;
	int counter=0;
	public Material greenMaterial;
	public GameObject parking;
	public ArrowLook arrow;
	AudioClip starSound;
	// Use this for initialization
	void Start () 
	{
		wayPoints[0].GetComponent<MeshRenderer>().material=greenMaterial;
		arrow.target=wayPoints[0].transform;
		parking.GetComponent<BoxCollider>().enabled=false;

		starSound=(AudioClip)Resources.Load("Sounds/starSound",typeof(AudioClip));
		// OnTriggerEnter plays the star sound through the AudioSource added here.
		this.gameObject.AddComponent<AudioSource>().volume=0.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	void OnTriggerEnter(Collider entered)
	{
		if(entered.tag=="Box")
		{
			entered.gameObject.SetActive(false);
			this.GetComponent<AudioSource>().PlayOneShot(starSound);
			// With 3 waypoints, the first two Box hits step counter to 1, then 2; the third hit
			// enables parking.
			if(counter<wayPoints.Length-1)
			{
				counter+=1;
				arrow.target=wayPoints[counter].transform;
				wayPoints[counter].GetComponent<MeshRenderer>().material=greenMaterial;
				wayPoints[counter].GetComponent<BoxCollider>().enabled=true;
			}
			else
			{
				parking.GetComponent<BoxCollider>().enabled=true;
				arrow.target=parking.transform;
			}
		}
	}
	void OnTriggerExit(Collider entered)
	{
	}
}
