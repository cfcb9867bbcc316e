/*
 * Holds a linear acceleration as three float axis components.
 */
namespace SelraRex
{
	public struct LinearAccelerationType {
		public float X;
		public float Y;
		public float Z;
	}
}
