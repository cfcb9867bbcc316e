using System;
using UnityEngine;

namespace SelraRex
{
    /// <summary>
    /// Instrument behavior meta.
    /// </summary>
	public class InstrumentBehaviorMeta
	{
        /// <summary>
        /// The actor texture.
        /// </summary>        
		protected Texture2D _actor;
	    /// <summary>
	    /// The type of behavior.
	    /// </summary>
		protected InstrumentBehaviorType _type;
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.InstrumentBehaviorMeta"/> class.
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="actor">Actor.</param>		
		public InstrumentBehaviorMeta(InstrumentBehaviorType type, Texture2D actor)
		{
			// Custom behaviors pass their own fixed type through this constructor.
			_type = type;
			_actor = actor;
		}
		
        /// <summary>
        /// Gets the actor.
        /// </summary>
        /// <value>The actor.</value>
		public Texture2D Actor
		{
			get {
				return _actor;
			}
		}
		
        /// <summary>
        /// Gets the type of behavior.
        /// </summary>
        /// <value>The type.</value>
		public InstrumentBehaviorType Type
		{
			get {
				return _type;
			}
		}
		
	}
}
