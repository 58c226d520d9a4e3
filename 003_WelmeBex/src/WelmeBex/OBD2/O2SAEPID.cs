namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// This class represents a particular Oxygen sensor Parameter ID, loadable in a variety of forms, and useable within
	/// the PIDEngine.
	/// </summary>
	public partial class O2SAEPID
	{
		/// <summary>
		/// Maps a 1-based sensor number to bank and sensor, two sensors per bank: 1 gives bank 1
		/// sensor 1, 2 gives bank 1 sensor 2, 3 gives bank 2 sensor 1.
		/// </summary>
		private void GetBankAndSensorNumber(out int bank, out int sensor)
		{
			// Integer division groups sensors in pairs; the +1 then makes the bank 1-based.
			bank = (oxygenSensorNumber - 1) / 2;
			bank += 1;

			// Modulo 2 alternates sensor 1 and 2 within each bank.
			sensor = ((oxygenSensorNumber - 1) % 2) + 1;
		}
	}
}
