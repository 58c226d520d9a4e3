/*
 * Declares providers that build an OBD header from message body bytes or supply the tool's address
 * byte, along with the ISO baud-rate choices.
 */
using System.Reflection;
using WelmeBex.OBD2.Communications.Adapters;

namespace WelmeBex.OBD2.Communications
{
    interface IOBDHeaderProvider
    {
        OBDHeader GetHeader(params byte[] body);
    }

    [Obfuscation(Exclude = false)]
    enum ISOBaudRate
    {
        Default,
        Rate4800,   
        Rate9600
    }

    interface IToolAddressProvider
    {
        byte ToolAddress { get; }
    }

}
