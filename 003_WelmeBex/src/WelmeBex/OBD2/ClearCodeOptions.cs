/*
 * Holds the choices for clearing codes: generic OBD2 codes are included by default, and the set of
 * enhanced modules starts empty.
 */
using System.Collections.Generic;
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	public class ClearCodeOptions
	{
		private bool includeGenericOBD2 = true;
		private HashSet<EcuId> enhancedModulesToInclude = new HashSet<EcuId>();

		public bool IncludeGenericOBD2
		{
			set { includeGenericOBD2 = value; }
		}

		public HashSet<EcuId> EnhancedModulesToInclude
		{
			set { enhancedModulesToInclude = value; }
		}
	}
}
