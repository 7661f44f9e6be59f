using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        private void p_gsisup(string dbfile, string syear, string joung, bool hakjasisu_a, bool hakjasisu_b, List<int>[][] hakja_sisu, string[] hakja_subjnamea, string[] hakja_subjnameb, string[] hakja_subjfullnamea, string[] hakja_subjfullnameb, System.Data.OleDb.OleDbConnection Conng)
        {
            // ayear is the grade used to choose sections and keys. "0" means all grades and is
            // stored as "all". An empty syear falls back to the login grade in usd.ini.
            string ayear = syear;
            if (syear == "0")
            {
                ayear = "all";
            }

            if (ayear == "")
            {
                ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
                syear = ayear;
                if (ayear == "0")
                {
                    ayear = "all";
                }
            }
            // int.Parse throws if the ayear value in inis.ini is missing or not numeric. jayear
            // and hayear are the years before and after it, used for the "レy0" and "レy2" keys.
            var ayeari = int.Parse(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear"));
            var jayear = ayeari - 1;
            var hayear = ayeari + 1;
            var gomm = "";
            // Only the first gmemo row with gg '0' is used. If there is none, the note stays
            // empty.
            using (var gomm2 = new System.Data.OleDb.OleDbCommand("Select gmm From gmemo where gg = '0' ", Conng))
            using (var zgo2 = gomm2.ExecuteReader())
            {
                if (zgo2.HasRows)
                {
                    zgo2.Read();
                    // CRLF is turned into a single CR before the note goes into the document text.
                    gomm = zgo2[0].ToString().Replace("\r\n", "\r");
                }
            }

            // y1 holds template keys and cw1 holds the value for the same index. The two lists
            // must always grow together, because the replace loop pairs them by position.
            var y1 = new List<string>();
            var cw1 = new List<string>();
            y1.Add("レy1");
            cw1.Add("" + ayeari);
            y1.Add("レy0");
            cw1.Add("" + jayear);
            y1.Add("レy2");
            cw1.Add("" + hayear);
            y1.Add("20○○학년도");
            cw1.Add("" + ayeari + "학년도");
            y1.Add("○○초등학교");
            cw1.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2") + "초등학교");
            y1.Add("○학년");
            cw1.Add(ayear + "학년");
            y1.Add("▣고려사항");
            cw1.Add(gomm);
            var j1 = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            var a13 = new string[] { "レa11", "レd11", "レk11", "レl11", "レm11", "レn11", "レo11", "レp11" };
            var a14 = new string[] { "レa12", "レd12", "レk12", "レl12", "レm12", "レn12", "レo12", "レp12" };
            var a15 = new string[] { "レa13", "レd13", "レk13", "レl13", "レm13", "レn13", "レo13", "レp13" };
            var a16 = new string[] { "レa14", "レd14", "レk14", "レl14", "レm14", "レn14", "レo14", "レp14" };
            var a17 = new string[] { "レa15", "レd15", "レk15", "レl15", "レm15", "レn15", "レo15" };
            var a18 = new string[] { "レa16", "レd16", "レk16", "レl16", "レm16", "レn16", "レo16" };
            var a19 = new string[] { "レa17", "レd17", "レk17", "レl17", "レm17", "レn17", "レo17" };
            var a20 = new string[] { "レa18", "レd18", "レk18", "レl18", "レm18", "レn18", "レo18" };
            var cx = new string[] { "レa1g1", "レd1g1", "レk1g1", "レl1g1", "レm1g1", "レn1g1", "レo1g1" };
            var cy = new string[] { "レa1g2", "レd1g2", "レk1g2", "レl1g2", "レm1g2", "レn1g2", "レo1g2" };
            var a21 = new string[] { "レa19", "レd19", "レk19", "レl19", "レm19", "レn19", "レo19", "レp19" };
            var eh = new string[] { "レv11", "レv12", "レv13", "レv14", "レv15", "レv16", "レv1g1", "レv1g2" };


            var a22 = new string[] { "レa21", "レd21", "レk21", "レl21", "レm21", "レn21", "レo21", "レp21" };
            var a23 = new string[] { "レa22", "レd22", "レk22", "レl22", "レm22", "レn22", "レo22", "レp22" };
            var a24 = new string[] { "レa23", "レd23", "レk23", "レl23", "レm23", "レn23", "レo23", "レp23" };
            var a25 = new string[] { "レa24", "レd24", "レk24", "レl24", "レm24", "レn24", "レo24", "レp24" };
            var a26 = new string[] { "レa25", "レd25", "レk25", "レl25", "レm25", "レn25", "レo25" };
            var a27 = new string[] { "レa26", "レd26", "レk26", "レl26", "レm26", "レn26", "レo26" };
            var a28 = new string[] { "レa27", "レd27", "レk27", "レl27", "レm27", "レn27", "レo27" };
            var a29 = new string[] { "レa28", "レd28", "レk28", "レl28", "レm28", "レn28", "レo28" };
            var dx = new string[] { "レa2g1", "レd2g1", "レk2g1", "レl2g1", "レm2g1", "レn2g1", "レo2g1" };
            var dy = new string[] { "レa2g2", "レd2g2", "レk2g2", "レl2g2", "レm2g2", "レn2g2", "レo2g2" };
            var a30 = new string[] { "レa29", "レd29", "レk29", "レl29", "レm29", "レn29", "レo29", "レp29" };
            var kk = new string[] { "レv21", "レv22", "レv23", "レv24", "レv25", "レv26", "レv2g1", "レv2g2" };

            var a31 = new string[] { "レa31", "レb31", "レc31", "レd31", "レe31", "レg31", "レh31", "レi31", "レj31", "レn31", "レo31", "レp31" };
            var a32 = new string[] { "レa32", "レb32", "レc32", "レd32", "レe32", "レg32", "レh32", "レi32", "レj32", "レn32", "レo32", "レp32" };
            var a33 = new string[] { "レa33", "レb33", "レc33", "レd33", "レe33", "レg33", "レh33", "レi33", "レj33", "レn33", "レo33", "レp33" };
            var a34 = new string[] { "レa34", "レb34", "レc34", "レd34", "レe34", "レg34", "レh34", "レi34", "レj34", "レn34", "レo34", "レp34" };
            var a35 = new string[] { "レa35", "レb35", "レd35", "レe35", "レg35", "レh35", "レj35", "レn35", "レo35" };
            var a36 = new string[] { "レa36", "レb36", "レd36", "レe36", "レg36", "レh36", "レj36", "レn36", "レo36" };
            var a37 = new string[] { "レa37", "レb37", "レd37", "レe37", "レg37", "レh37", "レj37", "レn37", "レo37" };
            var a38 = new string[] { "レa38", "レb38", "レd38", "レe38", "レg38", "レh38", "レj38", "レn38", "レo38" };
            var ir = new string[] { "レa3g1", "レb3g1", "レc3g1", "レd3g1", "レe3g1", "レg3g1", "レh3g1", "レi3g1", "レj3g1", "レn3g1", "レo3g1" };
            var is_ = new string[] { "レa3g2", "レb3g2", "レc3g2", "レd3g2", "レe3g2", "レg3g2", "レh3g2", "レi3g2", "レj3g2", "レn3g2", "レo3g2" };
            var a39 = new string[] { "レa39", "レb39", "レc39", "レd39", "レe39", "レg39", "レh39", "レi39", "レj39", "レn39", "レo39", "レp39" };
            var mz = new string[] { "レv31", "レv32", "レv33", "レv34", "レv35", "レv36", "レv3g1", "レv3g2" };

            var a40 = new string[] { "レa41", "レb41", "レc41", "レd41", "レe41", "レg41", "レh41", "レi41", "レj41", "レn41", "レo41", "レp41" };
            var a41 = new string[] { "レa42", "レb42", "レc42", "レd42", "レe42", "レg42", "レh42", "レi42", "レj42", "レn42", "レo42", "レp42" };
            var a42 = new string[] { "レa43", "レb43", "レc43", "レd43", "レe43", "レg43", "レh43", "レi43", "レj43", "レn43", "レo43", "レp43" };
            var a43 = new string[] { "レa44", "レb44", "レc44", "レd44", "レe44", "レg44", "レh44", "レi44", "レj44", "レn44", "レo44", "レp44" };
            var a44 = new string[] { "レa45", "レb45", "レd45", "レe45", "レg45", "レh45", "レj45", "レn45", "レo45" };
            var a45 = new string[] { "レa46", "レb46", "レd46", "レe46", "レg46", "レh46", "レj46", "レn46", "レo46" };
            var a46 = new string[] { "レa47", "レb47", "レd47", "レe47", "レg47", "レh47", "レj47", "レn47", "レo47" };
            var a47 = new string[] { "レa48", "レb48", "レd48", "レe48", "レg48", "レh48", "レj48", "レn48", "レo48" };
            var a48 = new string[] { "レa4g1", "レb4g1", "レc4g1", "レd4g1", "レe4g1", "レg4g1", "レh4g1", "レi4g1", "レj4g1", "レn4g1", "レo4g1" };
            var a49 = new string[] { "レa4g2", "レb4g2", "レc4g2", "レd4g2", "レe4g2", "レg4g2", "レh4g2", "レi4g2", "レj4g2", "レn4g2", "レo4g2" };
            var aa1 = new string[] { "レa49", "レb49", "レc49", "レd49", "レe49", "レg49", "レh49", "レi49", "レj49", "レn49", "レo49", "レp49" };
            var ab1 = new string[] { "レv41", "レv42", "レv43", "レv44", "レv45", "レv46", "レv4g1", "レv4g2" };

            var a50 = new string[] { "レa51", "レb51", "レc51", "レd51", "レe51", "レf51", "レg51", "レh51", "レi51", "レj51", "レn51", "レo51", "レp51" };
            var a51 = new string[] { "レa52", "レb52", "レc52", "レd52", "レe52", "レf52", "レg52", "レh52", "レi52", "レj52", "レn52", "レo52", "レp52" };
            var a52 = new string[] { "レa53", "レb53", "レc53", "レd53", "レe53", "レf53", "レg53", "レh53", "レi53", "レj53", "レn53", "レo53", "レp53" };
            var a53 = new string[] { "レa54", "レb54", "レc54", "レd54", "レe54", "レf54", "レg54", "レh54", "レi54", "レj54", "レn54", "レo54", "レp54" };
            var a54 = new string[] { "レa55", "レb55", "レd55", "レe55", "レg55", "レh55", "レj55", "レn55", "レo55" };
            var a55 = new string[] { "レa56", "レb56", "レd56", "レe56", "レg56", "レh56", "レj56", "レn56", "レo56" };
            var a56 = new string[] { "レa57", "レb57", "レd57", "レe57", "レg57", "レh57", "レj57", "レn57", "レo57" };
            var a57 = new string[] { "レa58", "レb58", "レd58", "レe58", "レg58", "レh58", "レj58", "レn58", "レo58" };
            var a58 = new string[] { "レa5g1", "レb5g1", "レc5g1", "レd5g1", "レe5g1", "レf5g1", "レg5g1", "レh5g1", "レi5g1", "レj5g1", "レn5g1", "レo5g1" };
            var a59 = new string[] { "レa5g2", "レb5g2", "レc5g2", "レd5g2", "レe5g2", "レf5g2", "レg5g2", "レh5g2", "レi5g2", "レj5g2", "レn5g2", "レo5g2" };
            var c71 = new string[] { "レa59", "レb59", "レc59", "レd59", "レe59", "レf59", "レg59", "レh59", "レi59", "レj59", "レn59", "レo59", "レp59" };
            var ef = new string[] { "レv51", "レv52", "レv53", "レv54", "レv55", "レv56", "レv5g1", "レv5g2" };

            var a60 = new string[] { "レa61", "レb61", "レc61", "レd61", "レe61", "レf61", "レg61", "レh61", "レi61", "レj61", "レn61", "レo61", "レp61" };
            var a61 = new string[] { "レa62", "レb62", "レc62", "レd62", "レe62", "レf62", "レg62", "レh62", "レi62", "レj62", "レn62", "レo62", "レp62" };
            var a62 = new string[] { "レa63", "レb63", "レc63", "レd63", "レe63", "レf63", "レg63", "レh63", "レi63", "レj63", "レn63", "レo63", "レp63" };
            var a63 = new string[] { "レa64", "レb64", "レc64", "レd64", "レe64", "レf64", "レg64", "レh64", "レi64", "レj64", "レn64", "レo64", "レp64" };
            var a64 = new string[] { "レa65", "レb65", "レd65", "レe65", "レg65", "レh65", "レj65", "レn65", "レo65" };
            var a65 = new string[] { "レa66", "レb66", "レd66", "レe66", "レg66", "レh66", "レj66", "レn66", "レo66" };
            var a66 = new string[] { "レa67", "レb67", "レd67", "レe67", "レg67", "レh67", "レj67", "レn67", "レo67" };
            var a67 = new string[] { "レa68", "レb68", "レd68", "レe68", "レg68", "レh68", "レj68", "レn68", "レo68" };
            var a68 = new string[] { "レa6g1", "レb6g1", "レc6g1", "レd6g1", "レe6g1", "レf6g1", "レg6g1", "レh6g1", "レi6g1", "レj6g1", "レn6g1", "レo6g1" };
            var a69 = new string[] { "レa6g2", "レb6g2", "レc6g2", "レd6g2", "レe6g2", "レf6g2", "レg6g2", "レh6g2", "レi6g2", "レj6g2", "レn6g2", "レo6g2" };
            var a70 = new string[] { "レa69", "レb69", "レc69", "レd69", "レe69", "レf69", "レg69", "レh69", "レi69", "レj69", "レn69", "レo69", "レp69" };
            var ak = new string[] { "レv61", "レv62", "レv63", "レv64", "レv65", "レv66", "レv6g1", "レv6g2" };

            var a = new string[][] { a13, a14, a15, a16, a17, a18, a19, a20 };
            var b = new string[][] { a22, a23, a24, a25, a26, a27, a28, a29 };
            var c = new string[][] { a31, a32, a33, a34, a35, a36, a37, a38 };
            var d = new string[][] { a40, a41, a42, a43, a44, a45, a46, a47 };
            var e = new string[][] { a50, a51, a52, a53, a54, a55, a56, a57 };
            var f = new string[][] { a60, a61, a62, a63, a64, a65, a66, a67 };
            var abcdef = new string[][][] { a, b, c, d, e, f };


            var gi = new string[][] { cx, dx, ir, a48, a58, a68 };
            var gj = new string[][] { cy, dy, is_, a49, a59, a69 };

            // 학기 

            var p13 = new List<int>(8);
            var p23 = new List<int>(8);
            var p33 = new List<int>(8);
            var p43 = new List<int>(8);
            var p53 = new List<int>(7);
            var p63 = new List<int>(7);
            var p73 = new List<int>(7);
            var p83 = new List<int>(8);
            var p93 = new List<int>(8);
            var p103 = new List<int>(8);
            var p113 = new List<int>(8);
            var p123 = new List<int>(7);
            var p133 = new List<int>(7);
            var p143 = new List<int>(7);
            var p153 = new List<int>(12);
            var p163 = new List<int>(12);
            var p173 = new List<int>(12);
            var p183 = new List<int>(12);
            var p193 = new List<int>(9);
            var p203 = new List<int>(9);
            var p213 = new List<int>(9);
            var p223 = new List<int>(12);
            var p233 = new List<int>(12);
            var p243 = new List<int>(12);
            var p253 = new List<int>(12);
            var p263 = new List<int>(9);
            var p273 = new List<int>(9);
            var p283 = new List<int>(9);
            var p293 = new List<int>(13);
            var p303 = new List<int>(13);
            var p313 = new List<int>(13);
            var p323 = new List<int>(13);
            var p333 = new List<int>(9);
            var p343 = new List<int>(9);
            var p353 = new List<int>(9);
            var p363 = new List<int>(13);
            var p373 = new List<int>(13);
            var p383 = new List<int>(13);
            var p393 = new List<int>(13);
            var p403 = new List<int>(9);
            var p413 = new List<int>(9);
            var p423 = new List<int>(9);

            // bc1[band][slot] has slots 0..3 for the four semesters and slot 4 for the standard
            // hours. Each band's last list is one of p53, p123, p193, p263, p333 and p403.
            var bc13 = new List<int>[] { p13, p23, p33, p43, p53 };
            var bc14 = new List<int>[] { p83, p93, p103, p113, p123 };
            var bc15 = new List<int>[] { p153, p163, p173, p183, p193 };
            var bc16 = new List<int>[] { p223, p233, p243, p253, p263 };
            var bc17 = new List<int>[] { p293, p303, p313, p323, p333 };
            var bc18 = new List<int>[] { p363, p373, p383, p393, p403 };
            var bc1 = new List<int>[][] { bc13, bc14, bc15, bc16, bc17, bc18 };
            // maxlen7[op][yj] gives the gyear stored in table gsisup{op+1} for semester slot yj,
            // and maxhle[yj] gives its ghakgi. Slots 0..3 are year 1 sem 1, year 1 sem 2, year 2
            // sem 1, year 2 sem 2 within a two-grade band. Tables 1 and 2 use the 1/2 band, 3 and
            // 4 use 3/4, and 5 and 6 use 5/6.
            var maxlen = new string[] { "1", "1", "2", "2" };
            var maxlen2 = new string[] { "1", "1", "2", "2" };
            var maxlen3 = new string[] { "3", "3", "4", "4" };
            var maxlen4 = new string[] { "3", "3", "4", "4" };
            var maxlen5 = new string[] { "5", "5", "6", "6" };
            var maxlen6 = new string[] { "5", "5", "6", "6" };
            var maxlen7 = new string[][] { maxlen, maxlen2, maxlen3, maxlen4, maxlen5, maxlen6 };

            var maxhle = new string[] { "1", "2", "1", "2" };
            var heij = new List<int>(96);
            int jin23;
            int jin24;
            var dbhaksais = new string[] { "gsisup1", "gsisup2", "gsisup3", "gsisup4", "gsisup5", "gsisup6" };

            var heii = true;
            // gmemo must have a row with gg '1', otherwise Read returns false and the index
            // throws. A value of "0" turns off activity hours, and their keys get "⋅" instead.
            var gcmm = new System.Data.OleDb.OleDbCommand("Select gc From gmemo Where gg = '1' ", Conng);
            var zgo = gcmm.ExecuteReader();
            zgo.Read();
            var zsum = zgo[0].ToString();
            zgo.Close();
            if (zsum == "0")
            {
                heii = false;
            }

            // dbhaksais, bc1 and maxlen7 all have six entries and are indexed together by op.
            for (int op = 0; op < dbhaksais.Length; op++)
            {
                // Only slots 0..3 are read from the gsisup tables. Slot 4 of each bc1 row is
                // filled from gijunsisu with the standard hours after this loop.
                for (var yj = 0; yj < bc1[op].Length - 1; yj++)
                {
                    // gyear and ghakgi come from the fixed arrays above, and the table name comes
                    // from dbhaksais. No user text is placed in this query.
                    var syy = "select gsisuin, gsub From " + dbhaksais[op] + " where gyear = '" + maxlen7[op][yj] + "' and ghakgi = '" + maxhle[yj] + "'"; 

                    syy = syy + " order by gnum";
                    jin23 = 0;
                    jin24 = 0;
                    var sisucmd = new System.Data.OleDb.OleDbCommand(syy, Conng);
                    zgo = sisucmd.ExecuteReader();
                    while (zgo.Read())
                    {
                        // GetInt32 throws if gsisuin is null or not an int column.
                        var al1 = zgo.GetInt32(0);
                        bc1[op][yj].Add(al1);
                        jin23 += al1;
                        // Rows with zero hours and "창체" rows are left out of the subject count,
                        // but their hours still go into the total.
                        if (al1 != 0 && zgo[1].ToString() != "창체")
                        {
                            jin24++;
                        }
                    }

                    zgo.Close();

                    // hakja_sisu[op][yj][0] and [1] are the hours of school-chosen subjects A and
                    // B for this slot. A nonzero value adds one to the subject count and always
                    // adds to the total.
                    if (hakja_sisu[op][yj][0] > 0)
                    {
                        jin24++;
                    }

                    if (hakja_sisu[op][yj][1] > 0)
                    {
                        jin24++;
                    }

                    jin23 += hakja_sisu[op][yj][0];
                    jin23 += hakja_sisu[op][yj][1];

                    // Every semester list ends with two extra entries: the total hours, then the
                    // subject count. Code that sums these lists must leave both entries out.
                    bc1[op][yj].Add(jin23);
                    bc1[op][yj].Add(jin24);
                }

                jin23 = 0;
                // The grade number comes from the loop counter. Rows are taken in num order so
                // that they line up with the subject order of the gsisup rows.
                var gg3z = new System.Data.OleDb.OleDbCommand("Select usisu, subj From gijunsisu where hak = " + (op + 1).ToString() + " order by num", Conng);
                zgo = gg3z.ExecuteReader();
                while (zgo.Read())
                {
                    bc1[op][4].Add(zgo.GetInt32(0));
                }

                zgo.Close();
            }

            var wr6 = new List<int>[] { p63, p133, p203, p273, p343, p413 };
            var wr7 = new List<int>[] { p73, p143, p213, p283, p353, p423 };


            // wr6 holds semester 1 + semester 2 of the first grade in each band, and wr7 holds
            // semester 3 + semester 4 of the second grade. The bound is gi[p98].Length, so the
            // semester lists must have at least that many entries, or indexing throws.
            for (var p98 = 0; p98 < wr6.Length; p98++)
            {
                for (int p87 = 0; p87 < gi[p98].Length; p87++)
                {
                    wr6[p98].Add(bc1[p98][0][p87] + bc1[p98][1][p87]);
                    wr7[p98].Add(bc1[p98][2][p87] + bc1[p98][3][p87]);
                }
            }

            // Each changche_d table is read once per column y1..y4, and rows with sno 5 are
            // skipped. The filling order is what the pairing at ehuf and the kj2 walk rely on.
            if (heii)
            {
                var cass = new string[] { "y1", "y2", "y3", "y4" };

                for (var oi = 1; oi <= 6; oi++)
                {
                    for (var oj = 0; oj < cass.Length; oj++)
                    {
                        // Table and column names come from the loop and from cass, not from input.
                        var syy = "Select " + cass[oj] + " From changche_d" + oi.ToString() + " where sno <> 5 order by sno";
                        zgo = new System.Data.OleDb.OleDbCommand(syy, Conng).ExecuteReader();
                        while (zgo.Read())
                        {
                            heij.Add(zgo.GetInt32(0));
                        }
                        zgo.Close();
                    }
                }
            }

            var p1c3 = new List<int>(7);
            var p1c4 = new List<int>(7);
            var p1c5 = new List<int>(11);
            var p1c6 = new List<int>(11);
            var p1c7 = new List<int>(12);
            var p1c8 = new List<int>(12);
            var p2c3 = new List<int>(7);
            var p2c4 = new List<int>(7);
            var p2c5 = new List<int>(11);
            var p2c6 = new List<int>(11);
            var p2c7 = new List<int>(12);
            var p2c8 = new List<int>(12);
            var p132 = new List<int>(7);
            var p142 = new List<int>(7);
            var p152 = new List<int>(11);
            var p162 = new List<int>(11);
            var p172 = new List<int>(12);
            var p182 = new List<int>(12);
            int jin25 = 0;
            var iu8 = 0;
            // zgsu must have at least as many comma-separated names as the loop count, or the
            // index throws. The name picks which school-chosen hours are added to that subject.
            var zgsu = inicls.IniControl.getIni(".\\orid.ini", "subj", "1").Split(',');
            // Six subjects are summed from the four semester slots plus the school-chosen hours,
            // and the running total is then appended. This makes p1c3 and p1c4 7 long, equal to
            // a17.Length, which the loop at the differences relies on.
            for (var trd = 0; trd < 7 - 1; trd++)
            {
                jin23 = p13[trd] + p23[trd] + p33[trd] + p43[trd];
                // The second argument selects the grade. Grades 1 and 2 read from the first band's
                // lists, 3 and 4 from the second and 5 and 6 from the third.
                jin23 += get_hakja_gsubj_sisu(zgsu[trd], 1, hakja_sisu, hakja_subjnamea, hakja_subjnameb);
                p1c3.Add(jin23);
                jin25 += jin23;

                jin23 = p83[trd] + p93[trd] + p103[trd] + p113[trd];
                jin23 += get_hakja_gsubj_sisu(zgsu[trd], 2, hakja_sisu, hakja_subjnamea, hakja_subjnameb);
                p1c4.Add(jin23);
                iu8 += jin23;
            }

            p1c3.Add(jin25);
            p1c4.Add(iu8);

            zgsu = inicls.IniControl.getIni(".\\orid.ini", "subj", "3").Split(',');
            jin25 = 0;
            iu8 = 0;
            // This loop runs 10 subjects, then the total is appended. That gives 11 entries,
            // reduced to 9 by the merges below.
            for (var v7 = 0; v7 < 11 - 1; v7++)
            {
                jin23 = p153[v7] + p163[v7] + p173[v7] + p183[v7];
                jin23 += get_hakja_gsubj_sisu(zgsu[v7], 3, hakja_sisu, hakja_subjnamea, hakja_subjnameb);
                p1c5.Add(jin23);
                jin25 += jin23;

                jin23 = p223[v7] + p233[v7] + p243[v7] + p253[v7];
                jin23 += get_hakja_gsubj_sisu(zgsu[v7], 4, hakja_sisu, hakja_subjnamea, hakja_subjnameb);
                p1c6.Add(jin23);
                iu8 += jin23;
            }

            p1c5.Add(jin25);
            p1c6.Add(iu8);

            zgsu = inicls.IniControl.getIni(".\\orid.ini", "subj", "5").Split(',');
            jin25 = 0;
            iu8 = 0;
            // This loop runs 11 subjects, then the total is appended. That gives 12 entries,
            // reduced to 9 by the merges below.
            for (var v8 = 0; v8 < 12 - 1; v8++)
            {
                jin23 = p293[v8] + p303[v8] + p313[v8] + p323[v8];
                jin23 += get_hakja_gsubj_sisu(zgsu[v8], 5, hakja_sisu, hakja_subjnamea, hakja_subjnameb);
                p1c7.Add(jin23);
                jin25 += jin23;

                jin23 = p363[v8] + p373[v8] + p383[v8] + p393[v8];
                jin23 += get_hakja_gsubj_sisu(zgsu[v8], 6, hakja_sisu, hakja_subjnamea, hakja_subjnameb);
                p1c8.Add(jin23);
                iu8 += jin23;
            }

            p1c7.Add(jin25);
            p1c8.Add(iu8);

            // Subject columns that the template shows as one column are merged here. The hours of
            // the next column are added into the earlier one, and the next column is removed
            // below.
            p1c5[1] += p1c5[2];
            p1c6[1] += p1c6[2];
            p1c7[1] += p1c7[2];
            p1c8[1] += p1c8[2];
            p1c7[4] += p1c7[5];
            p1c8[4] += p1c8[5];
            p1c5[6] += p1c5[7];
            p1c6[6] += p1c6[7];
            p1c7[7] += p1c7[8];
            p1c8[7] += p1c8[8];
            // Higher indexes are removed first so that the lower indexes still point at the same
            // subjects. For example, p1c7 loses index 8, then 5, then 2. Removing 2 first would
            // shift 5 and 8 down by one.
            p1c5.RemoveAt(7);
            p1c6.RemoveAt(7);
            p1c7.RemoveAt(8);
            p1c8.RemoveAt(8);
            p1c7.RemoveAt(5);
            p1c8.RemoveAt(5);
            // After the merges, p1c5 and p1c6 go from 11 to 9 entries and p1c7 and p1c8 go from 12
            // to 9. This matches the 9 keys in a35 and a54 that bound the loops below.
            p1c5.RemoveAt(2);
            p1c6.RemoveAt(2);
            p1c7.RemoveAt(2);
            p1c8.RemoveAt(2);

            for (var v6 = 0; v6 < a17.Length; v6++)
            {
                // Each row compares the summed hours against the standard-hours list of the same
                // band. p53, p123, p193, p263, p333 and p403 are the bc1 slot-4 lists.
                p2c3.Add(set_chai(p1c3[v6] - p53[v6]));
                p132.Add(set_biul(p53[v6], p1c3[v6], true));
                p2c4.Add(set_chai(p1c4[v6] - p123[v6]));
                p142.Add(set_biul(p123[v6], p1c4[v6], true));
            }

            for (var v5 = 0; v5 < a35.Length; v5++)
            {
                p2c5.Add(set_chai(p1c5[v5] - p193[v5]));
                p152.Add(set_biul(p193[v5], p1c5[v5], true));
                p2c6.Add(set_chai(p1c6[v5] - p263[v5]));
                p162.Add(set_biul(p263[v5], p1c6[v5], true));
            }

            for (var v4 = 0; v4 < a54.Length; v4++)
            {
                p2c7.Add(set_chai(p1c7[v4] - p333[v4]));
                p172.Add(set_biul(p333[v4], p1c7[v4], true));
                p2c8.Add(set_chai(p1c8[v4] - p403[v4]));
                p182.Add(set_biul(p403[v4], p1c8[v4], true));
            }

            // The row order must match the key arrays in abcdef: four semesters, the sum, the
            // standard, the difference and the ratio. The fill loop uses positions 4..7 to pick
            // formatting.
            var wrr = new List<int>[] { p13, p23, p33, p43, p1c3, p53, p2c3, p132 };
            var wrr2 = new List<int>[] { p83, p93, p103, p113, p1c4, p123, p2c4, p142 };
            var wrr3 = new List<int>[] { p153, p163, p173, p183, p1c5, p193, p2c5, p152 };
            var wrr4 = new List<int>[] { p223, p233, p243, p253, p1c6, p263, p2c6, p162 };
            var wrr5 = new List<int>[] { p293, p303, p313, p323, p1c7, p333, p2c7, p172 };
            var wrr6 = new List<int>[] { p363, p373, p383, p393, p1c8, p403, p2c8, p182 };
            var wrr7 = new List<int>[][] { wrr, wrr2, wrr3, wrr4, wrr5, wrr6 };

            var sum_key_list = new List<string>(100);
            var sum_list = new List<int>(100);
            var cde = new List<string>(12);
            var wa3a = new List<int>(12);
            // cde gets "レv{band}7" and "レv{band}8" for each band, to line up with the two wa3a
            // values per band.
            var ss = new List<string[]>() { eh, kk, mz, ab1, ef, ak };
            for (var hf = 0; hf < ss.Count; hf++)
            {
                for (var v3 = 0; v3 < ss[hf].Length; v3++)
                {
                    sum_key_list.Add(ss[hf][v3]);
                }

                cde.Add("レv" + (hf + 1).ToString() + "7");
                cde.Add("レv" + (hf + 1).ToString() + "8");
            }

            for (var v2 = 0; v2 < bc1.Length; v2++)
            {
                var band_total = 0;
                for (var v1 = 0; v1 < 4; v1++)
                {
                    var hakgi_sum = 0;
                    // Count - 3 leaves out the appended total and count and also the last row read
                    // from the database. hakgi_sum is the sum of the remaining rows for one semester
                    // slot.
                    for (var v = 0; v < bc1[v2][v1].Count - 3; v++)
                    {
                        hakgi_sum += bc1[v2][v1][v];
                    }

                    sum_list.Add(hakgi_sum);

                    band_total += hakgi_sum;
                }

                // Index 4 of hakja_sisu is added to the band total here. It is not counted per
                // semester.
                band_total += hakja_sisu[v2][4][0] + hakja_sisu[v2][4][1];

                // Per band, sum_list receives four semester sums, the band total, the standard total
                // and the two combined-year sums, 8 values in all. sum_key_list receives the 8 keys of one
                // ss entry per band. Both therefore reach 48, and the check before filling them
                // depends on this.
                sum_list.Add(band_total);
                int gijun_total = 0;

                for (var z = 4; z < 5; z++)
                {
                    // Count - 2 leaves the last two standard-hour rows out of the standard total.
                    for (var q = 0; q < bc1[v2][z].Count - 2; q++)
                    {
                        gijun_total += bc1[v2][z][q];
                    }

                    sum_list.Add(gijun_total);
                }

                // wa3a gets two values per band, difference then ratio, in the same order as the
                // "7" and "8" keys added to cde.
                wa3a.Add(set_chai(band_total - gijun_total));
                wa3a.Add(set_biul(gijun_total, band_total, true));

                var p63fd = new List<int>[] { p63, p73 };
                var p133fd = new List<int>[] { p133, p143 };
                var p203fd = new List<int>[] { p203, p213 };
                var p273fd = new List<int>[] { p273, p283 };
                var p343fd = new List<int>[] { p343, p353 };
                var p413fd = new List<int>[] { p413, p423 };

                var xx = new List<int>[][] { p63fd, p133fd, p203fd, p273fd, p343fd, p413fd };
                for (var hj = 0; hj < 2; hj++)
                {
                    var rk = 0;
                    // Count - 2 leaves out the last two entries of each combined-year list.
                    for (var rj = 0; rj < xx[v2][hj].Count - 2; rj++)
                    {
                        rk += xx[v2][hj][rj];
                    }

                    sum_list.Add(rk);
                }
            }

            var gree = new List<string>();
            var jayul_sisu_list = new List<int>();

            // joung "8" reads school-chosen hours from sj.ini. gree and jayul_sisu_list hold key/value pairs
            // that get_hakja_vv later looks up by key.
            if (joung == "8")
            {
                var pp2 = new List<string>();
                var pp3 = new List<string>();
                var r43 = new string[] { "ヲa", "ヲd", "ヲk", "ヲl", "ヲm", "ヲn", "ヲo" };
                var r44 = new string[] { "ヲa", "ヲb", "ヲc", "ヲd", "ヲe", "ヲg", "ヲh", "ヲi", "ヲj", "ヲn", "ヲo" };
                var r45 = new string[] { "ヲa", "ヲb", "ヲc", "ヲd", "ヲe", "ヲf", "ヲg", "ヲh", "ヲi", "ヲj", "ヲn", "ヲo" };
                var r62 = new string[] { "レv", "レq", "レr", "レs", "レt" };
                var r63 = new string[] { "ヲv", "ヲq", "ヲr", "ヲs", "ヲt" };

                if (ayear == "all" || ayear == "1")
                {
                    var a110 = inicls.IniControl.getIni(".\\sj.ini", "hj", "111").Split(',');
                    var a111 = inicls.IniControl.getIni(".\\sj.ini", "hj", "112").Split(',');
                    // Each grade section is used only when its two ini lists both have exactly one
                    // entry fewer than the row's key array. A section with the wrong length is
                    // skipped without any message.
                    if (a110.Length == a13.Length - 1 && a111.Length == a110.Length)
                    {
                        for (var u6 = 0; u6 < a13.Length - 1; u6++)
                        {
                            int vbi = conv_string_to_int(a110[u6]);
                            gree.Add(a13[u6]);
                            jayul_sisu_list.Add(vbi);

                            int vbi2 = conv_string_to_int(a111[u6]);
                            gree.Add(a14[u6]);
                            jayul_sisu_list.Add(vbi2);

                            var vf4 = "";

                            var ikj = vbi + vbi2;
                            // A zero sum for the year is written as an empty string in the "ヲ"
                            // cells. The number is still stored in jayul_sisu_list.
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r43[u6] + "1");
                            pp3.Add(vf4);
                            gree.Add(cx[u6]);
                            jayul_sisu_list.Add(ikj);
                        }
                    }

                    var hakgi1_changche_jayul = inicls.IniControl.getIni(".\\sj.ini", "hj", "111h").Split(',');
                    var a112 = inicls.IniControl.getIni(".\\sj.ini", "hj", "112h").Split(',');
                    // The activity lists may be shorter than r62, but both semesters must have the
                    // same count.
                    if (hakgi1_changche_jayul.Length == a112.Length && hakgi1_changche_jayul.Length <= r62.Length)
                    {
                        for (var u5 = 0; u5 < hakgi1_changche_jayul.Length; u5++)
                        {
                            int vbi = conv_string_to_int(hakgi1_changche_jayul[u5]);
                            int vbi2 = conv_string_to_int(a112[u5]);

                            // The suffix digits follow the key layout: grade, then semester 1..4
                            // within the band. Odd grades use 1/2 and g1, and even grades use 3/4
                            // and g2.
                            gree.Add(r62[u5] + "11");
                            jayul_sisu_list.Add(vbi);

                            gree.Add(r62[u5] + "12");
                            jayul_sisu_list.Add(vbi2);

                            var vf4 = "";

                            var ikj = vbi + vbi2;
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r63[u5] + "1");
                            pp3.Add(vf4);

                            gree.Add(r62[u5] + "1g1");
                            jayul_sisu_list.Add(ikj);
                        }
                    }
                }
                if (ayear == "all" || ayear == "2")
                {
                    var hakgi1_jayul = inicls.IniControl.getIni(".\\sj.ini", "hj", "221").Split(',');
                    var hakgi2_jayul = inicls.IniControl.getIni(".\\sj.ini", "hj", "222").Split(',');
                    if (hakgi1_jayul.Length == a24.Length - 1 && hakgi2_jayul.Length == hakgi1_jayul.Length)
                    {
                        for (var u4 = 0; u4 < a24.Length - 1; u4++)
                        {
                            int vbi = conv_string_to_int(hakgi1_jayul[u4]);
                            gree.Add(a24[u4]);
                            jayul_sisu_list.Add(vbi);

                            int vbi2 = conv_string_to_int(hakgi2_jayul[u4]);
                            gree.Add(a25[u4]);
                            jayul_sisu_list.Add(vbi2);

                            var vf4 = "";

                            var ikj = vbi + vbi2;
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r43[u4] + "2");
                            pp3.Add(vf4);
                            gree.Add(dy[u4]);
                            jayul_sisu_list.Add(ikj);
                        }
                    }

                    var hakgi1_changche_jayul = inicls.IniControl.getIni(".\\sj.ini", "hj", "221h").Split(',');
                    var zsg7 = inicls.IniControl.getIni(".\\sj.ini", "hj", "222h").Split(',');
                    if (hakgi1_changche_jayul.Length == zsg7.Length && hakgi1_changche_jayul.Length <= r62.Length)
                    {
                        for (var u3 = 0; u3 < hakgi1_changche_jayul.Length; u3++)
                        {
                            int vbi = conv_string_to_int(hakgi1_changche_jayul[u3]);
                            int vbi2 = conv_string_to_int(zsg7[u3]);

                            gree.Add(r62[u3] + "23");
                            jayul_sisu_list.Add(vbi);

                            gree.Add(r62[u3] + "24");
                            jayul_sisu_list.Add(vbi2);

                            var vf4 = "";

                            var ikj = vbi + vbi2;
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r63[u3] + "2");
                            pp3.Add(vf4);
                            gree.Add(r62[u3] + "2g2");
                            jayul_sisu_list.Add(ikj);
                        }
                    }
                }
                if (ayear == "all" || ayear == "3")
                {
                    var hakgi1_jayul = inicls.IniControl.getIni(".\\sj.ini", "hj", "331").Split(',');
                    var hakgi2_jayul = inicls.IniControl.getIni(".\\sj.ini", "hj", "332").Split(',');
                    if (hakgi1_jayul.Length == a31.Length - 1 && hakgi2_jayul.Length == hakgi1_jayul.Length)
                    {
                        for (var u2 = 0; u2 < a31.Length - 1; u2++)
                        {
                            int vbi = conv_string_to_int(hakgi1_jayul[u2]);
                            gree.Add(a31[u2]);
                            jayul_sisu_list.Add(vbi);

                            int vbi2 = conv_string_to_int(hakgi2_jayul[u2]);
                            gree.Add(a32[u2]);
                            jayul_sisu_list.Add(vbi2);

                            var vf4 = "";

                            var ikj = vbi + vbi2;
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r44[u2] + "3");
                            pp3.Add(vf4);
                            gree.Add(ir[u2]);
                            jayul_sisu_list.Add(ikj);
                        }
                    }

                    var hakgi1_changche_jayul = inicls.IniControl.getIni(".\\sj.ini", "hj", "331h").Split(',');
                    var ds3 = inicls.IniControl.getIni(".\\sj.ini", "hj", "332h").Split(',');
                    if (hakgi1_changche_jayul.Length == ds3.Length && hakgi1_changche_jayul.Length <= r62.Length)
                    {
                        for (var u = 0; u < hakgi1_changche_jayul.Length; u++)
                        {
                            int vbi = conv_string_to_int(hakgi1_changche_jayul[u]);
                            int vbi2 = conv_string_to_int(ds3[u]);

                            gree.Add(r62[u] + "31");
                            jayul_sisu_list.Add(vbi);

                            gree.Add(r62[u] + "32");
                            jayul_sisu_list.Add(vbi2);

                            var vf4 = "";

                            var ikj = vbi + vbi2;
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r63[u] + "3");
                            pp3.Add(vf4);

                            gree.Add(r62[u] + "3g1");
                            jayul_sisu_list.Add(ikj);
                        }
                    }
                }
                if (ayear == "all" || ayear == "4")
                {
                    var hakgi1_jayul = inicls.IniControl.getIni(".\\sj.ini", "hj", "441").Split(',');
                    var hakgi2_jayul = inicls.IniControl.getIni(".\\sj.ini", "hj", "442").Split(',');
                    if (hakgi1_jayul.Length == a42.Length - 1 && hakgi2_jayul.Length == hakgi1_jayul.Length)
                    {
                        for (var k = 0; k < a42.Length - 1; k++)
                        {
                            int hkk = conv_string_to_int(hakgi1_jayul[k]);
                            gree.Add(a42[k]);
                            jayul_sisu_list.Add(hkk);

                            int hkk2 = conv_string_to_int(hakgi2_jayul[k]);
                            gree.Add(a43[k]);
                            jayul_sisu_list.Add(hkk2);

                            var vf4 = "";

                            var ikj = hkk + hkk2;
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r44[k] + "4");
                            pp3.Add(vf4);
                            gree.Add(a49[k]);
                            jayul_sisu_list.Add(ikj);
                        }
                    }

                    var hakgi1_changche_jayul = inicls.IniControl.getIni(".\\sj.ini", "hj", "441h").Split(',');
                    var fh1 = inicls.IniControl.getIni(".\\sj.ini", "hj", "442h").Split(',');
                    if (hakgi1_changche_jayul.Length == fh1.Length && hakgi1_changche_jayul.Length <= r62.Length)
                    {
                        for (var l = 0; l < hakgi1_changche_jayul.Length; l++)
                        {
                            int hkk = conv_string_to_int(hakgi1_changche_jayul[l]);
                            int hkk2 = conv_string_to_int(fh1[l]);

                            gree.Add(r62[l] + "43");
                            jayul_sisu_list.Add(hkk);

                            gree.Add(r62[l] + "44");
                            jayul_sisu_list.Add(hkk2);

                            var vf4 = "";

                            var ikj = hkk + hkk2;
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r63[l] + "4");
                            pp3.Add(vf4);
                            gree.Add(r62[l] + "4g2");
                            jayul_sisu_list.Add(ikj);
                        }
                    }
                }
                if (ayear == "all" || ayear == "5")
                {
                    var b11 = inicls.IniControl.getIni(".\\sj.ini", "hj", "551").Split(',');
                    var b12 = inicls.IniControl.getIni(".\\sj.ini", "hj", "552").Split(',');
                    if (b11.Length == a50.Length - 1 && b12.Length == b11.Length)
                    {
                        for (var m = 0; m < a50.Length - 1; m++)
                        {
                            int s37 = conv_string_to_int(b11[m]);
                            gree.Add(a50[m]);
                            jayul_sisu_list.Add(s37);

                            int s372 = conv_string_to_int(b12[m]);
                            gree.Add(a51[m]);
                            jayul_sisu_list.Add(s372);

                            var vf4 = "";

                            var ikj = s37 + s372;
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r45[m] + "5");
                            pp3.Add(vf4);
                            gree.Add(a58[m]);
                            jayul_sisu_list.Add(ikj);
                        }
                    }

                    var b13 = inicls.IniControl.getIni(".\\sj.ini", "hj", "551h").Split(',');
                    var b14 = inicls.IniControl.getIni(".\\sj.ini", "hj", "552h").Split(',');
                    if (b13.Length == b14.Length && b13.Length <= r62.Length)
                    {
                        for (var m = 0; m < b13.Length; m++)
                        {
                            int s37 = conv_string_to_int(b13[m]);
                            int s372 = conv_string_to_int(b14[m]);

                            gree.Add(r62[m] + "51");
                            jayul_sisu_list.Add(s37);

                            gree.Add(r62[m] + "52");
                            jayul_sisu_list.Add(s372);

                            var vf4 = "";

                            var ikj = s37 + s372;
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r63[m] + "5");
                            pp3.Add(vf4);

                            gree.Add(r62[m] + "5g1");
                            jayul_sisu_list.Add(ikj);
                        }
                    }
                }
                if (ayear == "all" || ayear == "6")
                {
                    var b16 = inicls.IniControl.getIni(".\\sj.ini", "hj", "661").Split(',');
                    var b17 = inicls.IniControl.getIni(".\\sj.ini", "hj", "662").Split(',');

                    if (b16.Length == a62.Length - 1 && b17.Length == b16.Length)
                    {
                        for (var r16 = 0; r16 < a62.Length - 1; r16++)
                        {
                            int u11 = conv_string_to_int(b16[r16]);
                            gree.Add(a62[r16]);
                            jayul_sisu_list.Add(u11);

                            int u112 = conv_string_to_int(b17[r16]);
                            gree.Add(a63[r16]);
                            jayul_sisu_list.Add(u112);

                            var vf4 = "";

                            var ikj = u11 + u112;
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r45[r16] + "6");
                            pp3.Add(vf4);

                            gree.Add(a69[r16]);
                            jayul_sisu_list.Add(ikj);
                        }
                    }

                    var b18 = inicls.IniControl.getIni(".\\sj.ini", "hj", "661h").Split(',');
                    var b19 = inicls.IniControl.getIni(".\\sj.ini", "hj", "662h").Split(',');
                    if (b18.Length == b19.Length && b18.Length <= r62.Length)
                    {
                        for (var in1 = 0; in1 < b18.Length; in1++)
                        {
                            int str1 = conv_string_to_int(b18[in1]);
                            int str2 = conv_string_to_int(b19[in1]);

                            gree.Add(r62[in1] + "63");
                            jayul_sisu_list.Add(str1);

                            gree.Add(r62[in1] + "64");
                            jayul_sisu_list.Add(str2);

                            var vf4 = "";

                            var ikj = str1 + str2;
                            if (ikj != 0)
                            {
                                vf4 = "" + ikj;
                            }

                            pp2.Add(r63[in1] + "6");
                            pp3.Add(vf4);

                            gree.Add(r62[in1] + "6g2");
                            jayul_sisu_list.Add(ikj);
                        }
                    }
                }

                // The "ヲ" keys are added after the earlier heading keys and before the table keys.
                for (var m = 0; m < pp2.Count; m++)
                {
                    y1.Add(pp2[m]);
                    cw1.Add(pp3[m]);
                }
            }

            var dot_text = "⋅";
            for (var lo = 0; lo < dbhaksais.Length; lo++)
            {
                for (var row_idx = 0; row_idx < abcdef[lo].Length; row_idx++)
                {
                    for (var zjh = 0; zjh < abcdef[lo][row_idx].Length; zjh++)
                    {
                        y1.Add(abcdef[lo][row_idx][zjh]);
                        // Rows 6 and 7 are the difference and ratio rows and are always passed
                        // through fix_plus. Rows 4 and 5 (sum and standard) are written as plain
                        // numbers even when joung is "8".
                        if (row_idx == 6 || row_idx == 7)
                        {
                            cw1.Add(fix_plus(wrr7[lo][row_idx][zjh]));
                        }
                        else if (joung == "8" && row_idx != 4 && row_idx != 5)
                        {
                            // lo is passed as the band index so that fix_hakja_sisu can relate the
                            // key to its grades.
                            cw1.Add(fix_hakja_sisu(wrr7[lo][row_idx][zjh], get_hakja_vv(gree, jayul_sisu_list, abcdef[lo][row_idx][zjh]), lo));
                        }
                        else
                        {
                            cw1.Add(wrr7[lo][row_idx][zjh] + "");
                        }
                    }
                }
            }

            for (var r1 = 0; r1 < wr6.Length; r1++)
            {
                for (int res = 0; res < wr6[r1].Count; res++)
                {
                    if (joung == "8")
                    {
                        // The gi keys take wr6 values and the gj keys take wr7 values. Both lists
                        // must stay the same length as gi and gj of the same band.
                        y1.Add(gi[r1][res]);
                        cw1.Add(fix_hakja_sisu(wr6[r1][res], get_hakja_vv(gree, jayul_sisu_list, gi[r1][res]), r1));

                        y1.Add(gj[r1][res]);
                        cw1.Add(fix_hakja_sisu(wr7[r1][res], get_hakja_vv(gree, jayul_sisu_list, gj[r1][res]), r1));
                    }
                    else
                    {
                        y1.Add(gi[r1][res]);
                        cw1.Add(wr6[r1][res] + "");

                        y1.Add(gj[r1][res]);
                        cw1.Add(wr7[r1][res] + "");
                    }
                }
            }

            if (heii)
            {
                var nhib = new List<string>(60);

                for (int fj = 1; fj < 7; fj++)
                {
                    nhib.Add("レq" + fj + "g1");
                    nhib.Add("レr" + fj + "g1");
                    nhib.Add("レs" + fj + "g1");
                    nhib.Add("レt" + fj + "g1");
                    nhib.Add("レq" + fj + "g2");
                    nhib.Add("レr" + fj + "g2");
                    nhib.Add("レs" + fj + "g2");
                    nhib.Add("レt" + fj + "g2");
                }

                var ehuf = new List<int>(60);
                // heij holds, for each grade table, column y1 rows, then y2 rows, then y3, then
                // y4, in sno order. The step of 8 assumes four rows per column. Each block then
                // pairs column y1 with y2 (first 8 values) or y3 with y4 (next 8), row by row. For
                // example, y1 rows 3,2,1,0 and y2 rows 1,1,1,1 give g1 values 4,3,2,1. This
                // matches the q,r,s,t g1 then g2 order in nhib.
                for (var r21 = 0; r21 < heij.Count; r21 += 8)
                {
                    // If any table returns a row count other than four per column, the pairing
                    // shifts and r21 + 7 can run past the end of heij.
                    ehuf.Add(heij[r21] + heij[r21 + 4]);
                    ehuf.Add(heij[r21 + 1] + heij[r21 + 5]);
                    ehuf.Add(heij[r21 + 2] + heij[r21 + 6]);
                    ehuf.Add(heij[r21 + 3] + heij[r21 + 7]);
                }

                for (var rt = 0; rt < nhib.Count; rt++)
                {
                    if (joung == "8")
                    {
                        var hakyun_idx = -1;
                        try
                        {
                            // The third character of keys such as "レq3g1" is the grade digit, so
                            // n2 is the zero-based grade. If the character is not a digit, hakyun_idx
                            // stays -1.
                            int n2 = int.Parse(nhib[rt][2].ToString()) - 1;
                            hakyun_idx = n2;
                        }
                        catch { }


                        y1.Add(nhib[rt]);
                        cw1.Add(fix_hakja_sisu(ehuf[rt], get_hakja_vv(gree, jayul_sisu_list, nhib[rt]), hakyun_idx));
                    }
                    else
                    {
                        y1.Add(nhib[rt]);
                        cw1.Add(ehuf[rt] + "");
                    }
                }
            }
            else
            {
                var yj = new List<string>(60);

                for (int fj = 1; fj < 7; fj++)
                {
                    yj.Add("レq" + fj + "g1");
                    yj.Add("レr" + fj + "g1");
                    yj.Add("レs" + fj + "g1");
                    yj.Add("レt" + fj + "g1");
                    yj.Add("レq" + fj + "g2");
                    yj.Add("レr" + fj + "g2");
                    yj.Add("レs" + fj + "g2");
                    yj.Add("レt" + fj + "g2");
                }

                for (var r17 = 0; r17 < yj.Count; r17++)
                {
                    y1.Add(yj[r17]);
                    cw1.Add(dot_text);
                }
            }

            // hapkeys defaults to the grade 1 row, which is also used when ayear is "all". The
            // chosen row's keys are cleared to empty text.
            var hapkeys = a21;
            if (ayear == "2")
            {
                hapkeys = a30;
            }
            else if (ayear == "3")
            {
                hapkeys = a39;
            }
            else if (ayear == "4")
            {
                hapkeys = aa1;
            }
            else if (ayear == "5")
            {
                hapkeys = c71;
            }
            else if (ayear == "6")
            {
                hapkeys = a70;
            }

            for (var hk = 0; hk < hapkeys.Length; hk++)
            {
                y1.Add(hapkeys[hk]);
                cw1.Add("");
            }

            var zonf1 = new string[] { "q", "r", "s", "t" };
            if (heii)
            {
                int kj2 = 0;
                // kj2 walks heij in the same order it was filled: grade, then column y1..y4 (q1),
                // then row q,r,s,t. The key "レ{row}{grade}{column}" therefore lines up with the
                // value read from changche_d{grade}, column y{q1}.
                for (int wp = 1; wp <= 6; wp++)
                {
                    for (var q1 = 1; q1 <= 4; q1++)
                    {
                        for (var ef3 = 0; ef3 < zonf1.Length; ef3++)
                        {
                            if (joung == "8")
                            {
                                y1.Add("レ" + zonf1[ef3] + wp + q1);
                                cw1.Add(fix_hakja_sisu(heij[kj2], get_hakja_vv(gree, jayul_sisu_list, "レ" + zonf1[ef3] + wp + q1), wp - 1));
                            }
                            else
                            {
                                y1.Add("レ" + zonf1[ef3] + wp + q1);
                                cw1.Add(heij[kj2] + "");
                            }

                            kj2++;
                        }
                    }
                }
            }
            else
            {
                for (int wp = 1; wp <= 6; wp++)
                {
                    for (var q1 = 1; q1 <= 4; q1++)
                    {
                        for (var ef3 = 0; ef3 < zonf1.Length; ef3++)
                        {
                            y1.Add("レ" + zonf1[ef3] + wp + q1);
                            cw1.Add(dot_text);
                        }
                    }
                }
            }

            // The cell is filled only when the sums and their keys have the same count, which is
            // 48 for six bands. Otherwise all of these keys are left unreplaced.
            if (sum_list.Count == sum_key_list.Count)
            {
                for (int efg = 0; efg < sum_key_list.Count; efg++)
                {
                    if (joung == "8")
                    {
                        var hakyun_idx = -1;
                        try
                        {
                            // The same rule applies to sum_key_list keys such as "レv31", where the third
                            // character is the band digit.
                            int n2 = int.Parse(sum_key_list[efg][2].ToString()) - 1;
                            hakyun_idx = n2;
                        }
                        catch { }


                        y1.Add(sum_key_list[efg]);
                        cw1.Add(fix_hakja_sisu(sum_list[efg], get_hakja_vv(gree, jayul_sisu_list, sum_key_list[efg]), hakyun_idx));
                    }
                    else
                    {
                        y1.Add(sum_key_list[efg]);
                        cw1.Add(sum_list[efg] + "");
                    }
                }
            }

            for (var fff = 0; fff < cde.Count; fff++)
            {
                y1.Add(cde[fff]);
                if (cde[fff][3] == '7')
                {
                    cw1.Add(fix_plus(wa3a[fff]));
                }
                else
                {
                    cw1.Add(fix_plus(wa3a[fff]));
                }
            }

            // The "ロ" keys carry the school-chosen hours: "a" for subject A, and "b" for B only
            // when both are set. With only one subject set, its hours go under the "a" key. g1
            // adds semesters 1 and 2, and g2 adds semesters 3 and 4.
            if (hakjasisu_a | hakjasisu_b)
            {
                var hakjgs = new List<int>();
                if (syear == "0")
                {
                    hakjgs.Add(1);
                    hakjgs.Add(2);
                    hakjgs.Add(3);
                    hakjgs.Add(4);
                    hakjgs.Add(5);
                    hakjgs.Add(6);
                }
                else
                {
                    // int.Parse throws if syear is not numeric. Grades outside 1..6 make the
                    // hakja_sisu index throw.
                    hakjgs.Add(int.Parse(syear));
                }

                // joung "9" decides per grade from the subject names. The other branches use the
                // flags for the grades in hakjgs.
                if (joung == "9")
                {
                    for (var r = 0; r < 6; r++)
                    {
                        var r2 = r + 1;
                        if (hakja_subjnamea[r] != "" && hakja_subjnameb[r] != "")
                        {

                            for (var q = 1; q < 6; q++)
                            {
                                var s2 = "ロa" + r2 + q;
                                y1.Add(s2);
                                cw1.Add(fix_0_dit(hakja_sisu[r2 - 1][q - 1][0]));
                            }

                            for (var q = 1; q < 6; q++)
                            {
                                var s2 = "ロb" + r2 + q;
                                y1.Add(s2);
                                cw1.Add(fix_0_dit(hakja_sisu[r2 - 1][q - 1][1]));
                            }

                            int g_sum = hakja_sisu[r2 - 1][0][0] + hakja_sisu[r2 - 1][1][0];
                            y1.Add("ロa" + r2 + "g1");
                            cw1.Add(fix_0_dit(g_sum));
                            g_sum = hakja_sisu[r2 - 1][2][0] + hakja_sisu[r2 - 1][3][0];
                            y1.Add("ロa" + r2 + "g2");
                            cw1.Add(fix_0_dit(g_sum));

                            g_sum = hakja_sisu[r2 - 1][0][1] + hakja_sisu[r2 - 1][1][1];
                            y1.Add("ロb" + r2 + "g1");
                            cw1.Add(fix_0_dit(g_sum));
                            g_sum = hakja_sisu[r2 - 1][2][1] + hakja_sisu[r2 - 1][3][1];
                            y1.Add("ロb" + r2 + "g2");
                            cw1.Add(fix_0_dit(g_sum));
                        }
                        else if (hakja_subjnamea[r] != "")
                        {
                            for (var q = 1; q < 6; q++)
                            {
                                var s2 = "ロa" + r2 + q;
                                y1.Add(s2);
                                cw1.Add(fix_0_dit(hakja_sisu[r2 - 1][q - 1][0]));
                            }

                            int g_sum = hakja_sisu[r2 - 1][0][0] + hakja_sisu[r2 - 1][1][0];
                            y1.Add("ロa" + r2 + "g1");
                            cw1.Add(fix_0_dit(g_sum));
                            g_sum = hakja_sisu[r2 - 1][2][0] + hakja_sisu[r2 - 1][3][0];
                            y1.Add("ロa" + r2 + "g2");
                            cw1.Add(fix_0_dit(g_sum));
                        }
                        else if (hakja_subjnameb[r] != "")
                        {
                            for (var q = 1; q < 6; q++)
                            {
                                var s2 = "ロa" + r2 + q;
                                y1.Add(s2);
                                cw1.Add(fix_0_dit(hakja_sisu[r2 - 1][q - 1][1]));
                            }

                            int g_sum = hakja_sisu[r2 - 1][0][1] + hakja_sisu[r2 - 1][1][1];
                            y1.Add("ロa" + r2 + "g1");
                            cw1.Add(fix_0_dit(g_sum));
                            g_sum = hakja_sisu[r2 - 1][2][1] + hakja_sisu[r2 - 1][3][1];
                            y1.Add("ロa" + r2 + "g2");
                            cw1.Add(fix_0_dit(g_sum));
                        }
                    }
                }
                else if (hakjasisu_a & hakjasisu_b)
                {
                    foreach (var u in hakjgs)
                    {
                        for (var q = 1; q < 6; q++)
                        {
                            var s2 = "ロa" + u + q;
                            y1.Add(s2);
                            cw1.Add(fix_0_dit(hakja_sisu[u - 1][q - 1][0]));
                        }

                        for (var q = 1; q < 6; q++)
                        {
                            var s2 = "ロb" + u + q;
                            y1.Add(s2);
                            cw1.Add(fix_0_dit(hakja_sisu[u - 1][q - 1][1]));
                        }

                        int g_sum = hakja_sisu[u - 1][0][0] + hakja_sisu[u - 1][1][0];
                        y1.Add("ロa" + u + "g1");
                        cw1.Add(fix_0_dit(g_sum));
                        g_sum = hakja_sisu[u - 1][2][0] + hakja_sisu[u - 1][3][0];
                        y1.Add("ロa" + u + "g2");
                        cw1.Add(fix_0_dit(g_sum));

                        g_sum = hakja_sisu[u - 1][0][1] + hakja_sisu[u - 1][1][1];
                        y1.Add("ロb" + u + "g1");
                        cw1.Add(fix_0_dit(g_sum));
                        g_sum = hakja_sisu[u - 1][2][1] + hakja_sisu[u - 1][3][1];
                        y1.Add("ロb" + u + "g2");
                        cw1.Add(fix_0_dit(g_sum));
                    }
                }
                else if (hakjasisu_a)
                {
                    foreach (var u in hakjgs)
                    {
                        for (var q = 1; q < 6; q++)
                        {
                            var s2 = "ロa" + u + q;
                            y1.Add(s2);
                            cw1.Add(fix_0_dit(hakja_sisu[u - 1][q - 1][0]));
                        }

                        int g_sum = hakja_sisu[u - 1][0][0] + hakja_sisu[u - 1][1][0];
                        y1.Add("ロa" + u + "g1");
                        cw1.Add(fix_0_dit(g_sum));
                        g_sum = hakja_sisu[u - 1][2][0] + hakja_sisu[u - 1][3][0];
                        y1.Add("ロa" + u + "g2");
                        cw1.Add(fix_0_dit(g_sum));
                    }
                }
                else if (hakjasisu_b)
                {
                    foreach (var u in hakjgs)
                    {
                        for (var q = 1; q < 6; q++)
                        {
                            var s2 = "ロa" + u + q;
                            y1.Add(s2);
                            cw1.Add(fix_0_dit(hakja_sisu[u - 1][q - 1][1]));
                        }

                        int g_sum = hakja_sisu[u - 1][0][1] + hakja_sisu[u - 1][1][1];
                        y1.Add("ロa" + u + "g1");
                        cw1.Add(fix_0_dit(g_sum));
                        g_sum = hakja_sisu[u - 1][2][1] + hakja_sisu[u - 1][3][1];
                        y1.Add("ロa" + u + "g2");
                        cw1.Add(fix_0_dit(g_sum));
                    }
                }
            }

            // "+9988%" has to stay ahead of "9988%" in the key list for the reason given at the
            // replace loop below. All three markers are filled with the "⋅" placeholder.
            y1.Add("9989");
            cw1.Add(dot_text);
            y1.Add("+9988%");
            cw1.Add(dot_text);
            y1.Add("9988%");
            cw1.Add(dot_text);

            // For all grades only the short names are shown. For one grade the full names are
            // used, labelled with the short name when both subjects exist.
            if (syear == "0")
            {
                for (var q = 0; q < 6; q++)
                {
                    var q2 = q + 1;
                    var yr1 = hakja_subjnamea[q];
                    if (yr1 != "")
                    {
                        y1.Add("학교자율(" + q2 + "A)");
                        cw1.Add("(" + yr1 + ")학교자율");
                    }
                    yr1 = hakja_subjnameb[q];
                    if (yr1 != "")
                    {
                        y1.Add("학교자율(" + q2 + "B)");
                        cw1.Add("(" + yr1 + ")학교자율");
                    }
                }
            }
            else
            {
                var q = int.Parse(syear) - 1;
                var ai1 = hakja_subjfullnamea[q];
                var ai2 = hakja_subjfullnameb[q];

                if (ai1 != "" && ai2 != "")
                {
                    y1.Add("학교자율(" + syear + "A)");
                    cw1.Add("(" + hakja_subjnamea[q] + ")" + ai1);
                    y1.Add("학교자율(" + syear + "B)");
                    cw1.Add("(" + hakja_subjnameb[q] + ")" + ai2);
                }
                else if (ai1 != "")
                {
                    y1.Add("학교자율");
                    cw1.Add(ai1);
                }
                else if (ai2 != "")
                {
                    y1.Add("학교자율");
                    cw1.Add(ai2);
                }
            }

            var fn = "교육과정_시수편제표";
            if (syear != "0")
            {
                fn = syear + "학년_교육과정_시수편제표";
            }

            var hisgu = "sp";
            if (joung == "9")
            {
                Cursor.Current = Cursors.WaitCursor;
                var svh = new StringBuilder(1000000);
                if (syear == "0")
                {
                    hisgu = "sp2\\0";
                    // A database file name ending in "y" selects the "y" variant of the template
                    // folder.
                    if (dbfile[dbfile.Length - 1] + "" == "y")
                    {
                        hisgu = "sp2\\0y";
                    }

                    // The "_a" file is the all-grades frame. Its "の1".."の6" markers are replaced
                    // by the fragment for each grade.
                    var tmph = get_fromfile(dbpath_hml + hisgu + "\\" + dbfile + "_a");

                    svh.Append(tmph);
                    for (var w2 = 0; w2 < 6; w2++)
                    {
                        var w3 = w2 + 1;
                        var pt2 = dbpath_hml + hisgu + "\\" + dbfile + "_" + w3;
                        var pt3 = hakja_subjnamea[w2];
                        var pt4 = hakja_subjnameb[w2];
                        // The fragment file name gets "h" when both school subjects exist, or else
                        // the name of the one that exists. With neither set, the plain grade file
                        // is used.
                        if (pt3 != "" && pt4 != "")
                        {
                            pt2 += "h";
                        }
                        else if (pt3 != "")
                        {
                            pt2 += pt3;
                        }
                        else if (pt4 != "")
                        {
                            pt2 += pt4;
                        }

                        var xf = get_fromfile(pt2);
                        svh.Replace("の" + w3, xf);
                    }
                }
                else
                {
                    hisgu = "sp2\\h";
                    if (dbfile[dbfile.Length - 1] + "" == "y")
                    {
                        hisgu = "sp2\\hy";
                    }

                    int w2 = int.Parse(syear) - 1;
                    string pt2 = dbpath_hml + hisgu + "\\" + dbfile + "_" + syear;
                    var pt3 = hakja_subjnamea[w2];
                    var pt4 = hakja_subjnameb[w2];
                    if (pt3 != "" && pt4 != "")
                    {
                        pt2 += "h";
                    }
                    else if (pt3 != "")
                    {
                        pt2 += pt3;
                    }
                    else if (pt4 != "")
                    {
                        pt2 += pt4;
                    }

                    var xf = get_fromfile(pt2);
                    svh.Append(xf);
                }

                for (var w1 = 0; w1 < y1.Count; w1++)
                {
                    // Keys are replaced one after another in the order they were added to y1, and
                    // each replace works on plain substrings. An earlier key that occurs inside a
                    // later one would therefore damage the later one. For this reason "+9988%" is
                    // added before "9988%". If that order were swapped, the "9988%" inside
                    // "+9988%" would be replaced first and a stray "+" would be left in the
                    // document.
                    svh.Replace(y1[w1], get_text(cw1[w1]));
                }

                fn = fix_hml_hwpfilename(fn);
                var pt1 = "hwp\\" + fn;
                // The file is written to the hwp folder relative to the working directory. An
                // existing file with that name is overwritten.
                var st = new StreamWriter(pt1);
                st.Write(svh);
                st.Close();
                Cursor.Current = Cursors.Default;
                if (ee_hwpopen)
                {
                    System.Diagnostics.Process.Start(pt1);
                }
            }
            else
            {
                // The other output formats go through hml_make_direct with the "sp" template
                // folder and the same key and value lists.
                hml_make_direct(hisgu, y1, cw1, dbfile, fn + ".hwp");
            }
        }
    }
}
