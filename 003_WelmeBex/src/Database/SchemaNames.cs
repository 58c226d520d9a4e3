/*
 * Holds 114 name strings, each read once from ResourceLookup when the class is first used, along
 * with the TableKind enum that the TableMap and ColumnMap attributes take in place of those
 * strings. Attribute arguments must be compile-time constants, so a mapped class names its table
 * by an enum member, and the attribute turns that member into a string at run time through
 * SchemaNames.ggu. The fields and the enum members run in step, name0 to name113 and Value0 to
 * Value113. Other files import this class with using static Database.SchemaNames, which lets them
 * write TableKind without a prefix.
 */
namespace Database;

using App.Core;

internal partial class SchemaNames
{
    /// <summary>
    /// Each field can be assigned only in the static constructor below. The runtime runs that
    /// constructor before the first access to any static member, so code outside this class sees
    /// these fields only after they have been filled.
    /// </summary>
    private static readonly string name0;

    private static readonly string name1;

    private static readonly string name2;

    private static readonly string name3;

    private static readonly string name4;

    private static readonly string name5;

    private static readonly string name6;

    private static readonly string name7;

    private static readonly string name8;

    private static readonly string name9;

    private static readonly string name10;

    private static readonly string name11;

    private static readonly string name12;

    private static readonly string name13;

    private static readonly string name14;

    private static readonly string name15;

    private static readonly string name16;

    private static readonly string name17;

    private static readonly string name18;

    private static readonly string name19;

    private static readonly string name20;

    private static readonly string name21;

    private static readonly string name22;

    private static readonly string name23;

    private static readonly string name24;

    private static readonly string name25;

    private static readonly string name26;

    private static readonly string name27;

    private static readonly string name28;

    private static readonly string name29;

    private static readonly string name30;

    private static readonly string name31;

    private static readonly string name32;

    private static readonly string name33;

    private static readonly string name34;

    private static readonly string name35;

    private static readonly string name36;

    private static readonly string name37;

    private static readonly string name38;

    private static readonly string name39;

    private static readonly string name40;

    private static readonly string name41;

    private static readonly string name42;

    private static readonly string name43;

    private static readonly string name44;

    private static readonly string name45;

    private static readonly string name46;

    private static readonly string name47;

    private static readonly string name48;

    private static readonly string name49;

    private static readonly string name50;

    private static readonly string name51;

    private static readonly string name52;

    private static readonly string name53;

    private static readonly string name54;

    private static readonly string name55;

    private static readonly string name56;

    private static readonly string name57;

    private static readonly string name58;

    private static readonly string name59;

    private static readonly string name60;

    private static readonly string name61;

    private static readonly string name62;

    private static readonly string name63;

    private static readonly string name64;

    private static readonly string name65;

    private static readonly string name66;

    private static readonly string name67;

    private static readonly string name68;

    private static readonly string name69;

    private static readonly string name70;

    private static readonly string name71;

    private static readonly string name72;

    private static readonly string name73;

    private static readonly string name74;

    private static readonly string name75;

    private static readonly string name76;

    private static readonly string name77;

    private static readonly string name78;

    private static readonly string name79;

    private static readonly string name80;

    private static readonly string name81;

    private static readonly string name82;

    private static readonly string name83;

    private static readonly string name84;

    private static readonly string name85;

    private static readonly string name86;

    private static readonly string name87;

    private static readonly string name88;

    private static readonly string name89;

    private static readonly string name90;

    private static readonly string name91;

    private static readonly string name92;

    private static readonly string name93;

    private static readonly string name94;

    private static readonly string name95;

    private static readonly string name96;

    private static readonly string name97;

    private static readonly string name98;

    private static readonly string name99;

    private static readonly string name100;

    private static readonly string name101;

    private static readonly string name102;

    private static readonly string name103;

    private static readonly string name104;

    private static readonly string name105;

    private static readonly string name106;

    private static readonly string name107;

    private static readonly string name108;

    private static readonly string name109;

    private static readonly string name110;

    private static readonly string name111;

    private static readonly string name112;

    private static readonly string name113;

    /// <summary>
    /// Runs once per application domain, on the first access to a SchemaNames static member, and
    /// the runtime lets only one thread run it while others wait. The assignments are independent
    /// lookups, so their order does not matter. If any lookup throws, callers get a
    /// TypeInitializationException, and every later use of SchemaNames throws the same way for the
    /// rest of the application domain.
    /// </summary>
    static SchemaNames()
    {
        // The cast accepts a string or null; if ResourceLookup hands back any other kind of
        // object, it throws InvalidCastException and the whole type fails to initialize.
        name0 = (string)ResourceLookup.agrx();
        name1 = (string)ResourceLookup.agqz();
        name2 = (string)ResourceLookup.agry();
        name3 = (string)ResourceLookup.alvq();
        name4 = (string)ResourceLookup.agsn();
        name5 = (string)ResourceLookup.agsj();
        name6 = (string)ResourceLookup.agsl();
        name7 = (string)ResourceLookup.alvr();
        name8 = (string)ResourceLookup.alvs();
        name9 = (string)ResourceLookup.alvt();
        name10 = (string)ResourceLookup.alvu();
        name11 = (string)ResourceLookup.alvv();
        name12 = (string)ResourceLookup.alvw();
        name13 = (string)ResourceLookup.alvx();
        name14 = (string)ResourceLookup.alvy();
        name15 = (string)ResourceLookup.agyy();
        name16 = (string)ResourceLookup.agrs();
        name17 = (string)ResourceLookup.alvz();
        name18 = (string)ResourceLookup.agrt();
        name19 = (string)ResourceLookup.alwa();
        name20 = (string)ResourceLookup.agrv();
        name21 = (string)ResourceLookup.alwb();
        name22 = (string)ResourceLookup.alwc();
        name23 = (string)ResourceLookup.alwd();
        name24 = (string)ResourceLookup.akyw();
        name25 = (string)ResourceLookup.agst();
        name26 = (string)ResourceLookup.agrc();
        name27 = (string)ResourceLookup.agtc();
        name28 = (string)ResourceLookup.agra();
        name29 = (string)ResourceLookup.agsz();
        name30 = (string)ResourceLookup.agta();
        name31 = (string)ResourceLookup.agti();
        name32 = (string)ResourceLookup.agtg();
        name33 = (string)ResourceLookup.agtf();
        name34 = (string)ResourceLookup.alwe();
        name35 = (string)ResourceLookup.agsm();
        name36 = (string)ResourceLookup.agth();
        name37 = (string)ResourceLookup.agtm();
        name38 = (string)ResourceLookup.alwf();
        name39 = (string)ResourceLookup.agsu();
        name40 = (string)ResourceLookup.alwg();
        name41 = (string)ResourceLookup.alwh();
        name42 = (string)ResourceLookup.alwi();
        name43 = (string)ResourceLookup.alwj();
        name44 = (string)ResourceLookup.alwk();
        name45 = (string)ResourceLookup.agyh();
        name46 = (string)ResourceLookup.alwl();
        name47 = (string)ResourceLookup.alwm();
        name48 = (string)ResourceLookup.alwn();
        name49 = (string)ResourceLookup.alwo();
        name50 = (string)ResourceLookup.alwp();
        name51 = (string)ResourceLookup.alwq();
        name52 = (string)ResourceLookup.alwr();
        name53 = (string)ResourceLookup.alws();
        name54 = (string)ResourceLookup.alwt();
        name55 = (string)ResourceLookup.alwu();
        name56 = (string)ResourceLookup.alwv();
        name57 = (string)ResourceLookup.alww();
        name58 = (string)ResourceLookup.alwx();
        name59 = (string)ResourceLookup.alwy();
        name60 = (string)ResourceLookup.alwz();
        name61 = (string)ResourceLookup.alxa();
        name62 = (string)ResourceLookup.alxb();
        name63 = (string)ResourceLookup.alxc();
        name64 = (string)ResourceLookup.alxd();
        name65 = (string)ResourceLookup.alxe();
        name66 = (string)ResourceLookup.alxf();
        name67 = (string)ResourceLookup.alxg();
        name68 = (string)ResourceLookup.alxh();
        name69 = (string)ResourceLookup.alxi();
        name70 = (string)ResourceLookup.alxj();
        name71 = (string)ResourceLookup.alxk();
        name72 = (string)ResourceLookup.agtb();
        name73 = (string)ResourceLookup.alxl();
        name74 = (string)ResourceLookup.alxm();
        name75 = (string)ResourceLookup.alxn();
        name76 = (string)ResourceLookup.alxo();
        name77 = (string)ResourceLookup.agsb();
        name78 = (string)ResourceLookup.alxp();
        name79 = (string)ResourceLookup.alxq();
        name80 = (string)ResourceLookup.alxr();
        name81 = (string)ResourceLookup.agys();
        name82 = (string)ResourceLookup.alxs();
        name83 = (string)ResourceLookup.alxt();
        name84 = (string)ResourceLookup.agzw();
        name85 = (string)ResourceLookup.alxu();
        name86 = (string)ResourceLookup.alxv();
        name87 = (string)ResourceLookup.agss();
        name88 = (string)ResourceLookup.alxw();
        name89 = (string)ResourceLookup.alxx();
        name90 = (string)ResourceLookup.agtq();
        name91 = (string)ResourceLookup.agtr();
        name92 = (string)ResourceLookup.alxy();
        name93 = (string)ResourceLookup.alxz();
        name94 = (string)ResourceLookup.alya();
        name95 = (string)ResourceLookup.alyb();
        name96 = (string)ResourceLookup.alyc();
        name97 = (string)ResourceLookup.alyd();
        name98 = (string)ResourceLookup.alye();
        name99 = (string)ResourceLookup.agsk();
        name100 = (string)ResourceLookup.alyf();
        name101 = (string)ResourceLookup.alyg();
        name102 = (string)ResourceLookup.alyh();
        name103 = (string)ResourceLookup.alyi();
        name104 = (string)ResourceLookup.alyj();
        // Uses the same ResourceLookup member as CodeLabels.secondText.
        name105 = (string)ResourceLookup.aluv();
        name106 = (string)ResourceLookup.alyk();
        name107 = (string)ResourceLookup.agrr();
        name108 = (string)ResourceLookup.akki();
        name109 = (string)ResourceLookup.alyl();
        // Uses the same ResourceLookup member as CodeLabels.thirdText.
        name110 = (string)ResourceLookup.aluw();
        name111 = (string)ResourceLookup.alym();
        name112 = (string)ResourceLookup.alyn();
        // Last assignment; index 113 matches the highest TableKind member, Value113.
        name113 = (string)ResourceLookup.alyo();
    }

    /// <summary>
    /// Each member carries an explicit number equal to its suffix, so reordering or inserting
    /// members changes no existing value. Attribute arguments are stored in metadata as these
    /// numbers, so renumbering a member changes what every existing attribute built from it passes
    /// to ggu.
    /// </summary>
    internal enum TableKind
    {
        /// <summary>
        /// Zero is also default(TableKind), so an unassigned TableKind field or variable equals
        /// Value0.
        /// </summary>
        Value0 = 0, 

        Value1 = 1, 

        Value2 = 2,

        Value3 = 3,

        Value4 = 4,

        Value5 = 5,

        Value6 = 6,

        Value7 = 7,

        Value8 = 8,

        Value9 = 9,

        Value10 = 10,

        Value11 = 11,

        Value12 = 12,

        Value13 = 13,

        Value14 = 14,

        Value15 = 15,

        Value16 = 16,

        Value17 = 17,

        Value18 = 18,

        Value19 = 19,

        Value20 = 20,

        Value21 = 21,

        Value22 = 22,

        Value23 = 23,

        Value24 = 24,

        Value25 = 25,

        Value26 = 26,

        Value27 = 27,

        Value28 = 28,

        Value29 = 29,

        Value30 = 30,

        Value31 = 31,

        Value32 = 32,

        Value33 = 33,

        Value34 = 34,

        Value35 = 35,

        Value36 = 36,

        Value37 = 37,

        Value38 = 38,

        Value39 = 39,

        Value40 = 40,                                           

        Value41 = 41,

        Value42 = 42,

        Value43 = 43,

        Value44 = 44,

        Value45 = 45,

        Value46 = 46,

        Value47 = 47,

        /// <summary>
        /// Passed by ItemSummary's TableMap attribute; changing this number changes that class's
        /// table.
        /// </summary>
        Value48 = 48,

        Value49 = 49,

        Value50 = 50,

        Value51 = 51,

        Value52 = 52,

        Value53 = 53,

        /// <summary>
        /// Passed by DataRecord's TableMap attribute.
        /// </summary>
        Value54 = 54,

        Value55 = 55,

        Value56 = 56,

        Value57 = 57,

        Value58 = 58,

        Value59 = 59,

        Value60 = 60,

        Value61 = 61,

        Value62 = 62,

        Value63 = 63,

        Value64 = 64,

        Value65 = 65,

        Value66 = 66,                                           

        Value67 = 67,

        Value68 = 68,

        Value69 = 69,

        Value70 = 70,

        Value71 = 71,

        Value72 = 72,

        Value73 = 73,

        Value74 = 74,

        Value75 = 75,

        Value76 = 76,

        Value77 = 77,

        Value78 = 78,

        Value79 = 79,

        Value80 = 80,

        Value81 = 81,

        Value82 = 82,

        Value83 = 83,

        Value84 = 84,

        Value85 = 85,

        Value86 = 86,

        Value87 = 87,

        Value88 = 88,

        Value89 = 89,

        Value90 = 90,

        Value91 = 91,

        /// <summary>
        /// Passed by Note's TableMap attribute.
        /// </summary>
        Value92 = 92,                                           

        Value93 = 93,

        Value94 = 94,

        /// <summary>
        /// Passed by LineItem's TableMap attribute.
        /// </summary>
        Value95 = 95,

        Value96 = 96,

        /// <summary>
        /// Passed by Tag's TableMap attribute.
        /// </summary>
        Value97 = 97,

        /// <summary>
        /// Passed by Measurement's TableMap attribute.
        /// </summary>
        Value98 = 98,

        Value99 = 99,

        /// <summary>
        /// Passed by Assignment's TableMap attribute.
        /// </summary>
        Value100 = 100,

        Value101 = 101,

        Value102 = 102,

        Value103 = 103,

        /// <summary>
        /// Passed by Marker's TableMap attribute.
        /// </summary>
        Value104 = 104,

        /// <summary>
        /// Passed by Dimensions' TableMap attribute.
        /// </summary>
        Value105 = 105,

        Value106 = 106,

        Value107 = 107,

        Value108 = 108, 

        Value109 = 109, 

        /// <summary>
        /// Passed by ItemDetail's TableMap attribute.
        /// </summary>
        Value110 = 110,

        Value111 = 111, 

        Value112 = 112, 

        /// <summary>
        /// Highest member, paired with name113 and passed by Label's TableMap attribute.
        /// </summary>
        Value113 = 113,

    }
}
