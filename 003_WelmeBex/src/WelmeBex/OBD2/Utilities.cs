/*
 * Turns values into display text, chiefly enum members through their Description attributes, and
 * provides helpers for TID labels, evenness and hex formatting. GetDescription tries a PID's own
 * Description first, then an attribute found by reflection on the enum field, and finally falls
 * back to ToString. The TID helpers call GetDescription only for values their enum defines and
 * return the localized manufacturer-defined text for everything else.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Provides utility methods.
    /// </summary>
    public static class Utilities
    {
        #region public methods

        /// <summary>
        /// Returns a string representing the description of data.
        /// That is, data should be an Enum and its string description
        /// is desired.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="useResources">Indicates if resources may be used
        /// to find the desired text.</param>
        /// <returns></returns>
        public static string GetDescription(object data, bool useResources)
        {
            // A null input returns an empty string instead of throwing.
            if (data == null)
            {
                return string.Empty;
            }

            // PIDs are checked before reflection because they carry their own Description
            // property.
            if (data is PID)
            {
                return ((PID)data).Description;
            }

            DescriptionAttribute attribute = GetDescriptionAttribute(
                data, useResources);

            if (attribute != null)
            {
                return attribute.Description;
            }

            // Reached when no attribute is found. For example, an enum member without a
            // Description gives its member name, and an undefined enum value gives its number.
            return data.ToString();
        }

        /// <summary>
        /// Returns a string representing the description of data.
        /// That is, data should be an Enum and its string description
        /// is desired.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public static string GetDescription(object data)
        {
            return Utilities.GetDescription(data, true);
        }

        /// <summary>
        /// Retrieves the Description attribute. That is,
        /// data must be an Enum that is decorated with
        /// the Description attribute.
        /// </summary>
        /// <param name="data">The enum.</param>
        /// <param name="useResources">Indicates if resources may be used
        /// to find the desired text.</param>
        /// <returns></returns>
        private static DescriptionAttribute GetDescriptionAttribute(object data,
            bool useResources)
        {
            // Looks up the public field named after the value's text. This only finds enum
            // members, or other types with a field of that name. It gives null for an undefined
            // enum value such as 99, whose text is just the number.
            FieldInfo fi = data.GetType().GetField(data.ToString());

            if (fi != null)
            {
                // Matches DescriptionAttribute and any type derived from it.
                object[] attributes = fi.GetCustomAttributes(
                    typeof(DescriptionAttribute), true);

                if (attributes != null && attributes.Length > 0)
                {
                    // Only the first two attributes are weighed. If attributes[1] derives from
                    // attributes[0], useResources true returns attributes[1]. If attributes[0]
                    // derives from attributes[1], false returns attributes[1]. Every other case
                    // falls through to attributes[0].
                    if (attributes.Length > 1)
                    {
                        // When the field is decorated twice, one attribute
                        // type is derived from the other.
                        if ((useResources && attributes[1].GetType().IsSubclassOf(
                            attributes[0].GetType())) ||
                            (!useResources && attributes[0].GetType().IsSubclassOf(
                            attributes[1].GetType())))
                        {
                            return (DescriptionAttribute)attributes[1];
                        }
                    }

                    return (DescriptionAttribute)attributes[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieves the description of the specified TID number.
        /// </summary>
        /// <param name="tid">The TID number.</param>
        /// <returns></returns>
        public static string GetTidDescription(TID tid)
        {
            // Enum.IsDefined is true only for named members, so any other number gets the
            // manufacturer-defined text.
            if (Enum.IsDefined(typeof(TID), tid))
            {
                return GetDescription(tid);
            }

            return Properties.Resources.ManufacturerDefinedText;
        }

        /// <summary>
        /// Retrieves the description of the supplied TID08.
        /// </summary>
        /// <param name="tid">The TID08 to use.</param>
        /// <returns></returns>
        public static string GetTid08Description(TID08 tid)
        {
            if (Enum.IsDefined(typeof(TID08), tid))
            {
                return GetDescription(tid);
            }

            return Properties.Resources.ManufacturerDefinedText;
        }

        /// <summary>
        /// Determines if a number is even.
        /// </summary>
        /// <param name="value">The number to determine evenness.</param>
        /// <returns>Returns true if even, false otherwise.</returns>
        public static bool IsEven(int value)
        {
            // Tests the lowest bit, which also holds for negatives: -3 is odd and -4 is even.
            return ((value & 0x01) == 0);
        }

        /// <summary>
        /// Formats a byte as hex. For example, returns "0C"
        /// if the input value is 12.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FormatAsHex(Int32 value)
        {
            return HexEncoding.FormatByte(value);
        }

        #endregion public methods
    }
}
