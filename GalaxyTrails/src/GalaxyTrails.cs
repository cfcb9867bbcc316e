/*
 * Drives trail size and spread from two rhythm roles. Role 1 events (drumstick or push buttons)
 * move targetSize part of the way toward initMaxSize or initMinSize, and Update eases size and
 * speed toward their targets every frame. Role 2 events nudge spread in steps of 1.5, kept within
 * 50 to 150. Start seeds size and speed from their targets and gives spread a default, then
 * registers four handlers if an engine exists.
 */
using UnityEngine;
using SelraRex;

public class GalaxyTrails : MonoBehaviour {
	public float speed;
	public float targetSpeed;
	public float size;
	public float targetSize;
	
	private float speedVel;
	private float sizeVel;

	public float sensitivity = 0.33f;

	public float spread;

	public const string RHYTHM_ROLE_1 = "Rhythm Role 1";
	public const string RHYTHM_ROLE_2 = "Rhythm Role 2";

	public CameraOrbit orbit;
	public GyroPointer pointer;

	public float initSpeed = 2;
	public float newSpeed = 2;

	public float initMinSize = 0.5f;
	public float initMaxSize = 2;
	public float newSize = 0.5f;
	
	/// <summary>
	/// Divisor for Grow and Shrink: each call covers 1/1.37, about 73%, of the remaining gap to the
	/// bound.
	/// </summary>
	float trailGrowTime = 1.37f;

	/// <summary>
	/// Passed to SmoothStep as its t argument rather than used as a duration.
	/// </summary>
	float smoothTime = 0.25f;

	void Start () {
		size = targetSize;
		speed = targetSpeed;

		// A spread left at 0 is replaced by 50, the lower bound later used by the clamps.
		if(Mathf.Approximately( spread, 0 ) )
		{
			spread = 50;
		}

		EngineInterface engine = EngineInstance.engine;
		if( engine != null )
		{
			RoleManagerInterface roleManager = engine.roleManager;
			
			InstrumentEventRoleHandler rhythm = roleManager.FetchHandler( RHYTHM_ROLE_1 );
			rhythm.OnContinuous.Add( Rhythm1InstrumentUpdate );
			rhythm.OnDisconnect.Add( Rhythm1InstrumentDisconnect );
			
			rhythm = roleManager.FetchHandler( RHYTHM_ROLE_2 );
			rhythm.OnContinuous.Add( Rhythm2InstrumentUpdate );
			rhythm.OnDisconnect.Add( Rhythm2InstrumentDisconnect );
		}
	}

	void Rhythm1InstrumentUpdate( InstrumentEvent e )
	{
		if( e is InstrumentBehaviorDrumstickEvent )
		{
			InstrumentBehaviorDrumstickEvent drumBeat = (InstrumentBehaviorDrumstickEvent) e;
			
			if(drumBeat.Active)
			{
				Grow();
				
			}else{
				Shrink();
			}
		}
		// Push-button presses act like drumstick beats: pushed grows the trail, released shrinks
		// it.
		if( e is InstrumentBehaviorPushButtonsEvent )
		{
			InstrumentBehaviorPushButtonsEvent btnPushed = (InstrumentBehaviorPushButtonsEvent) e;
			
			if(btnPushed.Pushed)
			{
				Grow();

			}else{
				Shrink();
			}

		}
	}
	
	void Rhythm1InstrumentDisconnect( InstrumentEvent e )
	{
		Debug.Log("A rhythm instrument disconnected: " + e.InstrumentRole.Name);
		// Only the target changes; Update then eases size down toward 0.5 over the following
		// frames.
		targetSize = 0.5f;
	}
	void Rhythm2InstrumentUpdate( InstrumentEvent e )
	{
		if( e is InstrumentBehaviorDrumstickEvent )
		{
			InstrumentBehaviorDrumstickEvent drumBeat = (InstrumentBehaviorDrumstickEvent) e;
			
			if(drumBeat.Active)
			{
				spread += 1.5f;

			}else{
				spread -= 1.5f;
			}
			// Keeps spread in 50 to 150 however many beats arrive; for example, 149.5 plus 1.5
			// clamps to 150.
			spread = Mathf.Clamp(spread, 50, 150);
		}else if( e is InstrumentBehaviorPushButtonsEvent )
		{
			InstrumentBehaviorPushButtonsEvent btnPushed = (InstrumentBehaviorPushButtonsEvent) e;
			
			if(btnPushed.Pushed)
			{
				spread = Mathf.Clamp(spread + 1.5f, 50, 150);
			}
		}else
		{
			// Any other event type resets spread to 100, the middle of the clamp range.
			spread = 100;
		}
	}
	
	void Rhythm2InstrumentDisconnect( InstrumentEvent e )
	{
		Debug.Log("A rhythm instrument disconnected: " + e.InstrumentRole.Name);

		spread = 100;
	}


	void Update () {
		// SmoothStep at t = 0.25 gives a factor of 3t² - 2t³ = 0.15625, so each frame size moves
		// about 15.6% of the way to targetSize; from 0.5 toward 2 that is about 0.73.
		newSize = Mathf.SmoothStep( size, targetSize, smoothTime );
		newSpeed = Mathf.SmoothStep( speed, targetSpeed, smoothTime );

		size = newSize;
		speed = newSpeed;

		// Unity's object bool check skips the copy unless both references are assigned.
		if( pointer && orbit )
		{
			pointer.distanceFromCamera = orbit.distance;
		}
	}

	void Grow()
	{	
		// Example: starting from a target of 0.5 with a max of 2, the result is 0.5 + 1.5/1.37 ≈
		// 1.595; repeated calls approach 2 without passing it.
		targetSize += ( initMaxSize - targetSize ) / trailGrowTime;
	}

	void Shrink()
	{
		// Example: starting from a target of 2 with a min of 0.5, the result is 2 - 1.5/1.37 ≈
		// 0.905.
		targetSize += ( initMinSize - targetSize ) / trailGrowTime;
	}
}
