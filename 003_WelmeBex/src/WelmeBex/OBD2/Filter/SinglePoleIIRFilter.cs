namespace WelmeBex.OBD2.Filter
{
    /// <summary>
    /// Changes of the pole smaller than 0.05 are treated as no change.
    /// </summary>
    public class SinglePoleIIRFilter
    {
        static readonly double FilterPoleChangeThreshold = 0.05;

        double filterOutput;
        double a = 1.0;
        double b;
        double pole;
        bool filterInitialized;

        /// <summary>
        /// The weight of the last output: 0 passes each input straight through, values toward 1
        /// smooth more.
        /// </summary>
        public double Pole
        {
            get => pole;
            set => SetPole(value);
        }

        public double Value => filterOutput;

        public bool FilterInitialized => filterInitialized;

        public void SetPole(double newPole)
        {
            if (Math.Abs(newPole - pole) >= FilterPoleChangeThreshold)
            {
                pole = newPole;
                b = newPole;
                a = 1.0 - newPole;
            }
        }

        /// <summary>
        /// The first input sets the output; each later one moves it by a fraction a of the gap.
        /// </summary>
        public double Filter(double input)
        {
            filterOutput = filterInitialized ? (a * input) + (b * filterOutput) : input;
            filterInitialized = true;
            return filterOutput;
        }

        public double GetFilteredValue(double input) => Filter(input);

        public double Update(double input) => Filter(input);

        public void SetLastValue(double value)
        {
            filterOutput = value;
            filterInitialized = true;
        }

        public void Force(double value) => SetLastValue(value);
    }
}
