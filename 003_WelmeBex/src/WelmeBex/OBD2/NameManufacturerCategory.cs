namespace WelmeBex.OBD2
{
	/// <summary>
	/// Predefined PIDs.
	/// </summary>
	public class NameManufacturerCategory
	{
		string name;
		string manufacturer;
		string category;
		string uniqueId;

		public NameManufacturerCategory (string name, string manufacturer, string category, string uniqueId)
		{
		}

		public string Name { get; private set; }
		public string Manufacturer { get; private set; }
		public string Category { get; private set; }
		public string UniqueId { private get; set; }
	}
}
