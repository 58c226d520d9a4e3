namespace WelmeBex.OBD2.Communications
{
  /// <summary>
  /// The data of a change of the kind of adapter connection.
  /// </summary>
  public class InterfaceCommunicationTypeEventArgs(InterfaceCommunicationType interfaceCommunicationType) : EventArgs
  {
    public InterfaceCommunicationType InterfaceCommunicationType { get; } = interfaceCommunicationType;
  }
}
