/*
 * Fills the form's days array with its 420 haksa_com controls, loads each one from the rows of
 * sm_md_haksa, and shows signed differences between two sets of counts on a grid of labels. A
 * click handler opens one OleDb connection, chooses a fixed sequence of update calls from a
 * command code, recomputes the labels, and can then call backup_db. The methods must run in order:
 * set_haksa_array_origin before load_ilsu_nayoung, and load_pusungsungsisu before either
 * set_cansisu_punsung overload, because each later method reads fields the earlier one assigns.
 * The methods share state through form fields: days, sisuCanForm, punsung_sisu, the label arrays,
 * ConStr and the flags hu_changed, bang_changed and two_reok.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.inicls;
using loading_form = dravalio.schoolmaster.loading_form;
using kjuclass = dravalio.schoolmaster.kjuclass;
using web_hamsu = dravalio.web_hamsu;
using smhamsu = dravalio.schoolmaster.smhamsu;
using sisucan_form = dravalio.schoolmaster.sisucan_form;
using dravalio.schoolmaster.applytime_com;
using sm_main;
using System.Data.OleDb;  
namespace sm_main_hak
{
    public sealed partial class Form_haksa : System.Windows.Forms.Form
    {
        private void set_haksa_array_origin()
        {
            // The array must have at least 420 slots, because the assignments below fill indexes 0
            // through 419. A smaller yeardays makes the first out-of-range assignment throw
            // IndexOutOfRangeException. Any slots past 419 stay null.
            this.days = new haksa_com1.haksa_com[yeardays];
            // Each index is one less than the control's number. For example, days[0] holds
            // haksa_com1, days[99] holds haksa_com100 and days[419] holds haksa_com420. Later code
            // that walks days by index therefore reaches the controls in this numeric order.
            days[0] = this.haksa_com1;
            days[1] = this.haksa_com2;
            days[2] = this.haksa_com3;
            days[3] = this.haksa_com4;
            days[4] = this.haksa_com5;
            days[5] = this.haksa_com6;
            days[6] = this.haksa_com7;
            days[7] = this.haksa_com8;
            days[8] = this.haksa_com9;
            days[9] = this.haksa_com10;
            days[10] = this.haksa_com11;
            days[11] = this.haksa_com12;
            days[12] = this.haksa_com13;
            days[13] = this.haksa_com14;
            days[14] = this.haksa_com15;
            days[15] = this.haksa_com16;
            days[16] = this.haksa_com17;
            days[17] = this.haksa_com18;
            days[18] = this.haksa_com19;
            days[19] = this.haksa_com20;
            days[20] = this.haksa_com21;
            days[21] = this.haksa_com22;
            days[22] = this.haksa_com23;
            days[23] = this.haksa_com24;
            days[24] = this.haksa_com25;
            days[25] = this.haksa_com26;
            days[26] = this.haksa_com27;
            days[27] = this.haksa_com28;
            days[28] = this.haksa_com29;
            days[29] = this.haksa_com30;
            days[30] = this.haksa_com31;
            days[31] = this.haksa_com32;
            days[32] = this.haksa_com33;
            days[33] = this.haksa_com34;
            days[34] = this.haksa_com35;
            days[35] = this.haksa_com36;
            days[36] = this.haksa_com37;
            days[37] = this.haksa_com38;
            days[38] = this.haksa_com39;
            days[39] = this.haksa_com40;
            days[40] = this.haksa_com41;
            days[41] = this.haksa_com42;
            days[42] = this.haksa_com43;
            days[43] = this.haksa_com44;
            days[44] = this.haksa_com45;
            days[45] = this.haksa_com46;
            days[46] = this.haksa_com47;
            days[47] = this.haksa_com48;
            days[48] = this.haksa_com49;
            days[49] = this.haksa_com50;

            // The same mapping continues in blocks of ten. Each days[k] gets haksa_com(k+1), with
            // no gaps and no repeats.
            days[50] = this.haksa_com51;
            days[51] = this.haksa_com52;
            days[52] = this.haksa_com53;
            days[53] = this.haksa_com54;
            days[54] = this.haksa_com55;
            days[55] = this.haksa_com56;
            days[56] = this.haksa_com57;
            days[57] = this.haksa_com58;
            days[58] = this.haksa_com59;
            days[59] = this.haksa_com60;
            days[60] = this.haksa_com61;
            days[61] = this.haksa_com62;
            days[62] = this.haksa_com63;
            days[63] = this.haksa_com64;
            days[64] = this.haksa_com65;
            days[65] = this.haksa_com66;
            days[66] = this.haksa_com67;
            days[67] = this.haksa_com68;
            days[68] = this.haksa_com69;
            days[69] = this.haksa_com70;
            days[70] = this.haksa_com71;
            days[71] = this.haksa_com72;
            days[72] = this.haksa_com73;
            days[73] = this.haksa_com74;
            days[74] = this.haksa_com75;
            days[75] = this.haksa_com76;
            days[76] = this.haksa_com77;
            days[77] = this.haksa_com78;
            days[78] = this.haksa_com79;
            days[79] = this.haksa_com80;
            days[80] = this.haksa_com81;
            days[81] = this.haksa_com82;
            days[82] = this.haksa_com83;
            days[83] = this.haksa_com84;
            days[84] = this.haksa_com85;
            days[85] = this.haksa_com86;
            days[86] = this.haksa_com87;
            days[87] = this.haksa_com88;
            days[88] = this.haksa_com89;
            days[89] = this.haksa_com90;

            days[90] = this.haksa_com91;
            days[91] = this.haksa_com92;
            days[92] = this.haksa_com93;
            days[93] = this.haksa_com94;
            days[94] = this.haksa_com95;
            days[95] = this.haksa_com96;
            days[96] = this.haksa_com97;
            days[97] = this.haksa_com98;
            days[98] = this.haksa_com99;
            days[99] = this.haksa_com100;

            days[100] = this.haksa_com101;
            days[101] = this.haksa_com102;
            days[102] = this.haksa_com103;
            days[103] = this.haksa_com104;
            days[104] = this.haksa_com105;
            days[105] = this.haksa_com106;
            days[106] = this.haksa_com107;
            days[107] = this.haksa_com108;
            days[108] = this.haksa_com109;
            days[109] = this.haksa_com110;

            days[110] = this.haksa_com111;
            days[111] = this.haksa_com112;
            days[112] = this.haksa_com113;
            days[113] = this.haksa_com114;
            days[114] = this.haksa_com115;
            days[115] = this.haksa_com116;
            days[116] = this.haksa_com117;
            days[117] = this.haksa_com118;
            days[118] = this.haksa_com119;
            days[119] = this.haksa_com120;

            days[120] = this.haksa_com121;
            days[121] = this.haksa_com122;
            days[122] = this.haksa_com123;
            days[123] = this.haksa_com124;
            days[124] = this.haksa_com125;
            days[125] = this.haksa_com126;
            days[126] = this.haksa_com127;
            days[127] = this.haksa_com128;
            days[128] = this.haksa_com129;
            days[129] = this.haksa_com130;

            days[130] = this.haksa_com131;
            days[131] = this.haksa_com132;
            days[132] = this.haksa_com133;
            days[133] = this.haksa_com134;
            days[134] = this.haksa_com135;
            days[135] = this.haksa_com136;
            days[136] = this.haksa_com137;
            days[137] = this.haksa_com138;
            days[138] = this.haksa_com139;
            days[139] = this.haksa_com140;

            days[140] = this.haksa_com141;
            days[141] = this.haksa_com142;
            days[142] = this.haksa_com143;
            days[143] = this.haksa_com144;
            days[144] = this.haksa_com145;
            days[145] = this.haksa_com146;
            days[146] = this.haksa_com147;
            days[147] = this.haksa_com148;
            days[148] = this.haksa_com149;
            days[149] = this.haksa_com150;

            days[150] = this.haksa_com151;
            days[151] = this.haksa_com152;
            days[152] = this.haksa_com153;
            days[153] = this.haksa_com154;
            days[154] = this.haksa_com155;
            days[155] = this.haksa_com156;
            days[156] = this.haksa_com157;
            days[157] = this.haksa_com158;
            days[158] = this.haksa_com159;
            days[159] = this.haksa_com160;

            days[160] = this.haksa_com161;
            days[161] = this.haksa_com162;
            days[162] = this.haksa_com163;
            days[163] = this.haksa_com164;
            days[164] = this.haksa_com165;
            days[165] = this.haksa_com166;
            days[166] = this.haksa_com167;
            days[167] = this.haksa_com168;
            days[168] = this.haksa_com169;
            days[169] = this.haksa_com170;

            days[170] = this.haksa_com171;
            days[171] = this.haksa_com172;
            days[172] = this.haksa_com173;
            days[173] = this.haksa_com174;
            days[174] = this.haksa_com175;
            days[175] = this.haksa_com176;
            days[176] = this.haksa_com177;
            days[177] = this.haksa_com178;
            days[178] = this.haksa_com179;
            days[179] = this.haksa_com180;

            days[180] = this.haksa_com181;
            days[181] = this.haksa_com182;
            days[182] = this.haksa_com183;
            days[183] = this.haksa_com184;
            days[184] = this.haksa_com185;
            days[185] = this.haksa_com186;
            days[186] = this.haksa_com187;
            days[187] = this.haksa_com188;
            days[188] = this.haksa_com189;
            days[189] = this.haksa_com190;

            days[190] = this.haksa_com191;
            days[191] = this.haksa_com192;
            days[192] = this.haksa_com193;
            days[193] = this.haksa_com194;
            days[194] = this.haksa_com195;
            days[195] = this.haksa_com196;
            days[196] = this.haksa_com197;
            days[197] = this.haksa_com198;
            days[198] = this.haksa_com199;
            days[199] = this.haksa_com200;

            days[200] = this.haksa_com201;
            days[201] = this.haksa_com202;
            days[202] = this.haksa_com203;
            days[203] = this.haksa_com204;
            days[204] = this.haksa_com205;
            days[205] = this.haksa_com206;
            days[206] = this.haksa_com207;
            days[207] = this.haksa_com208;
            days[208] = this.haksa_com209;
            days[209] = this.haksa_com210;

            days[210] = this.haksa_com211;
            days[211] = this.haksa_com212;
            days[212] = this.haksa_com213;
            days[213] = this.haksa_com214;
            days[214] = this.haksa_com215;
            days[215] = this.haksa_com216;
            days[216] = this.haksa_com217;
            days[217] = this.haksa_com218;
            days[218] = this.haksa_com219;
            days[219] = this.haksa_com220;

            days[220] = this.haksa_com221;
            days[221] = this.haksa_com222;
            days[222] = this.haksa_com223;
            days[223] = this.haksa_com224;
            days[224] = this.haksa_com225;
            days[225] = this.haksa_com226;
            days[226] = this.haksa_com227;
            days[227] = this.haksa_com228;
            days[228] = this.haksa_com229;
            days[229] = this.haksa_com230;

            days[230] = this.haksa_com231;
            days[231] = this.haksa_com232;
            days[232] = this.haksa_com233;
            days[233] = this.haksa_com234;
            days[234] = this.haksa_com235;
            days[235] = this.haksa_com236;
            days[236] = this.haksa_com237;
            days[237] = this.haksa_com238;
            days[238] = this.haksa_com239;
            days[239] = this.haksa_com240;

            days[240] = this.haksa_com241;
            days[241] = this.haksa_com242;
            days[242] = this.haksa_com243;
            days[243] = this.haksa_com244;
            days[244] = this.haksa_com245;
            days[245] = this.haksa_com246;
            days[246] = this.haksa_com247;
            days[247] = this.haksa_com248;
            days[248] = this.haksa_com249;
            days[249] = this.haksa_com250;

            days[250] = this.haksa_com251;
            days[251] = this.haksa_com252;
            days[252] = this.haksa_com253;
            days[253] = this.haksa_com254;
            days[254] = this.haksa_com255;
            days[255] = this.haksa_com256;
            days[256] = this.haksa_com257;
            days[257] = this.haksa_com258;
            days[258] = this.haksa_com259;
            days[259] = this.haksa_com260;

            days[260] = this.haksa_com261;
            days[261] = this.haksa_com262;
            days[262] = this.haksa_com263;
            days[263] = this.haksa_com264;
            days[264] = this.haksa_com265;
            days[265] = this.haksa_com266;
            days[266] = this.haksa_com267;
            days[267] = this.haksa_com268;
            days[268] = this.haksa_com269;
            days[269] = this.haksa_com270;

            days[270] = this.haksa_com271;
            days[271] = this.haksa_com272;
            days[272] = this.haksa_com273;
            days[273] = this.haksa_com274;
            days[274] = this.haksa_com275;
            days[275] = this.haksa_com276;
            days[276] = this.haksa_com277;
            days[277] = this.haksa_com278;
            days[278] = this.haksa_com279;
            days[279] = this.haksa_com280;

            days[280] = this.haksa_com281;
            days[281] = this.haksa_com282;
            days[282] = this.haksa_com283;
            days[283] = this.haksa_com284;
            days[284] = this.haksa_com285;
            days[285] = this.haksa_com286;
            days[286] = this.haksa_com287;
            days[287] = this.haksa_com288;
            days[288] = this.haksa_com289;
            days[289] = this.haksa_com290;

            days[290] = this.haksa_com291;
            days[291] = this.haksa_com292;
            days[292] = this.haksa_com293;
            days[293] = this.haksa_com294;
            days[294] = this.haksa_com295;
            days[295] = this.haksa_com296;
            days[296] = this.haksa_com297;
            days[297] = this.haksa_com298;
            days[298] = this.haksa_com299;
            days[299] = this.haksa_com300;

            days[300] = this.haksa_com301;
            days[301] = this.haksa_com302;
            days[302] = this.haksa_com303;
            days[303] = this.haksa_com304;
            days[304] = this.haksa_com305;
            days[305] = this.haksa_com306;
            days[306] = this.haksa_com307;
            days[307] = this.haksa_com308;
            days[308] = this.haksa_com309;
            days[309] = this.haksa_com310;

            days[310] = this.haksa_com311;
            days[311] = this.haksa_com312;
            days[312] = this.haksa_com313;
            days[313] = this.haksa_com314;
            days[314] = this.haksa_com315;
            days[315] = this.haksa_com316;
            days[316] = this.haksa_com317;
            days[317] = this.haksa_com318;
            days[318] = this.haksa_com319;
            days[319] = this.haksa_com320;

            days[320] = this.haksa_com321;
            days[321] = this.haksa_com322;
            days[322] = this.haksa_com323;
            days[323] = this.haksa_com324;
            days[324] = this.haksa_com325;
            days[325] = this.haksa_com326;
            days[326] = this.haksa_com327;
            days[327] = this.haksa_com328;
            days[328] = this.haksa_com329;
            days[329] = this.haksa_com330;

            days[330] = this.haksa_com331;
            days[331] = this.haksa_com332;
            days[332] = this.haksa_com333;
            days[333] = this.haksa_com334;
            days[334] = this.haksa_com335;
            days[335] = this.haksa_com336;
            days[336] = this.haksa_com337;
            days[337] = this.haksa_com338;
            days[338] = this.haksa_com339;
            days[339] = this.haksa_com340;

            days[340] = this.haksa_com341;
            days[341] = this.haksa_com342;
            days[342] = this.haksa_com343;
            days[343] = this.haksa_com344;
            days[344] = this.haksa_com345;
            days[345] = this.haksa_com346;
            days[346] = this.haksa_com347;
            days[347] = this.haksa_com348;
            days[348] = this.haksa_com349;
            days[349] = this.haksa_com350;

            days[350] = this.haksa_com351;
            days[351] = this.haksa_com352;
            days[352] = this.haksa_com353;
            days[353] = this.haksa_com354;
            days[354] = this.haksa_com355;
            days[355] = this.haksa_com356;
            days[356] = this.haksa_com357;
            days[357] = this.haksa_com358;
            days[358] = this.haksa_com359;
            days[359] = this.haksa_com360;

            days[360] = this.haksa_com361;
            days[361] = this.haksa_com362;
            days[362] = this.haksa_com363;
            days[363] = this.haksa_com364;
            days[364] = this.haksa_com365;
            days[365] = this.haksa_com366;
            days[366] = this.haksa_com367;
            days[367] = this.haksa_com368;
            days[368] = this.haksa_com369;
            days[369] = this.haksa_com370;

            days[370] = this.haksa_com371;
            days[371] = this.haksa_com372;
            days[372] = this.haksa_com373;
            days[373] = this.haksa_com374;
            days[374] = this.haksa_com375;
            days[375] = this.haksa_com376;
            days[376] = this.haksa_com377;
            days[377] = this.haksa_com378;
            days[378] = this.haksa_com379;
            days[379] = this.haksa_com380;

            days[380] = this.haksa_com381;
            days[381] = this.haksa_com382;
            days[382] = this.haksa_com383;
            days[383] = this.haksa_com384;
            days[384] = this.haksa_com385;
            days[385] = this.haksa_com386;
            days[386] = this.haksa_com387;
            days[387] = this.haksa_com388;
            days[388] = this.haksa_com389;
            days[389] = this.haksa_com390;

            days[390] = this.haksa_com391;
            days[391] = this.haksa_com392;
            days[392] = this.haksa_com393;
            days[393] = this.haksa_com394;
            days[394] = this.haksa_com395;
            days[395] = this.haksa_com396;
            days[396] = this.haksa_com397;
            days[397] = this.haksa_com398;
            days[398] = this.haksa_com399;
            days[399] = this.haksa_com400;

            days[400] = this.haksa_com401;
            days[401] = this.haksa_com402;
            days[402] = this.haksa_com403;
            days[403] = this.haksa_com404;
            days[404] = this.haksa_com405;
            days[405] = this.haksa_com406;
            days[406] = this.haksa_com407;
            days[407] = this.haksa_com408;
            days[408] = this.haksa_com409;
            days[409] = this.haksa_com410;

            days[410] = this.haksa_com411;
            days[411] = this.haksa_com412;
            days[412] = this.haksa_com413;
            days[413] = this.haksa_com414;
            days[414] = this.haksa_com415;
            days[415] = this.haksa_com416;
            days[416] = this.haksa_com417;
            days[417] = this.haksa_com418;
            days[418] = this.haksa_com419;
            days[419] = this.haksa_com420;
        }
        
        private void load_ilsu_nayoung()
        {
            // i counts the rows read so far. Each row goes into days[i], so the first row fills
            // days[0], the second fills days[1], and so on.
            int i = 0;

            // This method opens and closes its own connection, unlike the overloads further down
            // that take one from the caller. days must already be filled by
            // set_haksa_array_origin, or days[i] is null and the first property set throws.
            OleDbConnection Connsmmd = new OleDbConnection(ConStr);
            Connsmmd.Open();

            // The query has no ORDER BY, so the reader's row order alone decides which control
            // gets which row. If there are more rows than days has slots, days[i] goes out of
            // range and throws.
            OleDbCommand cmmd = new OleDbCommand("Select bcolor, toolnaeyoung, amd From sm_md_haksa", Connsmmd);
            OleDbDataReader readmmd = cmmd.ExecuteReader();
            while (readmmd.Read())
            {
                // The bcolor text must parse as a byte from 0 to 255. A value outside that range,
                // or text that is not a number, makes byte.Parse throw, and that stops the whole
                // load at the current row.
                days[i].Ilsu = (byte)byte.Parse(readmmd[0].ToString());
                days[i].Naeyoung = readmmd[1].ToString();
                // amd is stored as text through ToString, so the control receives the column's
                // string form and not a typed value.
                days[i].Month_day = readmmd[2].ToString();
                i++;
            }

            // The reader is closed before the connection. Both stay open if any of the calls above
            // throw.
            readmmd.Close();
            Connsmmd.Close();
        }

        private void load_pusungsungsisu()
        {
            // Each array holds six labels, one per column index 0 through 5, which matches the bi
            // loops in set_cansisu_punsung. cansisu1 and cansisu2 show the differences for rows 0
            // and 1. cansisu shows the sum of the two rows for each column.
            cansisu1 = new Label[] { label_sc11, label_sc12, label_sc13, label_sc14, label_sc15, label_sc16 };
            cansisu2 = new Label[] { label_sc21, label_sc22, label_sc23, label_sc24, label_sc25, label_sc26 };
            cansisu = new Label[] { label_sc31, label_sc32, label_sc33, label_sc34, label_sc35, label_sc36 };
            // cansisu_hak[ai][bi] lets the nested loops reach label_sc1x when ai is 0 and
            // label_sc2x when ai is 1. It references the same two arrays, so cansisu_hak[0] and
            // cansisu1 are the same array.
            cansisu_hak = new Label[][] { cansisu1, cansisu2 };

            // This assigns sisuCanForm, which both set_cansisu_punsung overloads read. It also
            // fills punsung_sisu through get_punsung_sisu_hak(true). The loops there index
            // punsung_sisu as [0..1][0..5], so this call must run before either overload.
            sisuCanForm = new sisucan_form.Form1(1);
            punsung_sisu = sisuCanForm.get_punsung_sisu_hak(true);
        }

        /// <summary>
        /// This overload takes gabsisu from the can_sisu_hak member of sisuCanForm and does not
        /// pass a connection. The overload below calls get_can_sisu_hak with the caller's
        /// connection. Apart from that, the two methods compute the same thing.
        /// </summary>
        private void set_cansisu_punsung()
        {
            int[][] gabsisu = sisuCanForm.can_sisu_hak;
            // cansu and cansu2 collect the per-row differences. The second loop adds them column
            // by column.
            int[] cansu = new int[6];   int[] cansu2 = new int[6]; 
            // cansu_d holds references to cansu and cansu2, not copies. A write to cansu_d[ai][bi]
            // in the nested loop therefore fills cansu when ai is 0 and cansu2 when ai is 1.
            int[][] cansu_d = new int[][] { cansu, cansu2 };
            for (int ai = 0; ai < 2; ai++)
            {
                for (int bi = 0; bi < 6; bi++)
                {
                    // A positive result means gabsisu is larger than punsung_sisu. For example,
                    // gabsisu[0][2] = 34 and punsung_sisu[0][2] = 32 give +2, and label_sc13 turns
                    // blue.
                    int cansu_z = gabsisu[ai][bi] - punsung_sisu[ai][bi];
                    // The tooltip shows both operands of the subtraction, so the user can see
                    // where the label's number comes from.
                    string ts_s = "확보된시수(" + gabsisu[ai][bi].ToString() + ") - 계획시수(" + punsung_sisu[ai][bi].ToString() + ")";
                    set_sisunum_color(cansu_z, cansisu_hak[ai][bi], gabsisu[ai][bi], ts_s);
                    cansu_d[ai][bi] = cansu_z;
                }
            }

            for (int bi = 0; bi < 6; bi++)
            {
                // The column total is the sum of the two row differences. Using the example below,
                // row 0 gives 34 − 32 = +2 and row 1 gives 33 − 35 = −2, so cansu_z2 is 0.
                int cansu_z2 = cansu[bi] + cansu2[bi];
                int gabsisu_2 = gabsisu[0][bi] + gabsisu[1][bi];
                // This rebuilds the planned total without reading punsung_sisu again, because (g0
                // + g1) − ((g0 − p0) + (g1 − p1)) equals p0 + p1. With the numbers above, 67 − 0
                // gives 67, which is 32 + 35. The tooltip shows these two totals.
                int punsung_sisu2 = gabsisu_2 - cansu_z2;
                string ti_s = "확보된시수(" + gabsisu_2.ToString() + ") - 계획시수(" + punsung_sisu2.ToString() + ")";
                // The combined value goes to the third label row, cansisu, not through
                // cansisu_hak.
                set_sisunum_color(cansu_z2, cansisu[bi], gabsisu_2, ti_s);
            }
        }

        /// <summary>
        /// Callers that already hold an open connection use this overload, such as each branch of
        /// haksa_com2_dayclick. The connection is passed to get_can_sisu_hak, so gabsisu is fetched
        /// at this point and does not come from the stored can_sisu_hak member. The caller keeps
        /// ownership of the connection and closes it.
        /// </summary>
        private void set_cansisu_punsung(OleDbConnection Connsmmd)
        {
            int[][] gabsisu = sisuCanForm.get_can_sisu_hak(Connsmmd);
            int[] cansu = new int[6]; int[] cansu2 = new int[6];
            int[][] cansu_d = new int[][] { cansu, cansu2 };
            for (int ai = 0; ai < 2; ai++)
            {
                for (int bi = 0; bi < 6; bi++)
                {
                    // The difference, colouring and tooltip work the same way as in the overload
                    // without a parameter.
                    int cansu_z = gabsisu[ai][bi] - punsung_sisu[ai][bi];
                    string ts_s = "확보된시수(" + gabsisu[ai][bi].ToString() + ") - 계획시수(" + punsung_sisu[ai][bi].ToString() + ")";
                    set_sisunum_color(cansu_z, cansisu_hak[ai][bi], gabsisu[ai][bi], ts_s);
                    cansu_d[ai][bi] = cansu_z;
                }
            }

            for (int bi = 0; bi < 6; bi++)
            {
                // The column totals use the same row sum and the same planned-total reconstruction
                // as that overload.
                int cansu_z2 = cansu[bi] + cansu2[bi];
                int gabsisu_2 = gabsisu[0][bi] + gabsisu[1][bi];
                int punsung_sisu2 = gabsisu_2 - cansu_z2;
                string ti_s = "확보된시수(" + gabsisu_2.ToString() + ") - 계획시수(" + punsung_sisu2.ToString() + ")";
                set_sisunum_color(cansu_z2, cansisu[bi], gabsisu_2, ti_s);
            }
        }

        /// <summary>
        /// The sign of aa selects the colour and text. For example, 3 becomes blue "+3", 0 becomes
        /// green " 0", and -4 becomes red "-4". The tooltip is set in all three cases.
        /// </summary>
        private void set_sisunum_color(int aa, Label bb, int sisu, string tmal)
        {
            if (aa > 0)
            {
                bb.ForeColor = System.Drawing.Color.Blue;
                // The explicit plus sign marks a positive value. Negative values already get their
                // minus sign from ToString.
                bb.Text = "+" + aa.ToString();
            }
            else if (aa == 0)
            {
                bb.ForeColor = System.Drawing.Color.Green;
                // Zero gets a leading space, so its text has the same length as a one-digit "+n"
                // or "-n".
                bb.Text = " " + aa.ToString();
            }
            else
            {
                bb.ForeColor = System.Drawing.Color.Red;
                bb.Text = aa.ToString();
            }

            // SetToolTip replaces any tooltip text the label already has, so repeated refreshes do
            // not stack text.
            toolTip1.SetToolTip(bb, tmal);
        }

        /// <summary>
        /// cmm selects the sequence of update calls, and they all share the one connection opened
        /// here. ism is used only by the "sc" and "wc" branches, mdm only by the branches that
        /// start with "sc" or "wc" and do not end in "_set", and mdn only by "7d" and "7d_dr". In
        /// each branch that calls set_cansisu_punsung, the call comes after all of that branch's
        /// connection-based updates, so the labels are recomputed from the updated state.
        /// </summary>
        private void haksa_com2_dayclick(string cmm, byte  ism, string mdm, int mdn)
        {
            // Only these branches set backupyn: "0", "1", "8", "9", "7", "4", "10", "sc_set" and
            // "wc_set". No other branch leads to backup_db.
            bool backupyn = false;
            OleDbConnection Connsmmd = new OleDbConnection(ConStr);
            // The connection is opened even for "11" and for an unknown code, which do no database
            // work. It is closed after the switch.
            Connsmmd.Open();
            switch (cmm)
            {
                case "0":
                    setpillsu(Connsmmd);
                    load_huupil(Connsmmd); load_gonghuil(Connsmmd); set_yuil_ilsu(Connsmmd);
                    set_hanghak1(Connsmmd); set_hanghak2(Connsmmd); set_weekilsu(Connsmmd);
                    // Branch "0" runs the widest refresh: setpillsu, load_huupil, load_gonghuil,
                    // set_yuil_ilsu, set_hanghak1, set_hanghak2, set_weekilsu and
                    // set_dangibanghak. It also sets both hu_changed and bang_changed.
                    set_dangibanghak(Connsmmd);  hu_changed = true; bang_changed = true;
                    set_cansisu_punsung(Connsmmd);
                    backupyn = true;
                    break;
                case "1":
                    set_yuil_ilsu(Connsmmd);
                    setpillsu(Connsmmd);
                    set_bombangset(Connsmmd);
                    set_end_banghak(Connsmmd);
                    bang_changed = true;
                    set_cansisu_punsung(Connsmmd);
                    backupyn = true;
                    break;
                // "7d" passes mdn to set_bombanghae and recomputes the labels, like the full
                // branches, but it leaves backupyn false.
                case "7d":
                    setpillsu(Connsmmd);
                    set_yuil_ilsu(Connsmmd); 
                    set_hanghak2(Connsmmd);
                    set_bombanghae(mdn, Connsmmd);
                    set_end_banghak(Connsmmd);
                    bang_changed = true;
                    set_cansisu_punsung(Connsmmd);
                    break;
                // The "_dr" codes each run only their one set_* call. They skip setpillsu,
                // set_yuil_ilsu, the label recomputation and the backup.
                case "7d_dr":
                    set_bombanghae(mdn, Connsmmd);
                    break;
                case "8":
                case "9":
                    set_yuil_ilsu(Connsmmd);
                    setpillsu(Connsmmd);
                    set_bombangset(Connsmmd);
                    set_end_banghak(Connsmmd);
                    bang_changed = true;
                    set_cansisu_punsung(Connsmmd);
                    backupyn = true;
                    break;
                case "7":
                    set_yuil_ilsu(Connsmmd);
                    setpillsu(Connsmmd);
                    set_bombangset(Connsmmd);
                    set_end_banghak(Connsmmd);
                    bang_changed = true;
                    set_cansisu_punsung(Connsmmd);
                    backupyn = true;
                    // "7" runs the same steps as "1", "8" and "9", then calls
                    // set_deaan_label_winterbanghak, which takes no connection.
                    set_deaan_label_winterbanghak();
                    break;
                case "2":
                case "3":
                    set_yuil_ilsu(Connsmmd);
                    setpillsu(Connsmmd);
                    set_hanghak1(Connsmmd);
                    bang_changed = true;
                    set_cansisu_punsung(Connsmmd);
                    break;
                case "5":
                case "6":
                    set_yuil_ilsu(Connsmmd);
                    setpillsu(Connsmmd);
                    set_hanghak2(Connsmmd);
                    bang_changed = true;
                    set_cansisu_punsung(Connsmmd);
                    break;
                case "4":
                    set_yuil_ilsu(Connsmmd);
                    setpillsu(Connsmmd);
                    set_weekilsu(Connsmmd);
                    // "4" is the only branch that sets two_reok, and it sets neither hu_changed
                    // nor bang_changed.
                    two_reok = true;
                    set_cansisu_punsung(Connsmmd);
                    backupyn = true;
                    break;
                case "10":
                    set_yuil_ilsu(Connsmmd);
                    load_huupil(Connsmmd); load_gonghuil(Connsmmd);
                    set_dangibanghak(Connsmmd);
                    hu_changed = true;
                    set_cansisu_punsung(Connsmmd);
                    backupyn = true;
                    break;
                case "2a":
                case "3b":
                case "5a":
                case "6b":
                    // These four codes only rerun setpillsu and set bang_changed. They leave the
                    // difference labels as they are.
                    setpillsu(Connsmmd);
                    bang_changed = true;
                    break;
                case "sc":
                    // The "sc" and "wc" branches pass mdm to set_sobanggigan or set_wobanggigan
                    // first, then pass ism to set_banghak_pilsu, which takes no connection. After
                    // that they run set_yuil_ilsu and set_hanghak1 or set_hanghak2 on the shared
                    // connection.
                    set_sobanggigan(mdm, Connsmmd);
                    set_banghak_pilsu(ism);
                    set_yuil_ilsu(Connsmmd);
                    set_hanghak1(Connsmmd);
                    set_cansisu_punsung(Connsmmd);
                    bang_changed = true;
                    break;
                case "sc_dr":
                    set_sobanggigan(mdm, Connsmmd);
                    break;
                case "wc":
                    set_wobanggigan(mdm, Connsmmd);
                    set_banghak_pilsu(ism);
                    set_yuil_ilsu(Connsmmd);
                    set_hanghak2(Connsmmd);
                    set_cansisu_punsung(Connsmmd);
                    bang_changed = true;
                    break;
                case "wc_dr":
                    set_wobanggigan(mdm, Connsmmd);
                    break;
                case "sc_set":
                    // The "_set" codes replace the mdm-based update with set_scbanggigan or
                    // set_wcbanggigan. Unlike "sc" and "wc", they also run setpillsu and request a
                    // backup.
                    set_scbanggigan(Connsmmd);
                    setpillsu(Connsmmd);
                    set_yuil_ilsu(Connsmmd);
                    set_hanghak1(Connsmmd);
                    bang_changed = true;
                    set_cansisu_punsung(Connsmmd);
                    backupyn = true;
                    break;
                case "wc_set":
                    set_wcbanggigan(Connsmmd);
                    setpillsu(Connsmmd);
                    set_yuil_ilsu(Connsmmd);
                    set_hanghak2(Connsmmd);
                    bang_changed = true;
                    set_cansisu_punsung(Connsmmd);
                    backupyn = true;
                    break;
                // "11" is accepted and does nothing. Any code that is not listed falls to default
                // and shows a bare "!" message box.
                case "11":
                    break;
                default:
                    MessageBox.Show("!");
                    break;
            }
            Connsmmd.Close();
            // backup_db runs only after this method has closed its connection. If any call above
            // throws, neither the close nor the backup happens.
            if (backupyn) { backup_db(); }
        }

        /// <summary>
        /// This overload is for callers without an open connection. It opens its own connection
        /// from ConStr and closes it afterwards.
        /// </summary>
        private void set_yuil_ilsu()
        {
            OleDbConnection Connsmmd = new OleDbConnection(ConStr);
            Connsmmd.Open();
            set_yuil_ilsu(Connsmmd);
            Connsmmd.Close();
        }

        private void set_yuil_ilsu(OleDbConnection Conn)
        {
            // Only ayear equal to the string "0" selects set_yuil_ilsu1. Every other value,
            // including null, goes to set_yuil_ilsu2. The chosen method gets the caller's
            // connection and does not open one of its own.
            if (ayear == "0")
            {
                set_yuil_ilsu1(Conn);
            }
            else
            {
                set_yuil_ilsu2(Conn);
            }
        }

    }

}
