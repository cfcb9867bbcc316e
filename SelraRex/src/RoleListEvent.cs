namespace SelraRex
{
	/// <summary>
	/// Role list event.
	/// </summary>
	public class RoleListEvent : ShotEvent
	{
        /// <summary>
        /// List of roles.
        /// </summary>	
		private System.Collections.ArrayList _roles;
       
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SelraRex.RoleListEvent"/> class.
        /// </summary>
        /// <param name="roles">List of roles.</param>	
		public RoleListEvent(System.Collections.ArrayList roles)
		{
			// The list is kept by reference, so later changes by the caller show through Roles.
			_roles = roles;
		}

        /// <summary>
        /// Gets the roles.
        /// </summary>
        /// <value>The roles.</value>	
		public System.Collections.ArrayList Roles {
			get {
				return _roles;
			}
		}
	}
}
