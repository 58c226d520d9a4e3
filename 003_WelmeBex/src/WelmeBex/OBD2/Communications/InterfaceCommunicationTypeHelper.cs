using System;
using System.Linq;

namespace WelmeBex.OBD2.Communications
{
    /// <summary>
    /// Lists the adapter link types the app can offer and names the one used by default.
    /// </summary>
    public class InterfaceCommunicationTypeHelper
    {
        /// <summary>
        /// The default communication type
        /// </summary>
        public static readonly InterfaceCommunicationType Default = InterfaceCommunicationType.BluetoothLE;

        /// <summary>
        /// Available interface communication types
        /// </summary>
        /// <value>The communication types.</value>
        public static InterfaceCommunicationType[] CommunicationTypes
        {
            get
            {
                // A new array is built on every call, so a caller may change it without affecting
                // later calls.
                var communicationTypes = Enum.GetValues(typeof(InterfaceCommunicationType)).Cast<InterfaceCommunicationType>().ToArray();
                return communicationTypes;
            }
        }
    }
}
