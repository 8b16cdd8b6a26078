/*
 * Follow camera that, each frame, places itself distance units behind the car along the car's yaw,
 * at the car's height plus height, and then turns to face the car. It reads the angle and height
 * back from its own transform every frame, so the values set in Start are overwritten before they
 * are used.
 */
using UnityEngine;

public class CarCamera : MonoBehaviour {

    public float distance = 6.4f;
    public float height = 1.4f;
    public float rotationDamping = 3.0f;
    public float heightDamping = 2.0f;
    public float zoomRatio = 0.5f;
    public float defaultFOV = 60.0f;

    private Vector3 rotationVector;
    public Transform car;
    private float wantedAngle;
    private float wantedHeight;
    private float myAngle;
    private float myHeight;

    void Start()
    {
        wantedAngle = car.eulerAngles.y;
        wantedHeight = car.position.y + height;

        myAngle = transform.eulerAngles.y;
        myHeight = transform.position.y;

    }

    void Update() 
    {
     

        wantedAngle = car.eulerAngles.y;
        wantedHeight = car.position.y + height;

        myAngle = transform.eulerAngles.y;
        myHeight = transform.position.y;

        // Lerp and LerpAngle clamp t to 0..1, so the default dampings of 3 and 2 make the angle
        // and height reach their targets in the same frame; only values below 1 leave a lag.
        myAngle = Mathf.LerpAngle(myAngle, wantedAngle, rotationDamping);

        myHeight = Mathf.Lerp(myHeight, wantedHeight, heightDamping);

        Quaternion currentRotation = Quaternion.Euler(0, myAngle, 0);

        transform.position = new Vector3(car.position.x, myHeight, car.position.z);
        // With a yaw of 0 and a distance of 6.4, the camera sits at the car's z minus 6.4,
        // directly behind it.
        transform.position -= currentRotation * Vector3.forward * distance;

        transform.LookAt(car);

    }

    void FixedUpdate () 
    {
     
	}
}
