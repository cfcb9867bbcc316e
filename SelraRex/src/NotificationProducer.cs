using System;
using System.Collections;

namespace SelraRex
{
	/// <summary>
	/// Keeps the handlers registered per notification type and dispatches
	/// fired notifications to them.  Persistent handlers survive a reset.
	/// </summary>
	public class NotificationProducer : NotificationProducerInterface
	{
		/// <summary>
		/// Handlers that are dropped on reset, keyed by notification type.
		/// </summary>
		private Hashtable _notificationTypes;
		
		/// <summary>
		/// Handlers that are kept on reset, keyed by notification type.
		/// </summary>
		private Hashtable _persistentNotificationTypes;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SelraRex.NotificationProducer"/> class.
		/// </summary>
		public NotificationProducer()
		{
			_notificationTypes = new Hashtable();
			_persistentNotificationTypes = new Hashtable();
		}
		
		/// <summary>
		/// Registers a handler for the given notification type.
		/// </summary>
		/// <param name="type">Notification type.</param>
		/// <param name="d">Handler.</param>
		public void registerNotification(string type, NotificationHandlerDelegate d)
		{
			// A type's handler list is created on first registration and then kept, even once it
			// empties.
			if (!_notificationTypes.Contains(type))
			{
				_notificationTypes[type] = new ArrayList();
			}
			
			ArrayList handlers = _notificationTypes[type] as ArrayList;
			// Duplicates are not checked, so registering the same delegate twice calls it twice
			// per fire.
			handlers.Add(d);
		}
		
		/// <summary>
		/// Removes a handler for the given notification type.
		/// </summary>
		/// <param name="type">Notification type.</param>
		/// <param name="d">Handler.</param>
		public void unregisterNotification(string type, NotificationHandlerDelegate d)
		{
			if (_notificationTypes.Contains(type))
			{
				ArrayList handlers = _notificationTypes[type] as ArrayList;
				// Remove drops only the first matching entry; unknown types or handlers are
				// ignored.
				handlers.Remove(d);
			}
		}
		
		/// <summary>
		/// Registers a persistent handler for the given notification type.
		/// </summary>
		/// <param name="type">Notification type.</param>
		/// <param name="d">Handler.</param>
		public void registerPersistentNotification(string type, NotificationHandlerDelegate d)
		{
			if (!_persistentNotificationTypes.Contains(type))
			{
				_persistentNotificationTypes[type] = new ArrayList();
			}
			
			ArrayList handlers = _persistentNotificationTypes[type] as ArrayList;
			handlers.Add(d);
		}
		
		/// <summary>
		/// Removes a persistent handler for the given notification type.
		/// </summary>
		/// <param name="type">Notification type.</param>
		/// <param name="d">Handler.</param>
		public void unregisterPersistentNotification(string type, NotificationHandlerDelegate d)
		{
			if (_persistentNotificationTypes.Contains(type))
			{
				ArrayList handlers = _persistentNotificationTypes[type] as ArrayList;
				handlers.Remove(d);
			}
		}
		
		/// <summary>
		/// Fires the notification, first to the persistent handlers and then to the others.
		/// </summary>
		/// <param name="type">Notification type.</param>
		/// <param name="n">Notification value.</param>
		public void fireNotification(string type, Notification n)
		{
			// Persistent handlers always run before the non-persistent ones for the same type.
			if (_persistentNotificationTypes.Contains(type))
			{
				ArrayList persistentHandlers = _persistentNotificationTypes[type] as ArrayList;
				
				// Handlers must not register or unregister for this type while it fires, since
				// changing the list during foreach throws.
				foreach (NotificationHandlerDelegate handler in persistentHandlers)
				{
					handler(n);
				}
			}
			
			// An unregistered type fires nothing and raises no error.
			if (_notificationTypes.Contains(type))
			{
				ArrayList handlers = _notificationTypes[type] as ArrayList;
				
				foreach (NotificationHandlerDelegate handler in handlers)
				{
					handler(n);
				}
			}
		}
		
		/// <summary>
		/// Drops all handlers that are not persistent.
		/// </summary>
		public void resetNonPersistentNotifications()
		{
			// Replacing the table drops every non-persistent handler of every type at once.
			_notificationTypes = new Hashtable();
		}
	}
}
