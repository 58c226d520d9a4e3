/*
 * Base for one step in a combination reading. It stores the arithmetic operator, renders it as a
 * symbol for formula text, and writes and reads that operator as an XML element. Subclasses supply
 * the operand, its text and its own evaluation.
 */
using System;
using System.Xml;
using System.Globalization;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// This is an abstract class used as a base class for all user defined operations
    /// performed within a combination user PID.
    /// </summary>
    public abstract class UserDefinedOperation
    {
        public string Operation
        {
            // Always the spaced form, such as " + ".
            get { return GetOperationString(true); }
        }
        public abstract string Value { get; }
        public abstract string Description { get; }

        public MathOperation MathOperation { get; private set; }

        /// <summary>
        /// Initializes a user defined operation.
        /// </summary>
        /// <param name="mathOperation"></param>
        public UserDefinedOperation(MathOperation mathOperation)
        {
            MathOperation = mathOperation;
        }

        protected string GetOperationString(bool isFirstItem)
        {
            string operationString = string.Empty;

            switch (MathOperation)
            {
                case MathOperation.Add: operationString = " + "; break;
                case MathOperation.Subtract: operationString = " - "; break;
                case MathOperation.Multiply: operationString = " * "; break;
                case MathOperation.Divide: operationString = " / "; break;
            }

            // A non-first item gets the trimmed symbol, such as "+"; an operator outside the four
            // cases gives an empty string.
            if (!isFirstItem)
                operationString = operationString.Trim();

            return operationString;
        }

        public abstract string EvaluateString(bool isFirstItem);

        protected void MathOperationToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            writer.WriteStartElement("MathOperation");
            // Written as the enum name, such as "Divide", which LoadMathOperationFromXml parses
            // back.
            writer.WriteString(MathOperation.ToString());
            writer.WriteEndElement();
        }

        protected void LoadMathOperationFromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            // Enum.Parse is case-sensitive and throws on an unknown name; a missing MathOperation
            // element makes the indexer return null and the access fail.
            MathOperation = (MathOperation)Enum.Parse(typeof(MathOperation), xmlNode["MathOperation"].InnerText);
        }
    }
}
