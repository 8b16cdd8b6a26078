/*
 * Each frame, writes fixed forward and sideways friction curves to one front and one rear wheel
 * collider. The rear gets more forward stiffness (1.5 against 0.8) but less sideways stiffness
 * (0.15 against 0.3), so its peak side force is 2000 × 0.15 = 300 against the front's 2000 × 0.3 =
 * 600.
 */
using UnityEngine;

public class FrictionControl3 : MonoBehaviour {

    public WheelCollider frontCol;
    WheelFrictionCurve frontForwardFriction = new WheelFrictionCurve();
    WheelFrictionCurve frontSideFriction = new WheelFrictionCurve();
    WheelHit frontHit;

    float frontForwardStiffness;
    float frontSideStiffness;

    public WheelCollider rearCol;
    WheelFrictionCurve rearForwardFriction = new WheelFrictionCurve();
    WheelFrictionCurve rearSideFriction = new WheelFrictionCurve();
    WheelHit rearHit;

    float rearForwardStiffness;
    float rearSideStiffness;

    public void Update()
    {
        // The curves are reapplied every frame, so friction set on these colliders in the
        // Inspector or by other code is overwritten.
        UpdateFrictions();
    }
    public void UpdateFrictions()
    {
        // Friction rises to extremumValue at extremumSlip, then falls to asymptoteValue at
        // asymptoteSlip, and stiffness scales the whole curve.
        frontForwardFriction.extremumSlip = 0.232f;
        frontForwardFriction.extremumValue = 800;
        frontForwardFriction.asymptoteSlip = 1.39f;
        frontForwardFriction.asymptoteValue = 140;
        frontForwardFriction.stiffness = 0.8f;


        frontSideFriction.extremumSlip = 0.5f;
        frontSideFriction.extremumValue = 2000;
        frontSideFriction.asymptoteSlip = 8;
        frontSideFriction.asymptoteValue = 85;
        frontSideFriction.stiffness = 0.3f;

        rearForwardFriction.extremumSlip = 0.232f;
        rearForwardFriction.extremumValue = 800;
        rearForwardFriction.asymptoteSlip = 1.39f;
        rearForwardFriction.asymptoteValue = 140;
        rearForwardFriction.stiffness = 1.5f;

        // The rear side curve peaks at a lower slip (0.35 against 0.5) and has a longer tail (15
        // against 8) than the front curve.
        rearSideFriction.extremumSlip = 0.35f;
        rearSideFriction.extremumValue = 2000;
        rearSideFriction.asymptoteSlip = 15;
        rearSideFriction.asymptoteValue = 85;
        rearSideFriction.stiffness = 0.15f;

        // WheelFrictionCurve is a struct, so a collider only takes new values when the whole curve
        // is assigned back, as it is here.
        frontCol.forwardFriction = frontForwardFriction;
        frontCol.sidewaysFriction = frontSideFriction;

        rearCol.forwardFriction = rearForwardFriction;
        rearCol.sidewaysFriction = rearSideFriction;
    }


}
