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

		internal bool HasData
		{
			get;
		}

        /// <summary>
        /// Only modules that answered positively; modules that refused the request are left out.
        /// </summary>
        internal IEnumerable<EcuId> PositiveResponseEcuIds
        {
            get;
        }

        /// <summary>
        /// the data indexed by Ecu
        /// </summary>
        internal Dictionary<EcuId, List<byte[]>> Data
		{
			get;
			private set;
		}

		internal Dictionary<EcuId, byte[]> NegativeResponses
		{
			get;
			private set;
		}

		internal bool HasNegativeResponseData
		{
			get;
		}

		internal bool IncompleteResponseDetected
		{
			get;
		}

		internal string RawData
		{
			get;
		}
	}
}
