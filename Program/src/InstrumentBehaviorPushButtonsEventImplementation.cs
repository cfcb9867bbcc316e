/// <summary>
/// Collapses A, B, One, Two, Minus and Plus into one pushed flag. Home and the direction pad are
/// never looked at.
/// </summary>
public class InstrumentBehaviorPushButtonsEventImplementation : SelraRex.InstrumentBehaviorPushButtonsEvent
{
    
    protected bool _pushed;
 
    public InstrumentBehaviorPushButtonsEventImplementation( ) : base( null ){}
    
    public SelraRex.InstrumentRoleMeta		Role
    {
        set
        {
            _role = value;
        }
    }
  
    // Calling this directly is useful if some other behavior on the instrument is in charge
    // of determining if the pushbuttons are active.  Returns true if they are.
    public override bool Pushed
    {
        get {
            return _pushed;
        } 
    }
    
    // returns true if the state of this event is different than the remote state
    public bool IsDifferent( WiiRemote remote )
    {
        // Reports a difference only when the collapsed flag would flip. Moving from one held
        // button to another is no change.
        if( remote.A || remote.B || remote.One || remote.Two || remote.Minus || remote.Plus )
            return !_pushed;
 
        return _pushed;
    }
    
    // Sets the value of the event to be the value of the remote
    public void Set( WiiRemote remote )
    {
        if( remote.A || remote.B || remote.One || remote.Two || remote.Minus || remote.Plus )  
            _pushed = true;
        else
            _pushed = false;
    }
    
    // return true if buttons are pushed
    public bool Active
    {
        get{
           return _pushed;
        } 
    }
}
