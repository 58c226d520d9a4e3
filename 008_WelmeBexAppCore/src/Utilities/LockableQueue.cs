using System.Collections;

namespace WelmeBex.Utilities;

/// <summary>
/// A queue that takes its own lock for each call, so that threads may enqueue and dequeue at once.
/// </summary>
public class LockableQueue<T> : IEnumerable<T>
{
    private readonly Queue<T> queue = new();

    public void Add(T item) => Enqueue(item);

    public void Enqueue(T item)
    {
        lock (queue)
            queue.Enqueue(item);
    }

    public bool TryDequeue(out T item)
    {
        lock (queue)
            return queue.TryDequeue(out item);
    }

    public IEnumerator<T> GetEnumerator()
    {
        lock (queue)
            return queue.ToList().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
