using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Units
{
	/// <summary>
	/// Helper class for measurement units.
	/// </summary>
	public partial class Unit
	{
		#region Constructor

		public Unit()
		{
		}

		#endregion
	}

	/// <summary>
	/// A pair of optional symbols for a given unit group
	/// </summary>
	public class Units
	{
		#region Fields

		/// <summary>
		/// Shared instance built with an empty unit name, for gauges that carry no unit symbol.
		/// </summary>
		internal static readonly Units Empty = new Units ("");

		string englishName;
		string metricName;

		#endregion
		

		#region Constructors

		/// <summary>
		/// Single-name form, used here only to build Empty.
		/// </summary>
		internal Units(string unitName)
			: this(unitName, unitName)
		{
		}

		public Units (string metricName, string englishName)
		{
			this.metricName = metricName;
			this.englishName = englishName;
		}

		#endregion

		#region Public Properties

		public string EnglishName { get => englishName; private set => englishName = value; }
		public string MetricName { get => metricName; private set => metricName = value; }

		#endregion
		

		#region Methods

		internal void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			writer.WriteElementString("MetricName", metricName);
			writer.WriteElementString("EnglishName", englishName);
		}

		/// <summary>
		/// Reads back what ToXml wrote.
		/// </summary>
		internal static Units FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			return new Units(xmlNode["MetricName"]?.InnerText ?? string.Empty, xmlNode["EnglishName"]?.InnerText ?? string.Empty);
		}

		#endregion
	};

	/// <summary>
	/// A collection of units that are consistently one measurement (English, Metric, or a custom system)
	/// </summary>
	public partial class UnitSystem
	{
		#region Constructors

		public UnitSystem ()
			: this(new Dictionary<UnitCategory, string>())
		{
		}

		private UnitSystem (Dictionary<UnitCategory, string> config)
		{
			configuration = config;
			isMetric = true;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// A system of the user's own whose units are taken from the metric groups.
		/// </summary>
		public bool IsOtherMetric => this != metric && this != english && isMetric;

		#endregion

		#region Methods

		public void MakeImmutable()
		{
			isImmutable = true;
		}

		public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			writer.WriteStartElement("UnitSystem");
			writer.WriteAttributeString("Version", FileVersion);
			writer.WriteElementString("Description", description);
			foreach (KeyValuePair<UnitCategory, string> pair in configuration)
			{
				writer.WriteStartElement("Unit");
				writer.WriteAttributeString("Category", pair.Key.ToString());
				writer.WriteString(pair.Value);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		public void Save (string filePath)
		{
			using (XmlWriter writer = XmlWriter.Create(filePath, new XmlWriterSettings { Indent = true }))
			{
				ToXml(writer, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Reads back a custom system that Save wrote; the groups it names no unit for keep the base system's.
		/// </summary>
		public static UnitSystem Load (string filePath, UnitSystem baseSystem)
		{
			var document = new XmlDocument();
			document.Load(filePath);
			UnitSystem custom = baseSystem.ToCustom();
			foreach (XmlElement unit in document.DocumentElement.GetElementsByTagName("Unit"))
				custom.configuration[Enum.Parse<UnitCategory>(unit.GetAttribute("Category"))] = unit.InnerText;
			return custom;
		}

		#endregion
		
	}
}

namespace WelmeBex.OBD2.Parameters
{
	using WelmeBex.OBD2.Units;
	using WelmeBex.OBD2.Messages;

	/// <summary>
	/// Defines the min/max bounds or limits of a gauge in a particular unit of measurement.
	/// </summary>
	public partial class Bounds
	{
		#region Methods

		public void ToXml (XmlWriter writer, CultureInfo cultureInfo)
		{
			writer.WriteElementString("Min", min.ToString(cultureInfo));
			writer.WriteElementString("Max", max.ToString(cultureInfo));
		}

		#endregion
	}

	/// <summary>
	/// Defines the min/max bounds or limits of a gauge in two related units of measurement
	/// (specified by <see cref="UnitGroup">UnitGroup</see>).
	/// </summary>
	public partial class UnitedBounds
	{
		/// <summary>
		/// Takes the converter from metric to English directly instead of looking one up by unit
		/// category.
		/// </summary>
		public UnitedBounds (Bounds metricBounds, UnitSystemConverter metricToEnglishConverter)
		{
			this.metricBounds = metricBounds;
			this.unitGroup = new UnitGroup(UnitCategory.Other, new Unit(UnitGroup.OtherMetricKey, () => string.Empty, value => value), new Unit(UnitGroup.OtherEnglishKey, () => string.Empty, metricToEnglishConverter));
		}
	}

	/// <summary>
	/// A user-defined PID.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage ("WelmeBex.Coding", "WelmeBex002:MethodValidateArguments")]	// It is not practical to do this validation
	[System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]	// Ignore this
	public partial class AdvancedUserPID
	{
		#region Properties

		/// <summary>
		/// The request for this PID: the mode byte then the PID request bytes, built again after
		/// the settings change.
		/// </summary>
		internal WelmeBex.OBD2.Messages.VehicleMessage VehicleMessage
		{
			get
			{
				if (vehicleMessage == null || clearMessageCache)
				{
					vehicleMessage = new VehicleMessage(Convert.FromHexString(OBD2Mode + PIDRequestNumber));
					clearMessageCache = false;
				}
				return vehicleMessage;
			}
		}

		#endregion

		#region Methods

		public override void ToXmlComplete(XmlWriter writer, CultureInfo cultureInfo)
		{
			writer.WriteElementString("Name", Name);
			writer.WriteElementString("Description", Description);
			writer.WriteElementString("Category", Category);
			writer.WriteElementString("Manufacturer", Manufacturer);
			writer.WriteElementString("Header", OBD2Header);
			writer.WriteElementString("Mode", OBD2Mode);
			writer.WriteElementString("PID", PIDRequestNumber);
			writer.WriteElementString("Equation", Formula.Equation);
			writer.WriteElementString("MetricUnits", UnitGroup.Metric.Name);
			writer.WriteElementString("EnglishUnits", UnitGroup.English.Name);
			writer.WriteElementString("ScaleFactor", MetricToEnglishScaleFactor.ToString(cultureInfo));
			writer.WriteElementString("Offset", MetricToEnglishOffset.ToString(cultureInfo));
			Bounds.Metric.ToXml(writer, cultureInfo);
			writer.WriteElementString("DecimalPlaces", NumberOfDecimalPlaces.ToString(cultureInfo));
			writer.WriteElementString("Priority", Priority.ToString());
			writer.WriteElementString("UniqueId", UniqueId.Value);
			writer.WriteElementString("Notes", Notes);
		}

		protected override void FromXmlCompleteInstance(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			Define(xmlNode["Name"].InnerText, xmlNode["Description"]?.InnerText, xmlNode["Category"]?.InnerText, xmlNode["Manufacturer"]?.InnerText,
				xmlNode["Header"]?.InnerText, xmlNode["Mode"].InnerText, xmlNode["PID"].InnerText, OBDFormula.Parse(xmlNode["Equation"].InnerText),
				xmlNode["MetricUnits"]?.InnerText, xmlNode["EnglishUnits"]?.InnerText,
				double.Parse(xmlNode["ScaleFactor"].InnerText, cultureInfo), double.Parse(xmlNode["Offset"].InnerText, cultureInfo),
				new Bounds(double.Parse(xmlNode["Min"].InnerText, cultureInfo), double.Parse(xmlNode["Max"].InnerText, cultureInfo)),
				int.Parse(xmlNode["DecimalPlaces"].InnerText, cultureInfo), Enum.Parse<UpdatePriority>(xmlNode["Priority"].InnerText));
			UniqueId = new UniqueId(xmlNode["UniqueId"].InnerText);
			Notes = xmlNode["Notes"]?.InnerText;
		}

		public override void Apply (UserPID userPID)
		{
			AdvancedUserPID pid = (AdvancedUserPID)userPID;
			Define(pid.Name, pid.Description, pid.Category, pid.Manufacturer, pid.OBD2Header, pid.OBD2Mode, pid.PIDRequestNumber, pid.Formula,
				pid.UnitGroup.Metric.Name, pid.UnitGroup.English.Name, pid.MetricToEnglishScaleFactor, pid.MetricToEnglishOffset, pid.Bounds.Metric,
				pid.NumberOfDecimalPlaces, pid.Priority);
			Notes = pid.Notes;
		}
		#endregion

		/// <summary>
		/// A PID read back from the settings that ToXmlComplete wrote inside one element.
		/// </summary>
		internal static AdvancedUserPID FromXml(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			AdvancedUserPID pid = new AdvancedUserPID();
			pid.FromXmlCompleteInstance(document.DocumentElement, CultureInfo.InvariantCulture);
			return pid;
		}

		#region Helper Methods
		/// <summary>
		/// Adds the predefined PIDs of an XML list, one element a PID with Name, Manufacturer and
		/// Category attributes.
		/// </summary>
		static void ReadNameManufacturerCategory (string rawXml, List<NameManufacturerCategory> pids)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(rawXml);
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				if (node.Attributes?["Name"] != null)
				{
					pids.Add(new NameManufacturerCategory(node.Attributes["Name"].Value, node.Attributes["Manufacturer"]?.Value ?? string.Empty, node.Attributes["Category"]?.Value ?? string.Empty, node.Attributes["UniqueId"]?.Value));
				}
			}
		}
		#endregion

        static AdvancedUserPID()
        {
			Manufacturers = new Dictionary<string, Func<string>>();
		}
	}
}
