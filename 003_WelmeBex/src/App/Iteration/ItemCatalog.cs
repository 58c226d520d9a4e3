/*
 * Declares 753 public read-only instance slots of one entry type, numbered 001 through 753 with no
 * gaps, inside a partial class so that every other declaration of the same class shares them.
 * Because each field is readonly, only a field initializer or a constructor of that class can give
 * it a value. Every reader afterwards sees whatever construction left there, or the type's default
 * if nothing was assigned. Each catalog object carries its own full set, so the required order is
 * to construct the object first and read the slots afterwards.
 */
namespace App.Iteration {
    public partial class ItemCatalog {
        /// <summary>
        /// This is the first slot of the run. A readonly field can be written only while its owning
        /// object is being constructed, and an assignment anywhere else fails to compile. Readonly
        /// fixes the field itself, not the object it refers to, so whether an entry's own data can
        /// change depends on NumberedEntry, not on this declaration. Until a constructor assigns
        /// it, reading the slot gives the default value of NumberedEntry, which is null if that
        /// type is a reference type.
        /// </summary>
        public readonly NumberedEntry Handle001;

        public readonly NumberedEntry Handle002;

        public readonly NumberedEntry Handle003;

        public readonly NumberedEntry Handle004;

        public readonly NumberedEntry Handle005;

        public readonly NumberedEntry Handle006;

        public readonly NumberedEntry Handle007;

        public readonly NumberedEntry Handle008;

        public readonly NumberedEntry Handle009;

        public readonly NumberedEntry Handle010;

        public readonly NumberedEntry Handle011;

        public readonly NumberedEntry Handle012;

        public readonly NumberedEntry Handle013;

        public readonly NumberedEntry Handle014;

        public readonly NumberedEntry Handle015;

        public readonly NumberedEntry Handle016;

        public readonly NumberedEntry Handle017;

        public readonly NumberedEntry Handle018;

        public readonly NumberedEntry Handle019;

        public readonly NumberedEntry Handle020;

        public readonly NumberedEntry Handle021;

        public readonly NumberedEntry Handle022;

        public readonly NumberedEntry Handle023;

        public readonly NumberedEntry Handle024;

        public readonly NumberedEntry Handle025;

        public readonly NumberedEntry Handle026;

        public readonly NumberedEntry Handle027;

        public readonly NumberedEntry Handle028;

        public readonly NumberedEntry Handle029;

        public readonly NumberedEntry Handle030;

        public readonly NumberedEntry Handle031;

        public readonly NumberedEntry Handle032;

        public readonly NumberedEntry Handle033;

        public readonly NumberedEntry Handle034;

        public readonly NumberedEntry Handle035;

        public readonly NumberedEntry Handle036;

        public readonly NumberedEntry Handle037;

        public readonly NumberedEntry Handle038;

        public readonly NumberedEntry Handle039;

        public readonly NumberedEntry Handle040;

        public readonly NumberedEntry Handle041;

        public readonly NumberedEntry Handle042;

        public readonly NumberedEntry Handle043;

        public readonly NumberedEntry Handle044;

        public readonly NumberedEntry Handle045;

        public readonly NumberedEntry Handle046;

        public readonly NumberedEntry Handle047;

        public readonly NumberedEntry Handle048;

        public readonly NumberedEntry Handle049;

        public readonly NumberedEntry Handle050;

        public readonly NumberedEntry Handle051;

        public readonly NumberedEntry Handle052;

        public readonly NumberedEntry Handle053;

        public readonly NumberedEntry Handle054;

        public readonly NumberedEntry Handle055;

        public readonly NumberedEntry Handle056;

        public readonly NumberedEntry Handle057;

        public readonly NumberedEntry Handle058;

        public readonly NumberedEntry Handle059;

        public readonly NumberedEntry Handle060;

        public readonly NumberedEntry Handle061;

        public readonly NumberedEntry Handle062;

        public readonly NumberedEntry Handle063;

        public readonly NumberedEntry Handle064;

        public readonly NumberedEntry Handle065;

        public readonly NumberedEntry Handle066;

        public readonly NumberedEntry Handle067;

        public readonly NumberedEntry Handle068;

        public readonly NumberedEntry Handle069;

        public readonly NumberedEntry Handle070;

        public readonly NumberedEntry Handle071;

        public readonly NumberedEntry Handle072;

        public readonly NumberedEntry Handle073;

        public readonly NumberedEntry Handle074;

        public readonly NumberedEntry Handle075;

        public readonly NumberedEntry Handle076;

        public readonly NumberedEntry Handle077;

        public readonly NumberedEntry Handle078;

        public readonly NumberedEntry Handle079;

        public readonly NumberedEntry Handle080;

        public readonly NumberedEntry Handle081;

        public readonly NumberedEntry Handle082;

        public readonly NumberedEntry Handle083;

        public readonly NumberedEntry Handle084;

        public readonly NumberedEntry Handle085;

        public readonly NumberedEntry Handle086;

        public readonly NumberedEntry Handle087;

        public readonly NumberedEntry Handle088;

        public readonly NumberedEntry Handle089;

        public readonly NumberedEntry Handle090;

        public readonly NumberedEntry Handle091;

        public readonly NumberedEntry Handle092;

        public readonly NumberedEntry Handle093;

        public readonly NumberedEntry Handle094;

        public readonly NumberedEntry Handle095;

        public readonly NumberedEntry Handle096;

        public readonly NumberedEntry Handle097;

        public readonly NumberedEntry Handle098;

        public readonly NumberedEntry Handle099;

        /// <summary>
        /// The numbers are zero-padded to three digits so that ordinal string order of the names
        /// matches numeric order. Comparing Handle099 with Handle100 character by character, the
        /// first difference is '0' against '1', so Handle099 sorts first, just as 99 comes before
        /// 100. Without padding, Handle99 would sort after Handle100, because at that same position
        /// '9' is greater than '1'.
        /// </summary>
        public readonly NumberedEntry Handle100;

        public readonly NumberedEntry Handle101;

        public readonly NumberedEntry Handle102;

        public readonly NumberedEntry Handle103;

        public readonly NumberedEntry Handle104;

        public readonly NumberedEntry Handle105;

        public readonly NumberedEntry Handle106;

        public readonly NumberedEntry Handle107;

        public readonly NumberedEntry Handle108;

        public readonly NumberedEntry Handle109;

        public readonly NumberedEntry Handle110;

        public readonly NumberedEntry Handle111;

        public readonly NumberedEntry Handle112;

        public readonly NumberedEntry Handle113;

        public readonly NumberedEntry Handle114;

        public readonly NumberedEntry Handle115;

        public readonly NumberedEntry Handle116;

        public readonly NumberedEntry Handle117;

        public readonly NumberedEntry Handle118;

        public readonly NumberedEntry Handle119;

        public readonly NumberedEntry Handle120;

        public readonly NumberedEntry Handle121;

        public readonly NumberedEntry Handle122;

        public readonly NumberedEntry Handle123;

        public readonly NumberedEntry Handle124;

        public readonly NumberedEntry Handle125;

        public readonly NumberedEntry Handle126;

        public readonly NumberedEntry Handle127;

        public readonly NumberedEntry Handle128;

        public readonly NumberedEntry Handle129;

        public readonly NumberedEntry Handle130;

        public readonly NumberedEntry Handle131;

        public readonly NumberedEntry Handle132;

        public readonly NumberedEntry Handle133;

        public readonly NumberedEntry Handle134;

        public readonly NumberedEntry Handle135;

        public readonly NumberedEntry Handle136;

        public readonly NumberedEntry Handle137;

        public readonly NumberedEntry Handle138;

        public readonly NumberedEntry Handle139;

        public readonly NumberedEntry Handle140;

        public readonly NumberedEntry Handle141;

        public readonly NumberedEntry Handle142;

        public readonly NumberedEntry Handle143;

        public readonly NumberedEntry Handle144;

        public readonly NumberedEntry Handle145;

        public readonly NumberedEntry Handle146;

        public readonly NumberedEntry Handle147;

        public readonly NumberedEntry Handle148;

        public readonly NumberedEntry Handle149;

        public readonly NumberedEntry Handle150;

        public readonly NumberedEntry Handle151;

        public readonly NumberedEntry Handle152;

        public readonly NumberedEntry Handle153;

        public readonly NumberedEntry Handle154;

        public readonly NumberedEntry Handle155;

        public readonly NumberedEntry Handle156;

        public readonly NumberedEntry Handle157;

        public readonly NumberedEntry Handle158;

        public readonly NumberedEntry Handle159;

        public readonly NumberedEntry Handle160;

        public readonly NumberedEntry Handle161;

        public readonly NumberedEntry Handle162;

        public readonly NumberedEntry Handle163;

        public readonly NumberedEntry Handle164;

        public readonly NumberedEntry Handle165;

        public readonly NumberedEntry Handle166;

        public readonly NumberedEntry Handle167;

        public readonly NumberedEntry Handle168;

        public readonly NumberedEntry Handle169;

        public readonly NumberedEntry Handle170;

        public readonly NumberedEntry Handle171;

        public readonly NumberedEntry Handle172;

        public readonly NumberedEntry Handle173;

        public readonly NumberedEntry Handle174;

        public readonly NumberedEntry Handle175;

        public readonly NumberedEntry Handle176;

        public readonly NumberedEntry Handle177;

        public readonly NumberedEntry Handle178;

        public readonly NumberedEntry Handle179;

        public readonly NumberedEntry Handle180;

        public readonly NumberedEntry Handle181;

        public readonly NumberedEntry Handle182;

        public readonly NumberedEntry Handle183;

        public readonly NumberedEntry Handle184;

        public readonly NumberedEntry Handle185;

        public readonly NumberedEntry Handle186;

        public readonly NumberedEntry Handle187;

        public readonly NumberedEntry Handle188;

        public readonly NumberedEntry Handle189;

        public readonly NumberedEntry Handle190;

        public readonly NumberedEntry Handle191;

        public readonly NumberedEntry Handle192;

        public readonly NumberedEntry Handle193;

        public readonly NumberedEntry Handle194;

        public readonly NumberedEntry Handle195;

        public readonly NumberedEntry Handle196;

        public readonly NumberedEntry Handle197;

        public readonly NumberedEntry Handle198;

        public readonly NumberedEntry Handle199;

        /// <summary>
        /// Field names are compile-time identifiers, so C# offers no way to index into this run
        /// with an integer. Turning a number such as 200 into Handle200 takes either code that
        /// names each field explicitly, or reflection on a name built by padding the number to
        /// three digits. For example, 7 must become "Handle007", not "Handle7", or the lookup finds
        /// no field.
        /// </summary>
        public readonly NumberedEntry Handle200;

        public readonly NumberedEntry Handle201;

        public readonly NumberedEntry Handle202;

        public readonly NumberedEntry Handle203;

        public readonly NumberedEntry Handle204;

        public readonly NumberedEntry Handle205;

        public readonly NumberedEntry Handle206;

        public readonly NumberedEntry Handle207;

        public readonly NumberedEntry Handle208;

        public readonly NumberedEntry Handle209;

        public readonly NumberedEntry Handle210;

        public readonly NumberedEntry Handle211;

        public readonly NumberedEntry Handle212;

        public readonly NumberedEntry Handle213;

        public readonly NumberedEntry Handle214;

        public readonly NumberedEntry Handle215;

        public readonly NumberedEntry Handle216;

        public readonly NumberedEntry Handle217;

        public readonly NumberedEntry Handle218;

        public readonly NumberedEntry Handle219;

        public readonly NumberedEntry Handle220;

        public readonly NumberedEntry Handle221;

        public readonly NumberedEntry Handle222;

        public readonly NumberedEntry Handle223;

        public readonly NumberedEntry Handle224;

        public readonly NumberedEntry Handle225;

        public readonly NumberedEntry Handle226;

        public readonly NumberedEntry Handle227;

        public readonly NumberedEntry Handle228;

        public readonly NumberedEntry Handle229;

        public readonly NumberedEntry Handle230;

        public readonly NumberedEntry Handle231;

        public readonly NumberedEntry Handle232;

        public readonly NumberedEntry Handle233;

        public readonly NumberedEntry Handle234;

        public readonly NumberedEntry Handle235;

        public readonly NumberedEntry Handle236;

        public readonly NumberedEntry Handle237;

        public readonly NumberedEntry Handle238;

        public readonly NumberedEntry Handle239;

        public readonly NumberedEntry Handle240;

        public readonly NumberedEntry Handle241;

        public readonly NumberedEntry Handle242;

        public readonly NumberedEntry Handle243;

        public readonly NumberedEntry Handle244;

        public readonly NumberedEntry Handle245;

        public readonly NumberedEntry Handle246;

        public readonly NumberedEntry Handle247;

        public readonly NumberedEntry Handle248;

        public readonly NumberedEntry Handle249;

        public readonly NumberedEntry Handle250;

        public readonly NumberedEntry Handle251;

        public readonly NumberedEntry Handle252;

        public readonly NumberedEntry Handle253;

        public readonly NumberedEntry Handle254;

        public readonly NumberedEntry Handle255;

        public readonly NumberedEntry Handle256;

        public readonly NumberedEntry Handle257;

        public readonly NumberedEntry Handle258;

        public readonly NumberedEntry Handle259;

        public readonly NumberedEntry Handle260;

        public readonly NumberedEntry Handle261;

        public readonly NumberedEntry Handle262;

        public readonly NumberedEntry Handle263;

        public readonly NumberedEntry Handle264;

        public readonly NumberedEntry Handle265;

        public readonly NumberedEntry Handle266;

        public readonly NumberedEntry Handle267;

        public readonly NumberedEntry Handle268;

        public readonly NumberedEntry Handle269;

        public readonly NumberedEntry Handle270;

        public readonly NumberedEntry Handle271;

        public readonly NumberedEntry Handle272;

        public readonly NumberedEntry Handle273;

        public readonly NumberedEntry Handle274;

        public readonly NumberedEntry Handle275;

        public readonly NumberedEntry Handle276;

        public readonly NumberedEntry Handle277;

        public readonly NumberedEntry Handle278;

        public readonly NumberedEntry Handle279;

        public readonly NumberedEntry Handle280;

        public readonly NumberedEntry Handle281;

        public readonly NumberedEntry Handle282;

        public readonly NumberedEntry Handle283;

        public readonly NumberedEntry Handle284;

        public readonly NumberedEntry Handle285;

        public readonly NumberedEntry Handle286;

        public readonly NumberedEntry Handle287;

        public readonly NumberedEntry Handle288;

        public readonly NumberedEntry Handle289;

        public readonly NumberedEntry Handle290;

        public readonly NumberedEntry Handle291;

        public readonly NumberedEntry Handle292;

        public readonly NumberedEntry Handle293;

        public readonly NumberedEntry Handle294;

        public readonly NumberedEntry Handle295;

        public readonly NumberedEntry Handle296;

        public readonly NumberedEntry Handle297;

        public readonly NumberedEntry Handle298;

        public readonly NumberedEntry Handle299;

        /// <summary>
        /// Every slot adds one field to each ItemCatalog instance, so an object's size grows with
        /// the count. If NumberedEntry is a reference type, then on a 64-bit process the run costs
        /// 753 × 8 = 6,024 bytes of references per catalog, before counting the entries themselves.
        /// </summary>
        public readonly NumberedEntry Handle300;

        public readonly NumberedEntry Handle301;

        public readonly NumberedEntry Handle302;

        public readonly NumberedEntry Handle303;

        public readonly NumberedEntry Handle304;

        public readonly NumberedEntry Handle305;

        public readonly NumberedEntry Handle306;

        public readonly NumberedEntry Handle307;

        public readonly NumberedEntry Handle308;

        public readonly NumberedEntry Handle309;

        public readonly NumberedEntry Handle310;

        public readonly NumberedEntry Handle311;

        public readonly NumberedEntry Handle312;

        public readonly NumberedEntry Handle313;

        public readonly NumberedEntry Handle314;

        public readonly NumberedEntry Handle315;

        public readonly NumberedEntry Handle316;

        public readonly NumberedEntry Handle317;

        public readonly NumberedEntry Handle318;

        public readonly NumberedEntry Handle319;

        public readonly NumberedEntry Handle320;

        public readonly NumberedEntry Handle321;

        public readonly NumberedEntry Handle322;

        public readonly NumberedEntry Handle323;

        public readonly NumberedEntry Handle324;

        public readonly NumberedEntry Handle325;

        public readonly NumberedEntry Handle326;

        public readonly NumberedEntry Handle327;

        public readonly NumberedEntry Handle328;

        public readonly NumberedEntry Handle329;

        public readonly NumberedEntry Handle330;

        public readonly NumberedEntry Handle331;

        public readonly NumberedEntry Handle332;

        public readonly NumberedEntry Handle333;

        public readonly NumberedEntry Handle334;

        public readonly NumberedEntry Handle335;

        public readonly NumberedEntry Handle336;

        public readonly NumberedEntry Handle337;

        public readonly NumberedEntry Handle338;

        public readonly NumberedEntry Handle339;

        public readonly NumberedEntry Handle340;

        public readonly NumberedEntry Handle341;

        public readonly NumberedEntry Handle342;

        public readonly NumberedEntry Handle343;

        public readonly NumberedEntry Handle344;

        public readonly NumberedEntry Handle345;

        public readonly NumberedEntry Handle346;

        public readonly NumberedEntry Handle347;

        public readonly NumberedEntry Handle348;

        public readonly NumberedEntry Handle349;

        public readonly NumberedEntry Handle350;

        public readonly NumberedEntry Handle351;

        public readonly NumberedEntry Handle352;

        public readonly NumberedEntry Handle353;

        public readonly NumberedEntry Handle354;

        public readonly NumberedEntry Handle355;

        public readonly NumberedEntry Handle356;

        public readonly NumberedEntry Handle357;

        public readonly NumberedEntry Handle358;

        public readonly NumberedEntry Handle359;

        public readonly NumberedEntry Handle360;

        public readonly NumberedEntry Handle361;

        public readonly NumberedEntry Handle362;

        public readonly NumberedEntry Handle363;

        public readonly NumberedEntry Handle364;

        public readonly NumberedEntry Handle365;

        public readonly NumberedEntry Handle366;

        public readonly NumberedEntry Handle367;

        public readonly NumberedEntry Handle368;

        public readonly NumberedEntry Handle369;

        public readonly NumberedEntry Handle370;

        public readonly NumberedEntry Handle371;

        public readonly NumberedEntry Handle372;

        public readonly NumberedEntry Handle373;

        public readonly NumberedEntry Handle374;

        public readonly NumberedEntry Handle375;

        public readonly NumberedEntry Handle376;

        public readonly NumberedEntry Handle377;

        public readonly NumberedEntry Handle378;

        public readonly NumberedEntry Handle379;

        public readonly NumberedEntry Handle380;

        public readonly NumberedEntry Handle381;

        public readonly NumberedEntry Handle382;

        public readonly NumberedEntry Handle383;

        public readonly NumberedEntry Handle384;

        public readonly NumberedEntry Handle385;

        public readonly NumberedEntry Handle386;

        public readonly NumberedEntry Handle387;

        public readonly NumberedEntry Handle388;

        public readonly NumberedEntry Handle389;

        public readonly NumberedEntry Handle390;

        public readonly NumberedEntry Handle391;

        public readonly NumberedEntry Handle392;

        public readonly NumberedEntry Handle393;

        public readonly NumberedEntry Handle394;

        public readonly NumberedEntry Handle395;

        public readonly NumberedEntry Handle396;

        public readonly NumberedEntry Handle397;

        public readonly NumberedEntry Handle398;

        public readonly NumberedEntry Handle399;

        /// <summary>
        /// Because these are public fields rather than properties, callers read them directly and
        /// no accessor code runs between a reader and the slot. A reader of Handle400 must
        /// therefore be prepared for the default value whenever a given catalog's construction did
        /// not assign that slot.
        /// </summary>
        public readonly NumberedEntry Handle400;

        /// <summary>
        /// Instance field initializers run in the order they appear within one declaration, before
        /// the constructor body. Across separate declarations of a partial class, the C#
        /// specification leaves that order unspecified. A slot's initializer should therefore not
        /// rely on another slot that is initialized in a different declaration.
        /// </summary>
        public readonly NumberedEntry Handle401;

        public readonly NumberedEntry Handle402;

        public readonly NumberedEntry Handle403;

        public readonly NumberedEntry Handle404;

        public readonly NumberedEntry Handle405;

        public readonly NumberedEntry Handle406;

        public readonly NumberedEntry Handle407;

        public readonly NumberedEntry Handle408;

        public readonly NumberedEntry Handle409;

        public readonly NumberedEntry Handle410;

        public readonly NumberedEntry Handle411;

        public readonly NumberedEntry Handle412;

        public readonly NumberedEntry Handle413;

        public readonly NumberedEntry Handle414;

        public readonly NumberedEntry Handle415;

        public readonly NumberedEntry Handle416;

        public readonly NumberedEntry Handle417;

        public readonly NumberedEntry Handle418;

        public readonly NumberedEntry Handle419;

        public readonly NumberedEntry Handle420;

        public readonly NumberedEntry Handle421;

        public readonly NumberedEntry Handle422;

        public readonly NumberedEntry Handle423;

        public readonly NumberedEntry Handle424;

        public readonly NumberedEntry Handle425;

        public readonly NumberedEntry Handle426;

        public readonly NumberedEntry Handle427;

        public readonly NumberedEntry Handle428;

        public readonly NumberedEntry Handle429;

        public readonly NumberedEntry Handle430;

        public readonly NumberedEntry Handle431;

        public readonly NumberedEntry Handle432;

        public readonly NumberedEntry Handle433;

        public readonly NumberedEntry Handle434;

        public readonly NumberedEntry Handle435;

        public readonly NumberedEntry Handle436;

        public readonly NumberedEntry Handle437;

        public readonly NumberedEntry Handle438;

        public readonly NumberedEntry Handle439;

        public readonly NumberedEntry Handle440;

        public readonly NumberedEntry Handle441;

        public readonly NumberedEntry Handle442;

        public readonly NumberedEntry Handle443;

        public readonly NumberedEntry Handle444;

        public readonly NumberedEntry Handle445;

        public readonly NumberedEntry Handle446;

        public readonly NumberedEntry Handle447;

        public readonly NumberedEntry Handle448;

        public readonly NumberedEntry Handle449;

        public readonly NumberedEntry Handle450;

        public readonly NumberedEntry Handle451;

        public readonly NumberedEntry Handle452;

        public readonly NumberedEntry Handle453;

        public readonly NumberedEntry Handle454;

        public readonly NumberedEntry Handle455;

        public readonly NumberedEntry Handle456;

        public readonly NumberedEntry Handle457;

        public readonly NumberedEntry Handle458;

        public readonly NumberedEntry Handle459;

        public readonly NumberedEntry Handle460;

        public readonly NumberedEntry Handle461;

        public readonly NumberedEntry Handle462;

        public readonly NumberedEntry Handle463;

        public readonly NumberedEntry Handle464;

        public readonly NumberedEntry Handle465;

        public readonly NumberedEntry Handle466;

        public readonly NumberedEntry Handle467;

        public readonly NumberedEntry Handle468;

        public readonly NumberedEntry Handle469;

        public readonly NumberedEntry Handle470;

        public readonly NumberedEntry Handle471;

        public readonly NumberedEntry Handle472;

        public readonly NumberedEntry Handle473;

        public readonly NumberedEntry Handle474;

        public readonly NumberedEntry Handle475;

        public readonly NumberedEntry Handle476;

        public readonly NumberedEntry Handle477;

        public readonly NumberedEntry Handle478;

        public readonly NumberedEntry Handle479;

        public readonly NumberedEntry Handle480;

        public readonly NumberedEntry Handle481;

        public readonly NumberedEntry Handle482;

        public readonly NumberedEntry Handle483;

        public readonly NumberedEntry Handle484;

        public readonly NumberedEntry Handle485;

        public readonly NumberedEntry Handle486;

        public readonly NumberedEntry Handle487;

        public readonly NumberedEntry Handle488;

        public readonly NumberedEntry Handle489;

        public readonly NumberedEntry Handle490;

        public readonly NumberedEntry Handle491;

        public readonly NumberedEntry Handle492;

        public readonly NumberedEntry Handle493;

        public readonly NumberedEntry Handle494;

        public readonly NumberedEntry Handle495;

        public readonly NumberedEntry Handle496;

        public readonly NumberedEntry Handle497;

        public readonly NumberedEntry Handle498;

        public readonly NumberedEntry Handle499;

        /// <summary>
        /// Deleting a slot from the middle, such as Handle500, leaves a gap between Handle499 and
        /// Handle501. No other names shift, because each number is part of its own identifier, but
        /// every reference to Handle500 stops compiling.
        /// </summary>
        public readonly NumberedEntry Handle500;

        public readonly NumberedEntry Handle501;

        public readonly NumberedEntry Handle502;

        public readonly NumberedEntry Handle503;

        public readonly NumberedEntry Handle504;

        public readonly NumberedEntry Handle505;

        public readonly NumberedEntry Handle506;

        public readonly NumberedEntry Handle507;

        public readonly NumberedEntry Handle508;

        public readonly NumberedEntry Handle509;

        public readonly NumberedEntry Handle510;

        public readonly NumberedEntry Handle511;

        public readonly NumberedEntry Handle512;

        public readonly NumberedEntry Handle513;

        public readonly NumberedEntry Handle514;

        public readonly NumberedEntry Handle515;

        public readonly NumberedEntry Handle516;

        public readonly NumberedEntry Handle517;

        public readonly NumberedEntry Handle518;

        public readonly NumberedEntry Handle519;

        public readonly NumberedEntry Handle520;

        public readonly NumberedEntry Handle521;

        public readonly NumberedEntry Handle522;

        public readonly NumberedEntry Handle523;

        public readonly NumberedEntry Handle524;

        public readonly NumberedEntry Handle525;

        public readonly NumberedEntry Handle526;

        public readonly NumberedEntry Handle527;

        public readonly NumberedEntry Handle528;

        public readonly NumberedEntry Handle529;

        public readonly NumberedEntry Handle530;

        public readonly NumberedEntry Handle531;

        public readonly NumberedEntry Handle532;

        public readonly NumberedEntry Handle533;

        public readonly NumberedEntry Handle534;

        public readonly NumberedEntry Handle535;

        public readonly NumberedEntry Handle536;

        public readonly NumberedEntry Handle537;

        public readonly NumberedEntry Handle538;

        public readonly NumberedEntry Handle539;

        public readonly NumberedEntry Handle540;

        public readonly NumberedEntry Handle541;

        public readonly NumberedEntry Handle542;

        public readonly NumberedEntry Handle543;

        public readonly NumberedEntry Handle544;

        public readonly NumberedEntry Handle545;

        public readonly NumberedEntry Handle546;

        public readonly NumberedEntry Handle547;

        public readonly NumberedEntry Handle548;

        public readonly NumberedEntry Handle549;

        public readonly NumberedEntry Handle550;

        public readonly NumberedEntry Handle551;

        public readonly NumberedEntry Handle552;

        public readonly NumberedEntry Handle553;

        public readonly NumberedEntry Handle554;

        public readonly NumberedEntry Handle555;

        public readonly NumberedEntry Handle556;

        public readonly NumberedEntry Handle557;

        public readonly NumberedEntry Handle558;

        public readonly NumberedEntry Handle559;

        public readonly NumberedEntry Handle560;

        public readonly NumberedEntry Handle561;

        public readonly NumberedEntry Handle562;

        public readonly NumberedEntry Handle563;

        public readonly NumberedEntry Handle564;

        public readonly NumberedEntry Handle565;

        public readonly NumberedEntry Handle566;

        public readonly NumberedEntry Handle567;

        public readonly NumberedEntry Handle568;

        public readonly NumberedEntry Handle569;

        public readonly NumberedEntry Handle570;

        public readonly NumberedEntry Handle571;

        public readonly NumberedEntry Handle572;

        public readonly NumberedEntry Handle573;

        public readonly NumberedEntry Handle574;

        public readonly NumberedEntry Handle575;

        public readonly NumberedEntry Handle576;

        public readonly NumberedEntry Handle577;

        public readonly NumberedEntry Handle578;

        public readonly NumberedEntry Handle579;

        public readonly NumberedEntry Handle580;

        public readonly NumberedEntry Handle581;

        public readonly NumberedEntry Handle582;

        public readonly NumberedEntry Handle583;

        public readonly NumberedEntry Handle584;

        public readonly NumberedEntry Handle585;

        public readonly NumberedEntry Handle586;

        public readonly NumberedEntry Handle587;

        public readonly NumberedEntry Handle588;

        public readonly NumberedEntry Handle589;

        public readonly NumberedEntry Handle590;

        public readonly NumberedEntry Handle591;

        public readonly NumberedEntry Handle592;

        public readonly NumberedEntry Handle593;

        public readonly NumberedEntry Handle594;

        public readonly NumberedEntry Handle595;

        public readonly NumberedEntry Handle596;

        public readonly NumberedEntry Handle597;

        public readonly NumberedEntry Handle598;

        public readonly NumberedEntry Handle599;

        /// <summary>
        /// Renaming a slot, or turning it from a field into a property, changes the member that
        /// compiled callers bind to. Any assembly built against Handle600 as a public field must be
        /// rebuilt, or it fails when it tries to reach that field at run time.
        /// </summary>
        public readonly NumberedEntry Handle600;

        public readonly NumberedEntry Handle601;

        public readonly NumberedEntry Handle602;

        public readonly NumberedEntry Handle603;

        public readonly NumberedEntry Handle604;

        public readonly NumberedEntry Handle605;

        public readonly NumberedEntry Handle606;

        public readonly NumberedEntry Handle607;

        public readonly NumberedEntry Handle608;

        public readonly NumberedEntry Handle609;

        public readonly NumberedEntry Handle610;

        public readonly NumberedEntry Handle611;

        public readonly NumberedEntry Handle612;

        public readonly NumberedEntry Handle613;

        public readonly NumberedEntry Handle614;

        public readonly NumberedEntry Handle615;

        public readonly NumberedEntry Handle616;

        public readonly NumberedEntry Handle617;

        public readonly NumberedEntry Handle618;

        public readonly NumberedEntry Handle619;

        public readonly NumberedEntry Handle620;

        public readonly NumberedEntry Handle621;

        public readonly NumberedEntry Handle622;

        public readonly NumberedEntry Handle623;

        public readonly NumberedEntry Handle624;

        public readonly NumberedEntry Handle625;

        public readonly NumberedEntry Handle626;

        public readonly NumberedEntry Handle627;

        public readonly NumberedEntry Handle628;

        public readonly NumberedEntry Handle629;

        public readonly NumberedEntry Handle630;

        public readonly NumberedEntry Handle631;

        public readonly NumberedEntry Handle632;

        public readonly NumberedEntry Handle633;

        public readonly NumberedEntry Handle634;

        public readonly NumberedEntry Handle635;

        public readonly NumberedEntry Handle636;

        public readonly NumberedEntry Handle637;

        public readonly NumberedEntry Handle638;

        public readonly NumberedEntry Handle639;

        public readonly NumberedEntry Handle640;

        public readonly NumberedEntry Handle641;

        public readonly NumberedEntry Handle642;

        public readonly NumberedEntry Handle643;

        public readonly NumberedEntry Handle644;

        public readonly NumberedEntry Handle645;

        public readonly NumberedEntry Handle646;

        public readonly NumberedEntry Handle647;

        public readonly NumberedEntry Handle648;

        public readonly NumberedEntry Handle649;

        public readonly NumberedEntry Handle650;

        public readonly NumberedEntry Handle651;

        public readonly NumberedEntry Handle652;

        public readonly NumberedEntry Handle653;

        public readonly NumberedEntry Handle654;

        public readonly NumberedEntry Handle655;

        public readonly NumberedEntry Handle656;

        public readonly NumberedEntry Handle657;

        public readonly NumberedEntry Handle658;

        public readonly NumberedEntry Handle659;

        public readonly NumberedEntry Handle660;

        public readonly NumberedEntry Handle661;

        public readonly NumberedEntry Handle662;

        public readonly NumberedEntry Handle663;

        public readonly NumberedEntry Handle664;

        public readonly NumberedEntry Handle665;

        public readonly NumberedEntry Handle666;

        public readonly NumberedEntry Handle667;

        public readonly NumberedEntry Handle668;

        public readonly NumberedEntry Handle669;

        public readonly NumberedEntry Handle670;

        public readonly NumberedEntry Handle671;

        public readonly NumberedEntry Handle672;

        public readonly NumberedEntry Handle673;

        public readonly NumberedEntry Handle674;

        public readonly NumberedEntry Handle675;

        public readonly NumberedEntry Handle676;

        public readonly NumberedEntry Handle677;

        public readonly NumberedEntry Handle678;

        public readonly NumberedEntry Handle679;

        public readonly NumberedEntry Handle680;

        public readonly NumberedEntry Handle681;

        public readonly NumberedEntry Handle682;

        public readonly NumberedEntry Handle683;

        public readonly NumberedEntry Handle684;

        public readonly NumberedEntry Handle685;

        public readonly NumberedEntry Handle686;

        public readonly NumberedEntry Handle687;

        public readonly NumberedEntry Handle688;

        public readonly NumberedEntry Handle689;

        public readonly NumberedEntry Handle690;

        public readonly NumberedEntry Handle691;

        public readonly NumberedEntry Handle692;

        public readonly NumberedEntry Handle693;

        public readonly NumberedEntry Handle694;

        public readonly NumberedEntry Handle695;

        public readonly NumberedEntry Handle696;

        public readonly NumberedEntry Handle697;

        public readonly NumberedEntry Handle698;

        public readonly NumberedEntry Handle699;

        /// <summary>
        /// A constructor may assign a readonly field more than once, and the last assignment made
        /// before construction finishes is the one that stays. If Handle700 is set to a and then to
        /// b, it ends up holding b. A constructor chained with this(...) can assign it as well, and
        /// the chained constructor's body runs first.
        /// </summary>
        public readonly NumberedEntry Handle700;

        public readonly NumberedEntry Handle701;

        public readonly NumberedEntry Handle702;

        public readonly NumberedEntry Handle703;

        public readonly NumberedEntry Handle704;

        public readonly NumberedEntry Handle705;

        public readonly NumberedEntry Handle706;

        public readonly NumberedEntry Handle707;

        public readonly NumberedEntry Handle708;

        public readonly NumberedEntry Handle709;

        public readonly NumberedEntry Handle710;

        public readonly NumberedEntry Handle711;

        public readonly NumberedEntry Handle712;

        public readonly NumberedEntry Handle713;

        public readonly NumberedEntry Handle714;

        public readonly NumberedEntry Handle715;

        public readonly NumberedEntry Handle716;

        public readonly NumberedEntry Handle717;

        public readonly NumberedEntry Handle718;

        public readonly NumberedEntry Handle719;

        public readonly NumberedEntry Handle720;

        public readonly NumberedEntry Handle721;

        public readonly NumberedEntry Handle722;

        public readonly NumberedEntry Handle723;

        public readonly NumberedEntry Handle724;

        public readonly NumberedEntry Handle725;

        public readonly NumberedEntry Handle726;

        public readonly NumberedEntry Handle727;

        public readonly NumberedEntry Handle728;

        public readonly NumberedEntry Handle729;

        public readonly NumberedEntry Handle730;

        public readonly NumberedEntry Handle731;

        public readonly NumberedEntry Handle732;

        public readonly NumberedEntry Handle733;

        public readonly NumberedEntry Handle734;

        public readonly NumberedEntry Handle735;

        public readonly NumberedEntry Handle736;

        public readonly NumberedEntry Handle737;

        public readonly NumberedEntry Handle738;

        public readonly NumberedEntry Handle739;

        public readonly NumberedEntry Handle740;

        public readonly NumberedEntry Handle741;

        public readonly NumberedEntry Handle742;

        public readonly NumberedEntry Handle743;

        public readonly NumberedEntry Handle744;

        public readonly NumberedEntry Handle745;

        public readonly NumberedEntry Handle746;

        public readonly NumberedEntry Handle747;

        public readonly NumberedEntry Handle748;

        public readonly NumberedEntry Handle749;

        public readonly NumberedEntry Handle750;

        public readonly NumberedEntry Handle751;

        public readonly NumberedEntry Handle752;

        /// <summary>
        /// This is the last slot: the numbering reaches 753 of the 999 that three digits allow. A
        /// new slot named Handle754 keeps name order matching number order. A four-digit name
        /// breaks that order: Handle1000 compared with Handle101 first differs at the ninth
        /// character, '0' against '1', so it sorts before Handle101 even though 1000 is larger.
        /// </summary>
        public readonly NumberedEntry Handle753;
    }
}
