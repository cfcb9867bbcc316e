namespace SelraRex
{
	/// <summary>
	/// Keep a singleton instance of the Engine to pass to all scenes.
	/// </summary>
	public static class EngineInstance
	{
		private static EngineInterface _engine;
		
		/// <summary>
		/// Gets or sets the engine interface.
		/// </summary>
		/// <value>
		/// The engine interface.
		/// </value>
		public static EngineInterface engine
		{
			get {
				return _engine;
			}
			set {
				// Only the first non-null assignment sticks; later sets, including null, are
				// ignored while an engine is held.
				if (_engine == null)
				{
					_engine = value;
				}
			}
		}
		
	}
}
