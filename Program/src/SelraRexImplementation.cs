/*
 * Event classes that turn raw WiiRemote readings into behavior-specific state. Each keeps cached
 * values behind read-only overrides, and Set copies or derives them from a remote. Where
 * IsDifferent exists, it compares the remote against the cache so a caller can tell whether
 * anything changed before calling Set. A Role setter fills the role field after construction,
 * because each constructor passes null to its base.
 */
using UnityEngine;
using SelraRex;

public class InstrumentBehaviorAccelerometerEventImplementation : InstrumentBehaviorAccelerometerEvent {

	protected LinearAccelerationType _linearAcceleration;
	public override LinearAccelerationType LinearAcceleration {
		get {
			return _linearAcceleration;
		}
	}

	protected float _linearAccelerationMagnitude;
	public override float LinearAccelerationMagnitude {
		get {
			return _linearAccelerationMagnitude;
		}
	}

    protected double _linearAccelerationUpdateTime;
    public override double LinaerAccelerationUpdateTime {
        get {
            return _linearAccelerationUpdateTime;
        }
    }

    public InstrumentBehaviorAccelerometerEventImplementation() : base(null) {

    }

    public InstrumentRoleMeta Role {
        set {
            _role = value;
        }
    }

    /// <summary>
    /// Reports a change on every call, so each reading is treated as new.
    /// </summary>
    public bool IsDifferent(WiiRemote remote) {
        return true;
    }

    public void Set(WiiRemote remote) {
        _linearAcceleration.X = (float)remote.AccX;
        _linearAcceleration.Y = (float)remote.AccY;
        _linearAcceleration.Z = (float)remote.AccZ;
        // The magnitude is the Euclidean length; for example, acceleration (0, 0.6, 0.8) gives
        // 1.0.
        _linearAccelerationMagnitude = Mathf.Sqrt(
            _linearAcceleration.X*_linearAcceleration.X +
            _linearAcceleration.Y*_linearAcceleration.Y +
            _linearAcceleration.Z*_linearAcceleration.Z
        );
        _linearAccelerationUpdateTime = remote.AccelerometerUpdateTime;
    }

}

public class InstrumentBehaviorDPadEventImplementation : InstrumentBehaviorDPadEvent {

	protected bool _down;
	public override bool Down {
		get { 
			return _down;
		}
	}
	
	protected bool _up;
	public override bool Up {
		get { 
			return _up;
		}
	}
	
	protected bool _left;
	public override bool Left {
		get { 
			return _left;
		}
	}
	
	protected bool _right;
    public override bool Right {
		get { 
			return _right;
		}
	}
	
	/// <summary>
	/// Rotation selects how remote directions map onto the stored directions in IsDifferent and
	/// Set.
	/// </summary>
	protected InstrumentBehaviorDPadRotation _rotation;
    public override InstrumentBehaviorDPadRotation Rotation
    {
        get {
            return _rotation;
        }
        set {
            _rotation = value;
        }
    }
	
	public InstrumentBehaviorDPadEventImplementation(InstrumentBehaviorDPadRotation rotation) : base(null,rotation) {
		
	}

    public InstrumentRoleMeta Role {
        set {
            _role = value;
        }
    }

    public bool IsDifferent(WiiRemote remote) {
        // Compares through the same mapping Set uses, so a rotated pad reports no change when the
        // stored state already matches.
        switch (_rotation) {
        case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate0:
            if (remote.Down != _down || remote.Up != _up || remote.Left != _left || remote.Right != _right) return true;
            break;
        case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate90:
            if (remote.Down != _left || remote.Up != _right || remote.Left != _up || remote.Right != _down) return true;
            break;
        case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate180:
            if (remote.Down != _up || remote.Up != _down || remote.Left != _right || remote.Right != _left) return true;
            break;
        case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate270:
            if (remote.Down != _right|| remote.Up != _left || remote.Left != _down || remote.Right != _up) return true;
            break;
        }
        return false;
    }

    public void Set(WiiRemote remote) {
        // A rotation value outside the four cases leaves the cached directions unchanged.
        switch (_rotation) {
        case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate0:
            _down = remote.Down;
            _up = remote.Up;
            _left = remote.Left;
            _right = remote.Right;
            break;
        // At 90, remote Down becomes left, Up becomes right, Left becomes up and Right becomes
        // down; for example, pressing Up on the remote sets only _right.
        case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate90:
            _left = remote.Down;
            _right = remote.Up;
            _up = remote.Left;
            _down = remote.Right;
            break;
        // At 180, each direction becomes its opposite.
        case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate180:
            _up = remote.Down;
            _down = remote.Up;
            _right = remote.Left;
            _left = remote.Right;
            break;
        // At 270, the mapping runs the other way from 90: Down becomes right, Up left, Left down
        // and Right up.
        case InstrumentBehaviorDPadRotation.InstrumentBehaviorDPadRotate270:
            _right = remote.Down;
            _left = remote.Up;
            _down = remote.Left;
            _up = remote.Right;
            break;
        };
    }

    /// <summary>
    /// True while any mapped direction is held.
    /// </summary>
    public bool Active() {
        if (_down || _up || _left || _right)
            return true;
        return false;
    }
}

public class InstrumentBehaviorDrumstickEventImplementation : InstrumentBehaviorDrumstickEvent {

    /// <summary>
    /// Threshold on the scaled acceleration magnitude above which the drumstick counts as struck.
    /// </summary>
    public const float SENSITIVITY = 0.33f;


	protected bool _active = false;
	public override bool Active {
		get {
            return _active;
        }
	}
	
	protected float _magnitude = 0;
	public override float Magnitude {
		get {
            // Reads 0 while inactive, even though the last active magnitude is still stored.
            if (!_active)
                return 0;
            return _magnitude;
        }
	}

    public InstrumentBehaviorDrumstickEventImplementation() : base(null) {

    }

    public InstrumentRoleMeta Role {
        set {
            _role = value;
        }
    }

    public bool IsDifferent(WiiRemote remote) {
        // Each axis is scaled by 0.2 before taking the length; for example, acceleration (1, 1, 1)
        // gives about 0.346, just above 0.33. The method returns true only when this reading would
        // flip the active state.
        float magnitude = new Vector3((float)remote.AccX*0.2f,(float)remote.AccY*0.2f,(float)remote.AccZ*0.2f).magnitude;
        if (magnitude > SENSITIVITY) {
            return !_active;
        }
        return _active;
    }

    public void Set(WiiRemote remote) {
        float magnitude = new Vector3((float)remote.AccX*0.2f,(float)remote.AccY*0.2f,(float)remote.AccZ*0.2f).magnitude;
        if (magnitude > SENSITIVITY) {
            _active = true;
            _magnitude = magnitude;
        } else {
            // Below the threshold only the flag clears, and _magnitude keeps the last strike's
            // value.
            _active = false;
        }
    }

}

public class InstrumentBehaviorGyroEventImplementation : InstrumentBehaviorGyroEvent {

	protected AngularVelocityType _angularVelocity;
	public override AngularVelocityType AngularVelocity {
		get {
			return _angularVelocity;
		}
	}

	protected float _angularVelocityMagnitude;
	public override float AngularVelocityMagnitude {
		get {
			return _angularVelocityMagnitude;
		}
	}
	
	protected double _angularVelocityUpdateTime;
	public override double AngularVelocityUpdateTime {
		get {
			return _angularVelocityUpdateTime;
		}
	}
	
	public InstrumentBehaviorGyroEventImplementation() : base(null) {
		
	}

    public InstrumentRoleMeta Role {
        set {
            _role = value;
        }
    }

    public bool IsDifferent(WiiRemote remote) {
        // Always reports a change, like the accelerometer event.
        return true;
    }

    public void Set(WiiRemote remote) {
        _angularVelocity.Pitch = (float)remote.PitchAV;
        _angularVelocity.Roll = (float)remote.RollAV;
        _angularVelocity.Yaw = (float)remote.YawAV;
        // The magnitude is the Euclidean length of the pitch, roll and yaw rates.
        _angularVelocityMagnitude = Mathf.Sqrt(
            _angularVelocity.Pitch*_angularVelocity.Pitch +
            _angularVelocity.Roll*_angularVelocity.Roll +
            _angularVelocity.Yaw*_angularVelocity.Yaw
        );
        _angularVelocityUpdateTime = remote.AccelerometerUpdateTime;
    }
}

public class InstrumentBehaviorKnobEventImplementation : InstrumentBehaviorKnobEvent {

	protected bool _active = false;
	public override bool Active {
		get {
            return _active;
        }
	}
	
	protected float _magnitude = 0;
	public override float Magnitude {
		get {
            if (!_active)
                return 0;
            return _magnitude;
        }
	}
	
	public InstrumentBehaviorKnobEventImplementation() : base(null) {
		
	}

    public InstrumentRoleMeta Role {
        set {
            _role = value;
        }
    }

    public void Set(WiiRemote remote) {
        // Holding any of the A, B, Minus, Plus, One or Two buttons makes the knob active.
        if (remote.A || remote.B || remote.Minus || remote.Plus || remote.One || remote.Two) {
            _active = true;
            // The knob value is the X acceleration clamped to -1..1; for example, 1.7 becomes 1
            // and -0.4 stays -0.4.
            _magnitude = Mathf.Clamp((float)remote.AccX,-1,1);
        } else {
            // On release the last value is kept, but Magnitude reads 0.
            _active = false;
        }
    }
}

public class InstrumentBehaviorOneTwoEventImplementation : InstrumentBehaviorOneTwoEvent {

	protected bool _one;
	public override bool One {
		get {
            return _one;
        }
	}
	
	protected bool _two;
	public override bool Two {
		get {
            return _two;
        }
	}
	
	public InstrumentBehaviorOneTwoEventImplementation() : base(null) {
		
	}

    public InstrumentRoleMeta Role {
        set {
            _role = value;
        }
    }

    public bool IsDifferent(WiiRemote remote) {
        // Reports a change when either button's state differs from the cached one.
        if (remote.One != _one || remote.Two != _two)
            return true;
        return false;
    }

    public void Set(WiiRemote remote) {
        _one = remote.One;
        _two = remote.Two;
    }

    /// <summary>
    /// True while either button is held; it reads the cached state, not the remote.
    /// </summary>
    public bool Active {
        get {
            return _one || _two;
        }
    }
}
