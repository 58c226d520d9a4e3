namespace WelmeBex.OBD2
{
    /// <summary>
    /// Represents a value that has high, low, and normal
    /// conditions where fuel feedback type is also known.
    /// </summary>
    public class FuelUnitedBounds : UnitedBounds
    {
		#region Data Members

		/// <summary>
		/// Records which fuel display type the bounds apply to.
		/// </summary>
		private FuelDisplayType fuelDisplayType;

		#endregion


	}
}
