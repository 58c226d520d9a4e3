using WelmeBex.OBD2.Parameters.Parser.Tokens;
using WelmeBex.OBD2.Parameters.Parser;
using System.Collections;
using WelmeBex.Core;

namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// Wraps a mathematical expression and provides a means for evaluating it
/// </summary>
public class OBDFormula
{
    #region Fields

    /// <summary>
    /// The expression held as tokens in reverse Polish order, ready for evaluation.
    /// </summary>
    private readonly Stack<Token> rpnStack;
    private readonly string equation;
    /// <summary>
    /// PIDs whose values must be present before the formula can be evaluated.
    /// </summary>
    private readonly PID[] dependentPIDs;
    private readonly bool requiresVehicleData;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the original equation provided in the constructor
    /// </summary>
    public string Equation => this.equation;

    /// <summary>
    /// Gets PIDs this formula depends on
    /// </summary>
    internal PID[] DependentPIDs => this.dependentPIDs;

    /// <summary>
    /// True when evaluation needs live vehicle readings, not only constants.
    /// </summary>
    internal bool RequiresVehicleData => this.requiresVehicleData;

    #endregion
}
