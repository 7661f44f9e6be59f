/*
 * Holds the state of the Form_haksa window. This includes boolean flags and counters, a jagged int
 * array, a saved position and size, six groups of four integers under the undo/redo region, and
 * references to other forms and to a background Thread. It also declares the controls, among them
 * 420 separately named haksa_com fields plus labels, picture boxes, buttons, list views, context
 * menus and status-bar labels. Because the class is partial, every declaration of Form_haksa reads
 * and writes these same fields as the state of one object. No field has an initializer other than
 * false, null or 0, so each starts at the default for its type.
 */
using System.Drawing;
using System.Windows.Forms;
using haksa_com1;
using dravalio.schoolmaster.loading_form;
using dravalio.schoolmaster.sisucan_form;
using dravalio;
using Microsoft.Win32;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.web_hamsu_as;
using dravalio.schoolmaster.ban_hangsa;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.set_yeartable_subilsu;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.apply_alldata;
using System.Threading;
using dravalio.schoolmaster.cloud_sisuhak_form;
using dravalio.schoolmaster.pw_sisuhak;
using dravalio.schoolmaster.applytime_com;
using dravalio.schoolmaster.gsisumain;

namespace sm_main
{
    public partial class Form_haksa : Form
    {
        #region 멤버변수
        /// <summary>
        /// Jagged array, so each row may have its own length. It stays null until something assigns
        /// it, and every indexed read must come after that assignment.
        /// </summary>
        int[][] punsung_sisu;

        /// <summary>
        /// Starts false, so any code that tests it takes the false branch until it is set.
        /// </summary>
        private bool outcall = false;
        private bool ishangsaform = false;  // for setting hangsabun text..
        /// <summary>
        /// Starts false. It is separate from ishangsaform, so the two can be set in any
        /// combination.
        /// </summary>
        private bool hangsa_changed = false;
        /// <summary>
        /// is_saved and is_notsaved are two independent booleans, not one value and its negation.
        /// Both start false, so until one is assigned neither state is reported.
        /// </summary>
        private bool is_saved;
        private bool is_notsaved;
        /// <summary>
        /// Defaults to false because it has no initializer.
        /// </summary>
        private bool db_down;
        /// <summary>
        /// Array of haksa_com references. It is null until allocated, and allocating it does not by
        /// itself fill its slots, which stay null until assigned one by one.
        /// </summary>
        haksa_com[] hk;
        /// <summary>
        /// Registry subkey path as a compile-time constant. It names only the path below a hive, so
        /// the hive it is opened under comes from the code that opens it. Changing the string moves
        /// every value read or written through it to a new key.
        /// </summary>
        private const string RegRoot = @"Software\BelbeVel\SchoolMaster\2012";
        /// <summary>
        /// Defaults to false. It is spelled danchuk, whereas separated_danchuck further down is
        /// spelled danchuck, so each must be referred to by its exact name.
        /// </summary>
        private bool changed_danchuk = false;


        /// <summary>
        /// Starts false, so anything gated on it is off until it is set to true.
        /// </summary>
        bool isadmin = false;
        /// <summary>
        /// Implicitly false, like ee_dan2 below.
        /// </summary>
        private bool fix_hangsa_sj;
        private bool ee_dan2;
        /// <summary>
        /// Written with its full namespace because loading_form and sisucan_form both contain a
        /// type named Form1 and both namespaces are imported. An unqualified Form1 would not
        /// compile because the reference would be ambiguous. It is null until a form is created.
        /// </summary>
        dravalio.schoolmaster.loading_form.Form1 loadform = null;

        /// <summary>
        /// Same qualification reason as loadform: this is the sisucan_form namespace's Form1, and
        /// it is null until created.
        /// </summary>
        dravalio.schoolmaster.sisucan_form.Form1 csff = null;

        #region 행사주제 승인요청 하거나 확인할 때 필요.
        /// <summary>
        /// cansisu1, cansisu2 and cansisu are separate Label arrays, each null until allocated.
        /// Their slots need Label instances assigned before any of their properties are used.
        /// </summary>
        private Label[] cansisu1;
        private Label[] cansisu2;
        private Label[] cansisu;
        /// <summary>
        /// Jagged Label array, so each inner array has its own length and must be allocated
        /// separately from the outer one.
        /// </summary>
        private Label[][] cansisu_hak;
        #endregion
        #endregion

        #region undo/redo 할 때 필요한 변수들 
        /// <summary>
        /// First of six groups of four ints (the one, two, the one-ha and the two-ha value), with
        /// suffixes none and 2 through 6. The names match across groups, so the groups are parallel
        /// sets rather than one array. All 24 start at 0.
        /// </summary>
        int oneil, twoil, oneha, twoha;
        int oneil2, twoil2, oneha2, twoha2;
        int oneil3, twoil3, oneha3, twoha3;
        int oneil4, twoil4, oneha4, twoha4;
        int oneil5, twoil5, oneha5, twoha5;
        int oneil6, twoil6, oneha6, twoha6;
        #endregion

        /// <summary>
        /// Background Thread reference, null until a thread is created. Code running on that thread
        /// must not touch the controls of this form directly, because Windows Forms controls must
        /// be used on the thread that created them.
        /// </summary>
        private Thread webthread = null;

        /// <summary>
        /// Counter that starts at 0.
        /// </summary>
        private int yundo = 0;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool separated_danchuck = false;
        /// <summary>
        /// Point and Size are value types, so pr_point and pr_size start at (0,0) and 0x0, never
        /// null. A zero size therefore means "not yet stored" only if code checks for it, which is
        /// what a flag such as setsize can mark.
        /// </summary>
        private Point pr_point;
        private Size pr_size;
        /// <summary>
        /// Starts false and is independent of pr_point and pr_size, which keep their last values
        /// whatever this flag holds.
        /// </summary>
        private bool setsize = false;



        /// <summary>
        /// References to two pop-up forms, each null until created. After such a form is closed the
        /// reference still points at the disposed object unless it is reset.
        /// </summary>
        private pop_sjsisuForm sisuff = null;
        private pop_jujaesisuForm jujae_sisuff = null;

        /// <summary>
        /// Container used by the standard Windows Forms designer pattern for non-visual components
        /// such as the ToolTip and ContextMenuStrip fields below. It is null until created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private GroupBox groupBox2;
        /// <summary>
        /// label1_wist, label1_two, label1_sula, label1_sust, label1_si, label1_jong and
        /// label1_wila each have a similarly named label_ counterpart below, though some spellings
        /// differ (wila against wla, sula against sla, sust against sst).
        /// </summary>
        private Label label1_wist;
        private Label label1_two;
        private Label label1_sula;
        private Label label1_sust;
        private Label label1_si;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private Label label15;
        private Label label1_jong;
        private Label label1_wila;
        private PictureBox pictureBox11;
        private PictureBox pictureBox20;
        private PictureBox pictureBox19;
        private PictureBox pictureBox18;
        private PictureBox pictureBox16;
        private PictureBox pictureBox14;
        private PictureBox pictureBox13;
        /// <summary>
        /// Counterparts of the label1_ fields above. Refer to each by its exact spelling, because
        /// the two sets do not share one naming scheme.
        /// </summary>
        private Label label_si;
        private Label label_jong;
        private Label label_wla;
        private Label label_wst;
        private Label label_two;
        private Label label_sla;
        private Label label_sst;
        /// <summary>
        /// First of 420 individually declared haksa_com fields, numbered haksa_com1 through
        /// haksa_com420 with no gaps. Being separate fields, they can only be looped over once
        /// collected into a structure such as the hk array.
        /// </summary>
        private haksa_com haksa_com1;
        private haksa_com haksa_com2;
        private haksa_com haksa_com3;
        private haksa_com haksa_com4;
        private haksa_com haksa_com5;
        private haksa_com haksa_com6;
        private haksa_com haksa_com7;
        private haksa_com haksa_com8;
        private haksa_com haksa_com9;
        private haksa_com haksa_com10;
        private haksa_com haksa_com11;
        private haksa_com haksa_com12;
        private haksa_com haksa_com13;
        private haksa_com haksa_com14;
        private haksa_com haksa_com15;
        private haksa_com haksa_com16;
        private haksa_com haksa_com17;
        private haksa_com haksa_com18;
        private haksa_com haksa_com19;
        private haksa_com haksa_com20;
        private haksa_com haksa_com21;
        private haksa_com haksa_com22;
        private haksa_com haksa_com23;
        private haksa_com haksa_com24;
        private haksa_com haksa_com25;
        private haksa_com haksa_com26;
        private haksa_com haksa_com27;
        private haksa_com haksa_com28;
        private haksa_com haksa_com29;
        private haksa_com haksa_com30;
        private haksa_com haksa_com31;
        private haksa_com haksa_com32;
        private haksa_com haksa_com33;
        private haksa_com haksa_com34;
        private haksa_com haksa_com35;
        private haksa_com haksa_com36;
        private haksa_com haksa_com37;
        private haksa_com haksa_com38;
        private haksa_com haksa_com39;
        private haksa_com haksa_com40;
        private haksa_com haksa_com41;
        private haksa_com haksa_com42;
        private haksa_com haksa_com43;
        private haksa_com haksa_com44;
        private haksa_com haksa_com45;
        private haksa_com haksa_com46;
        private haksa_com haksa_com47;
        private haksa_com haksa_com48;
        private haksa_com haksa_com49;
        private haksa_com haksa_com50;
        private haksa_com haksa_com51;
        private haksa_com haksa_com52;
        private haksa_com haksa_com53;
        private haksa_com haksa_com54;
        private haksa_com haksa_com55;
        private haksa_com haksa_com56;
        private haksa_com haksa_com57;
        private haksa_com haksa_com58;
        private haksa_com haksa_com59;
        private haksa_com haksa_com60;
        private haksa_com haksa_com61;
        private haksa_com haksa_com62;
        private haksa_com haksa_com63;
        private haksa_com haksa_com64;
        private haksa_com haksa_com65;
        private haksa_com haksa_com66;
        private haksa_com haksa_com67;
        private haksa_com haksa_com68;
        private haksa_com haksa_com69;
        private haksa_com haksa_com70;
        private haksa_com haksa_com71;
        private haksa_com haksa_com72;
        private haksa_com haksa_com73;
        private haksa_com haksa_com74;
        private haksa_com haksa_com75;
        private haksa_com haksa_com76;
        private haksa_com haksa_com77;
        private haksa_com haksa_com78;
        private haksa_com haksa_com79;
        private haksa_com haksa_com80;
        private haksa_com haksa_com81;
        private haksa_com haksa_com82;
        private haksa_com haksa_com83;
        private haksa_com haksa_com84;
        private haksa_com haksa_com85;
        private haksa_com haksa_com86;
        private haksa_com haksa_com87;
        private haksa_com haksa_com88;
        private haksa_com haksa_com89;
        private haksa_com haksa_com90;
        private haksa_com haksa_com91;
        private haksa_com haksa_com92;
        private haksa_com haksa_com93;
        private haksa_com haksa_com94;
        private haksa_com haksa_com95;
        private haksa_com haksa_com96;
        private haksa_com haksa_com97;
        private haksa_com haksa_com98;
        private haksa_com haksa_com99;
        private haksa_com haksa_com100;
        private haksa_com haksa_com101;
        private haksa_com haksa_com102;
        private haksa_com haksa_com103;
        private haksa_com haksa_com104;
        private haksa_com haksa_com105;
        private haksa_com haksa_com106;
        private haksa_com haksa_com107;
        private haksa_com haksa_com108;
        private haksa_com haksa_com109;
        private haksa_com haksa_com110;
        private haksa_com haksa_com111;
        private haksa_com haksa_com112;
        private haksa_com haksa_com113;
        private haksa_com haksa_com114;
        private haksa_com haksa_com115;
        private haksa_com haksa_com116;
        private haksa_com haksa_com117;
        private haksa_com haksa_com118;
        private haksa_com haksa_com119;
        private haksa_com haksa_com120;
        private haksa_com haksa_com121;
        private haksa_com haksa_com122;
        private haksa_com haksa_com123;
        private haksa_com haksa_com124;
        private haksa_com haksa_com125;
        private haksa_com haksa_com126;
        private haksa_com haksa_com127;
        private haksa_com haksa_com128;
        private haksa_com haksa_com129;
        private haksa_com haksa_com130;
        private haksa_com haksa_com131;
        private haksa_com haksa_com132;
        private haksa_com haksa_com133;
        private haksa_com haksa_com134;
        private haksa_com haksa_com135;
        private haksa_com haksa_com136;
        private haksa_com haksa_com137;
        private haksa_com haksa_com138;
        private haksa_com haksa_com139;
        private haksa_com haksa_com140;
        private haksa_com haksa_com141;
        private haksa_com haksa_com142;
        private haksa_com haksa_com143;
        private haksa_com haksa_com144;
        private haksa_com haksa_com145;
        private haksa_com haksa_com146;
        private haksa_com haksa_com147;
        private haksa_com haksa_com148;
        private haksa_com haksa_com149;
        private haksa_com haksa_com150;
        private haksa_com haksa_com151;
        private haksa_com haksa_com152;
        private haksa_com haksa_com153;
        private haksa_com haksa_com154;
        private haksa_com haksa_com155;
        private haksa_com haksa_com156;
        private haksa_com haksa_com157;
        private haksa_com haksa_com158;
        private haksa_com haksa_com159;
        private haksa_com haksa_com160;
        private haksa_com haksa_com161;
        private haksa_com haksa_com162;
        private haksa_com haksa_com163;
        private haksa_com haksa_com164;
        private haksa_com haksa_com165;
        private haksa_com haksa_com166;
        private haksa_com haksa_com167;
        private haksa_com haksa_com168;
        private haksa_com haksa_com169;
        private haksa_com haksa_com170;
        private haksa_com haksa_com171;
        private haksa_com haksa_com172;
        private haksa_com haksa_com173;
        private haksa_com haksa_com174;
        private haksa_com haksa_com175;
        private haksa_com haksa_com176;
        private haksa_com haksa_com177;
        private haksa_com haksa_com178;
        private haksa_com haksa_com179;
        private haksa_com haksa_com180;
        private haksa_com haksa_com181;
        private haksa_com haksa_com182;
        private haksa_com haksa_com183;
        private haksa_com haksa_com184;
        private haksa_com haksa_com185;
        private haksa_com haksa_com186;
        private haksa_com haksa_com187;
        private haksa_com haksa_com188;
        private haksa_com haksa_com189;
        private haksa_com haksa_com190;
        private haksa_com haksa_com191;
        private haksa_com haksa_com192;
        private haksa_com haksa_com193;
        private haksa_com haksa_com194;
        private haksa_com haksa_com195;
        private haksa_com haksa_com196;
        private haksa_com haksa_com197;
        private haksa_com haksa_com198;
        private haksa_com haksa_com199;
        private haksa_com haksa_com200;
        private haksa_com haksa_com201;
        private haksa_com haksa_com202;
        private haksa_com haksa_com203;
        private haksa_com haksa_com204;
        private haksa_com haksa_com205;
        private haksa_com haksa_com206;
        private haksa_com haksa_com207;
        private haksa_com haksa_com208;
        private haksa_com haksa_com209;
        private haksa_com haksa_com210;
        private haksa_com haksa_com211;
        private haksa_com haksa_com212;
        private haksa_com haksa_com213;
        private haksa_com haksa_com214;
        private haksa_com haksa_com215;
        private haksa_com haksa_com216;
        private haksa_com haksa_com217;
        private haksa_com haksa_com218;
        private haksa_com haksa_com219;
        private haksa_com haksa_com220;
        private haksa_com haksa_com221;
        private haksa_com haksa_com222;
        private haksa_com haksa_com223;
        private haksa_com haksa_com224;
        private haksa_com haksa_com225;
        private haksa_com haksa_com226;
        private haksa_com haksa_com227;
        private haksa_com haksa_com228;
        private haksa_com haksa_com229;
        private haksa_com haksa_com230;
        private haksa_com haksa_com231;
        private haksa_com haksa_com232;
        private haksa_com haksa_com233;
        private haksa_com haksa_com234;
        private haksa_com haksa_com235;
        private haksa_com haksa_com236;
        private haksa_com haksa_com237;
        private haksa_com haksa_com238;
        private haksa_com haksa_com239;
        private haksa_com haksa_com240;
        private haksa_com haksa_com241;
        private haksa_com haksa_com242;
        private haksa_com haksa_com243;
        private haksa_com haksa_com244;
        private haksa_com haksa_com245;
        private haksa_com haksa_com246;
        private haksa_com haksa_com247;
        private haksa_com haksa_com248;
        private haksa_com haksa_com249;
        private haksa_com haksa_com250;
        private haksa_com haksa_com251;
        private haksa_com haksa_com252;
        private haksa_com haksa_com253;
        private haksa_com haksa_com254;
        private haksa_com haksa_com255;
        private haksa_com haksa_com256;
        private haksa_com haksa_com257;
        private haksa_com haksa_com258;
        private haksa_com haksa_com259;
        private haksa_com haksa_com260;
        private haksa_com haksa_com261;
        private haksa_com haksa_com262;
        private haksa_com haksa_com263;
        private haksa_com haksa_com264;
        private haksa_com haksa_com265;
        private haksa_com haksa_com266;
        private haksa_com haksa_com267;
        private haksa_com haksa_com268;
        private haksa_com haksa_com269;
        private haksa_com haksa_com270;
        private haksa_com haksa_com271;
        private haksa_com haksa_com272;
        private haksa_com haksa_com273;
        private haksa_com haksa_com274;
        private haksa_com haksa_com275;
        private haksa_com haksa_com276;
        private haksa_com haksa_com277;
        private haksa_com haksa_com278;
        private haksa_com haksa_com279;
        private haksa_com haksa_com280;
        private haksa_com haksa_com281;
        private haksa_com haksa_com282;
        private haksa_com haksa_com283;
        private haksa_com haksa_com284;
        private haksa_com haksa_com285;
        private haksa_com haksa_com286;
        private haksa_com haksa_com287;
        private haksa_com haksa_com288;
        private haksa_com haksa_com289;
        private haksa_com haksa_com290;
        private haksa_com haksa_com291;
        private haksa_com haksa_com292;
        private haksa_com haksa_com293;
        private haksa_com haksa_com294;
        private haksa_com haksa_com295;
        private haksa_com haksa_com296;
        private haksa_com haksa_com297;
        private haksa_com haksa_com298;
        private haksa_com haksa_com299;
        private haksa_com haksa_com300;
        private haksa_com haksa_com301;
        private haksa_com haksa_com302;
        private haksa_com haksa_com303;
        private haksa_com haksa_com304;
        private haksa_com haksa_com305;
        private haksa_com haksa_com306;
        private haksa_com haksa_com307;
        private haksa_com haksa_com308;
        private haksa_com haksa_com309;
        private haksa_com haksa_com310;
        private haksa_com haksa_com311;
        private haksa_com haksa_com312;
        private haksa_com haksa_com313;
        private haksa_com haksa_com314;
        private haksa_com haksa_com315;
        private haksa_com haksa_com316;
        private haksa_com haksa_com317;
        private haksa_com haksa_com318;
        private haksa_com haksa_com319;
        private haksa_com haksa_com320;
        private haksa_com haksa_com321;
        private haksa_com haksa_com322;
        private haksa_com haksa_com323;
        private haksa_com haksa_com324;
        private haksa_com haksa_com325;
        private haksa_com haksa_com326;
        private haksa_com haksa_com327;
        private haksa_com haksa_com328;
        private haksa_com haksa_com329;
        private haksa_com haksa_com330;
        private haksa_com haksa_com331;
        private haksa_com haksa_com332;
        private haksa_com haksa_com333;
        private haksa_com haksa_com334;
        private haksa_com haksa_com335;
        private haksa_com haksa_com336;
        private haksa_com haksa_com337;
        private haksa_com haksa_com338;
        private haksa_com haksa_com339;
        private haksa_com haksa_com340;
        private haksa_com haksa_com341;
        private haksa_com haksa_com342;
        private haksa_com haksa_com343;
        private haksa_com haksa_com344;
        private haksa_com haksa_com345;
        private haksa_com haksa_com346;
        private haksa_com haksa_com347;
        private haksa_com haksa_com348;
        private haksa_com haksa_com349;
        private haksa_com haksa_com350;
        private haksa_com haksa_com351;
        private haksa_com haksa_com352;
        private haksa_com haksa_com353;
        private haksa_com haksa_com354;
        private haksa_com haksa_com355;
        private haksa_com haksa_com356;
        private haksa_com haksa_com357;
        private haksa_com haksa_com358;
        private haksa_com haksa_com359;
        private haksa_com haksa_com360;
        private haksa_com haksa_com361;
        private haksa_com haksa_com362;
        private haksa_com haksa_com363;
        private haksa_com haksa_com364;
        private haksa_com haksa_com365;
        private haksa_com haksa_com366;
        private haksa_com haksa_com367;
        private haksa_com haksa_com368;
        private haksa_com haksa_com369;
        private haksa_com haksa_com370;
        private haksa_com haksa_com371;
        private haksa_com haksa_com372;
        private haksa_com haksa_com373;
        private haksa_com haksa_com374;
        private haksa_com haksa_com375;
        private haksa_com haksa_com376;
        private haksa_com haksa_com377;
        private haksa_com haksa_com378;
        private haksa_com haksa_com379;
        private haksa_com haksa_com380;
        private haksa_com haksa_com381;
        private haksa_com haksa_com382;
        private haksa_com haksa_com383;
        private haksa_com haksa_com384;
        private haksa_com haksa_com385;
        private haksa_com haksa_com386;
        private haksa_com haksa_com387;
        private haksa_com haksa_com388;
        private haksa_com haksa_com389;
        private haksa_com haksa_com390;
        private haksa_com haksa_com391;
        private haksa_com haksa_com392;
        private haksa_com haksa_com393;
        private haksa_com haksa_com394;
        private haksa_com haksa_com395;
        private haksa_com haksa_com396;
        private haksa_com haksa_com397;
        private haksa_com haksa_com398;
        private haksa_com haksa_com399;
        private haksa_com haksa_com400;
        private haksa_com haksa_com401;
        private haksa_com haksa_com402;
        private haksa_com haksa_com403;
        private haksa_com haksa_com404;
        private haksa_com haksa_com405;
        private haksa_com haksa_com406;
        private haksa_com haksa_com407;
        private haksa_com haksa_com408;
        private haksa_com haksa_com409;
        private haksa_com haksa_com410;
        private haksa_com haksa_com411;
        private haksa_com haksa_com412;
        private haksa_com haksa_com413;
        private haksa_com haksa_com414;
        private haksa_com haksa_com415;
        private haksa_com haksa_com416;
        private haksa_com haksa_com417;
        private haksa_com haksa_com418;
        private haksa_com haksa_com419;
        /// <summary>
        /// Last of the numbered haksa_com fields; the count is 420.
        /// </summary>
        private haksa_com haksa_com420;
        /// <summary>
        /// label_jolupsik and label1_jolupsik form one pair. label_ipjaksik and label1_iphaksik
        /// form another, but their middle parts are spelled differently, so search for both
        /// spellings when changing either.
        /// </summary>
        private Label label_jolupsik;
        private PictureBox pictureBox24;
        private Label label1_jolupsik;
        private Label label_ipjaksik;
        private PictureBox pictureBox25;
        private Label label1_iphaksik;
        private GroupBox groupBox3;
        /// <summary>
        /// Eighteen labels named u1_ to u3_ with suffixes 1 to 6, that is three rows of six. They
        /// are declared in descending order, which does not affect behavior.
        /// </summary>
        private Label u3_6;
        private Label u3_5;
        private Label u3_4;
        private Label u3_3;
        private Label u3_2;
        private Label u2_6;
        private Label u2_5;
        private Label u2_4;
        private Label u2_3;
        private Label u2_2;
        private PictureBox pictureBox5;
        private Label label19;
        private Label u1_6;
        private Label u1_5;
        private Label u1_4;
        private Label u1_3;
        private Label u1_2;
        private Label label25;
        private PictureBox pictureBox6;
        private PictureBox pictureBox9;
        private PictureBox pictureBox10;
        private PictureBox pictureBox15;
        private Label label26;
        private Label u3_1;
        private Label label28;
        private Label u2_1;
        private Label label30;
        private Label u1_1;
        private Label label32;
        private GroupBox groupBox1;
        /// <summary>
        /// Three series of labels, label_1ilsu, label_2ilsu and label_tilsu, each with a bare name
        /// and suffixes 2 to 6, giving six labels per series and eighteen in all. This matches the
        /// three-by-six shape of the u and label_sc labels.
        /// </summary>
        private Label label_tilsu6;
        private Label label_tilsu5;
        private Label label_tilsu4;
        private Label label_tilsu3;
        private Label label_tilsu2;
        private Label label_2ilsu6;
        private Label label_2ilsu5;
        private Label label_2ilsu4;
        private Label label_2ilsu3;
        private Label label_2ilsu2;
        private PictureBox pictureBox12;
        private Label label13;
        private Label label_1ilsu6;
        private Label label_1ilsu5;
        private Label label_1ilsu4;
        private Label label_1ilsu3;
        private Label label_1ilsu2;
        private Label label5;
        private PictureBox pictureBox8;
        private PictureBox pictureBox7;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private Label label2;
        private Label label_tilsu;
        private Label label1;
        private Label label_2ilsu;
        private Label label3;
        private Label label_1ilsu;
        private Label label4;
        /// <summary>
        /// Only context menus 1, 2, 3, 4 and 7 are declared, so the numbering has gaps.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Menu items keep their Korean names as declared. Event handlers and references use these
        /// exact identifiers, so renaming one means renaming every use.
        /// </summary>
        private ToolStripMenuItem 삭제ToolStripMenuItem;
        private ToolStripMenuItem 수정ToolStripMenuItem;
        private Panel panel2;
        /// <summary>
        /// The status strip is declared alongside seven ToolStripStatusLabel fields, numbered 1 to
        /// 7.
        /// </summary>
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Panel panel3;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripStatusLabel toolStripStatusLabel7;
        /// <summary>
        /// Buttons declared here are button1 to button5 plus button_cloud, button_loadlastyear,
        /// button_hap and button_banh.
        /// </summary>
        private Button button2;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem 삭제ToolStripMenuItem1;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem 삭제ToolStripMenuItem2;
        private Button button3;
        private GroupBox groupBox4;
        /// <summary>
        /// Picture boxes for redo and undo. The integer groups under the undo/redo region are plain
        /// fields, separate from these controls.
        /// </summary>
        private PictureBox pictureBox_redo;
        private PictureBox pictureBox_undo;
        private Button button4;
        /// <summary>
        /// Two ToolTip instances exist, toolTip1 and toolTip_cloud. A control's tip text is set per
        /// ToolTip, so each control's tip lives in whichever one it was assigned to.
        /// </summary>
        private ToolTip toolTip1;
        private Label label14;
        private PictureBox pictureBox_cloud;
        private Button button_cloud;
        private ToolTip toolTip_cloud;
        /// <summary>
        /// Context menu numbered 7. The menu items declared right after it are separate fields, and
        /// where each one is attached is decided where the controls are built.
        /// </summary>
        private ContextMenuStrip contextMenuStrip7;
        private ToolStripMenuItem 자료올리기학교공유방ToolStripMenuItem;
        private ToolStripMenuItem 내려받기특별보충계획ToolStripMenuItem;
        private GroupBox groupBox8;
        /// <summary>
        /// Eighteen labels named label_sc with two digits: the first digit runs 1 to 3 and the
        /// second 1 to 6.
        /// </summary>
        private Label label_sc36;
        private Label label_sc35;
        private Label label_sc34;
        private Label label_sc33;
        private Label label_sc32;
        private Label label_sc26;
        private Label label_sc25;
        private Label label_sc24;
        private Label label_sc23;
        private Label label_sc22;
        private PictureBox pictureBox31;
        private Label label33;
        private Label label_sc16;
        private Label label_sc15;
        private Label label_sc14;
        private Label label_sc13;
        private Label label_sc12;
        private Label label40;
        private PictureBox pictureBox32;
        private PictureBox pictureBox33;
        private PictureBox pictureBox34;
        private PictureBox pictureBox38;
        private Label label41;
        private Label label_sc31;
        private Label label43;
        private Label label_sc21;
        private Label label45;
        private Label label_sc11;
        private Label label48;
        /// <summary>
        /// Two separators are declared, toolStripSeparator1 and toolStripSeparator2.
        /// </summary>
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 올리기학년공유학사행사일정ToolStripMenuItem;
        private ToolStripMenuItem 내려받기학년공유학사행사일정ToolStripMenuItem;
        private Label label_sunung;
        private Button button_loadlastyear;
        private ToolStripMenuItem 올리기해당학년행사ToolStripMenuItem;
        private ToolStripMenuItem 올리기다른학년행사ToolStripMenuItem;
        /// <summary>
        /// Six items share this base name with suffixes none and 1 through 5. The parallel 분리하기
        /// series below has the same six suffixes.
        /// </summary>
        private ToolStripMenuItem 학년행사올리기ToolStripMenuItem;
        private ToolStripMenuItem 학년행사올리기ToolStripMenuItem1;
        private ToolStripMenuItem 학년행사올리기ToolStripMenuItem2;
        private ToolStripMenuItem 학년행사올리기ToolStripMenuItem3;
        private ToolStripMenuItem 학년행사올리기ToolStripMenuItem4;
        private ToolStripMenuItem 학년행사올리기ToolStripMenuItem5;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem 동학년행사분리하기ToolStripMenuItem;
        private ToolStripMenuItem 다른학년행사분리하기ToolStripMenuItem;
        /// <summary>
        /// Base item of the 분리하기 series, with suffixed items 1 to 5 following.
        /// </summary>
        private ToolStripMenuItem 학년행사분리하기ToolStripMenuItem;
        private ToolStripMenuItem 학년행사분리하기ToolStripMenuItem1;
        private ToolStripMenuItem 학년행사분리하기ToolStripMenuItem2;
        private ToolStripMenuItem 학년행사분리하기ToolStripMenuItem3;
        private ToolStripMenuItem 학년행사분리하기ToolStripMenuItem4;
        private ToolStripMenuItem 학년행사분리하기ToolStripMenuItem5;
        private Button button_hap;
        private Button button1;
        /// <summary>
        /// Panel, progress bar and label declared as a group. The bar's Value must stay between its
        /// Minimum and Maximum, or setting it throws ArgumentOutOfRangeException.
        /// </summary>
        private Panel panel_progress;
        private ProgressBar progressBar1;
        private Label label_progressbar;
        private Button button_banh;
        private ToolStripMenuItem 다른날로복사하기ToolStripMenuItem;
        private ToolStripMenuItem 수정toolStripMenuItem1;
        /// <summary>
        /// listView1 is followed by columnHeader1 to 4 and listView2 by columnHeader5 to 9.
        /// Declaration order alone does not tie a header to a list view; that happens when the
        /// headers are added to a view's Columns.
        /// </summary>
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ListView listView2;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private Button button5;
        /// <summary>
        /// Context menu numbered 4, declared last, followed by its two menu items.
        /// </summary>
        private ContextMenuStrip contextMenuStrip4;
        private ToolStripMenuItem 과목별행사적용시수ToolStripMenuItem;
        private ToolStripMenuItem 주제어별행사적용시수ToolStripMenuItem;
    }
}
