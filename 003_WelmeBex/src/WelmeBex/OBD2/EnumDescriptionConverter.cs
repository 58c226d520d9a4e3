/*
 * Lets the component model show enum values by their Description text and read them back.
 * ConvertTo delegates to Utilities.GetDescription. ConvertFrom maps text back to a member through
 * GetEnumValue, which searches the enum's fields for a matching description or member name. The
 * constructor keeps the enum type in mType because ConvertFrom needs it to know which fields to
 * search.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using WelmeBex.OBD2;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// This class is used for converting an enum
    /// to a string or vice versa. It utilizes the
    /// "Description" attribute to convert.
    /// </summary>
    public class EnumDescriptionConverter : EnumConverter
    {
        #region Protected variables

        /// <summary>
        /// The type being converted.
        /// </summary>
        protected Type mType;
        #endregion

        #region Public static methods

        /// <summary>
        /// Gets the item the description relates to.
        /// </summary>
        /// <param name="value">Enum Type.</param>
        /// <param name="description">Is the thing to find a field for.</param>
        /// <returns>Returns an enumerated type based on its description.</returns>
        public static object GetEnumValue(Type value, string description)
        {
            FieldInfo[] fis = value.GetFields();

            foreach (FieldInfo fi in fis)
            {
                // Only the first DescriptionAttribute declared directly on the field is compared,
                // and the match is exact and case-sensitive. A field can still match on its own
                // name. For static members, GetValue ignores the object passed to it.
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0 && attributes[0].Description == description)
                    return fi.GetValue(fi.Name);
                else if (fi.Name == description)
                    return fi.GetValue(fi.Name);
            }
            // When nothing matches, the input string itself is returned, so callers can receive a
            // string rather than an enum value.
            return description;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs an EnumDescriptionConverter for the type given.
        /// </summary>
        /// <param name="type"></param>
        public EnumDescriptionConverter(Type type)
            : base(type)
        {
            mType = type;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Converts Enums to strings.
        /// </summary>
        /// <param name="context">Surrounding context.</param>
        /// <param name="culture">Culture of Strings.</param>
        /// <param name="value">Value being converted.</param>
        /// <param name="destinationType">Type of destination.</param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // If they are trying to convert an Enum and a string is desired,
            // get the attribute's string description.
            if (value is Enum && destinationType == typeof(string))
            {
                // Uses the overload that allows resources, so when a field has two description
                // attributes the derived one is chosen.
                return Utilities.GetDescription(value);
            }
            else
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        /// <summary>
        /// Converts strings to Enums.
        /// </summary>
        /// <param name="context">Surrounding context.</param>
        /// <param name="culture">Culture of Strings.</param>
        /// <param name="value">Value being converted.</param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Uses the type stored by the constructor. Either the description text or the
                // member name of a member converts to that member.
                return GetEnumValue(mType, (string)value);
            }
            else if (value is Enum)
            {
                // An enum input comes back as its description string, not as an enum.
                return Utilities.GetDescription(value);
            }

            // Other inputs, such as numbers, are left to EnumConverter.
            return base.ConvertFrom(context, culture, value);
        }
        #endregion
    }
}
