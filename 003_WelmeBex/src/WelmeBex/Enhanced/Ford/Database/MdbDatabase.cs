using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Enhanced.Common.Utilities;
using SQLite;
using WelmeBex.Enhanced.Ford.Tables;

namespace WelmeBex.Enhanced.Ford.Database;

internal abstract class MdbDatabase : EnhancedDatabase
{
    static string Key { get; }

    protected MdbDatabase(string databasePath) : base(databasePath)
    {
    }

    internal override SQLiteConnection GetNewDatabaseConnection(bool async = true) => OpenConnection(Key, async);

    /// <summary>
    /// The builds of the year, their make the manufacturer's and their option the build's type,
    /// as a vehicle of the database is made from them.
    /// </summary>
    internal override List<(string Make, string Model, string Option)> GetVehicleNames(int year, string manufacturer) =>
        sqlConnection.Table<VehicleBuild>().Where(b => b.Year == year).ToList().Select(b => (manufacturer, b.Model, b.Type)).ToList();

    /// <summary>
    /// Finds the vehicle's builds once: its alias for the year, make and model is taken when there
    /// is one, then the builds of the year, model and (when given) type.
    /// </summary>
    internal List<int> ResolveVehicleBuildIds(BaseVehicle vehicle)
    {
        if (vehicle.VehicleBuildIds != null)
        {
            return vehicle.VehicleBuildIds;
        }

        int year = vehicle.Year;
        if (!vehicle.WasAliasChecked)
        {
            string make = vehicle.Make, model = vehicle.Model;
            vehicle.Alias = sqlConnection.Table<VehicleAlias>().FirstOrDefault(a => a.Year == year && a.Make == make && a.Model == model);
            vehicle.WasAliasChecked = true;
        }

        var buildModel = vehicle.Model;
        var type = vehicle.Type;
        var builds = sqlConnection.Table<VehicleBuild>().Where(b => b.Year == year && b.Model == buildModel);
        vehicle.VehicleBuildIds = (string.IsNullOrEmpty(type) ? builds : builds.Where(b => b.Type == type)).ToList().Select(b => b.Id).ToList();
        return vehicle.VehicleBuildIds;
    }

    internal List<Module> GetModules(BaseVehicle vehicle)
    {
        var buildIds = ResolveVehicleBuildIds(vehicle);
        return sqlConnection.Table<Module>().Where(m => buildIds.Contains(m.VehicleBuildId)).ToList();
    }

    /// <summary>
    /// The module's parameters in its build, with their texts and converter rows.
    /// </summary>
    internal List<(Parameter Parameter, List<Converter> Converters)> GetParameters(Module module)
    {
        int buildId = module.VehicleBuildId;
        var moduleName = module.Name;
        var parameters = sqlConnection.Table<Parameter>().Where(p => p.VehicleBuildId == buildId && p.ModuleName == moduleName).ToList();
        var result = new List<(Parameter, List<Converter>)>();
        foreach (var parameter in parameters)
        {
            int metaDataId = parameter.ParameterMetaDataId, converterId = parameter.ConverterId;
            var metaData = sqlConnection.Table<ParameterMetaData>().FirstOrDefault(m => m.Id == metaDataId);
            parameter.Name = metaData?.Name;
            parameter.Description = metaData?.Description;
            var converters = sqlConnection.Table<Converter>().Where(c => c.ConverterId == converterId).ToList();
            if (converters.Count > 0)
            {
                result.Add((parameter, converters));
            }
        }

        return result;
    }

    /// <summary>
    /// The module's trouble codes in its build, with their texts and help.
    /// </summary>
    internal List<DTC> GetDTCs(Module module)
    {
        int buildId = module.VehicleBuildId;
        var moduleName = module.Name;
        var dtcs = sqlConnection.Table<DTC>().Where(d => d.VehicleBuildId == buildId && d.ModuleName == moduleName).ToList();
        foreach (var dtc in dtcs)
        {
            int descriptionId = dtc.DescriptionId, helpTextId = dtc.HelpTextId;
            dtc.Description = sqlConnection.Table<DTCDescription>().FirstOrDefault(d => d.Id == descriptionId)?.Description;
            dtc.HelpText = sqlConnection.Table<DTCHelp>().FirstOrDefault(h => h.Id == helpTextId)?.HelpText;
        }

        return dtcs;
    }

    /// <summary>
    /// These nested types hold the fields used to build Key.
    /// </summary>
    class U
    {
        static readonly string p;

        class c
        {
            static readonly int si;
            static readonly int ct;
            static readonly int q;

            readonly byte[] b;
        }

        class I
        {
            static readonly int si;
            static readonly int ct;
            static readonly int q;

            readonly byte[] b;
        }

        class Q
        {
            static readonly int si;
            static readonly int ct;
            static readonly int q;

            readonly byte[] b;
        }
    }
}
