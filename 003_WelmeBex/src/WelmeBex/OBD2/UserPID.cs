using System;
using System.Globalization;
using System.Xml;

namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// The abstract base class for structured user PIDs, i.e. any PID NOT found in the OBD2 PID spec.
	/// </summary>
	public abstract partial class UserPID
	{
		/// <summary>
		/// Default shown to the user when no category is given.
		/// </summary>
		string category = "No Category";

		/// <summary>
		/// Indicates a category for PIDs to be used when showing available data to the user.
		/// </summary>
		/// <value>The category.</value>
		public string Category 
		{
			get
			{
				return category;
			}
			set 
			{ 
				// Null, empty or later-trimmed input normalizes: null or empty becomes "No
				// Category", anything else is stored trimmed, so "  Engine " becomes "Engine".
				if (string.IsNullOrEmpty(value))
					category = "No Category";
				else
					category = value.Trim();
			}
		}

		/// <summary>
		/// Sets the pid number.
		/// </summary>
		/// <param name="pidNumber">Pid number.</param>
		internal void SetPidNumber(int pidNumber)
		{
			// Number's setter is protected, so this gives library code a way to renumber a user
			// PID.
			Number = pidNumber;
		}

		/// <summary>
		/// Copies the fields of one instance to another in support of clone operations.
		/// </summary>
		/// <param name="fromPid">From pid.</param>
		protected void xmlCopy(UserPID fromPid)
		{
			// Category goes through its setter, so the copy is normalized the same way as any
			// assignment.
			Description = fromPid.Description;
			Category = fromPid.Category;
			Name = fromPid.Name;
			Number = fromPid.Number;
			// UnitGroup and Bounds are copied by reference, so both PIDs share the same objects
			// afterwards.
			UnitGroup = fromPid.UnitGroup;
			Bounds = fromPid.Bounds;
		}
	}
}
