/*
 * Trouble codes count as equal when their numbers match and their modules report IsSame. The hash
 * is taken from a formatted string of module and number.
 */
using System.Collections.Generic;

namespace Diagnostics
{
	public class CodeLookup : Holder
	{
		internal CodeLookup(ConnectionManager owner) : base(owner)
		{
		}

		private class CodeEqualityComparer : IEqualityComparer<Diagnostics2.TroubleCode>
		{
			/// <summary>
			/// Throws if either code is null.
			/// </summary>
			public bool Equals(Diagnostics2.TroubleCode code1, Diagnostics2.TroubleCode code2)
			{
				return code1.Number == code2.Number && code1.Module.IsSame(code2.Module);
			}

			public int GetHashCode(Diagnostics2.TroubleCode code)
			{
				return string.Format(App.Core.ResourceLookup.CodeKeyFormat(), code.Module, code.Number).GetHashCode();
			}
		}
	}
}
