using System;
using System.Collections.Generic;
using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.FCA.Tables;
using SQLite;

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
			public bool Equals(DDTDocument x, DDTDocument y) => x?.Id == y?.Id;

			public int GetHashCode(DDTDocument obj) => obj.Id;
		}
		static string Key => "<database-key>";

		internal static readonly string AbbreviatedFiatName = "FIAT";

		internal FcaDatabase(string databasePath) : base(databasePath)
		{
		}

		internal override Common.Vehicle CreateVehicle(int year, string make, string model, string option) => new FcaVehicle(year, make, model, option);

		internal override Version GetSoftwareVersion() => SoftwareVersion;

		internal override SQLiteConnection GetNewDatabaseConnection(bool async = true) => OpenConnection(Key, async);
	}
}
