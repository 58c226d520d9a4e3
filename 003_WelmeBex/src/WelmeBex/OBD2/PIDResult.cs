/*
 * Groups one or more generic PID responses into a result that can be enumerated and written as
 * XML, and gathers such results into a list. Building a result sets it as the Parent of each of
 * its responses. The list writes one PIDResults element holding a PIDResult element per result,
 * and each of those holds its responses' own XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Linq;
using NineRays.Obfuscator;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters.Responses
{
	[Obfuscate]
	public partial class PIDResult : IEnumerable<GenericPIDResponse>
	{
		internal PIDResult(GenericPIDResponse response)
		{
			responses = new GenericPIDResponse[] { response };
			response.Parent = this;
		}

		internal PIDResult(params GenericPIDResponse[] responses)
		{
			// The array is cloned so later changes to the caller's array do not alter this result,
			// while the responses themselves are shared.
			this.responses = (GenericPIDResponse[])responses.Clone();
			foreach (GenericPIDResponse response in responses)
			{
				response.Parent = this;
			}
		}

		internal DateTime Time { get; private set; }


		/// <summary>
		/// Converts the instance to an Xml form and writes the converted xml to the
		/// provided <see cref="XmlWriter"/> with the provided <see cref="CultureInfo"/>.
		/// </summary>
		/// <param name="writer">The writer to write the converted instance to.</param>
		/// <param name="cultureInfo">The culture information used to convert the instance.</param>
		public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			writer.WriteStartElement("PIDResult");
			foreach (GenericPIDResponse response in responses)
			{
				response.ToXml(writer, cultureInfo);
			}
			writer.WriteEndElement();
		}

		public IEnumerator<GenericPIDResponse> GetEnumerator()
		{
			return ((IEnumerable<GenericPIDResponse>)responses).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class PIDResultCollection : List<PIDResult>
	{
		public PIDResultCollection()
			: base()
		{
		}

		public PIDResultCollection(int capacity)
			: base(capacity)
		{
		}

		public PIDResultCollection(IEnumerable<PIDResult> collection)
			: base(collection)
		{
		}
	
		/// <summary>
		/// A null result is skipped, so callers can pass what a read returned without checking it.
		/// </summary>
		internal void AddIfNotNull(PIDResult result)
		{
			if (result != null)
			{
				Add(result);
			}
		}

		public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			writer.WriteStartElement("PIDResults");
			foreach (PIDResult pidResult in this)
			{
				pidResult.ToXml(writer, cultureInfo);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Gives every result in the list the same unit system.
		/// </summary>
		public void SetUnits(UnitSystem unitSystem)
		{
			foreach (PIDResult result in this)
			{
				result.UnitSystem = unitSystem;
			}
		}
	}
}
