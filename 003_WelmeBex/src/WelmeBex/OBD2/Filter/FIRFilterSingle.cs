using System;
using System.Collections.Generic;

namespace WelmeBex.OBD2.Filter
{
    /// <summary>
    /// Moving FIR filter over the latest NumberOfTaps float samples; syncLock guards the shared
    /// queue and output.
    /// </summary>
    public class FIRFilterSingle
    {
        #region Wiener Filter Implementation
        private readonly object syncLock;
        private readonly Queue<float> data;
        private float filterOutput;

        /// <summary> The number of taps for the filter </summary>
        public int NumberOfTaps => numberOfTaps;

        /// <summary> Gets a value indicating whether [equalize output]. </summary>
        public bool EqualizeOutput => equalizeOutput;

        private readonly int numberOfTaps;
        private readonly bool equalizeOutput;
        #endregion

        #region Constructors
        /// <summary>
        /// The tap count is taken down to a power of two (at least one).
        /// </summary>
        public FIRFilterSingle(int numberOfTaps = 4, bool equalizeOutput = true)
        {
            syncLock = new object();
            this.numberOfTaps = NearestPowerOfTwo(numberOfTaps);
            this.equalizeOutput = equalizeOutput;
            data = new Queue<float>(this.numberOfTaps);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds the sample and returns the mean of the latest NumberOfTaps samples.
        /// </summary>
        public float Filter(double input)
        {
            lock (syncLock)
            {
                Insert((float)input);
                while (data.Count > numberOfTaps)
                {
                    data.Dequeue();
                }
                foreach (float sample in data)
                {
                    filterOutput += sample;
                }
                filterOutput /= data.Count;
                return filterOutput;
            }
        }
        #endregion


        #region General Tools
        /// <summary>
        /// Finds the nearest power of two.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <returns></returns>
        private static int NearestPowerOfTwo(int x)
        {
            // Values of 1 or less start from 1, so 0 and negatives give 1.
            int n = x > 1 ? x - 1 : 1;

            // Smearing the high bit rightward, then adding one, gives the next power of two at or
            // above n+1; e.g. x=20 gives n=19, which becomes 31 and then 32.
            n |= n >> 1;
            n |= n >> 2;
            n |= n >> 4;
            n |= n >> 8;
            n |= n >> 16;
            n++;

            // Exact powers return unchanged; otherwise the result rounds down, so 20 gives 16, not
            // the nearer 32.
            return x == n ? x : n >> 1;
        }

        /// <summary>
        /// Simple FIFO stack to hold sample data.
        /// </summary>
        /// <param name="sampleData">The sample data.</param>
        /// <returns></returns>
        private Queue<float> SampleStack(IEnumerable<float> sampleData)
        {
            // Keeps only the last numberOfTaps samples; with 5 taps and 8 inputs, inputs 4 to 8
            // remain.
            var s = new Queue<float>(numberOfTaps);

            foreach (float sample in sampleData)
            {
                if (s.Count == numberOfTaps)
                {
                    s.Dequeue();
                }

                s.Enqueue(sample);
            }
            return s;
        }

        /// <summary>
        /// Returns a value indicating the internal data queue has been filled with sample data.
        /// </summary>
        /// <returns>True when the internal data queue is full with sample data, false otherwise</returns>
        private bool IsLoaded()
        {
            return (data.Count >= numberOfTaps);
        }

        /// <summary>
        /// Incrementally inserts raw input to the internal data queue.
        /// </summary>
        /// <param name="input">An input value desired to be inserted in the data queue</param>
        private void Insert(float input)
        {
            data.Enqueue(input);

            // With equalizing on, the first sample fills the whole window so early output equals
            // the input instead of ramping up from zero.
            if (equalizeOutput && !IsLoaded())
            {
                while (data.Count < numberOfTaps)
                {
                    data.Enqueue(input);
                }
            }
            // Cleared so the output is recomputed from the new window.
            filterOutput = 0;
        }
        #endregion
    }
}
