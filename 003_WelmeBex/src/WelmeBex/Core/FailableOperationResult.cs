namespace WelmeBex.Core
{
    /// <summary>
    /// The outcome of an operation that can fail: its value, or the error it ended with.
    /// </summary>
    public abstract record FailableOperationResult<T>
    {
        public sealed record Success(T Value) : FailableOperationResult<T>;

        public sealed record Failure(Exception Exception) : FailableOperationResult<T>;
    }

    /// <summary>
    /// An event's arguments holding one value.
    /// </summary>
    public class EventArgs<T>(T value) : EventArgs
    {
        public T Value { get; } = value;
    }
}
