using System.Threading.Tasks;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Provides methods to present alerts on the Car screen when automotive optimized.
    /// </summary>
    public interface ICarScreenAlertHandler
    {
        /// <summary>
        /// Displays an OK alert as an urgent message since a UI cannot be displayed on the car screen. This type
        /// of alert is non-blocking.
        /// </summary>
        Task DisplayOKAlertAsync(string title, string message);

        /// <summary>
        /// Displays an urgent message that contains two action buttons when the user
        /// performs something in the app that isn't normally available in the Car Experience
        /// experience or if the app wants to bring the users' attention to a specific area of the app.
        /// </summary>
        Task<bool> DisplayTwoButtonAlert(string title, string message, string positiveButtonText, string negativeButtonText);
    }
}
