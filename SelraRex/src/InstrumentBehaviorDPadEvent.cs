namespace SelraRex
{
	/// <summary>
	/// Rotation that a DPad could be in.
	/// Default is Rotate0, meaning that the physical dpad is
	/// in the proper orientation that the scene expects.
	///
	/// For dpads read in the same orientation that the instrument
	/// is plugged into the computer (as the user would orient it),
	/// set Rotate90 to have the computer read the dpad as being
	/// rotated 90˚ to the right.  You can rotate up to 4 times (270˚).
	/// </summary>
	public enum InstrumentBehaviorDPadRotation
	{
		/// <summary>
		/// Declaration order fixes the underlying values 0 to 3, so reordering changes any stored
		/// or cast rotation.
		/// </summary>
		InstrumentBehaviorDPadRotate0,
		InstrumentBehaviorDPadRotate90,
		InstrumentBehaviorDPadRotate180,
		InstrumentBehaviorDPadRotate270
	}
	
    /// <summary>
    /// Instrument behavior D pad event.
    /// </summary>	
	public abstract class InstrumentBehaviorDPadEvent : InstrumentBehaviorEvent
	{
        /// <summary>
        /// D Pad Rotation type.
        /// </summary>
        /// <value>The rotation.</value>
		public abstract InstrumentBehaviorDPadRotation Rotation 
		{get; set;}
		
        /// <summary>
        /// Down direction but not respecting rotation.
        /// </summary>
        /// <value><c>true</c> if down; otherwise, <c>false</c>.</value>
		public abstract bool Down
		{get;}
		
        /// <summary>
        /// Up direction but not respecting rotation.
        /// </summary>
        /// <value><c>true</c> if up; otherwise, <c>false</c>.</value>
		public abstract bool Up
		{get;}
		
        /// <summary>
        /// Left direction but not respecting rotation.
        /// </summary>
        /// <value><c>true</c> if left; otherwise, <c>false</c>.</value>
		public abstract bool Left
		{get;}
		
        /// <summary>
        /// Right direction but not respecting rotation.
        /// </summary>
        /// <value><c>true</c> if right; otherwise, <c>false</c>.</value>
		public abstract bool Right
		{get;}
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorDPadEvent"/> class.
        /// </summary>
        /// <param name="role">Associated instrument role.</param>
        /// <param name="rotation">Initial rotation of the DPad.</param>		
		public InstrumentBehaviorDPadEvent(InstrumentRoleMeta role, InstrumentBehaviorDPadRotation rotation) : base(role)
		{
		}
	}
}
