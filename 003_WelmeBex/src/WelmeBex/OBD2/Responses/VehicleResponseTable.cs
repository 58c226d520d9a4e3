using System.Collections;
using System.Collections.Generic;

namespace WelmeBex.OBD2.Responses
{
    /// <summary>
    /// Represents convenient access to an OBD2 parsed Ecu response set
    ///
    /// Instantiate this list when you want to pull relatively raw Response Data into a
    /// very destination-neutral collection of data
    ///
    /// This data type is to be used as a high-level VehicleResponse level entity
    /// </summary>
    internal partial class VehicleResponseTable : IEnumerable<KeyValuePair<EcuId, List<byte[]>>>
	{
		/// <summary>
		/// Each module maps to a list of byte arrays because one module may send several frames for
		/// one request.
		/// </summary>
		private Dictionary<EcuId, List<byte[]>> data;
		/// <summary>
		/// Refusals are kept apart from positive data, so one reply can carry both kinds from
		/// different modules.
		/// </summary>
		private Dictionary<EcuId, byte[]> negativeResponses;
		private readonly bool incompleteResponseDetected;
		/// <summary>
		/// The unparsed adapter text is kept so a parsed result can be checked against the original
		/// reply.
		/// </summary>
		private readonly string rawData;

		internal VehicleResponseTable(string rawData, bool incompleteResponseDetected = false)
		{
			data = new Dictionary<EcuId, List<byte[]>>();
			negativeResponses = new Dictionary<EcuId, byte[]>();
			this.rawData = rawData;
			this.incompleteResponseDetected = incompleteResponseDetected;
		}

		internal bool HasData
		{
			get { return data.Count > 0; }
		}

        /// <summary>
        /// Only modules that answered positively; modules that refused the request are left out.
        /// </summary>
        internal IEnumerable<EcuId> PositiveResponseEcuIds
        {
            get { return data.Keys; }
        }

        /// <summary>
        /// the data indexed by Ecu
        /// </summary>
        internal Dictionary<EcuId, List<byte[]>> Data
		{
			get { return data; }
			private set { data = value; }
		}

		internal Dictionary<EcuId, byte[]> NegativeResponses
		{
			get { return negativeResponses; }
			private set { negativeResponses = value; }
		}

		internal bool HasNegativeResponseData
		{
			get { return negativeResponses.Count > 0; }
		}

		internal bool IncompleteResponseDetected
		{
			get { return incompleteResponseDetected; }
		}

		internal string RawData
		{
			get { return rawData; }
		}
	
		/// <summary>
		/// A reply starting with 7F is a negative response; any other reply is kept as one more
		/// positive response of that ECU.
		/// </summary>
		internal void Add(EcuId ecu, byte[] response)
		{
			if (response.Length > 0 && response[0] == 0x7F)
			{
				negativeResponses[ecu] = response;
				return;
			}

			if (!data.TryGetValue(ecu, out var responses))
				data[ecu] = responses = new List<byte[]>();

			responses.Add(response);
		}

		public IEnumerator<KeyValuePair<EcuId, List<byte[]>>> GetEnumerator()
		{
			return data.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
