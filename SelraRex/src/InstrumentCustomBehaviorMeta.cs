using UnityEngine;

namespace SelraRex
{
   /// <summary>
   /// Instrument custom behavior meta.
   /// </summary>
	public class InstrumentCustomBehaviorMeta : InstrumentBehaviorMeta
	{
		/// <summary>
		/// The behavior texture.
		/// </summary>
		protected Texture2D _behavior;
		
		/// <summary>
		/// Rarely used, but some special cases like plugins may need to expose a custom
		/// type of wiimote behavior.
		/// 
		/// The Custom_Type field is available that it can be selected by the ID.  Not
		/// recommended unless necessary for full backwards compatibility.
		/// </summary>
		protected string _customType;
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.InstrumentCustomBehaviorMeta"/> class.
        /// </summary>
        /// <param name="type">Custom behavior type.</param>
        /// <param name="actor">Actor texture.</param>
        /// <param name="behavior">Behavior texture.</param>		
		public InstrumentCustomBehaviorMeta(string type, Texture2D actor, Texture2D behavior) : base(InstrumentBehaviorType.INSTRUMENT_BEHAVIOR_CUSTOM_WIIMOTE, actor)
		{
			// The behavior type is always the custom-wiimote value; the string type is the only
			// thing telling custom behaviors apart.
			_customType = type;
			_behavior = behavior;
		}
		
        /// <summary>
        /// Gets the behavior.
        /// </summary>
        /// <value>The behavior.</value>
		public Texture2D Behavior {
			get {
				return _behavior;
			}
		}
		
        /// <summary>
        /// Gets the type of the custom behavior.
        /// </summary>
        /// <value>The type of the custom.</value>
		public string CustomType {
			get {
				return _customType;
			}
		}
	}
}
