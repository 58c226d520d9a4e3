using System.Globalization;
using System.Collections.Generic;
using System.Xml;

namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// An advanced PID formula.  These are parsed into RPN format tokens by OBDFormulaParser
	/// </summary>
	public partial class OBDFormula
	{
		#region XML Write Methods

		internal void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			writer.WriteElementString("Equation", equation);
		}

		#endregion
		
	}
}
