using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// A Parameter ID (PID) is the means by which we ask a vehicle for its data, and specifically which data we are interested in.
	/// </summary>
	public abstract class PID
	{
		/// <summary>
		/// Held in a field rather than an auto-property so the public getter and internal setter
		/// can share it.
		/// </summary>
		private  UniqueId uniqueId;

		private static SAEPIDs saePIDs;
		private static AuxiliaryPIDs auxiliaryPIDs;
		private static CalculatedPIDs calculatedPIDs;
		private static ExtensionPIDs extensions;

		/// <summary>
		/// One loader per PID type; registering the same type again replaces the earlier loader.
		/// </summary>
		private static Dictionary<PIDType, Loader> pidTypeLoaders = new Dictionary<PIDType, Loader>();
		/// <summary>
		/// One loader per type name; a repeated name overwrites the previous entry without error.
		/// </summary>
		private static Dictionary<string, Loader> pidLoaders = new Dictionary<string, Loader>();

		/// <summary>
		/// Short, one-line description of this PID.
		/// </summary>
		public abstract string ShortDescription { get;  }

		/// <summary>
		/// The type of this PID, either J1979, Extension, Calculated, 
		/// </summary>
		public abstract PIDType PIDType { get; }

		/// <summary>
		///  This constructor instantiates a PID describing a numeric PID (unless isNumeric is false) with no special units
		///  conversions or bounds.
		/// </summary>
		/// <param name="name">The human readable name of the PID</param>
		/// <param name="number">The number representing the PID</param>
		/// <param name="isNumeric">Whether or not any responses it gets will be numeric</param>
		/// <param name="priority">The priority with which this PID should be polled</param>
		/// <param name="unitCategory">The category of UnitGroup (Temperature, Pressure, etc.) to which this PID should belong</param>
		/// <param name="bounds">The expected, displayable range for this PID given valid data</param>
		/// <param name="uniqueId">A string that will uniquely identify this PID from all extended PID</param>
		public PID(String name, int number, bool isNumeric, UpdatePriority priority, UnitCategory unitCategory, UnitedBounds bounds, UniqueId uniqueId)
		{
			Name = name;
			Number = number;
			IsNumeric = isNumeric;
			Priority = priority;
			// Each PID gets its own UnitGroup built from the category, not a shared instance.
			UnitGroup = new UnitGroup(unitCategory);
			Bounds = bounds;
			this.uniqueId = uniqueId;
		}

		/// <summary>
		/// This constructor instantiates a PID describing a numeric PID (unless isNumeric is false) with basic unit conversions
		/// but no bounds.
		/// </summary>
		/// <param name="name">The human readable name of the PID</param>
		/// <param name="number">The number representing the PID</param>
		/// <param name="isNumeric">Whether or not any responses it gets will be numeric</param>
		/// <param name="converter">The method for converting raw bytes into numeric data it is supporting</param>
		/// <param name="priority">The priority with which this PID should be polled</param>
		/// <param name="unitCategory">The category of UnitGroup (Temperature, Pressure, etc.) to which this PID should belong</param>
		/// <param name="bounds">The expected, displayable range for this PID given valid data</param>
		/// <param name="uniqueId">A string that will uniquely identify this PID from all extended PID</param>
		internal PID(String name, int number, bool isNumeric, PIDConverter converter, UpdatePriority priority, UnitCategory unitCategory, UnitedBounds bounds, UniqueId uniqueId)
		{
			Name = name;
			Number = number;
			IsNumeric = isNumeric;
			// Only this constructor sets Converter; PIDs built through the others leave it null.
			Converter = converter;
			Priority = priority;
			UnitGroup = new UnitGroup(unitCategory);
			Bounds = bounds;
			this.uniqueId = uniqueId;
		}

		/// <summary>
		/// This constructor instantiates a PID that has no display units or basic conversions (unless the subclass
		/// overrides GetDisplayNumberFromBytes.
		/// </summary>
		/// <param name="name">The human readable name of the PID</param>
		/// <param name="number">The number representing the PID</param>
		/// <param name="isNumeric">Whether or not any responses it gets will be numeric</param>
		/// <param name="priority">The priority with which this PID should be polled</param>
		/// <param name="bounds">The expected, displayable range for this PID given valid data</param>
		/// <param name="uniqueId">A string that will uniquely identify this PID from all extended PID</param>
		internal PID(String name, int number, bool isNumeric, UpdatePriority priority, UnitedBounds bounds, UniqueId uniqueId)
		{
			// No UnitGroup is created here, so UnitGroup stays null for PIDs built with this
			// constructor.
			Name = name;
			Number = number;
			IsNumeric = isNumeric;
			Priority = priority;
			Bounds = bounds;
			this.uniqueId = uniqueId;
		}

		/// <summary>
		/// The human readable name of the PID.
		/// </summary>
		public String Name { get; protected set; }

		/// <summary>
		/// The number by which it is identified.
		/// </summary>
		public int Number { get; protected set; }

		/// <summary>
		/// True if the response to the PID if a numeric.
		/// </summary>
		public bool IsNumeric { get; private set; }

		/// <summary>
		/// A more detailed description of the PID.
		/// </summary>
		public virtual String Description { get; protected set; }

		/// <summary>
		/// External converter.
		/// </summary>
		internal PIDConverter Converter { get; private set; }

		/// <summary>
		/// The priority [low, standard, high] which with to poll the data in the OBD2 command queue.
		/// </summary>
		public UpdatePriority Priority { get; protected set; }

		/// <summary>
		/// The PID's unit group.
		/// </summary>
		public UnitGroup UnitGroup { get; protected set; }

		/// <summary>
		/// United bounds.
		/// </summary>
		public UnitedBounds Bounds { get; protected set; }

		/// <summary>
		/// A string that will identify this PID relative to all other extended PIDs.
		/// </summary>
		public UniqueId UniqueId 
		{
			get { return uniqueId; }
			internal set
			{
				uniqueId = value;
			}
		}

		/// <summary>
		/// A delegate that loads the PID identified by <c>uniqueId</c>.
		/// </summary>
		/// <param name="uniqueId">A string that will uniquely identify this PID from all extended PID</param>
		public delegate PID Loader(UniqueId uniqueId);

		/// <summary>
		/// Gets the collection of SAE J1979 PIDs.
		/// </summary>
		/// <value>The sae.</value>
		public static SAEPIDs SAE { get { return saePIDs; } }

		/// <summary>
		/// Gets the auxiliary PIDs.
		/// </summary>
		/// <value>The auxiliary.</value>
		public static AuxiliaryPIDs Aux { get { return auxiliaryPIDs; } }

		/// <summary>
		/// Gets the calculated PIDs.
		/// </summary>
		/// <value>The calculated.</value>
		public static CalculatedPIDs Calculated { get { return calculatedPIDs; } }

		/// <summary>
		/// Gets the loadable extensions.
		/// </summary>
		/// <value>The extensions.</value>
		public static ExtensionPIDs Extensions { get { return extensions; } }


		/// <summary>
		/// The method for serializing the PID.
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="cultureInfo">Culture info.</param>
		public virtual void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
		}

		/// <summary>
		/// Registers the PID type loader indicated by <c>pidType</c> with <c>loader</c>.
		/// </summary>
		/// <param name="pidType">.</param>
		/// <param name="loader">.</param>
		internal static void RegisterPIDTypeLoader(PIDType pidType, Loader loader)
		{
			// Indexer assignment adds or replaces, so registering twice keeps only the last
			// loader.
			pidTypeLoaders[pidType] = loader;
		}

		/// <summary>
		/// Unregisters the PID type loader.
		/// </summary>
		/// <param name="pidType">.</param>
		internal static void UnregisterPIDTypeLoader(PIDType pidType)
		{
			// Dictionary.Remove returns false and does nothing when the type was never registered.
			pidTypeLoaders.Remove (pidType);
		}

		/// <summary>
		/// Reregisters the PID type loader with a new loader.
		/// </summary>
		/// <param name="pidType">.</param>
		/// <param name="loader">.</param>
		internal static void ReregisterPIDTypeLoader (PIDType pidType, Loader loader)
		{
			// Same effect as RegisterPIDTypeLoader; both add or replace the entry for the type.
			pidTypeLoaders[pidType] = loader;
		}

		/// <summary>
		/// Registers the PID loader.
		/// </summary>
		/// <param name="typeName">.</param>
		/// <param name="pidType">.</param>
		/// <param name="loader">.</param>
		public static void RegisterPIDLoader (string typeName, PIDType pidType, Loader loader)
		{
			// Stored by name first, then also becomes the loader for its PID type, replacing any
			// loader another name registered for that type.
			pidLoaders [typeName] = loader;
			RegisterPIDTypeLoader (pidType, loader);
		}
	}
}
