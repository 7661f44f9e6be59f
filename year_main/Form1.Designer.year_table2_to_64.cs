/*
 * Sets fixed layout, defaults and one shared change handler for a grid of cells.
 */
namespace year_main
{
    public sealed partial class Form1
    {
        /// <summary>
        /// Rows step 16 px and Chasi counts up from 0 down each column.
        /// </summary>
        private void InitializeComponentPart2()
        {
            ((System.Windows.Forms.Control)this.year_table2).Location = new System.Drawing.Point(13, 47);
            ((System.Windows.Forms.Control)this.year_table2).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table2).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table2).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table2.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table2).Name = "year_table2";
            this.year_table2.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table2).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table2).TabIndex = 1;
            this.year_table2.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table3
            // 
            ((System.Windows.Forms.Control)this.year_table3).AllowDrop = true;
            this.year_table3.Ayear = "1";
            this.year_table3.Chasi = 2;
            this.year_table3.Con_cha = null;
            this.year_table3.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table3).Location = new System.Drawing.Point(13, 63);
            ((System.Windows.Forms.Control)this.year_table3).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table3).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table3).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table3.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table3).Name = "year_table3";
            this.year_table3.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table3).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table3).TabIndex = 2;
            this.year_table3.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table4
            // 
            ((System.Windows.Forms.Control)this.year_table4).AllowDrop = true;
            this.year_table4.Ayear = "1";
            this.year_table4.Chasi = 3;
            this.year_table4.Con_cha = null;
            this.year_table4.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table4).Location = new System.Drawing.Point(13, 79);
            ((System.Windows.Forms.Control)this.year_table4).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table4).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table4).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table4.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table4).Name = "year_table4";
            this.year_table4.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table4).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table4).TabIndex = 3;
            this.year_table4.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table5
            // 
            ((System.Windows.Forms.Control)this.year_table5).AllowDrop = true;
            this.year_table5.Ayear = "1";
            this.year_table5.Chasi = 4;
            this.year_table5.Con_cha = null;
            this.year_table5.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table5).Location = new System.Drawing.Point(13, 95);
            ((System.Windows.Forms.Control)this.year_table5).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table5).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table5).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table5.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table5).Name = "year_table5";
            this.year_table5.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table5).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table5).TabIndex = 4;
            this.year_table5.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table6
            // 
            ((System.Windows.Forms.Control)this.year_table6).AllowDrop = true;
            this.year_table6.Ayear = "1";
            this.year_table6.Chasi = 5;
            this.year_table6.Con_cha = null;
            this.year_table6.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table6).Location = new System.Drawing.Point(13, 111);
            ((System.Windows.Forms.Control)this.year_table6).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table6).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table6).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table6.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table6).Name = "year_table6";
            this.year_table6.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table6).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table6).TabIndex = 5;
            this.year_table6.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table7
            // 
            ((System.Windows.Forms.Control)this.year_table7).AllowDrop = true;
            this.year_table7.Ayear = "1";
            this.year_table7.Chasi = 6;
            this.year_table7.Con_cha = null;
            this.year_table7.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table7).Location = new System.Drawing.Point(13, 127);
            ((System.Windows.Forms.Control)this.year_table7).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table7).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table7).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table7.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table7).Name = "year_table7";
            this.year_table7.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table7).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table7).TabIndex = 6;
            this.year_table7.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table8
            // 
            ((System.Windows.Forms.Control)this.year_table8).AllowDrop = true;
            this.year_table8.Ayear = "1";
            this.year_table8.Chasi = 7;
            this.year_table8.Con_cha = null;
            this.year_table8.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table8).Location = new System.Drawing.Point(13, 143);
            ((System.Windows.Forms.Control)this.year_table8).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table8).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table8).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table8.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table8).Name = "year_table8";
            this.year_table8.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table8).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table8).TabIndex = 7;
            this.year_table8.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table9
            // 
            ((System.Windows.Forms.Control)this.year_table9).AllowDrop = true;
            this.year_table9.Ayear = "1";
            this.year_table9.Chasi = 8;
            this.year_table9.Con_cha = null;
            this.year_table9.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table9).Location = new System.Drawing.Point(13, 159);
            ((System.Windows.Forms.Control)this.year_table9).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table9).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table9).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table9.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table9).Name = "year_table9";
            this.year_table9.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table9).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table9).TabIndex = 8;
            this.year_table9.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table10
            // 
            ((System.Windows.Forms.Control)this.year_table10).AllowDrop = true;
            this.year_table10.Ayear = "1";
            this.year_table10.Chasi = 9;
            this.year_table10.Con_cha = null;
            this.year_table10.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table10).Location = new System.Drawing.Point(13, 175);
            ((System.Windows.Forms.Control)this.year_table10).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table10).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table10).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table10.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table10).Name = "year_table10";
            this.year_table10.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table10).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table10).TabIndex = 9;
            this.year_table10.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table11
            // 
            ((System.Windows.Forms.Control)this.year_table11).AllowDrop = true;
            this.year_table11.Ayear = "1";
            this.year_table11.Chasi = 0;
            this.year_table11.Con_cha = null;
            this.year_table11.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table11).Location = new System.Drawing.Point(36, 31);
            ((System.Windows.Forms.Control)this.year_table11).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table11).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table11).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table11.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table11).Name = "year_table11";
            this.year_table11.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table11).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table11).TabIndex = 10;
            this.year_table11.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table12
            // 
            ((System.Windows.Forms.Control)this.year_table12).AllowDrop = true;
            this.year_table12.Ayear = "1";
            this.year_table12.Chasi = 1;
            this.year_table12.Con_cha = null;
            this.year_table12.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table12).Location = new System.Drawing.Point(36, 47);
            ((System.Windows.Forms.Control)this.year_table12).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table12).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table12).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table12.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table12).Name = "year_table12";
            this.year_table12.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table12).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table12).TabIndex = 11;
            this.year_table12.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table13
            // 
            ((System.Windows.Forms.Control)this.year_table13).AllowDrop = true;
            this.year_table13.Ayear = "1";
            this.year_table13.Chasi = 2;
            this.year_table13.Con_cha = null;
            this.year_table13.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table13).Location = new System.Drawing.Point(36, 63);
            ((System.Windows.Forms.Control)this.year_table13).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table13).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table13).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table13.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table13).Name = "year_table13";
            this.year_table13.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table13).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table13).TabIndex = 12;
            this.year_table13.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table14
            // 
            ((System.Windows.Forms.Control)this.year_table14).AllowDrop = true;
            this.year_table14.Ayear = "1";
            this.year_table14.Chasi = 3;
            this.year_table14.Con_cha = null;
            this.year_table14.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table14).Location = new System.Drawing.Point(36, 79);
            ((System.Windows.Forms.Control)this.year_table14).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table14).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table14).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table14.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table14).Name = "year_table14";
            this.year_table14.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table14).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table14).TabIndex = 13;
            this.year_table14.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table15
            // 
            ((System.Windows.Forms.Control)this.year_table15).AllowDrop = true;
            this.year_table15.Ayear = "1";
            this.year_table15.Chasi = 4;
            this.year_table15.Con_cha = null;
            this.year_table15.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table15).Location = new System.Drawing.Point(36, 95);
            ((System.Windows.Forms.Control)this.year_table15).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table15).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table15).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table15.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table15).Name = "year_table15";
            this.year_table15.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table15).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table15).TabIndex = 14;
            this.year_table15.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table16
            // 
            ((System.Windows.Forms.Control)this.year_table16).AllowDrop = true;
            this.year_table16.Ayear = "1";
            this.year_table16.Chasi = 5;
            this.year_table16.Con_cha = null;
            this.year_table16.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table16).Location = new System.Drawing.Point(36, 111);
            ((System.Windows.Forms.Control)this.year_table16).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table16).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table16).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table16.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table16).Name = "year_table16";
            this.year_table16.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table16).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table16).TabIndex = 15;
            this.year_table16.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table17
            // 
            ((System.Windows.Forms.Control)this.year_table17).AllowDrop = true;
            this.year_table17.Ayear = "1";
            this.year_table17.Chasi = 6;
            this.year_table17.Con_cha = null;
            this.year_table17.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table17).Location = new System.Drawing.Point(36, 127);
            ((System.Windows.Forms.Control)this.year_table17).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table17).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table17).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table17.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table17).Name = "year_table17";
            this.year_table17.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table17).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table17).TabIndex = 16;
            this.year_table17.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table18
            // 
            ((System.Windows.Forms.Control)this.year_table18).AllowDrop = true;
            this.year_table18.Ayear = "1";
            this.year_table18.Chasi = 7;
            this.year_table18.Con_cha = null;
            this.year_table18.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table18).Location = new System.Drawing.Point(36, 143);
            ((System.Windows.Forms.Control)this.year_table18).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table18).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table18).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table18.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table18).Name = "year_table18";
            this.year_table18.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table18).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table18).TabIndex = 17;
            this.year_table18.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table19
            // 
            ((System.Windows.Forms.Control)this.year_table19).AllowDrop = true;
            this.year_table19.Ayear = "1";
            this.year_table19.Chasi = 8;
            this.year_table19.Con_cha = null;
            this.year_table19.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table19).Location = new System.Drawing.Point(36, 159);
            ((System.Windows.Forms.Control)this.year_table19).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table19).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table19).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table19.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table19).Name = "year_table19";
            this.year_table19.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table19).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table19).TabIndex = 18;
            this.year_table19.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table20
            // 
            ((System.Windows.Forms.Control)this.year_table20).AllowDrop = true;
            this.year_table20.Ayear = "1";
            this.year_table20.Chasi = 9;
            this.year_table20.Con_cha = null;
            this.year_table20.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table20).Location = new System.Drawing.Point(36, 175);
            ((System.Windows.Forms.Control)this.year_table20).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table20).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table20).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table20.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table20).Name = "year_table20";
            this.year_table20.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table20).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table20).TabIndex = 19;
            this.year_table20.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table21
            // 
            ((System.Windows.Forms.Control)this.year_table21).AllowDrop = true;
            this.year_table21.Ayear = "1";
            this.year_table21.Chasi = 0;
            this.year_table21.Con_cha = null;
            this.year_table21.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table21).Location = new System.Drawing.Point(59, 31);
            ((System.Windows.Forms.Control)this.year_table21).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table21).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table21).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table21.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table21).Name = "year_table21";
            this.year_table21.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table21).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table21).TabIndex = 20;
            this.year_table21.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table22
            // 
            ((System.Windows.Forms.Control)this.year_table22).AllowDrop = true;
            this.year_table22.Ayear = "1";
            this.year_table22.Chasi = 1;
            this.year_table22.Con_cha = null;
            this.year_table22.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table22).Location = new System.Drawing.Point(59, 47);
            ((System.Windows.Forms.Control)this.year_table22).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table22).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table22).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table22.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table22).Name = "year_table22";
            this.year_table22.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table22).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table22).TabIndex = 21;
            this.year_table22.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table23
            // 
            ((System.Windows.Forms.Control)this.year_table23).AllowDrop = true;
            this.year_table23.Ayear = "1";
            this.year_table23.Chasi = 2;
            this.year_table23.Con_cha = null;
            this.year_table23.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table23).Location = new System.Drawing.Point(59, 63);
            ((System.Windows.Forms.Control)this.year_table23).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table23).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table23).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table23.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table23).Name = "year_table23";
            this.year_table23.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table23).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table23).TabIndex = 22;
            this.year_table23.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table24
            // 
            ((System.Windows.Forms.Control)this.year_table24).AllowDrop = true;
            this.year_table24.Ayear = "1";
            this.year_table24.Chasi = 3;
            this.year_table24.Con_cha = null;
            this.year_table24.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table24).Location = new System.Drawing.Point(59, 79);
            ((System.Windows.Forms.Control)this.year_table24).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table24).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table24).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table24.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table24).Name = "year_table24";
            this.year_table24.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table24).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table24).TabIndex = 23;
            this.year_table24.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table25
            // 
            ((System.Windows.Forms.Control)this.year_table25).AllowDrop = true;
            this.year_table25.Ayear = "1";
            this.year_table25.Chasi = 4;
            this.year_table25.Con_cha = null;
            this.year_table25.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table25).Location = new System.Drawing.Point(59, 95);
            ((System.Windows.Forms.Control)this.year_table25).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table25).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table25).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table25.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table25).Name = "year_table25";
            this.year_table25.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table25).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table25).TabIndex = 24;
            this.year_table25.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table26
            // 
            ((System.Windows.Forms.Control)this.year_table26).AllowDrop = true;
            this.year_table26.Ayear = "1";
            this.year_table26.Chasi = 5;
            this.year_table26.Con_cha = null;
            this.year_table26.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table26).Location = new System.Drawing.Point(59, 111);
            ((System.Windows.Forms.Control)this.year_table26).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table26).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table26).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table26.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table26).Name = "year_table26";
            this.year_table26.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table26).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table26).TabIndex = 25;
            this.year_table26.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table27
            // 
            ((System.Windows.Forms.Control)this.year_table27).AllowDrop = true;
            this.year_table27.Ayear = "1";
            this.year_table27.Chasi = 6;
            this.year_table27.Con_cha = null;
            this.year_table27.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table27).Location = new System.Drawing.Point(59, 127);
            ((System.Windows.Forms.Control)this.year_table27).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table27).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table27).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table27.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table27).Name = "year_table27";
            this.year_table27.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table27).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table27).TabIndex = 26;
            this.year_table27.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table28
            // 
            ((System.Windows.Forms.Control)this.year_table28).AllowDrop = true;
            this.year_table28.Ayear = "1";
            this.year_table28.Chasi = 7;
            this.year_table28.Con_cha = null;
            this.year_table28.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table28).Location = new System.Drawing.Point(59, 143);
            ((System.Windows.Forms.Control)this.year_table28).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table28).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table28).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table28.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table28).Name = "year_table28";
            this.year_table28.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table28).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table28).TabIndex = 27;
            this.year_table28.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table29
            // 
            ((System.Windows.Forms.Control)this.year_table29).AllowDrop = true;
            this.year_table29.Ayear = "1";
            this.year_table29.Chasi = 8;
            this.year_table29.Con_cha = null;
            this.year_table29.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table29).Location = new System.Drawing.Point(59, 159);
            ((System.Windows.Forms.Control)this.year_table29).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table29).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table29).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table29.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table29).Name = "year_table29";
            this.year_table29.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table29).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table29).TabIndex = 28;
            this.year_table29.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table30
            // 
            ((System.Windows.Forms.Control)this.year_table30).AllowDrop = true;
            this.year_table30.Ayear = "1";
            this.year_table30.Chasi = 9;
            this.year_table30.Con_cha = null;
            this.year_table30.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table30).Location = new System.Drawing.Point(59, 175);
            ((System.Windows.Forms.Control)this.year_table30).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table30).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table30).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table30.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table30).Name = "year_table30";
            this.year_table30.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table30).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table30).TabIndex = 29;
            this.year_table30.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table31
            // 
            ((System.Windows.Forms.Control)this.year_table31).AllowDrop = true;
            this.year_table31.Ayear = "1";
            this.year_table31.Chasi = 0;
            this.year_table31.Con_cha = null;
            this.year_table31.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table31).Location = new System.Drawing.Point(82, 31);
            ((System.Windows.Forms.Control)this.year_table31).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table31).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table31).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table31.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table31).Name = "year_table31";
            this.year_table31.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table31).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table31).TabIndex = 30;
            this.year_table31.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table32
            // 
            ((System.Windows.Forms.Control)this.year_table32).AllowDrop = true;
            this.year_table32.Ayear = "1";
            this.year_table32.Chasi = 1;
            this.year_table32.Con_cha = null;
            this.year_table32.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table32).Location = new System.Drawing.Point(82, 47);
            ((System.Windows.Forms.Control)this.year_table32).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table32).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table32).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table32.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table32).Name = "year_table32";
            this.year_table32.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table32).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table32).TabIndex = 31;
            this.year_table32.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table33
            // 
            ((System.Windows.Forms.Control)this.year_table33).AllowDrop = true;
            this.year_table33.Ayear = "1";
            this.year_table33.Chasi = 2;
            this.year_table33.Con_cha = null;
            this.year_table33.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table33).Location = new System.Drawing.Point(82, 63);
            ((System.Windows.Forms.Control)this.year_table33).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table33).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table33).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table33.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table33).Name = "year_table33";
            this.year_table33.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table33).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table33).TabIndex = 32;
            this.year_table33.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table34
            // 
            ((System.Windows.Forms.Control)this.year_table34).AllowDrop = true;
            this.year_table34.Ayear = "1";
            this.year_table34.Chasi = 3;
            this.year_table34.Con_cha = null;
            this.year_table34.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table34).Location = new System.Drawing.Point(82, 79);
            ((System.Windows.Forms.Control)this.year_table34).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table34).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table34).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table34.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table34).Name = "year_table34";
            this.year_table34.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table34).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table34).TabIndex = 33;
            this.year_table34.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table35
            // 
            ((System.Windows.Forms.Control)this.year_table35).AllowDrop = true;
            this.year_table35.Ayear = "1";
            this.year_table35.Chasi = 4;
            this.year_table35.Con_cha = null;
            this.year_table35.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table35).Location = new System.Drawing.Point(82, 95);
            ((System.Windows.Forms.Control)this.year_table35).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table35).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table35).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table35.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table35).Name = "year_table35";
            this.year_table35.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table35).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table35).TabIndex = 34;
            this.year_table35.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table36
            // 
            ((System.Windows.Forms.Control)this.year_table36).AllowDrop = true;
            this.year_table36.Ayear = "1";
            this.year_table36.Chasi = 5;
            this.year_table36.Con_cha = null;
            this.year_table36.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table36).Location = new System.Drawing.Point(82, 111);
            ((System.Windows.Forms.Control)this.year_table36).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table36).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table36).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table36.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table36).Name = "year_table36";
            this.year_table36.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table36).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table36).TabIndex = 35;
            this.year_table36.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table37
            // 
            ((System.Windows.Forms.Control)this.year_table37).AllowDrop = true;
            this.year_table37.Ayear = "1";
            this.year_table37.Chasi = 6;
            this.year_table37.Con_cha = null;
            this.year_table37.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table37).Location = new System.Drawing.Point(82, 127);
            ((System.Windows.Forms.Control)this.year_table37).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table37).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table37).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table37.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table37).Name = "year_table37";
            this.year_table37.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table37).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table37).TabIndex = 36;
            this.year_table37.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table38
            // 
            ((System.Windows.Forms.Control)this.year_table38).AllowDrop = true;
            this.year_table38.Ayear = "1";
            this.year_table38.Chasi = 7;
            this.year_table38.Con_cha = null;
            this.year_table38.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table38).Location = new System.Drawing.Point(82, 143);
            ((System.Windows.Forms.Control)this.year_table38).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table38).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table38).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table38.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table38).Name = "year_table38";
            this.year_table38.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table38).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table38).TabIndex = 37;
            this.year_table38.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table39
            // 
            ((System.Windows.Forms.Control)this.year_table39).AllowDrop = true;
            this.year_table39.Ayear = "1";
            this.year_table39.Chasi = 8;
            this.year_table39.Con_cha = null;
            this.year_table39.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table39).Location = new System.Drawing.Point(82, 159);
            ((System.Windows.Forms.Control)this.year_table39).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table39).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table39).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table39.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table39).Name = "year_table39";
            this.year_table39.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table39).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table39).TabIndex = 38;
            this.year_table39.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table40
            // 
            ((System.Windows.Forms.Control)this.year_table40).AllowDrop = true;
            this.year_table40.Ayear = "1";
            this.year_table40.Chasi = 9;
            this.year_table40.Con_cha = null;
            this.year_table40.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table40).Location = new System.Drawing.Point(82, 175);
            ((System.Windows.Forms.Control)this.year_table40).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table40).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table40).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table40.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table40).Name = "year_table40";
            this.year_table40.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table40).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table40).TabIndex = 39;
            this.year_table40.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table41
            // 
            ((System.Windows.Forms.Control)this.year_table41).AllowDrop = true;
            this.year_table41.Ayear = "1";
            this.year_table41.Chasi = 0;
            this.year_table41.Con_cha = null;
            this.year_table41.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table41).Location = new System.Drawing.Point(105, 31);
            ((System.Windows.Forms.Control)this.year_table41).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table41).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table41).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table41.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table41).Name = "year_table41";
            this.year_table41.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table41).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table41).TabIndex = 40;
            this.year_table41.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table42
            // 
            ((System.Windows.Forms.Control)this.year_table42).AllowDrop = true;
            this.year_table42.Ayear = "1";
            this.year_table42.Chasi = 1;
            this.year_table42.Con_cha = null;
            this.year_table42.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table42).Location = new System.Drawing.Point(105, 47);
            ((System.Windows.Forms.Control)this.year_table42).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table42).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table42).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table42.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table42).Name = "year_table42";
            this.year_table42.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table42).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table42).TabIndex = 41;
            this.year_table42.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table43
            // 
            ((System.Windows.Forms.Control)this.year_table43).AllowDrop = true;
            this.year_table43.Ayear = "1";
            this.year_table43.Chasi = 2;
            this.year_table43.Con_cha = null;
            this.year_table43.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table43).Location = new System.Drawing.Point(105, 63);
            ((System.Windows.Forms.Control)this.year_table43).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table43).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table43).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table43.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table43).Name = "year_table43";
            this.year_table43.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table43).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table43).TabIndex = 42;
            this.year_table43.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table44
            // 
            ((System.Windows.Forms.Control)this.year_table44).AllowDrop = true;
            this.year_table44.Ayear = "1";
            this.year_table44.Chasi = 3;
            this.year_table44.Con_cha = null;
            this.year_table44.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table44).Location = new System.Drawing.Point(105, 79);
            ((System.Windows.Forms.Control)this.year_table44).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table44).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table44).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table44.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table44).Name = "year_table44";
            this.year_table44.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table44).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table44).TabIndex = 43;
            this.year_table44.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table45
            // 
            ((System.Windows.Forms.Control)this.year_table45).AllowDrop = true;
            this.year_table45.Ayear = "1";
            this.year_table45.Chasi = 4;
            this.year_table45.Con_cha = null;
            this.year_table45.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table45).Location = new System.Drawing.Point(105, 95);
            ((System.Windows.Forms.Control)this.year_table45).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table45).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table45).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table45.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table45).Name = "year_table45";
            this.year_table45.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table45).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table45).TabIndex = 44;
            this.year_table45.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table46
            // 
            ((System.Windows.Forms.Control)this.year_table46).AllowDrop = true;
            this.year_table46.Ayear = "1";
            this.year_table46.Chasi = 5;
            this.year_table46.Con_cha = null;
            this.year_table46.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table46).Location = new System.Drawing.Point(105, 111);
            ((System.Windows.Forms.Control)this.year_table46).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table46).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table46).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table46.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table46).Name = "year_table46";
            this.year_table46.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table46).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table46).TabIndex = 45;
            this.year_table46.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table47
            // 
            ((System.Windows.Forms.Control)this.year_table47).AllowDrop = true;
            this.year_table47.Ayear = "1";
            this.year_table47.Chasi = 6;
            this.year_table47.Con_cha = null;
            this.year_table47.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table47).Location = new System.Drawing.Point(105, 127);
            ((System.Windows.Forms.Control)this.year_table47).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table47).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table47).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table47.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table47).Name = "year_table47";
            this.year_table47.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table47).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table47).TabIndex = 46;
            this.year_table47.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table48
            // 
            ((System.Windows.Forms.Control)this.year_table48).AllowDrop = true;
            this.year_table48.Ayear = "1";
            this.year_table48.Chasi = 7;
            this.year_table48.Con_cha = null;
            this.year_table48.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table48).Location = new System.Drawing.Point(105, 143);
            ((System.Windows.Forms.Control)this.year_table48).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table48).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table48).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table48.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table48).Name = "year_table48";
            this.year_table48.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table48).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table48).TabIndex = 47;
            this.year_table48.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table49
            // 
            ((System.Windows.Forms.Control)this.year_table49).AllowDrop = true;
            this.year_table49.Ayear = "1";
            this.year_table49.Chasi = 8;
            this.year_table49.Con_cha = null;
            this.year_table49.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table49).Location = new System.Drawing.Point(105, 159);
            ((System.Windows.Forms.Control)this.year_table49).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table49).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table49).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table49.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table49).Name = "year_table49";
            this.year_table49.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table49).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table49).TabIndex = 48;
            this.year_table49.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table50
            // 
            ((System.Windows.Forms.Control)this.year_table50).AllowDrop = true;
            this.year_table50.Ayear = "1";
            this.year_table50.Chasi = 9;
            this.year_table50.Con_cha = null;
            this.year_table50.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table50).Location = new System.Drawing.Point(105, 175);
            ((System.Windows.Forms.Control)this.year_table50).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table50).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table50).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table50.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table50).Name = "year_table50";
            this.year_table50.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table50).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table50).TabIndex = 49;
            this.year_table50.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table51
            // 
            ((System.Windows.Forms.Control)this.year_table51).AllowDrop = true;
            this.year_table51.Ayear = "1";
            this.year_table51.Chasi = 0;
            this.year_table51.Con_cha = null;
            this.year_table51.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table51).Location = new System.Drawing.Point(128, 31);
            ((System.Windows.Forms.Control)this.year_table51).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table51).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table51).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table51.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table51).Name = "year_table51";
            this.year_table51.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table51).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table51).TabIndex = 50;
            this.year_table51.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table52
            // 
            ((System.Windows.Forms.Control)this.year_table52).AllowDrop = true;
            this.year_table52.Ayear = "1";
            this.year_table52.Chasi = 1;
            this.year_table52.Con_cha = null;
            this.year_table52.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table52).Location = new System.Drawing.Point(128, 47);
            ((System.Windows.Forms.Control)this.year_table52).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table52).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table52).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table52.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table52).Name = "year_table52";
            this.year_table52.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table52).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table52).TabIndex = 51;
            this.year_table52.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table53
            // 
            ((System.Windows.Forms.Control)this.year_table53).AllowDrop = true;
            this.year_table53.Ayear = "1";
            this.year_table53.Chasi = 2;
            this.year_table53.Con_cha = null;
            this.year_table53.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table53).Location = new System.Drawing.Point(128, 63);
            ((System.Windows.Forms.Control)this.year_table53).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table53).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table53).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table53.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table53).Name = "year_table53";
            this.year_table53.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table53).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table53).TabIndex = 52;
            this.year_table53.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table54
            // 
            ((System.Windows.Forms.Control)this.year_table54).AllowDrop = true;
            this.year_table54.Ayear = "1";
            this.year_table54.Chasi = 3;
            this.year_table54.Con_cha = null;
            this.year_table54.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table54).Location = new System.Drawing.Point(128, 79);
            ((System.Windows.Forms.Control)this.year_table54).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table54).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table54).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table54.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table54).Name = "year_table54";
            this.year_table54.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table54).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table54).TabIndex = 53;
            this.year_table54.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table55
            // 
            ((System.Windows.Forms.Control)this.year_table55).AllowDrop = true;
            this.year_table55.Ayear = "1";
            this.year_table55.Chasi = 4;
            this.year_table55.Con_cha = null;
            this.year_table55.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table55).Location = new System.Drawing.Point(128, 95);
            ((System.Windows.Forms.Control)this.year_table55).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table55).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table55).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table55.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table55).Name = "year_table55";
            this.year_table55.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table55).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table55).TabIndex = 54;
            this.year_table55.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table56
            // 
            ((System.Windows.Forms.Control)this.year_table56).AllowDrop = true;
            this.year_table56.Ayear = "1";
            this.year_table56.Chasi = 5;
            this.year_table56.Con_cha = null;
            this.year_table56.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table56).Location = new System.Drawing.Point(128, 111);
            ((System.Windows.Forms.Control)this.year_table56).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table56).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table56).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table56.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table56).Name = "year_table56";
            this.year_table56.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table56).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table56).TabIndex = 55;
            this.year_table56.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table57
            // 
            ((System.Windows.Forms.Control)this.year_table57).AllowDrop = true;
            this.year_table57.Ayear = "1";
            this.year_table57.Chasi = 6;
            this.year_table57.Con_cha = null;
            this.year_table57.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table57).Location = new System.Drawing.Point(128, 127);
            ((System.Windows.Forms.Control)this.year_table57).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table57).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table57).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table57.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table57).Name = "year_table57";
            this.year_table57.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table57).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table57).TabIndex = 56;
            this.year_table57.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table58
            // 
            ((System.Windows.Forms.Control)this.year_table58).AllowDrop = true;
            this.year_table58.Ayear = "1";
            this.year_table58.Chasi = 7;
            this.year_table58.Con_cha = null;
            this.year_table58.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table58).Location = new System.Drawing.Point(128, 143);
            ((System.Windows.Forms.Control)this.year_table58).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table58).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table58).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table58.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table58).Name = "year_table58";
            this.year_table58.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table58).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table58).TabIndex = 57;
            this.year_table58.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table59
            // 
            ((System.Windows.Forms.Control)this.year_table59).AllowDrop = true;
            this.year_table59.Ayear = "1";
            this.year_table59.Chasi = 8;
            this.year_table59.Con_cha = null;
            this.year_table59.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table59).Location = new System.Drawing.Point(128, 159);
            ((System.Windows.Forms.Control)this.year_table59).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table59).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table59).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table59.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table59).Name = "year_table59";
            this.year_table59.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table59).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table59).TabIndex = 58;
            this.year_table59.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table60
            // 
            ((System.Windows.Forms.Control)this.year_table60).AllowDrop = true;
            this.year_table60.Ayear = "1";
            this.year_table60.Chasi = 9;
            this.year_table60.Con_cha = null;
            this.year_table60.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table60).Location = new System.Drawing.Point(128, 175);
            ((System.Windows.Forms.Control)this.year_table60).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table60).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table60).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table60.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table60).Name = "year_table60";
            this.year_table60.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table60).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table60).TabIndex = 59;
            this.year_table60.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table61
            // 
            ((System.Windows.Forms.Control)this.year_table61).AllowDrop = true;
            this.year_table61.Ayear = "1";
            this.year_table61.Chasi = 0;
            this.year_table61.Con_cha = null;
            this.year_table61.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table61).Location = new System.Drawing.Point(173, 31);
            ((System.Windows.Forms.Control)this.year_table61).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table61).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table61).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table61.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table61).Name = "year_table61";
            this.year_table61.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table61).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table61).TabIndex = 60;
            this.year_table61.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table62
            // 
            ((System.Windows.Forms.Control)this.year_table62).AllowDrop = true;
            this.year_table62.Ayear = "1";
            this.year_table62.Chasi = 1;
            this.year_table62.Con_cha = null;
            this.year_table62.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table62).Location = new System.Drawing.Point(173, 47);
            ((System.Windows.Forms.Control)this.year_table62).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table62).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table62).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table62.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table62).Name = "year_table62";
            this.year_table62.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table62).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table62).TabIndex = 61;
            this.year_table62.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table63
            // 
            ((System.Windows.Forms.Control)this.year_table63).AllowDrop = true;
            this.year_table63.Ayear = "1";
            this.year_table63.Chasi = 2;
            this.year_table63.Con_cha = null;
            this.year_table63.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table63).Location = new System.Drawing.Point(173, 63);
            ((System.Windows.Forms.Control)this.year_table63).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table63).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table63).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table63.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table63).Name = "year_table63";
            this.year_table63.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table63).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table63).TabIndex = 62;
            this.year_table63.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table64
            // 
            ((System.Windows.Forms.Control)this.year_table64).AllowDrop = true;
            this.year_table64.Ayear = "1";
            this.year_table64.Chasi = 3;
            this.year_table64.Con_cha = null;
            this.year_table64.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table64).Location = new System.Drawing.Point(173, 79);
            ((System.Windows.Forms.Control)this.year_table64).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table64).MaximumSize = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table64).MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table64.Month_date = null;
            ((System.Windows.Forms.Control)this.year_table64).Name = "year_table64";
            this.year_table64.Pre_schedule = 1;
            ((System.Windows.Forms.Control)this.year_table64).Size = new System.Drawing.Size(19, 15);
            ((System.Windows.Forms.Control)this.year_table64).TabIndex = 63;
            this.year_table64.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table65
            // 
            ((System.Windows.Forms.Control)this.year_table65).AllowDrop = true;
            this.year_table65.Ayear = "1";
            this.year_table65.Chasi = 4;
            this.year_table65.Con_cha = null;
            this.year_table65.Label_text = "";
            ((System.Windows.Forms.Control)this.year_table65).Location = new System.Drawing.Point(173, 95);
            ((System.Windows.Forms.Control)this.year_table65).Margin = new System.Windows.Forms.Padding(2);
            ((System.Windows.Forms.Control)this.year_table65).MaximumSize = new System.Drawing.Size(19, 15);
        }
    }
}
