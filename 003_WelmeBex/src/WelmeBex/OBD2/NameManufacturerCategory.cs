/*
 * Holds the name, manufacturer, category and unique id of one predefined PID, exactly as given.
 */
namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// Predefined PIDs.
	/// </summary>
	public partial class NameManufacturerCategory
	{
		public NameManufacturerCategory (string name, string manufacturer, string category, string uniqueId)
		{
			this.name = name;
			this.manufacturer = manufacturer;
			this.category = category;
			this.uniqueId = uniqueId;
		}
	}
}
