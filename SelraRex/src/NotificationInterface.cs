using System;

namespace SelraRex
{
	/// <summary>
	/// Receives the notification that was registered for under a given type string.
	/// </summary>
	public delegate void NotificationHandlerDelegate( Notification notification );
	
	/// <summary>
	/// Subscriptions are keyed by a type string paired with a delegate.
	/// </summary>
	public interface NotificationProducerInterface
	{
		///
		///Registers a delegate function to be called when the given notification occurs
		///
		void registerNotification( String type, NotificationHandlerDelegate d );
		
		///
		///Removes a notification delegate
		///
		void unregisterNotification( String type, NotificationHandlerDelegate d );
	}
}
