using System.Globalization;
using System.Collections.Generic;
using System.Xml;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// An advanced PID formula.  These are parsed into RPN format tokens by OBDFormulaParser
	/// </summary>
	public class OBDFormula
	{
		private readonly Stack<Token> rpnStack;
		private string equation;
		private PID[] dependentPIDs;
		/// <summary>
		/// True when the formula needs vehicle data as well as PID responses.
		/// </summary>
		private bool requiresVehicleData;

		#region Constructors

		OBDFormula (string equation, Stack<Token> rpnStack, PID[] dependentPIDs, bool requiresVehicleData)
		{
		}


		#endregion

		#region Public properties

		public string Equation { get; }

		internal PID[] DependentPIDs { get; private set; }
		internal bool RequiresVehicleData { get; private set; }
		#endregion



		#region XML Write Methods

		internal void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
		}

		#endregion
		
	}
}
