using System;
using System.Runtime.CompilerServices;
namespace NineRays.Obfuscator
{
	/// <summary>
	/// Allowed only on constructors and methods; AllowMultiple is left at its default, so one use
	/// per member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
	internal class DontStubAttribute : Attribute
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DontStubAttribute()
		{
		}
	}
}
