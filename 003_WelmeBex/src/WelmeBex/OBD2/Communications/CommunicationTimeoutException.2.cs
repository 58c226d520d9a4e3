/*
 * TimeoutException subtype for communications, holding a settable total milliseconds value.
 */
using System;

namespace WelmeBex.OBD2.Communications
{
  class CommunicationTimeoutException : TimeoutException
  {
    public double TotalMilliseconds { set; private get; }
  }
}
