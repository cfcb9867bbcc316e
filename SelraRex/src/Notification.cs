namespace SelraRex
{
	/// <summary>
	/// Notification.
	/// </summary>
	public class Notification
	{
		/// <summary>
		/// Base of all notifications; handlers cast it to the concrete event type they expect.
		/// </summary>
		public Notification ()
		{
		}
	}
}
