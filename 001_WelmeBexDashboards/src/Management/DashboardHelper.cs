namespace WelmeBex.Dashboards.Management
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using WelmeBex.Utilities;
    using WelmeBex.Utilities.VehicleManagement;

    /// <summary>
    /// Dashboard helper.  This class has the ability to create default dashboards for the dashboard management usage. 
    /// </summary>
    public partial class DashboardHelper
    {
        private readonly string dashboardDirectory;
        private readonly string databaseDirectory;
        private readonly IVehicleManagementBase vehicleManagement;
        private readonly ICreateDefaultDashboards defaultDashboardCreator;

        public DashboardHelper(string dashboardDirectory, string databaseDirectory, IVehicleManagementBase vehicleManagement, ICreateDefaultDashboards defaultDashboardCreator)
        {
            this.dashboardDirectory = dashboardDirectory;
            this.databaseDirectory = databaseDirectory;
            this.vehicleManagement = vehicleManagement;
            this.defaultDashboardCreator = defaultDashboardCreator;
        }

        // The members below link a vehicle's dashboard package (its default and shared dashboards,
        // kept in a .dashboards file, with a copy of each for every vehicle and its peer vehicles)
        // through another version's dashboard database (DashboardDatabase, DashboardPackageInfo,
        // PeerVehicles, the shared dashboard file of DashboardInformation), which this program has
        // nowhere, and nothing calls them. The program's own jobs stand in DashboardManager, over the
        // dashboard repository (DashboardHelper.Repository.cs): a vehicle added or made active is linked to
        // the stored dashboards, one deleted loses its links; a dashboard is shared by its id and its
        // page reads its one file. Built, these would need a package and peers for each vehicle, a
        // .dashboards file and a file per vehicle that no page reads, and their DeleteDashboard would
        // unlink every dashboard of a vehicle one of whose pages is deleted. They stay out of the
        // build as the first commit wrote them.
#if DASHBOARD_PACKAGES
        /// <summary>
        /// Configures the dashboard helper at startup. 
        /// </summary>
        public void Initialize()
        {
            // Missing defaults are created first, so the linking step below also sees those new
            // dashboards.
            List<Vehicle> vehiclesMissingDefaultDashboard = this.vehicleManagement.DashboardDatabase.GetVehiclesMissingDefaultDashboards().ToList(); 

            if (vehiclesMissingDefaultDashboard.Count > 0)
            {
                this.CreateNewDefaultDashboardsAndLinkToAllVehicles(vehiclesMissingDefaultDashboard); 
            }

            // If the dashboard folder exists and has shared dashboards, there are dashboards to either update, add or
            // delete
            if (Directory.Exists(this.dashboardDirectory) && this.getSharedDashboardsByVehicleName().Count > 0)
            {
                this.LinkExistingDashboardsToAllVehicles();
            }
        }

        /// <summary>
        /// Create new default dashboards and link them to vehicles. 
        /// <br/>
        /// This handles the case where one or more vehicles don't have any dashboards assigned.  A new default dashboard is created and
        /// assigned for dashboard + vehicle id.
        /// </summary>
        /// <param name="vehicles">Vehicles missing a default dashboard.</param>
        public void CreateNewDefaultDashboardsAndLinkToAllVehicles(IList<Vehicle> vehicles)
        {
            foreach (Vehicle vehicle in vehicles)
            {
                this.ApplyDefaultDashboardsToNewVehicle(vehicle);
            }
        }

        /// <summary>
        /// Applies the default shared dashboards (created by a custom default dashboard creator) to a new vehicle. 
        /// </summary>
        public void ApplyDefaultDashboardsToNewVehicle(Vehicle vehicle)
        {
            DashboardInformation dashboardInfo = DashboardInformation.Create(vehicle.DashboardPackageInfo);

            List<(string vehicleDashboardFileName, string sharedFileName)> namesList = this.defaultDashboardCreator.GetFileNamesOfDefaultDashboards(vehicle.DashboardPackageInfo.Name);
            string file, vehicleFile; 

            foreach ((string vehicleDashboardFileName, string sharedFileName) in namesList)
            {
                
                // Determine if dashboard already exists for the shared file name. If it does, re-use it.  Otherwise, create it
                // and add it to the shared dashboards.
                var (exists, dashboardId) = dashboardInfo.SharedDashboardFileExists(sharedFileName); 

                if (exists==false)
                {
                    file = Path.Combine(this.dashboardDirectory, sharedFileName);

                    // 16 is the length requested for a new dashboard id.
                    dashboardId = this.vehicleManagement.CreateIdentifier(16);

                    // The shared file is written only when it is new; an existing shared dashboard
                    // is reused with its id.
                    this.defaultDashboardCreator.SetupDefaultDashboard(vehicle, file, dashboardId);
                    dashboardInfo.AddSharedDashboardInformation(dashboardId, sharedFileName, vehicle.VehicleId);
                }

                vehicleFile = dashboardInfo.GetDashboardFileNameForVehicle(vehicleDashboardFileName, vehicle.VehicleId);

                var vehicleDashboard = new VehicleDashboard()
                {
                    DashboardId = dashboardId,
                    VehicleId = vehicle.VehicleId
                };

                dashboardInfo.AddVehicleDashboard(vehicleDashboard);

                // Every vehicle gets its own copy of the file, which carries the shared dashboard
                // id.
                this.defaultDashboardCreator.SetupDefaultDashboard(vehicle, vehicleFile, dashboardId);
              
                this.vehicleManagement.LinkDashboard(vehicle, dashboardId); 
            }

            // Update XML and database. 
            dashboardInfo.UpdateSharedDashboardFile();
            // The XML is saved once after the loop, then the database, so one vehicle's entries
            // are written together.
            this.vehicleManagement.DashboardDatabase.UpdateVehicleDashboardDatabase(dashboardInfo);
        }

        /// <summary>
        /// Links existing dashboards to all vehicles. 
        /// </summary>
        private void LinkExistingDashboardsToAllVehicles(bool ignoreExistingDashboardDatabaseEntries = false)
        {
            // Not used by the loop below.
            var linkedDashboards = this.vehicleManagement.DashboardDatabase.GetDashboardFileNameToIdLookupTable();
            // Stays empty because nothing is added, so the duplicate check never matches.
            List<string> allDashboardIds = new List<string>();
            bool modified;

            // Go through each vehicle and use its dashboard package info to get the shared dashboards.
            foreach (Vehicle vehicle in this.vehicleManagement.Vehicles)
            {
                modified = false;

                // Throws KeyNotFoundException when no shared dashboards exist under the vehicle's
                // package name. Each file gets a new GUID on every pass.
                List<(string, string)> dashboardNameIdCollection = this
                    .getSharedDashboardsByVehicleName()[vehicle.DashboardPackageInfo.Name]
                    .Select(x => (x, Guid.NewGuid().ToString())).ToList();

                DashboardInformation dashboardInfo = DashboardInformation.Create(vehicle.DashboardPackageInfo);

                for (int index = 0; index < dashboardNameIdCollection.Count; index++)
                {
                    (string fileName, string guid) vehicleDashboard = dashboardNameIdCollection[index];
                    var file = Path.Combine(this.dashboardDirectory, vehicleDashboard.fileName);

                    if (allDashboardIds.Contains(vehicleDashboard.guid))
                    {
                        // Avoid duplicates.  This results in a while loop to find the new ID in case that happens 
                        // very rarely, this would ensure it gets a new ID
                        do
                        {
                            vehicleDashboard.guid = Guid.NewGuid().ToString();
                        } while (allDashboardIds.Contains(vehicleDashboard.guid));
                    }

                    // This handles the case where there are no known dashboards in the .dashboards file, but the DB has an entry
                    // when a vehicle is missing a file considered to be a default dashboard (this method initializes said dashboards)
                    if (File.Exists(file) && dashboardInfo.SharedDashboardFileExists(vehicleDashboard.fileName).Item1 == false)
                    {
                        dashboardInfo.AddSharedDashboardInformation(vehicleDashboard.guid, vehicleDashboard.fileName, vehicle.VehicleId);
                        modified = true;
                    } 
                    else if (dashboardInfo.SharedDashboardFileExists(vehicleDashboard.fileName).Item1==false) 
                    {
                        // The vehicle id goes before the extension, for example "a.dashboard" with
                        // id "7" becomes "a7.dashboard". A name with no dot gives -1 and Insert
                        // throws.
                        int lastIndex = vehicleDashboard.fileName.LastIndexOf(".", StringComparison.OrdinalIgnoreCase);
                        string vehicleFileName = vehicleDashboard.fileName.Insert(lastIndex, vehicle.VehicleId);

                        dashboardInfo.AddSharedDashboardInformation(vehicleDashboard.guid, vehicleFileName, vehicle.VehicleId); 
                        modified = true; 
                    }
                }

                if (modified)
                {
                    // Vehicles that had no additions are not written.
                    dashboardInfo.SaveSharedDashboardFile();
                }
            }
        }

        /// <summary>
        /// Delete a dashboard.  This handles deleting it from disk and removing it from the database. 
        /// </summary>
        /// <param name="vehicleDashboardId">Vehicle specific dashboard id.</param>
        public virtual void DeleteDashboard(string vehicleDashboardId, string dashboardId)
        {
            var vehicleDashboards = this.vehicleManagement.DashboardDatabase.GetDashboardsById(dashboardId);

            // A single mapping means only one vehicle uses this id; its file is removed unless the
            // package is shared, and that vehicle's mapping for this id is dropped.
            if (vehicleDashboards.Length == 1)
            {
                // Only delete when the dashboard being deleted is not shared using dashboard package info.  
                if (vehicleDashboards[0].Vehicle.DashboardPackageInfo is not { IsShared: true })
                {
                    FileInfo file = new FileInfo(Path.Combine(this.dashboardDirectory, vehicleDashboards[0].FilePath));
                    file.FullName.DeleteFilesInDirectoryMatchingPattern(file.Name, 1, true);
                }

                this.vehicleManagement.DashboardDatabase.DeleteDashboardMapping(vehicleDashboards[0].Vehicle, dashboardId);
            }
            else
            {
                // With several mappings, each vehicle's file and its mapping for this id are
                // removed. With none, nothing happens.
                foreach (VehicleDashboard dashboard in vehicleDashboards)
                {
                    FileInfo file = new FileInfo(Path.Combine(this.dashboardDirectory, dashboard.FilePath));
                    file.FullName.DeleteFilesInDirectoryMatchingPattern(file.Name, 1, true);
                    this.vehicleManagement.DashboardDatabase.DeleteDashboardMapping(dashboard.Vehicle, dashboardId);
                }
            }
        }

        /// <summary>
        /// Links a dashboard with vehicle. 
        /// </summary>
        public void LinkDashboardWithVehicle(Vehicle vehicle, string dashboardId)
        {
            this.vehicleManagement.LinkDashboard(vehicle, dashboardId);
        }

        /// <summary>
        /// Deletes all dashboards for vehicle and unlinks all vehicles with the SAME dashboard package definition.
        /// </summary>
        /// <remarks>This will result in completely new default dashboards being created.</remarks>
        public void DeleteAllDashboardsForVehicle(Vehicle vehicle)
        {
            // PeerVehicles is iterated as given; whether the vehicle itself is part of it depends
            // on that list.
            foreach (Vehicle peerVehicle in vehicle.PeerVehicles)
            {
                this.vehicleManagement.DashboardDatabase.DeleteDashboardsAndAssociatedFilesByVehicle(peerVehicle);
            }
        }

        /// <summary>
        /// Deletes only dashboards for a vehicle.  The files on disk are left in place but there
        /// is nothing to link them to the specified vehicle.
        ///
        /// Peer vehicles are kept with existing dashboard information.
        /// </summary>
        public void DeleteOnlyVehicleDashboardsForVehicle(Vehicle vehicle)
        {
            // The empty id is passed as is; files on disk stay in place.
            this.vehicleManagement.DashboardDatabase.DeleteVehicleDashboardById(string.Empty, vehicle);

            // Nothing in this instance is needed to unlink due to the specific nature of this invocation.
            // all related dashboards are kept in place.
        }

        /// <summary>
        /// Removes and links all dashboards with all vehicles.  Used to duplicate dashboards to all peers.
        ///
        /// This can be used when some dashboard information is updated
        /// </summary>
        public void RemoveExistingVehicleLinksAndLinkAllDashboardsToVehicles()
        {
            // Links are cleared first so the relink that follows starts with no existing entries.
            this.vehicleManagement.DashboardDatabase.RemoveAllExistingVehicleDashboardLinks();
            this.LinkExistingDashboardsToAllVehicles(true);
        }

        public void ApplyExistingDashboardsToVehicleDeleteIfDefault(Vehicle vehicle)
        {
            var dashboards = this.vehicleManagement.DashboardDatabase.GetAllDashboardsForVehicle(vehicle.VehicleId);

            foreach (VehicleDashboard dashboard in dashboards)
            {
                this.vehicleManagement.LinkDashboard(vehicle, dashboard.DashboardId);

                // For a default package the vehicle's dashboards are removed while the loop is
                // still linking, so the link is made first.
                if (vehicle.DashboardPackageInfo.IsDefaultDashboard)
                {
                    this.DeleteOnlyVehicleDashboardsForVehicle(vehicle);
                }
            }
        }

#endif

        /// <summary>
        /// Deletes all dashboard files from disk. 
        /// </summary>
        private void deleteAllDashboardFiles()
        {
            if (Directory.Exists(this.dashboardDirectory))
            {
                var dir = new DirectoryInfo(this.dashboardDirectory);

                // Only the top folder's .dashboard files are removed; subfolders and other files
                // stay.
                var files = dir.GetFiles("*.dashboard");

                foreach (FileInfo file in files)
                {
                    file.Delete();
                }
            }
        }
    }
}
