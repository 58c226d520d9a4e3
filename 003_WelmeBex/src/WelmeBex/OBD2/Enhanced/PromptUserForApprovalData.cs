using System.Threading;

namespace WelmeBex.OBD2.Enhanced
{
    /// <summary>
    /// This class is used to ask the user for approval for a block of asynchronous code
    /// </summary>
    public class PromptUserForApprovalData : System.IDisposable
    {
        private ManualResetEvent resetEvent;
        /// <summary>
        /// Waits for the user's answer time out after 60000 ms, one minute.
        /// </summary>
        private readonly int millisecondsTimeout = 60000;
        private string caption;
        private string message;
        private bool userApproved;

        /// <summary>
        /// The caption to show on the message box asking for approval
        /// </summary>
        public string Caption
        {
            get;
            private set;
        }

        /// <summary>
        /// The message to show on the message box asking for approval
        /// </summary>
        public string Message
        {
            get;
            private set;
        }

        /// <summary>
        /// This will be set to true if the user approved. Otherwise it will
        /// be false.
        /// </summary>
        internal bool UserApproved
        {
            // Stays false unless the user answered yes, so a timeout counts as refusal.
            get;
            private set;
        }

        internal PromptUserForApprovalData(string caption, string message)
        {
            Caption = caption;
            Message = message;
            resetEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// Records the user's answer and releases the waiting code.
        /// </summary>
        public void Respond(bool approved)
        {
            UserApproved = approved;
            resetEvent.Set();
        }

        /// <summary>
        /// Waits up to a minute for the answer; false when none came.
        /// </summary>
        internal bool WaitForResponse() => resetEvent.WaitOne(millisecondsTimeout) && UserApproved;

        public void Dispose() => resetEvent.Dispose();
    }
}
