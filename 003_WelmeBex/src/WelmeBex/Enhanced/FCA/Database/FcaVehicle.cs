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

		/// <summary>
		/// The option of an FCA vehicle is its body style.
		/// </summary>
		internal FcaVehicle(int year, string make, string model, string bodyStyle) : base(year, make, model, bodyStyle)
		{
			BodyStyle = bodyStyle;
		}

		#region Properties

		internal string BodyStyle { get => _bodyStyle; private set => _bodyStyle = value; }

		/// <summary>
		/// Throws if Model is null. Lowercasing uses the invariant culture.
		/// </summary>
		internal bool IsDiesel => Model.ToLowerInvariant().Contains("diesel");

		#endregion
	}
}
