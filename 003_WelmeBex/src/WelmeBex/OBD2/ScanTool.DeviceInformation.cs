using WelmeBex.Core;

namespace WelmeBex.OBD2
{
    public partial class ScanTool
    {
        /// <summary>
        /// Asks the connected adapter to describe itself: its model, firmware, production date and
        /// serial number; a failure when no adapter is connected or it doesn't answer.
        /// </summary>
        public Task<FailableOperationResult<DeviceInformation>> ReadDeviceInformationAsync() => Task.Run<FailableOperationResult<DeviceInformation>>(() =>
        {
            try
            {
                deviceInformation = communicator?.ReadDeviceInformation() ?? throw new InvalidOperationException("No adapter is connected.");
                return new FailableOperationResult<DeviceInformation>.Success(deviceInformation);
            }
            catch (Exception ex)
            {
                return new FailableOperationResult<DeviceInformation>.Failure(ex);
            }
        });
    }
}
