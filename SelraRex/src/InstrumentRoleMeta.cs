using System.Collections;
using UnityEngine;

namespace SelraRex
{
    /// <summary>
    /// Instrument role meta.
    /// </summary>
	public class InstrumentRoleMeta
	{
        /// <summary>
        /// Meta name for this role.
        /// </summary>
        /// <value>The name.</value>
		protected string _name;
	    /// <summary>
	    /// All behaviors associated with this instrumentation role.
	    /// </summary>		
		protected ArrayList _behaviors;
	
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.InstrumentRoleMeta"/> class.
        /// </summary>
        /// <param name="name">Name.</param>		
		public InstrumentRoleMeta(string name)
		{
			_name = name;
			_behaviors = new ArrayList();
		}
        /// <summary>
        /// The instrument role name.
        /// </summary>
		public string Name
		{
			get {
				return _name;
			}
		}
		
        /// <summary>
        /// Adds new behavior.
        /// </summary>
        /// <param name="actor">Associated behavior texture.</param>
        /// <param name="type">Associated behavior type.</param>		
		public void AddBehavior(Texture2D actor, InstrumentBehaviorType type)
		{	
			InstrumentBehaviorMeta newBehavior;
					
			// Plain behaviors carry no behavior texture.
			newBehavior = new InstrumentBehaviorMeta(type, actor);
						
			_behaviors.Add(newBehavior);
		}
		
        /// <summary>
        /// Adds new custom behavior.
        /// </summary>
        /// <param name="actor">Associated actor texture.</param>
        /// <param name="behavior">Associated behavior texture.</param>
        /// <param name="type">Custom behavior type.</param>		
		public void AddCustomBehavior(Texture2D actor, Texture2D behavior, string type )
		{	
			InstrumentBehaviorMeta newBehavior;
			
			// The custom behaviors need special additional data, so convert
			// generic behaviors into the known classes (polymorphic).
			
			InstrumentCustomBehaviorMeta customBehavior;
			
			customBehavior = new InstrumentCustomBehaviorMeta(type, actor, behavior);			
			
			newBehavior = customBehavior;
			
			// The list mixes both meta classes; readers check for the custom subclass to get its
			// extra fields.
			_behaviors.Add(newBehavior);
		}
		
        /// <summary>
        /// Gets the behaviors.
        /// </summary>
        /// <value>The behaviors.</value>		
		public ArrayList Behaviors
		{
			get {
				// The live list is returned, so callers can alter it.
				return _behaviors;
			}
		}
		
	}
}
