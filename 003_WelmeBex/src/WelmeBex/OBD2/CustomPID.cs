/*
 * Represents a user-defined PID whose settings are all passed unchanged to the base PID. Only its
 * short label is its own: the localized custom text followed by the formatted PID number.
 */
using System;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// This class represents custom PIDs.
    /// </summary>
    public class CustomPID : PID
    {
        #region Constructors

        /// <summary>
        /// Constructs a CustomPID.
        /// </summary>
        /// <param name="name">The name of the PID.</param>
        /// <param name="pid">The custom PID number to use.</param>
        /// <param name="bytesReturned">The number of bytes used in the response.</param>
        /// <param name="bitEncoded">True if the returned data is
        /// bit-encoded.</param>
        /// <param name="bitMapping">Describes what the bits mean if the
        /// response is bit-encoded. May be null.</param>
        /// <param name="updatePriority">Sets the priority of updates.</param>
        /// <param name="units">The units of the custom PID.</param>
        /// <param name="bounds">The default bounds of the custom PID.</param>
        internal CustomPID(string name, int pid, int bytesReturned, bool bitEncoded,
            BitMap bitMapping, UpdatePriority updatePriority,
            Units units, UnitedBounds bounds)
            : base(name, pid, bytesReturned, bitEncoded, bitMapping, updatePriority, units, bounds)
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Retrieves the short description.
        /// </summary>
        public override string ShortDescription
        {
            get
            {
                // Built on every read, so it follows the current resource culture. The result is
                // the localized custom text, then a space, then whatever
                // PIDDescriptor.FormatPIDNumber returns for this PID.
                return String.Format("{0} {1}", 
                    Properties.Resources.CustomText,
                    PIDDescriptor.FormatPIDNumber(this));
            }
        }
        #endregion
    }
}
