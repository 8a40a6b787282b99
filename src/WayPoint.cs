/*
 * A node in a linked chain of waypoints: the node flagged isStart stores itself in the static
 * start during Awake, with the last such Awake winning, and each node points to next. A follower
 * gets this node's position until within 6 units, then the next node's.
 */
using System;
using UnityEngine;

[Serializable]
public class WayPoint : MonoBehaviour
{
	public static WayPoint start;
	public WayPoint next;
	public bool isStart;
	
	public virtual Vector3 CalculateTargetPosition(Vector3 position)
	{
		return Vector3.Distance(transform.position, position) < 6 ? next.transform.position : transform.position;
	}
	
	/// <summary>
	/// Unlike its counterpart, this returns the node's own rotation, not next's.
	/// </summary>
	public virtual Quaternion CalculateTargetRotation(Vector3 position)
	{
		return transform.rotation;
	}
	
	public virtual Quaternion CalculateTargetRotation2(Vector3 position)
	{
		return next.transform.rotation;
	}
	
	public virtual void Awake()
	{
		if (isStart)
		{
			start = this;
		}
	}
	
	public virtual void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "Waypoint.tif");
	}
	
	public virtual void OnDrawGizmosSelected()
	{
		if (next)
		{
			Gizmos.color = Color.green;
			Gizmos.DrawLine(transform.position, next.transform.position);
		}
	}
	
	public virtual Vector3 CalculatePosition(Vector3 position)
	{
		return next.transform.position;
	}
	
	public virtual float CalPosition()
	{
		// Returns only the z coordinate.
		return transform.position.z;
	}
}
