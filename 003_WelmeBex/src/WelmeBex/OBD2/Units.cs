using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using WelmeBex.Resources;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// Helper class for measurement units.
	/// </summary>
	public class Unit
	{
		#region Fields

		/// <summary>
		/// Unlike the name and description, the key does not change with translation.
		/// </summary>
		string key;	// The unchanging key for this specific unit
		Func<string> getName;	// Gets the full name of this unit (translatable)
		Func<string> getDescription;	// Gets the full description of this unit (translatable)

		/// <summary>
		/// Values are always held in metric, and each unit converts out of metric, never into it.
		/// </summary>
		Func<double, double> convertFromMetric;		// Convert the specified metric value into this measurement

		#endregion

		#region Constructor

		public Unit()
		{
		}

		#endregion

		#region Public Properties

		public string Key { get; internal set; }
		public string Name { get; }
		internal Func<string> GetName { get; set; }

		public string Description { get; }
		internal Func<string> GetDescription { get; set; }

		public Func<double, double> ConvertFromMetric { get; internal set; }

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
		{
		}

		public Units (string metricName, string englishName)
		{
		}

		#endregion

		#region Public Properties

		public string EnglishName { get; private set; }
		public string MetricName { get; private set; }

		#endregion
		

		#region Methods

		internal void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
		}

		#endregion
	};

	/// <summary>
	/// A collection of units that are consistently one measurement (English, Metric, or a custom system)
	/// </summary>
	public class UnitSystem
	{
		#region Fields

		/// <summary>
		/// Set only by MakeImmutable and never reset in the code shown.
		/// </summary>
		bool isImmutable;
		Dictionary<UnitCategory, string> configuration;
		string description;

		/// <summary>
		/// Format version string for the unit system XML, kept apart from any program version.
		/// </summary>
		static readonly string FileVersion = "1.0";

		/// <summary>
		/// Backing stores for the shared Metric and English systems exposed as static properties.
		/// </summary>
		static UnitSystem metric;
		static UnitSystem english;

		#endregion
		

		static UnitSystem()
		{
		}

		#region Constructors

		public UnitSystem ()
		{
		}

		private UnitSystem (Dictionary<UnitCategory, string> config)
		{
			
		}

		#endregion

		#region Public Properties

		public static UnitSystem Metric { get; private set; }
		public static UnitSystem English { get; private set; }

		public bool IsOtherMetric { get; }

		#endregion

		#region Methods

		public void MakeImmutable()
		{
			isImmutable = true;
		}

		public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
		}

		public void Save (string filePath)
		{
		}

		#endregion
		
	}

	/// <summary>
	/// Defines the min/max bounds or limits of a gauge in a particular unit of measurement.
	/// </summary>
	public class Bounds
	{
		#region Fields

		double min;
		double max;

		#endregion

		#region Constructor/Factory methods

		public Bounds (double min, double max)
		{
		}

		#endregion

		#region Properties

		public double Min { get; }
		public double Max { get; }

		#endregion

		#region Methods

		public void ToXml (XmlWriter writer, CultureInfo cultureInfo)
		{
		}

		#endregion
	}

	/// <summary>
	/// Defines the min/max bounds or limits of a gauge in two related units of measurement
	/// (specified by <see cref="UnitGroup">UnitGroup</see>).
	/// </summary>
	public class UnitedBounds
	{
		#region Predefined Bounds

		/// <summary>
		/// Shared 0 to 100 bounds for any percentage gauge; the single-argument constructor takes
		/// no converter or category.
		/// </summary>
		public static readonly UnitedBounds Percentage = new UnitedBounds (new Bounds (0, 100));

		#endregion
		

		#region Fields

		Bounds metricBounds;
		UnitGroup unitGroup;

		#endregion

		#region Constructors

		public UnitedBounds (Bounds metricBounds)
		{
		}

		public UnitedBounds (Bounds metricBounds, UnitCategory unitCategory)
		{
		}

		/// <summary>
		/// Takes the converter from metric to English directly instead of looking one up by unit
		/// category.
		/// </summary>
		public UnitedBounds (Bounds metricBounds, UnitSystemConverter metricToEnglishConverter)
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Bounds are kept only in metric; other systems are reached through the unit group.
		/// </summary>
		internal Bounds Metric { get; }

		#endregion
	}

	/// <summary>
	/// A user-defined PID.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage ("WelmeBex.Coding", "WelmeBex002:MethodValidateArguments")]	// It is not practical to do this validation
	[System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]	// Ignore this
	public class AdvancedUserPID : UserPID
	{
		static readonly Dictionary<string, Func<string>> Manufacturers;

		/// <summary>
		/// Both mode and request number are hex text written without a 0x prefix.
		/// </summary>
		string obd2Mode;	// Reference mode (hex string without 0x) e.g. "22"
		string pidRequestNumber;	// PID request number (hex string without 0x) e.g. "0105" for Engine Mass Air
															// This will almost definitely not be the request number we send out
															// That depends on the scantool we are using.
		string header; // CAN header
		string manufacturer;
		string notes;
		OBDFormula formula;

		// Scale and offset values applied to the metric value to convert it to English
		double scaleFactor;
		double offset;

		// Don't clear the message cache if we are a dependent PID.  If we are then they will have already done this.
		bool clearMessageCache;

		WelmeBex.OBD2.Messages.VehicleMessage vehicleMessage;

		#region Properties

		public string Manufacturer { private get; set; }
		public string OBD2Header { get; private set; }
		public string OBD2Mode { get; private set; }
		public string PIDRequestNumber { get; private set; }
		public string Notes { private get; set; }
		public OBDFormula Formula { get; private set; }
		public double MetricToEnglishScaleFactor { get; private set; }
		public double MetricToEnglishOffset { get; private set; }

		internal PID[] DependentPIDs { get; }

		public override PIDType PIDType { get; }


		public bool IsOBD2ModeReadOnly { get; }

		internal WelmeBex.OBD2.Messages.VehicleMessage VehicleMessage { get; }

		#endregion

		#region Methods

		public override void ToXmlComplete(XmlWriter writer, CultureInfo cultureInfo)
		{
		}

		protected override void FromXmlCompleteInstance(XmlNode xmlNode, CultureInfo cultureInfo)
		{
		}

		public override void Apply (UserPID userPID)
		{
		}
		#endregion

		/// <summary>
		/// A pre-defined set of user-defined PIDS that can be used by everybody
		/// </summary>
		public static IList<NameManufacturerCategory> PredefinedPids { get; }


		#region Helper Methods
		static void ReadNameManufacturerCategory (string rawXml, List<NameManufacturerCategory> pids)
		{
		}
		#endregion

        static AdvancedUserPID()
        {
		}

		/// <summary>
		/// Holds column indexes into a CSV row of PID definitions, with MinNumberOfColumns as the
		/// fewest a row may have.
		/// </summary>
		private class CsvColumnMap
		{
			internal int Name;
			internal int ShortName;
			internal int MinValue;
			internal int MaxValue;
			internal int Units;
			internal int Equation;
			internal int ModeAndPid;
			internal int Header;
			internal bool AllColumnsAvailable;
			internal int MinNumberOfColumns;
		}
	}
}
