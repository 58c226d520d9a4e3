/*
 * Session with an iOS external accessory, exposing Foundation input and output streams, open state
 * and closing.
 */
using Foundation;

namespace WelmeBex.OBD2
{
  public interface IExternalAccessorySession
  {
    NSInputStream InputStream { get; }
    NSOutputStream OutputStream { get; }
    bool IsOpen { get; }

    void Close();
  }
}
