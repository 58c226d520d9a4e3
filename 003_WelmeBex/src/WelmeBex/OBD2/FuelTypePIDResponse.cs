/*
 * Wraps a fuel type reading: the constructor casts the numeric value to FuelType, and
 * ValueDescription returns that enum's friendly string.
 */
using System;

namespace WelmeBex.OBD2 {
    public class FuelTypePIDResponse : PIDResponse {
        /// <summary>
        /// Assigned in the constructor from the numeric value.
        /// </summary>
        private FuelType fuelType;

        /// <summary>
        /// Any fraction is dropped by the int cast before the enum cast.
        /// </summary>
        internal FuelTypePIDResponse(PID pid, DateTime timeStamp, double numericValue) : base(pid, timeStamp, numericValue) { fuelType = (FuelType)(int)numericValue; }
        public FuelType FuelType { get { return fuelType; } }
        public override string ValueDescription { get { return this.FuelType.ToFriendlyString(); } }
        public override bool HasValueDecsription { get { return true; } }
    }
}
