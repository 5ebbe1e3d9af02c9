/*
 * Declares one class that holds nothing but public static text slots: 561 single strings, 35
 * string arrays and 2 arrays of string arrays, none of them given a value here. No field has an
 * initializer, and no constructor or method assigns one, so every slot reads as null until other
 * code stores a value into it. Any filling of the table therefore has to happen before a reader
 * touches a slot. Every slot is shared by all code in the process and can be reassigned at any
 * time, so a read returns whichever reference was stored most recently, not a fixed value.
 */
namespace App.Rendering
{
    /// <summary>
    /// The class is not marked static, so the compiler supplies a public parameterless constructor
    /// and instances can be created, but an instance carries no state of its own; every member is
    /// reached through the type name. There is no static constructor either, so first use of the
    /// type only sets each field to its default, which for these reference types is null. Turning
    /// any of these public fields into properties would keep most source compiling, but assemblies
    /// already built against the fields would need rebuilding, and a property cannot be passed by
    /// ref the way a field can.
    /// </summary>
    public class StringTable
    {
        /// <summary>
        /// Each single-string field here and below is a plain mutable static, not const or
        /// readonly. A caller that copies one into a local keeps that string even if the field is
        /// later replaced, because strings are immutable and assignment only swaps the reference;
        /// code that must see updates has to read the field again each time. Reads and writes of a
        /// reference field are atomic in .NET, so a concurrent reader gets either the old or the
        /// new string, never a mix, though nothing here orders writes against reads. Before
        /// assignment the value is null: concatenating it with + acts as if it were empty, but
        /// using a member such as Length on it throws NullReferenceException.
        /// </summary>
        public static string Text001;

        public static string Text002;

        public static string Text003;

        public static string Text004;

        public static string Text005;

        public static string Text006;

        public static string Text007;

        public static string Text008;

        public static string Text009;

        public static string Text010;

        public static string Text011;

        public static string Text012;

        public static string Text013;

        public static string Text014;

        public static string Text015;

        public static string Text016;

        public static string Text017;

        public static string Text018;

        public static string Text019;

        public static string Text020;

        public static string Text021;

        public static string Text022;

        public static string Text023;

        public static string Text024;

        public static string Text025;

        public static string Text026;

        public static string Text027;

        public static string Text028;

        public static string Text029;

        public static string Text030;

        public static string Text031;

        public static string Text032;

        public static string Text033;

        public static string Text034;

        public static string Text035;

        public static string Text036;

        public static string Text037;

        public static string Text038;

        public static string Text039;

        public static string Text040;

        public static string Text041;

        public static string Text042;

        public static string Text043;

        public static string Text044;

        public static string Text045;

        public static string Text046;

        public static string Text047;

        public static string Text048;

        public static string Text049;

        public static string Text050;

        public static string Text051;

        public static string Text052;

        public static string Text053;

        public static string Text054;

        public static string Text055;

        public static string Text056;

        public static string Text057;

        public static string Text058;

        public static string Text059;

        public static string Text060;

        public static string Text061;

        public static string Text062;

        public static string Text063;

        public static string Text064;

        public static string Text065;

        public static string Text066;

        public static string Text067;

        public static string Text068;

        public static string Text069;

        public static string Text070;

        public static string Text071;

        public static string Text072;

        public static string Text073;

        public static string Text074;

        public static string Text075;

        public static string Text076;

        public static string Text077;

        public static string Text078;

        public static string Text079;

        public static string Text080;

        public static string Text081;

        public static string Text082;

        public static string Text083;

        public static string Text084;

        public static string Text085;

        public static string Text086;

        public static string Text087;

        public static string Text088;

        public static string Text089;

        public static string Text090;

        public static string Text091;

        public static string Text092;

        public static string Text093;

        public static string Text094;

        public static string Text095;

        public static string Text096;

        public static string Text097;

        public static string Text098;

        public static string Text099;

        public static string Text100;

        public static string Text101;

        public static string Text102;

        public static string Text103;

        public static string Text104;

        public static string Text105;

        public static string Text106;

        public static string Text107;

        public static string Text108;

        public static string Text109;

        public static string Text110;

        public static string Text111;

        public static string Text112;

        public static string Text113;

        public static string Text114;

        public static string Text115;

        public static string Text116;

        public static string Text117;

        public static string Text118;

        public static string Text119;

        public static string Text120;

        public static string Text121;

        public static string Text122;

        public static string Text123;

        public static string Text124;

        public static string Text125;

        public static string Text126;

        public static string Text127;

        public static string Text128;

        public static string Text129;

        public static string Text130;

        public static string Text131;

        public static string Text132;

        public static string Text133;

        public static string Text134;

        public static string Text135;

        public static string Text136;

        public static string Text137;

        public static string Text138;

        public static string Text139;

        public static string Text140;

        public static string Text141;

        public static string Text142;

        public static string Text143;

        public static string Text144;

        public static string Text145;

        public static string Text146;

        public static string Text147;

        public static string Text148;

        public static string Text149;

        public static string Text150;

        public static string Text151;

        public static string Text152;

        public static string Text153;

        public static string Text154;

        public static string Text155;

        public static string Text156;

        public static string Text157;

        public static string Text158;

        public static string Text159;

        public static string Text160;

        public static string Text161;

        public static string Text162;

        public static string Text163;

        public static string Text164;

        public static string Text165;

        public static string Text166;

        public static string Text167;

        public static string Text168;

        public static string Text169;

        public static string Text170;

        public static string Text171;

        public static string Text172;

        public static string Text173;

        public static string Text174;

        public static string Text175;

        public static string Text176;

        public static string Text177;

        public static string Text178;

        public static string Text179;

        public static string Text180;

        public static string Text181;

        public static string Text182;

        public static string Text183;

        public static string Text184;

        public static string Text185;

        public static string Text186;

        public static string Text187;

        public static string Text188;

        public static string Text189;

        public static string Text190;

        public static string Text191;

        public static string Text192;

        public static string Text193;

        public static string Text194;

        public static string Text195;

        public static string Text196;

        public static string Text197;

        public static string Text198;

        public static string Text199;

        public static string Text200;

        public static string Text201;

        public static string Text202;

        public static string Text203;

        public static string Text204;

        public static string Text205;

        public static string Text206;

        public static string Text207;

        public static string Text208;

        public static string Text209;

        public static string Text210;

        public static string Text211;

        public static string Text212;

        public static string Text213;

        public static string Text214;

        public static string Text215;

        public static string Text216;

        public static string Text217;

        public static string Text218;

        public static string Text219;

        public static string Text220;

        public static string Text221;

        public static string Text222;

        public static string Text223;

        public static string Text224;

        public static string Text225;

        public static string Text226;

        public static string Text227;

        public static string Text228;

        public static string Text229;

        public static string Text230;

        public static string Text231;

        public static string Text232;

        public static string Text233;

        public static string Text234;

        public static string Text235;

        public static string Text236;

        public static string Text237;

        public static string Text238;

        public static string Text239;

        public static string Text240;

        public static string Text241;

        public static string Text242;

        public static string Text243;

        public static string Text244;

        public static string Text245;

        public static string Text246;

        public static string Text247;

        public static string Text248;

        public static string Text249;

        public static string Text250;

        public static string Text251;

        public static string Text252;

        public static string Text253;

        public static string Text254;

        public static string Text255;

        public static string Text256;

        public static string Text257;

        public static string Text258;

        public static string Text259;

        public static string Text260;

        public static string Text261;

        public static string Text262;

        public static string Text263;

        public static string Text264;

        public static string Text265;

        public static string Text266;

        public static string Text267;

        public static string Text268;

        public static string Text269;

        public static string Text270;

        public static string Text271;

        public static string Text272;

        public static string Text273;

        public static string Text274;

        public static string Text275;

        public static string Text276;

        public static string Text277;

        public static string Text278;

        public static string Text279;

        public static string Text280;

        public static string Text281;

        public static string Text282;

        public static string Text283;

        public static string Text284;

        public static string Text285;

        public static string Text286;

        public static string Text287;

        public static string Text288;

        public static string Text289;

        public static string Text290;

        public static string Text291;

        public static string Text292;

        public static string Text293;

        public static string Text294;

        public static string Text295;

        public static string Text296;

        public static string Text297;

        public static string Text298;

        public static string Text299;

        public static string Text300;

        public static string Text301;

        public static string Text302;

        public static string Text303;

        public static string Text304;

        public static string Text305;

        public static string Text306;

        public static string Text307;

        public static string Text308;

        public static string Text309;

        public static string Text310;

        public static string Text311;

        public static string Text312;

        public static string Text313;

        public static string Text314;

        public static string Text315;

        public static string Text316;

        public static string Text317;

        public static string Text318;

        public static string Text319;

        public static string Text320;

        public static string Text321;

        public static string Text322;

        public static string Text323;

        public static string Text324;

        public static string Text325;

        public static string Text326;

        public static string Text327;

        public static string Text328;

        public static string Text329;

        public static string Text330;

        public static string Text331;

        public static string Text332;

        public static string Text333;

        public static string Text334;

        public static string Text335;

        public static string Text336;

        public static string Text337;

        public static string Text338;

        public static string Text339;

        public static string Text340;

        public static string Text341;

        public static string Text342;

        public static string Text343;

        public static string Text344;

        public static string Text345;

        public static string Text346;

        public static string Text347;

        public static string Text348;

        public static string Text349;

        public static string Text350;

        public static string Text351;

        public static string Text352;

        public static string Text353;

        public static string Text354;

        public static string Text355;

        public static string Text356;

        public static string Text357;

        public static string Text358;

        public static string Text359;

        public static string Text360;

        public static string Text361;

        public static string Text362;

        public static string Text363;

        public static string Text364;

        public static string Text365;

        public static string Text366;

        public static string Text367;

        public static string Text368;

        public static string Text369;

        public static string Text370;

        public static string Text371;

        public static string Text372;

        public static string Text373;

        public static string Text374;

        public static string Text375;

        public static string Text376;

        public static string Text377;

        public static string Text378;

        public static string Text379;

        public static string Text380;

        public static string Text381;

        public static string Text382;

        public static string Text383;

        public static string Text384;

        public static string Text385;

        public static string Text386;

        public static string Text387;

        public static string Text388;

        public static string Text389;

        public static string Text390;

        public static string Text391;

        public static string Text392;

        public static string Text393;

        public static string Text394;

        public static string Text395;

        public static string Text396;

        public static string Text397;

        public static string Text398;

        public static string Text399;

        public static string Text400;

        public static string Text401;

        public static string Text402;

        public static string Text403;

        public static string Text404;

        public static string Text405;

        public static string Text406;

        public static string Text407;

        public static string Text408;

        public static string Text409;

        public static string Text410;

        public static string Text411;

        public static string Text412;

        public static string Text413;

        public static string Text414;

        public static string Text415;

        public static string Text416;

        public static string Text417;

        public static string Text418;

        public static string Text419;

        public static string Text420;

        public static string Text421;

        public static string Text422;

        public static string Text423;

        public static string Text424;

        public static string Text425;

        public static string Text426;

        public static string Text427;

        public static string Text428;

        public static string Text429;

        public static string Text430;

        public static string Text431;

        public static string Text432;

        public static string Text433;

        public static string Text434;

        public static string Text435;

        public static string Text436;

        public static string Text437;

        public static string Text438;

        public static string Text439;

        public static string Text440;

        public static string Text441;

        public static string Text442;

        public static string Text443;

        public static string Text444;

        public static string Text445;

        public static string Text446;

        public static string Text447;

        public static string Text448;

        public static string Text449;

        public static string Text450;

        public static string Text451;

        public static string Text452;

        public static string Text453;

        public static string Text454;

        public static string Text455;

        public static string Text456;

        public static string Text457;

        public static string Text458;

        public static string Text459;

        public static string Text460;

        public static string Text461;

        public static string Text462;

        public static string Text463;

        public static string Text464;

        public static string Text465;

        public static string Text466;

        public static string Text467;

        public static string Text468;

        public static string Text469;

        public static string Text470;

        public static string Text471;

        public static string Text472;

        public static string Text473;

        public static string Text474;

        public static string Text475;

        public static string Text476;

        public static string Text477;

        public static string Text478;

        public static string Text479;

        public static string Text480;

        public static string Text481;

        public static string Text482;

        public static string Text483;

        public static string Text484;

        public static string Text485;

        public static string Text486;

        public static string Text487;

        public static string Text488;

        public static string Text489;

        public static string Text490;

        public static string Text491;

        public static string Text492;

        public static string Text493;

        public static string Text494;

        public static string Text495;

        public static string Text496;

        public static string Text497;

        public static string Text498;

        public static string Text499;

        public static string Text500;

        public static string Text501;

        public static string Text502;

        public static string Text503;

        public static string Text504;

        public static string Text505;

        public static string Text506;

        public static string Text507;

        public static string Text508;

        public static string Text509;

        public static string Text510;

        public static string Text511;

        public static string Text512;

        public static string Text513;

        public static string Text514;

        public static string Text515;

        public static string Text516;

        public static string Text517;

        public static string Text518;

        public static string Text519;

        public static string Text520;

        public static string Text521;

        public static string Text522;

        public static string Text523;

        public static string Text524;

        public static string Text525;

        public static string Text526;

        public static string Text527;

        public static string Text528;

        public static string Text529;

        public static string Text530;

        public static string Text531;

        public static string Text532;

        public static string Text533;

        public static string Text534;

        public static string Text535;

        public static string Text536;

        public static string Text537;

        public static string Text538;

        public static string Text539;

        public static string Text540;

        public static string Text541;

        public static string Text542;

        public static string Text543;

        public static string Text544;

        public static string Text545;

        public static string Text546;

        public static string Text547;

        public static string Text548;

        public static string Text549;

        public static string Text550;

        public static string Text551;

        public static string Text552;

        public static string Text553;

        public static string Text554;

        public static string Text555;

        public static string Text556;

        public static string Text557;

        public static string Text558;

        public static string Text559;

        public static string Text560;

        /// <summary>
        /// The single strings end here. Declaration order has no effect on how they are read, since
        /// each is reached by its name, so adding, moving or removing a slot changes no other
        /// slot's value. Removing or renaming one does break any code that refers to that name.
        /// </summary>
        public static string Text561;

        /// <summary>
        /// Each string-array field is null until an array is stored in it. Once stored, the array's
        /// length is fixed but its elements stay writable by any code holding the reference, so
        /// writing list[i] changes what every other reader of the same field sees. Storing a new
        /// array in the field instead leaves earlier readers holding the old one. Indexing a null
        /// field throws NullReferenceException, an index at or past Length throws
        /// IndexOutOfRangeException, and an element can be null even when the array exists.
        /// Example: after TextList001 = new string[3], TextList001[2] is null and TextList001[3]
        /// throws.
        /// </summary>
        public static string[] TextList001;

        public static string[] TextList002;

        public static string[] TextList003;

        public static string[] TextList004;

        public static string[] TextList005;

        public static string[] TextList006;

        public static string[] TextList007;

        public static string[] TextList008;

        public static string[] TextList009;

        public static string[] TextList010;

        public static string[] TextList011;

        public static string[] TextList012;

        public static string[] TextList013;

        public static string[] TextList014;

        public static string[] TextList015;

        public static string[] TextList016;

        public static string[] TextList017;

        public static string[] TextList018;

        public static string[] TextList019;

        public static string[] TextList020;

        public static string[] TextList021;

        public static string[] TextList022;

        public static string[] TextList023;

        public static string[] TextList024;

        public static string[] TextList025;

        public static string[] TextList026;

        public static string[] TextList027;

        public static string[] TextList028;

        public static string[] TextList029;

        public static string[] TextList030;

        public static string[] TextList031;

        public static string[] TextList032;

        public static string[] TextList033;

        public static string[] TextList034;

        /// <summary>
        /// The string arrays end here and are independent of one another: assigning one leaves
        /// every other still null unless it is set too, and two fields can refer to the same array,
        /// in which case a write through either is visible through both.
        /// </summary>
        public static string[] TextList035;

        /// <summary>
        /// The two grid fields are jagged: an outer array whose elements are separate string
        /// arrays. Each inner array can have its own length or be null, so reading
        /// TextGrid001[i][j] needs the field, outer slot i and that inner array all non-null, with
        /// j checked against that inner array's own Length rather than a shared width. Example:
        /// with TextGrid001 = new string[2][] and only TextGrid001[0] = new string[4],
        /// TextGrid001[0][3] is null, TextGrid001[0][4] throws IndexOutOfRangeException, and
        /// TextGrid001[1][0] throws NullReferenceException because row 1 was never created.
        /// </summary>
        public static string[][] TextGrid001;

        /// <summary>
        /// Follows the same jagged rules as TextGrid001 but is a separate field, so assigning one
        /// grid leaves the other null. Rows can also be shared between the grids, or with a
        /// string-array field, in which case an element written through one reference shows through
        /// all of them.
        /// </summary>
        public static string[][] TextGrid002;
    }
}
