using System;
using System.Runtime.CompilerServices;
namespace NineRays.Obfuscator
{
	/// <summary>
	/// Allowed only on constructors and methods, so placing this on a type or property will not
	/// compile.
	/// </summary>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
	internal class DontEncryptStringsAttribute : Attribute
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DontEncryptStringsAttribute()
		{
		}
	}
}
