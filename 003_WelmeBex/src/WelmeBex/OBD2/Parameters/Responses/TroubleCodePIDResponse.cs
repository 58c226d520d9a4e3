using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Wraps a single trouble code decoded from a response.
    /// </summary>
    public class TroubleCodePIDResponse : GenericPIDResponse
    {
        public TroubleCode TroubleCode
        {
            get;
        }

        private readonly TroubleCode troubleCode;
    }
}
