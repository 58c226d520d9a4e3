/*
 * Keeps running statistics over a stream of samples. There are double and float moving averages
 * over a fixed window, a weighted average whose window length comes from its weight array, and an
 * exponential smoother. Each averaging class holds its samples in a queue alongside a sum field,
 * and each creates its own async lock in the constructor.
 */
namespace Statistics
{
    public partial class MovingAverage
    {
        private readonly System.Collections.Generic.Queue<double> values;
        private double sum;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly int windowSize;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool ignoreZero;
        public MovingAverage (int size) : this (size, false)
        {
        }
        public MovingAverage (int size, bool skipZero)
        {
            // Each instance gets its own lock, so separate averages never block each other.
            syncLock = new TaskExtensions.AsyncLock();
            IgnoreZero = skipZero;
            windowSize = size;
            // A size of zero or less is raised to 1. For example, new MovingAverage(0) gets a
            // one-sample window, so the queue capacity is never zero.
            if ((WindowSize <= 0))
            {
                windowSize = 1;
            }
            values = new System.Collections.Generic.Queue<double> (WindowSize);
        }
    }
    public partial class FloatMovingAverage
    {
        private readonly System.Collections.Generic.Queue<float> values;
        private float sum;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly int windowSize;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool ignoreZero;
        public FloatMovingAverage (int size) : this (size, false)
        {
        }
        public FloatMovingAverage (int size, bool skipZero)
        {
            syncLock = new TaskExtensions.AsyncLock();
            ignoreZero = skipZero;
            windowSize = size;
            // Same clamp as the double version: a size of -5 becomes a window of 1.
            if ((WindowSize <= 0))
            {
                windowSize = 1;
            }
            values = new System.Collections.Generic.Queue<float> (WindowSize);
        }
    }
    public partial class ArrayAverage
    {
        private readonly System.Collections.Generic.Queue<double> values;
        private double sum;
        private readonly double[] weights;
        private readonly double weightTotal;
        public ArrayAverage (double[] weightValues)
        {
            syncLock = new TaskExtensions.AsyncLock();
            // The array is kept by reference, not copied, and weightTotal is summed only once
            // here: {1, 2, 3} gives 6. Later edits to the caller's array change the weights but
            // not the total. A null array throws in the loop.
            weights = weightValues;
            foreach (double item in weights)
            {
                weightTotal += item;
            }
            // The queue is sized to the number of weights, one slot per weight.
            values = new System.Collections.Generic.Queue<double> (weights.Length);
        }
    }
    public partial class ExponentialSmoother
    {
        private const double Epsilon = 0.001;
        private double smoothing;
        private double current;
        private double previous;
        private double delta;
        public ExponentialSmoother (double factor)
        {
            // All setup goes through Initialize with the given factor.
            Initialize (factor);
        }
    }
}
