namespace SelraRex
{
	/// <summary>
	/// Engine interface.
	/// </summary>
	public interface EngineInterface
	{
		/// <summary>
		/// Scene Manager
		/// </summary>
		/// <value>
		/// The scene manager.
		/// </value>
		SceneManagerInterface sceneManager {
			// Scenes reach all managers through this shared engine, set once via EngineInstance.
			get;
		}
		
		/// <summary>
		/// Role Manager
		/// </summary>
		/// <value>
		/// The role manager.
		/// </value>
		RoleManagerInterface roleManager {
			get;
		}
		
		/// <summary>
		/// Gets the screen manager.
		/// </summary>
		/// <value>
		/// The screen manager.
		/// </value>
		ScreenManagerInterface screenManager {
			get;
		}		
	}
}
