/*
 * Keeps the state of a filter built from a coefficient array: the array, its sum computed once, a
 * queue of past values and the last output, which Clear resets together under a lock.
 */
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.OBD2.Filter;

public class IIRFilter
{        
    private readonly object syncLock;
    private readonly Queue<double> data;
    private double filterOutput;

    private readonly double[] filterCoeffs;
    private readonly double coeffSum;

    public IIRFilter( double[] filterCoeffs )
    {
        syncLock = new();
        this.filterCoeffs = filterCoeffs;
        data = new();
        // Primes one zero per coefficient beyond the first: four coefficients give three zeros,
        // while one coefficient or none gives an empty queue.
        for( int i=1; i< filterCoeffs.Length; i++ )
            data.Enqueue( 0 );
        coeffSum = filterCoeffs.Sum();
    }

    public void Clear()
    {
        lock(syncLock)
        {
            filterOutput = 0;
            data.Clear();
            for( int i=1; i< filterCoeffs.Length; i++ )
                data.Enqueue( 0 );
        }
    }
}
