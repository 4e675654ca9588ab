using UnityEngine;

public class CenterOfmass : MonoBehaviour {

    public Transform com;

    // Use this for initialization
    void Start () {


        // The centre of mass is taken from com's local position, so com should be a direct child
        // of this body.
        GetComponent<Rigidbody>().centerOfMass = com.localPosition;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //Called when the car's collider detect another collider.
    void OnCollisionStay(Collision collision)
    {
        // OnCollisionStay fires every physics step while touching; the game-over checks keep this
        // from repeating once ended.
        foreach (ContactPoint contact in collision.contacts )
        {
            //When the Box touches an untagged collider while the game is running, the game is over.
            if (contact.thisCollider.tag == "Box" && contact.otherCollider.tag == "Untagged" && !GameController.IsGameOver && !GameController.IsGamePaused )
            {
                // The GameController must sit on the object named "Main Camera", or this throws.
                GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(2); //Tell the game script that the game is over
                GameObject.Find("Main Camera").GetComponent<GameController>().CrashSoundPlay();



                //Stopping all the car's sounds.
                AudioSource[] AllCarSounds = transform.root.GetComponentsInChildren<AudioSource>();
                Debug.Log(AllCarSounds.Length);

                foreach (AudioSource sound in AllCarSounds)
                {
                    sound.GetComponent<AudioSource>().Stop();
                
                
                }
            }
        }
    }
}
