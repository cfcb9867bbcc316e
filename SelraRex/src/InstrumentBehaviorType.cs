/*
 * Numbers instrument behaviours from one, so zero matches no member, and declares the callback
 * type taking an InstrumentEvent.
 */
namespace SelraRex
{
	public enum InstrumentBehaviorType 
	{
		INSTRUMENT_BEHAVIOR_CUSTOM_WIIMOTE=1,
		INSTRUMENT_BEHAVIOR_ONE_TWO=2,
		INSTRUMENT_BEHAVIOR_PLUS_MINUS=3,
		INSTRUMENT_BEHAVIOR_KNOB=4,
		INSTRUMENT_BEHAVIOR_PUSH_BUTTONS=5,
		INSTRUMENT_BEHAVIOR_DRUMSTICK=6,
		/// <summary>
		/// The four D-pad members step by 90.
		/// </summary>
		INSTRUMENT_BEHAVIOR_DPAD_0=7,
		INSTRUMENT_BEHAVIOR_DPAD_90=8,
		INSTRUMENT_BEHAVIOR_DPAD_180=9,
		INSTRUMENT_BEHAVIOR_DPAD_270=10,
		INSTRUMENT_BEHAVIOR_GYRO_POINTER=11,
		INSTRUMENT_BEHAVIOR_LINEAR_ACCELEROMETER=12,
		INSTRUMENT_BEHAVIOR_POINTER=13,
	}
	
	public delegate void InstrumentEventDelegate( InstrumentEvent e );
}
