using System;
using System.Runtime.CompilerServices;
namespace NineRays.Obfuscator
{
	/// <summary>
	/// Limited to type declarations (class, struct, enum, interface, delegate), not members.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
	internal class SpecialNamespaceAttribute : Attribute
	{
		private string name;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SpecialNamespaceAttribute(string Name)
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
