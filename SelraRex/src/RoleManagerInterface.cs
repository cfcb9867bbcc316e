using System;

namespace SelraRex
{ 
	/// <summary>
	/// Hands out event handlers per role name, for building and dispatching instrument events.
	/// </summary>
	public interface RoleManagerInterface
	{
		/*!
		 * \brief Fetches an Event Handler object for a specified role.
		 *
		 * Event Handler object can be used to communicate with instruments.
		 *
		 * @see InstrumentEventRoleHandler
		 * \param Role Instrument role by which a valid event handler will be returned for.
		 * \return A new Event Handler used for building up and dispatching instrument events.
		 */
		InstrumentEventRoleHandler FetchHandler( String Role );
	}
}
