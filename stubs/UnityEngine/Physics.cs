// A stand-in for the Unity engine, not the engine. No physics engine runs here: the world is a
// flat ground at y = 0, and a wheel's rpm and sideways slip and a body's velocity are what the
// host says the physics reports.
namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public float drag;
	}

	public struct WheelFrictionCurve {
		public float stiffness;
	}

	public struct WheelHit {
		public Vector3 point;
		public float sidewaysSlip;
	}

	public class WheelCollider : Component {
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
		public float rpm;
		public float radius;
		public float suspensionDistance;
		public Vector3 center;
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
		public float sidewaysSlip;

		// True while the wheel touches the ground, with the contact point and its slip.
		public bool GetGroundHit (out WheelHit hit) {
			hit = new WheelHit();
			RaycastHit ground;
			if (!Physics.Raycast(transform.TransformPoint(center), -transform.up, out ground, suspensionDistance + radius))
				return false;
			hit.point = ground.point;
			hit.sidewaysSlip = sidewaysSlip;
			return true;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public static class Physics {
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			if (direction.y == 0)
				return false;
			float along = -origin.y / direction.y;
			if (along < 0 || along * direction.magnitude > maxDistance)
				return false;
			hitInfo.point = origin + direction * along;
			return true;
		}
	}

	public class Collision {
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}
}
