/*
 * Turns InputSystem's throttle, steering and handbrake into WheelCollider torque, brakes and
 * front-wheel steering every frame. The rigidbody's speed picks a gear band, which sets a torque
 * multiplier and a steering limit. The gearRation thresholds set the engine pitch. Collider rpm is
 * copied to the WheelScript visuals, and bands 1 to 3 are written to CarState.speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewCarEngine : MonoBehaviour {

	//engine values

	public float speed = 0;

	public float turnAngle;

	//wheel meshes
	public WheelScript wheelRR, wheelRL, wheelFR, wheelFL;

	public WheelCollider wheelColRR, wheelColRL, wheelColFR, wheelColFL;

	//player values
	public float driveGear = 0, drivenGear = 0;

	public int currentGear;

	public float maxSpeed;

	public float currentSpeed =0;

	public int [] gearRation;

	public int gear =0;

	private float gearMinValue = 0;

	private float gearMaxValue =0 ;


	//audio
	public AudioSource engineGo;

	public AudioSource engineAcc;

	//HUD
	public int carStateSpeed;

	public float go;

	public float steering;

	public bool handBrake;

	//colloectables
	public float fuel;

	public void Start()
	{
		speed = 25000f;
		maxSpeed = 550f;
	}

	void Update()
	{
		go = InputSystem.go;
		steering = InputSystem.steering;
		handBrake = InputSystem.handBrake;
		carStateSpeed = CarState.speed;

		//forward      
		var driverValue = go * speed* Time.fixedDeltaTime;
		if (fuel > 0) 
		{
			driveGear = driverValue;
		} 
		else
		{
			driveGear = driverValue;
		}

		//reverse 
		if (go < 0)
		{
			// Negative throttle makes driveGear negative, and this branch keeps first-gear values
			// whatever the speed.
			drivenGear = driveGear * 1.5f;
			currentGear =1;
			CarState.speed=1;
			turnAngle = 20;
		}
		else if (rigidbody.velocity.magnitude < 20)
		{
			drivenGear = driveGear*1.5f;
			currentGear = 1;
			CarState.speed = 1;
			turnAngle = 20;
		}
		else if (rigidbody.velocity.magnitude < 40)
		{
			drivenGear = driveGear*1f;
			currentGear = 2;
			CarState.speed = 2;
			turnAngle = 15;
		}
		else if (rigidbody.velocity.magnitude < 70)
		{
			drivenGear = driveGear*0.5f;
			currentGear = 3;
			CarState.speed = 3;
			turnAngle = 10;
		}
		else if (rigidbody.velocity.magnitude < 120)
		{
			// Between 70 and 120 only the multiplier and gear change, while turnAngle and
			// CarState.speed keep their earlier values. Above 120 no band matches, so drivenGear
			// keeps last frame's value.
			drivenGear = driveGear*1f;
			currentGear = 4; 
		}

		// Only the upper bound is capped, so reverse torque passes through. For example, full
		// throttle with a 0.02 s fixed step gives 1 × 25000 × 0.02 = 500, and × 1.5 in first gear
		// that is 750, capped to 550.
		if (drivenGear > maxSpeed)
		{
			drivenGear = maxSpeed;
		}

		//audio system

		currentSpeed = rigidbody.velocity.magnitude;

		// Picks the first threshold above the current speed. If none exceeds it, gear keeps its
		// previous value.
		for (int i=0; i < gearRation.Length; i++)
		{
			if (gearRation[i] > currentSpeed)
			{
				gear = i;
				break;
			}
		}
		if (gear == 0) {
			gearMinValue = 0;
		}
		else {
			gearMinValue = gearRation[gear -1];
		}
		gearMaxValue = gearRation[gear];

		// For example, thresholds 20 and 40 at speed 30 give (30 − 20) / 20 = 0.5, so the pitch
		// set below is 1.0.
		var audioFactor = (currentSpeed - gearMinValue) / (gearMaxValue - gearMinValue);

		var audioFactorChange = audioFactor + 0.5f;

		engineGo.pitch = (currentSpeed / (maxSpeed+0.1f));

		engineGo.pitch = audioFactorChange;

		engineAcc.pitch = Input.GetAxis("Vertical") + 1;

		wheelColFL.motorTorque = -drivenGear;
		wheelColFR.motorTorque = -drivenGear;
		wheelColRL.motorTorque = -drivenGear;
		wheelColRR.motorTorque = -drivenGear;

		//mild brake
		if (handBrake)
		{
			wheelColRL.brakeTorque = 1250;
			wheelColRR.brakeTorque = 1250;
			wheelColFL.brakeTorque = 500;
			wheelColFR.brakeTorque = 500;
		}	
		else
		{
			wheelColRL.brakeTorque = 0;
			wheelColRR.brakeTorque = 0;
			wheelColFL.brakeTorque = 0;
			wheelColFR.brakeTorque = 0;
		}
		wheelFL.rpm = wheelColFL.rpm;
		wheelFR.rpm = wheelColFR.rpm;
		wheelRL.rpm = wheelColRL.rpm;
		wheelRR.rpm = wheelColRR.rpm;

		if (steering != 0)
		{
			float turnValue =  steering * turnAngle;
			Quaternion turnValueChange = Quaternion.Euler ( 0, turnValue, 0 );

			// Each frame the collider turns a 3 × deltaTime share of the remaining angle toward
			// the target, about 5% at 60 fps. Centring uses the slower factor 2.
			wheelColFL.transform.localRotation = Quaternion.Slerp( wheelColFL.transform.localRotation, turnValueChange, 3 * Time.deltaTime );
			// Each front wheel slerps from its own rotation toward the same target, so the pair
			// stays aligned.
			wheelColFR.transform.localRotation = Quaternion.Slerp( wheelColFR.transform.localRotation, turnValueChange, 3 * Time.deltaTime );

		}
		else
		{
			Quaternion zeroZone = Quaternion.Euler ( 0, 0, 0 );
			wheelColFL.transform.localRotation = Quaternion.Slerp( wheelColFL.transform.localRotation, zeroZone, 2 * Time.deltaTime);
			wheelColFR.transform.localRotation = Quaternion.Slerp( wheelColFR.transform.localRotation, zeroZone, 2 * Time.deltaTime);
		}
	}

	public void AddFuel (float fuelAmount)
	{
		fuel = fuel + fuelAmount;
	}
}
