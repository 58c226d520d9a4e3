/*
 * Contract that turns a trouble code, its format and failure-type byte into description text.
 */
using WelmeBex.DtcDatabase;
using System;

namespace WelmeBex.OBD2.TroubleCodes
{
    interface IDtcDescriptionProvider : IDisposable
    {
        string GetDtcDescription(string dtc, DtcFormat dtcFormat, byte failureType);
    }
}
