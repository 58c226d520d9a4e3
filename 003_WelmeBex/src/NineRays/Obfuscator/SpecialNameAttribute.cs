using System;
using System.Runtime.CompilerServices;
namespace NineRays.Obfuscator
{
	/// <summary>
	/// No AttributeUsage is declared, so the attribute defaults to any target, single use and
	/// inherited.
	/// </summary>
	internal class SpecialNameAttribute : Attribute
	{
		private string name;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SpecialNameAttribute(string Name)
		{
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(string);
			}
		}
	}
}
