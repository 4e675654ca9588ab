using UnityEngine;

//Arrow, that shows in which direction the parking spot is.
public class ArrowLook : MonoBehaviour
{
    private Vector3 parkingPosition;
    public Transform target;
    private Vector3 pos;

    void Start()
    {
        
       
    }

    void Update()
    {
        
        pos = target.position;
        pos.y = transform.position.y;
        // Keeping the arrow's own height means it only turns about the vertical axis, for example
        // target at y 10 and arrow at y 2 still aims level.
        transform.LookAt(pos);
        


    }
}
