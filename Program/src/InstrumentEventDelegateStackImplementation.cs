/*
 * Keeps a set of instrument event delegates and calls them all when Fire is given an event,
 * wrapping each call so that an exception from one is logged and the others still run.
 */
using System.Collections.Generic;

public class InstrumentEventDelegateStackImplementation : SelraRex.InstrumentEventDelegateStack
{
    /// <summary>
    /// Because this is a HashSet, adding the same delegate twice keeps one entry, so it fires once.
    /// Firing order follows the set's enumeration, not the order of Add.
    /// </summary>
    protected HashSet<SelraRex.InstrumentEventDelegate>  _delegates = new HashSet<SelraRex.InstrumentEventDelegate>();

	public InstrumentEventDelegateStackImplementation() {}
    
    public void Clear()
    {
        _delegates.Clear();
    }
    
    public override void Add( SelraRex.InstrumentEventDelegate del  )
    {
        _delegates.Add( del );
    }
    
    /// <summary>
    /// Removing a delegate that was never added does nothing.
    /// </summary>
    public override void Remove( SelraRex.InstrumentEventDelegate del   )
    {
        if( _delegates.Contains( del ))
        {
            _delegates.Remove( del );
        }
    }
    
    public override bool Contains( SelraRex.InstrumentEventDelegate del )
    {
        return _delegates.Contains( del );
    }
    
    // Fires every delegate registered when the event is passed in; a copy of the set is walked, so
    // a delegate may add or remove delegates while it runs.
    public void Fire( SelraRex.InstrumentEvent e )
    {
        foreach( SelraRex.InstrumentEventDelegate del in new List<SelraRex.InstrumentEventDelegate>( _delegates ) )
        {
            try {
                del( e );
            } catch( System.Exception ex )
            {
                // Only the exception message is logged, without a stack trace or the delegate's
                // name.
                UnityEngine.Debug.LogWarning( "Exception returned from delegate - instrument event :" + ex.Message );
                UnityEngine.Debug.Log( "In order to determine the exact location, try removing the try/catch blog and calling the del( e ) directly.");
            }
        }
    }
}
