using System.Xml;
using WelmeBex.Resources.FileParsing.DOM;

namespace WelmeBex.Dashboards
{
    #region Location of an item
    /// <summary>
    /// Defines the location a one dashboard item as the percentage of height and width for
    /// a dashboard box layout.  Locations can overlap unless the gauge is not transparent.
    /// </summary>
    public class PanelLayoutLocation
    {
        /// <summary>
        /// These names are the XML attribute names in saved dashboard files; renaming them breaks
        /// loading existing files.
        /// </summary>
        const string RESOURCE_ID_WidthPercentage      = "widthpercentage";
        const string RESOURCE_ID_HeightPercentage     = "heightpercentage";
        const string RESOURCE_ID_LeftPercentage       = "leftpercentage";
        const string RESOURCE_ID_TopPercentage        = "toppercentage";

        private float widthPercentage;
        private float heightPercentage;
        private float leftPercentage;
        private float topPercentage;
        /// <summary>
        /// Only the five-argument constructor or the IsSquare setter turns on square handling.
        /// </summary>
        private bool isSquare = false;

        /// <summary>
        /// Default constructor
        /// </summary>
        public PanelLayoutLocation() { }

        /// <summary>
        /// Construct a new location for a dashboard item
        /// </summary>
        /// <param name="widthPercentage">Width of item out of 100</param>
        /// <param name="heightPercentage">Height of item out of 100</param>
        /// <param name="leftPercentage">Left position for item out of 100</param>
        /// <param name="topPercentage">Top position for item out of 100</param>
        public PanelLayoutLocation(float widthPercentage,
                                   float heightPercentage,
                                   float leftPercentage,
                                   float topPercentage)
        {
            this.widthPercentage  = widthPercentage;
            this.heightPercentage = heightPercentage;
            this.leftPercentage   = leftPercentage;
            this.topPercentage    = topPercentage;
        }

        // WelmeBexUtilities 4.33.x.x Enhancement - default created when not part of DashboardItem
        public PanelLayoutLocation(float widthPercentage,
                                   float heightPercentage,
                                   float leftPercentage,
                                   float topPercentage,
                                   bool isSquare)
            : this(widthPercentage, heightPercentage, leftPercentage, topPercentage)
        {
            this.isSquare = isSquare;
        }
        
        /// <summary>
        /// Width of item in percentage between 0 and 100
        /// </summary>
        public float WidthPercentage
        {
            get => widthPercentage;
            set { widthPercentage = value; }
        }

        /// <summary>
        /// Height of item in percentage between 0 and 100
        /// </summary>
        public float HeightPercentage
        {
            get => heightPercentage;
            set { heightPercentage = value; }
        }

        /// <summary>
        /// Left location in percentage between 0 and 100
        /// </summary>
        public float LeftPercentage
        {
            get => leftPercentage;
            set { leftPercentage = value; }
        }

        /// <summary>
        /// Top location in percentage between 0 and 100
        /// </summary>
        public float TopPercentage
        {
            get => topPercentage;
            set { topPercentage = value; }
        }

        // WelmeBexUtilities 4.33.x.x Enhancement - default created when not part of DashboardItem
        public bool IsSquare
        {
            get => isSquare;
            set { isSquare = value; }
        }

        /// <summary>
        /// The left and top as fractions of the dashboard; a gauge keeps one place in both
        /// orientations.
        /// </summary>
        public float HorizontalMarginLandscape { get => leftPercentage / 100.0f; set => leftPercentage = value * 100.0f; }

        public float VerticalMarginLandscape { get => topPercentage / 100.0f; set => topPercentage = value * 100.0f; }

        public float HorizontalMarginPortrait { get => HorizontalMarginLandscape; set => HorizontalMarginLandscape = value; }

        public float VerticalMarginPortrait { get => VerticalMarginLandscape; set => VerticalMarginLandscape = value; }

        /// <summary>
        /// The width and height as fractions of the dashboard, the same in both orientations.
        /// </summary>
        public float PanelWidthScaleLandscape { get => widthPercentage / 100.0f; set => widthPercentage = value * 100.0f; }

        public float PanelHeightScaleLandscape { get => heightPercentage / 100.0f; set => heightPercentage = value * 100.0f; }

        public float PanelWidthScalePortrait { get => PanelWidthScaleLandscape; set => PanelWidthScaleLandscape = value; }

        public float PanelHeightScalePortrait { get => PanelHeightScaleLandscape; set => PanelHeightScaleLandscape = value; }

        /// <summary>
        /// Send the location to an XML document
        /// </summary>
        /// <param name="writer">XML document writer</param>
        /// <param name="cultureInfo">Culture to use for writing to the XML document</param>
        public void ToXml(XmlWriter writer, System.Globalization.CultureInfo cultureInfo)
        {
            // Attributes are written in left, top, width, height order, always using the caller's
            // culture.
            writer.WriteAttributeString(RESOURCE_ID_LeftPercentage, StringLiterals.EntryId, leftPercentage.ToString(cultureInfo));
            writer.WriteAttributeString(RESOURCE_ID_TopPercentage, StringLiterals.EntryId, topPercentage.ToString(cultureInfo));
            writer.WriteAttributeString(RESOURCE_ID_WidthPercentage, StringLiterals.EntryId, widthPercentage.ToString(cultureInfo));
            writer.WriteAttributeString(RESOURCE_ID_HeightPercentage, StringLiterals.EntryId, heightPercentage.ToString(cultureInfo));
        }

        /// <summary>
        /// Reads the location ToXml wrote; a missing attribute reads as 0.
        /// </summary>
        public static PanelLayoutLocation FromXml(XmlElement element, System.Globalization.CultureInfo cultureInfo)
        {
            float Read(string name) => element?.GetAttribute(name, StringLiterals.EntryId) is { Length: > 0 } text ? float.Parse(text, cultureInfo) : 0.0f;
            return new PanelLayoutLocation(Read(RESOURCE_ID_WidthPercentage), Read(RESOURCE_ID_HeightPercentage), Read(RESOURCE_ID_LeftPercentage), Read(RESOURCE_ID_TopPercentage));
        }

        /// <summary>
        /// Update location within the borders of the surface area
        /// </summary>
        public void OffsetLocation()
        {
            // Clamps the size so the item ends at 100%. Example: left 80, width 30 gives overRun
            // 10 and width 20.
            float overRun = 0.0f;
            float width   = widthPercentage;
            if (leftPercentage + width > 100.0f)
            {
                overRun = leftPercentage + width - 100.0f;
                width -= overRun;
            }
            float height = heightPercentage;
            if (topPercentage + height > 100.0f)
            {
                overRun = topPercentage + height - 100.0f;
                height -= overRun;
            }
            
            // Ensure square points are taken into consideration
            if(isSquare && heightPercentage > widthPercentage)
            {
                float adjustableHeight = System.Math.Min(width, height);
                height = adjustableHeight;
                width  = adjustableHeight;
            }
            widthPercentage  = width;
            heightPercentage = height;
        }
    }
    #endregion
}
