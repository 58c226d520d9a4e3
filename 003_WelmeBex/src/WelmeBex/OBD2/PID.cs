using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// A Parameter ID (PID) is the means by which we ask a vehicle for its data, and specifically which data we are interested in.
	/// </summary>
	public abstract partial class PID
	{
		private static AuxiliaryPIDs auxiliaryPIDs = new AuxiliaryPIDs();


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
			this.isNumeric = isNumeric;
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
			this.isNumeric = isNumeric;
			// Only this constructor sets Converter; PIDs built through the others leave it null.
			this.converter = converter;
			Priority = priority;
			UnitGroup = new UnitGroup(unitCategory);
			if (converter != null)
			{
				converter.Owner = this;
			}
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
			this.isNumeric = isNumeric;
			Priority = priority;
			Bounds = bounds;
			this.uniqueId = uniqueId;
		}



		/// <summary>
		/// Gets the auxiliary PIDs.
		/// </summary>
		/// <value>The auxiliary.</value>
		public static AuxiliaryPIDs Aux { get { return auxiliaryPIDs; } }



		/// <summary>
		/// The method for serializing the PID: its type and unique id, written as attributes of
		/// the element the caller has opened, by which FromXml finds the PID again.
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="cultureInfo">Culture info.</param>
		public virtual void ToXml(XmlWriter writer, CultureInfo cultureInfo)
		{
			writer.WriteAttributeString("type", PIDType.ToString());
			writer.WriteAttributeString("id", UniqueId?.Value);
		}

		/// <summary>
		/// The short form a log writes for each reading.
		/// </summary>
		public void ToXmlShort(XmlWriter writer, CultureInfo cultureInfo)
		{
			ToXml(writer, cultureInfo);
		}

		/// <summary>
		/// The PID that ToXml wrote: the id's prefix picks its loader, else its type does; an id
		/// of neither is a user PID's. Null when no PID has that id.
		/// </summary>
		public static PID FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
		{
			var uniqueId = new UniqueId(xmlNode.Attributes["id"].Value);
			Loader loader = pidLoaders.FirstOrDefault(pair => uniqueId.Value.StartsWith(pair.Key)).Value;
			if (loader == null && !pidTypeLoaders.TryGetValue(Enum.Parse<PIDType>(xmlNode.Attributes["type"].Value), out loader))
				loader = UserPIDManager.Find;
			return loader(uniqueId);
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

	}
}
