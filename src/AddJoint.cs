using UnityEngine;

public class AddJoint : MonoBehaviour {

    public Rigidbody trailer;

    public GameObject joinedPosition; //Car  should be moved to this location after it is connected

    public GameObject target; // Car Camera should be looking at if the car is Joined already

    private GameObject mainCam;
    private AudioClip jointSound;


    public Vector3 anchoPosition;

    public  int distance; //Distance the camera follows the target at once connected

    private GameObject parkingMap;

    public GameObject waypoints;//After connected the wayPoint for the test is activated


    void Start () {

        mainCam = GameObject.Find("Main Camera");
        jointSound = Resources.Load("Sounds/jointBeep") as AudioClip;
        parkingMap = GameObject.Find("ParkingSpot");
    }


    void Update () {

    }


    public void connectJoint()
    {
        // Each call adds another CharacterJoint and AudioSource, so this is meant to run once per
        // coupling; OnTriggerEnter destroys the trailer's BoxCollider first so it cannot fire
        // again.
        CharacterJoint joint = gameObject.AddComponent<CharacterJoint>();
        joint.connectedBody = trailer;

        //This is the offset where the trailer points at when it is connected
        joint.anchor = anchoPosition;

        #region Setting limits to the joint
        // SoftJointLimit is a struct, so it must be copied, changed and assigned back or the joint
        // keeps its old limit.
        SoftJointLimit limit = joint.swing1Limit;
        limit.limit = 60.0f;
        joint.swing1Limit = limit;

        SoftJointLimit limit2 = joint.swing2Limit;
        // Swing limits are symmetric and run from 0 to 177 degrees, so 60 allows 60 degrees either way.
        limit2.limit = 60.0f;
        joint.swing2Limit = limit2;
        #endregion

        
        gameObject.AddComponent<AudioSource>().PlayOneShot(jointSound);

        //setting the static bool variable to true.

        CamRotation.attached = true;

        // The trailer stays kinematic until coupled; once released, physics moves it through the
        // joint.
        trailer.isKinematic = false;

        //Removing the collider of the object tagged "Near"
        Destroy(GameObject.FindWithTag("Near").GetComponent<BoxCollider>());

        //Attiching the car's Cam view to this script.
        Camera.main.GetComponent<EVP.VehicleCameraController>().target = target.transform;
        Camera.main.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.distance = distance;
        Camera.main.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.height = 7.0f;


        //Actiating the waypointer for the test.
        waypoints.SetActive(true);
        GetComponent<WayPointChange>().enabled = true;




       


    }




    //This function detects collision between the joint and the trailer, after detecting collision it moves the car to the joinedPosition.
    private void OnTriggerEnter(Collider entered)
    {
        // Uses the trailer's BoxCollider as the trigger, so a trailer without one throws here.
        if(entered.tag == "Trailer")
        {
            Destroy(entered.GetComponent<BoxCollider>());
            // The car snaps to the fixed hitch pose before the joint is made, so the anchor offset
            // lines up with the trailer.
            transform.position = joinedPosition.transform.position;
            transform.rotation = joinedPosition.transform.rotation;

            GetComponent<TrailerScript>().enabled = true;

            connectJoint();


            
        }
    }

    private void OnTriggerExit(Collider entered)
    {

    }

    

}
