/*
 * Attribute with one public Conditional flag and no behavior of its own here.
 */
using System;

namespace WelmeBex
{
	internal sealed partial class PreserveAttribute : Attribute
	{
		public bool Conditional;
	}
}
