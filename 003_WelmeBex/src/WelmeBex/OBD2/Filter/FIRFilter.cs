/*
 * Holds a lock, a queue of samples, the tap count and the last output of a FIR filter.
 */
using System.Collections.Generic;

namespace WelmeBex.OBD2.Filter
{
    public class FIRFilter
    {
        readonly object syncLock = new object();
        readonly Queue<double> data;
        double filterOutput;
        readonly int numberOfTaps;
        bool equalizeOutput;
    }
}
