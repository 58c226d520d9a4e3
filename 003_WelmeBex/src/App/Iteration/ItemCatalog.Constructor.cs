/*
 * Builds the whole parameter catalogue in one internal constructor that assigns 753 entries,
 * Handle001 to Handle753, each paired with the next Messages2 key in sequence. Rows that share a
 * code sit together with sub-indexes counting up from 0. Every row of one code gets the same
 * decoder type and argument, level and fourth argument, but its own new decoder instance. Codes
 * 20–27, 36–43 and 52–59 use RangedEntry, which adds a sensor number and a ResourceLookup label;
 * all other codes use NumberedEntry, which ends with a flag. No row reads another, so any order
 * works as long as every field is set.
 */
namespace App.Iteration {
    using App.Core;
    using Diagnostics;
    using Configuration3;
    
    
    public partial class ItemCatalog {
        
        /// <summary>
        /// Because it is internal, only code in the same assembly, or in one granted access to its
        /// internals, can build a catalogue. Each call creates a fresh set of decoder, Measurement
        /// and Bounds objects through new, so two catalogues never share those objects. Handle
        /// numbers and Messages2 keys both advance by one step per row: Handle031 takes vzz and
        /// Handle032 takes waa. A row inserted in the middle therefore has to fit into both
        /// sequences.
        /// </summary>
        internal ItemCatalog() {
            // Code 0 is the first of nine rows at codes 0, 32, 64, 96, 128, 160, 192, 224 and 256
            // that share one shape: fourth argument false, level Unknown, kind None, no
            // Measurement, and a type from the ahc to ahk series built with 4. The series letters
            // rise with the code, with ahc at 0, ahd at 32 and so on up to ahk at 256.
            this.Handle001 = new NumberedEntry(ItemCatalog.Messages2.vyv, 0, 0, false, new ab.ahc(4), EntryLevel.Unknown, MeasureKind.None, null, false);
            // Code 1 also passes false and a null Measurement, but at level VeryLow and with ab.yi
            // in the decoder position rather than an ah-series type. Code that reads the range of
            // an entry has to expect null here as well as on the every-32nd rows.
            this.Handle002 = new NumberedEntry(ItemCatalog.Messages2.vyw, 1, 0, false, new ab.yi(4), EntryLevel.VeryLow, MeasureKind.None, null, false);
            // Code 2 is the only row whose decoder position is null, and it also has a null
            // Measurement. A pass over all entries that uses either the decoder or the range meets
            // both nulls on Handle003.
            this.Handle003 = new NumberedEntry(ItemCatalog.Messages2.vyx, 2, 0, false, null, EntryLevel.VeryLow, MeasureKind.None, null, false);
            // Code 3 yields two rows, sub-index 0 on Handle004 and sub-index 1 on Handle005, both
            // ranged 0 to 16 with kind None. Each builds its own ab.yj(2) through a separate new,
            // so state held by one instance is not seen by the other row.
            this.Handle004 = new NumberedEntry(ItemCatalog.Messages2.vyy, 3, 0, true, new ab.yj(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 16), MeasureKind.None), false);
            // The only differences from the row above are the key and the sub-index. That pattern
            // holds for every pair of rows under one code in this constructor.
            this.Handle005 = new NumberedEntry(ItemCatalog.Messages2.vyz, 3, 1, true, new ab.yj(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 16), MeasureKind.None), false);
            // Code 4 passes Measurement.Default instead of building a range. Only Percentage rows
            // do this: codes 4, 17, 44, 46, 47, 69, 71 to 76, 82, 90 and 91. Changing Default
            // therefore moves the range of all of them at once, while Percentage rows with
            // explicit Bounds keep their own values.
            this.Handle006 = new NumberedEntry(ItemCatalog.Messages2.vza, 4, 0, true, new ab.yk(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            // Code 5 introduces the -40 to 215 Temperature range, which recurs on the single rows
            // at codes 15, 70, 92 and 132 and in many multi-row codes. Its span is 215 − (−40) =
            // 255, the same width as the 0 to 255 ranges on kind None rows. Throughout the
            // constructor the smaller number is passed to Bounds first.
            this.Handle007 = new NumberedEntry(ItemCatalog.Messages2.vzb, 5, 0, true, new ab.yl(1), EntryLevel.VeryLow, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            // Codes 6, 7, 8 and 9 each contribute two rows, sub-index 0 and 1, with the same
            // Percentage range of -100 to 99.21875. The top sits 0.78125 below 100, so a value of
            // exactly 100 lies above the range. Their types run yn, yp, yo, yq, which is not
            // alphabetical, so the type a code needs cannot be read off its neighbours.
            this.Handle008 = new NumberedEntry(ItemCatalog.Messages2.vzc, 6, 0, true, new ab.yn(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            // Sub-index 1 of code 6 repeats every argument of sub-index 0 except the key, so only
            // the sub-index and the key tell Handle008 and Handle009 apart.
            this.Handle009 = new NumberedEntry(ItemCatalog.Messages2.vzd, 6, 1, true, new ab.yn(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            // Code 7 uses ab.yp, which sits between yn at code 6 and yo at code 8 in file order.
            // Handle010 and Handle011 each receive their own ab.yp(1) instance.
            this.Handle010 = new NumberedEntry(ItemCatalog.Messages2.vze, 7, 0, true, new ab.yp(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            this.Handle011 = new NumberedEntry(ItemCatalog.Messages2.vzf, 7, 1, true, new ab.yp(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            // Code 8 takes ab.yo although it comes after code 7's yp. Its two rows share code 6's
            // Percentage range and decoder argument of 1.
            this.Handle012 = new NumberedEntry(ItemCatalog.Messages2.vzg, 8, 0, true, new ab.yo(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            this.Handle013 = new NumberedEntry(ItemCatalog.Messages2.vzh, 8, 1, true, new ab.yo(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            // Code 9 closes this run of paired Percentage codes with ab.yq. The next paired
            // Percentage codes are 85 to 88, which use the same layout.
            this.Handle014 = new NumberedEntry(ItemCatalog.Messages2.vzi, 9, 0, true, new ab.yq(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            this.Handle015 = new NumberedEntry(ItemCatalog.Messages2.vzj, 9, 1, true, new ab.yq(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            // Code 10 is a FluidPressure row ranged 0 to 765, three times the 255 top of the
            // Pressure row at code 11. Each row carries its kind twice, once as the seventh
            // argument and once inside Measurement, and every row here keeps the two equal.
            this.Handle016 = new NumberedEntry(ItemCatalog.Messages2.vzk, 10, 0, true, new ab.yr(1), EntryLevel.Unknown, MeasureKind.FluidPressure, new Measurement(new Bounds(0, 765), MeasureKind.FluidPressure), false);
            // Code 11 is a Pressure row from 0 to 255 built with 1. FluidPressure and Pressure are
            // separate kinds, so this row and code 10 are listed under different kinds even though
            // both are pressures by name.
            this.Handle017 = new NumberedEntry(ItemCatalog.Messages2.vzl, 11, 0, true, new ab.ys(1), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 255), MeasureKind.Pressure), false);
            // Code 12 is the only RPM row whose top has a fraction, 16383.75. The other RPM rows
            // at codes 116, 173 and 204 end on whole numbers. This code and code 16 are the
            // single-value rows in this stretch built with 2; their neighbours use 1.
            this.Handle018 = new NumberedEntry(ItemCatalog.Messages2.vzm, 12, 0, true, new ab.yt(2), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(0, 16383.75), MeasureKind.RPM), false);
            // Codes 13 and 170 are the only Speed rows, and both run 0 to 255. Each row builds its
            // own Bounds, so changing one range leaves the other as it is.
            this.Handle019 = new NumberedEntry(ItemCatalog.Messages2.vzn, 13, 0, true, new ab.yu(1), EntryLevel.Unknown, MeasureKind.Speed, new Measurement(new Bounds(0, 255), MeasureKind.Speed), false);
            // Code 14 is one of two TimingAngle rows. Its range is lopsided, from -64 up to 63.5,
            // a span of 127.5 with a midpoint of -0.25.
            this.Handle020 = new NumberedEntry(ItemCatalog.Messages2.vzo, 14, 0, true, new ab.yv(1), EntryLevel.Unknown, MeasureKind.TimingAngle, new Measurement(new Bounds(-64, 63.5), MeasureKind.TimingAngle), false);
            // Code 15 is one of only three rows at level Medium; codes 70 and 82 are the other
            // two. Its Temperature range is the common -40 to 215.
            this.Handle021 = new NumberedEntry(ItemCatalog.Messages2.vzp, 15, 0, true, new ab.yw(1), EntryLevel.Medium, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            // Code 16 is an Airflow row from 0 to 655.35 built with 2. The same 655.35 top recurs
            // as Pressure at codes 115, 122, 123 and 203.
            this.Handle022 = new NumberedEntry(ItemCatalog.Messages2.vzq, 16, 0, true, new ab.yx(2), EntryLevel.Unknown, MeasureKind.Airflow, new Measurement(new Bounds(0, 655.35), MeasureKind.Airflow), false);
            // Code 17 is another Percentage row that takes Measurement.Default rather than its own
            // Bounds.
            this.Handle023 = new NumberedEntry(ItemCatalog.Messages2.vzr, 17, 0, true, new ab.yy(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            // Code 18 is a kind None row ranged 0 to 8, the only single row with that range.
            this.Handle024 = new NumberedEntry(ItemCatalog.Messages2.vzs, 18, 0, true, new ab.yz(1), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 8), MeasureKind.None), false);
            // Code 19 is a kind None row from 0 to 255 at level VeryLow. It does not set the
            // trailing flag, even though the flagged head rows of later codes have this same kind
            // and range.
            this.Handle025 = new NumberedEntry(ItemCatalog.Messages2.vzt, 19, 0, true, new ab.za(1), EntryLevel.VeryLow, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            // Codes 20 to 27 switch to RangedEntry, which takes a sensor number and a label as its
            // last two arguments. In this group the sensor number is the code minus 19, so code 20
            // gets 1 and code 27 gets 8, and both rows of a code carry the same number. Sub-index
            // 0 is Volts from 0 to 1.275 and takes its label from ResourceLookup.ajpb.
            this.Handle026 = new RangedEntry(ItemCatalog.Messages2.vzu, 20, 0, true, new ab.zc(2), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 1.275), MeasureKind.Volts), 1, ((string)(ResourceLookup.ajpb())));
            // Sub-index 1 of each code in this group is Percentage from -100 to 99.21875 and takes
            // its label from ajpc instead of ajpb. Each label comes from its own call and is cast
            // to string, so a result that is not a string would throw InvalidCastException while
            // the catalogue is being built.
            this.Handle027 = new RangedEntry(ItemCatalog.Messages2.vzv, 20, 1, true, new ab.zc(2), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), 1, ((string)(ResourceLookup.ajpc())));
            // Code 21 gives sensor number 21 − 19 = 2 to both of its rows, which are built on
            // ab.zd(2).
            this.Handle028 = new RangedEntry(ItemCatalog.Messages2.vzw, 21, 0, true, new ab.zd(2), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 1.275), MeasureKind.Volts), 2, ((string)(ResourceLookup.ajpb())));
            this.Handle029 = new RangedEntry(ItemCatalog.Messages2.vzx, 21, 1, true, new ab.zd(2), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), 2, ((string)(ResourceLookup.ajpc())));
            // Code 22 gives sensor number 3 to both rows. As in the whole group, sub-index 0 is
            // labelled by ajpb and sub-index 1 by ajpc.
            this.Handle030 = new RangedEntry(ItemCatalog.Messages2.vzy, 22, 0, true, new ab.ze(2), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 1.275), MeasureKind.Volts), 3, ((string)(ResourceLookup.ajpb())));
            this.Handle031 = new RangedEntry(ItemCatalog.Messages2.vzz, 22, 1, true, new ab.ze(2), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), 3, ((string)(ResourceLookup.ajpc())));
            // Code 23 gives sensor number 23 − 19 = 4 and uses ab.zf. The type letters in this
            // group advance one per code from zc to zj.
            this.Handle032 = new RangedEntry(ItemCatalog.Messages2.waa, 23, 0, true, new ab.zf(2), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 1.275), MeasureKind.Volts), 4, ((string)(ResourceLookup.ajpb())));
            this.Handle033 = new RangedEntry(ItemCatalog.Messages2.wab, 23, 1, true, new ab.zf(2), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), 4, ((string)(ResourceLookup.ajpc())));
            // Code 24 gives sensor number 5. Its Volts row keeps the 0 to 1.275 range and its
            // Percentage row keeps -100 to 99.21875.
            this.Handle034 = new RangedEntry(ItemCatalog.Messages2.wac, 24, 0, true, new ab.zg(2), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 1.275), MeasureKind.Volts), 5, ((string)(ResourceLookup.ajpb())));
            this.Handle035 = new RangedEntry(ItemCatalog.Messages2.wad, 24, 1, true, new ab.zg(2), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), 5, ((string)(ResourceLookup.ajpc())));
            // Code 25 gives sensor number 25 − 19 = 6 and is built on ab.zh(2).
            this.Handle036 = new RangedEntry(ItemCatalog.Messages2.wae, 25, 0, true, new ab.zh(2), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 1.275), MeasureKind.Volts), 6, ((string)(ResourceLookup.ajpb())));
            this.Handle037 = new RangedEntry(ItemCatalog.Messages2.waf, 25, 1, true, new ab.zh(2), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), 6, ((string)(ResourceLookup.ajpc())));
            // Code 26 gives sensor number 7. The level stays Unknown on every row of the group.
            this.Handle038 = new RangedEntry(ItemCatalog.Messages2.wag, 26, 0, true, new ab.zi(2), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 1.275), MeasureKind.Volts), 7, ((string)(ResourceLookup.ajpb())));
            this.Handle039 = new RangedEntry(ItemCatalog.Messages2.wah, 26, 1, true, new ab.zi(2), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), 7, ((string)(ResourceLookup.ajpc())));
            // Code 27 gives sensor number 8 and ends the group. Code 28 goes back to
            // NumberedEntry, which has no sensor number or label.
            this.Handle040 = new RangedEntry(ItemCatalog.Messages2.wai, 27, 0, true, new ab.zj(2), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 1.275), MeasureKind.Volts), 8, ((string)(ResourceLookup.ajpb())));
            this.Handle041 = new RangedEntry(ItemCatalog.Messages2.waj, 27, 1, true, new ab.zj(2), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), 8, ((string)(ResourceLookup.ajpc())));
            // Code 28 is a VeryLow kind None row from 0 to 255 built with 1.
            this.Handle042 = new NumberedEntry(ItemCatalog.Messages2.wak, 28, 0, true, new ab.zk(1), EntryLevel.VeryLow, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            // Code 29 matches code 28's kind and range. Only its level, Unknown rather than
            // VeryLow, and its type set it apart.
            this.Handle043 = new NumberedEntry(ItemCatalog.Messages2.wal, 29, 0, true, new ab.zl(1), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            // Code 30 is one of only two single-row codes limited to 0 to 1; code 216 is the
            // other. It sits at level VeryLow.
            this.Handle044 = new NumberedEntry(ItemCatalog.Messages2.wam, 30, 0, true, new ab.zm(1), EntryLevel.VeryLow, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            // Code 31 is a Seconds row from 0 to 65535 at level Low and is built with 2.
            this.Handle045 = new NumberedEntry(ItemCatalog.Messages2.wan, 31, 0, true, new ab.zn(2), EntryLevel.Low, MeasureKind.Seconds, new Measurement(new Bounds(0, 65535), MeasureKind.Seconds), false);
            // Code 32 is the second of the every-32nd rows, type ahd: fourth argument false, no
            // Measurement, kind None.
            this.Handle046 = new NumberedEntry(ItemCatalog.Messages2.wao, 32, 0, false, new ab.ahd(4), EntryLevel.Unknown, MeasureKind.None, null, false);
            // Code 33 is a VeryLow Distance row from 0 to 65535. Code 49 repeats that kind, range
            // and level with its own objects.
            this.Handle047 = new NumberedEntry(ItemCatalog.Messages2.wap, 33, 0, true, new ab.zu(2), EntryLevel.VeryLow, MeasureKind.Distance, new Measurement(new Bounds(0, 65535), MeasureKind.Distance), false);
            // Code 34 is a FluidPressure row from 0 to 5177.265 built with 2.
            this.Handle048 = new NumberedEntry(ItemCatalog.Messages2.waq, 34, 0, true, new ab.zv(2), EntryLevel.Unknown, MeasureKind.FluidPressure, new Measurement(new Bounds(0, 5177.265), MeasureKind.FluidPressure), false);
            // Code 35 is a FluidPressure row from 0 to 655350, the widest FluidPressure range
            // here. Code 89 repeats it.
            this.Handle049 = new NumberedEntry(ItemCatalog.Messages2.war, 35, 0, true, new ab.zw(2), EntryLevel.Unknown, MeasureKind.FluidPressure, new Measurement(new Bounds(0, 655350), MeasureKind.FluidPressure), false);
            // Codes 36 to 43 form the second RangedEntry group. Here the sensor number is the code
            // minus 35, so code 36 gets 1 and code 43 gets 8. Each type is built with 4 rather
            // than the 2 used in codes 20 to 27. Sub-index 0 is Ratio from 0 to 1.9988175 and
            // takes its label from ajpd.
            this.Handle050 = new RangedEntry(ItemCatalog.Messages2.was, 36, 0, true, new ab.zy(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.9988175), MeasureKind.Ratio), 1, ((string)(ResourceLookup.ajpd())));
            // Sub-index 1 in this group is Volts from 0 to 7.999 and takes its label from ajpa.
            // Volts rows get their label from ajpb in codes 20 to 27 but from ajpa here, so a
            // label change must go to the call that matches the group.
            this.Handle051 = new RangedEntry(ItemCatalog.Messages2.wat, 36, 1, true, new ab.zy(4), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 7.999), MeasureKind.Volts), 1, ((string)(ResourceLookup.ajpa())));
            // Code 37 gives sensor number 37 − 35 = 2 to both rows, on type zz.
            this.Handle052 = new RangedEntry(ItemCatalog.Messages2.wau, 37, 0, true, new ab.zz(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.9988175), MeasureKind.Ratio), 2, ((string)(ResourceLookup.ajpd())));
            this.Handle053 = new RangedEntry(ItemCatalog.Messages2.wav, 37, 1, true, new ab.zz(4), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 7.999), MeasureKind.Volts), 2, ((string)(ResourceLookup.ajpa())));
            // Code 38 gives sensor number 3. Its type aaa follows zz, so the type letters run past
            // z into a second letter.
            this.Handle054 = new RangedEntry(ItemCatalog.Messages2.waw, 38, 0, true, new ab.aaa(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.9988175), MeasureKind.Ratio), 3, ((string)(ResourceLookup.ajpd())));
            this.Handle055 = new RangedEntry(ItemCatalog.Messages2.wax, 38, 1, true, new ab.aaa(4), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 7.999), MeasureKind.Volts), 3, ((string)(ResourceLookup.ajpa())));
            // Code 39 gives sensor number 4, on type aab.
            this.Handle056 = new RangedEntry(ItemCatalog.Messages2.way, 39, 0, true, new ab.aab(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.9988175), MeasureKind.Ratio), 4, ((string)(ResourceLookup.ajpd())));
            this.Handle057 = new RangedEntry(ItemCatalog.Messages2.waz, 39, 1, true, new ab.aab(4), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 7.999), MeasureKind.Volts), 4, ((string)(ResourceLookup.ajpa())));
            // Code 40 gives sensor number 40 − 35 = 5, on type aac. Its Ratio and Volts ranges
            // match the rest of the group.
            this.Handle058 = new RangedEntry(ItemCatalog.Messages2.wba, 40, 0, true, new ab.aac(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.9988175), MeasureKind.Ratio), 5, ((string)(ResourceLookup.ajpd())));
            this.Handle059 = new RangedEntry(ItemCatalog.Messages2.wbb, 40, 1, true, new ab.aac(4), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 7.999), MeasureKind.Volts), 5, ((string)(ResourceLookup.ajpa())));
            // Code 41 gives sensor number 6, on type aad.
            this.Handle060 = new RangedEntry(ItemCatalog.Messages2.wbc, 41, 0, true, new ab.aad(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.9988175), MeasureKind.Ratio), 6, ((string)(ResourceLookup.ajpd())));
            this.Handle061 = new RangedEntry(ItemCatalog.Messages2.wbd, 41, 1, true, new ab.aad(4), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 7.999), MeasureKind.Volts), 6, ((string)(ResourceLookup.ajpa())));
            // Code 42 gives sensor number 7, on type aae.
            this.Handle062 = new RangedEntry(ItemCatalog.Messages2.wbe, 42, 0, true, new ab.aae(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.9988175), MeasureKind.Ratio), 7, ((string)(ResourceLookup.ajpd())));
            this.Handle063 = new RangedEntry(ItemCatalog.Messages2.wbf, 42, 1, true, new ab.aae(4), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 7.999), MeasureKind.Volts), 7, ((string)(ResourceLookup.ajpa())));
            // Code 43 gives sensor number 8, on type aaf, and closes the second group.
            this.Handle064 = new RangedEntry(ItemCatalog.Messages2.wbg, 43, 0, true, new ab.aaf(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.9988175), MeasureKind.Ratio), 8, ((string)(ResourceLookup.ajpd())));
            this.Handle065 = new RangedEntry(ItemCatalog.Messages2.wbh, 43, 1, true, new ab.aaf(4), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 7.999), MeasureKind.Volts), 8, ((string)(ResourceLookup.ajpa())));
            // Code 44 is a Percentage row that takes Measurement.Default.
            this.Handle066 = new NumberedEntry(ItemCatalog.Messages2.wbi, 44, 0, true, new ab.aag(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            // Code 45 writes its Percentage range out, 0 to 99.21875. Unlike the paired Percentage
            // rows at codes 6 to 9, this range starts at 0 rather than -100.
            this.Handle067 = new NumberedEntry(ItemCatalog.Messages2.wbj, 45, 0, true, new ab.aah(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 99.21875), MeasureKind.Percentage), false);
            // Code 46 goes back to Measurement.Default.
            this.Handle068 = new NumberedEntry(ItemCatalog.Messages2.wbk, 46, 0, true, new ab.aai(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            // Code 47 is a Default Percentage row at level Low, the only Default row that is not
            // at Unknown or Medium.
            this.Handle069 = new NumberedEntry(ItemCatalog.Messages2.wbl, 47, 0, true, new ab.aaj(1), EntryLevel.Low, MeasureKind.Percentage, Measurement.Default, false);
            // Code 48 is a VeryLow Quantity row from 0 to 255. Quantity appears again at code 196,
            // code 214 and codes 258 to 261, all with 65535 or larger tops.
            this.Handle070 = new NumberedEntry(ItemCatalog.Messages2.wbm, 48, 0, true, new ab.aak(1), EntryLevel.VeryLow, MeasureKind.Quantity, new Measurement(new Bounds(0, 255), MeasureKind.Quantity), false);
            // Code 49 is a VeryLow Distance row from 0 to 65535 built with 2, with the same range
            // as code 33.
            this.Handle071 = new NumberedEntry(ItemCatalog.Messages2.wbn, 49, 0, true, new ab.aal(2), EntryLevel.VeryLow, MeasureKind.Distance, new Measurement(new Bounds(0, 65535), MeasureKind.Distance), false);
            // Code 50 is a signed VaporPressure row from -8192 to 8191.75. Its span, 8191.75 +
            // 8192 = 16383.75, equals the top of code 12's RPM range.
            this.Handle072 = new NumberedEntry(ItemCatalog.Messages2.wbo, 50, 0, true, new ab.aam(2), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-8192, 8191.75), MeasureKind.VaporPressure), false);
            // Code 51 is a Pressure row from 0 to 255, the same range and kind as code 11.
            this.Handle073 = new NumberedEntry(ItemCatalog.Messages2.wbp, 51, 0, true, new ab.aan(1), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 255), MeasureKind.Pressure), false);
            // Codes 52 to 59 are the third RangedEntry group. The sensor number is the code minus
            // 51, so code 52 gets 1 and code 59 gets 8. Sub-index 0 is Ratio from 0 to 1.999 and
            // takes its label from ajpe.
            this.Handle074 = new RangedEntry(ItemCatalog.Messages2.wbq, 52, 0, true, new ab.aap(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.999), MeasureKind.Ratio), 1, ((string)(ResourceLookup.ajpe())));
            // Sub-index 1 is Milliamps from -128 to 127.99609375 and takes its label from ajpf.
            // Milliamps appears only in this group, and it is the only signed range among the
            // three RangedEntry groups' second rows apart from the Percentage rows of codes 20 to
            // 27.
            this.Handle075 = new RangedEntry(ItemCatalog.Messages2.wbr, 52, 1, true, new ab.aap(4), EntryLevel.Unknown, MeasureKind.Milliamps, new Measurement(new Bounds(-128, 127.99609375), MeasureKind.Milliamps), 1, ((string)(ResourceLookup.ajpf())));
            // Code 53 gives sensor number 53 − 51 = 2, on type aaq.
            this.Handle076 = new RangedEntry(ItemCatalog.Messages2.wbs, 53, 0, true, new ab.aaq(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.999), MeasureKind.Ratio), 2, ((string)(ResourceLookup.ajpe())));
            this.Handle077 = new RangedEntry(ItemCatalog.Messages2.wbt, 53, 1, true, new ab.aaq(4), EntryLevel.Unknown, MeasureKind.Milliamps, new Measurement(new Bounds(-128, 127.99609375), MeasureKind.Milliamps), 2, ((string)(ResourceLookup.ajpf())));
            // Code 54 gives sensor number 3. Its labels again come from ajpe for Ratio and ajpf
            // for Milliamps.
            this.Handle078 = new RangedEntry(ItemCatalog.Messages2.wbu, 54, 0, true, new ab.aar(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.999), MeasureKind.Ratio), 3, ((string)(ResourceLookup.ajpe())));
            this.Handle079 = new RangedEntry(ItemCatalog.Messages2.wbv, 54, 1, true, new ab.aar(4), EntryLevel.Unknown, MeasureKind.Milliamps, new Measurement(new Bounds(-128, 127.99609375), MeasureKind.Milliamps), 3, ((string)(ResourceLookup.ajpf())));
            // Code 55 gives sensor number 4, on type aas.
            this.Handle080 = new RangedEntry(ItemCatalog.Messages2.wbw, 55, 0, true, new ab.aas(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.999), MeasureKind.Ratio), 4, ((string)(ResourceLookup.ajpe())));
            this.Handle081 = new RangedEntry(ItemCatalog.Messages2.wbx, 55, 1, true, new ab.aas(4), EntryLevel.Unknown, MeasureKind.Milliamps, new Measurement(new Bounds(-128, 127.99609375), MeasureKind.Milliamps), 4, ((string)(ResourceLookup.ajpf())));
            // Code 56 gives sensor number 56 − 51 = 5, on type aat.
            this.Handle082 = new RangedEntry(ItemCatalog.Messages2.wby, 56, 0, true, new ab.aat(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.999), MeasureKind.Ratio), 5, ((string)(ResourceLookup.ajpe())));
            this.Handle083 = new RangedEntry(ItemCatalog.Messages2.wbz, 56, 1, true, new ab.aat(4), EntryLevel.Unknown, MeasureKind.Milliamps, new Measurement(new Bounds(-128, 127.99609375), MeasureKind.Milliamps), 5, ((string)(ResourceLookup.ajpf())));
            // Code 57 gives sensor number 6, on type aau.
            this.Handle084 = new RangedEntry(ItemCatalog.Messages2.wca, 57, 0, true, new ab.aau(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.999), MeasureKind.Ratio), 6, ((string)(ResourceLookup.ajpe())));
            this.Handle085 = new RangedEntry(ItemCatalog.Messages2.wcb, 57, 1, true, new ab.aau(4), EntryLevel.Unknown, MeasureKind.Milliamps, new Measurement(new Bounds(-128, 127.99609375), MeasureKind.Milliamps), 6, ((string)(ResourceLookup.ajpf())));
            // Code 58 gives sensor number 7, on type aav.
            this.Handle086 = new RangedEntry(ItemCatalog.Messages2.wcc, 58, 0, true, new ab.aav(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.999), MeasureKind.Ratio), 7, ((string)(ResourceLookup.ajpe())));
            this.Handle087 = new RangedEntry(ItemCatalog.Messages2.wcd, 58, 1, true, new ab.aav(4), EntryLevel.Unknown, MeasureKind.Milliamps, new Measurement(new Bounds(-128, 127.99609375), MeasureKind.Milliamps), 7, ((string)(ResourceLookup.ajpf())));
            // Code 59 gives sensor number 8 and is the last RangedEntry in the catalogue. Every
            // later multi-row code uses NumberedEntry and tells its rows apart only by sub-index.
            this.Handle088 = new RangedEntry(ItemCatalog.Messages2.wce, 59, 0, true, new ab.aaw(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.999), MeasureKind.Ratio), 8, ((string)(ResourceLookup.ajpe())));
            this.Handle089 = new RangedEntry(ItemCatalog.Messages2.wcf, 59, 1, true, new ab.aaw(4), EntryLevel.Unknown, MeasureKind.Milliamps, new Measurement(new Bounds(-128, 127.99609375), MeasureKind.Milliamps), 8, ((string)(ResourceLookup.ajpf())));
            // Codes 60 to 63 are four single Temperature rows from -40 to 6513.5, built with 2, a
            // span of 6553.5. In code order their types are aay, aba, aaz, abb, so code 61 takes
            // aba and code 62 takes aaz rather than the other way round.
            this.Handle090 = new NumberedEntry(ItemCatalog.Messages2.wcg, 60, 0, true, new ab.aay(2), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle091 = new NumberedEntry(ItemCatalog.Messages2.wch, 61, 0, true, new ab.aba(2), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle092 = new NumberedEntry(ItemCatalog.Messages2.wci, 62, 0, true, new ab.aaz(2), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle093 = new NumberedEntry(ItemCatalog.Messages2.wcj, 63, 0, true, new ab.abb(2), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            // Code 64 is the third every-32nd row, type ahe.
            this.Handle094 = new NumberedEntry(ItemCatalog.Messages2.wck, 64, 0, false, new ab.ahe(4), EntryLevel.Unknown, MeasureKind.None, null, false);
            // Code 65 has the shape of the every-32nd rows: false fourth argument, null
            // Measurement, built with 4. However, it is not a multiple of 32, it sits at level
            // VeryLow and it uses abc rather than an ah-series type. Code that picks those rows
            // out by shape rather than by code would catch this row too.
            this.Handle095 = new NumberedEntry(ItemCatalog.Messages2.wcl, 65, 0, false, new ab.abc(4), EntryLevel.VeryLow, MeasureKind.None, null, false);
            // Code 66 is a Volts row from 0 to 65.535 at level Low. Code 185 has two more Volts
            // rows with the same top.
            this.Handle096 = new NumberedEntry(ItemCatalog.Messages2.wcm, 66, 0, true, new ab.abd(2), EntryLevel.Low, MeasureKind.Volts, new Measurement(new Bounds(0, 65.535), MeasureKind.Volts), false);
            // Code 67 is a Percentage row whose top is 25700, that is 257 × 100. Any logic that
            // assumes a Percentage stays within 0 to 100 does not hold for this row.
            this.Handle097 = new NumberedEntry(ItemCatalog.Messages2.wcn, 67, 0, true, new ab.abe(2), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 25700), MeasureKind.Percentage), false);
            // Code 68 has the Ratio range of 0 to 1.9988175 used in codes 36 to 43. As a
            // NumberedEntry, however, it carries no sensor number or label.
            this.Handle098 = new NumberedEntry(ItemCatalog.Messages2.wco, 68, 0, true, new ab.abf(2), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 1.9988175), MeasureKind.Ratio), false);
            // Code 69 is a Default Percentage row built with 1.
            this.Handle099 = new NumberedEntry(ItemCatalog.Messages2.wcp, 69, 0, true, new ab.abg(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            // Code 70 is the second of the three Medium rows, with a Temperature range of -40 to
            // 215.
            this.Handle100 = new NumberedEntry(ItemCatalog.Messages2.wcq, 70, 0, true, new ab.abh(1), EntryLevel.Medium, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            // Codes 71 to 76 are six consecutive Default Percentage rows. Their types abi to abn
            // advance one letter per code, each built with 1.
            this.Handle101 = new NumberedEntry(ItemCatalog.Messages2.wcr, 71, 0, true, new ab.abi(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            this.Handle102 = new NumberedEntry(ItemCatalog.Messages2.wcs, 72, 0, true, new ab.abj(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            this.Handle103 = new NumberedEntry(ItemCatalog.Messages2.wct, 73, 0, true, new ab.abk(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            this.Handle104 = new NumberedEntry(ItemCatalog.Messages2.wcu, 74, 0, true, new ab.abl(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            this.Handle105 = new NumberedEntry(ItemCatalog.Messages2.wcv, 75, 0, true, new ab.abm(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            this.Handle106 = new NumberedEntry(ItemCatalog.Messages2.wcw, 76, 0, true, new ab.abn(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            // Codes 77 and 78 are VeryLow Minutes rows from 0 to 65535 built with 2. They differ
            // only in type and key.
            this.Handle107 = new NumberedEntry(ItemCatalog.Messages2.wcx, 77, 0, true, new ab.abo(2), EntryLevel.VeryLow, MeasureKind.Minutes, new Measurement(new Bounds(0, 65535), MeasureKind.Minutes), false);
            // Code 78 mirrors code 77 with type abp. It is one of the Minutes rows with a 65535
            // top, along with codes 139, 184 and 202.
            this.Handle108 = new NumberedEntry(ItemCatalog.Messages2.wcy, 78, 0, true, new ab.abp(2), EntryLevel.VeryLow, MeasureKind.Minutes, new Measurement(new Bounds(0, 65535), MeasureKind.Minutes), false);
            // Codes 79 and 80 are the only rows that set the trailing flag while passing false as
            // the fourth argument and no Measurement. Elsewhere the flag marks the sub-index 0 row
            // of a multi-row code, so a filter on the flag picks up these two single rows as well.
            this.Handle109 = new NumberedEntry(ItemCatalog.Messages2.wcz, 79, 0, false, new ab.abq(4), EntryLevel.VeryLow, MeasureKind.None, null, true);
            // Code 80 mirrors code 79 with type abr, also built with 4 and at level VeryLow.
            this.Handle110 = new NumberedEntry(ItemCatalog.Messages2.wda, 80, 0, false, new ab.abr(4), EntryLevel.VeryLow, MeasureKind.None, null, true);
            // Code 81 is a VeryLow kind None row from 0 to 255 that leaves the trailing flag
            // unset.
            this.Handle111 = new NumberedEntry(ItemCatalog.Messages2.wdb, 81, 0, true, new ab.abs(1), EntryLevel.VeryLow, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            // Code 82 is the last Medium row and uses Measurement.Default.
            this.Handle112 = new NumberedEntry(ItemCatalog.Messages2.wdc, 82, 0, true, new ab.abt(1), EntryLevel.Medium, MeasureKind.Percentage, Measurement.Default, false);
            // Code 83 is VaporPressure from 0 to 327675 and code 84 runs from -32768 to 32767.
            // Both are built with 2, and code 84 is the signed one, with a span of 65535.
            this.Handle113 = new NumberedEntry(ItemCatalog.Messages2.wdd, 83, 0, true, new ab.abu(2), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(0, 327675), MeasureKind.VaporPressure), false);
            this.Handle114 = new NumberedEntry(ItemCatalog.Messages2.wde, 84, 0, true, new ab.abv(2), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-32768, 32767), MeasureKind.VaporPressure), false);
            // Codes 85 to 88 repeat the paired layout of codes 6 to 9: two Percentage rows per
            // code from -100 to 99.21875. Unlike codes 20 to 27 they use NumberedEntry, so these
            // pairs carry no sensor number or label.
            this.Handle115 = new NumberedEntry(ItemCatalog.Messages2.wdf, 85, 0, true, new ab.abx(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            this.Handle116 = new NumberedEntry(ItemCatalog.Messages2.wdg, 85, 1, true, new ab.abx(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            // Code 86 follows the same pairing with type aby. Each of its rows gets its own
            // instance.
            this.Handle117 = new NumberedEntry(ItemCatalog.Messages2.wdh, 86, 0, true, new ab.aby(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            this.Handle118 = new NumberedEntry(ItemCatalog.Messages2.wdi, 86, 1, true, new ab.aby(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            // Code 87 follows the same pairing with type abz.
            this.Handle119 = new NumberedEntry(ItemCatalog.Messages2.wdj, 87, 0, true, new ab.abz(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            this.Handle120 = new NumberedEntry(ItemCatalog.Messages2.wdk, 87, 1, true, new ab.abz(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            // Code 88 closes these pairs with type aca. The next multi-row codes start at code
            // 100.
            this.Handle121 = new NumberedEntry(ItemCatalog.Messages2.wdl, 88, 0, true, new ab.aca(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            this.Handle122 = new NumberedEntry(ItemCatalog.Messages2.wdm, 88, 1, true, new ab.aca(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.21875), MeasureKind.Percentage), false);
            // Code 89 is FluidPressure from 0 to 655350, the same range as code 35.
            this.Handle123 = new NumberedEntry(ItemCatalog.Messages2.wdn, 89, 0, true, new ab.acb(2), EntryLevel.Unknown, MeasureKind.FluidPressure, new Measurement(new Bounds(0, 655350), MeasureKind.FluidPressure), false);
            // Code 90 is a Default Percentage row.
            this.Handle124 = new NumberedEntry(ItemCatalog.Messages2.wdo, 90, 0, true, new ab.acc(1), EntryLevel.Unknown, MeasureKind.Percentage, Measurement.Default, false);
            // Code 91 is the only row at level MediumHigh. High appears only at codes 150, 151 and
            // 154, and Medium only at 15, 70 and 82, so most rows stay at Unknown, VeryLow or Low.
            this.Handle125 = new NumberedEntry(ItemCatalog.Messages2.wdp, 91, 0, true, new ab.acd(1), EntryLevel.MediumHigh, MeasureKind.Percentage, Measurement.Default, false);
            // Code 92 is a Temperature row from -40 to 215 at level Low.
            this.Handle126 = new NumberedEntry(ItemCatalog.Messages2.wdq, 92, 0, true, new ab.ace(1), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            // Code 93 is the second TimingAngle row. Its range runs from -210 to 301.9921875, a
            // span of 511.9921875, about four times code 14's 127.5.
            this.Handle127 = new NumberedEntry(ItemCatalog.Messages2.wdr, 93, 0, true, new ab.acf(2), EntryLevel.Unknown, MeasureKind.TimingAngle, new Measurement(new Bounds(-210, 301.9921875), MeasureKind.TimingAngle), false);
            // Code 94 is FuelRate from 0 to 3276.75. Code 133's FuelRate rows top out at 327.675,
            // one tenth of this.
            this.Handle128 = new NumberedEntry(ItemCatalog.Messages2.wds, 94, 0, true, new ab.acg(2), EntryLevel.Unknown, MeasureKind.FuelRate, new Measurement(new Bounds(0, 3276.75), MeasureKind.FuelRate), false);
            // Code 95 is a VeryLow kind None row ranged 0 to 16, the same range as code 3.
            this.Handle129 = new NumberedEntry(ItemCatalog.Messages2.wdt, 95, 0, true, new ab.ach(1), EntryLevel.VeryLow, MeasureKind.None, new Measurement(new Bounds(0, 16), MeasureKind.None), false);
            // Code 96 is the fourth every-32nd row, type ahf.
            this.Handle130 = new NumberedEntry(ItemCatalog.Messages2.wdu, 96, 0, false, new ab.ahf(4), EntryLevel.Unknown, MeasureKind.None, null, false);
            // Codes 97 and 98 are single Percentage rows from -125 to 130, a span of 255. The same
            // range recurs on all five rows of code 100 and on code 142.
            this.Handle131 = new NumberedEntry(ItemCatalog.Messages2.wdv, 97, 0, true, new ab.aci(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-125, 130), MeasureKind.Percentage), false);
            this.Handle132 = new NumberedEntry(ItemCatalog.Messages2.wdw, 98, 0, true, new ab.acj(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-125, 130), MeasureKind.Percentage), false);
            // Code 99 is Torque from 0 to 65535 built with 2. Code 205 later gives the same range
            // to its last two Torque rows.
            this.Handle133 = new NumberedEntry(ItemCatalog.Messages2.wdx, 99, 0, true, new ab.ack(2), EntryLevel.Unknown, MeasureKind.Torque, new Measurement(new Bounds(0, 65535), MeasureKind.Torque), false);
            // Code 100 is the first code with more than two rows: five rows, sub-index 0 to 4, all
            // Percentage from -125 to 130, each with its own ab.acl(5) instance. None of them sets
            // the trailing flag, unlike the sub-index 0 rows of most later multi-row codes.
            this.Handle134 = new NumberedEntry(ItemCatalog.Messages2.wdy, 100, 0, true, new ab.acl(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-125, 130), MeasureKind.Percentage), false);
            this.Handle135 = new NumberedEntry(ItemCatalog.Messages2.wdz, 100, 1, true, new ab.acl(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-125, 130), MeasureKind.Percentage), false);
            this.Handle136 = new NumberedEntry(ItemCatalog.Messages2.wea, 100, 2, true, new ab.acl(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-125, 130), MeasureKind.Percentage), false);
            this.Handle137 = new NumberedEntry(ItemCatalog.Messages2.web, 100, 3, true, new ab.acl(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-125, 130), MeasureKind.Percentage), false);
            this.Handle138 = new NumberedEntry(ItemCatalog.Messages2.wec, 100, 4, true, new ab.acl(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-125, 130), MeasureKind.Percentage), false);
            // Code 101 is the first code whose sub-index 0 row sets the trailing flag. That head
            // is kind None and ranged 0 to 255, and the rows that follow hold the separate values.
            // All six rows share ab.acm(2)'s type and argument but each gets a separate instance.
            this.Handle139 = new NumberedEntry(ItemCatalog.Messages2.wed, 101, 0, true, new ab.acm(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            // Sub-indexes 1 to 4 of code 101 are ranged 0 to 1 and sub-index 5 is ranged 0 to 15.
            // The rows of one code need not share a range even when they share a kind.
            this.Handle140 = new NumberedEntry(ItemCatalog.Messages2.wee, 101, 1, true, new ab.acm(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle141 = new NumberedEntry(ItemCatalog.Messages2.wef, 101, 2, true, new ab.acm(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle142 = new NumberedEntry(ItemCatalog.Messages2.weg, 101, 3, true, new ab.acm(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle143 = new NumberedEntry(ItemCatalog.Messages2.weh, 101, 4, true, new ab.acm(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            // Sub-index 5 widens to 0 to 15. It is still kind None, like every row of code 101.
            this.Handle144 = new NumberedEntry(ItemCatalog.Messages2.wei, 101, 5, true, new ab.acm(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 15), MeasureKind.None), false);
            // Code 102's flagged sub-index 0 is ranged 0 to 3 rather than 0 to 255, so the flag is
            // not tied to one range. Sub-indexes 1 and 2 are Airflow from 0 to 2047.96875.
            this.Handle145 = new NumberedEntry(ItemCatalog.Messages2.wej, 102, 0, true, new ab.acn(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), true);
            this.Handle146 = new NumberedEntry(ItemCatalog.Messages2.wek, 102, 1, true, new ab.acn(5), EntryLevel.Unknown, MeasureKind.Airflow, new Measurement(new Bounds(0, 2047.96875), MeasureKind.Airflow), false);
            this.Handle147 = new NumberedEntry(ItemCatalog.Messages2.wel, 102, 2, true, new ab.acn(5), EntryLevel.Unknown, MeasureKind.Airflow, new Measurement(new Bounds(0, 2047.96875), MeasureKind.Airflow), false);
            // Code 103 is a three-row VeryLow code whose flagged head is ranged 0 to 1, followed
            // by two Temperature rows from -40 to 215. Every row repeats VeryLow, because all rows
            // of a code carry the same level throughout the catalogue.
            this.Handle148 = new NumberedEntry(ItemCatalog.Messages2.wem, 103, 0, true, new ab.aco(3), EntryLevel.VeryLow, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), true);
            this.Handle149 = new NumberedEntry(ItemCatalog.Messages2.wen, 103, 1, true, new ab.aco(3), EntryLevel.VeryLow, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle150 = new NumberedEntry(ItemCatalog.Messages2.weo, 103, 2, true, new ab.aco(3), EntryLevel.VeryLow, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            // Code 104 has seven rows at level Low: the flagged head, then six Temperature rows at
            // sub-indexes 1 to 6. All seven instances are built with argument 7.
            this.Handle151 = new NumberedEntry(ItemCatalog.Messages2.wep, 104, 0, true, new ab.acp(7), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle152 = new NumberedEntry(ItemCatalog.Messages2.weq, 104, 1, true, new ab.acp(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle153 = new NumberedEntry(ItemCatalog.Messages2.wer, 104, 2, true, new ab.acp(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle154 = new NumberedEntry(ItemCatalog.Messages2.wes, 104, 3, true, new ab.acp(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle155 = new NumberedEntry(ItemCatalog.Messages2.wet, 104, 4, true, new ab.acp(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle156 = new NumberedEntry(ItemCatalog.Messages2.weu, 104, 5, true, new ab.acp(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle157 = new NumberedEntry(ItemCatalog.Messages2.wev, 104, 6, true, new ab.acp(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            // Code 105 mixes two Percentage ranges in one code. Sub-indexes 1, 2, 4 and 5 run 0 to
            // 100, while sub-indexes 3 and 6 run -100 to 99.22. The range of a row has to be read
            // from that row, not inferred from its neighbours.
            this.Handle158 = new NumberedEntry(ItemCatalog.Messages2.wew, 105, 0, true, new ab.acq(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle159 = new NumberedEntry(ItemCatalog.Messages2.wex, 105, 1, true, new ab.acq(7), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle160 = new NumberedEntry(ItemCatalog.Messages2.wey, 105, 2, true, new ab.acq(7), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            // Sub-index 3 is the first signed row in code 105. Sub-index 6 repeats its range after
            // two more 0 to 100 rows.
            this.Handle161 = new NumberedEntry(ItemCatalog.Messages2.wez, 105, 3, true, new ab.acq(7), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.22), MeasureKind.Percentage), false);
            this.Handle162 = new NumberedEntry(ItemCatalog.Messages2.wfa, 105, 4, true, new ab.acq(7), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle163 = new NumberedEntry(ItemCatalog.Messages2.wfb, 105, 5, true, new ab.acq(7), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle164 = new NumberedEntry(ItemCatalog.Messages2.wfc, 105, 6, true, new ab.acq(7), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.22), MeasureKind.Percentage), false);
            // Code 106 has five rows: the flagged head and four Percentage rows from 0 to 100, all
            // on ab.acr(5).
            this.Handle165 = new NumberedEntry(ItemCatalog.Messages2.wfd, 106, 0, true, new ab.acr(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle166 = new NumberedEntry(ItemCatalog.Messages2.wfe, 106, 1, true, new ab.acr(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle167 = new NumberedEntry(ItemCatalog.Messages2.wff, 106, 2, true, new ab.acr(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle168 = new NumberedEntry(ItemCatalog.Messages2.wfg, 106, 3, true, new ab.acr(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle169 = new NumberedEntry(ItemCatalog.Messages2.wfh, 106, 4, true, new ab.acr(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            // Code 107 holds four Temperature rows at level Low whose top is 980 rather than 215
            // or 6513.5. With -40 as the floor, the span is 1020.
            this.Handle170 = new NumberedEntry(ItemCatalog.Messages2.wfi, 107, 0, true, new ab.acs(5), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle171 = new NumberedEntry(ItemCatalog.Messages2.wfj, 107, 1, true, new ab.acs(5), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 980), MeasureKind.Temperature), false);
            this.Handle172 = new NumberedEntry(ItemCatalog.Messages2.wfk, 107, 2, true, new ab.acs(5), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 980), MeasureKind.Temperature), false);
            this.Handle173 = new NumberedEntry(ItemCatalog.Messages2.wfl, 107, 3, true, new ab.acs(5), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 980), MeasureKind.Temperature), false);
            this.Handle174 = new NumberedEntry(ItemCatalog.Messages2.wfm, 107, 4, true, new ab.acs(5), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 980), MeasureKind.Temperature), false);
            // Code 108 repeats code 106's layout, a head and four 0 to 100 Percentage rows, with
            // type act.
            this.Handle175 = new NumberedEntry(ItemCatalog.Messages2.wfn, 108, 0, true, new ab.act(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle176 = new NumberedEntry(ItemCatalog.Messages2.wfo, 108, 1, true, new ab.act(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle177 = new NumberedEntry(ItemCatalog.Messages2.wfp, 108, 2, true, new ab.act(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle178 = new NumberedEntry(ItemCatalog.Messages2.wfq, 108, 3, true, new ab.act(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle179 = new NumberedEntry(ItemCatalog.Messages2.wfr, 108, 4, true, new ab.act(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            // Code 109 is built with 11, and its six value rows alternate between two kinds.
            // Sub-indexes 1, 2, 4 and 5 are Pressure from 0 to 655350, while sub-indexes 3 and 6
            // are Temperature from -40 to 215.
            this.Handle180 = new NumberedEntry(ItemCatalog.Messages2.wfs, 109, 0, true, new ab.acu(11), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle181 = new NumberedEntry(ItemCatalog.Messages2.wft, 109, 1, true, new ab.acu(11), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655350), MeasureKind.Pressure), false);
            this.Handle182 = new NumberedEntry(ItemCatalog.Messages2.wfu, 109, 2, true, new ab.acu(11), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655350), MeasureKind.Pressure), false);
            // Sub-index 3 breaks the run of Pressure rows with a Temperature row. The pattern of
            // two Pressure rows followed by one Temperature row then repeats at sub-indexes 4 to
            // 6.
            this.Handle183 = new NumberedEntry(ItemCatalog.Messages2.wfv, 109, 3, true, new ab.acu(11), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle184 = new NumberedEntry(ItemCatalog.Messages2.wfw, 109, 4, true, new ab.acu(11), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655350), MeasureKind.Pressure), false);
            this.Handle185 = new NumberedEntry(ItemCatalog.Messages2.wfx, 109, 5, true, new ab.acu(11), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655350), MeasureKind.Pressure), false);
            this.Handle186 = new NumberedEntry(ItemCatalog.Messages2.wfy, 109, 6, true, new ab.acu(11), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            // Code 110 has four Pressure rows from 0 to 655350 after its head, built with 9.
            this.Handle187 = new NumberedEntry(ItemCatalog.Messages2.wfz, 110, 0, true, new ab.acv(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle188 = new NumberedEntry(ItemCatalog.Messages2.wga, 110, 1, true, new ab.acv(9), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655350), MeasureKind.Pressure), false);
            this.Handle189 = new NumberedEntry(ItemCatalog.Messages2.wgb, 110, 2, true, new ab.acv(9), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655350), MeasureKind.Pressure), false);
            this.Handle190 = new NumberedEntry(ItemCatalog.Messages2.wgc, 110, 3, true, new ab.acv(9), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655350), MeasureKind.Pressure), false);
            this.Handle191 = new NumberedEntry(ItemCatalog.Messages2.wgd, 110, 4, true, new ab.acv(9), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655350), MeasureKind.Pressure), false);
            // Code 111 has two Pressure rows from 0 to 2040 after its head, built with 3.
            this.Handle192 = new NumberedEntry(ItemCatalog.Messages2.wge, 111, 0, true, new ab.acw(3), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle193 = new NumberedEntry(ItemCatalog.Messages2.wgf, 111, 1, true, new ab.acw(3), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 2040), MeasureKind.Pressure), false);
            this.Handle194 = new NumberedEntry(ItemCatalog.Messages2.wgg, 111, 2, true, new ab.acw(3), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 2040), MeasureKind.Pressure), false);
            // Code 112 is the only code that uses the Boost kind, with four rows from 0 to
            // 2047.96875. That top also appears on code 102's Airflow rows and code 135's Pressure
            // rows, although the kinds differ.
            this.Handle195 = new NumberedEntry(ItemCatalog.Messages2.wgh, 112, 0, true, new ab.acx(10), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle196 = new NumberedEntry(ItemCatalog.Messages2.wgi, 112, 1, true, new ab.acx(10), EntryLevel.Unknown, MeasureKind.Boost, new Measurement(new Bounds(0, 2047.96875), MeasureKind.Boost), false);
            this.Handle197 = new NumberedEntry(ItemCatalog.Messages2.wgj, 112, 2, true, new ab.acx(10), EntryLevel.Unknown, MeasureKind.Boost, new Measurement(new Bounds(0, 2047.96875), MeasureKind.Boost), false);
            this.Handle198 = new NumberedEntry(ItemCatalog.Messages2.wgk, 112, 3, true, new ab.acx(10), EntryLevel.Unknown, MeasureKind.Boost, new Measurement(new Bounds(0, 2047.96875), MeasureKind.Boost), false);
            this.Handle199 = new NumberedEntry(ItemCatalog.Messages2.wgl, 112, 4, true, new ab.acx(10), EntryLevel.Unknown, MeasureKind.Boost, new Measurement(new Bounds(0, 2047.96875), MeasureKind.Boost), false);
            // Sub-indexes 5 and 6 of code 112 drop to kind None with a range of 0 to 3. One code
            // can end with rows of a different kind from those in its middle.
            this.Handle200 = new NumberedEntry(ItemCatalog.Messages2.wgm, 112, 5, true, new ab.acx(10), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            this.Handle201 = new NumberedEntry(ItemCatalog.Messages2.wgn, 112, 6, true, new ab.acx(10), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            // Code 113 follows code 112's outline: flagged head, four value rows, then two kind
            // None rows ranged 0 to 3. Its value rows are Percentage from 0 to 100, and it is
            // built with 6 instead of 10.
            this.Handle202 = new NumberedEntry(ItemCatalog.Messages2.wgo, 113, 0, true, new ab.acy(6), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle203 = new NumberedEntry(ItemCatalog.Messages2.wgp, 113, 1, true, new ab.acy(6), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle204 = new NumberedEntry(ItemCatalog.Messages2.wgq, 113, 2, true, new ab.acy(6), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle205 = new NumberedEntry(ItemCatalog.Messages2.wgr, 113, 3, true, new ab.acy(6), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle206 = new NumberedEntry(ItemCatalog.Messages2.wgs, 113, 4, true, new ab.acy(6), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle207 = new NumberedEntry(ItemCatalog.Messages2.wgt, 113, 5, true, new ab.acy(6), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            this.Handle208 = new NumberedEntry(ItemCatalog.Messages2.wgu, 113, 6, true, new ab.acy(6), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            // Code 114 has four Percentage rows from 0 to 100 after its head, built with 5.
            this.Handle209 = new NumberedEntry(ItemCatalog.Messages2.wgv, 114, 0, true, new ab.acz(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle210 = new NumberedEntry(ItemCatalog.Messages2.wgw, 114, 1, true, new ab.acz(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle211 = new NumberedEntry(ItemCatalog.Messages2.wgx, 114, 2, true, new ab.acz(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle212 = new NumberedEntry(ItemCatalog.Messages2.wgy, 114, 3, true, new ab.acz(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle213 = new NumberedEntry(ItemCatalog.Messages2.wgz, 114, 4, true, new ab.acz(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            // Code 115 has two Pressure rows from 0 to 655.35 after its head. The same top appears
            // on code 16's Airflow row.
            this.Handle214 = new NumberedEntry(ItemCatalog.Messages2.wha, 115, 0, true, new ab.ada(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle215 = new NumberedEntry(ItemCatalog.Messages2.whb, 115, 1, true, new ab.ada(5), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655.35), MeasureKind.Pressure), false);
            this.Handle216 = new NumberedEntry(ItemCatalog.Messages2.whc, 115, 2, true, new ab.ada(5), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655.35), MeasureKind.Pressure), false);
            // Code 116 has two RPM rows from 0 to 655350, the widest RPM range in the catalogue
            // and 40 × 16383.75, forty times the top of code 12.
            this.Handle217 = new NumberedEntry(ItemCatalog.Messages2.whd, 116, 0, true, new ab.adb(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle218 = new NumberedEntry(ItemCatalog.Messages2.whe, 116, 1, true, new ab.adb(5), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(0, 655350), MeasureKind.RPM), false);
            this.Handle219 = new NumberedEntry(ItemCatalog.Messages2.whf, 116, 2, true, new ab.adb(5), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(0, 655350), MeasureKind.RPM), false);
            // Code 117 holds two Temperature ranges at level Low. Sub-indexes 1 and 2 stop at 215,
            // while 3 and 4 reach 6513.5. Code 118 has the same layout with its own type.
            this.Handle220 = new NumberedEntry(ItemCatalog.Messages2.whg, 117, 0, true, new ab.adc(7), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle221 = new NumberedEntry(ItemCatalog.Messages2.whh, 117, 1, true, new ab.adc(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle222 = new NumberedEntry(ItemCatalog.Messages2.whi, 117, 2, true, new ab.adc(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            // Sub-index 3 is the first row of code 117 with the wider range. The floor stays at
            // -40, so only the top moves.
            this.Handle223 = new NumberedEntry(ItemCatalog.Messages2.whj, 117, 3, true, new ab.adc(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle224 = new NumberedEntry(ItemCatalog.Messages2.whk, 117, 4, true, new ab.adc(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            // Code 118 copies code 117 row for row, including the split at sub-index 3, with type
            // ade.
            this.Handle225 = new NumberedEntry(ItemCatalog.Messages2.whl, 118, 0, true, new ab.ade(7), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle226 = new NumberedEntry(ItemCatalog.Messages2.whm, 118, 1, true, new ab.ade(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle227 = new NumberedEntry(ItemCatalog.Messages2.whn, 118, 2, true, new ab.ade(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle228 = new NumberedEntry(ItemCatalog.Messages2.who, 118, 3, true, new ab.ade(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle229 = new NumberedEntry(ItemCatalog.Messages2.whp, 118, 4, true, new ab.ade(7), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            // Code 119 has four Temperature rows from -40 to 215 at level Low, built with 5.
            this.Handle230 = new NumberedEntry(ItemCatalog.Messages2.whq, 119, 0, true, new ab.adf(5), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle231 = new NumberedEntry(ItemCatalog.Messages2.whr, 119, 1, true, new ab.adf(5), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle232 = new NumberedEntry(ItemCatalog.Messages2.whs, 119, 2, true, new ab.adf(5), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle233 = new NumberedEntry(ItemCatalog.Messages2.wht, 119, 3, true, new ab.adf(5), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle234 = new NumberedEntry(ItemCatalog.Messages2.whu, 119, 4, true, new ab.adf(5), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            // Codes 120 and 121 each hold four Temperature rows from -40 to 6513.5 at level Low,
            // built with 9. They differ only in type, adh versus adi, and in keys.
            this.Handle235 = new NumberedEntry(ItemCatalog.Messages2.whv, 120, 0, true, new ab.adh(9), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle236 = new NumberedEntry(ItemCatalog.Messages2.whw, 120, 1, true, new ab.adh(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle237 = new NumberedEntry(ItemCatalog.Messages2.whx, 120, 2, true, new ab.adh(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle238 = new NumberedEntry(ItemCatalog.Messages2.why, 120, 3, true, new ab.adh(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle239 = new NumberedEntry(ItemCatalog.Messages2.whz, 120, 4, true, new ab.adh(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            // Code 121 repeats code 120 exactly apart from type adi and its keys.
            this.Handle240 = new NumberedEntry(ItemCatalog.Messages2.wia, 121, 0, true, new ab.adi(9), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle241 = new NumberedEntry(ItemCatalog.Messages2.wib, 121, 1, true, new ab.adi(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle242 = new NumberedEntry(ItemCatalog.Messages2.wic, 121, 2, true, new ab.adi(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle243 = new NumberedEntry(ItemCatalog.Messages2.wid, 121, 3, true, new ab.adi(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle244 = new NumberedEntry(ItemCatalog.Messages2.wie, 121, 4, true, new ab.adi(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            // Code 122's sub-index 1 is a signed Pressure range from -327.68 to 327.67, while
            // sub-indexes 2 and 3 are unsigned, from 0 to 655.35. Both spans are 655.35 wide, one
            // shifted down by 327.68. Code 123 repeats this layout.
            this.Handle245 = new NumberedEntry(ItemCatalog.Messages2.wif, 122, 0, true, new ab.adl(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle246 = new NumberedEntry(ItemCatalog.Messages2.wig, 122, 1, true, new ab.adl(7), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(-327.68, 327.67), MeasureKind.Pressure), false);
            this.Handle247 = new NumberedEntry(ItemCatalog.Messages2.wih, 122, 2, true, new ab.adl(7), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655.35), MeasureKind.Pressure), false);
            this.Handle248 = new NumberedEntry(ItemCatalog.Messages2.wii, 122, 3, true, new ab.adl(7), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655.35), MeasureKind.Pressure), false);
            // Code 123 copies code 122 with type adm: one signed and two unsigned Pressure rows
            // after the head.
            this.Handle249 = new NumberedEntry(ItemCatalog.Messages2.wij, 123, 0, true, new ab.adm(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle250 = new NumberedEntry(ItemCatalog.Messages2.wik, 123, 1, true, new ab.adm(7), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(-327.68, 327.67), MeasureKind.Pressure), false);
            this.Handle251 = new NumberedEntry(ItemCatalog.Messages2.wil, 123, 2, true, new ab.adm(7), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655.35), MeasureKind.Pressure), false);
            this.Handle252 = new NumberedEntry(ItemCatalog.Messages2.wim, 123, 3, true, new ab.adm(7), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655.35), MeasureKind.Pressure), false);
            // Code 124 repeats codes 120 and 121 with type adn: Low, built with 9, four
            // Temperature rows up to 6513.5.
            this.Handle253 = new NumberedEntry(ItemCatalog.Messages2.win, 124, 0, true, new ab.adn(9), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle254 = new NumberedEntry(ItemCatalog.Messages2.wio, 124, 1, true, new ab.adn(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle255 = new NumberedEntry(ItemCatalog.Messages2.wip, 124, 2, true, new ab.adn(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle256 = new NumberedEntry(ItemCatalog.Messages2.wiq, 124, 3, true, new ab.adn(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle257 = new NumberedEntry(ItemCatalog.Messages2.wir, 124, 4, true, new ab.adn(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            // Codes 125 and 126 are single kind None rows ranged 0 to 255 and built with 1. They
            // look like the head rows of multi-row codes but do not set the trailing flag.
            this.Handle258 = new NumberedEntry(ItemCatalog.Messages2.wis, 125, 0, true, new ab.ado(1), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            this.Handle259 = new NumberedEntry(ItemCatalog.Messages2.wit, 126, 0, true, new ab.adp(1), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            // Code 127 has a flagged head and then three Seconds rows whose top is 4294967295.
            // That literal is too large for int, so C# gives it the type uint.
            this.Handle260 = new NumberedEntry(ItemCatalog.Messages2.wiu, 127, 0, true, new ab.adq(13), EntryLevel.VeryLow, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle261 = new NumberedEntry(ItemCatalog.Messages2.wiv, 127, 1, true, new ab.adq(13), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle262 = new NumberedEntry(ItemCatalog.Messages2.wiw, 127, 2, true, new ab.adq(13), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle263 = new NumberedEntry(ItemCatalog.Messages2.wix, 127, 3, true, new ab.adq(13), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            // Code 128 is the fifth every-32nd row, type ahg.
            this.Handle264 = new NumberedEntry(ItemCatalog.Messages2.wiy, 128, 0, false, new ab.ahg(4), EntryLevel.Unknown, MeasureKind.None, null, false);
            // Code 129 has eleven rows, sub-index 0 to 10, each built with 41, the largest
            // argument in the catalogue. After the flagged head come ten Seconds rows, all ranged
            // 0 to 4294967295.
            this.Handle265 = new NumberedEntry(ItemCatalog.Messages2.wiz, 129, 0, true, new ab.ads(41), EntryLevel.VeryLow, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle266 = new NumberedEntry(ItemCatalog.Messages2.wja, 129, 1, true, new ab.ads(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle267 = new NumberedEntry(ItemCatalog.Messages2.wjb, 129, 2, true, new ab.ads(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle268 = new NumberedEntry(ItemCatalog.Messages2.wjc, 129, 3, true, new ab.ads(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle269 = new NumberedEntry(ItemCatalog.Messages2.wjd, 129, 4, true, new ab.ads(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle270 = new NumberedEntry(ItemCatalog.Messages2.wje, 129, 5, true, new ab.ads(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle271 = new NumberedEntry(ItemCatalog.Messages2.wjf, 129, 6, true, new ab.ads(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle272 = new NumberedEntry(ItemCatalog.Messages2.wjg, 129, 7, true, new ab.ads(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle273 = new NumberedEntry(ItemCatalog.Messages2.wjh, 129, 8, true, new ab.ads(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle274 = new NumberedEntry(ItemCatalog.Messages2.wji, 129, 9, true, new ab.ads(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle275 = new NumberedEntry(ItemCatalog.Messages2.wjj, 129, 10, true, new ab.ads(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            // Code 130 copies code 129's eleven-row layout with type adt. The VeryLow level is
            // repeated on each row.
            this.Handle276 = new NumberedEntry(ItemCatalog.Messages2.wjk, 130, 0, true, new ab.adt(41), EntryLevel.VeryLow, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle277 = new NumberedEntry(ItemCatalog.Messages2.wjl, 130, 1, true, new ab.adt(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle278 = new NumberedEntry(ItemCatalog.Messages2.wjm, 130, 2, true, new ab.adt(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle279 = new NumberedEntry(ItemCatalog.Messages2.wjn, 130, 3, true, new ab.adt(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle280 = new NumberedEntry(ItemCatalog.Messages2.wjo, 130, 4, true, new ab.adt(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle281 = new NumberedEntry(ItemCatalog.Messages2.wjp, 130, 5, true, new ab.adt(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle282 = new NumberedEntry(ItemCatalog.Messages2.wjq, 130, 6, true, new ab.adt(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle283 = new NumberedEntry(ItemCatalog.Messages2.wjr, 130, 7, true, new ab.adt(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle284 = new NumberedEntry(ItemCatalog.Messages2.wjs, 130, 8, true, new ab.adt(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle285 = new NumberedEntry(ItemCatalog.Messages2.wjt, 130, 9, true, new ab.adt(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle286 = new NumberedEntry(ItemCatalog.Messages2.wju, 130, 10, true, new ab.adt(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            // Code 131 has four PartsPerMillion rows from 0 to 65535 after its head, built with 9.
            // Codes 161, 167 and 168 repeat this layout.
            this.Handle287 = new NumberedEntry(ItemCatalog.Messages2.wjv, 131, 0, true, new ab.adw(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle288 = new NumberedEntry(ItemCatalog.Messages2.wjw, 131, 1, true, new ab.adw(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle289 = new NumberedEntry(ItemCatalog.Messages2.wjx, 131, 2, true, new ab.adw(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle290 = new NumberedEntry(ItemCatalog.Messages2.wjy, 131, 3, true, new ab.adw(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle291 = new NumberedEntry(ItemCatalog.Messages2.wjz, 131, 4, true, new ab.adw(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            // Code 132 is a single Temperature row from -40 to 215 at level Low, built with 1.
            this.Handle292 = new NumberedEntry(ItemCatalog.Messages2.wka, 132, 0, true, new ab.adx(1), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            // Code 133 packs three kinds into its value rows: two FuelRate rows from 0 to 327.675,
            // one Percentage row from 0 to 100 and one Seconds row reaching 4294967295.
            this.Handle293 = new NumberedEntry(ItemCatalog.Messages2.wkb, 133, 0, true, new ab.ady(10), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle294 = new NumberedEntry(ItemCatalog.Messages2.wkc, 133, 1, true, new ab.ady(10), EntryLevel.Unknown, MeasureKind.FuelRate, new Measurement(new Bounds(0, 327.675), MeasureKind.FuelRate), false);
            this.Handle295 = new NumberedEntry(ItemCatalog.Messages2.wkd, 133, 2, true, new ab.ady(10), EntryLevel.Unknown, MeasureKind.FuelRate, new Measurement(new Bounds(0, 327.675), MeasureKind.FuelRate), false);
            this.Handle296 = new NumberedEntry(ItemCatalog.Messages2.wke, 133, 3, true, new ab.ady(10), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            // The Seconds row at sub-index 4 uses the same uint-typed top as the Seconds rows of
            // codes 127 to 130.
            this.Handle297 = new NumberedEntry(ItemCatalog.Messages2.wkf, 133, 4, true, new ab.ady(10), EntryLevel.Unknown, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            // Code 134 is the only user of SmallMass, with two rows from 0 to 819.1875, built with
            // 5.
            this.Handle298 = new NumberedEntry(ItemCatalog.Messages2.wkg, 134, 0, true, new ab.adz(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle299 = new NumberedEntry(ItemCatalog.Messages2.wkh, 134, 1, true, new ab.adz(5), EntryLevel.Unknown, MeasureKind.SmallMass, new Measurement(new Bounds(0, 819.1875), MeasureKind.SmallMass), false);
            this.Handle300 = new NumberedEntry(ItemCatalog.Messages2.wki, 134, 2, true, new ab.adz(5), EntryLevel.Unknown, MeasureKind.SmallMass, new Measurement(new Bounds(0, 819.1875), MeasureKind.SmallMass), false);
            // Code 135 has two Pressure rows from 0 to 2047.96875 after its head.
            this.Handle301 = new NumberedEntry(ItemCatalog.Messages2.wkj, 135, 0, true, new ab.aea(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle302 = new NumberedEntry(ItemCatalog.Messages2.wkk, 135, 1, true, new ab.aea(5), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 2047.96875), MeasureKind.Pressure), false);
            this.Handle303 = new NumberedEntry(ItemCatalog.Messages2.wkl, 135, 2, true, new ab.aea(5), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 2047.96875), MeasureKind.Pressure), false);
            // Code 136's sub-index 0 is ranged 0 to 255 with kind None, like the flagged heads
            // elsewhere, yet its trailing flag is false. Code that finds the head of a code by the
            // flag will not find one here. Sub-indexes 1 to 4 are ranged 0 to 15.
            this.Handle304 = new NumberedEntry(ItemCatalog.Messages2.wkm, 136, 0, true, new ab.aeb(13), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            this.Handle305 = new NumberedEntry(ItemCatalog.Messages2.wkn, 136, 1, true, new ab.aeb(13), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 15), MeasureKind.None), false);
            this.Handle306 = new NumberedEntry(ItemCatalog.Messages2.wko, 136, 2, true, new ab.aeb(13), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 15), MeasureKind.None), false);
            this.Handle307 = new NumberedEntry(ItemCatalog.Messages2.wkp, 136, 3, true, new ab.aeb(13), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 15), MeasureKind.None), false);
            this.Handle308 = new NumberedEntry(ItemCatalog.Messages2.wkq, 136, 4, true, new ab.aeb(13), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 15), MeasureKind.None), false);
            // Sub-indexes 5 to 9 of code 136 are Distance rows from 0 to 65535. Its ten rows
            // therefore split into five kind None rows and five distances.
            this.Handle309 = new NumberedEntry(ItemCatalog.Messages2.wkr, 136, 5, true, new ab.aeb(13), EntryLevel.Unknown, MeasureKind.Distance, new Measurement(new Bounds(0, 65535), MeasureKind.Distance), false);
            this.Handle310 = new NumberedEntry(ItemCatalog.Messages2.wks, 136, 6, true, new ab.aeb(13), EntryLevel.Unknown, MeasureKind.Distance, new Measurement(new Bounds(0, 65535), MeasureKind.Distance), false);
            this.Handle311 = new NumberedEntry(ItemCatalog.Messages2.wkt, 136, 7, true, new ab.aeb(13), EntryLevel.Unknown, MeasureKind.Distance, new Measurement(new Bounds(0, 65535), MeasureKind.Distance), false);
            this.Handle312 = new NumberedEntry(ItemCatalog.Messages2.wku, 136, 8, true, new ab.aeb(13), EntryLevel.Unknown, MeasureKind.Distance, new Measurement(new Bounds(0, 65535), MeasureKind.Distance), false);
            this.Handle313 = new NumberedEntry(ItemCatalog.Messages2.wkv, 136, 9, true, new ab.aeb(13), EntryLevel.Unknown, MeasureKind.Distance, new Measurement(new Bounds(0, 65535), MeasureKind.Distance), false);
            // Codes 137 and 138 follow code 129's eleven-row layout exactly: VeryLow, built with
            // 41, ten Seconds rows after a flagged head. Their types adu and adv sit
            // alphabetically between adt at code 130 and adw at code 131, so type order does not
            // follow code order.
            this.Handle314 = new NumberedEntry(ItemCatalog.Messages2.wkw, 137, 0, true, new ab.adu(41), EntryLevel.VeryLow, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle315 = new NumberedEntry(ItemCatalog.Messages2.wkx, 137, 1, true, new ab.adu(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle316 = new NumberedEntry(ItemCatalog.Messages2.wky, 137, 2, true, new ab.adu(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle317 = new NumberedEntry(ItemCatalog.Messages2.wkz, 137, 3, true, new ab.adu(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle318 = new NumberedEntry(ItemCatalog.Messages2.wla, 137, 4, true, new ab.adu(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle319 = new NumberedEntry(ItemCatalog.Messages2.wlb, 137, 5, true, new ab.adu(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle320 = new NumberedEntry(ItemCatalog.Messages2.wlc, 137, 6, true, new ab.adu(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle321 = new NumberedEntry(ItemCatalog.Messages2.wld, 137, 7, true, new ab.adu(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle322 = new NumberedEntry(ItemCatalog.Messages2.wle, 137, 8, true, new ab.adu(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle323 = new NumberedEntry(ItemCatalog.Messages2.wlf, 137, 9, true, new ab.adu(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle324 = new NumberedEntry(ItemCatalog.Messages2.wlg, 137, 10, true, new ab.adu(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            // Code 138 is the last of the four eleven-row Seconds codes, on type adv.
            this.Handle325 = new NumberedEntry(ItemCatalog.Messages2.wlh, 138, 0, true, new ab.adv(41), EntryLevel.VeryLow, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle326 = new NumberedEntry(ItemCatalog.Messages2.wli, 138, 1, true, new ab.adv(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle327 = new NumberedEntry(ItemCatalog.Messages2.wlj, 138, 2, true, new ab.adv(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle328 = new NumberedEntry(ItemCatalog.Messages2.wlk, 138, 3, true, new ab.adv(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle329 = new NumberedEntry(ItemCatalog.Messages2.wll, 138, 4, true, new ab.adv(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle330 = new NumberedEntry(ItemCatalog.Messages2.wlm, 138, 5, true, new ab.adv(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle331 = new NumberedEntry(ItemCatalog.Messages2.wln, 138, 6, true, new ab.adv(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle332 = new NumberedEntry(ItemCatalog.Messages2.wlo, 138, 7, true, new ab.adv(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle333 = new NumberedEntry(ItemCatalog.Messages2.wlp, 138, 8, true, new ab.adv(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle334 = new NumberedEntry(ItemCatalog.Messages2.wlq, 138, 9, true, new ab.adv(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle335 = new NumberedEntry(ItemCatalog.Messages2.wlr, 138, 10, true, new ab.adv(41), EntryLevel.VeryLow, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            // Code 139 mixes kinds across its nine rows. A 0 to 255 row and four 0 to 1 rows come
            // first, then one row each of Percentage, Minutes and Distance. The rows share only
            // the type aec, the argument 7 and the level.
            this.Handle336 = new NumberedEntry(ItemCatalog.Messages2.wls, 139, 0, true, new ab.aec(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle337 = new NumberedEntry(ItemCatalog.Messages2.wlt, 139, 1, true, new ab.aec(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            this.Handle338 = new NumberedEntry(ItemCatalog.Messages2.wlu, 139, 2, true, new ab.aec(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle339 = new NumberedEntry(ItemCatalog.Messages2.wlv, 139, 3, true, new ab.aec(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle340 = new NumberedEntry(ItemCatalog.Messages2.wlw, 139, 4, true, new ab.aec(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle341 = new NumberedEntry(ItemCatalog.Messages2.wlx, 139, 5, true, new ab.aec(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            // Sub-index 6 is the first row of code 139 with a kind other than None. Sub-indexes 7
            // and 8 then switch to Minutes and Distance, each with a 65535 top.
            this.Handle342 = new NumberedEntry(ItemCatalog.Messages2.wly, 139, 6, true, new ab.aec(7), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle343 = new NumberedEntry(ItemCatalog.Messages2.wlz, 139, 7, true, new ab.aec(7), EntryLevel.Unknown, MeasureKind.Minutes, new Measurement(new Bounds(0, 65535), MeasureKind.Minutes), false);
            this.Handle344 = new NumberedEntry(ItemCatalog.Messages2.wma, 139, 8, true, new ab.aec(7), EntryLevel.Unknown, MeasureKind.Distance, new Measurement(new Bounds(0, 65535), MeasureKind.Distance), false);
            // Code 140 is built with 17 and has nine rows: the flagged head, four Percentage rows
            // from 0 to 100 and four kind None rows from 0 to 7.99.
            this.Handle345 = new NumberedEntry(ItemCatalog.Messages2.wmb, 140, 0, true, new ab.aee(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle346 = new NumberedEntry(ItemCatalog.Messages2.wmc, 140, 1, true, new ab.aee(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle347 = new NumberedEntry(ItemCatalog.Messages2.wmd, 140, 2, true, new ab.aee(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle348 = new NumberedEntry(ItemCatalog.Messages2.wme, 140, 3, true, new ab.aee(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle349 = new NumberedEntry(ItemCatalog.Messages2.wmf, 140, 4, true, new ab.aee(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            // The 0 to 7.99 range stops just short of 8. It recurs in code 156, which is laid out
            // the same way, and as Ratio in code 201.
            this.Handle350 = new NumberedEntry(ItemCatalog.Messages2.wmg, 140, 5, true, new ab.aee(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 7.99), MeasureKind.None), false);
            this.Handle351 = new NumberedEntry(ItemCatalog.Messages2.wmh, 140, 6, true, new ab.aee(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 7.99), MeasureKind.None), false);
            this.Handle352 = new NumberedEntry(ItemCatalog.Messages2.wmi, 140, 7, true, new ab.aee(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 7.99), MeasureKind.None), false);
            this.Handle353 = new NumberedEntry(ItemCatalog.Messages2.wmj, 140, 8, true, new ab.aee(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 7.99), MeasureKind.None), false);
            // Codes 141 and 142 are single Percentage rows built with 1. The first runs 0 to 100
            // and the second -125 to 130, the span already used by codes 97, 98 and 100.
            this.Handle354 = new NumberedEntry(ItemCatalog.Messages2.wmk, 141, 0, true, new ab.aeg(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle355 = new NumberedEntry(ItemCatalog.Messages2.wml, 142, 0, true, new ab.aeh(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-125, 130), MeasureKind.Percentage), false);
            // Code 143 repeats one run of value rows twice. A 0 to 255 row, two 0 to 1 rows and a
            // Percentage row from -327.68 to 327.67 appear at sub-indexes 1 to 4 and again at 5 to
            // 8.
            this.Handle356 = new NumberedEntry(ItemCatalog.Messages2.wmm, 143, 0, true, new ab.aei(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle357 = new NumberedEntry(ItemCatalog.Messages2.wmn, 143, 1, true, new ab.aei(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            this.Handle358 = new NumberedEntry(ItemCatalog.Messages2.wmo, 143, 2, true, new ab.aei(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle359 = new NumberedEntry(ItemCatalog.Messages2.wmp, 143, 3, true, new ab.aei(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle360 = new NumberedEntry(ItemCatalog.Messages2.wmq, 143, 4, true, new ab.aei(7), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-327.68, 327.67), MeasureKind.Percentage), false);
            // Sub-index 5 starts the second copy of the four-row run, so sub-index n and n + 4
            // share a range for n from 1 to 4.
            this.Handle361 = new NumberedEntry(ItemCatalog.Messages2.wmr, 143, 5, true, new ab.aei(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            this.Handle362 = new NumberedEntry(ItemCatalog.Messages2.wms, 143, 6, true, new ab.aei(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle363 = new NumberedEntry(ItemCatalog.Messages2.wmt, 143, 7, true, new ab.aei(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle364 = new NumberedEntry(ItemCatalog.Messages2.wmu, 143, 8, true, new ab.aei(7), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-327.68, 327.67), MeasureKind.Percentage), false);
            // Code 144 has four rows at level Low but no flagged head. Its sub-index 0 is ranged 0
            // to 3 and is followed by rows ranged 0 to 15 and 0 to 1, then an Hours row from 0 to
            // 65535.
            this.Handle365 = new NumberedEntry(ItemCatalog.Messages2.wmv, 144, 0, true, new ab.aej(3), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            this.Handle366 = new NumberedEntry(ItemCatalog.Messages2.wmw, 144, 1, true, new ab.aej(3), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 15), MeasureKind.None), false);
            this.Handle367 = new NumberedEntry(ItemCatalog.Messages2.wmx, 144, 2, true, new ab.aej(3), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle368 = new NumberedEntry(ItemCatalog.Messages2.wmy, 144, 3, true, new ab.aej(3), EntryLevel.Low, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            // Code 145 also has no flagged head. Its sub-index 0 is ranged 0 to 15 and its two
            // other rows are Hours from 0 to 65535.
            this.Handle369 = new NumberedEntry(ItemCatalog.Messages2.wmz, 145, 0, true, new ab.aek(5), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 15), MeasureKind.None), false);
            this.Handle370 = new NumberedEntry(ItemCatalog.Messages2.wna, 145, 1, true, new ab.aek(5), EntryLevel.Low, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            this.Handle371 = new NumberedEntry(ItemCatalog.Messages2.wnb, 145, 2, true, new ab.aek(5), EntryLevel.Low, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            // Code 146 has nine rows but is built with only 2. After its flagged head come eight
            // rows, each ranged 0 to 1, so the argument does not grow with the row count.
            this.Handle372 = new NumberedEntry(ItemCatalog.Messages2.wnc, 146, 0, true, new ab.ael(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle373 = new NumberedEntry(ItemCatalog.Messages2.wnd, 146, 1, true, new ab.ael(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle374 = new NumberedEntry(ItemCatalog.Messages2.wne, 146, 2, true, new ab.ael(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle375 = new NumberedEntry(ItemCatalog.Messages2.wnf, 146, 3, true, new ab.ael(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle376 = new NumberedEntry(ItemCatalog.Messages2.wng, 146, 4, true, new ab.ael(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle377 = new NumberedEntry(ItemCatalog.Messages2.wnh, 146, 5, true, new ab.ael(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle378 = new NumberedEntry(ItemCatalog.Messages2.wni, 146, 6, true, new ab.ael(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle379 = new NumberedEntry(ItemCatalog.Messages2.wnj, 146, 7, true, new ab.ael(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle380 = new NumberedEntry(ItemCatalog.Messages2.wnk, 146, 8, true, new ab.ael(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            // Code 147 has one Hours row after its head, built with 3.
            this.Handle381 = new NumberedEntry(ItemCatalog.Messages2.wnl, 147, 0, true, new ab.aem(3), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle382 = new NumberedEntry(ItemCatalog.Messages2.wnm, 147, 1, true, new ab.aem(3), EntryLevel.Unknown, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            // Code 148 has seven rows at level Low: the head, a 0 to 255 kind None row and five
            // Hours rows, all built with 12.
            this.Handle383 = new NumberedEntry(ItemCatalog.Messages2.wnn, 148, 0, true, new ab.aen(12), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle384 = new NumberedEntry(ItemCatalog.Messages2.wno, 148, 1, true, new ab.aen(12), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            this.Handle385 = new NumberedEntry(ItemCatalog.Messages2.wnp, 148, 2, true, new ab.aen(12), EntryLevel.Low, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            this.Handle386 = new NumberedEntry(ItemCatalog.Messages2.wnq, 148, 3, true, new ab.aen(12), EntryLevel.Low, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            this.Handle387 = new NumberedEntry(ItemCatalog.Messages2.wnr, 148, 4, true, new ab.aen(12), EntryLevel.Low, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            this.Handle388 = new NumberedEntry(ItemCatalog.Messages2.wns, 148, 5, true, new ab.aen(12), EntryLevel.Low, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            this.Handle389 = new NumberedEntry(ItemCatalog.Messages2.wnt, 148, 6, true, new ab.aen(12), EntryLevel.Low, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            // Code 149 is the only user of MassConcentration, with four rows from 0 to 6.5535.
            // Code 151 uses the same 6.5535 top, but as Airflow.
            this.Handle390 = new NumberedEntry(ItemCatalog.Messages2.wnu, 149, 0, true, new ab.aeo(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle391 = new NumberedEntry(ItemCatalog.Messages2.wnv, 149, 1, true, new ab.aeo(9), EntryLevel.Unknown, MeasureKind.MassConcentration, new Measurement(new Bounds(0, 6.5535), MeasureKind.MassConcentration), false);
            this.Handle392 = new NumberedEntry(ItemCatalog.Messages2.wnw, 149, 2, true, new ab.aeo(9), EntryLevel.Unknown, MeasureKind.MassConcentration, new Measurement(new Bounds(0, 6.5535), MeasureKind.MassConcentration), false);
            this.Handle393 = new NumberedEntry(ItemCatalog.Messages2.wnx, 149, 3, true, new ab.aeo(9), EntryLevel.Unknown, MeasureKind.MassConcentration, new Measurement(new Bounds(0, 6.5535), MeasureKind.MassConcentration), false);
            this.Handle394 = new NumberedEntry(ItemCatalog.Messages2.wny, 149, 4, true, new ab.aeo(9), EntryLevel.Unknown, MeasureKind.MassConcentration, new Measurement(new Bounds(0, 6.5535), MeasureKind.MassConcentration), false);
            // Code 150 is the first of the three codes at level High. Besides the head it holds a
            // ShortMassflow row from 0 to 3275.75, a Percentage row and a Pressure row from 0 to
            // 6553.5. It is the only user of ShortMassflow.
            this.Handle395 = new NumberedEntry(ItemCatalog.Messages2.wnz, 150, 0, true, new ab.aep(6), EntryLevel.High, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle396 = new NumberedEntry(ItemCatalog.Messages2.woa, 150, 1, true, new ab.aep(6), EntryLevel.High, MeasureKind.ShortMassflow, new Measurement(new Bounds(0, 3275.75), MeasureKind.ShortMassflow), false);
            this.Handle397 = new NumberedEntry(ItemCatalog.Messages2.wob, 150, 2, true, new ab.aep(6), EntryLevel.High, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle398 = new NumberedEntry(ItemCatalog.Messages2.woc, 150, 3, true, new ab.aep(6), EntryLevel.High, MeasureKind.Pressure, new Measurement(new Bounds(0, 6553.5), MeasureKind.Pressure), false);
            // Code 151 is at level High and has two Airflow rows from 0 to 6.5535, built with 5.
            this.Handle399 = new NumberedEntry(ItemCatalog.Messages2.wod, 151, 0, true, new ab.aeq(5), EntryLevel.High, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle400 = new NumberedEntry(ItemCatalog.Messages2.woe, 151, 1, true, new ab.aeq(5), EntryLevel.High, MeasureKind.Airflow, new Measurement(new Bounds(0, 6.5535), MeasureKind.Airflow), false);
            this.Handle401 = new NumberedEntry(ItemCatalog.Messages2.wof, 151, 2, true, new ab.aeq(5), EntryLevel.High, MeasureKind.Airflow, new Measurement(new Bounds(0, 6.5535), MeasureKind.Airflow), false);
            // Codes 152 and 153 use types adj and adk, which fall alphabetically among the types
            // of codes 120 to 124. Their layout copies codes 120 and 121: Low, built with 9, four
            // Temperature rows up to 6513.5.
            this.Handle402 = new NumberedEntry(ItemCatalog.Messages2.wog, 152, 0, true, new ab.adj(9), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle403 = new NumberedEntry(ItemCatalog.Messages2.woh, 152, 1, true, new ab.adj(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle404 = new NumberedEntry(ItemCatalog.Messages2.woi, 152, 2, true, new ab.adj(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle405 = new NumberedEntry(ItemCatalog.Messages2.woj, 152, 3, true, new ab.adj(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle406 = new NumberedEntry(ItemCatalog.Messages2.wok, 152, 4, true, new ab.adj(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            // Code 153 repeats code 152 with type adk.
            this.Handle407 = new NumberedEntry(ItemCatalog.Messages2.wol, 153, 0, true, new ab.adk(9), EntryLevel.Low, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle408 = new NumberedEntry(ItemCatalog.Messages2.wom, 153, 1, true, new ab.adk(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle409 = new NumberedEntry(ItemCatalog.Messages2.won, 153, 2, true, new ab.adk(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle410 = new NumberedEntry(ItemCatalog.Messages2.woo, 153, 3, true, new ab.adk(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle411 = new NumberedEntry(ItemCatalog.Messages2.wop, 153, 4, true, new ab.adk(9), EntryLevel.Low, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            // Code 154 is the last High code. Its value rows are a 0 to 1 row, a 0 to 3 row, Volts
            // from 0 to 1023.98 and signed Amps from -3276.8 to 3276.7, a range that code 186
            // reuses.
            this.Handle412 = new NumberedEntry(ItemCatalog.Messages2.woq, 154, 0, true, new ab.aer(6), EntryLevel.High, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle413 = new NumberedEntry(ItemCatalog.Messages2.wor, 154, 1, true, new ab.aer(6), EntryLevel.High, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle414 = new NumberedEntry(ItemCatalog.Messages2.wos, 154, 2, true, new ab.aer(6), EntryLevel.High, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            this.Handle415 = new NumberedEntry(ItemCatalog.Messages2.wot, 154, 3, true, new ab.aer(6), EntryLevel.High, MeasureKind.Volts, new Measurement(new Bounds(0, 1023.98), MeasureKind.Volts), false);
            this.Handle416 = new NumberedEntry(ItemCatalog.Messages2.wou, 154, 4, true, new ab.aer(6), EntryLevel.High, MeasureKind.Amps, new Measurement(new Bounds(-3276.8, 3276.7), MeasureKind.Amps), false);
            // Code 155 is built with 4 and its four value rows each have a different range. They
            // are Percentage from 0 to 63.75, Temperature from -40 to 215, Percentage from 0 to
            // 100 and kind None from 0 to 15.
            this.Handle417 = new NumberedEntry(ItemCatalog.Messages2.wov, 155, 0, true, new ab.aes(4), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle418 = new NumberedEntry(ItemCatalog.Messages2.wow, 155, 1, true, new ab.aes(4), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 63.75), MeasureKind.Percentage), false);
            this.Handle419 = new NumberedEntry(ItemCatalog.Messages2.wox, 155, 2, true, new ab.aes(4), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle420 = new NumberedEntry(ItemCatalog.Messages2.woy, 155, 3, true, new ab.aes(4), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle421 = new NumberedEntry(ItemCatalog.Messages2.woz, 155, 4, true, new ab.aes(4), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 15), MeasureKind.None), false);
            // Code 156 copies code 140's nine-row layout, built with 17, with four Percentage rows
            // and four 0 to 7.99 rows after its head.
            this.Handle422 = new NumberedEntry(ItemCatalog.Messages2.wpa, 156, 0, true, new ab.aef(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle423 = new NumberedEntry(ItemCatalog.Messages2.wpb, 156, 1, true, new ab.aef(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle424 = new NumberedEntry(ItemCatalog.Messages2.wpc, 156, 2, true, new ab.aef(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle425 = new NumberedEntry(ItemCatalog.Messages2.wpd, 156, 3, true, new ab.aef(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle426 = new NumberedEntry(ItemCatalog.Messages2.wpe, 156, 4, true, new ab.aef(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle427 = new NumberedEntry(ItemCatalog.Messages2.wpf, 156, 5, true, new ab.aef(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 7.99), MeasureKind.None), false);
            this.Handle428 = new NumberedEntry(ItemCatalog.Messages2.wpg, 156, 6, true, new ab.aef(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 7.99), MeasureKind.None), false);
            this.Handle429 = new NumberedEntry(ItemCatalog.Messages2.wph, 156, 7, true, new ab.aef(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 7.99), MeasureKind.None), false);
            this.Handle430 = new NumberedEntry(ItemCatalog.Messages2.wpi, 156, 8, true, new ab.aef(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 7.99), MeasureKind.None), false);
            // Code 157 has two Airflow rows from 0 to 1310.7 and no head. Sub-index 0 carries a
            // value rather than a flag, so a code's rows do not always start with a flagged row.
            this.Handle431 = new NumberedEntry(ItemCatalog.Messages2.wpj, 157, 0, true, new ab.aet(4), EntryLevel.Unknown, MeasureKind.Airflow, new Measurement(new Bounds(0, 1310.7), MeasureKind.Airflow), false);
            this.Handle432 = new NumberedEntry(ItemCatalog.Messages2.wpk, 157, 1, true, new ab.aet(4), EntryLevel.Unknown, MeasureKind.Airflow, new Measurement(new Bounds(0, 1310.7), MeasureKind.Airflow), false);
            // Code 158 is a single Airflow row from 0 to 3641, built with 2.
            this.Handle433 = new NumberedEntry(ItemCatalog.Messages2.wpl, 158, 0, true, new ab.aeu(2), EntryLevel.Unknown, MeasureKind.Airflow, new Measurement(new Bounds(0, 3641), MeasureKind.Airflow), false);
            // Code 159 has eight Percentage rows from 0 to 100 after its head, built with 9.
            this.Handle434 = new NumberedEntry(ItemCatalog.Messages2.wpm, 159, 0, true, new ab.aev(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle435 = new NumberedEntry(ItemCatalog.Messages2.wpn, 159, 1, true, new ab.aev(9), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle436 = new NumberedEntry(ItemCatalog.Messages2.wpo, 159, 2, true, new ab.aev(9), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle437 = new NumberedEntry(ItemCatalog.Messages2.wpp, 159, 3, true, new ab.aev(9), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle438 = new NumberedEntry(ItemCatalog.Messages2.wpq, 159, 4, true, new ab.aev(9), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle439 = new NumberedEntry(ItemCatalog.Messages2.wpr, 159, 5, true, new ab.aev(9), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle440 = new NumberedEntry(ItemCatalog.Messages2.wps, 159, 6, true, new ab.aev(9), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle441 = new NumberedEntry(ItemCatalog.Messages2.wpt, 159, 7, true, new ab.aev(9), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle442 = new NumberedEntry(ItemCatalog.Messages2.wpu, 159, 8, true, new ab.aev(9), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            // Code 160 is the sixth every-32nd row, type ahh.
            this.Handle443 = new NumberedEntry(ItemCatalog.Messages2.wpv, 160, 0, false, new ab.ahh(4), EntryLevel.Unknown, MeasureKind.None, null, false);
            // Code 161 repeats code 131's layout: four PartsPerMillion rows from 0 to 65535 after
            // a head, built with 9.
            this.Handle444 = new NumberedEntry(ItemCatalog.Messages2.wpw, 161, 0, true, new ab.aew(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle445 = new NumberedEntry(ItemCatalog.Messages2.wpx, 161, 1, true, new ab.aew(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle446 = new NumberedEntry(ItemCatalog.Messages2.wpy, 161, 2, true, new ab.aew(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle447 = new NumberedEntry(ItemCatalog.Messages2.wpz, 161, 3, true, new ab.aew(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle448 = new NumberedEntry(ItemCatalog.Messages2.wqa, 161, 4, true, new ab.aew(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            // Code 162 is a single kind None row ranged 0 to 2048, unlike the 0 to 255 range on
            // most kind None rows, and it is built with 2.
            this.Handle449 = new NumberedEntry(ItemCatalog.Messages2.wqb, 162, 0, true, new ab.aex(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 2048), MeasureKind.None), false);
            // Code 163 alternates two VaporPressure ranges: -8192 to 8192 at sub-indexes 1 and 3,
            // and -65536 to 65534 at 2 and 4. It ends with a 0 to 1 row. Codes 174 and 206 reuse
            // this alternation.
            this.Handle450 = new NumberedEntry(ItemCatalog.Messages2.wqc, 163, 0, true, new ab.aey(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle451 = new NumberedEntry(ItemCatalog.Messages2.wqd, 163, 1, true, new ab.aey(9), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-8192, 8192), MeasureKind.VaporPressure), false);
            this.Handle452 = new NumberedEntry(ItemCatalog.Messages2.wqe, 163, 2, true, new ab.aey(9), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-65536, 65534), MeasureKind.VaporPressure), false);
            this.Handle453 = new NumberedEntry(ItemCatalog.Messages2.wqf, 163, 3, true, new ab.aey(9), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-8192, 8192), MeasureKind.VaporPressure), false);
            this.Handle454 = new NumberedEntry(ItemCatalog.Messages2.wqg, 163, 4, true, new ab.aey(9), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-65536, 65534), MeasureKind.VaporPressure), false);
            this.Handle455 = new NumberedEntry(ItemCatalog.Messages2.wqh, 163, 5, true, new ab.aey(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            // Code 164 has a 0 to 15 kind None row and a Ratio row from 0 to 65.535 after its
            // head.
            this.Handle456 = new NumberedEntry(ItemCatalog.Messages2.wqi, 164, 0, true, new ab.aez(4), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle457 = new NumberedEntry(ItemCatalog.Messages2.wqj, 164, 1, true, new ab.aez(4), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 15), MeasureKind.None), false);
            this.Handle458 = new NumberedEntry(ItemCatalog.Messages2.wqk, 164, 2, true, new ab.aez(4), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 65.535), MeasureKind.Ratio), false);
            // Code 165 has a Percentage row and a FluidVolume row from 0 to 32.7675. It is the
            // only user of FluidVolume.
            this.Handle459 = new NumberedEntry(ItemCatalog.Messages2.wql, 165, 0, true, new ab.afa(4), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle460 = new NumberedEntry(ItemCatalog.Messages2.wqm, 165, 1, true, new ab.afa(4), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle461 = new NumberedEntry(ItemCatalog.Messages2.wqn, 165, 2, true, new ab.afa(4), EntryLevel.Unknown, MeasureKind.FluidVolume, new Measurement(new Bounds(0, 32.7675), MeasureKind.FluidVolume), false);
            // Code 166 is a Low Distance row whose top is written 4.294967295E+08, which is
            // 429,496,729.5. Code 211 uses the same literal.
            this.Handle462 = new NumberedEntry(ItemCatalog.Messages2.wqo, 166, 0, true, new ab.afb(4), EntryLevel.Low, MeasureKind.Distance, new Measurement(new Bounds(0, 4.294967295E+08), MeasureKind.Distance), false);
            // Codes 167 and 168 each repeat code 131's layout: four PartsPerMillion rows from 0 to
            // 65535, built with 9. They differ only in types afc and afd.
            this.Handle463 = new NumberedEntry(ItemCatalog.Messages2.wqp, 167, 0, true, new ab.afc(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle464 = new NumberedEntry(ItemCatalog.Messages2.wqq, 167, 1, true, new ab.afc(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle465 = new NumberedEntry(ItemCatalog.Messages2.wqr, 167, 2, true, new ab.afc(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle466 = new NumberedEntry(ItemCatalog.Messages2.wqs, 167, 3, true, new ab.afc(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle467 = new NumberedEntry(ItemCatalog.Messages2.wqt, 167, 4, true, new ab.afc(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            // Code 168 is the second of the pair, with type afd.
            this.Handle468 = new NumberedEntry(ItemCatalog.Messages2.wqu, 168, 0, true, new ab.afd(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle469 = new NumberedEntry(ItemCatalog.Messages2.wqv, 168, 1, true, new ab.afd(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle470 = new NumberedEntry(ItemCatalog.Messages2.wqw, 168, 2, true, new ab.afd(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle471 = new NumberedEntry(ItemCatalog.Messages2.wqx, 168, 3, true, new ab.afd(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            this.Handle472 = new NumberedEntry(ItemCatalog.Messages2.wqy, 168, 4, true, new ab.afd(9), EntryLevel.Unknown, MeasureKind.PartsPerMillion, new Measurement(new Bounds(0, 65535), MeasureKind.PartsPerMillion), false);
            // Code 169 has one 0 to 1 row after its head, built with 2.
            this.Handle473 = new NumberedEntry(ItemCatalog.Messages2.wqz, 169, 0, true, new ab.afe(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle474 = new NumberedEntry(ItemCatalog.Messages2.wra, 169, 1, true, new ab.afe(2), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            // Code 170 is the second Speed row, ranged 0 to 255 like code 13.
            this.Handle475 = new NumberedEntry(ItemCatalog.Messages2.wrb, 170, 0, true, new ab.aff(1), EntryLevel.Unknown, MeasureKind.Speed, new Measurement(new Bounds(0, 255), MeasureKind.Speed), false);
            // Code 171 has five value rows of two kinds. The three Pressure rows have tops of
            // 2048, 8192 and 65535. The two Temperature rows have different ranges: -40 to 215 at
            // sub-index 2 and -256 to 254 at sub-index 5, a span of 510.
            this.Handle476 = new NumberedEntry(ItemCatalog.Messages2.wrc, 171, 0, true, new ab.afg(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle477 = new NumberedEntry(ItemCatalog.Messages2.wrd, 171, 1, true, new ab.afg(9), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 2048), MeasureKind.Pressure), false);
            this.Handle478 = new NumberedEntry(ItemCatalog.Messages2.wre, 171, 2, true, new ab.afg(9), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle479 = new NumberedEntry(ItemCatalog.Messages2.wrf, 171, 3, true, new ab.afg(9), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 8192), MeasureKind.Pressure), false);
            this.Handle480 = new NumberedEntry(ItemCatalog.Messages2.wrg, 171, 4, true, new ab.afg(9), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 65535), MeasureKind.Pressure), false);
            this.Handle481 = new NumberedEntry(ItemCatalog.Messages2.wrh, 171, 5, true, new ab.afg(9), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-256, 254), MeasureKind.Temperature), false);
            // Code 172 has a 0 to 255 kind None row and a Massflow row from 0 to 19277 after its
            // head, built with 4.
            this.Handle482 = new NumberedEntry(ItemCatalog.Messages2.wri, 172, 0, true, new ab.afh(4), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle483 = new NumberedEntry(ItemCatalog.Messages2.wrj, 172, 1, true, new ab.afh(4), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            this.Handle484 = new NumberedEntry(ItemCatalog.Messages2.wrk, 172, 2, true, new ab.afh(4), EntryLevel.Unknown, MeasureKind.Massflow, new Measurement(new Bounds(0, 19277), MeasureKind.Massflow), false);
            // Code 173 has a VaporPressure row from -8192 to 8192 and an RPM row from 0 to 65535
            // after its head.
            this.Handle485 = new NumberedEntry(ItemCatalog.Messages2.wrl, 173, 0, true, new ab.afi(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle486 = new NumberedEntry(ItemCatalog.Messages2.wrm, 173, 1, true, new ab.afi(5), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-8192, 8192), MeasureKind.VaporPressure), false);
            this.Handle487 = new NumberedEntry(ItemCatalog.Messages2.wrn, 173, 2, true, new ab.afi(5), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(0, 65535), MeasureKind.RPM), false);
            // Code 174 has the first two value rows of code 163's alternation: -8192 to 8192, then
            // -65536 to 65534.
            this.Handle488 = new NumberedEntry(ItemCatalog.Messages2.wro, 174, 0, true, new ab.afj(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle489 = new NumberedEntry(ItemCatalog.Messages2.wrp, 174, 1, true, new ab.afj(5), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-8192, 8192), MeasureKind.VaporPressure), false);
            this.Handle490 = new NumberedEntry(ItemCatalog.Messages2.wrq, 174, 2, true, new ab.afj(5), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-65536, 65534), MeasureKind.VaporPressure), false);
            // Code 175 is a single LargeMassflow row from 0 to 3277, built with 2. Code 176 holds
            // two more rows of the same kind and range under a flagged head.
            this.Handle491 = new NumberedEntry(ItemCatalog.Messages2.wrr, 175, 0, true, new ab.afk(2), EntryLevel.Unknown, MeasureKind.LargeMassflow, new Measurement(new Bounds(0, 3277), MeasureKind.LargeMassflow), false);
            // Code 176 has two LargeMassflow rows from 0 to 3277 after its head, built with 5.
            this.Handle492 = new NumberedEntry(ItemCatalog.Messages2.wrs, 176, 0, true, new ab.afl(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle493 = new NumberedEntry(ItemCatalog.Messages2.wrt, 176, 1, true, new ab.afl(5), EntryLevel.Unknown, MeasureKind.LargeMassflow, new Measurement(new Bounds(0, 3277), MeasureKind.LargeMassflow), false);
            this.Handle494 = new NumberedEntry(ItemCatalog.Messages2.wru, 176, 2, true, new ab.afl(5), EntryLevel.Unknown, MeasureKind.LargeMassflow, new Measurement(new Bounds(0, 3277), MeasureKind.LargeMassflow), false);
            // Code 177 has two 0 to 15 kind None rows followed by four Percentage rows from -100
            // to 99.22.
            this.Handle495 = new NumberedEntry(ItemCatalog.Messages2.wrv, 177, 0, true, new ab.afm(6), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle496 = new NumberedEntry(ItemCatalog.Messages2.wrw, 177, 1, true, new ab.afm(6), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 15), MeasureKind.None), false);
            this.Handle497 = new NumberedEntry(ItemCatalog.Messages2.wrx, 177, 2, true, new ab.afm(6), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 15), MeasureKind.None), false);
            this.Handle498 = new NumberedEntry(ItemCatalog.Messages2.wry, 177, 3, true, new ab.afm(6), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.22), MeasureKind.Percentage), false);
            this.Handle499 = new NumberedEntry(ItemCatalog.Messages2.wrz, 177, 4, true, new ab.afm(6), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.22), MeasureKind.Percentage), false);
            this.Handle500 = new NumberedEntry(ItemCatalog.Messages2.wsa, 177, 5, true, new ab.afm(6), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.22), MeasureKind.Percentage), false);
            this.Handle501 = new NumberedEntry(ItemCatalog.Messages2.wsb, 177, 6, true, new ab.afm(6), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(-100, 99.22), MeasureKind.Percentage), false);
            // Code 178 is a single Percentage row from 0 to 100, built with 1.
            this.Handle502 = new NumberedEntry(ItemCatalog.Messages2.wsc, 178, 0, true, new ab.afn(1), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            // Code 179 is built with 19 and has ten rows: a flagged head and nine ElectricPower
            // rows from 0 to 3276750. Codes 181 and 182 share its argument and row count, with
            // Amps and Volts instead.
            this.Handle503 = new NumberedEntry(ItemCatalog.Messages2.wsd, 179, 0, true, new ab.afo(19), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle504 = new NumberedEntry(ItemCatalog.Messages2.wse, 179, 1, true, new ab.afo(19), EntryLevel.Unknown, MeasureKind.ElectricPower, new Measurement(new Bounds(0, 3276750), MeasureKind.ElectricPower), false);
            this.Handle505 = new NumberedEntry(ItemCatalog.Messages2.wsf, 179, 2, true, new ab.afo(19), EntryLevel.Unknown, MeasureKind.ElectricPower, new Measurement(new Bounds(0, 3276750), MeasureKind.ElectricPower), false);
            this.Handle506 = new NumberedEntry(ItemCatalog.Messages2.wsg, 179, 3, true, new ab.afo(19), EntryLevel.Unknown, MeasureKind.ElectricPower, new Measurement(new Bounds(0, 3276750), MeasureKind.ElectricPower), false);
            this.Handle507 = new NumberedEntry(ItemCatalog.Messages2.wsh, 179, 4, true, new ab.afo(19), EntryLevel.Unknown, MeasureKind.ElectricPower, new Measurement(new Bounds(0, 3276750), MeasureKind.ElectricPower), false);
            this.Handle508 = new NumberedEntry(ItemCatalog.Messages2.wsi, 179, 5, true, new ab.afo(19), EntryLevel.Unknown, MeasureKind.ElectricPower, new Measurement(new Bounds(0, 3276750), MeasureKind.ElectricPower), false);
            this.Handle509 = new NumberedEntry(ItemCatalog.Messages2.wsj, 179, 6, true, new ab.afo(19), EntryLevel.Unknown, MeasureKind.ElectricPower, new Measurement(new Bounds(0, 3276750), MeasureKind.ElectricPower), false);
            this.Handle510 = new NumberedEntry(ItemCatalog.Messages2.wsk, 179, 7, true, new ab.afo(19), EntryLevel.Unknown, MeasureKind.ElectricPower, new Measurement(new Bounds(0, 3276750), MeasureKind.ElectricPower), false);
            this.Handle511 = new NumberedEntry(ItemCatalog.Messages2.wsl, 179, 8, true, new ab.afo(19), EntryLevel.Unknown, MeasureKind.ElectricPower, new Measurement(new Bounds(0, 3276750), MeasureKind.ElectricPower), false);
            this.Handle512 = new NumberedEntry(ItemCatalog.Messages2.wsm, 179, 9, true, new ab.afo(19), EntryLevel.Unknown, MeasureKind.ElectricPower, new Measurement(new Bounds(0, 3276750), MeasureKind.ElectricPower), false);
            // Code 180 has nine Temperature rows from -40 to 215 after its head, built with 10.
            this.Handle513 = new NumberedEntry(ItemCatalog.Messages2.wsn, 180, 0, true, new ab.afp(10), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle514 = new NumberedEntry(ItemCatalog.Messages2.wso, 180, 1, true, new ab.afp(10), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle515 = new NumberedEntry(ItemCatalog.Messages2.wsp, 180, 2, true, new ab.afp(10), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle516 = new NumberedEntry(ItemCatalog.Messages2.wsq, 180, 3, true, new ab.afp(10), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle517 = new NumberedEntry(ItemCatalog.Messages2.wsr, 180, 4, true, new ab.afp(10), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle518 = new NumberedEntry(ItemCatalog.Messages2.wss, 180, 5, true, new ab.afp(10), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle519 = new NumberedEntry(ItemCatalog.Messages2.wst, 180, 6, true, new ab.afp(10), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle520 = new NumberedEntry(ItemCatalog.Messages2.wsu, 180, 7, true, new ab.afp(10), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle521 = new NumberedEntry(ItemCatalog.Messages2.wsv, 180, 8, true, new ab.afp(10), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle522 = new NumberedEntry(ItemCatalog.Messages2.wsw, 180, 9, true, new ab.afp(10), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            // Code 181's nine Amps rows are signed but uneven, running from -1600 to 1676.75. That
            // span of 3276.75 is the same number that tops code 182's Volts rows.
            this.Handle523 = new NumberedEntry(ItemCatalog.Messages2.wsx, 181, 0, true, new ab.afq(19), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle524 = new NumberedEntry(ItemCatalog.Messages2.wsy, 181, 1, true, new ab.afq(19), EntryLevel.Unknown, MeasureKind.Amps, new Measurement(new Bounds(-1600, 1676.75), MeasureKind.Amps), false);
            this.Handle525 = new NumberedEntry(ItemCatalog.Messages2.wsz, 181, 2, true, new ab.afq(19), EntryLevel.Unknown, MeasureKind.Amps, new Measurement(new Bounds(-1600, 1676.75), MeasureKind.Amps), false);
            this.Handle526 = new NumberedEntry(ItemCatalog.Messages2.wta, 181, 3, true, new ab.afq(19), EntryLevel.Unknown, MeasureKind.Amps, new Measurement(new Bounds(-1600, 1676.75), MeasureKind.Amps), false);
            this.Handle527 = new NumberedEntry(ItemCatalog.Messages2.wtb, 181, 4, true, new ab.afq(19), EntryLevel.Unknown, MeasureKind.Amps, new Measurement(new Bounds(-1600, 1676.75), MeasureKind.Amps), false);
            this.Handle528 = new NumberedEntry(ItemCatalog.Messages2.wtc, 181, 5, true, new ab.afq(19), EntryLevel.Unknown, MeasureKind.Amps, new Measurement(new Bounds(-1600, 1676.75), MeasureKind.Amps), false);
            this.Handle529 = new NumberedEntry(ItemCatalog.Messages2.wtd, 181, 6, true, new ab.afq(19), EntryLevel.Unknown, MeasureKind.Amps, new Measurement(new Bounds(-1600, 1676.75), MeasureKind.Amps), false);
            this.Handle530 = new NumberedEntry(ItemCatalog.Messages2.wte, 181, 7, true, new ab.afq(19), EntryLevel.Unknown, MeasureKind.Amps, new Measurement(new Bounds(-1600, 1676.75), MeasureKind.Amps), false);
            this.Handle531 = new NumberedEntry(ItemCatalog.Messages2.wtf, 181, 8, true, new ab.afq(19), EntryLevel.Unknown, MeasureKind.Amps, new Measurement(new Bounds(-1600, 1676.75), MeasureKind.Amps), false);
            this.Handle532 = new NumberedEntry(ItemCatalog.Messages2.wtg, 181, 9, true, new ab.afq(19), EntryLevel.Unknown, MeasureKind.Amps, new Measurement(new Bounds(-1600, 1676.75), MeasureKind.Amps), false);
            // Code 182 has nine Volts rows from 0 to 3276.75 after its head, built with 19.
            this.Handle533 = new NumberedEntry(ItemCatalog.Messages2.wth, 182, 0, true, new ab.afr(19), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle534 = new NumberedEntry(ItemCatalog.Messages2.wti, 182, 1, true, new ab.afr(19), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 3276.75), MeasureKind.Volts), false);
            this.Handle535 = new NumberedEntry(ItemCatalog.Messages2.wtj, 182, 2, true, new ab.afr(19), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 3276.75), MeasureKind.Volts), false);
            this.Handle536 = new NumberedEntry(ItemCatalog.Messages2.wtk, 182, 3, true, new ab.afr(19), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 3276.75), MeasureKind.Volts), false);
            this.Handle537 = new NumberedEntry(ItemCatalog.Messages2.wtl, 182, 4, true, new ab.afr(19), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 3276.75), MeasureKind.Volts), false);
            this.Handle538 = new NumberedEntry(ItemCatalog.Messages2.wtm, 182, 5, true, new ab.afr(19), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 3276.75), MeasureKind.Volts), false);
            this.Handle539 = new NumberedEntry(ItemCatalog.Messages2.wtn, 182, 6, true, new ab.afr(19), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 3276.75), MeasureKind.Volts), false);
            this.Handle540 = new NumberedEntry(ItemCatalog.Messages2.wto, 182, 7, true, new ab.afr(19), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 3276.75), MeasureKind.Volts), false);
            this.Handle541 = new NumberedEntry(ItemCatalog.Messages2.wtp, 182, 8, true, new ab.afr(19), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 3276.75), MeasureKind.Volts), false);
            this.Handle542 = new NumberedEntry(ItemCatalog.Messages2.wtq, 182, 9, true, new ab.afr(19), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 3276.75), MeasureKind.Volts), false);
            // Code 183 has five Temperature rows and closes with a 0 to 255 kind None row at
            // sub-index 6. A kind None row with that range is therefore not always a head.
            this.Handle543 = new NumberedEntry(ItemCatalog.Messages2.wtr, 183, 0, true, new ab.afs(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle544 = new NumberedEntry(ItemCatalog.Messages2.wts, 183, 1, true, new ab.afs(7), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle545 = new NumberedEntry(ItemCatalog.Messages2.wtt, 183, 2, true, new ab.afs(7), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle546 = new NumberedEntry(ItemCatalog.Messages2.wtu, 183, 3, true, new ab.afs(7), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle547 = new NumberedEntry(ItemCatalog.Messages2.wtv, 183, 4, true, new ab.afs(7), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle548 = new NumberedEntry(ItemCatalog.Messages2.wtw, 183, 5, true, new ab.afs(7), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 215), MeasureKind.Temperature), false);
            this.Handle549 = new NumberedEntry(ItemCatalog.Messages2.wtx, 183, 6, true, new ab.afs(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            // Code 184 is a single Minutes row from 0 to 65535, built with 2.
            this.Handle550 = new NumberedEntry(ItemCatalog.Messages2.wty, 184, 0, true, new ab.aft(2), EntryLevel.Unknown, MeasureKind.Minutes, new Measurement(new Bounds(0, 65535), MeasureKind.Minutes), false);
            // Code 185 has two Volts rows from 0 to 65.535, the same top as code 66, and no head
            // row.
            this.Handle551 = new NumberedEntry(ItemCatalog.Messages2.wtz, 185, 0, true, new ab.afu(4), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 65.535), MeasureKind.Volts), false);
            this.Handle552 = new NumberedEntry(ItemCatalog.Messages2.wua, 185, 1, true, new ab.afu(4), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 65.535), MeasureKind.Volts), false);
            // Code 186 starts with a Percentage row at sub-index 0 rather than a head. Two signed
            // Amps rows follow, with the same range as code 154.
            this.Handle553 = new NumberedEntry(ItemCatalog.Messages2.wub, 186, 0, true, new ab.afv(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle554 = new NumberedEntry(ItemCatalog.Messages2.wuc, 186, 1, true, new ab.afv(5), EntryLevel.Unknown, MeasureKind.Amps, new Measurement(new Bounds(-3276.8, 3276.7), MeasureKind.Amps), false);
            this.Handle555 = new NumberedEntry(ItemCatalog.Messages2.wud, 186, 2, true, new ab.afv(5), EntryLevel.Unknown, MeasureKind.Amps, new Measurement(new Bounds(-3276.8, 3276.7), MeasureKind.Amps), false);
            // Code 187 is built with 37 and holds nine EnergykWh rows whose top, 4294967295, is
            // typed uint like the Seconds tops. Code 188 repeats it with type afx.
            this.Handle556 = new NumberedEntry(ItemCatalog.Messages2.wue, 187, 0, true, new ab.afw(37), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle557 = new NumberedEntry(ItemCatalog.Messages2.wuf, 187, 1, true, new ab.afw(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle558 = new NumberedEntry(ItemCatalog.Messages2.wug, 187, 2, true, new ab.afw(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle559 = new NumberedEntry(ItemCatalog.Messages2.wuh, 187, 3, true, new ab.afw(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle560 = new NumberedEntry(ItemCatalog.Messages2.wui, 187, 4, true, new ab.afw(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle561 = new NumberedEntry(ItemCatalog.Messages2.wuj, 187, 5, true, new ab.afw(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle562 = new NumberedEntry(ItemCatalog.Messages2.wuk, 187, 6, true, new ab.afw(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle563 = new NumberedEntry(ItemCatalog.Messages2.wul, 187, 7, true, new ab.afw(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle564 = new NumberedEntry(ItemCatalog.Messages2.wum, 187, 8, true, new ab.afw(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle565 = new NumberedEntry(ItemCatalog.Messages2.wun, 187, 9, true, new ab.afw(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            // Code 188 mirrors code 187 row for row.
            this.Handle566 = new NumberedEntry(ItemCatalog.Messages2.wuo, 188, 0, true, new ab.afx(37), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle567 = new NumberedEntry(ItemCatalog.Messages2.wup, 188, 1, true, new ab.afx(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle568 = new NumberedEntry(ItemCatalog.Messages2.wuq, 188, 2, true, new ab.afx(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle569 = new NumberedEntry(ItemCatalog.Messages2.wur, 188, 3, true, new ab.afx(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle570 = new NumberedEntry(ItemCatalog.Messages2.wus, 188, 4, true, new ab.afx(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle571 = new NumberedEntry(ItemCatalog.Messages2.wut, 188, 5, true, new ab.afx(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle572 = new NumberedEntry(ItemCatalog.Messages2.wuu, 188, 6, true, new ab.afx(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle573 = new NumberedEntry(ItemCatalog.Messages2.wuv, 188, 7, true, new ab.afx(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle574 = new NumberedEntry(ItemCatalog.Messages2.wuw, 188, 8, true, new ab.afx(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            this.Handle575 = new NumberedEntry(ItemCatalog.Messages2.wux, 188, 9, true, new ab.afx(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967295), MeasureKind.EnergykWh), false);
            // Code 189 has the same shape as codes 187 and 188. Its nine EnergykWh rows end at
            // 4.294967295E+08, that is 429,496,729.5, one tenth of their 4294967295.
            this.Handle576 = new NumberedEntry(ItemCatalog.Messages2.wuy, 189, 0, true, new ab.afy(37), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle577 = new NumberedEntry(ItemCatalog.Messages2.wuz, 189, 1, true, new ab.afy(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4.294967295E+08), MeasureKind.EnergykWh), false);
            this.Handle578 = new NumberedEntry(ItemCatalog.Messages2.wva, 189, 2, true, new ab.afy(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4.294967295E+08), MeasureKind.EnergykWh), false);
            this.Handle579 = new NumberedEntry(ItemCatalog.Messages2.wvb, 189, 3, true, new ab.afy(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4.294967295E+08), MeasureKind.EnergykWh), false);
            this.Handle580 = new NumberedEntry(ItemCatalog.Messages2.wvc, 189, 4, true, new ab.afy(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4.294967295E+08), MeasureKind.EnergykWh), false);
            this.Handle581 = new NumberedEntry(ItemCatalog.Messages2.wvd, 189, 5, true, new ab.afy(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4.294967295E+08), MeasureKind.EnergykWh), false);
            this.Handle582 = new NumberedEntry(ItemCatalog.Messages2.wve, 189, 6, true, new ab.afy(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4.294967295E+08), MeasureKind.EnergykWh), false);
            this.Handle583 = new NumberedEntry(ItemCatalog.Messages2.wvf, 189, 7, true, new ab.afy(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4.294967295E+08), MeasureKind.EnergykWh), false);
            this.Handle584 = new NumberedEntry(ItemCatalog.Messages2.wvg, 189, 8, true, new ab.afy(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4.294967295E+08), MeasureKind.EnergykWh), false);
            this.Handle585 = new NumberedEntry(ItemCatalog.Messages2.wvh, 189, 9, true, new ab.afy(37), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4.294967295E+08), MeasureKind.EnergykWh), false);
            // Code 190 has nine Percentage rows whose top is 102 rather than 100, built with 10.
            this.Handle586 = new NumberedEntry(ItemCatalog.Messages2.wvi, 190, 0, true, new ab.afz(10), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle587 = new NumberedEntry(ItemCatalog.Messages2.wvj, 190, 1, true, new ab.afz(10), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102), MeasureKind.Percentage), false);
            this.Handle588 = new NumberedEntry(ItemCatalog.Messages2.wvk, 190, 2, true, new ab.afz(10), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102), MeasureKind.Percentage), false);
            this.Handle589 = new NumberedEntry(ItemCatalog.Messages2.wvl, 190, 3, true, new ab.afz(10), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102), MeasureKind.Percentage), false);
            this.Handle590 = new NumberedEntry(ItemCatalog.Messages2.wvm, 190, 4, true, new ab.afz(10), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102), MeasureKind.Percentage), false);
            this.Handle591 = new NumberedEntry(ItemCatalog.Messages2.wvn, 190, 5, true, new ab.afz(10), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102), MeasureKind.Percentage), false);
            this.Handle592 = new NumberedEntry(ItemCatalog.Messages2.wvo, 190, 6, true, new ab.afz(10), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102), MeasureKind.Percentage), false);
            this.Handle593 = new NumberedEntry(ItemCatalog.Messages2.wvp, 190, 7, true, new ab.afz(10), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102), MeasureKind.Percentage), false);
            this.Handle594 = new NumberedEntry(ItemCatalog.Messages2.wvq, 190, 8, true, new ab.afz(10), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102), MeasureKind.Percentage), false);
            this.Handle595 = new NumberedEntry(ItemCatalog.Messages2.wvr, 190, 9, true, new ab.afz(10), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102), MeasureKind.Percentage), false);
            // Code 191 tops its nine Percentage rows at 102.3984375 and is built with 19. Code
            // 193, right after the row at 192, repeats it with type agb.
            this.Handle596 = new NumberedEntry(ItemCatalog.Messages2.wvs, 191, 0, true, new ab.aga(19), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle597 = new NumberedEntry(ItemCatalog.Messages2.wvt, 191, 1, true, new ab.aga(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle598 = new NumberedEntry(ItemCatalog.Messages2.wvu, 191, 2, true, new ab.aga(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle599 = new NumberedEntry(ItemCatalog.Messages2.wvv, 191, 3, true, new ab.aga(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle600 = new NumberedEntry(ItemCatalog.Messages2.wvw, 191, 4, true, new ab.aga(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle601 = new NumberedEntry(ItemCatalog.Messages2.wvx, 191, 5, true, new ab.aga(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle602 = new NumberedEntry(ItemCatalog.Messages2.wvy, 191, 6, true, new ab.aga(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle603 = new NumberedEntry(ItemCatalog.Messages2.wvz, 191, 7, true, new ab.aga(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle604 = new NumberedEntry(ItemCatalog.Messages2.wwa, 191, 8, true, new ab.aga(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle605 = new NumberedEntry(ItemCatalog.Messages2.wwb, 191, 9, true, new ab.aga(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            // Code 192 is the seventh every-32nd row, type ahi.
            this.Handle606 = new NumberedEntry(ItemCatalog.Messages2.wwc, 192, 0, false, new ab.ahi(4), EntryLevel.Unknown, MeasureKind.None, null, false);
            // Code 193 mirrors code 191 exactly apart from type and keys.
            this.Handle607 = new NumberedEntry(ItemCatalog.Messages2.wwd, 193, 0, true, new ab.agb(19), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle608 = new NumberedEntry(ItemCatalog.Messages2.wwe, 193, 1, true, new ab.agb(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle609 = new NumberedEntry(ItemCatalog.Messages2.wwf, 193, 2, true, new ab.agb(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle610 = new NumberedEntry(ItemCatalog.Messages2.wwg, 193, 3, true, new ab.agb(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle611 = new NumberedEntry(ItemCatalog.Messages2.wwh, 193, 4, true, new ab.agb(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle612 = new NumberedEntry(ItemCatalog.Messages2.wwi, 193, 5, true, new ab.agb(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle613 = new NumberedEntry(ItemCatalog.Messages2.wwj, 193, 6, true, new ab.agb(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle614 = new NumberedEntry(ItemCatalog.Messages2.wwk, 193, 7, true, new ab.agb(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle615 = new NumberedEntry(ItemCatalog.Messages2.wwl, 193, 8, true, new ab.agb(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            this.Handle616 = new NumberedEntry(ItemCatalog.Messages2.wwm, 193, 9, true, new ab.agb(19), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 102.3984375), MeasureKind.Percentage), false);
            // Code 194 is built with 28 and has nine EnergykWh rows from 0 to 16777.215, the
            // smallest EnergykWh top among codes 187 to 194.
            this.Handle617 = new NumberedEntry(ItemCatalog.Messages2.wwn, 194, 0, true, new ab.agc(28), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle618 = new NumberedEntry(ItemCatalog.Messages2.wwo, 194, 1, true, new ab.agc(28), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 16777.215), MeasureKind.EnergykWh), false);
            this.Handle619 = new NumberedEntry(ItemCatalog.Messages2.wwp, 194, 2, true, new ab.agc(28), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 16777.215), MeasureKind.EnergykWh), false);
            this.Handle620 = new NumberedEntry(ItemCatalog.Messages2.wwq, 194, 3, true, new ab.agc(28), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 16777.215), MeasureKind.EnergykWh), false);
            this.Handle621 = new NumberedEntry(ItemCatalog.Messages2.wwr, 194, 4, true, new ab.agc(28), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 16777.215), MeasureKind.EnergykWh), false);
            this.Handle622 = new NumberedEntry(ItemCatalog.Messages2.wws, 194, 5, true, new ab.agc(28), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 16777.215), MeasureKind.EnergykWh), false);
            this.Handle623 = new NumberedEntry(ItemCatalog.Messages2.wwt, 194, 6, true, new ab.agc(28), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 16777.215), MeasureKind.EnergykWh), false);
            this.Handle624 = new NumberedEntry(ItemCatalog.Messages2.wwu, 194, 7, true, new ab.agc(28), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 16777.215), MeasureKind.EnergykWh), false);
            this.Handle625 = new NumberedEntry(ItemCatalog.Messages2.wwv, 194, 8, true, new ab.agc(28), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 16777.215), MeasureKind.EnergykWh), false);
            this.Handle626 = new NumberedEntry(ItemCatalog.Messages2.www, 194, 9, true, new ab.agc(28), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 16777.215), MeasureKind.EnergykWh), false);
            // Code 195 has two Percentage rows from 0 to 100 after its head, built with 3.
            this.Handle627 = new NumberedEntry(ItemCatalog.Messages2.wwx, 195, 0, true, new ab.agd(3), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle628 = new NumberedEntry(ItemCatalog.Messages2.wwy, 195, 1, true, new ab.agd(3), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle629 = new NumberedEntry(ItemCatalog.Messages2.wwz, 195, 2, true, new ab.agd(3), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            // Code 196 has two rows and no head. Sub-index 0 is Seconds and sub-index 1 is
            // Quantity, both reaching 4294967295.
            this.Handle630 = new NumberedEntry(ItemCatalog.Messages2.wxa, 196, 0, true, new ab.age(8), EntryLevel.Unknown, MeasureKind.Seconds, new Measurement(new Bounds(0, 4294967295), MeasureKind.Seconds), false);
            this.Handle631 = new NumberedEntry(ItemCatalog.Messages2.wxb, 196, 1, true, new ab.age(8), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 4294967295), MeasureKind.Quantity), false);
            // Code 197 has two Pressure rows from 0 to 5177.27 after its head.
            this.Handle632 = new NumberedEntry(ItemCatalog.Messages2.wxc, 197, 0, true, new ab.agf(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle633 = new NumberedEntry(ItemCatalog.Messages2.wxd, 197, 1, true, new ab.agf(5), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 5177.27), MeasureKind.Pressure), false);
            this.Handle634 = new NumberedEntry(ItemCatalog.Messages2.wxe, 197, 2, true, new ab.agf(5), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 5177.27), MeasureKind.Pressure), false);
            // Code 198 is built with 8. After its head come one 0 to 1 row, three 0 to 3 rows and
            // three Hours rows, eight rows in all.
            this.Handle635 = new NumberedEntry(ItemCatalog.Messages2.wxf, 198, 0, true, new ab.agg(8), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle636 = new NumberedEntry(ItemCatalog.Messages2.wxg, 198, 1, true, new ab.agg(8), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            this.Handle637 = new NumberedEntry(ItemCatalog.Messages2.wxh, 198, 2, true, new ab.agg(8), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            this.Handle638 = new NumberedEntry(ItemCatalog.Messages2.wxi, 198, 3, true, new ab.agg(8), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            this.Handle639 = new NumberedEntry(ItemCatalog.Messages2.wxj, 198, 4, true, new ab.agg(8), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            this.Handle640 = new NumberedEntry(ItemCatalog.Messages2.wxk, 198, 5, true, new ab.agg(8), EntryLevel.Unknown, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            this.Handle641 = new NumberedEntry(ItemCatalog.Messages2.wxl, 198, 6, true, new ab.agg(8), EntryLevel.Unknown, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            this.Handle642 = new NumberedEntry(ItemCatalog.Messages2.wxm, 198, 7, true, new ab.agg(8), EntryLevel.Unknown, MeasureKind.Hours, new Measurement(new Bounds(0, 65535), MeasureKind.Hours), false);
            // Code 199 is a single Distance row that sets the trailing flag. It is the only
            // flagged row whose kind is not None.
            this.Handle643 = new NumberedEntry(ItemCatalog.Messages2.wxn, 199, 0, true, new ab.agh(2), EntryLevel.Unknown, MeasureKind.Distance, new Measurement(new Bounds(0, 65535), MeasureKind.Distance), true);
            // Code 200 is the only code whose rows pass false as the fourth argument together with
            // a Measurement. Its three rows, sub-index 0 to 2, are each ranged 0 to 3 and built
            // with 1.
            this.Handle644 = new NumberedEntry(ItemCatalog.Messages2.wxo, 200, 0, false, new ab.agi(1), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            this.Handle645 = new NumberedEntry(ItemCatalog.Messages2.wxp, 200, 1, false, new ab.agi(1), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            this.Handle646 = new NumberedEntry(ItemCatalog.Messages2.wxq, 200, 2, false, new ab.agi(1), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), false);
            // Code 201's flagged head is ranged 0 to 3, like code 102's. It is followed by four
            // Percentage rows and four Ratio rows from 0 to 7.99, the range of the kind None rows
            // in codes 140 and 156, here given the Ratio kind.
            this.Handle647 = new NumberedEntry(ItemCatalog.Messages2.wxr, 201, 0, true, new ab.agj(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 3), MeasureKind.None), true);
            this.Handle648 = new NumberedEntry(ItemCatalog.Messages2.wxs, 201, 1, true, new ab.agj(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle649 = new NumberedEntry(ItemCatalog.Messages2.wxt, 201, 2, true, new ab.agj(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle650 = new NumberedEntry(ItemCatalog.Messages2.wxu, 201, 3, true, new ab.agj(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle651 = new NumberedEntry(ItemCatalog.Messages2.wxv, 201, 4, true, new ab.agj(17), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            // Sub-index 5 is the first Ratio row of code 201. Sub-indexes 5 to 8 all use the 0 to
            // 7.99 range.
            this.Handle652 = new NumberedEntry(ItemCatalog.Messages2.wxw, 201, 5, true, new ab.agj(17), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 7.99), MeasureKind.Ratio), false);
            this.Handle653 = new NumberedEntry(ItemCatalog.Messages2.wxx, 201, 6, true, new ab.agj(17), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 7.99), MeasureKind.Ratio), false);
            this.Handle654 = new NumberedEntry(ItemCatalog.Messages2.wxy, 201, 7, true, new ab.agj(17), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 7.99), MeasureKind.Ratio), false);
            this.Handle655 = new NumberedEntry(ItemCatalog.Messages2.wxz, 201, 8, true, new ab.agj(17), EntryLevel.Unknown, MeasureKind.Ratio, new Measurement(new Bounds(0, 7.99), MeasureKind.Ratio), false);
            // Code 202 has three Minutes rows from 0 to 65535 after its head.
            this.Handle656 = new NumberedEntry(ItemCatalog.Messages2.wya, 202, 0, true, new ab.agk(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle657 = new NumberedEntry(ItemCatalog.Messages2.wyb, 202, 1, true, new ab.agk(7), EntryLevel.Unknown, MeasureKind.Minutes, new Measurement(new Bounds(0, 65535), MeasureKind.Minutes), false);
            this.Handle658 = new NumberedEntry(ItemCatalog.Messages2.wyc, 202, 2, true, new ab.agk(7), EntryLevel.Unknown, MeasureKind.Minutes, new Measurement(new Bounds(0, 65535), MeasureKind.Minutes), false);
            this.Handle659 = new NumberedEntry(ItemCatalog.Messages2.wyd, 202, 3, true, new ab.agk(7), EntryLevel.Unknown, MeasureKind.Minutes, new Measurement(new Bounds(0, 65535), MeasureKind.Minutes), false);
            // Code 203 has two Pressure rows from 0 to 655.35 after its head.
            this.Handle660 = new NumberedEntry(ItemCatalog.Messages2.wye, 203, 0, true, new ab.agl(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle661 = new NumberedEntry(ItemCatalog.Messages2.wyf, 203, 1, true, new ab.agl(5), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655.35), MeasureKind.Pressure), false);
            this.Handle662 = new NumberedEntry(ItemCatalog.Messages2.wyg, 203, 2, true, new ab.agl(5), EntryLevel.Unknown, MeasureKind.Pressure, new Measurement(new Bounds(0, 655.35), MeasureKind.Pressure), false);
            // Code 204 is built with 17 and has eight RPM rows after its head, all with the same
            // Bounds arguments.
            this.Handle663 = new NumberedEntry(ItemCatalog.Messages2.wyh, 204, 0, true, new ab.agm(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle664 = new NumberedEntry(ItemCatalog.Messages2.wyi, 204, 1, true, new ab.agm(17), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(-327678, 32767), MeasureKind.RPM), false);
            this.Handle665 = new NumberedEntry(ItemCatalog.Messages2.wyj, 204, 2, true, new ab.agm(17), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(-327678, 32767), MeasureKind.RPM), false);
            this.Handle666 = new NumberedEntry(ItemCatalog.Messages2.wyk, 204, 3, true, new ab.agm(17), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(-327678, 32767), MeasureKind.RPM), false);
            this.Handle667 = new NumberedEntry(ItemCatalog.Messages2.wyl, 204, 4, true, new ab.agm(17), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(-327678, 32767), MeasureKind.RPM), false);
            this.Handle668 = new NumberedEntry(ItemCatalog.Messages2.wym, 204, 5, true, new ab.agm(17), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(-327678, 32767), MeasureKind.RPM), false);
            this.Handle669 = new NumberedEntry(ItemCatalog.Messages2.wyn, 204, 6, true, new ab.agm(17), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(-327678, 32767), MeasureKind.RPM), false);
            this.Handle670 = new NumberedEntry(ItemCatalog.Messages2.wyo, 204, 7, true, new ab.agm(17), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(-327678, 32767), MeasureKind.RPM), false);
            this.Handle671 = new NumberedEntry(ItemCatalog.Messages2.wyp, 204, 8, true, new ab.agm(17), EntryLevel.Unknown, MeasureKind.RPM, new Measurement(new Bounds(-327678, 32767), MeasureKind.RPM), false);
            // Code 205 is laid out like code 204 with Torque rows, but its last two rows,
            // sub-indexes 7 and 8, switch to the unsigned 0 to 65535 range used by code 99.
            this.Handle672 = new NumberedEntry(ItemCatalog.Messages2.wyq, 205, 0, true, new ab.agn(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle673 = new NumberedEntry(ItemCatalog.Messages2.wyr, 205, 1, true, new ab.agn(17), EntryLevel.Unknown, MeasureKind.Torque, new Measurement(new Bounds(-327678, 32767), MeasureKind.Torque), false);
            this.Handle674 = new NumberedEntry(ItemCatalog.Messages2.wys, 205, 2, true, new ab.agn(17), EntryLevel.Unknown, MeasureKind.Torque, new Measurement(new Bounds(-327678, 32767), MeasureKind.Torque), false);
            this.Handle675 = new NumberedEntry(ItemCatalog.Messages2.wyt, 205, 3, true, new ab.agn(17), EntryLevel.Unknown, MeasureKind.Torque, new Measurement(new Bounds(-327678, 32767), MeasureKind.Torque), false);
            this.Handle676 = new NumberedEntry(ItemCatalog.Messages2.wyu, 205, 4, true, new ab.agn(17), EntryLevel.Unknown, MeasureKind.Torque, new Measurement(new Bounds(-327678, 32767), MeasureKind.Torque), false);
            this.Handle677 = new NumberedEntry(ItemCatalog.Messages2.wyv, 205, 5, true, new ab.agn(17), EntryLevel.Unknown, MeasureKind.Torque, new Measurement(new Bounds(-327678, 32767), MeasureKind.Torque), false);
            this.Handle678 = new NumberedEntry(ItemCatalog.Messages2.wyw, 205, 6, true, new ab.agn(17), EntryLevel.Unknown, MeasureKind.Torque, new Measurement(new Bounds(-327678, 32767), MeasureKind.Torque), false);
            // Sub-index 7 is the first Torque row of code 205 with a floor of 0.
            this.Handle679 = new NumberedEntry(ItemCatalog.Messages2.wyx, 205, 7, true, new ab.agn(17), EntryLevel.Unknown, MeasureKind.Torque, new Measurement(new Bounds(0, 65535), MeasureKind.Torque), false);
            this.Handle680 = new NumberedEntry(ItemCatalog.Messages2.wyy, 205, 8, true, new ab.agn(17), EntryLevel.Unknown, MeasureKind.Torque, new Measurement(new Bounds(0, 65535), MeasureKind.Torque), false);
            // Code 206 has the four-row VaporPressure alternation of code 163 but no closing 0 to
            // 1 row.
            this.Handle681 = new NumberedEntry(ItemCatalog.Messages2.wyz, 206, 0, true, new ab.ago(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle682 = new NumberedEntry(ItemCatalog.Messages2.wza, 206, 1, true, new ab.ago(9), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-8192, 8192), MeasureKind.VaporPressure), false);
            this.Handle683 = new NumberedEntry(ItemCatalog.Messages2.wzb, 206, 2, true, new ab.ago(9), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-65536, 65534), MeasureKind.VaporPressure), false);
            this.Handle684 = new NumberedEntry(ItemCatalog.Messages2.wzc, 206, 3, true, new ab.ago(9), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-8192, 8192), MeasureKind.VaporPressure), false);
            this.Handle685 = new NumberedEntry(ItemCatalog.Messages2.wzd, 206, 4, true, new ab.ago(9), EntryLevel.Unknown, MeasureKind.VaporPressure, new Measurement(new Bounds(-65536, 65534), MeasureKind.VaporPressure), false);
            // Code 207 has four Temperature rows up to 6513.5. Unlike the same layout at codes
            // 120, 121, 124, 152 and 153, it stays at level Unknown rather than Low.
            this.Handle686 = new NumberedEntry(ItemCatalog.Messages2.wze, 207, 0, true, new ab.agp(9), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle687 = new NumberedEntry(ItemCatalog.Messages2.wzf, 207, 1, true, new ab.agp(9), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle688 = new NumberedEntry(ItemCatalog.Messages2.wzg, 207, 2, true, new ab.agp(9), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle689 = new NumberedEntry(ItemCatalog.Messages2.wzh, 207, 3, true, new ab.agp(9), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            this.Handle690 = new NumberedEntry(ItemCatalog.Messages2.wzi, 207, 4, true, new ab.agp(9), EntryLevel.Unknown, MeasureKind.Temperature, new Measurement(new Bounds(-40, 6513.5), MeasureKind.Temperature), false);
            // Code 208's head is followed by a Distance row and two EnergykWh rows from 0 to
            // 6553.5.
            this.Handle691 = new NumberedEntry(ItemCatalog.Messages2.wzj, 208, 0, true, new ab.agq(7), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle692 = new NumberedEntry(ItemCatalog.Messages2.wzk, 208, 1, true, new ab.agq(7), EntryLevel.Unknown, MeasureKind.Distance, new Measurement(new Bounds(0, 65535), MeasureKind.Distance), false);
            this.Handle693 = new NumberedEntry(ItemCatalog.Messages2.wzl, 208, 2, true, new ab.agq(7), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 6553.5), MeasureKind.EnergykWh), false);
            this.Handle694 = new NumberedEntry(ItemCatalog.Messages2.wzm, 208, 3, true, new ab.agq(7), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 6553.5), MeasureKind.EnergykWh), false);
            // Code 209 has two ElectricPower rows with code 179's 0 to 3276750 range but no head
            // row, and it is built with 4.
            this.Handle695 = new NumberedEntry(ItemCatalog.Messages2.wzn, 209, 0, true, new ab.agr(4), EntryLevel.Unknown, MeasureKind.ElectricPower, new Measurement(new Bounds(0, 3276750), MeasureKind.ElectricPower), false);
            this.Handle696 = new NumberedEntry(ItemCatalog.Messages2.wzo, 209, 1, true, new ab.agr(4), EntryLevel.Unknown, MeasureKind.ElectricPower, new Measurement(new Bounds(0, 3276750), MeasureKind.ElectricPower), false);
            // Code 210 has two Percentage rows from 0 to 100 after its head, built with 3.
            this.Handle697 = new NumberedEntry(ItemCatalog.Messages2.wzp, 210, 0, true, new ab.ags(3), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle698 = new NumberedEntry(ItemCatalog.Messages2.wzq, 210, 1, true, new ab.ags(3), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle699 = new NumberedEntry(ItemCatalog.Messages2.wzr, 210, 2, true, new ab.ags(3), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            // Code 211 is a Distance row with the same 429,496,729.5 top as code 166, built with
            // 4.
            this.Handle700 = new NumberedEntry(ItemCatalog.Messages2.wzs, 211, 0, true, new ab.agt(4), EntryLevel.Unknown, MeasureKind.Distance, new Measurement(new Bounds(0, 4.294967295E+08), MeasureKind.Distance), false);
            // Code 212 is a single signed CumulativeEnergyPerSecond row from -2147.483648 to
            // 2147.483647, built with 4. Code 218 uses the same range for
            // CumulativeCurrentAhPerSecond.
            this.Handle701 = new NumberedEntry(ItemCatalog.Messages2.wzt, 212, 0, true, new ab.agu(4), EntryLevel.Unknown, MeasureKind.CumulativeEnergyPerSecond, new Measurement(new Bounds(-2147.483648, 2147.483647), MeasureKind.CumulativeEnergyPerSecond), false);
            // Code 213 is built with 11, and its four value rows each have a different kind: Volts
            // up to 3276.75, Airflow up to 32.7675, CumulativeCurrentmAhPerSecond up to 1310.7 and
            // CumulativeEnergyPerSecond up to 429496.7295.
            this.Handle702 = new NumberedEntry(ItemCatalog.Messages2.wzu, 213, 0, true, new ab.agv(11), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle703 = new NumberedEntry(ItemCatalog.Messages2.wzv, 213, 1, true, new ab.agv(11), EntryLevel.Unknown, MeasureKind.Volts, new Measurement(new Bounds(0, 3276.75), MeasureKind.Volts), false);
            this.Handle704 = new NumberedEntry(ItemCatalog.Messages2.wzw, 213, 2, true, new ab.agv(11), EntryLevel.Unknown, MeasureKind.Airflow, new Measurement(new Bounds(0, 32.7675), MeasureKind.Airflow), false);
            this.Handle705 = new NumberedEntry(ItemCatalog.Messages2.wzx, 213, 3, true, new ab.agv(11), EntryLevel.Unknown, MeasureKind.CumulativeCurrentmAhPerSecond, new Measurement(new Bounds(0, 1310.7), MeasureKind.CumulativeCurrentmAhPerSecond), false);
            this.Handle706 = new NumberedEntry(ItemCatalog.Messages2.wzy, 213, 4, true, new ab.agv(11), EntryLevel.Unknown, MeasureKind.CumulativeEnergyPerSecond, new Measurement(new Bounds(0, 429496.7295), MeasureKind.CumulativeEnergyPerSecond), false);
            // Code 214 is a single Quantity row from 0 to 65535, built with 2.
            this.Handle707 = new NumberedEntry(ItemCatalog.Messages2.wzz, 214, 0, true, new ab.agw(2), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            // Code 215 has a Percentage row, a 0 to 255 kind None row and a Massflow row from 0 to
            // 19276.5 after its head.
            this.Handle708 = new NumberedEntry(ItemCatalog.Messages2.xaa, 215, 0, true, new ab.agx(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle709 = new NumberedEntry(ItemCatalog.Messages2.xab, 215, 1, true, new ab.agx(5), EntryLevel.Unknown, MeasureKind.Percentage, new Measurement(new Bounds(0, 100), MeasureKind.Percentage), false);
            this.Handle710 = new NumberedEntry(ItemCatalog.Messages2.xac, 215, 2, true, new ab.agx(5), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), false);
            this.Handle711 = new NumberedEntry(ItemCatalog.Messages2.xad, 215, 3, true, new ab.agx(5), EntryLevel.Unknown, MeasureKind.Massflow, new Measurement(new Bounds(0, 19276.5), MeasureKind.Massflow), false);
            // Code 216 is the second single-row code ranged 0 to 1, after code 30.
            this.Handle712 = new NumberedEntry(ItemCatalog.Messages2.xae, 216, 0, true, new ab.agy(1), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 1), MeasureKind.None), false);
            // Code 217 is a single EnergykWh row from 0 to 4294967.295, built with 4.
            this.Handle713 = new NumberedEntry(ItemCatalog.Messages2.xaf, 217, 0, true, new ab.agz(4), EntryLevel.Unknown, MeasureKind.EnergykWh, new Measurement(new Bounds(0, 4294967.295), MeasureKind.EnergykWh), false);
            // Code 218 ends the unbroken run of codes that starts at 0. The next row jumps to 224,
            // so codes 219 to 223 have no entry.
            this.Handle714 = new NumberedEntry(ItemCatalog.Messages2.xag, 218, 0, true, new ab.aha(4), EntryLevel.Unknown, MeasureKind.CumulativeCurrentAhPerSecond, new Measurement(new Bounds(-2147.483648, 2147.483647), MeasureKind.CumulativeCurrentAhPerSecond), false);
            // Code 224 is the eighth every-32nd row, type ahj. Codes 225 to 255 have no entry.
            this.Handle715 = new NumberedEntry(ItemCatalog.Messages2.xah, 224, 0, false, new ab.ahj(4), EntryLevel.Unknown, MeasureKind.None, null, false);
            // Code 256 is the last of the every-32nd rows, type ahk, and the first code above 255.
            this.Handle716 = new NumberedEntry(ItemCatalog.Messages2.xai, 256, 0, false, new ab.ahk(4), EntryLevel.Unknown, MeasureKind.None, null, false);
            // Code 257 passes false as the fourth argument and no Measurement, like the every-32nd
            // rows, but it is built with 6, sits at level VeryLow and uses type zo.
            this.Handle717 = new NumberedEntry(ItemCatalog.Messages2.xaj, 257, 0, false, new ab.zo(6), EntryLevel.VeryLow, MeasureKind.None, null, false);
            // Codes 258 to 261 share one layout: built with 17, a flagged head, then eight
            // Quantity rows from 0 to 65535. Their types zq, zr, zs and zt run in code order.
            this.Handle718 = new NumberedEntry(ItemCatalog.Messages2.xak, 258, 0, true, new ab.zq(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle719 = new NumberedEntry(ItemCatalog.Messages2.xal, 258, 1, true, new ab.zq(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle720 = new NumberedEntry(ItemCatalog.Messages2.xam, 258, 2, true, new ab.zq(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle721 = new NumberedEntry(ItemCatalog.Messages2.xan, 258, 3, true, new ab.zq(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle722 = new NumberedEntry(ItemCatalog.Messages2.xao, 258, 4, true, new ab.zq(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle723 = new NumberedEntry(ItemCatalog.Messages2.xap, 258, 5, true, new ab.zq(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle724 = new NumberedEntry(ItemCatalog.Messages2.xaq, 258, 6, true, new ab.zq(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle725 = new NumberedEntry(ItemCatalog.Messages2.xar, 258, 7, true, new ab.zq(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle726 = new NumberedEntry(ItemCatalog.Messages2.xas, 258, 8, true, new ab.zq(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            // Code 259 repeats code 258's nine rows with type zr.
            this.Handle727 = new NumberedEntry(ItemCatalog.Messages2.xat, 259, 0, true, new ab.zr(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle728 = new NumberedEntry(ItemCatalog.Messages2.xau, 259, 1, true, new ab.zr(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle729 = new NumberedEntry(ItemCatalog.Messages2.xav, 259, 2, true, new ab.zr(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle730 = new NumberedEntry(ItemCatalog.Messages2.xaw, 259, 3, true, new ab.zr(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle731 = new NumberedEntry(ItemCatalog.Messages2.xax, 259, 4, true, new ab.zr(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle732 = new NumberedEntry(ItemCatalog.Messages2.xay, 259, 5, true, new ab.zr(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle733 = new NumberedEntry(ItemCatalog.Messages2.xaz, 259, 6, true, new ab.zr(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle734 = new NumberedEntry(ItemCatalog.Messages2.xba, 259, 7, true, new ab.zr(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle735 = new NumberedEntry(ItemCatalog.Messages2.xbb, 259, 8, true, new ab.zr(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            // Code 260 repeats the same nine rows with type zs.
            this.Handle736 = new NumberedEntry(ItemCatalog.Messages2.xbc, 260, 0, true, new ab.zs(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle737 = new NumberedEntry(ItemCatalog.Messages2.xbd, 260, 1, true, new ab.zs(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle738 = new NumberedEntry(ItemCatalog.Messages2.xbe, 260, 2, true, new ab.zs(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle739 = new NumberedEntry(ItemCatalog.Messages2.xbf, 260, 3, true, new ab.zs(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle740 = new NumberedEntry(ItemCatalog.Messages2.xbg, 260, 4, true, new ab.zs(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle741 = new NumberedEntry(ItemCatalog.Messages2.xbh, 260, 5, true, new ab.zs(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle742 = new NumberedEntry(ItemCatalog.Messages2.xbi, 260, 6, true, new ab.zs(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle743 = new NumberedEntry(ItemCatalog.Messages2.xbj, 260, 7, true, new ab.zs(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle744 = new NumberedEntry(ItemCatalog.Messages2.xbk, 260, 8, true, new ab.zs(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            // Code 261 repeats the same nine rows with type zt, the last code in the catalogue.
            this.Handle745 = new NumberedEntry(ItemCatalog.Messages2.xbl, 261, 0, true, new ab.zt(17), EntryLevel.Unknown, MeasureKind.None, new Measurement(new Bounds(0, 255), MeasureKind.None), true);
            this.Handle746 = new NumberedEntry(ItemCatalog.Messages2.xbm, 261, 1, true, new ab.zt(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle747 = new NumberedEntry(ItemCatalog.Messages2.xbn, 261, 2, true, new ab.zt(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle748 = new NumberedEntry(ItemCatalog.Messages2.xbo, 261, 3, true, new ab.zt(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle749 = new NumberedEntry(ItemCatalog.Messages2.xbp, 261, 4, true, new ab.zt(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle750 = new NumberedEntry(ItemCatalog.Messages2.xbq, 261, 5, true, new ab.zt(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle751 = new NumberedEntry(ItemCatalog.Messages2.xbr, 261, 6, true, new ab.zt(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            this.Handle752 = new NumberedEntry(ItemCatalog.Messages2.xbs, 261, 7, true, new ab.zt(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
            // Handle753, sub-index 8 of code 261 with key xbt, is the last assignment. Once it
            // runs, every field this constructor sets holds an entry.
            this.Handle753 = new NumberedEntry(ItemCatalog.Messages2.xbt, 261, 8, true, new ab.zt(17), EntryLevel.Unknown, MeasureKind.Quantity, new Measurement(new Bounds(0, 65535), MeasureKind.Quantity), false);
        }
    }
}
