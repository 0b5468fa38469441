// Stand-in for the Unity engine: bodies, colliders and wheels. Nothing moves by itself here: what
// the scripts set or add is kept so that it can be read back.
namespace UnityEngine
{
	public static class Physics
	{
		public static int defaultSolverIterations = 6;
	}

	public class Rigidbody : Component
	{
		public float drag;
		public float angularDrag = 0.05f;
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public bool isKinematic;
		/// <summary>The sums of what AddForce, AddForceAtPosition and AddTorque were given.</summary>
		public Vector3 addedForce, addedTorque;

		public void AddForce (Vector3 force)
		{
			addedForce += force;
		}

		public void AddForceAtPosition (Vector3 force, Vector3 position)
		{
			addedForce += force;
		}

		public void AddTorque (Vector3 torque)
		{
			addedTorque += torque;
		}
	}

	public class Collider : Component
	{
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public readonly Transform transform;
		public readonly Vector3 relativeVelocity;
		public readonly ContactPoint[] contacts;

		internal Collision (GameObject other, GameObject self, float speed)
		{
			transform = other.transform;
			relativeVelocity = new Vector3 (0, 0, speed);
			contacts = new[] { new ContactPoint { point = self.transform.position, normal = Vector3.up } };
		}
	}

	public struct JointSpring
	{
		public float spring, damper, targetPosition;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public struct WheelHit
	{
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public float suspensionDistance;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		public float motorTorque;
		public float steerAngle;
		/// <summary>The sideways slip of the ground under the wheel, which the host sets.</summary>
		public float sidewaysSlip;

		public bool GetGroundHit (out WheelHit hit)
		{
			hit = new WheelHit { sidewaysSlip = sidewaysSlip };
			return true;
		}
	}
}
