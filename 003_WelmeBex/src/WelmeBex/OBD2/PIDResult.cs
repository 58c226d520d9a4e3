using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Linq;
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// Holds one or more responses in order; Response and PIDResponse read only the first.
	/// </summary>
	[Obfuscate]
	public class PIDResult : IEnumerable<GenericPIDResponse>
	{
		List<GenericPIDResponse> responses;

		internal PIDResult(GenericPIDResponse response)
		{
			responses = new List<GenericPIDResponse> { response };
		}

		/// <summary>
		/// The array is copied, so later changes to the caller's array do not show here; an empty
		/// array makes Response throw.
		/// </summary>
		internal PIDResult(params GenericPIDResponse[] responses)
		{
			this.responses = new List<GenericPIDResponse>(responses);
		}

		internal DateTime Time { get; private set; }

		/// <summary>
		/// Write-only; pushes the unit system to every response so all are read in the same units.
		/// </summary>
		internal UnitSystem UnitSystem
		{
			set
			{
				foreach (GenericPIDResponse response in responses)
				{
					response.UnitSystem = value;
				}
			}
		}

		/// <summary>
		/// Gets the <see cref="GenericPIDResponse"/> from this instance.
		/// </summary>
		/// <remarks>If this response contains more than one response, only the first will be returned.</remarks>
		public GenericPIDResponse Response
		{
			get { return responses[0]; }
		}

		/// <summary>
		/// Gets the <see cref="PIDResponse"/> from this instance. Throws an exception if <see cref="Response"/> is not of type
		/// <see cref="PIDResponse"/>.
		/// </summary>
		/// <remarks>If this response contains more than one response, only the first will be returned.</remarks>
		/// <exception cref="NotSupportedException"> thrown when <see cref="Response"/> is not of type <see cref="PIDResponse"/>
		/// </exception>
		public PIDResponse PIDResponse
		{
			get
			{
				// Checks the first response only; later responses may be of other types.
				if (!(Response is PIDResponse))
				{
					throw new NotSupportedException();
				}

				return (PIDResponse)responses[0];
			}
		}

		public GenericPIDResponse this[int index]
		{
			get { return responses[index]; }
		}

		public int Count
		{
			get { return responses.Count; }
		}

		/// <summary>
		/// Converts the instance to an Xml form and writes the converted xml to the
		/// provided <see cref="XmlWriter"/> with the provided <see cref="CultureInfo"/>.
		/// </summary>
		/// <param name="writer">The writer to write the converted instance to.</param>
		/// <param name="cultureInfo">The culture information used to convert the instance.</param>
		public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			// Responses are written in list order inside one PIDResult element.
			writer.WriteStartElement("PIDResult");
			foreach (GenericPIDResponse response in responses)
			{
				response.WriteToXml(writer, cultureInfo);
			}
			writer.WriteEndElement();
		}

		public IEnumerator<GenericPIDResponse> GetEnumerator()
		{
			return responses.GetEnumerator();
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
		/// Lets callers pass a failed read straight through without a null check.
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
		/// Applies one unit system to every response in every result.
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
