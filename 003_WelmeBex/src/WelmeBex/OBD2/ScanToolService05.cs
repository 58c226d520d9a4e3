using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Converters;

namespace WelmeBex.OBD2
{
    public partial class ScanToolService05 : ScanToolBase
    {
        internal ScanToolService05(ScanTool scanTool)
            : base(scanTool)
        {
        }

        /// <summary>
        /// Reads the oxygen sensor monitoring test results (Service 05, the older protocols): for
        /// each sensor that PID 13 reports present, the tests 01 to 0A that it answers, with value,
        /// minimum and maximum one byte each, 0.005 V a bit for the voltages and 0.004 s for the
        /// times. A test without limits is a constant, its limits its value.
        /// </summary>
        public Service05Results ReadTestResults()
        {
            byte[] present = ScanTool.ReadVehicleData(new Mode01Message(0x13)).Data.SelectMany(ecuResponses => ecuResponses.Value)
                .FirstOrDefault(reply => reply.Length > 2 && reply[1] == 0x13);
            var sensors = Enumerable.Range(0, 8).Select(bit => new OxygenSensorLocation(1 << bit, $"Bank {bit / 4 + 1} Sensor {bit % 4 + 1}",
                present != null && (present[2] & (1 << bit)) != 0)).ToList();
            var results = new List<OxygenSensorTestResult>();
            bool testsComplete = true;
            foreach (OxygenSensorLocation sensor in sensors.Where(sensor => sensor.Available))
            {
                var tests = new List<TIDResultO2>();
                foreach (TID tid in Enum.GetValues<TID>().Where(tid => tid <= TID.SensorPeriod))
                {
                    byte[] reply = ScanTool.ReadVehicleData(new VehicleMessage(0x05, (byte)tid, (byte)sensor.OxygenSensorNumber)).Data
                        .SelectMany(ecuResponses => ecuResponses.Value).FirstOrDefault(reply => reply.Length >= 4 && reply[1] == (byte)tid);
                    if (reply == null)
                    {
                        testsComplete = false;
                        continue;
                    }

                    bool isTime = tid is TID.RichtoLeanSwitchTime or TID.LeantoRichSwitchTime or TID.TimeBetweenSensorTransitions or TID.SensorPeriod;
                    double bitsPerUnit = isTime ? 250 : 200;
                    tests.Add(new TIDResultO2(tid, tid.ToString(), isTime ? "s" : "V", reply[3] / bitsPerUnit, (reply.Length >= 6 ? reply[4] : reply[3]) / bitsPerUnit,
                        (reply.Length >= 6 ? reply[5] : reply[3]) / bitsPerUnit));
                }

                results.Add(new OxygenSensorTestResult(sensor, tests));
            }

            return new Service05Results(sensors.Where(sensor => sensor.Available).ToList(), results, testsComplete);
        }

        /// <summary>
        /// Service 05 reports on the conventional oxygen sensors of the older protocols: PIDs 14
        /// to 1B (bank 1 sensor 1 to bank 4 sensor 2, or bank 2 sensor 4).
        /// </summary>
        private static bool IsService05SAEPID(PID pid)
        {
            return pid.Number >= 0x14 && pid.Number <= 0x1B;
        }

        public bool IsSupported
        {
            get
            {
                var scanTool = ScanTool;

                // Service 05 counts as supported if any supported SAE PID passes
                // IsService05SAEPID.
                return scanTool.PIDs.AllSAEPIDs.Any(IsService05SAEPID);
            }
        }
    }
}
