using System;

namespace SelraRex
{
	/// <summary>
	/// Extends the notification contract, so every scene manager also accepts notification
	/// registrations.
	/// </summary>
	public interface SceneManagerInterface
		: NotificationProducerInterface
	{
		///
		///Registers the scene in preparation for activation.
		///
		void registerScene( SceneInterface scene );

		///
		///Updates a configuration parameter within the scene. This is the action performed when a notification to
		///update a configuration parameter is received.
		///
		void updateConfigurationParameter( ConfigurationParameter parameter, Object value );
	}
}
