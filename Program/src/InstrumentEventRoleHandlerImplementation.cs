/// <summary>
/// Holds one delegate stack per event kind for a single role. The stacks are created once and are
/// never replaced, so subscribers stay valid across Clear.
/// </summary>
public class InstrumentEventRoleHandlerImplementation : SelraRex.InstrumentEventRoleHandler {
    protected SelraRex.InstrumentRoleMeta _role;
    
    protected InstrumentEventDelegateStackImplementation _OnConnect = new InstrumentEventDelegateStackImplementation();
    protected InstrumentEventDelegateStackImplementation _OnDisconnect = new InstrumentEventDelegateStackImplementation();
    protected InstrumentEventDelegateStackImplementation _OnContinuous = new InstrumentEventDelegateStackImplementation();
    protected InstrumentEventDelegateStackImplementation _OnMomentary = new InstrumentEventDelegateStackImplementation();
    
	public InstrumentEventRoleHandlerImplementation() {}
    
    public void Clear()
    {
        _OnConnect.Clear();
        _OnDisconnect.Clear();
        _OnContinuous.Clear();
        _OnMomentary.Clear();
        // With the role cleared, connect and disconnect stop firing until a new role is set.
        // Continuous and momentary events are unaffected.
        _role = null;
    }
    
    // Implementation of the abstract members in the event role handler.
    public override SelraRex.InstrumentEventDelegateStack	OnConnect
    {
        get {
            return _OnConnect;
        } 
    }
    
    public override SelraRex.InstrumentEventDelegateStack	OnDisconnect
    {
        get {
            return _OnDisconnect;
        } 
    }
    
    public override SelraRex.InstrumentEventDelegateStack	OnContinuous
    {
        get {
            return _OnContinuous;
        } 
    }
    
    public override SelraRex.InstrumentEventDelegateStack	OnMomentary
    {
        get {
            return _OnMomentary;
        } 
    }
   
    // Role property.
    // The role handler must know what the role is so it can fire off the connect and disconnect event (since it always
    // manages these two locally)
    public SelraRex.InstrumentRoleMeta role
    {
        get { return _role; }
        set { _role = value; }
    }
    
    // Fire off the connected event.  The uses needs to do this when the instrument has been properly identified. 
    public void FireConnectInstrument()
    {
        // With no role set, the connect event is skipped, because the event is built from the
        // role.
        if( _role != null )
            _OnConnect.Fire( new SelraRex.InstrumentConnectedEvent( _role ) );
    }
    
    // Fire off the disconnected event.  The user should do this when the event watcher has determined
    // the instrument is not connected any longer.
    public void FireDisconnectInstrument()
    {
        if( _role != null )
            _OnDisconnect.Fire( new SelraRex.InstrumentDisconnectedEvent( _role ) );

    }
    
    // Fires a continuous event.
    public void FireContinous( SelraRex.InstrumentEvent e )
    {
        // Continuous and momentary events are passed through as given, without checking the role,
        // so they fire even when the role is null.
        _OnContinuous.Fire( e );
    }
    
    // Fires a momentary event.
    public void FireMomentary( SelraRex.InstrumentEvent e )
    {
        _OnMomentary.Fire( e );
    }
}
