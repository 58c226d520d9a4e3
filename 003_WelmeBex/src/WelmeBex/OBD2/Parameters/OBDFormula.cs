using WelmeBex.OBD2.Parameters.Parser.Tokens;
using WelmeBex.OBD2.Parameters.Parser;
using System.Collections;

namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// Wraps a mathematical expression and provides a means for evaluating it
/// </summary>
public partial class OBDFormula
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

    #region Constructors

    private OBDFormula(string equation, Stack<Token> rpnStack, PID[] dependentPIDs, bool requiresVehicleData)
    {
        this.equation = equation;
        this.rpnStack = rpnStack;
        this.dependentPIDs = dependentPIDs;
        this.requiresVehicleData = requiresVehicleData;
    }

    /// <summary>
    /// Parses a user's equation, such as ((A*256)+B)/4. A malformed equation throws
    /// FormatException, whose message says what is wrong.
    /// </summary>
    public static OBDFormula Parse(string equation)
    {
        List<Token> postfix = new OBDEquationParser().Parse(equation);
        // The stack holds the first token on top, so enumerating it gives postfix order.
        var rpnStack = new Stack<Token>(Enumerable.Reverse(postfix));
        PID[] dependentPIDs = postfix.OfType<ReadPidFunctionToken>().Select(t => t.PID).Where(p => p != null).ToArray();
        return new OBDFormula(equation, rpnStack, dependentPIDs, postfix.OfType<ReadPidFunctionToken>().Any());
    }

    /// <summary>
    /// A formula of one number, such as a response's value.
    /// </summary>
    internal static OBDFormula FromValue(double value) =>
        new OBDFormula(value.ToString(System.Globalization.CultureInfo.InvariantCulture), new Stack<Token>([new DoubleValueToken(value)]), [], false);

    /// <summary>
    /// Whether the equation parses; when not, the message says why.
    /// </summary>
    public static bool IsValid(string equation, out string errorMessage)
    {
        try
        {
            Parse(equation);
            errorMessage = null;
            return true;
        }
        catch (FormatException e)
        {
            errorMessage = e.Message;
            return false;
        }
    }

    /// <summary>
    /// Evaluates the equation over the data bytes of a response, A being the first.
    /// </summary>
    public double Evaluate(ReadOnlySpan<byte> data)
    {
        return OBDEquationParser.Evaluate(this.rpnStack, data);
    }

    /// <summary>
    /// Evaluates an equation that reads no response bytes.
    /// </summary>
    public double Solve() => this.Evaluate(ReadOnlySpan<byte>.Empty);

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
