/*
 * Each frame steps this object's local pose toward a fixed end: yaw rises from 190 to 220 degrees,
 * height falls to about -45 and depth to about 450. Start records the starting pose; reset jumps
 * to a set world pose and restarts.
 */
using UnityEngine;

public class CarPosition : MonoBehaviour {

    private float posX, posY, posZ, rotY;


	// Use this for initialization
	void Start () {

        done = false;

        rotY = 190;
        posX = transform.localPosition.x;
        posZ = transform.localPosition.z;
        posY = transform.localPosition.y;

        startPosX = transform.localPosition.x;
        startPosZ = transform.localPosition.z;
        startPosY = transform.localPosition.y;

        startRotX = transform.localRotation.eulerAngles.x ;
        startRotY = transform.localRotation.eulerAngles.y ;
        startRotZ = transform.localRotation.eulerAngles.z ;


	
	}


    private float startPosX, startPosZ, startPosY;

    private float startRotX;
    private float startRotY;
    private float startRotZ;


    public bool done;


	// Update is called once per frame
	void Update () {

        
        // From 190, twenty frames of 1.5 reach exactly 220, where the yaw stops.
        if(rotY < 220)
        {
            rotY += 1.5f;
        }

        if (posZ > 450)
        {
            posZ -= 15;
        }

        if (posY > -45)
        {
            posY -= 0.5f;
        }


        transform.localRotation = Quaternion.Euler(15, rotY, 3);
        transform.localPosition = new Vector3(posX, posY, posZ);


    }

    
    public void reset()
    {

        transform.rotation = Quaternion.Euler(12, 190, 2);
        transform.position = new Vector3(36, -45, 900);
        rotY = 190;
        // Re-reads local values after setting the world pose, so the per-frame steps continue from
        // the reset position instead of the old one.
        posX = transform.localPosition.x;
        posZ = transform.localPosition.z;
        posY = transform.localPosition.y;
    } 
}
