using System;

namespace WelmeBex
{
	/// <summary>
	/// Marker attribute with two flags and no behaviour of its own.
	/// </summary>
	internal sealed class PreserveAttribute : Attribute
	{
		public bool AllMembers;

		public bool Conditional;
	}
}
