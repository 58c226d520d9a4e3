/*
 * Response for the fuel type PID. The numeric value is truncated to int and cast to FuelType on
 * construction. The description reads as the value, a colon, then the enum's name, or its number
 * when no member matches.
 */
using System;
namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Represents a response to the Fuel_Type PID
    /// </summary>
    public class FuelTypePIDResponse : PIDResponse
    {
        internal FuelTypePIDResponse(PID pid, DateTime timeStamp, double numericValue)
            : base(pid, timeStamp, numericValue)
        {
            this.fuelType = (FuelType)(int)numericValue;
        }

        #region Fields

        private readonly FuelType fuelType;

        #endregion

        #region Properties

        #region Public

        public FuelType FuelType => this.fuelType;

        public override string ValueDescription => $"{this.Value}: {this.fuelType}";

        public override bool HasValueDescription { get => true; }
        #endregion
        #endregion
    }
}
