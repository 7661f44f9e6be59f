/*
 * Computes, for six numbered slots, two per-part day counts and shows them on the form. Part 1 and
 * part 2 each take three range bounds (baseno values) from the basesmmd table. They count
 * sm_md_haksa rows whose bcolor is in a fixed list and whose mdno falls in those ranges, then
 * subtract huhangsa rows marked huha '3' or '6' in the same ranges. Each part has a parameterless
 * method that opens and closes its own connection, and an overload that uses a connection the
 * caller has already opened. The results are kept in fields (oneil/oneha and twoil/twoha). The
 * part 2 methods add them into the combined labels, so the part 1 method should run first.
 */
using System;
using System.Windows.Forms;

namespace sm_main
{
    public partial class Form_haksa : System.Windows.Forms.Form
	{
        /// <summary>
        /// Fills the part 1 labels (label_1ilsu*, u1_*) and the fields oneil..oneil6 and
        /// oneha..oneha6. When search_pililsu1 finds no usable bounds, it shows zeros instead. Slot
        /// 1 counts from the third bound (abase '8') up to the second bound. Slots 2 to 6 count
        /// from the first bound (abase '1') up to the second bound (abase '4'). Every range is
        /// half-open: lower bound included, upper bound excluded.
        /// </summary>
        private void setilsu1()
        {
            // "0" is the sentinel search_pililsu1 returns when basesmmd does not hold exactly five
            // rows with the abase values it checks. In that case no count queries run.
            if (search_pililsu1() == "0")
            { 
                label_1ilsu.Text ="0";
                // Zeroing all six fields means a later setilsu2 adds nothing from part 1 to the
                // totals. The u1_* labels and the oneha fields are not touched here and keep their
                // previous values.
                oneil = oneil2 = oneil3 = oneil4 = oneil5 = oneil6 = 0;
                // Because part 1 is zero, each total label shows the part 2 value that is
                // currently in the twoil fields. A later setilsu2 call overwrites these totals.
                label_tilsu.Text = twoil.ToString();
                label_1ilsu2.Text = "0";
                label_tilsu2.Text = twoil2.ToString();
                label_1ilsu3.Text = "0";
                label_tilsu3.Text = twoil3.ToString();
                label_1ilsu4.Text = "0";
                label_tilsu4.Text = twoil4.ToString();
                label_1ilsu5.Text = "0";
                label_tilsu5.Text = twoil5.ToString();
                label_1ilsu6.Text = "0";
                label_tilsu6.Text = twoil6.ToString();
            }
            else
            {
                // search_pililsu1 is queried a second time here, so basesmmd is read twice. The
                // dotted result splits into [0] the abase '1' baseno, [1] the abase '4' baseno and
                // [2] the abase '8' baseno. For example, "100.250.180" gives the bounds 100, 250
                // and 180. These parts are pasted unquoted into the SQL below, so they must be
                // numeric text.
                string[] tmp_1 = search_pililsu1().Split('.');

                // This connection is used by all fourteen queries below and is closed only after
                // the last of them.
                System.Data.OleDb.OleDbConnection Conn_1 = new System.Data.OleDb.OleDbConnection(ConStr);
                Conn_1.Open();
      
                // CountOu_1 is the base count for slots 2 to 6: matching rows with tmp_1[0] <=
                // mdno < tmp_1[1]. With the example bounds, that is 100 <= mdno < 250.
                System.Data.OleDb.OleDbCommand oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(bcolor) From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + tmp_1[0] + ") and (mdno < " + tmp_1[1]+ ")", Conn_1);
                int CountOu_1 = (int)oleDbCommand_1.ExecuteScalar();

                // CountJjg_1 uses the same bcolor list but starts at tmp_1[2] instead of tmp_1[0].
                // Only slot 1 uses it. With the example bounds, the range is 180 <= mdno < 250.
                System.Data.OleDb.OleDbCommand oleDbCommand_11 = new System.Data.OleDb.OleDbCommand("Select count(bcolor) From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + tmp_1[2] + ") and (mdno < " + tmp_1[1] + ")", Conn_1);
                int CountJjg_1 = (int)oleDbCommand_11.ExecuteScalar();

                //************************************ 단위/지역 ************************************
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huweek) From huhangsa Where (huha = '3') and (y1 = '1') and (huno >= " + tmp_1[2] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                int CountHa_12_1 = (int)oleDbCommand_1.ExecuteScalar();
                // The y2 to y6 counts use the [tmp_1[0], tmp_1[1]) range, which matches CountOu_1.
                // SQL count(huno) skips rows with a null huno.
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y2 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                int CountHa_13_1 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y3 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                int CountHa_14_1 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y4 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                int CountHa_15_1 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y5 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                int CountHa_16_1 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y6 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                int CountHa_17_1 = (int)oleDbCommand_1.ExecuteScalar();

                //************************************ 공통 ************************************
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huweek) From huhangsa Where (huha = '6') and (y1 = '1') and (huno >= " + tmp_1[2] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                oneha = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y2 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                oneha2 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y3 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                oneha3 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y4 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                oneha4 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y5 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                oneha5 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y6 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn_1);
                oneha6 = (int)oleDbCommand_1.ExecuteScalar();

                // The connection is closed before any label is written. The rest of the method
                // only works with values already fetched.
                Conn_1.Close();

                // Slot 1 = CountJjg_1 minus both huha counts for y1. For example, 40 rows minus 3
                // minus 2 gives 35. There is no lower clamp, so the result is negative if the
                // subtracted counts exceed the base count.
                int tmpcount_1 = CountJjg_1 - CountHa_12_1 - oneha;
                // oneil keeps the slot value so that setilsu2 can add it into label_tilsu.
                oneil = tmpcount_1;

                // The total labels are not set in this branch. Only setilsu2 writes
                // label_tilsu..label_tilsu6 from the non-zero results.
                label_1ilsu.Text = tmpcount_1.ToString();
                u1_1.Text = oneha.ToString();

                

                // Slots 2 to 5 all start from CountOu_1 and subtract their own y column's huha '3'
                // and huha '6' counts. For example, with CountOu_1 = 50, CountHa_13_1 = 4 and
                // oneha2 = 1, slot 2 gets 45.
                tmpcount_1 = CountOu_1 - CountHa_13_1 - oneha2;
                oneil2 = tmpcount_1;
                label_1ilsu2.Text = tmpcount_1.ToString();
                u1_2.Text = oneha2.ToString();

                tmpcount_1 = CountOu_1 - CountHa_14_1 - oneha3;
                oneil3 = tmpcount_1;
                label_1ilsu3.Text = tmpcount_1.ToString();
                u1_3.Text = oneha3.ToString();

                tmpcount_1 = CountOu_1 - CountHa_15_1 - oneha4;
                oneil4 = tmpcount_1;
                label_1ilsu4.Text = tmpcount_1.ToString();
                u1_4.Text = oneha4.ToString();

                tmpcount_1 = CountOu_1 - CountHa_16_1 - oneha5;
                oneil5 = tmpcount_1;
                label_1ilsu5.Text = tmpcount_1.ToString();
                u1_5.Text = oneha5.ToString();

                // Slot 6 follows the same CountOu_1 pattern as slots 2 to 5. The special range
                // applies only to slot 1.
                tmpcount_1 = CountOu_1 - CountHa_17_1 - oneha6;
                oneil6 = tmpcount_1;
                label_1ilsu6.Text = tmpcount_1.ToString();
                u1_6.Text = oneha6.ToString();
            }
        }

        /// <summary>
        /// Does the same queries and arithmetic as setilsu1() but runs them on the caller's
        /// connection. It never opens or closes that connection, so the connection must already be
        /// open and stays open afterwards.
        /// </summary>
        private void setilsu1(System.Data.OleDb.OleDbConnection Conn)
        {
            // The bounds are looked up on the same connection, and search_pililsu1(Conn) also
            // leaves it open.
            if (search_pililsu1(Conn) == "0")
            {
                label_1ilsu.Text = "0";
                oneil = oneil2 = oneil3 = oneil4 = oneil5 = oneil6 = 0;
                label_tilsu.Text = twoil.ToString();
                label_1ilsu2.Text = "0";
                label_tilsu2.Text = twoil2.ToString();
                label_1ilsu3.Text = "0";
                label_tilsu3.Text = twoil3.ToString();
                label_1ilsu4.Text = "0";
                label_tilsu4.Text = twoil4.ToString();
                label_1ilsu5.Text = "0";
                label_tilsu5.Text = twoil5.ToString();
                label_1ilsu6.Text = "0";
                label_tilsu6.Text = twoil6.ToString();
            }
            else
            {
                // As in the parameterless version, the bounds are fetched a second time. The parts
                // are [0] the abase '1' baseno, [1] the abase '4' baseno and [2] the abase '8'
                // baseno.
                string[] tmp_1 = search_pililsu1(Conn).Split('.');


                // The ranges and bcolor list are the same as in setilsu1(): CountOu_1 uses
                // [tmp_1[0], tmp_1[1]) and CountJjg_1 uses [tmp_1[2], tmp_1[1]).
                System.Data.OleDb.OleDbCommand oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(bcolor) From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + tmp_1[0] + ") and (mdno < " + tmp_1[1] + ")", Conn);
                int CountOu_1 = (int)oleDbCommand_1.ExecuteScalar();

                System.Data.OleDb.OleDbCommand oleDbCommand_11 = new System.Data.OleDb.OleDbCommand("Select count(bcolor) From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '14', '15', '28')) and (mdno >= " + tmp_1[2] + ") and (mdno < " + tmp_1[1] + ")", Conn);
                int CountJjg_1 = (int)oleDbCommand_11.ExecuteScalar();

                //************************************ 단위/지역 ************************************
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huweek) From huhangsa Where (huha = '3') and (y1 = '1') and (huno >= " + tmp_1[2] + ") and (huno < " + tmp_1[1] + ")", Conn);
                // The y1 count again uses the tmp_1[2] lower bound. y2 to y6 use tmp_1[0].
                int CountHa_12_1 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y2 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn);
                int CountHa_13_1 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y3 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn);
                int CountHa_14_1 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y4 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn);
                int CountHa_15_1 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y5 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn);
                int CountHa_16_1 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y6 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn);
                int CountHa_17_1 = (int)oleDbCommand_1.ExecuteScalar();

                //************************************ 공통 ************************************
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huweek) From huhangsa Where (huha = '6') and (y1 = '1') and (huno >= " + tmp_1[2] + ") and (huno < " + tmp_1[1] + ")", Conn);
                // These fields are shared with setilsu2, which reads them for the u3_* sums.
                oneha = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y2 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn);
                oneha2 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y3 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn);
                oneha3 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y4 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn);
                oneha4 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y5 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn);
                oneha5 = (int)oleDbCommand_1.ExecuteScalar();
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y6 = '1') and (huno >= " + tmp_1[0] + ") and (huno < " + tmp_1[1] + ")", Conn);
                oneha6 = (int)oleDbCommand_1.ExecuteScalar();

                // There is no Close here because the connection belongs to the caller. The slot
                // arithmetic is the same as in setilsu1().
                int tmpcount_1 = CountJjg_1 - CountHa_12_1 - oneha;
                oneil = tmpcount_1;

                label_1ilsu.Text = tmpcount_1.ToString();
                u1_1.Text = oneha.ToString();



                tmpcount_1 = CountOu_1 - CountHa_13_1 - oneha2;
                oneil2 = tmpcount_1;
                label_1ilsu2.Text = tmpcount_1.ToString();
                u1_2.Text = oneha2.ToString();

                tmpcount_1 = CountOu_1 - CountHa_14_1 - oneha3;
                oneil3 = tmpcount_1;
                label_1ilsu3.Text = tmpcount_1.ToString();
                u1_3.Text = oneha3.ToString();

                tmpcount_1 = CountOu_1 - CountHa_15_1 - oneha4;
                oneil4 = tmpcount_1;
                label_1ilsu4.Text = tmpcount_1.ToString();
                u1_4.Text = oneha4.ToString();

                tmpcount_1 = CountOu_1 - CountHa_16_1 - oneha5;
                oneil5 = tmpcount_1;
                label_1ilsu5.Text = tmpcount_1.ToString();
                u1_5.Text = oneha5.ToString();

                tmpcount_1 = CountOu_1 - CountHa_17_1 - oneha6;
                oneil6 = tmpcount_1;
                label_1ilsu6.Text = tmpcount_1.ToString();
                u1_6.Text = oneha6.ToString();
            
            
            }




        }
        /// <summary>
        /// Fills the part 2 labels (label_2ilsu*, u2_*), the combined labels (label_tilsu*, u3_*)
        /// and the fields twoil..twoil6 and twoha..twoha6. The combined values add the part 1
        /// fields left by the last setilsu1 call. Unlike part 1, every range here is closed (both
        /// ends included). Slots 1 to 5 run from the abase '4' bound to the abase '7' bound. Slot 6
        /// runs from the abase '4' bound to the abase '9' bound.
        /// </summary>
        private void setilsu2()
        {
            // "0" means basesmmd did not hold exactly five rows among the abase values
            // search_pililsu2 checks.
            if (search_pililsu2() == "0") 
            { 
                label_2ilsu.Text ="0";
                // With part 2 zeroed, each total shows only the stored part 1 value. The u2_* and
                // u3_* labels and the twoha fields are left as they were.
                twoil = twoil2 = twoil3 = twoil4 = twoil5 = twoil6 = 0;
                label_tilsu.Text = oneil.ToString();
                label_2ilsu2.Text = "0";
                label_tilsu2.Text = oneil2.ToString();
                label_2ilsu3.Text = "0";
                label_tilsu3.Text = oneil3.ToString();
                label_2ilsu4.Text = "0";
                label_tilsu4.Text = oneil4.ToString();
                label_2ilsu5.Text = "0";
                label_tilsu5.Text = oneil5.ToString();
                label_2ilsu6.Text = "0";
                label_tilsu6.Text = oneil6.ToString();
            }
            else
            {
                // The parts are [0] the abase '4' baseno, [1] the abase '7' baseno and [2] the
                // abase '9' baseno. In part 1, the abase '4' baseno is an excluded upper bound;
                // here it is an included lower bound. So an mdno equal to it is counted only in
                // part 2. For example, with "250.400.420", slots 1 to 5 cover 250..400 and slot 6
                // covers 250..420.
                string[] tmp_s = search_pililsu2().Split('.');

                // This connection is used by all fourteen queries and is closed once they finish.
                System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ConStr);
                Conn.Open();
  
                // CountOu uses a different bcolor list from part 1 and counts rows with tmp_s[0]
                // <= mdno <= tmp_s[1]. It is the base count for slots 1 to 5.
                System.Data.OleDb.OleDbCommand oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(bcolor) From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + tmp_s[0] + ") and (mdno <= " + tmp_s[1] + ")", Conn);
                int CountOu = (int)oleDbCommand.ExecuteScalar();

                // CountJjg widens the upper bound to tmp_s[2] and is used only for slot 6. Part 1
                // instead moves the lower bound for its slot 1.
                System.Data.OleDb.OleDbCommand oleDbCommand2 = new System.Data.OleDb.OleDbCommand("Select count(bcolor) From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + tmp_s[0] + ") and (mdno <= " + tmp_s[2] + ")", Conn);
                int CountJjg = (int)oleDbCommand2.ExecuteScalar();

                //************************************ 단위/지역 ************************************
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huweek) From huhangsa Where (huha = '3') and (y1 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                int CountHa_12 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y2 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                int CountHa_13 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y3 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                int CountHa_14 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y4 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                int CountHa_15 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y5 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                int CountHa_16 = (int)oleDbCommand.ExecuteScalar();
                // The y6 count runs up to tmp_s[2], matching CountJjg, so slot 6 subtracts over
                // the same range it counts.
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y6 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[2] + ")", Conn);
                int CountHa_17 = (int)oleDbCommand.ExecuteScalar();

                //************************************ 공통 ************************************
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huweek) From huhangsa Where (huha = '6') and (y1 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                twoha = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y2 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                twoha2 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y3 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                twoha3 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y4 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                twoha4 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y5 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                twoha5 = (int)oleDbCommand.ExecuteScalar();
                // As for huha '3', the y6 count uses the tmp_s[2] upper bound.
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y6 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[2] + ")", Conn);
                twoha6 = (int)oleDbCommand.ExecuteScalar();

                // The connection is closed before the labels are written.
                Conn.Close();

                // Slot 1 = CountOu minus both huha counts for y1. For example, 38 - 2 - 1 = 35. No
                // lower clamp is applied.
                int tmpcount = CountOu - CountHa_12 - twoha;
                twoil = tmpcount;
                label_2ilsu.Text = tmpcount.ToString();
                // The combined slot adds the part 1 value in oneil. That value is whatever the
                // last setilsu1 call stored, or zero before any call. For example, oneil 35 plus
                // twoil 35 shows 70.
                int tmp = oneil + twoil;
                label_tilsu.Text = tmp.ToString();
                u2_1.Text = twoha.ToString();
                // u3_1 sums the two parts' huha '6' counts. For example, oneha 2 plus twoha 1
                // shows 3.
                tmp =oneha + twoha;
                u3_1.Text = tmp.ToString();
                // Slots 2 to 5 repeat the pattern: subtract from CountOu, store in the twoil
                // field, show it, then show the sums with the oneil and oneha fields.
                tmpcount = CountOu - CountHa_13 - twoha2;
                twoil2 = tmpcount;
                label_2ilsu2.Text = tmpcount.ToString();
                tmp = oneil2 + twoil2;
                label_tilsu2.Text = tmp.ToString();
                u2_2.Text = twoha2.ToString();
                tmp = oneha2 + twoha2;
                u3_2.Text = tmp.ToString();
                tmpcount = CountOu - CountHa_14 - twoha3;
                twoil3 = tmpcount;
                label_2ilsu3.Text = tmpcount.ToString();
                tmp = oneil3 + twoil3;
                label_tilsu3.Text = tmp.ToString();
                u2_3.Text = twoha3.ToString();
                tmp = oneha3 + twoha3;
                u3_3.Text = tmp.ToString();
                tmpcount = CountOu - CountHa_15 - twoha4;
                twoil4 = tmpcount;
                label_2ilsu4.Text = tmpcount.ToString();
                tmp = oneil4 + twoil4;
                label_tilsu4.Text = tmp.ToString();
                u2_4.Text = twoha4.ToString();
                tmp = oneha4 + twoha4;
                u3_4.Text = tmp.ToString();
                tmpcount = CountOu - CountHa_16 - twoha5;
                twoil5 = tmpcount;
                label_2ilsu5.Text = tmpcount.ToString();
                tmp = oneil5 + twoil5;
                label_tilsu5.Text = tmp.ToString();
                u2_5.Text = twoha5.ToString();
                tmp = oneha5 + twoha5;
                u3_5.Text = tmp.ToString();
                // Slot 6 subtracts from CountJjg, the count over the wider tmp_s[0]..tmp_s[2]
                // range, instead of CountOu.
                tmpcount = CountJjg - CountHa_17 - twoha6;
                twoil6 = tmpcount;
                label_2ilsu6.Text = tmpcount.ToString();
                tmp = oneil6 + twoil6;
                label_tilsu6.Text = tmp.ToString();
                u2_6.Text = twoha6.ToString();
                tmp = oneha6 + twoha6;
                u3_6.Text = tmp.ToString();
            }
        }

        /// <summary>
        /// Does the same work as setilsu2() on the caller's connection. It neither opens nor closes
        /// that connection, so the connection must be open on entry.
        /// </summary>
        private void setilsu2(System.Data.OleDb.OleDbConnection Conn)
        {
            // The bounds lookup uses the caller's connection as well.
            if (search_pililsu2(Conn) == "0")
            {
                label_2ilsu.Text = "0";
                twoil = twoil2 = twoil3 = twoil4 = twoil5 = twoil6 = 0;
                label_tilsu.Text = oneil.ToString();
                label_2ilsu2.Text = "0";
                label_tilsu2.Text = oneil2.ToString();
                label_2ilsu3.Text = "0";
                label_tilsu3.Text = oneil3.ToString();
                label_2ilsu4.Text = "0";
                label_tilsu4.Text = oneil4.ToString();
                label_2ilsu5.Text = "0";
                label_tilsu5.Text = oneil5.ToString();
                label_2ilsu6.Text = "0";
                label_tilsu6.Text = oneil6.ToString();
            }
            else
            {
                // The bounds are fetched again on Conn and split into the abase '4', '7' and '9'
                // basenos.
                string[] tmp_s = search_pililsu2(Conn).Split('.');


                // The bcolor list and closed ranges are the same as in setilsu2().
                System.Data.OleDb.OleDbCommand oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(bcolor) From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + tmp_s[0] + ") and (mdno <= " + tmp_s[1] + ")",Conn);
                int CountOu = (int)oleDbCommand.ExecuteScalar();
                System.Data.OleDb.OleDbCommand oleDbCommand2 = new System.Data.OleDb.OleDbCommand("Select count(bcolor) From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', '20', '21', '22', '27', '25', '26')) and (mdno >= " + tmp_s[0] + ") and (mdno <= " + tmp_s[2] + ")", Conn);
                int CountJjg = (int)oleDbCommand2.ExecuteScalar();

                //************************************ 단위/지역 ************************************
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huweek) From huhangsa Where (huha = '3') and (y1 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                int CountHa_12 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y2 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")" , Conn);
                int CountHa_13 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y3 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                int CountHa_14 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y4 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                int CountHa_15 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y5 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                int CountHa_16 = (int)oleDbCommand.ExecuteScalar();
                // The y6 huha '3' count uses the tmp_s[2] upper bound, as in the parameterless
                // version.
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y6 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[2] + ")", Conn );
                int CountHa_17 = (int)oleDbCommand.ExecuteScalar();

                //************************************ 공통 ************************************
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huweek) From huhangsa Where (huha = '6') and (y1 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                twoha = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y2 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                twoha2 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y3 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                twoha3 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y4 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                twoha4 = (int)oleDbCommand.ExecuteScalar();
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y5 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[1] + ")", Conn);
                twoha5 = (int)oleDbCommand.ExecuteScalar();
                // The y6 huha '6' count also extends to tmp_s[2].
                oleDbCommand = new System.Data.OleDb.OleDbCommand("Select count(huno) From huhangsa Where (huha = '6') and (y6 = '1') and (huno >= " + tmp_s[0] + ") and (huno <= " + tmp_s[2] + ")", Conn);
                twoha6 = (int)oleDbCommand.ExecuteScalar();


                // The arithmetic is the same as in setilsu2(), and the connection stays open for
                // the caller.
                int tmpcount = CountOu - CountHa_12 - twoha;
                twoil = tmpcount;
                label_2ilsu.Text = tmpcount.ToString();
                int tmp = oneil + twoil;
                label_tilsu.Text = tmp.ToString();
                u2_1.Text = twoha.ToString();
                tmp = oneha + twoha;
                u3_1.Text = tmp.ToString();
                tmpcount = CountOu - CountHa_13 - twoha2;
                twoil2 = tmpcount;
                label_2ilsu2.Text = tmpcount.ToString();
                tmp = oneil2 + twoil2;
                label_tilsu2.Text = tmp.ToString();
                u2_2.Text = twoha2.ToString();
                tmp = oneha2 + twoha2;
                u3_2.Text = tmp.ToString();
                tmpcount = CountOu - CountHa_14 - twoha3;
                twoil3 = tmpcount;
                label_2ilsu3.Text = tmpcount.ToString();
                tmp = oneil3 + twoil3;
                label_tilsu3.Text = tmp.ToString();
                u2_3.Text = twoha3.ToString();
                tmp = oneha3 + twoha3;
                u3_3.Text = tmp.ToString();
                tmpcount = CountOu - CountHa_15 - twoha4;
                twoil4 = tmpcount;
                label_2ilsu4.Text = tmpcount.ToString();
                tmp = oneil4 + twoil4;
                label_tilsu4.Text = tmp.ToString();
                u2_4.Text = twoha4.ToString();
                tmp = oneha4 + twoha4;
                u3_4.Text = tmp.ToString();
                tmpcount = CountOu - CountHa_16 - twoha5;
                twoil5 = tmpcount;
                label_2ilsu5.Text = tmpcount.ToString();
                tmp = oneil5 + twoil5;
                label_tilsu5.Text = tmp.ToString();
                u2_5.Text = twoha5.ToString();
                tmp = oneha5 + twoha5;
                u3_5.Text = tmp.ToString();
                // Slot 6 is again based on CountJjg rather than CountOu.
                tmpcount = CountJjg - CountHa_17 - twoha6;
                twoil6 = tmpcount;
                label_2ilsu6.Text = tmpcount.ToString();
                tmp = oneil6 + twoil6;
                label_tilsu6.Text = tmp.ToString();
                u2_6.Text = twoha6.ToString();
                tmp = oneha6 + twoha6;
                u3_6.Text = tmp.ToString();
            }
        }

        /// <summary>
        /// Returns the part 1 bounds as "a.b.c", holding the baseno of the abase '1', '4' and '8'
        /// rows in that order. It returns "0" if the guard count is not exactly 5. The method opens
        /// and closes its own connection.
        /// </summary>
        private string search_pililsu1()
        {
            System.Data.OleDb.OleDbConnection Conn_1 = new System.Data.OleDb.OleDbConnection(ConStr);
            Conn_1.Open();
   
            // Rows with any of five abase values are counted, but '2' and '3' only take part in
            // this count and are never read. Only the total is compared, so any mix of these
            // values that adds up to 5 rows passes.
            System.Data.OleDb.OleDbCommand oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(abase) From basesmmd Where abase = '1' or abase = '4' or abase = '8' or abase = '2' or abase = '3'", Conn_1);
            int CountOu_1 = (int)oleDbCommand_1.ExecuteScalar();

            if (CountOu_1 == 5)
            {
                // Read() moves to the first row the provider returns, and column 0 is converted
                // with ToString(). Each reader is closed before the next command runs on the same
                // connection.
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '1' ", Conn_1);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_1 = oleDbCommand_1.ExecuteReader();
                oleDbDataReader_1.Read();
                string result_1 = oleDbDataReader_1[0].ToString();
                oleDbDataReader_1.Close();

                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '4' ", Conn_1);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_12 = oleDbCommand_1.ExecuteReader();
                oleDbDataReader_12.Read();
                string result_12 = oleDbDataReader_12[0].ToString();
                oleDbDataReader_12.Close();

                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '8' ",Conn_1);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_13 = oleDbCommand_1.ExecuteReader();
                oleDbDataReader_13.Read();
                string result_13 = oleDbDataReader_13[0].ToString();
                oleDbDataReader_13.Close();

                Conn_1.Close();

                // The order abase '1', '4', '8' sets the indexes setilsu1 uses: [0] is the lower
                // bound, [1] the upper bound, and [2] the slot 1 lower bound.
                return result_1 + "." + result_12 + "." + result_13;
            }
            else
            {
                // The connection is closed on this path too before returning the "0" sentinel.
                Conn_1.Close();
                return "0";
            }
        }

        /// <summary>
        /// Does the same lookup as search_pililsu1() on the caller's open connection and never
        /// closes it. The result format and the "0" sentinel are the same.
        /// </summary>
        private string search_pililsu1(System.Data.OleDb.OleDbConnection Conn)
        {

            // This is the same five-value guard count, with '2' and '3' used only here.
            System.Data.OleDb.OleDbCommand oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select count(abase) From basesmmd Where abase = '1' or abase = '4' or abase = '8' or abase = '2' or abase = '3'", Conn);
            int CountOu_1 = (int)oleDbCommand_1.ExecuteScalar();

            if (CountOu_1 == 5)
            {
                // Each reader is closed before the next ExecuteReader on the shared connection.
                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '1' ", Conn);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_1 = oleDbCommand_1.ExecuteReader();
                oleDbDataReader_1.Read();
                string result_1 = oleDbDataReader_1[0].ToString();
                oleDbDataReader_1.Close();

                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '4' ", Conn);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_12 = oleDbCommand_1.ExecuteReader();
                oleDbDataReader_12.Read();
                string result_12 = oleDbDataReader_12[0].ToString();
                oleDbDataReader_12.Close();

                oleDbCommand_1 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '8' ",Conn);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_13 = oleDbCommand_1.ExecuteReader();
                oleDbDataReader_13.Read();
                string result_13 = oleDbDataReader_13[0].ToString();
                oleDbDataReader_13.Close();


                // Returns the three basenos in the order abase '1', '4', '8', joined by dots.
                return result_1 + "." + result_12 + "." + result_13;
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Returns the part 2 bounds as "a.b.c", holding the baseno of the abase '4', '7' and '9'
        /// rows in that order. It returns "0" if the guard count is not exactly 5. The method opens
        /// and closes its own connection.
        /// </summary>
        private string search_pililsu2()
        {
            System.Data.OleDb.OleDbConnection Conn_2 = new System.Data.OleDb.OleDbConnection(ConStr);
            Conn_2.Open();

            // The guard counts rows with abase '4', '5', '6', '7' or '9'. '5' and '6' appear only
            // in this count. As in part 1, only the total of 5 is checked.
            System.Data.OleDb.OleDbCommand oleDbCommand_2 = new System.Data.OleDb.OleDbCommand("Select count(abase) From basesmmd Where abase = '4' or abase = '5' or abase = '6' or abase = '7' or abase = '9'", Conn_2);
            int CountOu_2 = (int)oleDbCommand_2.ExecuteScalar();

            if (CountOu_2 == 5)
            {
                // The abase '4' row is shared with part 1. Here its baseno becomes the included
                // lower bound of every part 2 range.
                oleDbCommand_2 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '4' ",Conn_2);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_2 = oleDbCommand_2.ExecuteReader();
                oleDbDataReader_2.Read();
                string result_2 = oleDbDataReader_2[0].ToString();
                oleDbDataReader_2.Close();

                // The abase '7' baseno becomes the included upper bound for slots 1 to 5.
                oleDbCommand_2 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '7' ",Conn_2);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_23 = oleDbCommand_2.ExecuteReader();
                oleDbDataReader_23.Read();
                string result_23 = oleDbDataReader_23[0].ToString();
                oleDbDataReader_23.Close();
                // The abase '9' baseno becomes the included upper bound for slot 6.
                oleDbCommand_2 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '9' ",Conn_2);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_24 = oleDbCommand_2.ExecuteReader();
                oleDbDataReader_24.Read();
                string result_24 = oleDbDataReader_24[0].ToString();
                oleDbDataReader_24.Close();

                Conn_2.Close();

                // The order '4', '7', '9' maps to tmp_s[0], tmp_s[1] and tmp_s[2] in setilsu2.
                return result_2 + "." + result_23 + "." + result_24;
            }
            else
            {

                // The connection is closed before the "0" sentinel is returned.
                Conn_2.Close();

                return "0";
            }
        }

        /// <summary>
        /// Does the same lookup as search_pililsu2() on the caller's open connection, leaving it
        /// open.
        /// </summary>
        private string search_pililsu2(System.Data.OleDb.OleDbConnection Conn)
        {


            // This is the same guard count over abase '4', '5', '6', '7' and '9'.
            System.Data.OleDb.OleDbCommand oleDbCommand_2 = new System.Data.OleDb.OleDbCommand("Select count(abase) From basesmmd Where abase = '4' or abase = '5' or abase = '6' or abase = '7' or abase = '9'",Conn);
            int CountOu_2 = (int)oleDbCommand_2.ExecuteScalar();

            if (CountOu_2 == 5)
            {
                // The three basenos are read one at a time, and each reader is closed before the
                // next command.
                oleDbCommand_2 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '4' ",Conn);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_2 = oleDbCommand_2.ExecuteReader();
                oleDbDataReader_2.Read();
                string result_2 = oleDbDataReader_2[0].ToString();
                oleDbDataReader_2.Close();

                oleDbCommand_2 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '7' ", Conn);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_23 = oleDbCommand_2.ExecuteReader();
                oleDbDataReader_23.Read();
                string result_23 = oleDbDataReader_23[0].ToString();
                oleDbDataReader_23.Close();
                oleDbCommand_2 = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '9' ", Conn);
                System.Data.OleDb.OleDbDataReader oleDbDataReader_24 = oleDbCommand_2.ExecuteReader();
                oleDbDataReader_24.Read();
                string result_24 = oleDbDataReader_24[0].ToString();
                oleDbDataReader_24.Close();


                // Returns the '4', '7' and '9' basenos joined by dots, in the order setilsu2
                // indexes them.
                return result_2 + "." + result_23 + "." + result_24;
            }
            else
            {



                // "0" is returned when the guard count is not 5. No other value is checked by the
                // callers.
                return "0";
            }
        }

    }
}
