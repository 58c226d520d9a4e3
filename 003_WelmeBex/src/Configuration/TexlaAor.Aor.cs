/*
 * Reads four strings from ResourceLookup once, casting each one, and keeps them in readonly
 * fields.
 */
using App.Core;

#pragma warning disable format

namespace Configuration
{
	internal static class ResourceStrings
	{
		internal static readonly string Primary;
		internal static readonly string Secondary;
		internal static readonly string Tertiary;
		internal static readonly string Quaternary;
		
		/// <summary>
		/// Runs once, before first use; a failed cast here throws TypeInitializationException on
		/// every later access.
		/// </summary>
		static ResourceStrings()
		{
			Primary = (string)App.Core.ResourceLookup.ajww();
			Secondary = (string)App.Core.ResourceLookup.ajwx();
			Tertiary = (string)App.Core.ResourceLookup.ajwy();
			Quaternary = (string)App.Core.ResourceLookup.ajwz();
		}
	}
}
