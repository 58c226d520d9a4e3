/*
 * Exposes one shared UnitGroup per unit category as static properties, built by the static
 * constructor instead of being assigned one by one. The constructor first creates a separate group
 * for UnitCategory.Other. It then scans the public static properties by reflection and, for each
 * whose name matches a UnitCategory member, stores a new UnitGroup for that category. A static
 * constructor runs before any static member is first read, so callers see the properties already
 * filled.
 */
namespace WelmeBex.OBD2.Units
{
	public static partial class UnitGroups
	{
		/// <summary>
		/// Each public group holds the standard units of the category of its name.
		/// </summary>
		static UnitGroups()
		{
			// The Other group is built directly because it is held in a field, which the property
			// scan below does not reach.
			_otherGroup = new UnitGroup(UnitCategory.Other);
			// Only public static properties are returned, so the scan covers the listed groups but
			// not the private None; PropertyInfo.SetValue can still use each property's private
			// setter.
			foreach (System.Reflection.PropertyInfo property in typeof(UnitGroups).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
			{
				// The match is by exact, case-sensitive name. For Speed, TryParse yields
				// UnitCategory.Speed only if the enum declares that name. A property whose name
				// matches no member is skipped and keeps its default of null.
				if (System.Enum.TryParse(property.Name, out UnitCategory category))
				{
					// The target argument is null because the properties are static and belong to
					// no instance.
					property.SetValue(null, new UnitGroup(category));
				}
			}
		}

		/// <summary>
		/// Every property here is filled through the constructor's name match, so adding a group
		/// only needs a property named after its UnitCategory member; renaming a property without
		/// renaming the enum member leaves that property null.
		/// </summary>
		public static UnitGroup Speed { get; private set; }
		public static UnitGroup Distance { get; private set; }
		public static UnitGroup Acceleration { get; private set; }
		public static UnitGroup Temperature { get; private set; }
		public static UnitGroup Percentage { get; private set; }
		public static UnitGroup RPM { get; private set; }
		public static UnitGroup Volts { get; private set; }
		public static UnitGroup Ratio { get; private set; }
		public static UnitGroup Milliamps { get; private set; }
		public static UnitGroup Microamps { get; private set; }
		public static UnitGroup MilliampsPerSecond { get; private set; }
		public static UnitGroup Amps { get; private set; }
		public static UnitGroup Pressure { get; private set; }
		public static UnitGroup FluidPressure { get; private set; }
		public static UnitGroup VaporPressure { get; private set; }
		public static UnitGroup FluidVolume { get; private set; }
		public static UnitGroup Minutes { get; private set; }
		public static UnitGroup Seconds { get; private set; }
		public static UnitGroup Quantity { get; private set; }
		public static UnitGroup FuelEconomy { get; private set; }
		public static UnitGroup FuelRate { get; private set; }
		public static UnitGroup TimingAngle { get; private set; }
		public static UnitGroup Airflow { get; private set; }
		public static UnitGroup Boost { get; private set; }
		/// <summary>
		/// Being non-public, None is left out of the scan, so no group is built for it, and its
		/// empty setter would drop any value given to it.
		/// </summary>
		static UnitGroup None { set { } }

		/// <summary>
		/// Properties in this block follow the same naming rule as those above; the blank line does
		/// not change how the scan treats them.
		/// </summary>
		public static UnitGroup RotationRate { get; private set; }
		public static UnitGroup Angle { get; private set; }
		public static UnitGroup Resistance { get; private set; }
		public static UnitGroup SmallResistance { get; private set; }
		public static UnitGroup ElectricCharge { get; private set; }
		public static UnitGroup SmallSpeed { get; private set; }
		public static UnitGroup Frequency { get; private set; }
		public static UnitGroup Mass { get; private set; }
		public static UnitGroup SmallMass { get; private set; }
		public static UnitGroup Power { get; private set; }
		public static UnitGroup Torque { get; private set; }
		public static UnitGroup ElectricPower { get; private set; }
		public static UnitGroup SmallVolume { get; private set; }
		public static UnitGroup SmallDistance { get; private set; }
		public static UnitGroup MicroDistance { get; private set; }
		public static UnitGroup RevsPerDistance { get; private set; }
		public static UnitGroup Force { get; private set; }
		public static UnitGroup Illuminance { get; private set; }
		public static UnitGroup PartsPerMillion { get; private set; }
		public static UnitGroup Years { get; private set; }
		public static UnitGroup Days { get; private set; }
		public static UnitGroup Hours { get; private set; }
		public static UnitGroup Milliseconds { get; private set; }
		public static UnitGroup Microseconds { get; private set; }
		public static UnitGroup Millivolts { get; private set; }
		public static UnitGroup Altitude { get; private set; }
		public static UnitGroup MagneticField { get; private set; }
		public static UnitGroup MassPerRev { get; private set; }
		public static UnitGroup VolumePerStroke { get; private set; }
		public static UnitGroup LargePressure { get; private set; }
		public static UnitGroup LargePressureRate { get; private set; }
		public static UnitGroup FrequencykHz { get; private set; }
		public static UnitGroup EnergykWh { get; private set; }
		public static UnitGroup EnergykJ { get; private set; }
		public static UnitGroup VolumetricFlowRate { get; private set; }
		public static UnitGroup SmallFluidVolume { get; private set; }
		public static UnitGroup NormalAirflow { get; private set; }
		public static UnitGroup Irradiance { get; private set; }
		public static UnitGroup AmpSeconds { get; private set; }
		public static UnitGroup ShortDistance { get; private set; }
		public static UnitGroup Decibels { get; private set; }
		public static UnitGroup DecibelHertz { get; private set; }
		public static UnitGroup Pixels { get; private set; }
		public static UnitGroup RevsPerSecondSquared { get; private set; }
		public static UnitGroup SpeedPerRPM { get; private set; }
		public static UnitGroup InverseShortDistance { get; private set; }
		public static UnitGroup EnergyEconomyDistancePerkWh { get; private set; }
		public static UnitGroup MagneticFluxMicroWebers { get; private set; }
		public static UnitGroup MassPerCp { get; private set; }
		public static UnitGroup MassPerStroke { get; private set; }
		public static UnitGroup PositiveKineticEnergy { get; private set; }
		public static UnitGroup AngularAcceleration { get; private set; }
	}
}
