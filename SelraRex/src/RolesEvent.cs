namespace SelraRex
{
	/// <summary>
	/// Roles event.
	/// </summary>
	public class RolesEvent : Notification
	{
	    /// <summary>
	    /// Fire when the role list is updated.
	    /// </summary>		
		public const string RoleListUpdated = "RoleListUpdatedEvent";	
		
		/// <summary>
		/// Carries only the trigger name; listeners re-read the role list themselves.
		/// </summary>
		public RolesEvent ()
		{
		}
	}
}
