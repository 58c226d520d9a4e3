using WelmeBex.Enhanced.Common;

namespace WelmeBex.Enhanced.FCA.Database
{
	/// <summary>
	/// Adds the body style to the shared vehicle data. The setter is private.
	/// </summary>
	internal class FcaVehicle : Vehicle
	{
		#region Fields

		string _bodyStyle;

		#endregion

		#region Properties

		internal string BodyStyle { get; private set; }

		/// <summary>
		/// Throws if Model is null. ToLower uses the current culture.
		/// </summary>
		internal bool IsDiesel => Model.ToLower().Contains("diesel");

		#endregion
	}
}
