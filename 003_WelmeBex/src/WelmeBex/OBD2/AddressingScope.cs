using System;
using NineRays.Obfuscator;
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// Restores the previous ECU header on Dispose, so use it in a using block around temporary
	/// addressing changes.
	/// </summary>
	[Obfuscate]
	internal class AddressingScope : IDisposable
	{
		internal static int AddressingScopeDepth { get; private set; }
		internal ScanTool ScanTool
		{
			get { return scantool; }
		}

		private ScanTool scantool;
		private OBDHeader previousECUAddressHeader;
		private bool headerChanged;

		internal AddressingScope(ScanTool scantool)
		{
			this.scantool = scantool;
			// Captured at construction, so Dispose returns to the header in force when the scope
			// began.
			previousECUAddressHeader = scantool.CurrentECUAddressHeader;
		}

		/// <summary>
		/// Only use this when the scantool has its outgoing header changed
		/// </summary>
		internal void SetECUAddressHeader(OBDHeader header)
		{
			ScanTool.ResetCANHeader(header);
			// Only a changed header triggers restoration; without this flag Dispose does nothing.
			headerChanged = true;
		}

		/// <summary>
		/// The addressing mode argument is not used; the current header is simply reapplied.
		/// </summary>
		internal void SetCommunicationAddressingMode(CommunicationAddressingMode addressingMode)
		{
			// Restore the header to reset the communication addressing mode
			ScanTool.ResetCANHeader(ScanTool.CurrentECUAddressHeader);
		}

		public void Dispose()
		{
			if (headerChanged)
			{
				ScanTool.ResetCANHeader(previousECUAddressHeader);
			}
		}
	}
}
