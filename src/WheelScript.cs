/*
 * Keeps a wheel model under its collider. Each physics step sets the model's height from the
 * ground contact, then spins it by the rpm NewCarEngine copies in.
 */
using UnityEngine;

public class WheelScript : MonoBehaviour
{
    public float rpm;
    public Transform wheelModel;

    WheelCollider wheelCol;

    public float wheelOffset = 0;

    // Use this for initialization
    void Start()
    {
        wheelCol = collider as WheelCollider;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        UpdateWheelHeight(wheelModel.transform, wheelCol);
        float revolutionsPerSec = rpm / 60f;

        // For example, 600 rpm is 10 rev/s, so a 0.02 s step turns the model 72°.
        float degreesPerStep = 360f * revolutionsPerSec * Time.fixedDeltaTime;

        wheelModel.Rotate(Vector3.forward * degreesPerStep);
    }

    void UpdateWheelHeight(Transform wheelTransform, WheelCollider collider)
    {
        Vector3 pos = new Vector3();
        pos = wheelTransform.localPosition;
        WheelHit hit = new WheelHit();
        if (collider.GetGroundHit(out hit))
        {
            pos.y -= Vector3.Dot(wheelTransform.position - hit.point, transform.up) - collider.radius + wheelOffset;
        }
        else
        {
            // With no ground hit the whole local position is replaced, so x and z become zero.
            pos = -Vector3.up * collider.suspensionDistance;
        }
        wheelTransform.localPosition = pos;
    }
}
