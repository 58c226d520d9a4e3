using System;
using System.Collections.Generic;
using WelmeBex.Common.Exceptions;
using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.FCA.Tables;
using SQLite;
using static WelmeBex.Resources.WindowsFS;

namespace WelmeBex.Enhanced.FCA.Database
{
	internal partial class FcaDatabase : EnhancedDatabase
	{
		class KeyParts
		{
			static readonly string Seed;
			class PartA
			{
				static readonly int StartIndex;
				static readonly int Count;
				static readonly int Shift;
				readonly byte[] data;
			}
			class PartB
			{
				static readonly int StartIndex;
				static readonly int Count;
				static readonly int Shift;
				readonly byte[] data;
			}
			class PartC
			{
				static readonly int StartIndex;
				static readonly int Count;
				static readonly int Shift;
				readonly byte[] data;
			}
			class PartD
			{
				static readonly int StartIndex;
				static readonly int Count;
				static readonly int Shift;
				readonly byte[] data;
			}
		}
		/// <summary>
		/// A new Version is built on each read, so compare it by value, not by reference.
		/// </summary>
		internal static Version SoftwareVersion => new(1, 7, 4, 0);
		partial class DDTDocumentIdComparer : IEqualityComparer<DDTDocument>
		{
		}
		static string Key => "<database-key>";
	}
}
