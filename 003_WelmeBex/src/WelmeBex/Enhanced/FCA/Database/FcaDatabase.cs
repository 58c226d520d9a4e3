/*
 * Reads the FCA vehicle database through SQLite-net and turns its linked rows into filled-in
 * objects. GetModules picks modules by the vehicle's year and body style and attaches their
 * acronym name, description, documents and buses. GetParameters and GetDTCs start from a module's
 * DDTDocuments, so they need a module that GetModules returned. Texts come from one follow-up
 * query per row, and a missing lookup row leaves the field null.
 */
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
		/// Builds a new Version object on every read, and GetSoftwareVersion returns it.
		/// </summary>
		internal static Version SoftwareVersion => new(1, 7, 4, 0);
		partial class DDTDocumentIdComparer : IEqualityComparer<DDTDocument>
		{
			/// <summary>
			/// Two documents are equal when their Ids match, and two nulls are equal too. The hash
			/// is the Id itself, so it agrees with Equals.
			/// </summary>
			public bool Equals(DDTDocument x, DDTDocument y) => x?.Id == y?.Id;

			public int GetHashCode(DDTDocument obj) => obj.Id;
		}
		static string Key => "<database-key>";

		internal static readonly string AbbreviatedFiatName = "FIAT";

		internal FcaDatabase(string databasePath) : base(databasePath)
		{
		}

		/// <summary>
		/// The option argument becomes the vehicle's body style, which GetModules filters on.
		/// </summary>
		internal override Common.Vehicle CreateVehicle(int year, string make, string model, string option) => new FcaVehicle(year, make, model, option);

		internal override Version GetSoftwareVersion() => SoftwareVersion;

		/// <summary>
		/// Each call opens a fresh connection with the class key and the caller's async flag.
		/// </summary>
		internal override SQLiteConnection GetNewDatabaseConnection(bool async = true) => OpenConnection(Key, async);

		/// <summary>
		/// The modules built into vehicles of the year and body style, with their acronyms, texts and
		/// the documents (and buses) of their acronym.
		/// </summary>
		internal List<Module> GetModules(FcaVehicle vehicle)
		{
			int year = vehicle.Year;
			var bodyStyle = vehicle.BodyStyle;
			// Year and body style must both match, and an unknown pair gives an empty list.
			var modules = sqlConnection.Table<Module>().Where(m => m.Year == year && m.BodyStyle == bodyStyle).ToList();
			foreach (var module in modules)
			{
				int acronymId = module.EcuAcronymId, metaDataId = module.ModuleMetaDataId;
				module.EcuAcronym = sqlConnection.Table<EcuAcronym>().FirstOrDefault(a => a.Id == acronymId)?.Name;
				module.Description = sqlConnection.Table<ModuleMetaData>().FirstOrDefault(m => m.Id == metaDataId)?.Description;
				// Loads every document that shares the module's acronym id. ToList brings the rows
				// into memory so that Distinct can use the Id comparer, which keeps the first row
				// of each Id.
				module.DDTDocuments = sqlConnection.Table<DDTDocument>().Where(d => d.EcuAcronymId == acronymId).ToList().Distinct(new DDTDocumentIdComparer()).ToList();
				foreach (var document in module.DDTDocuments)
				{
					var documentId = document.Id;
					document.EcuAcronym = module.EcuAcronym;
					// These are the bus rows that Module.UniqueBuses later flattens, read with one
					// query per document.
					document.Buses = sqlConnection.Table<DDTDocumentBus>().Where(b => b.DDTDocumentId == documentId).ToArray();
				}
			}

			return modules;
		}

		/// <summary>
		/// The parameters of the module's documents, with their names, categories and converters.
		/// </summary>
		internal List<Parameter> GetParameters(Module module)
		{
			// Reads module.DDTDocuments, so a module whose list was never set throws here.
			var documentIds = module.DDTDocuments.Select(d => d.Id).ToList();
			// Parameters are reached through the DDTParameter link rows. Distinct loads a
			// parameter used by several documents only once.
			var parameterIds = sqlConnection.Table<DDTParameter>().Where(p => documentIds.Contains(p.DDTDocumentId)).ToList().Select(p => p.ParameterId).Distinct().ToList();
			var parameters = sqlConnection.Table<Parameter>().Where(p => parameterIds.Contains(p.Id)).ToList();
			foreach (var parameter in parameters)
			{
				int metaDataId = parameter.ParameterMetaDataId, categoryId = parameter.ParameterCategoryId, converterId = parameter.ConverterId;
				parameter.Name = sqlConnection.Table<ParameterMetaData>().FirstOrDefault(m => m.Id == metaDataId)?.Name;
				parameter.Category = sqlConnection.Table<ParameterCategory>().FirstOrDefault(c => c.Id == categoryId)?.Name;
				// Every parameter shares the module's list by reference, so a change to it shows
				// in all of them.
				parameter.Module = module;
				parameter.EcuAcronym = module.EcuAcronym;
				parameter.DDTDocuments = module.DDTDocuments;
				// Identical and Table rows are matched on their own Id. Every other conversion
				// type reads LinearConversion rows by ConverterId. No match gives an empty array.
				parameter.Converters = parameter.ConversionType switch
				{
					FcaConversionType.Identical => sqlConnection.Table<IdenticalConversion>().Where(c => c.Id == converterId).ToArray(),
					FcaConversionType.Table => sqlConnection.Table<TableConversion>().Where(c => c.Id == converterId).ToArray(),
					_ => sqlConnection.Table<LinearConversion>().Where(c => c.ConverterId == converterId).ToArray()
				};
				// Only table converters get states, and each state's DisplayName stays null if its
				// metadata row is missing.
				foreach (var table in parameter.Converters.OfType<TableConversion>())
				{
					var tableId = table.Id;
					table.States = sqlConnection.Table<TableConversionState>().Where(s => s.TableConversionId == tableId).ToList();
					foreach (var state in table.States)
					{
						var stateMetaDataId = state.TableConversionStateMetaDataId;
						state.DisplayName = sqlConnection.Table<TableConversionStateMetaData>().FirstOrDefault(m => m.Id == stateMetaDataId)?.DisplayName;
					}
				}
			}

			return parameters;
		}

		/// <summary>
		/// The trouble codes the module's documents describe, with their texts.
		/// </summary>
		internal List<DTC> GetDTCs(Module module)
		{
			var documentIds = module.DDTDocuments.Select(d => d.Id).ToList();
			// Uses the same link-table pattern as GetParameters, with DDTDTC rows tying codes to
			// documents.
			var dtcIds = sqlConnection.Table<DDTDTC>().Where(d => documentIds.Contains(d.DDTDocumentId)).ToList().Select(d => d.DTCId).Distinct().ToList();
			var dtcs = sqlConnection.Table<DTC>().Where(d => dtcIds.Contains(d.Id)).ToList();
			foreach (var dtc in dtcs)
			{
				int descriptionId = dtc.DescriptionId, failureDescriptionId = dtc.FailureDescriptionId;
				dtc.Description = sqlConnection.Table<DTCDescription>().FirstOrDefault(d => d.Id == descriptionId)?.Description;
				dtc.FailureDescription = sqlConnection.Table<DTCFailureDescription>().FirstOrDefault(d => d.Id == failureDescriptionId)?.Description;
			}

			return dtcs;
		}
	}
}
