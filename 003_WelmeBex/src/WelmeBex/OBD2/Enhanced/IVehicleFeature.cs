/*
 * A vehicle feature named by a single string.
 */
namespace WelmeBex.OBD2.Enhanced
{
    public interface IVehicleFeature
    {
        string Feature { get; }
    }
}
