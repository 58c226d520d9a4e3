/*
 * Holds a list of programmable parameters, each an index, an on/off flag and a byte value, and
 * looks them up by list position.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace WelmeBex.OBD2
{
	public class ProgrammableParameters
	{
		internal static readonly int PowerSave;
		internal static readonly int KWPFastInitLowTime;
		internal static readonly int KWPFastInitHighTime;
		internal static readonly int ProtocolBCanOptions;
		internal static readonly int ProtocolBCanBaudRateDivisor;

		internal ProgrammableParameters()
		{
		}

		/// <summary>
		/// Parameters hands out this same list, so callers add to and change it in place.
		/// </summary>
		private readonly List<ProgrammableParameter> parameters = new();

		public List<ProgrammableParameter> Parameters => parameters;
		/// <summary>
		/// The position goes straight to the list, so a value outside 0 to Count - 1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public ProgrammableParameter this[int index] { get { return parameters[index]; } }
	}

	public class ProgrammableParameter
	{
		private static readonly string[] ItemDelimiters;

		private readonly int index;
		private readonly bool onOff;
		private readonly byte value;

		public int Index => index;
		public bool OnOff => onOff;
		public byte Value => value;
	}

}
