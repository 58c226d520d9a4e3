using System;
using System.Runtime.CompilerServices;
namespace NineRays.Obfuscator
{
	/// <summary>
	/// No AttributeUsage is declared, so it can be applied to any target.
	/// </summary>
	internal class NotObfuscateAttribute : Attribute
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NotObfuscateAttribute()
		{
		}
	}
}
