using System;
using System.Collections;

namespace SelraRex
{
	///
	/// Interface to be implemented by classes wishing to define behaviour for scenes and their shots, as well as
	/// their instruments and the roles with which they can be addressed.
	/// 
	public interface SceneInterface
	{
		///
		/// Gets the name to give the scene when registered with the DalleliaCore.
		/// 
		/// <value>The name of the scene.</value>
		String Name
		{
			// Only a getter is declared, so the name cannot be changed through this interface.
			get;
		}

		///
		/// Gets the description associated with the scene.
		/// 
		/// <value>A textual description of the scene.</value>
		String Description
		{
			get;
		}

		///
		/// Gets the list of parameters within the scene that can be configured through the DalleliaCore.
		/// 
		/// Any parameters that a scene wishes to expose through the DalleliaCore should be added to this
		/// ArrayList when implementing the getter.
		/// 
		/// <value>Parameters.</value>
		ArrayList Parameters
		{
			// Untyped ArrayList, so element types are not checked when compiled; callers must cast
			// each entry.
			get;
		}

		///
		/// Gets a list of shots that the scene supports.
		/// 
		/// Any shots that a scene contains should be added to this ArrayList when implementing the getter.
		/// 
		/// <value>Shots that the scene supports, each one in a shot description object.</value>
		ArrayList Shots
		{
			// Also untyped; entries are meant to be shot description objects, so a wrong type only
			// shows up when cast.
			get;
		}

		///
		/// Gets a list of instrument roles that can be used to communicate to the scene.
		/// 
		/// Any instrument roles that a scene contains should be added to this ArrayList when implementing the getter.
		/// 
		/// <value>Instrument roles that the scene supports, each one in a role description object.</value>
		ArrayList Roles
		{
			// Also untyped; entries are meant to be role description objects, and a role name
			// passed to FetchHandler would be one of these.
			get;
		}
	}
}
