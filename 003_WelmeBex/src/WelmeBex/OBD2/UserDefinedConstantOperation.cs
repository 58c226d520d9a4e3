/*
 * Applies a fixed number to a combination reading's running total using the inherited operator.
 * The combination calls Evaluate with the total so far and uses the result as the new total. The
 * class also renders itself as formula text and saves or restores its operator and constant in
 * XML, using the caller's culture for the number.
 */
using System.Globalization;
using System.Xml;
using WelmeBex.OBD2.Properties;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// A user defined constant operation is performed within a combination user defined PID.
    /// </summary>
    public class UserDefinedConstantOperation : UserDefinedOperation
    {
        public double Constant { get; private set; }

        /// <summary>
        /// Initializes a user defined constant object.
        /// </summary>
        /// <param name="mathOperation"></param>
        /// <param name="constant"></param>
        public UserDefinedConstantOperation(MathOperation mathOperation, double constant)
            : base(mathOperation)
        {
            Constant = constant;
        }

        /// <summary>
        /// Evaluates the user defined constant PID on the given value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Evaluate(double value)
        {
            // For example, a total of 6 with Divide and a constant of 2 returns 3; dividing by 0
            // gives infinity or NaN under double rules.
            switch (MathOperation)
            {
                case MathOperation.Add: value += Constant; break;
                case MathOperation.Subtract: value -= Constant; break;
                case MathOperation.Multiply: value *= Constant; break;
                case MathOperation.Divide: value /= Constant; break;
            }

            return value;
        }

        /// <summary>
        /// Gets the string formula used to evaluate this PID operation.
        /// </summary>
        /// <param name="isFirstItem"></param>
        /// <returns></returns>
        public override string EvaluateString(bool isFirstItem)
        {
            if (isFirstItem)
            {
                // As the first item, Add shows the bare number and Subtract shows it negated;
                // Multiply and Divide get a leading "0", such as "0 * 2", because the total starts
                // at 0.
                if (MathOperation == MathOperation.Add)
                    return Constant.ToString();
                else if (MathOperation == MathOperation.Subtract)
                    return "-" + Constant.ToString();
                else
                    return "0" + ToString();
            }
            else
                return ToString();
        }

        /// <summary>
        /// Handles implementation specific call for writing to an xml document.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="cultureInfo"></param>
        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            MathOperationToXml(writer, cultureInfo);

            writer.WriteStartElement("Constant");
            // Written with the supplied culture and parsed with the same one in FromXml, so saving
            // and loading must use matching cultures; with a comma-decimal culture, 1.5 is written
            // as "1,5".
            writer.WriteString(Constant.ToString(cultureInfo));
            writer.WriteEndElement();
        }

        public override string Value
        {
            get
            {
                // Formatted with the current culture, so this display text can differ from the
                // text saved to XML.
                return Constant.ToString();
            }
        }

        public override string Description
        {
            get
            {
                // Every constant operation shows the same localized text.
                return Properties.Resources.ConstantText;
            }
        }

        /// <summary>
        /// Gets a loaded user defined constant PID from an xml node.
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static UserDefinedConstantOperation FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            UserDefinedConstantOperation operation
                = new UserDefinedConstantOperation(MathOperation.Add, double.Parse(xmlNode["Constant"].InnerText, cultureInfo));

            operation.LoadMathOperationFromXml(xmlNode, cultureInfo);

            return operation;
        }

        public override string ToString()
        {
            // The constant is formatted with the current culture after the spaced symbol, such as
            // " / 2".
            return string.Format("{0}{1}", GetOperationString(true), Constant);
        }


    }
}
