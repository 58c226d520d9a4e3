using System.Collections;
using System.Collections.Generic;

using WelmeBex.OBD2.Messages;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// Class provides some helpful methods to determine supported PIDs, DTCs, etc...
	/// 
	/// Note that the data and NegativeResponses Keys are only the first 2 hex characters of the Ecu.IDHex for each ECU that responded rather
    /// than the entire ECU ID.  This was to simplify the access to each of the Ecus that responded since we typically only care about receiving
    /// back the engine ECU response unless working with J1939.  The individual messages contain the full 29-bit ECU ID in any case.
	/// </summary>
	internal class VehicleResponseTable : IEnumerable<KeyValuePair<EcuId, List<byte[]>>>
	{
		#region Fields

		/// <summary>
		/// Keys are rebuilt by the setters below, not taken as passed in.
		/// </summary>
		Dictionary<EcuId, List<byte[]>> data;
		Dictionary<EcuId, byte[]> negativeResponses;

		internal VehicleResponseTable(Dictionary<EcuId, List<byte[]>> data, Dictionary<EcuId, byte[]> negativeResponses)
		{
			this.Data = data;
			this.NegativeResponses = negativeResponses;
		}


        #endregion


        #region Computed Properties ---------------------------------------------

        internal bool HasData
        {
            get
            {
                return Data != null && Data.Count > 0;
            }
        }

        /// <summary>
        /// The setter rebuilds every key from the CAN address part XORed with
        /// EcuResponseAddressBase, so two input keys with the same address part collapse into one
        /// entry and the later one wins.
        /// </summary>
        internal Dictionary<EcuId, List<byte[]>> Data
        {
            get
            {
                return this.data;
            }
            private set
            {
                // A null argument throws in the foreach below; an empty one leaves an empty table.
                this.data = new Dictionary<EcuId,List<byte[]>>();

                foreach (var item in value)
                {
                    byte ecuAddress = item.Key.GetCANMessageAddressPart();
                    this.data[EcuId.FromCANIDHex(VehicleMessage.EcuResponseAddressBase ^ ecuAddress)] = value[item.Key];
                }
            }
        }

        internal Dictionary<EcuId, byte[]> NegativeResponses
        {
            get
            {
                return this.negativeResponses;
            }
            private set
            {
                // Keys are remapped the same way as Data, so both dictionaries can be looked up
                // with the same EcuId.
                this.negativeResponses = new Dictionary<EcuId, byte[]>();

                foreach (var item in value)
                {
                    byte ecuAddress = item.Key.GetCANMessageAddressPart();
                    this.negativeResponses[EcuId.FromCANIDHex(VehicleMessage.EcuResponseAddressBase ^ ecuAddress)] = value[item.Key];
                }
            }       
        }

        internal bool HasNegativeResponseData
        {
            get
            {
                // Throws if the table was built with null negative responses, because the setter
                // iterates the value.
                return this.NegativeResponses.Keys.Count > 0;
            }
        }
        #endregion


        #region Enumeration -----------------------------------------------------

        public IEnumerator<KeyValuePair<EcuId, List<byte[]>>> GetEnumerator()
        {
            // Enumerates the remapped data, so callers see the rebuilt keys rather than the ones
            // passed to the constructor.
            return this.data.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
