using System;
using System.Runtime.CompilerServices;
namespace NineRays.Decompiler
{
	[AttributeUsage(AttributeTargets.Assembly)]
	public class NotDecompile : Attribute
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NotDecompile()
		{
		}
	}
}
