using UnityEngine;

namespace SelraRex
{
	/// <summary>
	/// Dallelia camera.
	///
	/// Helper class to access the scene camera, which is to be treated specially.
	/// </summary>
	public class DalleliaCamera
	{
		/// <summary>
		/// Special scene camera that is used by Dallelia scenes.
		/// </summary>
		/// <value>
		/// The scene camera.
		/// </value>
		public static Camera sceneCamera {
			get {
				if (EngineInstance.engine != null)
				{
					return EngineInstance.engine.screenManager.currentCamera;
				} else 
				{
					return Camera.main;
				}
			}
			set {
				// Without an engine the setter does nothing, even though the getter then reports
				// Camera.main.
				if (value != sceneCamera && EngineInstance.engine != null)
				{
					EngineInstance.engine.screenManager.currentCamera = value;
				}
			}
		}
	}
}
