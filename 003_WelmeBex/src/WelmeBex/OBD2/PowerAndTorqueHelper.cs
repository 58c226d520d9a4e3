/*
 * Declares an empty internal helper type that has no members.
 */
using System.Collections.Concurrent;
using WelmeBex.OBD2.Messages;
using WelmeBex.Resources;

namespace WelmeBex.OBD2
{
	internal class PowerAndTorqueHelper
	{
	}
}
