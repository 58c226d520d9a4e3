/*
 * Four flags that tell a provider's ReadTroubleCodes which kinds of codes to read; each starts
 * false.
 */
namespace WelmeBex.OBD2.Enhanced
{
	internal class EnhancedReadCodeOptions
	{
		private bool readHardCodes;
		private bool readPendingCodes;
		private bool readCurrentCodes;
		private bool readHistoricalCodes;

		/// <summary>
		/// Reads and writes the field readHardCodes, so the confirmed-codes flag and that field are
		/// one value.
		/// </summary>
		public bool ReadConfirmedCodes
		{
			get => this.readHardCodes;
			set => this.readHardCodes = value;
		}

        public bool ReadPendingCodes
        {
            get => this.readPendingCodes;
            set => this.readPendingCodes = value;
        }

        public bool ReadCurrentCodes
        {
            get => this.readCurrentCodes;
            set => this.readCurrentCodes = value;
        }

        public bool ReadHistoricalCodes
        {
            get => this.readHistoricalCodes;
            set => this.readHistoricalCodes = value;
        }
    }
}
