/*
 * Builds a plane from a point and a rotation, using the rotated forward, up and right vectors as
 * its normal and in-plane axes. It can intersect rays and express world points in that frame.
 */
using UnityEngine;

namespace Telbevex.GeometryMath {
//Custom struct, u can't get plane from Quternion
public struct Plane3d
{
	public Vector3 position;
	public Vector3 normal;
	public Vector3 upAxis;
	public Vector3 rightAxis;

    public Plane3d(Vector3 position, Quaternion rotation)
	{
		this.position = position;
		normal = rotation * Vector3.forward;
		upAxis = rotation * Vector3.up;
		rightAxis = rotation * Vector3.right;
    }

    public Vector3 rayCast(Ray ray)
    {
        // A ray parallel to the plane makes the denominator zero, and a negative result means the
        // hit lies behind the ray origin.
        float distanceToPlane = -Vector3.Dot((ray.origin - position), normal) / Vector3.Dot(ray.direction, normal);
        return (ray.origin + ray.direction * distanceToPlane);
    }

    public Vector3 globalToLocal(Vector3 globalPosition)
	{
        Vector3 diff = globalPosition - position;
        // x is measured along rightAxis, y along upAxis, and z is the signed height above the
        // plane.
        return new Vector3(Vector3.Dot(diff, rightAxis), Vector3.Dot(diff, upAxis), Vector3.Dot(diff, normal));
    }
}
}
