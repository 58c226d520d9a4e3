using System.Collections.Generic;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// A buffer that can hold a set of double values.
  /// </summary>
  internal class DataBuffer
  {
    #region Fields

    private readonly Queue<double> bufferedPoints;
    private int bufferSize;
    private readonly object syncLock;

    #endregion
    
    #region Construction

    public DataBuffer()
    {
      MinValue = double.MaxValue;
      MaxValue = double.MinValue;
      
      bufferedPoints = new Queue<double>();
      bufferSize = 0;
      
      syncLock = new object();

      Clear();
    }

    #endregion
    
    #region Internal properties

    // ReSharper disable once UnusedAutoPropertyAccessor.Local
    internal double MinValue { get; private set; }
    
    // ReSharper disable once UnusedAutoPropertyAccessor.Local
    internal double MaxValue { get; private set; }
    
    // ReSharper disable once UnusedAutoPropertyAccessor.Local
    internal double? LastValue { get; private set; }

    /// <summary>
    /// The buffered values, oldest first.
    /// </summary>
    internal double[] Points
    {
      get
      {
        lock (syncLock)
        {
          return bufferedPoints.ToArray();
        }
      }
    }

    #endregion

    #region Internal methods

    internal void Clear()
    {
      lock (syncLock)
      {
        bufferedPoints.Clear();
        LastValue = null;
        MinValue = double.MaxValue;
        MaxValue = double.MinValue;
      }
    }

    /// <summary>
    /// LastValue is updated even when the buffer size is zero and no trimming happens.
    /// </summary>
    internal void Add(double value)
    {
      lock (syncLock)
      {
        bufferedPoints.Enqueue(value);
        LastValue = value;
        trimBuffer();
      }
    }

    internal void SetBufferSize(int capacity)
    {
      lock (syncLock)
      {
        bufferSize = capacity;
        trimBuffer();
      }
    }
    
    #endregion

    #region Private methods

    /// <summary>
    /// Recomputes min and max over whatever remains after trimming. A buffer size of zero means
    /// unbounded, and in that case nothing is trimmed.
    /// </summary>
    private void trimBuffer()
    {
      // Drops the oldest points first, so the queue keeps the newest bufferSize values. For
      // example, a size of 3 after adding 1, 5, 2, 8 leaves 5, 2, 8.
      while (bufferSize != 0 && bufferedPoints.Count > bufferSize)
      {
        bufferedPoints.Dequeue();
      }

      // An empty buffer gets the same inverted sentinels as Clear, with MinValue at
      // double.MaxValue and MaxValue at double.MinValue, so any later value replaces both.
      if (bufferedPoints.Count == 0)
      {
        MinValue = double.MaxValue;
        MaxValue = double.MinValue;
        return;
      }

      // The oldest point seeds both min and max, which means a single point gives min equal to
      // max.
      var allPoints = bufferedPoints.Peek();
      var minValue = allPoints;
      var maxValue = allPoints;

      foreach (var value in bufferedPoints)
      {
        minValue = minValue.Min(value);
        maxValue = maxValue.Max(value);
      }

      MinValue = minValue;
      MaxValue = maxValue;
    }

    #endregion
  }
}
