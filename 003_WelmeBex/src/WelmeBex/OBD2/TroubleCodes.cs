/*
 * Holds a set of trouble codes plus optional additional information, with counts per status that
 * are computed once in the constructor from each code's Status. ToXml writes a Code element per
 * code, then an optional AdditionalInformation element. FromXml rebuilds the object from those
 * elements by handing each one to TroubleCode.FromXml or TroubleCodeAdditionalInformation.FromXml.
 * The counts reflect the array as it was at construction, and the Codes property returns that same
 * array.
 */
using System.Globalization;
using System.Xml;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Describes the set of trouble codes.
    /// </summary>
    public class TroubleCodes
    {
        #region constructors

        /// <summary>
        /// Constructs the TroubleCodes object.
        /// </summary>
        /// <param name="codes">The trouble codes. May be null.</param>
        /// <param name="additionalInfo">The additional information. May be null.</param>
        internal TroubleCodes(TroubleCode[] codes,
            TroubleCodeAdditionalInformation additionalInfo)
        {
            // The array is stored as given, not copied. A null array is allowed and leaves all
            // three counts at zero.
            mCodes = codes;
            mAdditionalInfo = additionalInfo;

            // Countup the counts.
            if (mCodes != null)
            {
                foreach (TroubleCode code in mCodes)
                {
                    // Each code adds to at most one count. A status other than Pending, Stored or
                    // Permanent stays in the array but is counted nowhere, so TotalCodes can be
                    // smaller than the array length.
                    if (code.Status == TroubleCodeStatus.Pending)
                    {
                        mPendingCodes++;
                    }
                    else if (code.Status == TroubleCodeStatus.Stored)
                    {
                        mStoredCodes++;
                    }
                    else if (code.Status ==
                        TroubleCodeStatus.Permanent)
                    {
                        mPermanentCodes++;
                    }
                }
            }
        }

        #endregion constructors
        #region public properties

        /// <summary>
        /// Retrieves the trouble codes.
        /// </summary>
        public TroubleCode[] Codes
        {
            get { return mCodes; }
        }

        /// <summary>
        /// Retrieves the number of pending trouble codes.
        /// </summary>
        public int PendingCodes
        {
            get { return mPendingCodes; }
        }

        /// <summary>
        /// Retrieves the number of stored (confirmed) trouble codes.
        /// </summary>
        public int StoredCodes
        {
            get { return mStoredCodes; }
        }

        /// <summary>
        /// Retrieves the number of permanent trouble codes.
        /// </summary>
        public int PermanentCodes
        {
            get { return mPermanentCodes; }
        }

        /// <summary>
        /// Retrieves the total number of pending, stored (confirmed),
        /// and permanent trouble codes.
        /// </summary>
        public int TotalCodes
        {
            // For example, 2 stored, 1 pending and 0 permanent codes give 3.
            get { return StoredCodes + PendingCodes + PermanentCodes; }
        }

        /// <summary>
        /// Retrieves the additional information about the trouble codes.
        /// </summary>
        public TroubleCodeAdditionalInformation AdditionalInformation
        {
            get { return mAdditionalInfo; }
        }

        #endregion public properties
        #region public methods

        /// <summary>
        /// Writes the trouble codes to the Xml writer.
        /// </summary>
        /// <param name="writer">The Xml writer.</param>
        /// <param name="cultureInfo">The culture for number serialization.</param>
        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            // With a null array no Code elements are written; FromXml then yields an empty array
            // rather than null.
            if (mCodes != null)
            {
                // Codes.
                foreach (TroubleCode code in mCodes)
                {
                    writer.WriteStartElement("Code");
                    // Each code writes its own content inside the Code element opened here. This
                    // matches FromXml, which passes each Code node to TroubleCode.FromXml.
                    code.ToXml(writer, cultureInfo);
                    writer.WriteEndElement();
                }
            }

            if (mAdditionalInfo != null)
            {
                // AdditionalInformation.
                writer.WriteStartElement("AdditionalInformation");
                // Written after the codes, but FromXml looks it up by name, so its position does
                // not matter when reading.
                mAdditionalInfo.ToXml(writer, cultureInfo);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Loads the trouble codes from the Xml.
        /// </summary>
        /// <param name="xmlNode">The Xml node.</param>
        /// <param name="cultureInfo">The culture for number deserialization.</param>
        /// <returns></returns>
        public static TroubleCodes FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            System.Collections.Generic.List<TroubleCode> codesList = new System.Collections.Generic.List<TroubleCode>();

            // SelectNodes with the path Code matches only direct children named Code, taken in
            // document order.
            foreach (XmlNode node in xmlNode.SelectNodes("Code"))
            {
                codesList.Add(TroubleCode.FromXml(node,
                    cultureInfo));
            }
            
            TroubleCodeAdditionalInformation additionalInfo = null;

            // A missing AdditionalInformation element leaves the value null, the same state ToXml
            // records by skipping it.
            if (xmlNode["AdditionalInformation"] != null)
            {
                additionalInfo = TroubleCodeAdditionalInformation.FromXml(
                    xmlNode["AdditionalInformation"],
                    cultureInfo);
            }

            // Going through the constructor recomputes the status counts from the loaded codes.
            return new TroubleCodes(codesList.ToArray(), additionalInfo);
        }

        #endregion public methods
        #region private variables

        /// <summary>
        /// Holds the trouble codes.
        /// </summary>
        private TroubleCode[] mCodes;
        /// <summary>
        /// Holds the count of pending codes.
        /// </summary>
        private int mPendingCodes;
        /// <summary>
        /// Holds the count of stored codes.
        /// </summary>
        private int mStoredCodes;
        /// <summary>
        /// Holds the count of permanent codes.
        /// </summary>
        private int mPermanentCodes;
        /// <summary>
        /// Holds the trouble code-specific additional information.
        /// </summary>
        private TroubleCodeAdditionalInformation mAdditionalInfo;

        #endregion private variables
    }
}
