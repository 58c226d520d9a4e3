// Stands in for the licence server that activates a customer's enhanced features (not rebuilt):
// it always refuses.
namespace WelmeBex.AppCore;

public class CustomerActivationManager
{
    public static CustomerActivationManager Instance { get; } = new();

    /// <summary>
    /// Asks the licence server to validate the customer's activation: the error it refuses with,
    /// or null when it is valid.
    /// </summary>
    public Task<Exception?> ValidateConnectionAsync() =>
        Task.FromResult<Exception?>(new UnauthorizedAccessException("The licence server did not validate the activation of the enhanced features."));
}
