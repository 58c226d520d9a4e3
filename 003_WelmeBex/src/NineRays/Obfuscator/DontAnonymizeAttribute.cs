using System;
using System.Runtime.CompilerServices;
namespace NineRays.Obfuscator
{
	/// <summary>
	/// Allowed only on constructors and methods, like the other per-member markers in this
	/// namespace.
	/// </summary>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
	internal class DontAnonymizeAttribute : Attribute
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DontAnonymizeAttribute()
		{
		}
	}
}
