/*
 * Sets position, fixed 19x15 size, default values and the shared year_table1_changesub handler for
 * a grid of year_table cells.
 */
using System.Drawing;
using System.Windows.Forms;
using year_table;
using dravalio.schoolmaster.applytime_com;
using sisucom;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.year_table_memo; //년계획

namespace year_main
{
    public sealed partial class Form1 : Form
    {
        /// <summary>
        /// Columns step 23 pixels in x and rows 16 in y, with Chasi counting 0 to 9 down each
        /// column; from year_table241, a new block of cells begins at (13, 227).
        /// </summary>
        private void InitializeComponentPart5()
        {
            ((System.Windows.Forms.Control)year_table190).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table190).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table190).MinimumSize = new System.Drawing.Size(19, 15);
            year_table190.Month_date = null;
            ((System.Windows.Forms.Control)year_table190).Name = "year_table190";
            year_table190.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table190).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table190).TabIndex = 189;
            year_table190.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table191
            // 
            ((System.Windows.Forms.Control)year_table191).AllowDrop = true;
            year_table191.Ayear = "1";
            year_table191.Chasi = 0;
            year_table191.Con_cha = null;
            year_table191.Label_text = "";
            ((System.Windows.Forms.Control)year_table191).Location = new System.Drawing.Point(516, 31);
            ((System.Windows.Forms.Control)year_table191).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table191).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table191).MinimumSize = new System.Drawing.Size(19, 15);
            year_table191.Month_date = null;
            ((System.Windows.Forms.Control)year_table191).Name = "year_table191";
            year_table191.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table191).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table191).TabIndex = 190;
            year_table191.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table192
            // 
            ((System.Windows.Forms.Control)year_table192).AllowDrop = true;
            year_table192.Ayear = "1";
            year_table192.Chasi = 1;
            year_table192.Con_cha = null;
            year_table192.Label_text = "";
            ((System.Windows.Forms.Control)year_table192).Location = new System.Drawing.Point(516, 47);
            ((System.Windows.Forms.Control)year_table192).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table192).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table192).MinimumSize = new System.Drawing.Size(19, 15);
            year_table192.Month_date = null;
            ((System.Windows.Forms.Control)year_table192).Name = "year_table192";
            year_table192.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table192).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table192).TabIndex = 191;
            year_table192.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table193
            // 
            ((System.Windows.Forms.Control)year_table193).AllowDrop = true;
            year_table193.Ayear = "1";
            year_table193.Chasi = 2;
            year_table193.Con_cha = null;
            year_table193.Label_text = "";
            ((System.Windows.Forms.Control)year_table193).Location = new System.Drawing.Point(516, 63);
            ((System.Windows.Forms.Control)year_table193).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table193).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table193).MinimumSize = new System.Drawing.Size(19, 15);
            year_table193.Month_date = null;
            ((System.Windows.Forms.Control)year_table193).Name = "year_table193";
            year_table193.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table193).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table193).TabIndex = 192;
            year_table193.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table194
            // 
            ((System.Windows.Forms.Control)year_table194).AllowDrop = true;
            year_table194.Ayear = "1";
            year_table194.Chasi = 3;
            year_table194.Con_cha = null;
            year_table194.Label_text = "";
            ((System.Windows.Forms.Control)year_table194).Location = new System.Drawing.Point(516, 79);
            ((System.Windows.Forms.Control)year_table194).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table194).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table194).MinimumSize = new System.Drawing.Size(19, 15);
            year_table194.Month_date = null;
            ((System.Windows.Forms.Control)year_table194).Name = "year_table194";
            year_table194.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table194).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table194).TabIndex = 193;
            year_table194.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table195
            // 
            ((System.Windows.Forms.Control)year_table195).AllowDrop = true;
            year_table195.Ayear = "1";
            year_table195.Chasi = 4;
            year_table195.Con_cha = null;
            year_table195.Label_text = "";
            ((System.Windows.Forms.Control)year_table195).Location = new System.Drawing.Point(516, 95);
            ((System.Windows.Forms.Control)year_table195).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table195).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table195).MinimumSize = new System.Drawing.Size(19, 15);
            year_table195.Month_date = null;
            ((System.Windows.Forms.Control)year_table195).Name = "year_table195";
            year_table195.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table195).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table195).TabIndex = 194;
            year_table195.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table196
            // 
            ((System.Windows.Forms.Control)year_table196).AllowDrop = true;
            year_table196.Ayear = "1";
            year_table196.Chasi = 5;
            year_table196.Con_cha = null;
            year_table196.Label_text = "";
            ((System.Windows.Forms.Control)year_table196).Location = new System.Drawing.Point(516, 111);
            ((System.Windows.Forms.Control)year_table196).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table196).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table196).MinimumSize = new System.Drawing.Size(19, 15);
            year_table196.Month_date = null;
            ((System.Windows.Forms.Control)year_table196).Name = "year_table196";
            year_table196.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table196).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table196).TabIndex = 195;
            year_table196.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table197
            // 
            ((System.Windows.Forms.Control)year_table197).AllowDrop = true;
            year_table197.Ayear = "1";
            year_table197.Chasi = 6;
            year_table197.Con_cha = null;
            year_table197.Label_text = "";
            ((System.Windows.Forms.Control)year_table197).Location = new System.Drawing.Point(516, 127);
            ((System.Windows.Forms.Control)year_table197).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table197).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table197).MinimumSize = new System.Drawing.Size(19, 15);
            year_table197.Month_date = null;
            ((System.Windows.Forms.Control)year_table197).Name = "year_table197";
            year_table197.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table197).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table197).TabIndex = 196;
            year_table197.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table198
            // 
            ((System.Windows.Forms.Control)year_table198).AllowDrop = true;
            year_table198.Ayear = "1";
            year_table198.Chasi = 7;
            year_table198.Con_cha = null;
            year_table198.Label_text = "";
            ((System.Windows.Forms.Control)year_table198).Location = new System.Drawing.Point(516, 143);
            ((System.Windows.Forms.Control)year_table198).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table198).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table198).MinimumSize = new System.Drawing.Size(19, 15);
            year_table198.Month_date = null;
            ((System.Windows.Forms.Control)year_table198).Name = "year_table198";
            year_table198.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table198).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table198).TabIndex = 197;
            year_table198.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table199
            // 
            ((System.Windows.Forms.Control)year_table199).AllowDrop = true;
            year_table199.Ayear = "1";
            year_table199.Chasi = 8;
            year_table199.Con_cha = null;
            year_table199.Label_text = "";
            ((System.Windows.Forms.Control)year_table199).Location = new System.Drawing.Point(516, 159);
            ((System.Windows.Forms.Control)year_table199).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table199).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table199).MinimumSize = new System.Drawing.Size(19, 15);
            year_table199.Month_date = null;
            ((System.Windows.Forms.Control)year_table199).Name = "year_table199";
            year_table199.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table199).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table199).TabIndex = 198;
            year_table199.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table200
            // 
            ((System.Windows.Forms.Control)year_table200).AllowDrop = true;
            year_table200.Ayear = "1";
            year_table200.Chasi = 9;
            year_table200.Con_cha = null;
            year_table200.Label_text = "";
            ((System.Windows.Forms.Control)year_table200).Location = new System.Drawing.Point(516, 175);
            ((System.Windows.Forms.Control)year_table200).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table200).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table200).MinimumSize = new System.Drawing.Size(19, 15);
            year_table200.Month_date = null;
            ((System.Windows.Forms.Control)year_table200).Name = "year_table200";
            year_table200.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table200).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table200).TabIndex = 199;
            year_table200.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table201
            // 
            ((System.Windows.Forms.Control)year_table201).AllowDrop = true;
            year_table201.Ayear = "1";
            year_table201.Chasi = 0;
            year_table201.Con_cha = null;
            year_table201.Label_text = "";
            ((System.Windows.Forms.Control)year_table201).Location = new System.Drawing.Point(539, 31);
            ((System.Windows.Forms.Control)year_table201).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table201).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table201).MinimumSize = new System.Drawing.Size(19, 15);
            year_table201.Month_date = null;
            ((System.Windows.Forms.Control)year_table201).Name = "year_table201";
            year_table201.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table201).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table201).TabIndex = 200;
            year_table201.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table202
            // 
            ((System.Windows.Forms.Control)year_table202).AllowDrop = true;
            year_table202.Ayear = "1";
            year_table202.Chasi = 1;
            year_table202.Con_cha = null;
            year_table202.Label_text = "";
            ((System.Windows.Forms.Control)year_table202).Location = new System.Drawing.Point(539, 47);
            ((System.Windows.Forms.Control)year_table202).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table202).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table202).MinimumSize = new System.Drawing.Size(19, 15);
            year_table202.Month_date = null;
            ((System.Windows.Forms.Control)year_table202).Name = "year_table202";
            year_table202.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table202).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table202).TabIndex = 201;
            year_table202.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table203
            // 
            ((System.Windows.Forms.Control)year_table203).AllowDrop = true;
            year_table203.Ayear = "1";
            year_table203.Chasi = 2;
            year_table203.Con_cha = null;
            year_table203.Label_text = "";
            ((System.Windows.Forms.Control)year_table203).Location = new System.Drawing.Point(539, 63);
            ((System.Windows.Forms.Control)year_table203).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table203).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table203).MinimumSize = new System.Drawing.Size(19, 15);
            year_table203.Month_date = null;
            ((System.Windows.Forms.Control)year_table203).Name = "year_table203";
            year_table203.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table203).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table203).TabIndex = 202;
            year_table203.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table204
            // 
            ((System.Windows.Forms.Control)year_table204).AllowDrop = true;
            year_table204.Ayear = "1";
            year_table204.Chasi = 3;
            year_table204.Con_cha = null;
            year_table204.Label_text = "";
            ((System.Windows.Forms.Control)year_table204).Location = new System.Drawing.Point(539, 79);
            ((System.Windows.Forms.Control)year_table204).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table204).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table204).MinimumSize = new System.Drawing.Size(19, 15);
            year_table204.Month_date = null;
            ((System.Windows.Forms.Control)year_table204).Name = "year_table204";
            year_table204.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table204).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table204).TabIndex = 203;
            year_table204.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table205
            // 
            ((System.Windows.Forms.Control)year_table205).AllowDrop = true;
            year_table205.Ayear = "1";
            year_table205.Chasi = 4;
            year_table205.Con_cha = null;
            year_table205.Label_text = "";
            ((System.Windows.Forms.Control)year_table205).Location = new System.Drawing.Point(539, 95);
            ((System.Windows.Forms.Control)year_table205).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table205).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table205).MinimumSize = new System.Drawing.Size(19, 15);
            year_table205.Month_date = null;
            ((System.Windows.Forms.Control)year_table205).Name = "year_table205";
            year_table205.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table205).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table205).TabIndex = 204;
            year_table205.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table206
            // 
            ((System.Windows.Forms.Control)year_table206).AllowDrop = true;
            year_table206.Ayear = "1";
            year_table206.Chasi = 5;
            year_table206.Con_cha = null;
            year_table206.Label_text = "";
            ((System.Windows.Forms.Control)year_table206).Location = new System.Drawing.Point(539, 111);
            ((System.Windows.Forms.Control)year_table206).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table206).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table206).MinimumSize = new System.Drawing.Size(19, 15);
            year_table206.Month_date = null;
            ((System.Windows.Forms.Control)year_table206).Name = "year_table206";
            year_table206.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table206).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table206).TabIndex = 205;
            year_table206.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table207
            // 
            ((System.Windows.Forms.Control)year_table207).AllowDrop = true;
            year_table207.Ayear = "1";
            year_table207.Chasi = 6;
            year_table207.Con_cha = null;
            year_table207.Label_text = "";
            ((System.Windows.Forms.Control)year_table207).Location = new System.Drawing.Point(539, 127);
            ((System.Windows.Forms.Control)year_table207).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table207).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table207).MinimumSize = new System.Drawing.Size(19, 15);
            year_table207.Month_date = null;
            ((System.Windows.Forms.Control)year_table207).Name = "year_table207";
            year_table207.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table207).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table207).TabIndex = 206;
            year_table207.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table208
            // 
            ((System.Windows.Forms.Control)year_table208).AllowDrop = true;
            year_table208.Ayear = "1";
            year_table208.Chasi = 7;
            year_table208.Con_cha = null;
            year_table208.Label_text = "";
            ((System.Windows.Forms.Control)year_table208).Location = new System.Drawing.Point(539, 143);
            ((System.Windows.Forms.Control)year_table208).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table208).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table208).MinimumSize = new System.Drawing.Size(19, 15);
            year_table208.Month_date = null;
            ((System.Windows.Forms.Control)year_table208).Name = "year_table208";
            year_table208.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table208).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table208).TabIndex = 207;
            year_table208.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table209
            // 
            ((System.Windows.Forms.Control)year_table209).AllowDrop = true;
            year_table209.Ayear = "1";
            year_table209.Chasi = 8;
            year_table209.Con_cha = null;
            year_table209.Label_text = "";
            ((System.Windows.Forms.Control)year_table209).Location = new System.Drawing.Point(539, 159);
            ((System.Windows.Forms.Control)year_table209).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table209).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table209).MinimumSize = new System.Drawing.Size(19, 15);
            year_table209.Month_date = null;
            ((System.Windows.Forms.Control)year_table209).Name = "year_table209";
            year_table209.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table209).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table209).TabIndex = 208;
            year_table209.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table210
            // 
            ((System.Windows.Forms.Control)year_table210).AllowDrop = true;
            year_table210.Ayear = "1";
            year_table210.Chasi = 9;
            year_table210.Con_cha = null;
            year_table210.Label_text = "";
            ((System.Windows.Forms.Control)year_table210).Location = new System.Drawing.Point(539, 175);
            ((System.Windows.Forms.Control)year_table210).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table210).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table210).MinimumSize = new System.Drawing.Size(19, 15);
            year_table210.Month_date = null;
            ((System.Windows.Forms.Control)year_table210).Name = "year_table210";
            year_table210.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table210).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table210).TabIndex = 209;
            year_table210.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table211
            // 
            ((System.Windows.Forms.Control)year_table211).AllowDrop = true;
            year_table211.Ayear = "1";
            year_table211.Chasi = 0;
            year_table211.Con_cha = null;
            year_table211.Label_text = "";
            ((System.Windows.Forms.Control)year_table211).Location = new System.Drawing.Point(562, 31);
            ((System.Windows.Forms.Control)year_table211).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table211).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table211).MinimumSize = new System.Drawing.Size(19, 15);
            year_table211.Month_date = null;
            ((System.Windows.Forms.Control)year_table211).Name = "year_table211";
            year_table211.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table211).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table211).TabIndex = 210;
            year_table211.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table212
            // 
            ((System.Windows.Forms.Control)year_table212).AllowDrop = true;
            year_table212.Ayear = "1";
            year_table212.Chasi = 1;
            year_table212.Con_cha = null;
            year_table212.Label_text = "";
            ((System.Windows.Forms.Control)year_table212).Location = new System.Drawing.Point(562, 47);
            ((System.Windows.Forms.Control)year_table212).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table212).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table212).MinimumSize = new System.Drawing.Size(19, 15);
            year_table212.Month_date = null;
            ((System.Windows.Forms.Control)year_table212).Name = "year_table212";
            year_table212.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table212).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table212).TabIndex = 211;
            year_table212.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table213
            // 
            ((System.Windows.Forms.Control)year_table213).AllowDrop = true;
            year_table213.Ayear = "1";
            year_table213.Chasi = 2;
            year_table213.Con_cha = null;
            year_table213.Label_text = "";
            ((System.Windows.Forms.Control)year_table213).Location = new System.Drawing.Point(562, 63);
            ((System.Windows.Forms.Control)year_table213).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table213).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table213).MinimumSize = new System.Drawing.Size(19, 15);
            year_table213.Month_date = null;
            ((System.Windows.Forms.Control)year_table213).Name = "year_table213";
            year_table213.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table213).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table213).TabIndex = 212;
            year_table213.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table214
            // 
            ((System.Windows.Forms.Control)year_table214).AllowDrop = true;
            year_table214.Ayear = "1";
            year_table214.Chasi = 3;
            year_table214.Con_cha = null;
            year_table214.Label_text = "";
            ((System.Windows.Forms.Control)year_table214).Location = new System.Drawing.Point(562, 79);
            ((System.Windows.Forms.Control)year_table214).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table214).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table214).MinimumSize = new System.Drawing.Size(19, 15);
            year_table214.Month_date = null;
            ((System.Windows.Forms.Control)year_table214).Name = "year_table214";
            year_table214.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table214).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table214).TabIndex = 213;
            year_table214.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table215
            // 
            ((System.Windows.Forms.Control)year_table215).AllowDrop = true;
            year_table215.Ayear = "1";
            year_table215.Chasi = 4;
            year_table215.Con_cha = null;
            year_table215.Label_text = "";
            ((System.Windows.Forms.Control)year_table215).Location = new System.Drawing.Point(562, 95);
            ((System.Windows.Forms.Control)year_table215).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table215).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table215).MinimumSize = new System.Drawing.Size(19, 15);
            year_table215.Month_date = null;
            ((System.Windows.Forms.Control)year_table215).Name = "year_table215";
            year_table215.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table215).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table215).TabIndex = 214;
            year_table215.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table216
            // 
            ((System.Windows.Forms.Control)year_table216).AllowDrop = true;
            year_table216.Ayear = "1";
            year_table216.Chasi = 5;
            year_table216.Con_cha = null;
            year_table216.Label_text = "";
            ((System.Windows.Forms.Control)year_table216).Location = new System.Drawing.Point(562, 111);
            ((System.Windows.Forms.Control)year_table216).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table216).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table216).MinimumSize = new System.Drawing.Size(19, 15);
            year_table216.Month_date = null;
            ((System.Windows.Forms.Control)year_table216).Name = "year_table216";
            year_table216.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table216).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table216).TabIndex = 215;
            year_table216.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table217
            // 
            ((System.Windows.Forms.Control)year_table217).AllowDrop = true;
            year_table217.Ayear = "1";
            year_table217.Chasi = 6;
            year_table217.Con_cha = null;
            year_table217.Label_text = "";
            ((System.Windows.Forms.Control)year_table217).Location = new System.Drawing.Point(562, 127);
            ((System.Windows.Forms.Control)year_table217).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table217).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table217).MinimumSize = new System.Drawing.Size(19, 15);
            year_table217.Month_date = null;
            ((System.Windows.Forms.Control)year_table217).Name = "year_table217";
            year_table217.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table217).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table217).TabIndex = 216;
            year_table217.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table218
            // 
            ((System.Windows.Forms.Control)year_table218).AllowDrop = true;
            year_table218.Ayear = "1";
            year_table218.Chasi = 7;
            year_table218.Con_cha = null;
            year_table218.Label_text = "";
            ((System.Windows.Forms.Control)year_table218).Location = new System.Drawing.Point(562, 143);
            ((System.Windows.Forms.Control)year_table218).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table218).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table218).MinimumSize = new System.Drawing.Size(19, 15);
            year_table218.Month_date = null;
            ((System.Windows.Forms.Control)year_table218).Name = "year_table218";
            year_table218.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table218).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table218).TabIndex = 217;
            year_table218.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table219
            // 
            ((System.Windows.Forms.Control)year_table219).AllowDrop = true;
            year_table219.Ayear = "1";
            year_table219.Chasi = 8;
            year_table219.Con_cha = null;
            year_table219.Label_text = "";
            ((System.Windows.Forms.Control)year_table219).Location = new System.Drawing.Point(562, 159);
            ((System.Windows.Forms.Control)year_table219).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table219).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table219).MinimumSize = new System.Drawing.Size(19, 15);
            year_table219.Month_date = null;
            ((System.Windows.Forms.Control)year_table219).Name = "year_table219";
            year_table219.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table219).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table219).TabIndex = 218;
            year_table219.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table220
            // 
            ((System.Windows.Forms.Control)year_table220).AllowDrop = true;
            year_table220.Ayear = "1";
            year_table220.Chasi = 9;
            year_table220.Con_cha = null;
            year_table220.Label_text = "";
            ((System.Windows.Forms.Control)year_table220).Location = new System.Drawing.Point(562, 175);
            ((System.Windows.Forms.Control)year_table220).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table220).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table220).MinimumSize = new System.Drawing.Size(19, 15);
            year_table220.Month_date = null;
            ((System.Windows.Forms.Control)year_table220).Name = "year_table220";
            year_table220.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table220).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table220).TabIndex = 219;
            year_table220.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table221
            // 
            ((System.Windows.Forms.Control)year_table221).AllowDrop = true;
            year_table221.Ayear = "1";
            year_table221.Chasi = 0;
            year_table221.Con_cha = null;
            year_table221.Label_text = "";
            ((System.Windows.Forms.Control)year_table221).Location = new System.Drawing.Point(585, 31);
            ((System.Windows.Forms.Control)year_table221).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table221).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table221).MinimumSize = new System.Drawing.Size(19, 15);
            year_table221.Month_date = null;
            ((System.Windows.Forms.Control)year_table221).Name = "year_table221";
            year_table221.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table221).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table221).TabIndex = 220;
            year_table221.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table222
            // 
            ((System.Windows.Forms.Control)year_table222).AllowDrop = true;
            year_table222.Ayear = "1";
            year_table222.Chasi = 1;
            year_table222.Con_cha = null;
            year_table222.Label_text = "";
            ((System.Windows.Forms.Control)year_table222).Location = new System.Drawing.Point(585, 47);
            ((System.Windows.Forms.Control)year_table222).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table222).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table222).MinimumSize = new System.Drawing.Size(19, 15);
            year_table222.Month_date = null;
            ((System.Windows.Forms.Control)year_table222).Name = "year_table222";
            year_table222.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table222).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table222).TabIndex = 221;
            year_table222.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table223
            // 
            ((System.Windows.Forms.Control)year_table223).AllowDrop = true;
            year_table223.Ayear = "1";
            year_table223.Chasi = 2;
            year_table223.Con_cha = null;
            year_table223.Label_text = "";
            ((System.Windows.Forms.Control)year_table223).Location = new System.Drawing.Point(585, 63);
            ((System.Windows.Forms.Control)year_table223).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table223).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table223).MinimumSize = new System.Drawing.Size(19, 15);
            year_table223.Month_date = null;
            ((System.Windows.Forms.Control)year_table223).Name = "year_table223";
            year_table223.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table223).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table223).TabIndex = 222;
            year_table223.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table224
            // 
            ((System.Windows.Forms.Control)year_table224).AllowDrop = true;
            year_table224.Ayear = "1";
            year_table224.Chasi = 3;
            year_table224.Con_cha = null;
            year_table224.Label_text = "";
            ((System.Windows.Forms.Control)year_table224).Location = new System.Drawing.Point(585, 79);
            ((System.Windows.Forms.Control)year_table224).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table224).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table224).MinimumSize = new System.Drawing.Size(19, 15);
            year_table224.Month_date = null;
            ((System.Windows.Forms.Control)year_table224).Name = "year_table224";
            year_table224.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table224).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table224).TabIndex = 223;
            year_table224.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table225
            // 
            ((System.Windows.Forms.Control)year_table225).AllowDrop = true;
            year_table225.Ayear = "1";
            year_table225.Chasi = 4;
            year_table225.Con_cha = null;
            year_table225.Label_text = "";
            ((System.Windows.Forms.Control)year_table225).Location = new System.Drawing.Point(585, 95);
            ((System.Windows.Forms.Control)year_table225).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table225).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table225).MinimumSize = new System.Drawing.Size(19, 15);
            year_table225.Month_date = null;
            ((System.Windows.Forms.Control)year_table225).Name = "year_table225";
            year_table225.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table225).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table225).TabIndex = 224;
            year_table225.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table226
            // 
            ((System.Windows.Forms.Control)year_table226).AllowDrop = true;
            year_table226.Ayear = "1";
            year_table226.Chasi = 5;
            year_table226.Con_cha = null;
            year_table226.Label_text = "";
            ((System.Windows.Forms.Control)year_table226).Location = new System.Drawing.Point(585, 111);
            ((System.Windows.Forms.Control)year_table226).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table226).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table226).MinimumSize = new System.Drawing.Size(19, 15);
            year_table226.Month_date = null;
            ((System.Windows.Forms.Control)year_table226).Name = "year_table226";
            year_table226.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table226).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table226).TabIndex = 225;
            year_table226.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table227
            // 
            ((System.Windows.Forms.Control)year_table227).AllowDrop = true;
            year_table227.Ayear = "1";
            year_table227.Chasi = 6;
            year_table227.Con_cha = null;
            year_table227.Label_text = "";
            ((System.Windows.Forms.Control)year_table227).Location = new System.Drawing.Point(585, 127);
            ((System.Windows.Forms.Control)year_table227).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table227).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table227).MinimumSize = new System.Drawing.Size(19, 15);
            year_table227.Month_date = null;
            ((System.Windows.Forms.Control)year_table227).Name = "year_table227";
            year_table227.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table227).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table227).TabIndex = 226;
            year_table227.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table228
            // 
            ((System.Windows.Forms.Control)year_table228).AllowDrop = true;
            year_table228.Ayear = "1";
            year_table228.Chasi = 7;
            year_table228.Con_cha = null;
            year_table228.Label_text = "";
            ((System.Windows.Forms.Control)year_table228).Location = new System.Drawing.Point(585, 143);
            ((System.Windows.Forms.Control)year_table228).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table228).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table228).MinimumSize = new System.Drawing.Size(19, 15);
            year_table228.Month_date = null;
            ((System.Windows.Forms.Control)year_table228).Name = "year_table228";
            year_table228.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table228).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table228).TabIndex = 227;
            year_table228.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table229
            // 
            ((System.Windows.Forms.Control)year_table229).AllowDrop = true;
            year_table229.Ayear = "1";
            year_table229.Chasi = 8;
            year_table229.Con_cha = null;
            year_table229.Label_text = "";
            ((System.Windows.Forms.Control)year_table229).Location = new System.Drawing.Point(585, 159);
            ((System.Windows.Forms.Control)year_table229).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table229).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table229).MinimumSize = new System.Drawing.Size(19, 15);
            year_table229.Month_date = null;
            ((System.Windows.Forms.Control)year_table229).Name = "year_table229";
            year_table229.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table229).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table229).TabIndex = 228;
            year_table229.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table230
            // 
            ((System.Windows.Forms.Control)year_table230).AllowDrop = true;
            year_table230.Ayear = "1";
            year_table230.Chasi = 9;
            year_table230.Con_cha = null;
            year_table230.Label_text = "";
            ((System.Windows.Forms.Control)year_table230).Location = new System.Drawing.Point(585, 175);
            ((System.Windows.Forms.Control)year_table230).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table230).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table230).MinimumSize = new System.Drawing.Size(19, 15);
            year_table230.Month_date = null;
            ((System.Windows.Forms.Control)year_table230).Name = "year_table230";
            year_table230.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table230).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table230).TabIndex = 229;
            year_table230.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table231
            // 
            ((System.Windows.Forms.Control)year_table231).AllowDrop = true;
            year_table231.Ayear = "1";
            year_table231.Chasi = 0;
            year_table231.Con_cha = null;
            year_table231.Label_text = "";
            ((System.Windows.Forms.Control)year_table231).Location = new System.Drawing.Point(608, 31);
            ((System.Windows.Forms.Control)year_table231).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table231).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table231).MinimumSize = new System.Drawing.Size(19, 15);
            year_table231.Month_date = null;
            ((System.Windows.Forms.Control)year_table231).Name = "year_table231";
            year_table231.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table231).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table231).TabIndex = 230;
            year_table231.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table232
            // 
            ((System.Windows.Forms.Control)year_table232).AllowDrop = true;
            year_table232.Ayear = "1";
            year_table232.Chasi = 1;
            year_table232.Con_cha = null;
            year_table232.Label_text = "";
            ((System.Windows.Forms.Control)year_table232).Location = new System.Drawing.Point(608, 47);
            ((System.Windows.Forms.Control)year_table232).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table232).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table232).MinimumSize = new System.Drawing.Size(19, 15);
            year_table232.Month_date = null;
            ((System.Windows.Forms.Control)year_table232).Name = "year_table232";
            year_table232.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table232).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table232).TabIndex = 231;
            year_table232.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table233
            // 
            ((System.Windows.Forms.Control)year_table233).AllowDrop = true;
            year_table233.Ayear = "1";
            year_table233.Chasi = 2;
            year_table233.Con_cha = null;
            year_table233.Label_text = "";
            ((System.Windows.Forms.Control)year_table233).Location = new System.Drawing.Point(608, 63);
            ((System.Windows.Forms.Control)year_table233).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table233).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table233).MinimumSize = new System.Drawing.Size(19, 15);
            year_table233.Month_date = null;
            ((System.Windows.Forms.Control)year_table233).Name = "year_table233";
            year_table233.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table233).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table233).TabIndex = 232;
            year_table233.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table234
            // 
            ((System.Windows.Forms.Control)year_table234).AllowDrop = true;
            year_table234.Ayear = "1";
            year_table234.Chasi = 3;
            year_table234.Con_cha = null;
            year_table234.Label_text = "";
            ((System.Windows.Forms.Control)year_table234).Location = new System.Drawing.Point(608, 79);
            ((System.Windows.Forms.Control)year_table234).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table234).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table234).MinimumSize = new System.Drawing.Size(19, 15);
            year_table234.Month_date = null;
            ((System.Windows.Forms.Control)year_table234).Name = "year_table234";
            year_table234.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table234).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table234).TabIndex = 233;
            year_table234.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table235
            // 
            ((System.Windows.Forms.Control)year_table235).AllowDrop = true;
            year_table235.Ayear = "1";
            year_table235.Chasi = 4;
            year_table235.Con_cha = null;
            year_table235.Label_text = "";
            ((System.Windows.Forms.Control)year_table235).Location = new System.Drawing.Point(608, 95);
            ((System.Windows.Forms.Control)year_table235).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table235).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table235).MinimumSize = new System.Drawing.Size(19, 15);
            year_table235.Month_date = null;
            ((System.Windows.Forms.Control)year_table235).Name = "year_table235";
            year_table235.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table235).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table235).TabIndex = 234;
            year_table235.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table236
            // 
            ((System.Windows.Forms.Control)year_table236).AllowDrop = true;
            year_table236.Ayear = "1";
            year_table236.Chasi = 5;
            year_table236.Con_cha = null;
            year_table236.Label_text = "";
            ((System.Windows.Forms.Control)year_table236).Location = new System.Drawing.Point(608, 111);
            ((System.Windows.Forms.Control)year_table236).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table236).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table236).MinimumSize = new System.Drawing.Size(19, 15);
            year_table236.Month_date = null;
            ((System.Windows.Forms.Control)year_table236).Name = "year_table236";
            year_table236.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table236).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table236).TabIndex = 235;
            year_table236.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table237
            // 
            ((System.Windows.Forms.Control)year_table237).AllowDrop = true;
            year_table237.Ayear = "1";
            year_table237.Chasi = 6;
            year_table237.Con_cha = null;
            year_table237.Label_text = "";
            ((System.Windows.Forms.Control)year_table237).Location = new System.Drawing.Point(608, 127);
            ((System.Windows.Forms.Control)year_table237).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table237).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table237).MinimumSize = new System.Drawing.Size(19, 15);
            year_table237.Month_date = null;
            ((System.Windows.Forms.Control)year_table237).Name = "year_table237";
            year_table237.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table237).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table237).TabIndex = 236;
            year_table237.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table238
            // 
            ((System.Windows.Forms.Control)year_table238).AllowDrop = true;
            year_table238.Ayear = "1";
            year_table238.Chasi = 7;
            year_table238.Con_cha = null;
            year_table238.Label_text = "";
            ((System.Windows.Forms.Control)year_table238).Location = new System.Drawing.Point(608, 143);
            ((System.Windows.Forms.Control)year_table238).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table238).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table238).MinimumSize = new System.Drawing.Size(19, 15);
            year_table238.Month_date = null;
            ((System.Windows.Forms.Control)year_table238).Name = "year_table238";
            year_table238.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table238).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table238).TabIndex = 237;
            year_table238.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table239
            // 
            ((System.Windows.Forms.Control)year_table239).AllowDrop = true;
            year_table239.Ayear = "1";
            year_table239.Chasi = 8;
            year_table239.Con_cha = null;
            year_table239.Label_text = "";
            ((System.Windows.Forms.Control)year_table239).Location = new System.Drawing.Point(608, 159);
            ((System.Windows.Forms.Control)year_table239).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table239).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table239).MinimumSize = new System.Drawing.Size(19, 15);
            year_table239.Month_date = null;
            ((System.Windows.Forms.Control)year_table239).Name = "year_table239";
            year_table239.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table239).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table239).TabIndex = 238;
            year_table239.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table240
            // 
            ((System.Windows.Forms.Control)year_table240).AllowDrop = true;
            year_table240.Ayear = "1";
            year_table240.Chasi = 9;
            year_table240.Con_cha = null;
            year_table240.Label_text = "";
            ((System.Windows.Forms.Control)year_table240).Location = new System.Drawing.Point(608, 175);
            ((System.Windows.Forms.Control)year_table240).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table240).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table240).MinimumSize = new System.Drawing.Size(19, 15);
            year_table240.Month_date = null;
            ((System.Windows.Forms.Control)year_table240).Name = "year_table240";
            year_table240.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table240).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table240).TabIndex = 239;
            year_table240.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table241
            // 
            ((System.Windows.Forms.Control)year_table241).AllowDrop = true;
            year_table241.Ayear = "1";
            year_table241.Chasi = 0;
            year_table241.Con_cha = null;
            year_table241.Label_text = "";
            ((System.Windows.Forms.Control)year_table241).Location = new System.Drawing.Point(13, 227);
            ((System.Windows.Forms.Control)year_table241).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table241).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table241).MinimumSize = new System.Drawing.Size(19, 15);
            year_table241.Month_date = null;
            ((System.Windows.Forms.Control)year_table241).Name = "year_table241";
            year_table241.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table241).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table241).TabIndex = 240;
            year_table241.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table242
            // 
            ((System.Windows.Forms.Control)year_table242).AllowDrop = true;
            year_table242.Ayear = "1";
            year_table242.Chasi = 1;
            year_table242.Con_cha = null;
            year_table242.Label_text = "";
            ((System.Windows.Forms.Control)year_table242).Location = new System.Drawing.Point(13, 243);
            ((System.Windows.Forms.Control)year_table242).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table242).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table242).MinimumSize = new System.Drawing.Size(19, 15);
            year_table242.Month_date = null;
            ((System.Windows.Forms.Control)year_table242).Name = "year_table242";
            year_table242.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table242).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table242).TabIndex = 241;
            year_table242.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table243
            // 
            ((System.Windows.Forms.Control)year_table243).AllowDrop = true;
            year_table243.Ayear = "1";
            year_table243.Chasi = 2;
            year_table243.Con_cha = null;
            year_table243.Label_text = "";
            ((System.Windows.Forms.Control)year_table243).Location = new System.Drawing.Point(13, 259);
            ((System.Windows.Forms.Control)year_table243).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table243).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table243).MinimumSize = new System.Drawing.Size(19, 15);
            year_table243.Month_date = null;
            ((System.Windows.Forms.Control)year_table243).Name = "year_table243";
            year_table243.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table243).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table243).TabIndex = 242;
            year_table243.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table244
            // 
            ((System.Windows.Forms.Control)year_table244).AllowDrop = true;
            year_table244.Ayear = "1";
            year_table244.Chasi = 3;
            year_table244.Con_cha = null;
            year_table244.Label_text = "";
            ((System.Windows.Forms.Control)year_table244).Location = new System.Drawing.Point(13, 275);
            ((System.Windows.Forms.Control)year_table244).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table244).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table244).MinimumSize = new System.Drawing.Size(19, 15);
            year_table244.Month_date = null;
            ((System.Windows.Forms.Control)year_table244).Name = "year_table244";
            year_table244.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table244).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table244).TabIndex = 243;
            year_table244.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table245
            // 
            ((System.Windows.Forms.Control)year_table245).AllowDrop = true;
            year_table245.Ayear = "1";
            year_table245.Chasi = 4;
            year_table245.Con_cha = null;
            year_table245.Label_text = "";
            ((System.Windows.Forms.Control)year_table245).Location = new System.Drawing.Point(13, 291);
            ((System.Windows.Forms.Control)year_table245).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table245).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table245).MinimumSize = new System.Drawing.Size(19, 15);
            year_table245.Month_date = null;
            ((System.Windows.Forms.Control)year_table245).Name = "year_table245";
            year_table245.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table245).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table245).TabIndex = 244;
            year_table245.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table246
            // 
            ((System.Windows.Forms.Control)year_table246).AllowDrop = true;
            year_table246.Ayear = "1";
            year_table246.Chasi = 5;
            year_table246.Con_cha = null;
            year_table246.Label_text = "";
            ((System.Windows.Forms.Control)year_table246).Location = new System.Drawing.Point(13, 307);
            ((System.Windows.Forms.Control)year_table246).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table246).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table246).MinimumSize = new System.Drawing.Size(19, 15);
            year_table246.Month_date = null;
            ((System.Windows.Forms.Control)year_table246).Name = "year_table246";
            year_table246.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table246).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table246).TabIndex = 245;
            year_table246.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table247
            // 
            ((System.Windows.Forms.Control)year_table247).AllowDrop = true;
            year_table247.Ayear = "1";
            ((System.Windows.Forms.Control)year_table247).CausesValidation = false;
            year_table247.Chasi = 6;
            year_table247.Con_cha = null;
            year_table247.Label_text = "";
            ((System.Windows.Forms.Control)year_table247).Location = new System.Drawing.Point(13, 323);
            ((System.Windows.Forms.Control)year_table247).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table247).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table247).MinimumSize = new System.Drawing.Size(19, 15);
            year_table247.Month_date = null;
            ((System.Windows.Forms.Control)year_table247).Name = "year_table247";
            year_table247.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table247).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table247).TabIndex = 246;
            year_table247.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table248
            // 
            ((System.Windows.Forms.Control)year_table248).AllowDrop = true;
            year_table248.Ayear = "1";
            year_table248.Chasi = 7;
            year_table248.Con_cha = null;
            year_table248.Label_text = "";
            ((System.Windows.Forms.Control)year_table248).Location = new System.Drawing.Point(13, 339);
            ((System.Windows.Forms.Control)year_table248).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table248).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table248).MinimumSize = new System.Drawing.Size(19, 15);
            year_table248.Month_date = null;
            ((System.Windows.Forms.Control)year_table248).Name = "year_table248";
            year_table248.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table248).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table248).TabIndex = 247;
            year_table248.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table249
            // 
            ((System.Windows.Forms.Control)year_table249).AllowDrop = true;
            year_table249.Ayear = "1";
            year_table249.Chasi = 8;
            year_table249.Con_cha = null;
            year_table249.Label_text = "";
            ((System.Windows.Forms.Control)year_table249).Location = new System.Drawing.Point(13, 355);
            ((System.Windows.Forms.Control)year_table249).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table249).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table249).MinimumSize = new System.Drawing.Size(19, 15);
            year_table249.Month_date = null;
            ((System.Windows.Forms.Control)year_table249).Name = "year_table249";
            year_table249.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table249).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table249).TabIndex = 248;
            year_table249.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table250
            // 
            ((System.Windows.Forms.Control)year_table250).AllowDrop = true;
            year_table250.Ayear = "1";
            year_table250.Chasi = 9;
            year_table250.Con_cha = null;
            year_table250.Label_text = "";
            ((System.Windows.Forms.Control)year_table250).Location = new System.Drawing.Point(13, 371);
            ((System.Windows.Forms.Control)year_table250).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table250).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table250).MinimumSize = new System.Drawing.Size(19, 15);
            year_table250.Month_date = null;
            ((System.Windows.Forms.Control)year_table250).Name = "year_table250";
            year_table250.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table250).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table250).TabIndex = 249;
            year_table250.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table251
            // 
            ((System.Windows.Forms.Control)year_table251).AllowDrop = true;
            year_table251.Ayear = "1";
            year_table251.Chasi = 0;
            year_table251.Con_cha = null;
            year_table251.Label_text = "";
            ((System.Windows.Forms.Control)year_table251).Location = new System.Drawing.Point(36, 227);
            ((System.Windows.Forms.Control)year_table251).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)year_table251).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table251).MinimumSize = new System.Drawing.Size(19, 15);
            year_table251.Month_date = null;
            ((System.Windows.Forms.Control)year_table251).Name = "year_table251";
            year_table251.Pre_schedule = 1;
            ((System.Windows.Forms.Control)year_table251).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)year_table251).TabIndex = 250;
            year_table251.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);
            // 
            // year_table252
            // 
            ((System.Windows.Forms.Control)year_table252).AllowDrop = true;
            year_table252.Ayear = "1";
            year_table252.Chasi = 1;
            year_table252.Con_cha = null;
            year_table252.Label_text = "";
            ((System.Windows.Forms.Control)year_table252).Location = new System.Drawing.Point(36, 243);
            ((System.Windows.Forms.Control)year_table252).Margin = new System.Windows.Forms.Padding(2);
        }
    }
}
