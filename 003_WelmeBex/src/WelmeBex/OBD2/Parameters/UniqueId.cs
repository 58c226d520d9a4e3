/*
 * Identifies a PID by a string. Two ids are equal when their strings match, and a null string
 * hashes to 0.
 */
namespace WelmeBex.OBD2.Parameters;

public partial class UniqueId
{
    private readonly string value;

    public override bool Equals(object obj) => obj is UniqueId other && other.value == this.value;

    public override int GetHashCode() => this.value?.GetHashCode() ?? 0;

    public override string ToString() => this.value;

    public string Value => this.value;
}
