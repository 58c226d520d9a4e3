using System.Threading.Tasks;
using WelmeBex.AppCore.Primitives;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Contacts customer support, either by sending a debug log or by opening a feedback email.
    /// </summary>
    public interface ICustomerSupportService
    {
        /// <summary>
        /// Check this before offering email, because feedback and logs go through an email client.
        /// </summary>
        bool CanSendEmail { get; }

        /// <summary>
        /// Asynchronously sends a debug log to customer support.
        /// </summary>
        Task SendDebugLogAsync();
        /// <summary>
        /// Opens an email client to contact customer support.
        /// </summary>
        /// <param name="options">Additional options.</param>
        Task OpenEmailFeedbackClientAsync(EmailFeedbackOptions options = null);
    }
}
