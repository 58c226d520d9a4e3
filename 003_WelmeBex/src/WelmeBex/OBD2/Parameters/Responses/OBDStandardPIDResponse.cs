/*
 * Response whose number names the OBD standard a vehicle meets. The value is truncated to int and
 * cast to OBDStandard when built, and the description shows the value followed by the enum name,
 * or its number if undefined.
 */
using System;
namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Represents a response to PIDs such as OBD2StandardsVehiclesDesignedTo.
    /// </summary>
    public class OBDStandardPIDResponse : PIDResponse
    {
        internal OBDStandardPIDResponse(PID pid, DateTime timeStamp, double numericValue)
            : base(pid, timeStamp, numericValue)
        {
            this.obdStandard = (OBDStandard)(int)numericValue;
        }

        #region Fields

        private readonly OBDStandard obdStandard;

        #endregion

        #region Properties

        #region Public

        public OBDStandard OBDStandard => this.obdStandard;

        public override string ValueDescription => $"{this.Value}: {this.obdStandard}";

        public override bool HasValueDescription { get => true; }

        #endregion
        #endregion
    }
}
