/// <summary>
/// Tracks only the plus and minus buttons of a remote. The base is given a null role, so the role
/// is supplied later through Role.
/// </summary>
public class InstrumentBehaviorPlusMinusEventImplementation : SelraRex.InstrumentBehaviorPlusMinusEvent
{
   protected bool _plus;
   protected bool _minus;

   public InstrumentBehaviorPlusMinusEventImplementation( ) : base( null ){}
   
   public SelraRex.InstrumentRoleMeta 	Role
   {
       set
       {
           _role = value;
       } 
   }
   
   public override bool Plus
   {
       get {
           return _plus;
       } 
   }
   
   public override bool Minus
   {
       get{ 
           return _minus;
       } 
   }
   
   // returns true if the state of this event is different than the remote state
   public bool IsDifferent( WiiRemote remote )
   {
       // A change in either button counts, so pressing one while the other is held still reports a
       // difference.
       if( ( remote.Plus != _plus ) || remote.Minus != _minus )
           return true;

       return false;
   }
   
   // Sets the value of the event to be the value of the remote
   public void Set( WiiRemote remote )
   {
       _plus = remote.Plus;
       _minus = remote.Minus;
   }
   
   // return true if the plus or minus buttons are pressed
   public bool Active
   {
       get{
           return _plus || _minus;
       } 
   }
   
}
