/*
 * Row type for the TableKind.Value98 table, derived from EntityBase, holding a display mode, a
 * unit and two doubles. ToString builds one line from them, picking between two looked-up formats
 * by whether abja is zero.
 */
using static Database.SchemaNames;
namespace Models2;

using System;                                                                                                          
using System.Diagnostics;                                                                                              
using SQLite;                                                                                                          
using App.Core;
using Database;

[TableMap(TableKind.Value98)]
public partial class Measurement : EntityBase
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DisplayMode2 mode;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private MeasureUnit unit;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private double factor;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private double offset;

    public override string ToString()
    {
        // abja above zero takes the akvp text, and zero or below takes agzg; a negative abja is
        // then shown by its absolute value.
        string sign = abja > 0.0 ? ResourceLookup.akvp() : ResourceLookup.agzg();
        // Rounds abiz to four decimals with the default midpoint-to-even rule, so 1.234567 becomes
        // 1.2346; abja is not rounded.
        double rounded = Math.Round(abiz, 4);
        // When abja is zero, negative zero included, alvl gets rounded and abiy; otherwise alvk
        // gets rounded, the sign text, the magnitude and abiy, so an abja of -40 passes agzg and
        // 40.
        string text = abja == 0.0 ? string.Format(ResourceLookup.alvl(), rounded, abiy) : string.Format(ResourceLookup.alvk(), rounded, sign, Math.Abs(abja), abiy);
        // Only DisplayMode2.Value1 appends the alvm text.
        if (abix == DisplayMode2.Value1)
        {
            text += ResourceLookup.alvm();
        }

        return text;
    }
}
