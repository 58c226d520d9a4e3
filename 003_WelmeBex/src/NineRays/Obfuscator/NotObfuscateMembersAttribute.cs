using System;
using System.Runtime.CompilerServices;
namespace NineRays.Obfuscator
{
	/// <summary>
	/// Assembly-level only; AllowMultiple lets several patterns be declared side by side.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class NotObfuscateMembersAttribute : Attribute
	{
		private string pattern;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NotObfuscateMembersAttribute(string pattern)
		{
		}

		public string Pattern
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(string);
			}
		}
	}
}
