/*
 * Notification base for scene events; its two string constants name the scene-changed and
 * scene-unloading notifications.
 */
namespace SelraRex
{
	/// <summary>
	/// Scene event.
	/// </summary>
	public class SceneEvent : Notification
	{
		public const string SceneChanged = "SceneChangedEvent";
		public const string SceneUnloading = "SceneUnloadingEvent";
		
		public SceneEvent ()
		{
		}
	}
}
