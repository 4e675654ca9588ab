/*
 * Keeps a static attached flag: Start resets it to false, and connecting the trailer sets it true.
 */
using UnityEngine;
using EVP;

public class CamRotation : MonoBehaviour {

    public GameObject target;

    private GameObject mainCam;
    public Transform wheel;

    public static bool attached;
     

    void Start()
    {

        mainCam = GameObject.Find("Main Camera");
        attached = false;
    }

    void Update()
    {
      
    }


}
