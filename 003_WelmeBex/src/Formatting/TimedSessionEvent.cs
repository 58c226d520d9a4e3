/*
 * A Domain.RelationMember built for a SessionState. It keeps a command code, an ordinal position
 * and a flag computed from the session when the object is built.
 */
namespace Formatting
{
    public class TimedSessionEvent : Domain.RelationMember
    {
        private readonly int position;

        private readonly bool isMatchingKind;

        private readonly byte commandCode;

        internal TimedSessionEvent(string name, string shortName, string unit, int id, bool enabled, ab.Formula formula, Diagnostics.EntryLevel level, Configuration3.MeasureKind kind, App.Iteration.Measurement measurement, App.Iteration.ParameterKey key, byte code, ushort pid, SessionState session, int ordinal)
            : base(name, shortName, unit, id, enabled, formula, level, kind, measurement, key, pid, session)
        {
            commandCode = code;
            // This is evaluated once, so a later change to session.adox does not update the flag,
            // and a null session throws NullReferenceException here.
            isMatchingKind = session.adox == Descriptors.fq.adoz;
            position = ordinal;
        }
    }
}
