/// <summary>
/// Turns one WiiRemote reading into a pointer event. Set copies the accelerometer axes, the pitch,
/// roll and yaw rates and the A and B buttons into fields, and works out the length of each vector
/// along the way. The overriding getters then hand those stored values to whoever receives the
/// event. Nothing is read from the remote after Set returns, so each getter reports the snapshot
/// from the latest Set, or default values before the first one. The Role setter writes the base
/// class's role field, and IsDifferent returns true on every call so that each reading is passed
/// on.
/// </summary>
public class InstrumentBehaviorPointerEventImplementation : SelraRex.InstrumentBehaviorPointerEvent
{
    /// <summary>
    /// Accelerometer axes as floats, narrowed from the remote's values in Set.
    /// </summary>
    protected SelraRex.LinearAccelerationType _linearAcceleration;
    /// <summary>
    /// Euclidean length of _linearAcceleration, recomputed by Set each time the axes change so the
    /// two stay in step.
    /// </summary>
    protected float                          _linearAccelerationMagnitude;
    protected double                         _linearAccelerationUpdateTime;
    /// <summary>
    /// Pitch, roll and yaw rates as floats; _angularVelocityMagnitude is their Euclidean length,
    /// set together with them.
    /// </summary>
    protected SelraRex.AngularVelocityType    _angularVelocity;
    protected float                          _angularVelocityMagnitude;  
    protected double                         _angularVelocityUpdateTime;
    protected bool                           _primaryButtonPressed;
    protected bool                           _secondaryButtonPressed;
    
    public InstrumentBehaviorPointerEventImplementation() : base ( null ){}
    
    public SelraRex.InstrumentRoleMeta		Role
    {
        set
        {
            _role = value;
        }
    }
    
    // returns true if the state of this event 
    public bool IsDifferent( WiiRemote remote )
    {
        // For the pointer event, we want to send every change, since 
        // the speed of the change might be of interest
        // as it would be with drums
        return true;
    }
    
    // Sets the value of the event to be the value of the remote
    public void Set( WiiRemote remote )
    {
        _linearAcceleration.X = (float)remote.AccX;
        _linearAcceleration.Y = (float)remote.AccY;
        _linearAcceleration.Z = (float)remote.AccZ;
        // Length is sqrt(X*X + Y*Y + Z*Z), taken from the already narrowed float fields; for X=3,
        // Y=4, Z=0 it is 5.
        _linearAccelerationMagnitude = UnityEngine.Mathf.Sqrt( _linearAcceleration.X * _linearAcceleration.X +
                                                         _linearAcceleration.Y * _linearAcceleration.Y +
                                                         _linearAcceleration.Z * _linearAcceleration.Z );
        _linearAccelerationUpdateTime = remote.AccelerometerUpdateTime;
        _angularVelocity.Pitch = (float)remote.PitchAV;
        _angularVelocity.Roll = (float)remote.RollAV;
        _angularVelocity.Yaw = (float)remote.YawAV;
        _angularVelocityMagnitude = UnityEngine.Mathf.Sqrt( _angularVelocity.Pitch * _angularVelocity.Pitch +
                                                      _angularVelocity.Roll * _angularVelocity.Roll +
                                                      _angularVelocity.Yaw   * _angularVelocity.Yaw );
        // Angular velocity takes the accelerometer update time, the same timestamp given to the
        // linear acceleration above, so the two update times are always equal after a Set.
        _angularVelocityUpdateTime = remote.AccelerometerUpdateTime;
        // A maps to the primary button and B to the secondary; no other button reaches this event.
        _primaryButtonPressed = remote.A;
        _secondaryButtonPressed = remote.B;
    }
  
    public override SelraRex.LinearAccelerationType 	LinearAcceleration
    {
        get{
            return _linearAcceleration;
        } 
    }
    
    public override float 	LinearAccelerationMagnitude
    {
        get{
            return _linearAccelerationMagnitude;
        } 
    }
    
    public override double LinaerAccelerationUpdateTime
    {
        get{
            return _linearAccelerationUpdateTime;
        } 
    }
    
    public override SelraRex.AngularVelocityType 	AngularVelocity
    {
        get{
            return _angularVelocity;
        } 
    }
    public override float 	AngularVelocityMagnitude
    {
        get{
            return _angularVelocityMagnitude;
        } 
    }
    public override double 	AngularVelocityUpdateTime
    {
        get{
            return _angularVelocityUpdateTime;
        } 
    }
    public override bool 	PrimaryButtonPressed
    {
        get{
            return _primaryButtonPressed;
        } 
    }
    public override bool 	SecondaryButtonPressed
    {
        get{
            return _secondaryButtonPressed;
        } 
    }
    
 }
