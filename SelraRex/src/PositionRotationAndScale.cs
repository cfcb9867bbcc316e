/*
 * Groups a position, rotation and scale as one Unity value.
 */
using UnityEngine;

namespace SelraRex
{
	public struct PositionRotationAndScale
	{
		public Vector3 Position;
		public Quaternion Rotation;
		public Vector3 Scale;
	}
}
