/*
 * A ScanToolBase that keeps a vehicle speed scale factor. The factor starts at 1 and only accepts
 * values from 0.5 to 1.5.
 */
using WelmeBex.OBD2.Logging;
using System;

namespace WelmeBex.OBD2
{
    public class ScanToolPIDCalibration : ScanToolBase
    {
        #region Constructors

        /// <summary>
        /// Speeds start unscaled.
        /// </summary>
        internal ScanToolPIDCalibration(ScanTool scanTool) : base(scanTool)
        {
            _vehicleSpeedScaleFactor = 1;
        }

        #endregion

        #region Public Methods

        public double VehicleSpeedScaleFactor
        {
            get
            {
                return _vehicleSpeedScaleFactor;
            }
            set
            {
                // Out-of-range values are dropped without an exception: setting 2.0 or 0.4 keeps
                // the old factor. Both bounds are included, so 0.5 and 1.5 are accepted.
                if ((value < .5) || (value > 1.5))
                {
                    return;
                }
                _vehicleSpeedScaleFactor = value;
            }
        }
        private double _vehicleSpeedScaleFactor;

        #endregion

        #region Operators

        #endregion

        #region Delegate Definitions

        #endregion

        #region Delegate Implementations

        #endregion
    }
}
