/*
 * Same linked-chain waypoint as its counterpart, with a separate static start so the two chains
 * never mix. Here both rotation methods return next's rotation and CalPosition returns next's full
 * position, so next must be set on any node whose calculation methods are called; only the gizmo
 * methods check it.
 */
using System;
using UnityEngine;

[Serializable]
public class WayPoint2 : MonoBehaviour
{
	public static WayPoint2 start;
	public WayPoint2 next;
	public bool isStart;
	
	public virtual Vector3 CalculateTargetPosition(Vector3 position)
	{
		return Vector3.Distance(transform.position, position) < 6 ? next.transform.position : transform.position;
	}
	
	public virtual Quaternion CalculateTargetRotation(Vector3 position)
	{
		return next.transform.rotation;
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
	
	public virtual Vector3 CalPosition()
	{
		return next.transform.position;
	}
}
