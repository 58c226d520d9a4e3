/*
 * Combines the current value of another PID into a combination reading's running total using the
 * inherited operator. The combination passes in the stored response for that PID and a unit
 * system, and receives the updated total. The same operation also renders itself as formula text
 * and saves or restores its operator and PID in XML.
 */
using System.Xml;
using System.Globalization;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// A user defined PID operation is performed within a combination user defined PID.
    /// </summary>
    public class UserDefinedPIDOperation : UserDefinedOperation
    {
        public PID PID { get; private set; }

        /// <summary>
        /// Initializes a user defined PID operation.
        /// </summary>
        /// <param name="mathOperation"></param>
        /// <param name="pid"></param>
        public UserDefinedPIDOperation(MathOperation mathOperation, PID pid)
            : base(mathOperation)
        {
            PID = pid;
        }

        /// <summary>
        /// Evaluates the user defined PII given the value the PID response from another PID.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="pidResponse"></param>
        /// <param name="unitSystem"></param>
        /// <returns></returns>
        public double Evaluate(double value, PIDResponse pidResponse, UnitSystem unitSystem)
        {
            // The PID value is read in the requested unit system; dividing by a zero value follows
            // double rules and gives infinity or NaN instead of throwing.
            double pidValue = pidResponse.GetValue(unitSystem);

            switch (MathOperation)
            {
                // For example, a running total of 10 with Subtract and a PID value of 4 returns 6.
                case MathOperation.Add: value += pidValue; break;
                case MathOperation.Subtract: value -= pidValue; break;
                case MathOperation.Multiply: value *= pidValue; break;
                case MathOperation.Divide: value /= pidValue; break;
            }

            return value;
        }

        /// <summary>
        /// Returns the string formula used to evalulate this PID operation.
        /// </summary>
        /// <param name="isFirstItem"></param>
        /// <returns></returns>
        public override string EvaluateString(bool isFirstItem)
        {
            if (isFirstItem)
            {
                // As the first item, Add shows just the PID and Subtract shows it negated;
                // Multiply and Divide show a leading "0", such as "0 * A", because the total
                // starts at 0.
                if (MathOperation == MathOperation.Add)
                    return PID.ToString();
                else if (MathOperation == MathOperation.Subtract)
                    return "-" + PID.ToString();
                else
                    return "0" + ToString();
            }
            else
                return ToString();
        }

        /// <summary>
        /// Handles implementation specific actions for exporting the PID operation
        /// into an xml document.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="cultureInfo"></param>
        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            // The MathOperation element comes before the PID element, matching what FromXml reads.
            MathOperationToXml(writer, cultureInfo);

            writer.WriteStartElement("PID");
            PID.ToXml(writer, cultureInfo);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns a loaded user defined PID operation from an xml document.
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static UserDefinedPIDOperation FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            // Add is only a placeholder until LoadMathOperationFromXml sets the saved operator;
            // the PID element is required.
            UserDefinedPIDOperation operation
                = new UserDefinedPIDOperation(MathOperation.Add, PID.FromXml(xmlNode["PID"], cultureInfo));

            operation.LoadMathOperationFromXml(xmlNode, cultureInfo);

            return operation;
        }

        public override string ToString()
        {
            // Gives the spaced symbol followed by the PID text, such as " + A".
            return string.Format("{0}{1}", GetOperationString(true), PID.ToString());
        }

        public override string Value
        {
            get
            {
                return PID.ToString();
            }
        }

        public override string Description
        {
            get
            {
                // The description comes from Utilities for the referenced PID.
                return Utilities.GetDescription(PID);
            }
        }

    }
}
