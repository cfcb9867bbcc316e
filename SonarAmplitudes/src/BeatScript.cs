/*
 * Flashes flashMaterial's tint alpha when the instrument role named by RHYTHM_ROLE reports a beat.
 * Start subscribes to that role, and the event callbacks only set the anyKeyDown or anyKeyUp
 * flags. Update reads those flags once per frame: a trigger resets flash to 1, and otherwise flash
 * halves every 0.11 seconds. downBeat chooses whether a press or a release triggers, and flashing
 * forces a trigger every frame.
 */
using UnityEngine;
using SelraRex;

public class BeatScript : MonoBehaviour {

	public string RHYTHM_ROLE = "Rhythm Role";

	public bool downBeat;
	public Material flashMaterial;

	public float flashIntensity;

    public bool flashRandomColor;
    public bool flashRandomOffset;

    private float flash;

    private bool previousAnyKey;
    private bool anyKeyDown;
    private bool anyKeyUp;

	public bool flashing;

	// Use this for initialization
	void Reset() {
		downBeat = true;
		flashIntensity = 1;
        flashRandomColor = false;
        flashRandomOffset = false;
		flashing = false;
    }

	void Start() {

        flash = 0;

        anyKeyDown = false;

        if (!anyKeyDown && anyKeyUp) {
        }

		EngineInterface engine = EngineInstance.engine;
		if (engine != null) {
            RoleManagerInterface roleManagerInterface = engine.roleManager;
            InstrumentEventRoleHandler instRole = roleManagerInterface.FetchHandler(RHYTHM_ROLE);
        
			instRole.OnMomentary.Add(BeatInstrumentMoment);
			instRole.OnDisconnect.Add(BeatInstrumentDisconnect);
		}
	}

	/// <summary>
	/// A push-button event sets only the flag for its direction, while a drumstick hit stronger
	/// than 0.4 sets both, so a hit triggers in either downBeat mode.
	/// </summary>
	void BeatInstrumentMoment(InstrumentEvent e) {
		if (e is InstrumentBehaviorPushButtonsEvent) {
			InstrumentBehaviorPushButtonsEvent ibpbe = (InstrumentBehaviorPushButtonsEvent)e;
			if (ibpbe.Pushed) {
				anyKeyDown = true;
			} else {
				anyKeyUp = true;
			}
		}
        if (e is InstrumentBehaviorDrumstickEvent)
        {
            InstrumentBehaviorDrumstickEvent iee = (InstrumentBehaviorDrumstickEvent)e;
            if (iee.Magnitude > 0.4)
            {
                anyKeyDown = true;
                anyKeyUp = true;
            }
        }
    }

	void BeatInstrumentDisconnect(InstrumentEvent e) {
		Debug.Log ("Beat instrument disconnected.");
	}
	
	// Update is called once per frame
	void Update() {

        float dt = Time.deltaTime;

        // Both early returns also skip the flag reset at the end, so an event that arrives on a
        // skipped frame still triggers on the next one.
        if (dt < 0.00001f)
        { //Even on startup, this should be a small fraction of a second
            return;
        }
        if (dt > 3)
        { //On startup this may be much larger
            return;
        }
		
        // With the 0.11 s half-life, a frame of 0.11 s multiplies flash by 0.5, and two such
        // frames leave 0.25.
        flash *= expDecay(0.11f, dt);

		if (flashMaterial) {
			Color c;
			if (((downBeat && anyKeyDown) || (!downBeat && anyKeyUp)) || flashing) {
				flash = 1.0f;

                if (flashRandomColor) {
                c = flashMaterial.GetColor("_TintColor");
                c.r = Random.value;
                c.g = Random.value * 0.5f;
                c.b = Random.value * 0.8f;
                flashMaterial.SetColor("_TintColor", c);
                }

                if (flashRandomOffset) {
                Vector2 o = flashMaterial.GetTextureOffset("_MainTex");
                o.x = Random.value;
                flashMaterial.SetTextureOffset("_MainTex", o);
                }
                
			}
			c = flashMaterial.GetColor("_TintColor");
            c.a = flashIntensity * flash;
			flashMaterial.SetColor("_TintColor", c);
		}

		anyKeyUp = false;
		anyKeyDown = false;
    }

    float expDecay(float halflife, float dt)
    {
        // 0.6931472 is ln 2, so the result is exactly 0.5 when dt equals halflife.
        return Mathf.Exp(-0.6931472f/halflife*dt);
    }
}
