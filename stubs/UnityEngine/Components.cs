// Plain stand-in for Unity's camera, canvas, audio and physics components. Values that Unity's
// physics would compute (velocity, rpm, ground contact) are plain fields that the host sets.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The live camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.gameObject.tag == "MainCamera")
						return c;
				return null;
			}
		}
	}

	public class Canvas : Behaviour { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, rpm, radius, suspensionDistance;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		// The contact the host gives; none means the wheel is in the air.
		public WheelHit? groundHit;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit.GetValueOrDefault();
			return groundHit.HasValue;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}
}
