using UnityEngine;

// Enabled on the car once the trailer is coupled (AddJoint.OnTriggerEnter).
public class TrailerScript : MonoBehaviour {
}
