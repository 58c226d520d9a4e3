/*
 * Key list whose members carry the OBDMID_ prefix and take the values 0 to 94 in declaration
 * order, with no gaps. Each value is therefore the member's position in the list.
 */
using System.Reflection;
using System.Resources;

using WelmeBex.Core;

namespace WelmeBex.OBD2.Properties.OBDMID
{
    [Obfuscation(Exclude = false, ApplyToMembers = false)]
    public enum ResourcesOBDMIDKeys
    {
        /// <summary>
        /// Exhaust gas monitors 0 to 15 are ordered bank-major, so value = (bank - 1) * 4 + (sensor
        /// - 1); bank 3 sensor 2 is 8 + 1 = 9.
        /// </summary>
        OBDMID_ExhaustGasMonitorBank1Sensor1 = 0,
        OBDMID_ExhaustGasMonitorBank1Sensor2 = 1,
        OBDMID_ExhaustGasMonitorBank1Sensor3 = 2,
        OBDMID_ExhaustGasMonitorBank1Sensor4 = 3,
        OBDMID_ExhaustGasMonitorBank2Sensor1 = 4,
        OBDMID_ExhaustGasMonitorBank2Sensor2 = 5,
        OBDMID_ExhaustGasMonitorBank2Sensor3 = 6,
        OBDMID_ExhaustGasMonitorBank2Sensor4 = 7,
        OBDMID_ExhaustGasMonitorBank3Sensor1 = 8,
        OBDMID_ExhaustGasMonitorBank3Sensor2 = 9,
        OBDMID_ExhaustGasMonitorBank3Sensor3 = 10,
        OBDMID_ExhaustGasMonitorBank3Sensor4 = 11,
        OBDMID_ExhaustGasMonitorBank4Sensor1 = 12,
        OBDMID_ExhaustGasMonitorBank4Sensor2 = 13,
        OBDMID_ExhaustGasMonitorBank4Sensor3 = 14,
        OBDMID_ExhaustGasMonitorBank4Sensor4 = 15,
        /// <summary>
        /// The catalyst, EGR and VVT monitors take four consecutive values each, one per bank, so
        /// bank n of the catalyst group is 15 + n.
        /// </summary>
        OBDMID_CatalystMonitorBank1 = 16,
        OBDMID_CatalystMonitorBank2 = 17,
        OBDMID_CatalystMonitorBank3 = 18,
        OBDMID_CatalystMonitorBank4 = 19,
        OBDMID_EGRMonitorBank1 = 20,
        OBDMID_EGRMonitorBank2 = 21,
        OBDMID_EGRMonitorBank3 = 22,
        OBDMID_EGRMonitorBank4 = 23,
        OBDMID_VVTMonitorBank1 = 24,
        OBDMID_VVTMonitorBank2 = 25,
        OBDMID_VVTMonitorBank3 = 26,
        OBDMID_VVTMonitorBank4 = 27,
        OBDMID_EVAPMonitor150 = 28,
        OBDMID_EVAPMonitor090 = 29,
        OBDMID_EVAPMonitor040 = 30,
        OBDMID_EVAPMonitor020 = 31,
        OBDMID_PurgeFlowMonitor = 32,
        /// <summary>
        /// Heater monitors follow the same bank-major layout starting at 33, so value = 33 + (bank
        /// - 1) * 4 + (sensor - 1); bank 4 sensor 4 gives 48.
        /// </summary>
        OBDMID_ExhaustGasHeaterMonitorBank1Sensor1 = 33,
        OBDMID_ExhaustGasHeaterMonitorBank1Sensor2 = 34,
        OBDMID_ExhaustGasHeaterMonitorBank1Sensor3 = 35,
        OBDMID_ExhaustGasHeaterMonitorBank1Sensor4 = 36,
        OBDMID_ExhaustGasHeaterMonitorBank2Sensor1 = 37,
        OBDMID_ExhaustGasHeaterMonitorBank2Sensor2 = 38,
        OBDMID_ExhaustGasHeaterMonitorBank2Sensor3 = 39,
        OBDMID_ExhaustGasHeaterMonitorBank2Sensor4 = 40,
        OBDMID_ExhaustGasHeaterMonitorBank3Sensor1 = 41,
        OBDMID_ExhaustGasHeaterMonitorBank3Sensor2 = 42,
        OBDMID_ExhaustGasHeaterMonitorBank3Sensor3 = 43,
        OBDMID_ExhaustGasHeaterMonitorBank3Sensor4 = 44,
        OBDMID_ExhaustGasHeaterMonitorBank4Sensor1 = 45,
        OBDMID_ExhaustGasHeaterMonitorBank4Sensor2 = 46,
        OBDMID_ExhaustGasHeaterMonitorBank4Sensor3 = 47,
        OBDMID_ExhaustGasHeaterMonitorBank4Sensor4 = 48,
        OBDMID_HeatedCatalystMonitorBank1 = 49,
        OBDMID_HeatedCatalystMonitorBank2 = 50,
        OBDMID_HeatedCatalystMonitorBank3 = 51,
        OBDMID_HeatedCatalystMonitorBank4 = 52,
        /// <summary>
        /// The secondary air monitors, numbered 1 to 4 by name, sit at values 53 to 56.
        /// </summary>
        OBDMID_SecondaryAirMonitor1 = 53,
        OBDMID_SecondaryAirMonitor2 = 54,
        OBDMID_SecondaryAirMonitor3 = 55,
        OBDMID_SecondaryAirMonitor4 = 56,
        OBDMID_FuelSystemMonitorBank1 = 57,
        OBDMID_FuelSystemMonitorBank2 = 58,
        OBDMID_FuelSystemMonitorBank3 = 59,
        OBDMID_FuelSystemMonitorBank4 = 60,
        /// <summary>
        /// The boost pressure, NOx adsorber and NOx catalyst groups cover only banks 1 and 2, with
        /// two values each.
        /// </summary>
        OBDMID_BoostPressureControlMonitorBank1 = 61,
        OBDMID_BoostPressureControlMonitorBank2 = 62,
        OBDMID_NOxAdsorberMonitorBank1 = 63,
        OBDMID_NOxAdsorberMonitorBank2 = 64,
        OBDMID_NOxCatalystMonitorBank1 = 65,
        OBDMID_NOxCatalystMonitorBank2 = 66,
        /// <summary>
        /// General misfire data sits at 67, just before the per-cylinder entries.
        /// </summary>
        OBDMID_MisfireMonitorGeneralData = 67,
        /// <summary>
        /// Cylinder n maps to 67 + n, giving 68 for cylinder 1 and 83 for cylinder 16.
        /// </summary>
        OBDMID_MisfireCylinder1Data = 68,
        OBDMID_MisfireCylinder2Data = 69,
        OBDMID_MisfireCylinder3Data = 70,
        OBDMID_MisfireCylinder4Data = 71,
        OBDMID_MisfireCylinder5Data = 72,
        OBDMID_MisfireCylinder6Data = 73,
        OBDMID_MisfireCylinder7Data = 74,
        OBDMID_MisfireCylinder8Data = 75,
        OBDMID_MisfireCylinder9Data = 76,
        OBDMID_MisfireCylinder10Data = 77,
        OBDMID_MisfireCylinder11Data = 78,
        OBDMID_MisfireCylinder12Data = 79,
        OBDMID_MisfireCylinder13Data = 80,
        OBDMID_MisfireCylinder14Data = 81,
        OBDMID_MisfireCylinder15Data = 82,
        OBDMID_MisfireCylinder16Data = 83,
        OBDMID_PMFilterMonitorBank1 = 84,
        OBDMID_PMFilterMonitorBank2 = 85,
        /// <summary>
        /// Sensors 5 and 6 exist only for banks 1 and 2 and are added after the main groups, so the
        /// bank-major formulas above do not reach them.
        /// </summary>
        OBDMID_ExhaustGasHeaterMonitorBank1Sensor5 = 86,
        OBDMID_ExhaustGasHeaterMonitorBank1Sensor6 = 87,
        OBDMID_ExhaustGasHeaterMonitorBank2Sensor5 = 88,
        OBDMID_ExhaustGasHeaterMonitorBank2Sensor6 = 89,
        /// <summary>
        /// The exhaust gas monitors for sensors 5 and 6 sit at 90 to 93, after the matching heater
        /// entries at 86 to 89.
        /// </summary>
        OBDMID_ExhaustGasMonitorBank1Sensor5 = 90,
        OBDMID_ExhaustGasMonitorBank1Sensor6 = 91,
        OBDMID_ExhaustGasMonitorBank2Sensor5 = 92,
        OBDMID_ExhaustGasMonitorBank2Sensor6 = 93,
        /// <summary>
        /// Last member, at 94; adding a key at the end leaves every earlier value unchanged.
        /// </summary>
        OBDMID_CrankcaseMonitor = 94,
    }
}
