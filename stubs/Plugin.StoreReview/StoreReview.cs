// Stands in for the Plugin.StoreReview package (not served here): the app store's review prompt, a
// store service that this machine doesn't have. The request is written to standard output.
namespace Plugin.StoreReview;

public interface IStoreReview
{
    Task RequestReview(bool testMode);
}

public static class CrossStoreReview
{
    public static IStoreReview Current { get; } = new StoreReviewImplementation();
}

internal class StoreReviewImplementation : IStoreReview
{
    public Task RequestReview(bool testMode)
    {
        Console.WriteLine("== Store review requested");
        return Task.CompletedTask;
    }
}
