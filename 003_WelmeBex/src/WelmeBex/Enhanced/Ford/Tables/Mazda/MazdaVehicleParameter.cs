/*
 * Links a vehicle build, a module and a parameter by their ids; with no primary key attribute,
 * nothing in the mapping keeps a triple unique.
 */
namespace WelmeBex.Enhanced.Ford.Tables.Mazda
{
    public class MazdaVehicleParameter
    {
        private int _vehicleBuildId;
        private int _parameterId;
        private int _moduleId;

        [Preserve(Conditional = true)]
        public int VehicleBuildId { get; set; }
        [Preserve(Conditional = true)]
        public int ModuleId { get; set; }
        [Preserve(Conditional = true)]
        public int ParameterId { get; set; }
    }
}
