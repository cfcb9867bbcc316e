/// <summary>
/// Carries an unfiltered snapshot of a WiiRemote. Set copies every button, the button timestamp,
/// the pitch, roll and yaw rates, the three accelerometer axes, the battery level and its timestamp
/// into protected fields. Each overriding getter returns its matching field unchanged. Unlike the
/// pointer event, no magnitudes are derived, and IsDifferent returns true on every call, so each
/// reading produces an event. The Role setter writes the base class's role field, and all values
/// stay at their defaults, false or zero, until the first Set.
/// </summary>
public class InstrumentBehaviorRawWiimoteEventImplementation : SelraRex.InstrumentBehaviorCustomWiimoteEvent
{
   /// <summary>
   /// One flag per remote button, copied verbatim by Set; true means pressed at the last reading.
   /// </summary>
   protected bool 						 _A;
   protected bool 						 _B;
   protected bool 						 _One;
   protected bool 						 _Two;
   protected bool 						 _Minus;
   protected bool 						 _Home;
   protected bool 						 _Plus;
   protected bool 						 _Up;
   protected bool 						 _Down;
   protected bool 						 _Left;
   protected bool 						 _Right;
   /// <summary>
   /// Timestamp the remote gives for its button state, shared by all eleven button flags above.
   /// </summary>
   protected double 					 _ButtonUpdateTime;
   /// <summary>
   /// Accelerometer axes without a derived magnitude; a consumer wanting the length must compute it
   /// from X, Y and Z.
   /// </summary>
   protected SelraRex.LinearAccelerationType  _linearAcceleration;
   protected double 					 _linearAccelerationUpdateTime;
   protected SelraRex.AngularVelocityType 	 _angularVelocity;
   protected double 					 _angularVelocityUpdateTime;
   /// <summary>
   /// Battery level exactly as the remote reports it, with no scaling applied here.
   /// </summary>
   protected double 					 _Battery;
   protected double 					 _BatteryUpdateTime;
   
   
    public InstrumentBehaviorRawWiimoteEventImplementation( ) : base( null ){}
   
    public SelraRex.InstrumentRoleMeta		Role
    {
        set
        {
            _role = value;
        }
    }
    // returns true if the state of this event is different than the remote state
    public bool IsDifferent( WiiRemote remote )
    {
        // the raw behaviors always causes events.
        return true;
    }
   
    // Sets the value of the event to be the value of the remote
    public void Set( WiiRemote remote )
    {
        _A = remote.A;
        _B = remote.B;
        _One = remote.One;
        _Two = remote.Two;
        _Minus = remote.Minus;
        _Home = remote.Home;
        _Plus = remote.Plus;
        _Up = remote.Up;
        _Down = remote.Down;
        _Left = remote.Left;
        _Right = remote.Right;
        // The button time is copied separately from the accelerometer time, so the button flags
        // and the motion values can carry different timestamps.
        _ButtonUpdateTime = remote.ButtonUpdateTime;
        // Rates are narrowed from the remote's values to float.
        _angularVelocity.Pitch = (float)remote.PitchAV;
        _angularVelocity.Roll = (float)remote.RollAV;
        _angularVelocity.Yaw = (float)remote.YawAV;
        // Both the angular velocity and the linear acceleration timestamps take the accelerometer
        // update time, so they always hold the same value after a Set.
        _angularVelocityUpdateTime = remote.AccelerometerUpdateTime;
        _linearAcceleration.X = (float)remote.AccX;
        _linearAcceleration.Y = (float)remote.AccY;
        _linearAcceleration.Z = (float)remote.AccZ;
        _linearAccelerationUpdateTime = remote.AccelerometerUpdateTime;
        // Battery and its own timestamp are copied independently of the button and accelerometer
        // times.
        _Battery = remote.Battery;
        _BatteryUpdateTime = remote.BatteryUpdateTime;
    }

    
    public override bool	A {
        get{
            return _A;
        } 
    }
    public override bool	B {
        get{
            return _B;
        } 
    }
    public override bool	One {
        get{
            return _One;
        } 
    }
    public override bool	Two {
        get { return _Two; }
    }
    public override bool	Minus {
        get { return _Minus; }
    }
    public override bool	Home {
        get { return _Home; }
    }
    public override bool	Plus {
        get { return _Plus; }
    }
    public override bool	Up { 
        get { return _Up; } 
    }
    public override bool	Down {
        get{
            return _Down;
        } 
    }
    public override bool	Left {
        get{
            return _Left;
        } 
    }
    public override bool	Right {
        get{
            return _Right;
        } 
    }
    public override double		ButtonUpdateTime {
        get{
            return _ButtonUpdateTime;
        } 
    }
    public override SelraRex.LinearAccelerationType 	LinearAcceleration {
        get{
            return _linearAcceleration;
        } 
    }
    public override double 		LinearAccelerationUpdateTime {
        get{
            return _linearAccelerationUpdateTime;
        } 
    }
    public override SelraRex.AngularVelocityType 	AngularVelocity {
        get{
            return _angularVelocity;
        } 
    }
    public override double 		AngularVelocityUpdateTime {
        get{
            return _angularVelocityUpdateTime;
        } 
    }
    public override double 		Battery {
        get{
            return _Battery;
        } 
    }
    public override double 		BatteryUpdateTime {
        get{
            return _BatteryUpdateTime;
        } 
    }
}
