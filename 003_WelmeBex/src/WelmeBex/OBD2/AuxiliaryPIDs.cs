using WelmeBex.OBD2.Parameters;

using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// A collection of all of the auxiliary pids supported by this library.
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1214:ReadonlyFieldsMustAppearBeforeNonReadonlyFields", Justification = "This field is statically initialized.")]
	public class AuxiliaryPIDs
	{
		private static class Names
		{
			internal const string ScantoolInputVoltage          = "ScantoolInputVoltage";
		}

		/// <summary>
		/// This auxiliary pid is created by this library, it is not defined in the protocol.
		/// Created because it is a useful pid to have to query the scantool to get the input voltage as
		/// defined in the protocol.
		/// </summary>
		public readonly AuxiliaryPID ScantoolInputVoltage;					

		/// <summary>
		/// Filled lazily on the first read of All, so the uniqueness check runs once per instance.
		/// </summary>
		private AuxiliaryPID[] all;
		
		/// <summary>
		/// All of the defined standard report pids.
		/// </summary>
		public AuxiliaryPID[] All
		{
			get
			{
				if (all == null)
				{
					all = new AuxiliaryPID[]
						{
							ScantoolInputVoltage,
						};

                    // Sanity check the pids so there aren't any "conflicts"
                    var ids = all.Select(pid => pid.UniqueId);
                    // The ID count is compared with the distinct ID count; any difference means at
                    // least two pids share an ID.
                    int idCount = ids.Count();

                    var uniqueIds = ids.Distinct();
                    int uniqueIdCount = uniqueIds.Count();

                    if (idCount != uniqueIdCount)
                    {
                        int conflictCount = idCount - uniqueIdCount;
                        // It must be one of the uniqueness violation.
                        foreach (var pid in all)
                        {
                            // Each pid matches exactly one distinct ID, so this loop subtracts one
                            // per pid and leaves idCount at zero; the message counts conflicts
                            // from the counts taken before the loop instead.
                            foreach (var uniqueId in uniqueIds)
                            {
                                if (pid.UniqueId.Equals(uniqueId))
                                {
                                    idCount--;
                                }
                            }
                        }

                        // The all field is cleared before this throw, so a second read of All
                        // runs the check again.
                        all = null;
                        throw new ApplicationException("Each auxiliary pid must be unique! - Found " + conflictCount + " conflicts");
                    }
				}

				return all;
			}
		}

		/// <summary>
		/// Intentionally made "internal" so the constructor isn't public.
		/// </summary>
		internal AuxiliaryPIDs()
		{
			ScantoolInputVoltage = new AuxiliaryPID(Names.ScantoolInputVoltage, 0, UpdatePriority.MediumHigh, WelmeBex.OBD2.Units.UnitCategory.Volts, new UnitedBounds(new Bounds(0, 24)));
		}
	}
}
