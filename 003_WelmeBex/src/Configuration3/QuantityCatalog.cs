/*
 * Builds a fixed catalog of unit systems once, when the type is first used: for every measured
 * quantity it creates a UnitSystem from a MeasureKind and one to four Unit objects, and stores it
 * in a private static field. Each Unit is filled through an object initializer with a ValueFactory
 * over a UnitConversions member, a string from a ResourceLookup call, and usually a UnitRegistry
 * over a Defaults member; four units also get an acic delegate. All of the work happens in the
 * static constructor, so the whole table exists before any static member of the class is reached.
 * In every system the first unit passed is built with UnitConversions.jrf, and jrf appears in no
 * other position.
 */
using System;
using App.Core;

namespace Configuration3
{
    /// <summary>
    /// Contains detailed information about value.
    /// </summary>
    public static class QuantityCatalog
    {
        /// <summary>
        /// Every readonly field below is assigned exactly once, in the static constructor, and the
        /// language forbids assigning it anywhere else afterwards; a field added here without a
        /// matching assignment there keeps its default value for the life of the type.
        /// </summary>
        private static readonly UnitSystem Speed;
        private static readonly UnitSystem Distance;
        private static readonly UnitSystem Acceleration;
        private static readonly UnitSystem Temperature;
        private static readonly UnitSystem Percentage;
        private static readonly UnitSystem RevPerMinute;
        private static readonly UnitSystem Volts;
        private static readonly UnitSystem Ratio;
        /// <summary>
        /// MicroAmps, MilliAmps and Amps are not alternatives inside one system: each is its own
        /// system with a single unit and its own MeasureKind, so the scale is fixed by the
        /// MeasureKind a value carries, not by a unit choice.
        /// </summary>
        private static readonly UnitSystem MicroAmps;
        private static readonly UnitSystem MilliAmps;
        private static readonly UnitSystem Amps;
        private static readonly UnitSystem MilliAmpsPerSecond;
        /// <summary>
        /// Pressure is the widest pressure system, with four units; FluidPressure and Boost are
        /// built from Unit objects whose lookup, registry and conversion triples repeat subsets of
        /// these four.
        /// </summary>
        private static readonly UnitSystem Pressure;
        private static readonly UnitSystem FluidPressure;
        private static readonly UnitSystem VaporPressure;
        private static readonly UnitSystem FluidVolume;
        /// <summary>
        /// The time scales, from MicroSeconds up to Years, are each a separate one-unit system with
        /// its own MeasureKind rather than several units within one system.
        /// </summary>
        private static readonly UnitSystem Seconds;
        private static readonly UnitSystem Minutes;
        private static readonly UnitSystem Quantity;
        private static readonly UnitSystem FuelEconomy;
        private static readonly UnitSystem FuelRate;
        private static readonly UnitSystem TimingAngle;
        private static readonly UnitSystem AirFlow;
        private static readonly UnitSystem Boost;
        private static readonly UnitSystem None;
        private static readonly UnitSystem RotationRate;
        private static readonly UnitSystem Angle;
        /// <summary>
        /// Resistance, ResistancekOhms and SmallResistance follow the same pattern as the current
        /// and time fields: three one-unit systems, each tied to its own MeasureKind.
        /// </summary>
        private static readonly UnitSystem Resistance;
        private static readonly UnitSystem ResistancekOhms;
        private static readonly UnitSystem SmallResistance;
        /// <summary>
        /// ElectricCharge and AmpSeconds are distinct systems: their single units use different
        /// ResourceLookup calls and different Defaults registries, so changing one leaves the other
        /// as it is.
        /// </summary>
        private static readonly UnitSystem ElectricCharge;
        private static readonly UnitSystem ElectricChargeAh;
        private static readonly UnitSystem SmallSpeed;
        /// <summary>
        /// Frequency, FrequencykHz and FrequencyMHz are three independent one-unit systems, as are
        /// EnergykWh and EnergykJ further down.
        /// </summary>
        private static readonly UnitSystem Frequency;
        private static readonly UnitSystem Mass;
        private static readonly UnitSystem SmallMass;
        private static readonly UnitSystem ElectricPower;
        private static readonly UnitSystem Power;
        private static readonly UnitSystem Torque;
        private static readonly UnitSystem SmallVolume;
        private static readonly UnitSystem SmallDistance;
        private static readonly UnitSystem MicroDistance;
        private static readonly UnitSystem RevsPerDistance;
        private static readonly UnitSystem Force;
        private static readonly UnitSystem Illuminance;
        private static readonly UnitSystem PartsPerMillion;
        private static readonly UnitSystem Years;
        private static readonly UnitSystem Days;
        private static readonly UnitSystem Hours;
        private static readonly UnitSystem MilliSeconds;
        private static readonly UnitSystem MicroSeconds;
        private static readonly UnitSystem MilliVolts;
        private static readonly UnitSystem Altitude;
        private static readonly UnitSystem MagneticField;
        private static readonly UnitSystem MassPerRev;
        private static readonly UnitSystem VolumePerStroke;
        private static readonly UnitSystem LargePressure;
        private static readonly UnitSystem LargePressureRate;
        private static readonly UnitSystem FrequencykHz;
        private static readonly UnitSystem FrequencyMHz;
        private static readonly UnitSystem EnergykWh;
        private static readonly UnitSystem EnergykJ;
        private static readonly UnitSystem VolumetricFlowRate;
        private static readonly UnitSystem SmallFluidVolume;
        private static readonly UnitSystem NormalAirflow;
        private static readonly UnitSystem Irradiance;
        private static readonly UnitSystem AmpSeconds;
        private static readonly UnitSystem ShortDistance;
        private static readonly UnitSystem Decibels;
        private static readonly UnitSystem DecibelHertz;
        private static readonly UnitSystem Pixels;
        private static readonly UnitSystem RevsPerSecondSquared;
        private static readonly UnitSystem SpeedPerRPM;
        private static readonly UnitSystem InverseShortDistance;
        private static readonly UnitSystem EnergyEconomyDistancePerkWh;
        private static readonly UnitSystem MagneticFluxMicroWebers;
        private static readonly UnitSystem MassPerCp;
        private static readonly UnitSystem MassPerStroke;
        private static readonly UnitSystem PositiveKineticEnergy;
        private static readonly UnitSystem AngularAcceleration;
        private static readonly UnitSystem SmallPressureRate;
        private static readonly UnitSystem Months;
        private static readonly UnitSystem TemperatureRate;
        private static readonly UnitSystem VoltsPerSecond;
        private static readonly UnitSystem CapacitancepF;
        private static readonly UnitSystem CapacitanceuF;
        private static readonly UnitSystem RPMRate;
        private static readonly UnitSystem RPMPerSpeed;
        private static readonly UnitSystem Density;
        private static readonly UnitSystem CO2Rate;
        private static readonly UnitSystem MassRate;
        private static readonly UnitSystem LargeMassRate;
        private static readonly UnitSystem ShortMassRate;
        private static readonly UnitSystem MassConcentration;
        private static readonly UnitSystem CumulativeEnergyPerSecond;
        private static readonly UnitSystem CumulativeCurrentmAhPerSecond;
        private static readonly UnitSystem CumulativeCurrentAhPerSecond;
        private static readonly UnitSystem EnergyWhPerDistance;
        private static readonly UnitSystem EnergykWhPerDistance;
        private static readonly UnitSystem MonetaryAmount;
        private static UnitSystem Current;

        /// <summary>
        /// Runs once per application domain, before the first access to any static member. If any
        /// call made here throws, the runtime wraps the exception in a TypeInitializationException,
        /// and every later use of the class fails the same way. For that reason every
        /// ResourceLookup, Defaults and constructor call below must succeed at startup. The blocks
        /// are independent of each other, because no block reads a field set by another, so they
        /// can be reordered without changing any result.
        /// </summary>
        static QuantityCatalog()
        {
            // Each block follows the same pattern: one Unit per selectable display unit, then one
            // UnitSystem over them. The ResourceLookup call is made here, so achy is read once
            // during type initialization and stored. This class never fetches it again, so a later
            // change in whatever the lookup depends on does not reach these units. The (string)
            // cast throws InvalidCastException if the lookup returns an object of another type.
            var speedBase = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alcy(),
                acia = new UnitRegistry(Defaults.kbz)
            };
            // The alternate speed unit converts with jrh, the same UnitConversions member used by
            // the alternate unit of SpeedPerRPM, so editing jrh changes both systems.
            var speedAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrh),
                achy = (string)ResourceLookup.alcz(),
                acia = new UnitRegistry(Defaults.kca)
            };
            // The jrf unit goes first and the alternate second; every UnitSystem built in this
            // constructor keeps that order of the jrf unit followed by its alternates.
            Speed = new UnitSystem(MeasureKind.Speed, speedBase, speedAlternate);

            var distanceBase = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alda(),
                acia = new UnitRegistry(Defaults.kcc)
            };
            // The alternate distance unit converts with jrj, which the second unit of
            // EnergyEconomyDistancePerkWh also uses.
            var distanceAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrj),
                achy = (string)ResourceLookup.aldb(),
                acia = new UnitRegistry(Defaults.kcd)
            };
            // The third distance unit takes the kce registry, which altitudeAlternate and
            // shortDistanceAlternate also use while converting with jtg instead of jrl.
            var kilometer = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrl),
                achy = (string)ResourceLookup.alcv(),
                acia = new UnitRegistry(Defaults.kce)
            };
            // Distance is one of the three-unit systems; the order passed here is distanceBase,
            // distanceAlternate, kilometer.
            Distance = new UnitSystem(MeasureKind.Distance, distanceBase, distanceAlternate, kilometer);

            // Acceleration offers three units; the second and third use jst and jsv, which no
            // other system in this constructor uses.
            var metersPerSecondSquared = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldc(),
                acia = new UnitRegistry(Defaults.kci)
            };
            var accelerationAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jst),
                achy = (string)ResourceLookup.aldd(),
                acia = new UnitRegistry(Defaults.kcj)
            };
            var gForce = new Unit
            {
                acid = new ValueFactory(UnitConversions.jsv),
                achy = (string)ResourceLookup.alcs(),
                acia = new UnitRegistry(Defaults.kck)
            };
            Acceleration = new UnitSystem(MeasureKind.Acceleration, metersPerSecondSquared, accelerationAlternate, gForce);

            // Temperature pairs a jrf unit with a jrn unit. TemperatureRate later pairs jrf with
            // jrn in the same way, so a change to jrn alters both the temperature and the
            // temperature-rate alternates.
            var celsius = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alde(),
                acia = new UnitRegistry(Defaults.kcl)
            };
            var fahrenheit = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrn),
                achy = (string)ResourceLookup.akja(),
                acia = new UnitRegistry(Defaults.kcm)
            };
            Temperature = new UnitSystem(MeasureKind.Temperature, celsius, fahrenheit);

            // Percentage, RevPerMinute and Volts each hold a single jrf unit with its own lookup
            // and registry.
            var percent = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alcr(),
                acia = new UnitRegistry(Defaults.kcn)
            };
            Percentage = new UnitSystem(MeasureKind.Percentage, percent);

            var rpm = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldf(),
                acia = new UnitRegistry(Defaults.kco)
            };
            RevPerMinute = new UnitSystem(MeasureKind.RPM, rpm);

            var volt = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldg(),
                acia = new UnitRegistry(Defaults.kcp)
            };
            Volts = new UnitSystem(MeasureKind.Volts, volt);

            // The ratio unit sets no acia, so that member keeps its type's default; count and
            // noUnitsSpecified below are the only other units built that way, and any code that
            // reads acia sees the default for all three.
            var ratio = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldh()
            };
            Ratio = new UnitSystem(MeasureKind.Ratio, ratio);

            // The current blocks that follow each build one unit over jrf with a distinct lookup
            // and registry (kcs, kct, kcu, kcv).
            var microamps = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldi(),
                acia = new UnitRegistry(Defaults.kcs)
            };
            MicroAmps = new UnitSystem(MeasureKind.Microamps, microamps);

            var milliamps = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldj(),
                acia = new UnitRegistry(Defaults.kct)
            };
            MilliAmps = new UnitSystem(MeasureKind.Milliamps, milliamps);

            var ampere = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.ahdl(),
                acia = new UnitRegistry(Defaults.kcu)
            };
            Amps = new UnitSystem(MeasureKind.Amps, ampere);

            var milliamperesPerSecond = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldk(),
                acia = new UnitRegistry(Defaults.kcv)
            };
            MilliAmpsPerSecond = new UnitSystem(MeasureKind.MilliampsPerSecond, milliamperesPerSecond);

            // These are the four pressure units. Their lookup and registry pairs (aldl with kcw,
            // alcn with kcx, aldm with kcy, alcm with kcz) recur unchanged in FluidPressure,
            // VaporPressure and Boost.
            var pascal = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldl(),
                acia = new UnitRegistry(Defaults.kcw)
            };
            // The second pressure unit converts with jrr. No other system in this constructor uses
            // jrr, so FluidPressure and Boost offer no unit that converts this way.
            var kiloPascal = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrr),
                achy = (string)ResourceLookup.alcn(),
                acia = new UnitRegistry(Defaults.kcx)
            };
            // The third pressure unit converts with jrp. fluidPascalAbsolute and barAbsolute
            // repeat this conversion with the same aldm lookup and kcy registry.
            var kiloPascalAbsolute = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrp),
                achy = (string)ResourceLookup.aldm(),
                acia = new UnitRegistry(Defaults.kcy)
            };
            // The fourth pressure unit converts with jrq, which barGauge repeats with the same
            // alcm lookup and kcz registry.
            var pascalGauge = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrq),
                achy = (string)ResourceLookup.alcm(),
                acia = new UnitRegistry(Defaults.kcz)
            };
            // The four pressure units are passed in the order pascal, kiloPascal,
            // kiloPascalAbsolute, pascalGauge.
            Pressure = new UnitSystem(MeasureKind.Pressure, pascal, kiloPascal, kiloPascalAbsolute, pascalGauge);

            // fluidPascal is a new Unit whose fields equal those of pascal; the instance is not
            // shared. Because Unit members are settable, a change made to one of these objects
            // would not reach the other system.
            var fluidPascal = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldl(),
                acia = new UnitRegistry(Defaults.kcw)
            };
            var fluidPascalAbsolute = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrp),
                achy = (string)ResourceLookup.aldm(),
                acia = new UnitRegistry(Defaults.kcy)
            };
            // FluidPressure offers only two of the four pressure conversions, jrf and jrp; it has
            // no jrr or jrq unit.
            FluidPressure = new UnitSystem(MeasureKind.FluidPressure, fluidPascal, fluidPascalAbsolute);

            // VaporPressure gets its own lookups and registries (aldn with kda, aldo with kdb) for
            // its first two units, converting with jrf and jrt.
            var vaporBase = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldn(),
                acia = new UnitRegistry(Defaults.kda)
            };
            var vaporAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrt),
                achy = (string)ResourceLookup.aldo(),
                acia = new UnitRegistry(Defaults.kdb)
            };
            // The third vapor unit shows the same aldl lookup and kcw registry as pascal but
            // converts with jru rather than jrf, so the same achy text is paired with a different
            // conversion here than in Pressure.
            var vaporPascal = new Unit
            {
                acid = new ValueFactory(UnitConversions.jru),
                achy = (string)ResourceLookup.aldl(),
                acia = new UnitRegistry(Defaults.kcw)
            };
            VaporPressure = new UnitSystem(MeasureKind.VaporPressure, vaporBase, vaporAlternate, vaporPascal);

            // The volume units convert with jrf, jrz and jsb, and the second and third share the
            // kdg registry.
            var cubicMeters = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldp(),
                acia = new UnitRegistry(Defaults.kdf)
            };
            var cubicCentimeter = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrz),
                achy = (string)ResourceLookup.aldq(),
                acia = new UnitRegistry(Defaults.kdg)
            };
            // regionalVolume is one of only four units that set acic: this one, litersPerDistance,
            // distancePerVolume and fuelRateRegional. It shares the kdg registry with
            // cubicCentimeter and differs from it in conversion, lookup and the extra acic
            // delegate.
            var regionalVolume = new Unit
            {
                acid = new ValueFactory(UnitConversions.jsb),
                achy = (string)ResourceLookup.aldr(),
                acia = new UnitRegistry(Defaults.kdg),
                acic = new Func<string>(Defaults.kdi)
            };
            FluidVolume = new UnitSystem(MeasureKind.FluidVolume, cubicMeters, cubicCentimeter, regionalVolume);

            // The time blocks below (second, minute and the later year to microsecond units) each
            // wrap a single jrf unit with distinct lookups and registries kdj through kdq.
            var second = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alds(),
                acia = new UnitRegistry(Defaults.kdj)
            };
            Seconds = new UnitSystem(MeasureKind.Seconds, second);

            var minute = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.ahdr(),
                acia = new UnitRegistry(Defaults.kdk)
            };
            Minutes = new UnitSystem(MeasureKind.Minutes, minute);

            // count, like ratio, leaves acia unset.
            var count = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldt()
            };
            Quantity = new UnitSystem(MeasureKind.Quantity, count);

            // FuelEconomy is one of the four-unit systems, passed in the order jrf, jsd, jsf, jsc.
            var litersPerHundredKilometers = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldu(),
                acia = new UnitRegistry(Defaults.kdr)
            };
            // litersPerDistance and distancePerVolume use the same kds registry but different
            // conversions (jsd and jsf), lookups and acic delegates (kdt and kdu), so they share
            // only the registry.
            var litersPerDistance = new Unit
            {
                acid = new ValueFactory(UnitConversions.jsd),
                achy = (string)ResourceLookup.aldv(),
                acia = new UnitRegistry(Defaults.kds),
                acic = new Func<string>(Defaults.kdt)
            };
            var distancePerVolume = new Unit
            {
                acid = new ValueFactory(UnitConversions.jsf),
                achy = (string)ResourceLookup.aldw(),
                acia = new UnitRegistry(Defaults.kds),
                acic = new Func<string>(Defaults.kdu)
            };
            // milesPerGallon has its own kdv registry and no acic, unlike the two units before it.
            var milesPerGallon = new Unit
            {
                acid = new ValueFactory(UnitConversions.jsc),
                achy = (string)ResourceLookup.aldx(),
                acia = new UnitRegistry(Defaults.kdv)
            };
            FuelEconomy = new UnitSystem(MeasureKind.FuelEconomy, litersPerHundredKilometers, litersPerDistance, distancePerVolume, milesPerGallon);

            // FuelRate has three units. The second and third share the kdx registry, and the third
            // converts with jrx and adds an acic delegate over kdy.
            var fuelRateBase = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldy(),
                acia = new UnitRegistry(Defaults.kdw)
            };
            var fuelRateAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrv),
                achy = (string)ResourceLookup.aldz(),
                acia = new UnitRegistry(Defaults.kdx)
            };
            var fuelRateRegional = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrx),
                achy = (string)ResourceLookup.alea(),
                acia = new UnitRegistry(Defaults.kdx),
                acic = new Func<string>(Defaults.kdy)
            };
            FuelRate = new UnitSystem(MeasureKind.FuelRate, fuelRateBase, fuelRateAlternate, fuelRateRegional);

            // The timing-angle unit is field for field the same as angleDegree below, with aleb
            // and kdz. They are still separate Unit instances in separate systems.
            var degree = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aleb(),
                acia = new UnitRegistry(Defaults.kdz)
            };
            TimingAngle = new UnitSystem(MeasureKind.TimingAngle, degree);

            // AirFlow pairs the jrf unit with a jsl unit; jsl appears nowhere else in this
            // constructor.
            var gramsPerSecond = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alec(),
                acia = new UnitRegistry(Defaults.keb)
            };
            var airflowAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jsl),
                achy = (string)ResourceLookup.aled(),
                acia = new UnitRegistry(Defaults.kec)
            };
            AirFlow = new UnitSystem(MeasureKind.Airflow, gramsPerSecond, airflowAlternate);

            // The three Boost units repeat exactly the lookup, registry and conversion of pascal,
            // kiloPascalAbsolute and pascalGauge, whatever their local names say. Boost has no
            // counterpart to the jrr unit.
            var bar = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aldl(),
                acia = new UnitRegistry(Defaults.kcw)
            };
            var barAbsolute = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrp),
                achy = (string)ResourceLookup.aldm(),
                acia = new UnitRegistry(Defaults.kcy)
            };
            var barGauge = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrq),
                achy = (string)ResourceLookup.alcm(),
                acia = new UnitRegistry(Defaults.kcz)
            };
            Boost = new UnitSystem(MeasureKind.Boost, bar, barAbsolute, barGauge);

            // noUnitsSpecified is the third unit with acia unset; MeasureKind.None gets this
            // single unit.
            var noUnitsSpecified = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alee()
            };
            None = new UnitSystem(MeasureKind.None, noUnitsSpecified);

            // RotationRate holds one unit with the kea registry.
            var rev = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alef(),
                acia = new UnitRegistry(Defaults.kea)
            };
            RotationRate = new UnitSystem(MeasureKind.RotationRate, rev);

            // This unit is identical to the timing-angle unit above (jrf, aleb, kdz), so Angle and
            // TimingAngle differ only in their MeasureKind.
            var angleDegree = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aleb(),
                acia = new UnitRegistry(Defaults.kdz)
            };
            Angle = new UnitSystem(MeasureKind.Angle, angleDegree);

            // Ohms, kiloOhms and milliOhms each become a separate system, with the kiloOhms and
            // milliOhms ones assigned without blank lines in between; all three convert with jrf.
            var ohms = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aleg(),
                acia = new UnitRegistry(Defaults.ked)
            };
            Resistance = new UnitSystem(MeasureKind.Resistance, ohms);
            var kiloOhms = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aleh(),
                acia = new UnitRegistry(Defaults.kee)
            };
            ResistancekOhms = new UnitSystem(MeasureKind.ResistancekOhms, kiloOhms);
            var milliOhms = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alei(),
                acia = new UnitRegistry(Defaults.kef)
            };
            SmallResistance = new UnitSystem(MeasureKind.SmallResistance, milliOhms);

            // The coulombs unit uses albu and keg. The coulomb unit built for AmpSeconds uses albb
            // and kfj, so the two systems are configured independently.
            var coulombs = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.albu(),
                acia = new UnitRegistry(Defaults.keg)
            };
            ElectricCharge = new UnitSystem(MeasureKind.ElectricCharge, coulombs);

            // ElectricChargeAh uses the albt lookup and keh registry.
            var ampHours = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.albt(),
                acia = new UnitRegistry(Defaults.keh)
            };
            ElectricChargeAh = new UnitSystem(MeasureKind.ElectricChargeAh, ampHours);

            // SmallSpeed takes the kcb registry, which is used only here.
            var smallSpeedUnit = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alej(),
                acia = new UnitRegistry(Defaults.kcb)
            };
            SmallSpeed = new UnitSystem(MeasureKind.SmallSpeed, smallSpeedUnit);

            var hertz = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alek(),
                acia = new UnitRegistry(Defaults.kei)
            };
            Frequency = new UnitSystem(MeasureKind.Frequency, hertz);

            // Mass pairs the jrf unit with a jsq unit; SmallMass below is a separate single-unit
            // system.
            var grams = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.albp(),
                acia = new UnitRegistry(Defaults.kel)
            };
            var massAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jsq),
                achy = (string)ResourceLookup.alel(),
                acia = new UnitRegistry(Defaults.kem)
            };
            Mass = new UnitSystem(MeasureKind.Mass, grams, massAlternate);

            var milligrams = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.albo(),
                acia = new UnitRegistry(Defaults.ken)
            };
            SmallMass = new UnitSystem(MeasureKind.SmallMass, milligrams);

            // The second ElectricPower unit shares the kep registry with horsepower in Power, but
            // its conversion (jtb) and lookup (alen) differ from horsepower's jte and aleq.
            // Editing the kep member therefore affects both systems, while each keeps its own
            // conversion.
            var electricPowerBase = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alem(),
                acia = new UnitRegistry(Defaults.keo)
            };
            var electricHorsepower = new Unit
            {
                acid = new ValueFactory(UnitConversions.jtb),
                achy = (string)ResourceLookup.alen(),
                acia = new UnitRegistry(Defaults.kep)
            };
            ElectricPower = new UnitSystem(MeasureKind.ElectricPower, electricPowerBase, electricHorsepower);

            // Power orders its units as jrf, jtc, jte.
            var kilowatt = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aleo(),
                acia = new UnitRegistry(Defaults.keq)
            };
            var watt = new Unit
            {
                acid = new ValueFactory(UnitConversions.jtc),
                achy = (string)ResourceLookup.alep(),
                acia = new UnitRegistry(Defaults.ker)
            };
            var horsepower = new Unit
            {
                acid = new ValueFactory(UnitConversions.jte),
                achy = (string)ResourceLookup.aleq(),
                acia = new UnitRegistry(Defaults.kep)
            };
            Power = new UnitSystem(MeasureKind.Power, kilowatt, watt, horsepower);

            // Torque offers three units, converting with jrf, jsw and jsy, each with its own
            // lookup and registry.
            var newtonMeter = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aler(),
                acia = new UnitRegistry(Defaults.kes)
            };
            var poundFeet = new Unit
            {
                acid = new ValueFactory(UnitConversions.jsw),
                achy = (string)ResourceLookup.ales(),
                acia = new UnitRegistry(Defaults.ket)
            };
            var torqueAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jsy),
                achy = (string)ResourceLookup.alet(),
                acia = new UnitRegistry(Defaults.keu)
            };
            Torque = new UnitSystem(MeasureKind.Torque, newtonMeter, poundFeet, torqueAlternate);

            // The milliliter, centimeter and micrometer units each stand alone in their own
            // system; centimeter and micrometer use the kcg and kch registries.
            var milliliter = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.aleu(),
                acia = new UnitRegistry(Defaults.kev)
            };
            SmallVolume = new UnitSystem(MeasureKind.SmallVolume, milliliter);

            var centimeter = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alev(),
                acia = new UnitRegistry(Defaults.kcg)
            };
            SmallDistance = new UnitSystem(MeasureKind.SmallDistance, centimeter);

            var micrometer = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alew(),
                acia = new UnitRegistry(Defaults.kch)
            };
            MicroDistance = new UnitSystem(MeasureKind.MicroDistance, micrometer);

            // RevsPerDistance pairs the jrf unit with a jsz unit, using the kew and kex
            // registries.
            var revsPerMeter = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alex(),
                acia = new UnitRegistry(Defaults.kew)
            };
            var revsPerDistanceAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jsz),
                achy = (string)ResourceLookup.aley(),
                acia = new UnitRegistry(Defaults.kex)
            };
            RevsPerDistance = new UnitSystem(MeasureKind.RevsPerDistance, revsPerMeter, revsPerDistanceAlternate);

            // Force, Illuminance and PartsPerMillion are one-unit systems with the key, kez and
            // kfa registries.
            var newton = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alez(),
                acia = new UnitRegistry(Defaults.key)
            };
            Force = new UnitSystem(MeasureKind.Force, newton);

            var lux = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.albl(),
                acia = new UnitRegistry(Defaults.kez)
            };
            Illuminance = new UnitSystem(MeasureKind.Illuminance, lux);

            var ppm = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.albk(),
                acia = new UnitRegistry(Defaults.kfa)
            };
            PartsPerMillion = new UnitSystem(MeasureKind.PartsPerMillion, ppm);

            // The year, day and hour units wrap jrf with the kdl, kdn and kdo registries. Month,
            // built later, uses kdm, which lies between them.
            var year = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.ajez(),
                acia = new UnitRegistry(Defaults.kdl)
            };
            Years = new UnitSystem(MeasureKind.Years, year);

            var day = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alcf(),
                acia = new UnitRegistry(Defaults.kdn)
            };
            Days = new UnitSystem(MeasureKind.Days, day);

            var hour = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alce(),
                acia = new UnitRegistry(Defaults.kdo)
            };
            Hours = new UnitSystem(MeasureKind.Hours, hour);

            var millisecond = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alcd(),
                acia = new UnitRegistry(Defaults.kdp)
            };
            MilliSeconds = new UnitSystem(MeasureKind.Milliseconds, millisecond);

            var microsecond = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alcc(),
                acia = new UnitRegistry(Defaults.kdq)
            };
            MicroSeconds = new UnitSystem(MeasureKind.Microseconds, microsecond);

            // The millivolt unit takes the kcq registry; the volts-per-second unit further down
            // takes kcr.
            var millivolt = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alcq(),
                acia = new UnitRegistry(Defaults.kcq)
            };
            MilliVolts = new UnitSystem(MeasureKind.Millivolts, millivolt);

            // Altitude uses the kcf registry for its first unit and kce with jtg for its second.
            // ShortDistance repeats exactly these registries and conversions with its own lookups
            // (alfj and alfk), so the two systems convert identically and show different text.
            var altitudeBase = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfa(),
                acia = new UnitRegistry(Defaults.kcf)
            };
            var altitudeAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jtg),
                achy = (string)ResourceLookup.alfb(),
                acia = new UnitRegistry(Defaults.kce)
            };
            Altitude = new UnitSystem(MeasureKind.Altitude, altitudeBase, altitudeAlternate);

            // The weber, mass-per-rev and ml-per-stroke units are one-unit systems over the kfb,
            // kfc and kfd registries.
            var weber = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfc(),
                acia = new UnitRegistry(Defaults.kfb)
            };
            MagneticField = new UnitSystem(MeasureKind.MagneticField, weber);

            var mgPerRev = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfd(),
                acia = new UnitRegistry(Defaults.kfc)
            };
            MassPerRev = new UnitSystem(MeasureKind.MassPerRev, mgPerRev);

            var mlPerStroke = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfe(),
                acia = new UnitRegistry(Defaults.kfd)
            };
            VolumePerStroke = new UnitSystem(MeasureKind.VolumePerStroke, mlPerStroke);

            // Whatever the local name says, largeBar converts with jrf and uses the alcl lookup
            // and kdc registry. That lookup and registry differ from those of the Pressure units.
            var largeBar = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alcl(),
                acia = new UnitRegistry(Defaults.kdc)
            };
            LargePressure = new UnitSystem(MeasureKind.LargePressure, largeBar);

            // LargePressureRate uses kdd and SmallPressureRate uses kde, so the pressure-rate
            // scales are separate systems.
            var barPerSecond = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alff(),
                acia = new UnitRegistry(Defaults.kdd)
            };
            LargePressureRate = new UnitSystem(MeasureKind.LargePressureRate, barPerSecond);

            // The kHz and MHz units are separate from the Hertz system, with the kej and kek
            // registries.
            var khz = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.albr(),
                acia = new UnitRegistry(Defaults.kej)
            };
            FrequencykHz = new UnitSystem(MeasureKind.FrequencykHz, khz);

            var mhz = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.albq(),
                acia = new UnitRegistry(Defaults.kek)
            };
            FrequencyMHz = new UnitSystem(MeasureKind.FrequencyMHz, mhz);

            // EnergykWh and EnergykJ each hold one jrf unit, using the kfe and kff registries.
            var kwh = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.albg(),
                acia = new UnitRegistry(Defaults.kfe)
            };
            EnergykWh = new UnitSystem(MeasureKind.EnergykWh, kwh);

            var kj = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.albf(),
                acia = new UnitRegistry(Defaults.kff)
            };
            EnergykJ = new UnitSystem(MeasureKind.EnergykJ, kj);

            // The liters-per-second, small fluid and normalised airflow units are single-unit
            // systems using the kfg, kdh and kfh registries.
            var litersPerSec = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfg(),
                acia = new UnitRegistry(Defaults.kfg)
            };
            VolumetricFlowRate = new UnitSystem(MeasureKind.VolumetricFlowRate, litersPerSec);

            var smallFluid = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alci(),
                acia = new UnitRegistry(Defaults.kdh)
            };
            SmallFluidVolume = new UnitSystem(MeasureKind.SmallFluidVolume, smallFluid);

            var normalisedAirflow = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfh(),
                acia = new UnitRegistry(Defaults.kfh)
            };
            NormalAirflow = new UnitSystem(MeasureKind.NormalAirflow, normalisedAirflow);

            // Irradiance uses the kfi registry.
            var wattsPerSquareMeter = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfi(),
                acia = new UnitRegistry(Defaults.kfi)
            };
            Irradiance = new UnitSystem(MeasureKind.Irradiance, wattsPerSquareMeter);

            // AmpSeconds uses the albb lookup with the kfj registry, unlike ElectricCharge above.
            var coulomb = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.albb(),
                acia = new UnitRegistry(Defaults.kfj)
            };
            AmpSeconds = new UnitSystem(MeasureKind.AmpSeconds, coulomb);

            // These two units reuse Altitude's conversion and registry pair, jrf with kcf and jtg
            // with kce, with different lookups.
            var shortDistanceBase = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfj(),
                acia = new UnitRegistry(Defaults.kcf)
            };
            var shortDistanceAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jtg),
                achy = (string)ResourceLookup.alfk(),
                acia = new UnitRegistry(Defaults.kce)
            };
            ShortDistance = new UnitSystem(MeasureKind.ShortDistance, shortDistanceBase, shortDistanceAlternate);

            // Decibels and DecibelHertz are separate one-unit systems using the kfk and kfl
            // registries.
            var decibel = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alba(),
                acia = new UnitRegistry(Defaults.kfk)
            };
            Decibels = new UnitSystem(MeasureKind.Decibels, decibel);

            var decibelHertz = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfl(),
                acia = new UnitRegistry(Defaults.kfl)
            };
            DecibelHertz = new UnitSystem(MeasureKind.DecibelHertz, decibelHertz);

            // Pixels uses the kfm registry and RevsPerSecondSquared the kfn registry.
            var pixel = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alay(),
                acia = new UnitRegistry(Defaults.kfm)
            };
            Pixels = new UnitSystem(MeasureKind.Pixels, pixel);

            var revsPerSecSquare = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfm(),
                acia = new UnitRegistry(Defaults.kfn)
            };
            RevsPerSecondSquared = new UnitSystem(MeasureKind.RevsPerSecondSquared, revsPerSecSquare);

            // The second SpeedPerRPM unit converts with jrh, the same member as the alternate
            // Speed unit, so both systems change together if jrh changes.
            var speedPerRpmBase = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfn(),
                acia = new UnitRegistry(Defaults.kfo)
            };
            var speedPerRpmAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrh),
                achy = (string)ResourceLookup.alfo(),
                acia = new UnitRegistry(Defaults.kfp)
            };
            SpeedPerRPM = new UnitSystem(MeasureKind.SpeedPerRPM, speedPerRpmBase, speedPerRpmAlternate);

            // InverseShortDistance pairs jrf with jth; jth is used only here.
            var inverseDistanceBase = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfp(),
                acia = new UnitRegistry(Defaults.kfq)
            };
            var inverseDistanceAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jth),
                achy = (string)ResourceLookup.alfq(),
                acia = new UnitRegistry(Defaults.kfr)
            };
            InverseShortDistance = new UnitSystem(MeasureKind.InverseShortDistance, inverseDistanceBase, inverseDistanceAlternate);

            // This system has three units. The second reuses jrj from the Distance alternate, and
            // the third converts with jsk, which appears nowhere else.
            var kmPerkWh = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfr(),
                acia = new UnitRegistry(Defaults.kfs)
            };
            var distancePerkWh = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrj),
                achy = (string)ResourceLookup.alfs(),
                acia = new UnitRegistry(Defaults.kft)
            };
            var milesPerkWh = new Unit
            {
                acid = new ValueFactory(UnitConversions.jsk),
                achy = (string)ResourceLookup.alft(),
                acia = new UnitRegistry(Defaults.kfu)
            };
            EnergyEconomyDistancePerkWh = new UnitSystem(MeasureKind.EnergyEconomyDistancePerkWh, kmPerkWh, distancePerkWh, milesPerkWh);

            // The micro-weber, mass-per-cp, mass-per-stroke, kinetic-energy and
            // angular-acceleration blocks are each one jrf unit over the kfv to kfz registries.
            var microWebers = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfu(),
                acia = new UnitRegistry(Defaults.kfv)
            };
            MagneticFluxMicroWebers = new UnitSystem(MeasureKind.MagneticFluxMicroWebers, microWebers);

            var massPerCp = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfv(),
                acia = new UnitRegistry(Defaults.kfw)
            };
            MassPerCp = new UnitSystem(MeasureKind.MassPerCp, massPerCp);

            var massPerStroke = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfw(),
                acia = new UnitRegistry(Defaults.kfx)
            };
            MassPerStroke = new UnitSystem(MeasureKind.MassPerStroke, massPerStroke);

            var kineticEnergy = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfx(),
                acia = new UnitRegistry(Defaults.kfy)
            };
            PositiveKineticEnergy = new UnitSystem(MeasureKind.PositiveKineticEnergy, kineticEnergy);

            var angularAcceleration = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfy(),
                acia = new UnitRegistry(Defaults.kfz)
            };
            AngularAcceleration = new UnitSystem(MeasureKind.AngularAcceleration, angularAcceleration);

            // SmallPressureRate takes the kde registry.
            var smallPressureRate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alfz(),
                acia = new UnitRegistry(Defaults.kde)
            };
            SmallPressureRate = new UnitSystem(MeasureKind.SmallPressureRate, smallPressureRate);

            // The month unit uses the alcg lookup and the kdm registry.
            var month = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alcg(),
                acia = new UnitRegistry(Defaults.kdm)
            };
            Months = new UnitSystem(MeasureKind.Months, month);

            // TemperatureRate mirrors Temperature: jrf first, then jrn. The lookups (alga, algb)
            // and registries (kga, kgb) are its own.
            var celsiusPerSecond = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alga(),
                acia = new UnitRegistry(Defaults.kga)
            };
            var fahrenheitPerSecond = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrn),
                achy = (string)ResourceLookup.algb(),
                acia = new UnitRegistry(Defaults.kgb)
            };
            TemperatureRate = new UnitSystem(MeasureKind.TemperatureRate, celsiusPerSecond, fahrenheitPerSecond);

            var voltsPerSecond = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algc(),
                acia = new UnitRegistry(Defaults.kcr)
            };
            VoltsPerSecond = new UnitSystem(MeasureKind.VoltsPerSecond, voltsPerSecond);

            // The picofarad and microfarad units form two independent systems using the kgc and
            // kgd registries.
            var picofarad = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alai(),
                acia = new UnitRegistry(Defaults.kgc)
            };
            CapacitancepF = new UnitSystem(MeasureKind.CapacitancepF, picofarad);

            var microfarad = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algd(),
                acia = new UnitRegistry(Defaults.kgd)
            };
            CapacitanceuF = new UnitSystem(MeasureKind.CapacitanceuF, microfarad);

            // RPMRate holds a single unit using the kge registry.
            var rpmPerSec = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.alge(),
                acia = new UnitRegistry(Defaults.kge)
            };
            RPMRate = new UnitSystem(MeasureKind.RPMRate, rpmPerSec);

            // RPMPerSpeed pairs jrf with jrg; jrg is used only in this system.
            var rpmPerSpeedBase = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algf(),
                acia = new UnitRegistry(Defaults.kgf)
            };
            var rpmPerSpeedAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrg),
                achy = (string)ResourceLookup.algg(),
                acia = new UnitRegistry(Defaults.kgg)
            };
            RPMPerSpeed = new UnitSystem(MeasureKind.RPMPerSpeed, rpmPerSpeedBase, rpmPerSpeedAlternate);

            // Density holds one unit using the kgh registry.
            var density = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algh(),
                acia = new UnitRegistry(Defaults.kgh)
            };
            Density = new UnitSystem(MeasureKind.Density, density);

            // CO2Rate pairs jrf with jtj, using the kgi and kgj registries.
            var co2RateBase = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algi(),
                acia = new UnitRegistry(Defaults.kgi)
            };
            var co2RateAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jtj),
                achy = (string)ResourceLookup.algj(),
                acia = new UnitRegistry(Defaults.kgj)
            };
            CO2Rate = new UnitSystem(MeasureKind.CO2Rate, co2RateBase, co2RateAlternate);

            // The three mass-flow systems use MeasureKind names (Massflow, LargeMassflow,
            // ShortMassflow) that differ from their field names (MassRate, LargeMassRate,
            // ShortMassRate). Each holds one jrf unit using the kgk, kgl and kgm registries.
            var massFlow = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algk(),
                acia = new UnitRegistry(Defaults.kgk)
            };
            MassRate = new UnitSystem(MeasureKind.Massflow, massFlow);

            var largeMassFlow = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algl(),
                acia = new UnitRegistry(Defaults.kgl)
            };
            LargeMassRate = new UnitSystem(MeasureKind.LargeMassflow, largeMassFlow);

            var shortMassFlow = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algm(),
                acia = new UnitRegistry(Defaults.kgm)
            };
            ShortMassRate = new UnitSystem(MeasureKind.ShortMassflow, shortMassFlow);

            // MassConcentration holds one unit using the kgn registry.
            var massConcentration = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algn(),
                acia = new UnitRegistry(Defaults.kgn)
            };
            MassConcentration = new UnitSystem(MeasureKind.MassConcentration, massConcentration);

            // The three cumulative rate systems each hold a single jrf unit using the kgo, kgp and
            // kgq registries.
            var kiloWattsPerSecond = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algo(),
                acia = new UnitRegistry(Defaults.kgo)
            };
            CumulativeEnergyPerSecond = new UnitSystem(MeasureKind.CumulativeEnergyPerSecond, kiloWattsPerSecond);

            var milliampHoursPerSecond = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algp(),
                acia = new UnitRegistry(Defaults.kgp)
            };
            CumulativeCurrentmAhPerSecond = new UnitSystem(MeasureKind.CumulativeCurrentmAhPerSecond, milliampHoursPerSecond);

            var ampHoursPerSecond = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algq(),
                acia = new UnitRegistry(Defaults.kgq)
            };
            CumulativeCurrentAhPerSecond = new UnitSystem(MeasureKind.CumulativeCurrentAhPerSecond, ampHoursPerSecond);

            // EnergyWhPerDistance is a one-unit system of its own, separate from
            // EnergykWhPerDistance below.
            var whPerKM = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algr(),
                acia = new UnitRegistry(Defaults.kgr)
            };
            EnergyWhPerDistance = new UnitSystem(MeasureKind.EnergyWhPerDistance, whPerKM);

            var kWhPerKM = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algs(),
                acia = new UnitRegistry(Defaults.kgs)
            };
            // The second unit of EnergykWhPerDistance converts with jrk. The jrk member appears
            // only here.
            var kWhPerDistanceAlternate = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrk),
                achy = (string)ResourceLookup.algt(),
                acia = new UnitRegistry(Defaults.kgt)
            };
            EnergykWhPerDistance = new UnitSystem(MeasureKind.EnergykWhPerDistance, kWhPerKM, kWhPerDistanceAlternate);

            // MonetaryAmount is the last system built. It holds a single jrf unit using the kgw
            // registry, so it offers no alternative unit.
            var currency = new Unit
            {
                acid = new ValueFactory(UnitConversions.jrf),
                achy = (string)ResourceLookup.algu(),
                acia = new UnitRegistry(Defaults.kgw)
            };
            MonetaryAmount = new UnitSystem(MeasureKind.MonetaryAmount, currency);
        }
    }
}
