/*
 * Holds one test result: its name, whether it passed, and its output text, all set in the
 * constructor and readable only through properties.
 */
namespace WelmeBex.OBD2
{
    public class TestOutput
    {
        private string name;
        private string output;
        private bool passed;

        public TestOutput(string name, bool passed, string output)
        {
            this.name = name;
            this.passed = passed;
            this.output = output;
        }

        public string Name
        {
            get { return name; }
        }

        public string Output
        {
            get { return output; }
        }

        public bool Passed
        {
            get { return passed; }
        }
    }
}
