// Stand-in for the Unity engine, not Unity: no physics runs. Bodies, colliders and wheels keep what
// is set on them, and the world is flat ground at y = 0.
namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
		public float drag;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class WheelCollider : Collider
	{
		public float rpm, motorTorque, steerAngle, suspensionDistance, radius, sidewaysSlip;
		public Vector3 center;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { sidewaysSlip = sidewaysSlip, point = transform.position };
			return true;
		}
	}

	public struct WheelHit
	{
		public float sidewaysSlip;
		public Vector3 point;
	}

	public class Collision
	{
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			if (origin.y < 0 || direction.y >= 0)
				return false;
			Vector3 toGround = direction * (origin.y / -direction.y);
			hitInfo.point = origin + toGround;
			return toGround.magnitude <= distance;
		}
	}

	public class Camera : Behaviour
	{
	}
}
