/*
 * Binds concrete converter classes to specific SAE PIDs. Each internal class overrides one or two
 * abstract PID properties of a base converter, so the subclass alone fixes which SAEPIDs entries
 * that base converter works with. The groups cover engine temperatures and load, catalyst
 * temperatures per bank and sensor, short- and long-term fuel trims, narrow-range oxygen sensors 1
 * to 8, secondary oxygen sensor trims and wide-range lambda sensors 1 to 8. Every getter returns a
 * SAEPIDs member on each read and keeps no state; the only shared state is the two static scale
 * factors on OxygenSensorLambdaConverter.
 */
namespace WelmeBex.OBD2
{
	/// <summary>
	/// The temperature handling comes from TemperatureConverter; this class only chooses the
	/// coolant PID it applies to.
	/// </summary>
	internal class EngineCoolantTempConverter : TemperatureConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.EngineCoolantTemperature;
			}
		}
	}

	/// <summary>
	/// Shares TemperatureConverter with the coolant converter and differs from it only in the PID
	/// returned.
	/// </summary>
	internal class EngineOilTemperatureConverter : TemperatureConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.EngineOilTemperature;
			}
		}
	}

	/// <summary>
	/// Percentage handling comes from PercentageConverter; the PID property is the one thing this
	/// subclass chooses.
	/// </summary>
	internal class EngineLoadConverter : PercentageConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.CalculatedEngineLoad;
			}
		}
	}

	/// <summary>
	/// The four catalyst converters share CatalystTempConverter and differ only in the bank and
	/// sensor of the PID they return.
	/// </summary>
	internal class CatalystTemperatureBank1Sensor1Converter : CatalystTempConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.CatalystTemperatureBank1Sensor1;
			}
		}
	}

	internal class CatalystTemperatureBank1Sensor2Converter : CatalystTempConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.CatalystTemperatureBank1Sensor2;
			}
		}
	}

	internal class CatalystTemperatureBank2Sensor1Converter : CatalystTempConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.CatalystTemperatureBank2Sensor1;
			}
		}
	}

	internal class CatalystTemperatureBank2Sensor2Converter : CatalystTempConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.CatalystTemperatureBank2Sensor2;
			}
		}
	}

	/// <summary>
	/// Fuel trim converters override two PID properties, and each returns the same bank's entry
	/// from both, so whatever FuelPercentageTrimConverter reads through PID2 is the same PID as
	/// through PID.
	/// </summary>
	internal class ShortTermFuelTrimBank1Converter : FuelPercentageTrimConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.ShortTermFuelTrimBank1;
			}
		}

		protected override PID PID2
		{
			get 
			{
                return SAEPIDs.ShortTermFuelTrimBank1;
			}
		}
	}

	/// <summary>
	/// Bank 2 counterpart of the bank 1 short-term trim converter, with the same single PID behind
	/// both properties.
	/// </summary>
	internal class ShortTermFuelTrimBank2Converter : FuelPercentageTrimConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.ShortTermFuelTrimBank2;
			}
		}

		protected override PID PID2
		{
			get 
			{
                return SAEPIDs.ShortTermFuelTrimBank2;
			}
		}
	}

	/// <summary>
	/// Long-term trim converters follow the same pattern as the short-term ones, one class per
	/// bank.
	/// </summary>
	internal class LongTermFuelTrimBank1Converter : FuelPercentageTrimConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.LongTermFuelTrimBank1;
			}
		}

		protected override PID PID2
		{
			get 
			{
                return SAEPIDs.LongTermFuelTrimBank1;
			}
		}
	}

	internal class LongTermFuelTrimBank2Converter : FuelPercentageTrimConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.LongTermFuelTrimBank2;
			}
		}

		protected override PID PID2
		{
			get 
			{
                return SAEPIDs.LongTermFuelTrimBank2;
			}
		}
	}

	/// <summary>
	/// OxygenSensorConverter takes two PIDs per sensor: the sensor's voltage through PIDVolts and
	/// its short-term fuel trim through PIDTrim; sensor numbers 1 to 8 each get their own class.
	/// </summary>
	internal class OxygenSensor1DataConverter : OxygenSensorConverter
	{
		protected override PID PIDVolts 
		{
			get 
			{
                return SAEPIDs.OxygenSensor1Voltage;
			}
		}

		protected override PID PIDTrim 
		{
			get 
			{
                return SAEPIDs.OxygenSensor1ShortTermFuelTrim;
			}
		}
	}

	internal class OxygenSensor2DataConverter : OxygenSensorConverter
	{
		protected override PID PIDVolts 
		{
			get 
			{
                return SAEPIDs.OxygenSensor2Voltage;
			}
		}

		protected override PID PIDTrim 
		{
			get 
			{
                return SAEPIDs.OxygenSensor2ShortTermFuelTrim;
			}
		}
	}

	internal class OxygenSensor3DataConverter : OxygenSensorConverter
	{
		protected override PID PIDVolts 
		{
			get 
			{
                return SAEPIDs.OxygenSensor3Voltage;
			}
		}

		protected override PID PIDTrim 
		{
			get 
			{
                return SAEPIDs.OxygenSensor3ShortTermFuelTrim;
			}
		}
	}

	internal class OxygenSensor4DataConverter : OxygenSensorConverter
	{
		protected override PID PIDVolts 
		{
			get 
			{
                return SAEPIDs.OxygenSensor4Voltage;
			}
		}

		protected override PID PIDTrim 
		{
			get 
			{
                return SAEPIDs.OxygenSensor4ShortTermFuelTrim;
			}
		}
	}

	/// <summary>
	/// Sensors 5 to 8 repeat the pattern of sensors 1 to 4 with their own SAEPIDs entries.
	/// </summary>
	internal class OxygenSensor5DataConverter : OxygenSensorConverter
	{
		protected override PID PIDVolts 
		{
			get 
			{
                return SAEPIDs.OxygenSensor5Voltage;
			}
		}

		protected override PID PIDTrim 
		{
			get 
			{
                return SAEPIDs.OxygenSensor5ShortTermFuelTrim;
			}
		}
	}

	internal class OxygenSensor6DataConverter : OxygenSensorConverter
	{
		protected override PID PIDVolts 
		{
			get 
			{
                return SAEPIDs.OxygenSensor6Voltage;
			}
		}

		protected override PID PIDTrim 
		{
			get 
			{
                return SAEPIDs.OxygenSensor6ShortTermFuelTrim;
			}
		}
	}

	internal class OxygenSensor7DataConverter : OxygenSensorConverter
	{
		protected override PID PIDVolts 
		{
			get 
			{
                return SAEPIDs.OxygenSensor7Voltage;
			}
		}

		protected override PID PIDTrim 
		{
			get 
			{
                return SAEPIDs.OxygenSensor7ShortTermFuelTrim;
			}
		}
	}

	internal class OxygenSensor8DataConverter : OxygenSensorConverter
	{
		protected override PID PIDVolts 
		{
			get 
			{
                return SAEPIDs.OxygenSensor8Voltage;
			}
		}

		protected override PID PIDTrim 
		{
			get 
			{
                return SAEPIDs.OxygenSensor8ShortTermFuelTrim;
			}
		}
	}

	/// <summary>
	/// Secondary oxygen sensor trim converters cover bank 1 with bank 3, and bank 2 with bank 4, in
	/// a single PID; as with fuel trim, PID and PID2 name the same entry.
	/// </summary>
	internal class ShortTermSecondaryOxygenSensorTrimBank1Bank3Converter : SecondaryOxygenSensorConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.ShortTermSecondaryOxygenSensorTrimBank1Bank3;
			}
		}

		protected override PID PID2
		{
			get 
			{
                return SAEPIDs.ShortTermSecondaryOxygenSensorTrimBank1Bank3;
			}
		}
	}

	internal class LongTermSecondaryOxygenSensorTrimBank1Bank3Converter : SecondaryOxygenSensorConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.LongTermSecondaryOxygenSensorTrimBank1Bank3;
			}
		}

		protected override PID PID2
		{
			get 
			{
                return SAEPIDs.LongTermSecondaryOxygenSensorTrimBank1Bank3;
			}
		}
	}

	internal class ShortTermSecondaryOxygenSensorTrimBank2Bank4Converter : SecondaryOxygenSensorConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.ShortTermSecondaryOxygenSensorTrimBank2Bank4;
			}
		}

		protected override PID PID2
		{
			get 
			{
                return SAEPIDs.ShortTermSecondaryOxygenSensorTrimBank2Bank4;
			}
		}
	}

	/// <summary>
	/// Long-term counterpart for banks 2 and 4; it also returns one PID from both properties.
	/// </summary>
	internal class LongTermSecondaryOxygenSensorTrimBank2Bank4Converter : SecondaryOxygenSensorConverter
	{
		protected override PID PID 
		{
			get 
			{
                return SAEPIDs.LongTermSecondaryOxygenSensorTrimBank2Bank4;
			}
		}

		protected override PID PID2
		{
			get 
			{
                return SAEPIDs.LongTermSecondaryOxygenSensorTrimBank2Bank4;
			}
		}
	}

	/// <summary>
	/// Base for the wide-range sensors: each subclass supplies a lambda PID and a voltage PID, and
	/// this class derives from BaseConverter rather than from OxygenSensorConverter.
	/// </summary>
	internal abstract class OxygenSensorLambdaConverter : BaseConverter
	{
		/// <summary>
		/// Static, so one value is shared by all eight wide-range converters; as a field with no
		/// initializer it holds 0 until some code assigns it.
		/// </summary>
		internal static double VoltageScaleFactor;
		/// <summary>
		/// Shared, and 0 by default, in the same way as VoltageScaleFactor.
		/// </summary>
		internal static double LambdaScaleFactor;

		/// <summary>
		/// Abstract, so each sensor subclass must name its lambda PID; the value is fetched on each
		/// read and nothing is cached here.
		/// </summary>
		protected abstract PID PIDLambda { get; }
		protected abstract PID PIDVoltage {get; }
	}

	/// <summary>
	/// Sensor 1 takes its lambda and its voltage from two PIDs of the same sensor number, and the
	/// classes after it repeat this for each sensor up to 8.
	/// </summary>
	internal class OxygenSensor1DataWideRangeConverter : OxygenSensorLambdaConverter
	{
		protected override PID PIDLambda 
		{
			get 
			{
                return SAEPIDs.OxygenSensor1Lambda1;
			}
		}

		protected override PID PIDVoltage 
		{
			get 
			{
                return SAEPIDs.OxygenSensor1Voltage4;
			}
		}
	}

	internal class OxygenSensor2DataWideRangeConverter : OxygenSensorLambdaConverter
	{
		protected override PID PIDLambda 
		{
			get 
			{
                return SAEPIDs.OxygenSensor2Lambda1;
			}
		}

		protected override PID PIDVoltage 
		{
			get 
			{
                return SAEPIDs.OxygenSensor2Voltage4;
			}
		}
	}

	internal class OxygenSensor3DataWideRangeConverter : OxygenSensorLambdaConverter
	{
		protected override PID PIDLambda 
		{
			get 
			{
                return SAEPIDs.OxygenSensor3Lambda1;
			}
		}

		protected override PID PIDVoltage 
		{
			get 
			{
                return SAEPIDs.OxygenSensor3Voltage4;
			}
		}
	}

	internal class OxygenSensor4DataWideRangeConverter : OxygenSensorLambdaConverter
	{
		protected override PID PIDLambda 
		{
			get 
			{
                return SAEPIDs.OxygenSensor4Lambda1;
			}
		}

		protected override PID PIDVoltage 
		{
			get 
			{
                return SAEPIDs.OxygenSensor4Voltage4;
			}
		}
	}

	internal class OxygenSensor5DataWideRangeConverter : OxygenSensorLambdaConverter
	{
		protected override PID PIDLambda 
		{
			get 
			{
                return SAEPIDs.OxygenSensor5Lambda1;
			}
		}

		protected override PID PIDVoltage 
		{
			get 
			{
                return SAEPIDs.OxygenSensor5Voltage4;
			}
		}
	}

	/// <summary>
	/// Sensors 6 to 8 differ only in the sensor number of both returned PIDs.
	/// </summary>
	internal class OxygenSensor6DataWideRangeConverter : OxygenSensorLambdaConverter
	{
		protected override PID PIDLambda 
		{
			get 
			{
                return SAEPIDs.OxygenSensor6Lambda1;
			}
		}

		protected override PID PIDVoltage 
		{
			get 
			{
                return SAEPIDs.OxygenSensor6Voltage4;
			}
		}
	}

	internal class OxygenSensor7DataWideRangeConverter : OxygenSensorLambdaConverter
	{
		protected override PID PIDLambda 
		{
			get 
			{
                return SAEPIDs.OxygenSensor7Lambda1;
			}
		}

		protected override PID PIDVoltage 
		{
			get 
			{
                return SAEPIDs.OxygenSensor7Voltage4;
			}
		}
	}

	/// <summary>
	/// Last of the eight wide-range converters; another sensor would need its own subclass of
	/// OxygenSensorLambdaConverter like this one.
	/// </summary>
	internal class OxygenSensor8DataWideRangeConverter : OxygenSensorLambdaConverter
	{
		protected override PID PIDLambda 
		{
			get 
			{
                return SAEPIDs.OxygenSensor8Lambda1;
			}
		}

		protected override PID PIDVoltage 
		{
			get 
			{
                return SAEPIDs.OxygenSensor8Voltage4;
			}
		}
	}
}
