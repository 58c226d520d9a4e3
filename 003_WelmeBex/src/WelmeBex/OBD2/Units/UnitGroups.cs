/*
 * Defines the fixed set of unit groups as private static fields, each built once when the type
 * initialises from four UnitNames and an optional unit system. Each UnitNames here is filled by
 * position: MetricName returns its first string and EnglishName its second, with short forms third
 * and fourth. Most groups tied to a system come in English and metric pairs whose strings are
 * swapped, and the rest pass null for the system. The fields are private, so only members of this
 * class, including its other partial parts, can hand them out.
 */
namespace WelmeBex.OBD2.Units
{
    /// <summary>
    /// A predefined set of unit groups that represent units of measure for values.
    /// </summary>
    public static partial class UnitGroups
    {
        /// <summary>
        /// Here both slots hold the same words, so either slot gives the same text. The second
        /// UnitNames is (null, null), as in most groups, and the null fifth argument ties the group
        /// to no unit system. In the third and fourth arguments the plural words come first, then
        /// the singular words, each followed by short forms.
        /// </summary>
        private static readonly UnitGroup milliamps = new UnitGroup(
            new UnitNames("mA", "mA"),
            new UnitNames(null, null),
            new UnitNames("milliamps", "milliamps", "mA", "mA"),
            new UnitNames("milliamp", "milliamp", "mA", "mA"),
            null);

        /// <summary>
        /// Written with the "µ" sign; magneticFluxMicroWebers and capacitanceuF write micro with a
        /// plain "u", so a text match on one spelling won't find the other.
        /// </summary>
        private static readonly UnitGroup microamps = new UnitGroup(
            new UnitNames("µA", "µA"),
            new UnitNames(null, null),
            new UnitNames("microamps", "microamps", "µA", "µA"),
            new UnitNames("microamp", "microamp", "µA", "µA"),
            null);

        /// <summary>
        /// allowString is passed by name after the fifth argument, so its place in UnitGroup's
        /// parameter list doesn't matter here. Only this group, amps and the two fluid pressure
        /// groups pass it; the rest take its default.
        /// </summary>
        private static readonly UnitGroup milliampsPerSecond = new UnitGroup(
            new UnitNames("mA/s", "mA/s"),
            new UnitNames(null, null),
            new UnitNames("milliamps/second", "milliamps/second", "mA/s", "mA/s"),
            new UnitNames("milliamp/second", "milliamp/second", "mA/s", "mA/s"),
            null,
            allowString: [".", "mA/s", "mA/s", "milliamps/second", "milliamps/second"]);

        private static readonly UnitGroup amps = new UnitGroup(
            new UnitNames("A", "A"),
            new UnitNames(null, null),
            new UnitNames("Amps", "Amps", "A", "A"),
            new UnitNames("Amp", "Amp", "A", "A"),
            null,
            allowString: [".", "A", "amps"]);

        /// <summary>
        /// pressureEnglish and pressureMetric are a swapped pair: the English group puts "inHg" in
        /// the first slot of every UnitNames and the metric one puts "kPa" there, so MetricName on
        /// this group's names returns "inHg".
        /// </summary>
        private static readonly UnitGroup pressureEnglish = new UnitGroup(
            new UnitNames("inHg", "kPa"),
            new UnitNames(null, null),
            new UnitNames("inHg", "kPa", "inHg", "kPa"),
            new UnitNames("inHg", "kPa", "inHg", "kPa"),
            UnitSystem.English);

        /// <summary>
        /// The mirror of pressureEnglish, with "kPa" first everywhere; its fifth argument is the
        /// shared UnitSystem.Metric instance, which its constructor marks immutable.
        /// </summary>
        private static readonly UnitGroup pressureMetric = new UnitGroup(
            new UnitNames("kPa", "inHg"),
            new UnitNames(null, null),
            new UnitNames("kPa", "inHg", "kPa", "inHg"),
            new UnitNames("kPa", "inHg", "kPa", "inHg"),
            UnitSystem.Metric);

        /// <summary>
        /// The first argument uses the two-argument UnitNames constructor, so ("psi", "kPa") also
        /// copies "psi" and "kPa" into the short-name slots; every UnitNames in this group reads
        /// "psi" first and "kPa" second.
        /// </summary>
        private static readonly UnitGroup fluidPressureEnglish = new UnitGroup(
            new UnitNames("psi", "kPa"),
            new UnitNames(null, null),
            new UnitNames("psi", "kPa", "psi", "kPa"),
            new UnitNames("psi", "kPa", "psi", "kPa"),
            UnitSystem.English,
            allowString: [".", "miles", "miles/hour", "mph", "psi", "inhg", "metric", "imperial", "US", "kilopascals"]);

        /// <summary>
        /// Both fluid pressure groups start their allowString lists with ".", but this list is
        /// shorter than the English twin's, so the pair is not symmetric in that argument.
        /// </summary>
        private static readonly UnitGroup fluidPressureMetric = new UnitGroup(
            new UnitNames("kPa", "psi"),
            new UnitNames(null, null),
            new UnitNames("kPa", "psi", "kPa", "psi"),
            new UnitNames("kPa", "psi", "kPa", "psi"),
            UnitSystem.Metric,
            allowString: [".", "kilopascals", "psi", "metric"]);
        /// <summary>
        /// fluidVolumeEnglish, fluidVolumeMetric and smallFluidVolume are the only groups whose
        /// second UnitNames holds words. Here it carries the singular forms, and the fourth
        /// argument repeats them with "pt" and "l" as short forms.
        /// </summary>
        private static readonly UnitGroup fluidVolumeEnglish = new UnitGroup(
            new UnitNames("pints", "liters"),
            new UnitNames("pint", "liter"),
            new UnitNames("pints", "liters", "pt", "l"),
            new UnitNames("pint", "liter", "pt", "l"),
            UnitSystem.English);

        private static readonly UnitGroup fluidVolumeMetric = new UnitGroup(
            new UnitNames("liters", "pints"),
            new UnitNames("liter", "pint"),
            new UnitNames("liters", "pints", "l", "pt"),
            new UnitNames("liter", "pint", "l", "pt"),
            UnitSystem.Metric);

        /// <summary>
        /// The short forms here are the full words "minutes" and "minute", so the abbreviation
        /// "mins" appears only in the first argument.
        /// </summary>
        private static readonly UnitGroup minutes = new UnitGroup(
            new UnitNames("mins", "mins"),
            new UnitNames(null, null),
            new UnitNames("minutes", "minutes", "minutes", "minutes"),
            new UnitNames("minute", "minute", "minute", "minute"),
            null);

        private static readonly UnitGroup seconds = new UnitGroup(
            new UnitNames("s", "s"),
            new UnitNames(null, null),
            new UnitNames("seconds", "seconds", "s", "s"),
            new UnitNames("second", "second", "s", "s"),
            null);

        /// <summary>
        /// The third and fourth arguments are identical, since "percent" has no separate plural.
        /// </summary>
        private static readonly UnitGroup percent = new UnitGroup(
            new UnitNames("%", "%"),
            new UnitNames(null, null),
            new UnitNames("percent", "percent", "%", "%"),
            new UnitNames("percent", "percent", "%", "%"),
            null);

        /// <summary>
        /// Different units sit in the two slots although the fifth argument is null, as with
        /// fuelRate, airflow, boost and altitude, so a null system does not mean the slots match.
        /// </summary>
        private static readonly UnitGroup fuelEconomy = new UnitGroup(
            new UnitNames("miles/gallon (US)", "liters/100 kilometer"),
            new UnitNames(null, null),
            new UnitNames("miles/gallon (US)", "liters/100 kilometer", "mpg", "L/100km"),
            new UnitNames("mile/gallon (US)", "liter/100 kilometer", "mpg", "L/100km"),
            null);

        private static readonly UnitGroup fuelRate = new UnitGroup(
            new UnitNames("GPH (US)", "liters/hour"),
            new UnitNames(null, null),
            new UnitNames("gallons/hour (US)", "liters/hour", "GPH", "L/h"),
            new UnitNames("gallon/hour (US)", "liter/hour", "GPH", "L/h"),
            null);
        
        private static readonly UnitGroup timingAngle = new UnitGroup(
            new UnitNames("°", "°"),
            new UnitNames(null, null),
            new UnitNames("°", "°", "°", "°"),
            new UnitNames("°", "°", "°", "°"),
            null);
        
        private static readonly UnitGroup airflow = new UnitGroup(
            new UnitNames("CFM", "m³/hr"),
            new UnitNames(null, null),
            new UnitNames("CFM", "m³/hr", "CFM", "m³/hr"),
            new UnitNames("CFM", "m³/hr", "CFM", "m³/hr"),
            null);
        
        /// <summary>
        /// boost and largePressure carry identical names in all four UnitNames and no system, yet
        /// they are two separate instances.
        /// </summary>
        private static readonly UnitGroup boost = new UnitGroup(
            new UnitNames("psi", "bar"),
            new UnitNames(null, null),
            new UnitNames("psi", "bar", "psi", "bar"),
            new UnitNames("psi", "bar", "psi", "bar"),
            null);
        
        /// <summary>
        /// Both slots name the same unit: the full names read "cubic centimeters" in each, while
        /// the short display forms differ as "CC" and "cm³".
        /// </summary>
        private static readonly UnitGroup cubicCentimeters = new UnitGroup(
            new UnitNames("CC", "cm³"),
            new UnitNames(null, null),
            new UnitNames("cubic centimeters", "cubic centimeters", "CC", "cm³"),
            new UnitNames("cubic centimeter", "cubic centimeter", "CC", "cm³"),
            null);

        private static readonly UnitGroup force = new UnitGroup(
            new UnitNames("N/f", "N/f"),
            new UnitNames(null, null),
            new UnitNames("newtons/f", "newtons/f", "N/f", "N/f"),
            new UnitNames("newton/f", "newton/f", "N/f", "N/f"),
            null);

        private static readonly UnitGroup grams = new UnitGroup(
            new UnitNames("g", "g"),
            new UnitNames(null, null),
            new UnitNames("grams", "grams", "g", "g"),
            new UnitNames("gram", "gram", "g", "g"),
            null);

        private static readonly UnitGroup illuminance = new UnitGroup(
            new UnitNames("lux", "lux"),
            new UnitNames(null, null),
            new UnitNames("lux", "lux", "lux", "lux"),
            new UnitNames("lux", "lux", "lux", "lux"),
            null);

        private static readonly UnitGroup partsPerMillion = new UnitGroup(
            new UnitNames("ppm", "ppm"),
            new UnitNames(null, null),
            new UnitNames("parts/million", "parts/million", "ppm", "ppm"),
            new UnitNames("part/million", "part/million", "ppm", "ppm"),
            null);

        /// <summary>
        /// For years, days, hours and months the short forms are the full words themselves, so
        /// these groups give them no abbreviation.
        /// </summary>
        private static readonly UnitGroup years = new UnitGroup(
            new UnitNames("years", "years"),
            new UnitNames(null, null),
            new UnitNames("years", "years", "years", "years"),
            new UnitNames("year", "year", "year", "year"),
            null);

        private static readonly UnitGroup days = new UnitGroup(
            new UnitNames("days", "days"),
            new UnitNames(null, null),
            new UnitNames("days", "days", "days", "days"),
            new UnitNames("day", "day", "day", "day"),
            null);

        private static readonly UnitGroup hours = new UnitGroup(
            new UnitNames("hours", "hours"),
            new UnitNames(null, null),
            new UnitNames("hours", "hours", "hours", "hours"),
            new UnitNames("hour", "hour", "hour", "hour"),
            null);

        private static readonly UnitGroup milliseconds = new UnitGroup(
            new UnitNames("ms", "ms"),
            new UnitNames(null, null),
            new UnitNames("milliseconds", "milliseconds", "ms", "ms"),
            new UnitNames("millisecond", "millisecond", "ms", "ms"),
            null);

        private static readonly UnitGroup microseconds = new UnitGroup(
            new UnitNames("µs", "µs"),
            new UnitNames(null, null),
            new UnitNames("microseconds", "microseconds", "µs", "µs"),
            new UnitNames("microsecond", "microsecond", "µs", "µs"),
            null);

        private static readonly UnitGroup millivolts = new UnitGroup(
            new UnitNames("mV", "mV"),
            new UnitNames(null, null),
            new UnitNames("millivolts", "millivolts", "mV", "mV"),
            new UnitNames("millivolt", "millivolt", "mV", "mV"),
            null);

        /// <summary>
        /// altitude and shortDistance carry identical names: feet with "ft" in the first slot and
        /// meters with "m" in the second, for both plural and singular.
        /// </summary>
        private static readonly UnitGroup altitude = new UnitGroup(
            new UnitNames("ft", "m"),
            new UnitNames(null, null),
            new UnitNames("feet", "meters", "ft", "m"),
            new UnitNames("foot", "meter", "ft", "m"),
            null);

        private static readonly UnitGroup magneticField = new UnitGroup(
            new UnitNames("mT", "mT"),
            new UnitNames(null, null),
            new UnitNames("milliteslas", "milliteslas", "mT", "mT"),
            new UnitNames("millitesla", "millitesla", "mT", "mT"),
            null);

        private static readonly UnitGroup massPerRev = new UnitGroup(
            new UnitNames("kg/rev", "kg/rev"),
            new UnitNames(null, null),
            new UnitNames("kilograms/rev", "kilograms/rev", "kg/rev", "kg/rev"),
            new UnitNames("kilogram/rev", "kilogram/rev", "kg/rev", "kg/rev"),
            null);

        /// <summary>
        /// Written as lower-case "cc/stroke" in the first slot and "cm³/stroke" in the second,
        /// whereas cubicCentimeters writes "CC" in capitals.
        /// </summary>
        private static readonly UnitGroup volumePerStroke = new UnitGroup(
            new UnitNames("cc/stroke", "cm³/stroke"),
            new UnitNames(null, null),
            new UnitNames("cubic centimeters/stroke", "cubic centimeters/stroke", "cc/stroke", "cm³/stroke"),
            new UnitNames("cubic centimeter/stroke", "cubic centimeter/stroke", "cc/stroke", "cm³/stroke"),
            null);

        private static readonly UnitGroup largePressure = new UnitGroup(
            new UnitNames("psi", "bar"),
            new UnitNames(null, null),
            new UnitNames("psi", "bar", "psi", "bar"),
            new UnitNames("psi", "bar", "psi", "bar"),
            null);

        /// <summary>
        /// largePressureRate and smallPressureRate share every name, and their singular forms
        /// repeat the plural "psi/second" and "kPa/second".
        /// </summary>
        private static readonly UnitGroup largePressureRate = new UnitGroup(
            new UnitNames("psi/s", "kPa/s"),
            new UnitNames(null, null),
            new UnitNames("psi/second", "kPa/second", "psi/s", "kPa/s"),
            new UnitNames("psi/second", "kPa/second", "psi/s", "kPa/s"),
            null);

        private static readonly UnitGroup frequencykHz = new UnitGroup(
            new UnitNames("kHz", "kHz"),
            new UnitNames(null, null),
            new UnitNames("kHz", "kHz", "kHz", "kHz"),
            new UnitNames("kHz", "kHz", "kHz", "kHz"),
            null);

        private static readonly UnitGroup energykWh = new UnitGroup(
            new UnitNames("kWh", "kWh"),
            new UnitNames(null, null),
            new UnitNames("kilowatt hour", "kilowatt hour", "kWh", "kWh"),
            new UnitNames("kilowatt hour", "kilowatt hour", "kWh", "kWh"),
            null);

        /// <summary>
        /// Has no spelled-out name: all four UnitNames hold "kJ", unlike energykWh, whose full
        /// names read "kilowatt hour".
        /// </summary>
        private static readonly UnitGroup energykJ = new UnitGroup(
            new UnitNames("kJ", "kJ"),
            new UnitNames(null, null),
            new UnitNames("kJ", "kJ", "kJ", "kJ"),
            new UnitNames("kJ", "kJ", "kJ", "kJ"),
            null);

        /// <summary>
        /// Tied to UnitSystem.English with no metric twin among these fields; smallFluidVolume and
        /// normalAirflow are the other two such English-only groups.
        /// </summary>
        private static readonly UnitGroup volumetricFlowRate = new UnitGroup(
            new UnitNames("cfm", "L/hr"),
            new UnitNames(null, null),
            new UnitNames("cubic feet/min.", "liter/hour", "cfm", "L/hr"),
            new UnitNames("cubic foot/min.", "liter/hour", "cfm", "L/hr"),
            UnitSystem.English);

        /// <summary>
        /// Pairs pints with cubic centimeters rather than liters, so it differs from
        /// fluidVolumeEnglish only in the second-slot unit.
        /// </summary>
        private static readonly UnitGroup smallFluidVolume = new UnitGroup(
            new UnitNames("pints", "cm³"),
            new UnitNames("pint", "cubic centimeter"),
            new UnitNames("pints", "cubic centimeters", "pt", "cm³"),
            new UnitNames("pint", "cubic centimeter", "pt", "cm³"),
            UnitSystem.English);

        /// <summary>
        /// The first UnitNames abbreviates the first slot as "cu.in/hr", while the short forms in
        /// the third and fourth arguments use "in³/h".
        /// </summary>
        private static readonly UnitGroup normalAirflow = new UnitGroup(
            new UnitNames("cu.in/hr", "cm³/hr"),
            new UnitNames(null, null),
            new UnitNames("cubic inches/hour", "cubic centimeters/hour", "in³/h", "cm³/hr"),
            new UnitNames("cubic inch/hour", "cubic centimeter/hour", "in³/h", "cm³/hr"),
            UnitSystem.English);

        private static readonly UnitGroup irradiance = new UnitGroup(
            new UnitNames("W/m²", "W/m²"),
            new UnitNames(null, null),
            new UnitNames("W/m²", "W/m²", "W/m²", "W/m²"),
            new UnitNames("W/m²", "W/m²", "W/m²", "W/m²"),
            null);

        private static readonly UnitGroup ampHours = new UnitGroup(
            new UnitNames("Ah", "Ah"),
            new UnitNames(null, null),
            new UnitNames("Ah", "Ah", "Ah", "Ah"),
            new UnitNames("Ah", "Ah", "Ah", "Ah"),
            null);

        private static readonly UnitGroup shortDistance = new UnitGroup(
            new UnitNames("ft", "m"),
            new UnitNames(null, null),
            new UnitNames("feet", "meters", "ft", "m"),
            new UnitNames("foot", "meter", "ft", "m"),
            null);

        /// <summary>
        /// decibels and decibelHertz use the symbol for full and short names alike, with no
        /// spelled-out words.
        /// </summary>
        private static readonly UnitGroup decibels = new UnitGroup(
            new UnitNames("dB", "dB"),
            new UnitNames(null, null),
            new UnitNames("dB", "dB", "dB", "dB"),
            new UnitNames("dB", "dB", "dB", "dB"),
            null);

        private static readonly UnitGroup decibelHertz = new UnitGroup(
            new UnitNames("dBHz", "dBHz"),
            new UnitNames(null, null),
            new UnitNames("dBHz", "dBHz", "dBHz", "dBHz"),
            new UnitNames("dBHz", "dBHz", "dBHz", "dBHz"),
            null);

        private static readonly UnitGroup pixels = new UnitGroup(
            new UnitNames("px", "px"),
            new UnitNames(null, null),
            new UnitNames("pixels", "pixels", "px", "px"),
            new UnitNames("pixel", "pixel", "px", "px"),
            null);

        private static readonly UnitGroup revsPerSecondSquared = new UnitGroup(
            new UnitNames("revs/minute/s", "revs/minute/s"),
            new UnitNames(null, null),
            new UnitNames("revs/minute/second", "revs/minute/second", "revs/minute/s", "revs/minute/s"),
            new UnitNames("rev/minute/second", "rev/minute/second", "revs/minute/s", "revs/minute/s"),
            null);

        /// <summary>
        /// Names rpm per speed, as the rpmPerSpeed pair does, but it has no system and spells the
        /// speeds "mile/hr" and "km/hr" instead of "mph" and "kmh".
        /// </summary>
        private static readonly UnitGroup speedPerRpm = new UnitGroup(
            new UnitNames("rpm/(mile/hr)", "rpm/(km/hr)"),
            new UnitNames(null, null),
            new UnitNames("rpm/(mile/hr)", "rpm/(km/hr)", "rpm/(mile/hr)", "rpm/(km/hr)"),
            new UnitNames("rpm/(mile/hr)", "rpm/(km/hr)", "rpm/(mile/hr)", "rpm/(km/hr)"),
            null);

        /// <summary>
        /// The English and metric energy economy groups are mirror images: each lists its own
        /// system's unit first.
        /// </summary>
        private static readonly UnitGroup energyEconomyEnglish = new UnitGroup(
            new UnitNames("ft per KWh", "km per KWh"),
            new UnitNames(null, null),
            new UnitNames("feet per kilowatt hour", "kilometers per kilowatt hour", "ft/kWh", "km/kWh"),
            new UnitNames("foot per kilowatt hour", "kilometer per kilowatt hour", "ft/kWh", "km/kWh"),
            UnitSystem.English);

        private static readonly UnitGroup energyEconomyMetric = new UnitGroup(
            new UnitNames("km per KWh", "ft per KWh"),
            new UnitNames(null, null),
            new UnitNames("kilometers per kilowatt hour", "feet per kilowatt hour", "km/kWh", "ft/kWh"),
            new UnitNames("kilometer per kilowatt hour", "foot per kilowatt hour", "km/kWh", "ft/kWh"),
            UnitSystem.Metric);

        private static readonly UnitGroup magneticFluxMicroWebers = new UnitGroup(
            new UnitNames("uWb", "uWb"),
            new UnitNames(null, null),
            new UnitNames("micro-Webers", "micro-Webers", "uWb", "uWb"),
            new UnitNames("micro-Weber", "micro-Weber", "uWb", "uWb"),
            null);

        private static readonly UnitGroup massPerCp = new UnitGroup(
            new UnitNames(null, null),
            new UnitNames(null, null),
            new UnitNames(null, null),
            new UnitNames(null, null),
            null);

        private static readonly UnitGroup massPerStroke = new UnitGroup(
            new UnitNames("kg/stroke", "kg/stroke"),
            new UnitNames(null, null),
            new UnitNames("kilograms/stroke", "kilograms/stroke", "kg/stroke", "kg/stroke"),
            new UnitNames("kilogram/stroke", "kilogram/stroke", "kg/stroke", "kg/stroke"),
            null);

        private static readonly UnitGroup positiveKineticEnergy = new UnitGroup(
            new UnitNames(null, null),
            new UnitNames(null, null),
            new UnitNames(null, null),
            new UnitNames(null, null),
            null);

        /// <summary>
        /// The superscript "²" appears in every form, full and short.
        /// </summary>
        private static readonly UnitGroup metersPerSecondSquared = new UnitGroup(
            new UnitNames("m/s²", "m/s²"),
            new UnitNames(null, null),
            new UnitNames("meters/second²", "meters/second²", "m/s²", "m/s²"),
            new UnitNames("meter/second²", "meter/second²", "m/s²", "m/s²"),
            null);

        private static readonly UnitGroup smallPressureRate = new UnitGroup(
            new UnitNames("psi/s", "kPa/s"),
            new UnitNames(null, null),
            new UnitNames("psi/second", "kPa/second", "psi/s", "kPa/s"),
            new UnitNames("psi/second", "kPa/second", "psi/s", "kPa/s"),
            null);

        private static readonly UnitGroup months = new UnitGroup(
            new UnitNames("months", "months"),
            new UnitNames(null, null),
            new UnitNames("months", "months", "months", "months"),
            new UnitNames("month", "month", "month", "month"),
            null);

        /// <summary>
        /// Here the singular forms repeat the plural "fahrenheit/second" and "celsius/second"; this
        /// English group lists Fahrenheit first, and its metric twin lists Celsius first.
        /// </summary>
        private static readonly UnitGroup temperatureRateEnglish = new UnitGroup(
            new UnitNames("F/s", "C/s"),
            new UnitNames(null, null),
            new UnitNames("fahrenheit/second", "celsius/second", "F/s", "C/s"),
            new UnitNames("fahrenheit/second", "celsius/second", "F/s", "C/s"),
            UnitSystem.English);

        private static readonly UnitGroup temperatureRateMetric = new UnitGroup(
            new UnitNames("C/s", "F/s"),
            new UnitNames(null, null),
            new UnitNames("celsius/second", "fahrenheit/second", "C/s", "F/s"),
            new UnitNames("celsius/second", "fahrenheit/second", "C/s", "F/s"),
            UnitSystem.Metric);

        private static readonly UnitGroup voltsPerSecond = new UnitGroup(
            new UnitNames("V/s", "V/s"),
            new UnitNames(null, null),
            new UnitNames("volts/second", "volts/second", "V/s", "V/s"),
            new UnitNames("volt/second", "volt/second", "V/s", "V/s"),
            null);

        /// <summary>
        /// The plural full name is "picofarad", the same as the singular, here and in
        /// capacitanceuF.
        /// </summary>
        private static readonly UnitGroup capacitancepF = new UnitGroup(
            new UnitNames("pF", "pF"),
            new UnitNames(null, null),
            new UnitNames("picofarad", "picofarad", "pF", "pF"),
            new UnitNames("picofarad", "picofarad", "pF", "pF"),
            null);

        private static readonly UnitGroup capacitanceuF = new UnitGroup(
            new UnitNames("uF", "uF"),
            new UnitNames(null, null),
            new UnitNames("microfarad", "microfarad", "uF", "uF"),
            new UnitNames("microfarad", "microfarad", "uF", "uF"),
            null);

        /// <summary>
        /// Spells the unit out as "revolutions/minute", as the rpmPerSpeed groups do, whereas
        /// revsPerSecondSquared uses "revs/minute".
        /// </summary>
        private static readonly UnitGroup rpmRate = new UnitGroup(
            new UnitNames("rpm/s", "rpm/s"),
            new UnitNames(null, null),
            new UnitNames("revolutions/minute/second", "revolutions/minute/second", "rpm/s", "rpm/s"),
            new UnitNames("revolution/minute/second", "revolution/minute/second", "rpm/s", "rpm/s"),
            null);

        /// <summary>
        /// The metric group of this pair puts "rpm/kmh" in the first slot of every UnitNames; its
        /// English twin follows with "rpm/mph" first.
        /// </summary>
        private static readonly UnitGroup rpmPerSpeedMetric = new UnitGroup(
            new UnitNames("rpm/kmh", "rpm/mph"),
            new UnitNames(null, null),
            new UnitNames("revolutions/minute/kmh", "revolutions/minute/mph", "rpm/kmh", "rpm/mph"),
            new UnitNames("revolution/minute/kmh", "revolution/minute/mph", "rpm/kmh", "rpm/mph"),
            UnitSystem.Metric);
        
        private static readonly UnitGroup rpmPerSpeedEnglish = new UnitGroup(
            new UnitNames("rpm/mph", "rpm/kmh"),
            new UnitNames(null, null),
            new UnitNames("revolutions/minute/mph", "revolutions/minute/kmh", "rpm/mph", "rpm/kmh"),
            new UnitNames("revolution/minute/mph", "revolution/minute/kmh", "rpm/mph", "rpm/kmh"),
            UnitSystem.English);

        /// <summary>
        /// The short display forms carry the cubic mark, as the full and abbreviated forms do.
        /// </summary>
        private static readonly UnitGroup densityMetric = new UnitGroup(
            new UnitNames("kg/m³", "lbs/ft³"),
            new UnitNames(null, null),
            new UnitNames("kg/m³", "lbs/ft³", "kg/m³", "lbs/ft³"),
            new UnitNames("kg/m³", "lbs/ft³", "kg/m³", "lbs/ft³"),
            UnitSystem.Metric);

        /// <summary>
        /// The twin of densityMetric with the slots swapped, so "lbs/ft³" comes first.
        /// </summary>
        private static readonly UnitGroup densityEnglish = new UnitGroup(
            new UnitNames("lbs/ft³", "kg/m³"),
            new UnitNames(null, null),
            new UnitNames("lbs/ft³", "kg/m³", "lbs/ft³", "kg/m³"),
            new UnitNames("lbs/ft³", "kg/m³", "lbs/ft³", "kg/m³"),
            UnitSystem.English);

        /// <summary>
        /// The first UnitNames writes CO2 with a plain "2" ("g/CO2-km"), while the others use the
        /// subscript "₂". The singular full names put a space before the slash ("grams CO₂
        /// /kilometer"), which the plural ones lack.
        /// </summary>
        private static readonly UnitGroup co2RateMetric = new UnitGroup(
            new UnitNames("g/CO2-km", "g/CO2-miles"),
            new UnitNames(null, null),
            new UnitNames("grams CO₂/kilometer", "grams CO₂/mile", "g CO₂ /km", "g CO₂ /mi"),
            new UnitNames("grams CO₂ /kilometer", "grams CO₂ /mile", "g CO₂ /km", "g CO₂ /mi"),
            UnitSystem.Metric);

        private static readonly UnitGroup co2RateEnglish = new UnitGroup(
            new UnitNames("g/CO2-miles", "g/CO2-km"),
            new UnitNames(null, null),
            new UnitNames("grams CO₂/mile", "grams CO₂/kilometer", "g CO₂ /mi", "g CO₂ /km"),
            new UnitNames("grams CO₂ /mile", "grams CO₂ /kilometer", "g CO₂ /mi", "g CO₂ /km"),
            UnitSystem.English);

        /// <summary>
        /// massflow and largeMassflow hold the same names in every slot and have no system, just as
        /// boost and largePressure do.
        /// </summary>
        private static readonly UnitGroup massflow = new UnitGroup(
            new UnitNames("mgs/str", "mgs/str"),
            new UnitNames(null, null),
            new UnitNames("milligram/stroke", "milligram/stroke", "mgs/str", "mgs/str"),
            new UnitNames("milligram/stroke", "milligram/stroke", "mgs/str", "mgs/str"),
            null);

        private static readonly UnitGroup largeMassflow = new UnitGroup(
            new UnitNames("mgs/str", "mgs/str"),
            new UnitNames(null, null),
            new UnitNames("milligram/stroke", "milligram/stroke", "mgs/str", "mgs/str"),
            new UnitNames("milligram/stroke", "milligram/stroke", "mgs/str", "mgs/str"),
            null);

        private static readonly UnitGroup gramsPerGram = new UnitGroup(
            new UnitNames("g/g", "g/g"),
            new UnitNames(null, null),
            new UnitNames("g/g", "g/g", "g/g", "g/g"),
            new UnitNames("g/g", "g/g", "g/g", "g/g"),
            null);

        private static readonly UnitGroup joulesSquaredPerSecond = new UnitGroup(
            new UnitNames("J²/s", "J²/s"),
            new UnitNames(null, null),
            new UnitNames("J²/s", "J²/s", "J²/s", "J²/s"),
            new UnitNames("J²/s", "J²/s", "J²/s", "J²/s"),
            null);

        /// <summary>
        /// The plural and singular slots hold "coulombs" and "coulomb" in the same order as the
        /// other groups.
        /// </summary>
        private static readonly UnitGroup coulombs = new UnitGroup(
            new UnitNames("C", "C"),
            new UnitNames(null, null),
            new UnitNames("coulombs", "coulombs", "C", "C"),
            new UnitNames("coulomb", "coulomb", "C", "C"),
            null);

        /// <summary>
        /// The degree sign stays in the full names too ("°/second"), as it does in timingAngle.
        /// </summary>
        private static readonly UnitGroup degreesPerSecond = new UnitGroup(
            new UnitNames("°/s", "°/s"),
            new UnitNames(null, null),
            new UnitNames("°/second", "°/second", "°/s", "°/s"),
            new UnitNames("°/second", "°/second", "°/s", "°/s"),
            null);

        /// <summary>
        /// Not tied to a system although its slots differ, psi against kPa per minute, as in
        /// largePressureRate.
        /// </summary>
        private static readonly UnitGroup pressurePerMinute = new UnitGroup(
            new UnitNames("psi/min", "kPa/min"),
            new UnitNames(null, null),
            new UnitNames("psi/minute", "kPa/minute", "psi/min", "kPa/min"),
            new UnitNames("psi/minute", "kPa/minute", "psi/min", "kPa/min"),
            null);

        /// <summary>
        /// The range "(0 to 9)" is part of every name, short forms included ("mon (0 to 9)"); only
        /// the first UnitNames capitalises "Months".
        /// </summary>
        private static readonly UnitGroup monthsZeroToNine = new UnitGroup(
            new UnitNames("Months (0 to 9)", "Months (0 to 9)"),
            new UnitNames(null, null),
            new UnitNames("months (0 to 9)", "months (0 to 9)", "mon (0 to 9)", "mon (0 to 9)"),
            new UnitNames("month (0 to 9)", "month (0 to 9)", "mon (0 to 9)", "mon (0 to 9)"),
            null);

        /// <summary>
        /// The English group lists "°F" first and temperatureMetric lists "°C" first; all four
        /// slots of each UnitNames hold just the symbol, with no spelled-out names.
        /// </summary>
        private static readonly UnitGroup temperatureEnglish = new UnitGroup(
            new UnitNames("°F", "°C"),
            new UnitNames(null, null),
            new UnitNames("°F", "°C", "°F", "°C"),
            new UnitNames("°F", "°C", "°F", "°C"),
            UnitSystem.English);

        private static readonly UnitGroup temperatureMetric = new UnitGroup(
            new UnitNames("°C", "°F"),
            new UnitNames(null, null),
            new UnitNames("°C", "°F", "°C", "°F"),
            new UnitNames("°C", "°F", "°C", "°F"),
            UnitSystem.Metric);

        private static readonly UnitGroup frequencyMHz = new UnitGroup(
            new UnitNames("MHz", "MHz"),
            new UnitNames(null, null),
            new UnitNames("MHz", "MHz", "MHz", "MHz"),
            new UnitNames("MHz", "MHz", "MHz", "MHz"),
            null);

        /// <summary>
        /// Unlike the groups above, it is neither readonly nor initialised, so it stays null until
        /// code in this class assigns it.
        /// </summary>
        private static UnitGroup _otherGroup;
    }
}
