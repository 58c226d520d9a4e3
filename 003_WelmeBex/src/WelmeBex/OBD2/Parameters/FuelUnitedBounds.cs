/*
 * Bounds built from the metric bounds, handed to the base as they are, plus a fuel display type
 * kept in a readonly field.
 */
using WelmeBex.Resources.General;


namespace WelmeBex.OBD2.Parameters
{
    public class FuelUnitedBounds : UnitedBounds
    {
        private readonly FuelDisplayType fuelDisplayType;

        public FuelUnitedBounds(Bounds metricBounds, FuelDisplayType fuelDisplayType)
            : base(metricBounds)
        {
            this.fuelDisplayType = fuelDisplayType;
        }
    }
}
