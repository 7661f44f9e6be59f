/*
 * Places fixed-size year_table cells in columns, each wired to year_table1_changesub.
 */
namespace year_main
{
    public sealed partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Chasi counts 0 to 9 down each column, 16 pixels apart.
        /// </summary>
        private void InitializeComponentPart6()
        {
            // 
            // year_table252
            // 
            this.year_table252.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table252.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table252.Month_date = null;
            this.year_table252.Name = "year_table252";
            this.year_table252.Pre_schedule = 1;
            this.year_table252.Size = new System.Drawing.Size(19, 15);
            this.year_table252.TabIndex = 251;
            this.year_table252.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table253
            // 
            this.year_table253.AllowDrop = true;
            this.year_table253.Ayear = "1";
            this.year_table253.Chasi = 2;
            this.year_table253.Con_cha = null;
            this.year_table253.Label_text = "";
            this.year_table253.Location = new System.Drawing.Point(36, 259);
            this.year_table253.Margin = new System.Windows.Forms.Padding(2);
            this.year_table253.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table253.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table253.Month_date = null;
            this.year_table253.Name = "year_table253";
            this.year_table253.Pre_schedule = 1;
            this.year_table253.Size = new System.Drawing.Size(19, 15);
            this.year_table253.TabIndex = 252;
            this.year_table253.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table254
            // 
            this.year_table254.AllowDrop = true;
            this.year_table254.Ayear = "1";
            this.year_table254.Chasi = 3;
            this.year_table254.Con_cha = null;
            this.year_table254.Label_text = "";
            this.year_table254.Location = new System.Drawing.Point(36, 275);
            this.year_table254.Margin = new System.Windows.Forms.Padding(2);
            this.year_table254.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table254.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table254.Month_date = null;
            this.year_table254.Name = "year_table254";
            this.year_table254.Pre_schedule = 1;
            this.year_table254.Size = new System.Drawing.Size(19, 15);
            this.year_table254.TabIndex = 253;
            this.year_table254.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table255
            // 
            this.year_table255.AllowDrop = true;
            this.year_table255.Ayear = "1";
            this.year_table255.Chasi = 4;
            this.year_table255.Con_cha = null;
            this.year_table255.Label_text = "";
            this.year_table255.Location = new System.Drawing.Point(36, 291);
            this.year_table255.Margin = new System.Windows.Forms.Padding(2);
            this.year_table255.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table255.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table255.Month_date = null;
            this.year_table255.Name = "year_table255";
            this.year_table255.Pre_schedule = 1;
            this.year_table255.Size = new System.Drawing.Size(19, 15);
            this.year_table255.TabIndex = 254;
            this.year_table255.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table256
            // 
            this.year_table256.AllowDrop = true;
            this.year_table256.Ayear = "1";
            this.year_table256.Chasi = 5;
            this.year_table256.Con_cha = null;
            this.year_table256.Label_text = "";
            this.year_table256.Location = new System.Drawing.Point(36, 307);
            this.year_table256.Margin = new System.Windows.Forms.Padding(2);
            this.year_table256.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table256.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table256.Month_date = null;
            this.year_table256.Name = "year_table256";
            this.year_table256.Pre_schedule = 1;
            this.year_table256.Size = new System.Drawing.Size(19, 15);
            this.year_table256.TabIndex = 255;
            this.year_table256.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table257
            // 
            this.year_table257.AllowDrop = true;
            this.year_table257.Ayear = "1";
            this.year_table257.CausesValidation = false;
            this.year_table257.Chasi = 6;
            this.year_table257.Con_cha = null;
            this.year_table257.Label_text = "";
            this.year_table257.Location = new System.Drawing.Point(36, 323);
            this.year_table257.Margin = new System.Windows.Forms.Padding(2);
            this.year_table257.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table257.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table257.Month_date = null;
            this.year_table257.Name = "year_table257";
            this.year_table257.Pre_schedule = 1;
            this.year_table257.Size = new System.Drawing.Size(19, 15);
            this.year_table257.TabIndex = 256;
            this.year_table257.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table258
            // 
            this.year_table258.AllowDrop = true;
            this.year_table258.Ayear = "1";
            this.year_table258.Chasi = 7;
            this.year_table258.Con_cha = null;
            this.year_table258.Label_text = "";
            this.year_table258.Location = new System.Drawing.Point(36, 339);
            this.year_table258.Margin = new System.Windows.Forms.Padding(2);
            this.year_table258.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table258.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table258.Month_date = null;
            this.year_table258.Name = "year_table258";
            this.year_table258.Pre_schedule = 1;
            this.year_table258.Size = new System.Drawing.Size(19, 15);
            this.year_table258.TabIndex = 257;
            this.year_table258.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table259
            // 
            this.year_table259.AllowDrop = true;
            this.year_table259.Ayear = "1";
            this.year_table259.Chasi = 8;
            this.year_table259.Con_cha = null;
            this.year_table259.Label_text = "";
            this.year_table259.Location = new System.Drawing.Point(36, 355);
            this.year_table259.Margin = new System.Windows.Forms.Padding(2);
            this.year_table259.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table259.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table259.Month_date = null;
            this.year_table259.Name = "year_table259";
            this.year_table259.Pre_schedule = 1;
            this.year_table259.Size = new System.Drawing.Size(19, 15);
            this.year_table259.TabIndex = 258;
            this.year_table259.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table260
            // 
            this.year_table260.AllowDrop = true;
            this.year_table260.Ayear = "1";
            this.year_table260.Chasi = 9;
            this.year_table260.Con_cha = null;
            this.year_table260.Label_text = "";
            this.year_table260.Location = new System.Drawing.Point(36, 371);
            this.year_table260.Margin = new System.Windows.Forms.Padding(2);
            this.year_table260.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table260.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table260.Month_date = null;
            this.year_table260.Name = "year_table260";
            this.year_table260.Pre_schedule = 1;
            this.year_table260.Size = new System.Drawing.Size(19, 15);
            this.year_table260.TabIndex = 259;
            this.year_table260.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table261
            // 
            this.year_table261.AllowDrop = true;
            this.year_table261.Ayear = "1";
            this.year_table261.Chasi = 0;
            this.year_table261.Con_cha = null;
            this.year_table261.Label_text = "";
            this.year_table261.Location = new System.Drawing.Point(59, 227);
            this.year_table261.Margin = new System.Windows.Forms.Padding(2);
            this.year_table261.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table261.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table261.Month_date = null;
            this.year_table261.Name = "year_table261";
            this.year_table261.Pre_schedule = 1;
            this.year_table261.Size = new System.Drawing.Size(19, 15);
            this.year_table261.TabIndex = 260;
            this.year_table261.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table262
            // 
            this.year_table262.AllowDrop = true;
            this.year_table262.Ayear = "1";
            this.year_table262.Chasi = 1;
            this.year_table262.Con_cha = null;
            this.year_table262.Label_text = "";
            this.year_table262.Location = new System.Drawing.Point(59, 243);
            this.year_table262.Margin = new System.Windows.Forms.Padding(2);
            this.year_table262.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table262.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table262.Month_date = null;
            this.year_table262.Name = "year_table262";
            this.year_table262.Pre_schedule = 1;
            this.year_table262.Size = new System.Drawing.Size(19, 15);
            this.year_table262.TabIndex = 261;
            this.year_table262.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table263
            // 
            this.year_table263.AllowDrop = true;
            this.year_table263.Ayear = "1";
            this.year_table263.Chasi = 2;
            this.year_table263.Con_cha = null;
            this.year_table263.Label_text = "";
            this.year_table263.Location = new System.Drawing.Point(59, 259);
            this.year_table263.Margin = new System.Windows.Forms.Padding(2);
            this.year_table263.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table263.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table263.Month_date = null;
            this.year_table263.Name = "year_table263";
            this.year_table263.Pre_schedule = 1;
            this.year_table263.Size = new System.Drawing.Size(19, 15);
            this.year_table263.TabIndex = 262;
            this.year_table263.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table264
            // 
            this.year_table264.AllowDrop = true;
            this.year_table264.Ayear = "1";
            this.year_table264.Chasi = 3;
            this.year_table264.Con_cha = null;
            this.year_table264.Label_text = "";
            this.year_table264.Location = new System.Drawing.Point(59, 275);
            this.year_table264.Margin = new System.Windows.Forms.Padding(2);
            this.year_table264.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table264.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table264.Month_date = null;
            this.year_table264.Name = "year_table264";
            this.year_table264.Pre_schedule = 1;
            this.year_table264.Size = new System.Drawing.Size(19, 15);
            this.year_table264.TabIndex = 263;
            this.year_table264.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table265
            // 
            this.year_table265.AllowDrop = true;
            this.year_table265.Ayear = "1";
            this.year_table265.Chasi = 4;
            this.year_table265.Con_cha = null;
            this.year_table265.Label_text = "";
            this.year_table265.Location = new System.Drawing.Point(59, 291);
            this.year_table265.Margin = new System.Windows.Forms.Padding(2);
            this.year_table265.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table265.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table265.Month_date = null;
            this.year_table265.Name = "year_table265";
            this.year_table265.Pre_schedule = 1;
            this.year_table265.Size = new System.Drawing.Size(19, 15);
            this.year_table265.TabIndex = 264;
            this.year_table265.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table266
            // 
            this.year_table266.AllowDrop = true;
            this.year_table266.Ayear = "1";
            this.year_table266.Chasi = 5;
            this.year_table266.Con_cha = null;
            this.year_table266.Label_text = "";
            this.year_table266.Location = new System.Drawing.Point(59, 307);
            this.year_table266.Margin = new System.Windows.Forms.Padding(2);
            this.year_table266.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table266.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table266.Month_date = null;
            this.year_table266.Name = "year_table266";
            this.year_table266.Pre_schedule = 1;
            this.year_table266.Size = new System.Drawing.Size(19, 15);
            this.year_table266.TabIndex = 265;
            this.year_table266.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table267
            // 
            this.year_table267.AllowDrop = true;
            this.year_table267.Ayear = "1";
            this.year_table267.CausesValidation = false;
            this.year_table267.Chasi = 6;
            this.year_table267.Con_cha = null;
            this.year_table267.Label_text = "";
            this.year_table267.Location = new System.Drawing.Point(59, 323);
            this.year_table267.Margin = new System.Windows.Forms.Padding(2);
            this.year_table267.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table267.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table267.Month_date = null;
            this.year_table267.Name = "year_table267";
            this.year_table267.Pre_schedule = 1;
            this.year_table267.Size = new System.Drawing.Size(19, 15);
            this.year_table267.TabIndex = 266;
            this.year_table267.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table268
            // 
            this.year_table268.AllowDrop = true;
            this.year_table268.Ayear = "1";
            this.year_table268.Chasi = 7;
            this.year_table268.Con_cha = null;
            this.year_table268.Label_text = "";
            this.year_table268.Location = new System.Drawing.Point(59, 339);
            this.year_table268.Margin = new System.Windows.Forms.Padding(2);
            this.year_table268.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table268.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table268.Month_date = null;
            this.year_table268.Name = "year_table268";
            this.year_table268.Pre_schedule = 1;
            this.year_table268.Size = new System.Drawing.Size(19, 15);
            this.year_table268.TabIndex = 267;
            this.year_table268.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table269
            // 
            this.year_table269.AllowDrop = true;
            this.year_table269.Ayear = "1";
            this.year_table269.Chasi = 8;
            this.year_table269.Con_cha = null;
            this.year_table269.Label_text = "";
            this.year_table269.Location = new System.Drawing.Point(59, 355);
            this.year_table269.Margin = new System.Windows.Forms.Padding(2);
            this.year_table269.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table269.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table269.Month_date = null;
            this.year_table269.Name = "year_table269";
            this.year_table269.Pre_schedule = 1;
            this.year_table269.Size = new System.Drawing.Size(19, 15);
            this.year_table269.TabIndex = 268;
            this.year_table269.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table270
            // 
            this.year_table270.AllowDrop = true;
            this.year_table270.Ayear = "1";
            this.year_table270.Chasi = 9;
            this.year_table270.Con_cha = null;
            this.year_table270.Label_text = "";
            this.year_table270.Location = new System.Drawing.Point(59, 371);
            this.year_table270.Margin = new System.Windows.Forms.Padding(2);
            this.year_table270.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table270.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table270.Month_date = null;
            this.year_table270.Name = "year_table270";
            this.year_table270.Pre_schedule = 1;
            this.year_table270.Size = new System.Drawing.Size(19, 15);
            this.year_table270.TabIndex = 269;
            this.year_table270.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table271
            // 
            this.year_table271.AllowDrop = true;
            this.year_table271.Ayear = "1";
            this.year_table271.Chasi = 0;
            this.year_table271.Con_cha = null;
            this.year_table271.Label_text = "";
            this.year_table271.Location = new System.Drawing.Point(82, 227);
            this.year_table271.Margin = new System.Windows.Forms.Padding(2);
            this.year_table271.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table271.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table271.Month_date = null;
            this.year_table271.Name = "year_table271";
            this.year_table271.Pre_schedule = 1;
            this.year_table271.Size = new System.Drawing.Size(19, 15);
            this.year_table271.TabIndex = 270;
            this.year_table271.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table272
            // 
            this.year_table272.AllowDrop = true;
            this.year_table272.Ayear = "1";
            this.year_table272.Chasi = 1;
            this.year_table272.Con_cha = null;
            this.year_table272.Label_text = "";
            this.year_table272.Location = new System.Drawing.Point(82, 243);
            this.year_table272.Margin = new System.Windows.Forms.Padding(2);
            this.year_table272.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table272.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table272.Month_date = null;
            this.year_table272.Name = "year_table272";
            this.year_table272.Pre_schedule = 1;
            this.year_table272.Size = new System.Drawing.Size(19, 15);
            this.year_table272.TabIndex = 271;
            this.year_table272.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table273
            // 
            this.year_table273.AllowDrop = true;
            this.year_table273.Ayear = "1";
            this.year_table273.Chasi = 2;
            this.year_table273.Con_cha = null;
            this.year_table273.Label_text = "";
            this.year_table273.Location = new System.Drawing.Point(82, 259);
            this.year_table273.Margin = new System.Windows.Forms.Padding(2);
            this.year_table273.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table273.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table273.Month_date = null;
            this.year_table273.Name = "year_table273";
            this.year_table273.Pre_schedule = 1;
            this.year_table273.Size = new System.Drawing.Size(19, 15);
            this.year_table273.TabIndex = 272;
            this.year_table273.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table274
            // 
            this.year_table274.AllowDrop = true;
            this.year_table274.Ayear = "1";
            this.year_table274.Chasi = 3;
            this.year_table274.Con_cha = null;
            this.year_table274.Label_text = "";
            this.year_table274.Location = new System.Drawing.Point(82, 275);
            this.year_table274.Margin = new System.Windows.Forms.Padding(2);
            this.year_table274.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table274.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table274.Month_date = null;
            this.year_table274.Name = "year_table274";
            this.year_table274.Pre_schedule = 1;
            this.year_table274.Size = new System.Drawing.Size(19, 15);
            this.year_table274.TabIndex = 273;
            this.year_table274.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table275
            // 
            this.year_table275.AllowDrop = true;
            this.year_table275.Ayear = "1";
            this.year_table275.Chasi = 4;
            this.year_table275.Con_cha = null;
            this.year_table275.Label_text = "";
            this.year_table275.Location = new System.Drawing.Point(82, 291);
            this.year_table275.Margin = new System.Windows.Forms.Padding(2);
            this.year_table275.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table275.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table275.Month_date = null;
            this.year_table275.Name = "year_table275";
            this.year_table275.Pre_schedule = 1;
            this.year_table275.Size = new System.Drawing.Size(19, 15);
            this.year_table275.TabIndex = 274;
            this.year_table275.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table276
            // 
            this.year_table276.AllowDrop = true;
            this.year_table276.Ayear = "1";
            this.year_table276.Chasi = 5;
            this.year_table276.Con_cha = null;
            this.year_table276.Label_text = "";
            this.year_table276.Location = new System.Drawing.Point(82, 307);
            this.year_table276.Margin = new System.Windows.Forms.Padding(2);
            this.year_table276.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table276.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table276.Month_date = null;
            this.year_table276.Name = "year_table276";
            this.year_table276.Pre_schedule = 1;
            this.year_table276.Size = new System.Drawing.Size(19, 15);
            this.year_table276.TabIndex = 275;
            this.year_table276.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table277
            // 
            this.year_table277.AllowDrop = true;
            this.year_table277.Ayear = "1";
            this.year_table277.CausesValidation = false;
            this.year_table277.Chasi = 6;
            this.year_table277.Con_cha = null;
            this.year_table277.Label_text = "";
            this.year_table277.Location = new System.Drawing.Point(82, 323);
            this.year_table277.Margin = new System.Windows.Forms.Padding(2);
            this.year_table277.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table277.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table277.Month_date = null;
            this.year_table277.Name = "year_table277";
            this.year_table277.Pre_schedule = 1;
            this.year_table277.Size = new System.Drawing.Size(19, 15);
            this.year_table277.TabIndex = 276;
            this.year_table277.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table278
            // 
            this.year_table278.AllowDrop = true;
            this.year_table278.Ayear = "1";
            this.year_table278.Chasi = 7;
            this.year_table278.Con_cha = null;
            this.year_table278.Label_text = "";
            this.year_table278.Location = new System.Drawing.Point(82, 339);
            this.year_table278.Margin = new System.Windows.Forms.Padding(2);
            this.year_table278.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table278.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table278.Month_date = null;
            this.year_table278.Name = "year_table278";
            this.year_table278.Pre_schedule = 1;
            this.year_table278.Size = new System.Drawing.Size(19, 15);
            this.year_table278.TabIndex = 277;
            this.year_table278.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table279
            // 
            this.year_table279.AllowDrop = true;
            this.year_table279.Ayear = "1";
            this.year_table279.Chasi = 8;
            this.year_table279.Con_cha = null;
            this.year_table279.Label_text = "";
            this.year_table279.Location = new System.Drawing.Point(82, 355);
            this.year_table279.Margin = new System.Windows.Forms.Padding(2);
            this.year_table279.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table279.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table279.Month_date = null;
            this.year_table279.Name = "year_table279";
            this.year_table279.Pre_schedule = 1;
            this.year_table279.Size = new System.Drawing.Size(19, 15);
            this.year_table279.TabIndex = 278;
            this.year_table279.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table280
            // 
            this.year_table280.AllowDrop = true;
            this.year_table280.Ayear = "1";
            this.year_table280.Chasi = 9;
            this.year_table280.Con_cha = null;
            this.year_table280.Label_text = "";
            this.year_table280.Location = new System.Drawing.Point(82, 371);
            this.year_table280.Margin = new System.Windows.Forms.Padding(2);
            this.year_table280.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table280.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table280.Month_date = null;
            this.year_table280.Name = "year_table280";
            this.year_table280.Pre_schedule = 1;
            this.year_table280.Size = new System.Drawing.Size(19, 15);
            this.year_table280.TabIndex = 279;
            this.year_table280.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table281
            // 
            this.year_table281.AllowDrop = true;
            this.year_table281.Ayear = "1";
            this.year_table281.Chasi = 0;
            this.year_table281.Con_cha = null;
            this.year_table281.Label_text = "";
            this.year_table281.Location = new System.Drawing.Point(105, 227);
            this.year_table281.Margin = new System.Windows.Forms.Padding(2);
            this.year_table281.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table281.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table281.Month_date = null;
            this.year_table281.Name = "year_table281";
            this.year_table281.Pre_schedule = 1;
            this.year_table281.Size = new System.Drawing.Size(19, 15);
            this.year_table281.TabIndex = 280;
            this.year_table281.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table282
            // 
            this.year_table282.AllowDrop = true;
            this.year_table282.Ayear = "1";
            this.year_table282.Chasi = 1;
            this.year_table282.Con_cha = null;
            this.year_table282.Label_text = "";
            this.year_table282.Location = new System.Drawing.Point(105, 243);
            this.year_table282.Margin = new System.Windows.Forms.Padding(2);
            this.year_table282.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table282.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table282.Month_date = null;
            this.year_table282.Name = "year_table282";
            this.year_table282.Pre_schedule = 1;
            this.year_table282.Size = new System.Drawing.Size(19, 15);
            this.year_table282.TabIndex = 281;
            this.year_table282.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table283
            // 
            this.year_table283.AllowDrop = true;
            this.year_table283.Ayear = "1";
            this.year_table283.Chasi = 2;
            this.year_table283.Con_cha = null;
            this.year_table283.Label_text = "";
            this.year_table283.Location = new System.Drawing.Point(105, 259);
            this.year_table283.Margin = new System.Windows.Forms.Padding(2);
            this.year_table283.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table283.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table283.Month_date = null;
            this.year_table283.Name = "year_table283";
            this.year_table283.Pre_schedule = 1;
            this.year_table283.Size = new System.Drawing.Size(19, 15);
            this.year_table283.TabIndex = 282;
            this.year_table283.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table284
            // 
            this.year_table284.AllowDrop = true;
            this.year_table284.Ayear = "1";
            this.year_table284.Chasi = 3;
            this.year_table284.Con_cha = null;
            this.year_table284.Label_text = "";
            this.year_table284.Location = new System.Drawing.Point(105, 275);
            this.year_table284.Margin = new System.Windows.Forms.Padding(2);
            this.year_table284.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table284.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table284.Month_date = null;
            this.year_table284.Name = "year_table284";
            this.year_table284.Pre_schedule = 1;
            this.year_table284.Size = new System.Drawing.Size(19, 15);
            this.year_table284.TabIndex = 283;
            this.year_table284.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table285
            // 
            this.year_table285.AllowDrop = true;
            this.year_table285.Ayear = "1";
            this.year_table285.Chasi = 4;
            this.year_table285.Con_cha = null;
            this.year_table285.Label_text = "";
            this.year_table285.Location = new System.Drawing.Point(105, 291);
            this.year_table285.Margin = new System.Windows.Forms.Padding(2);
            this.year_table285.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table285.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table285.Month_date = null;
            this.year_table285.Name = "year_table285";
            this.year_table285.Pre_schedule = 1;
            this.year_table285.Size = new System.Drawing.Size(19, 15);
            this.year_table285.TabIndex = 284;
            this.year_table285.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table286
            // 
            this.year_table286.AllowDrop = true;
            this.year_table286.Ayear = "1";
            this.year_table286.Chasi = 5;
            this.year_table286.Con_cha = null;
            this.year_table286.Label_text = "";
            this.year_table286.Location = new System.Drawing.Point(105, 307);
            this.year_table286.Margin = new System.Windows.Forms.Padding(2);
            this.year_table286.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table286.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table286.Month_date = null;
            this.year_table286.Name = "year_table286";
            this.year_table286.Pre_schedule = 1;
            this.year_table286.Size = new System.Drawing.Size(19, 15);
            this.year_table286.TabIndex = 285;
            this.year_table286.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table287
            // 
            this.year_table287.AllowDrop = true;
            this.year_table287.Ayear = "1";
            this.year_table287.CausesValidation = false;
            this.year_table287.Chasi = 6;
            this.year_table287.Con_cha = null;
            this.year_table287.Label_text = "";
            this.year_table287.Location = new System.Drawing.Point(105, 323);
            this.year_table287.Margin = new System.Windows.Forms.Padding(2);
            this.year_table287.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table287.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table287.Month_date = null;
            this.year_table287.Name = "year_table287";
            this.year_table287.Pre_schedule = 1;
            this.year_table287.Size = new System.Drawing.Size(19, 15);
            this.year_table287.TabIndex = 286;
            this.year_table287.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table288
            // 
            this.year_table288.AllowDrop = true;
            this.year_table288.Ayear = "1";
            this.year_table288.Chasi = 7;
            this.year_table288.Con_cha = null;
            this.year_table288.Label_text = "";
            this.year_table288.Location = new System.Drawing.Point(105, 339);
            this.year_table288.Margin = new System.Windows.Forms.Padding(2);
            this.year_table288.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table288.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table288.Month_date = null;
            this.year_table288.Name = "year_table288";
            this.year_table288.Pre_schedule = 1;
            this.year_table288.Size = new System.Drawing.Size(19, 15);
            this.year_table288.TabIndex = 287;
            this.year_table288.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table289
            // 
            this.year_table289.AllowDrop = true;
            this.year_table289.Ayear = "1";
            this.year_table289.Chasi = 8;
            this.year_table289.Con_cha = null;
            this.year_table289.Label_text = "";
            this.year_table289.Location = new System.Drawing.Point(105, 355);
            this.year_table289.Margin = new System.Windows.Forms.Padding(2);
            this.year_table289.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table289.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table289.Month_date = null;
            this.year_table289.Name = "year_table289";
            this.year_table289.Pre_schedule = 1;
            this.year_table289.Size = new System.Drawing.Size(19, 15);
            this.year_table289.TabIndex = 288;
            this.year_table289.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table290
            // 
            this.year_table290.AllowDrop = true;
            this.year_table290.Ayear = "1";
            this.year_table290.Chasi = 9;
            this.year_table290.Con_cha = null;
            this.year_table290.Label_text = "";
            this.year_table290.Location = new System.Drawing.Point(105, 371);
            this.year_table290.Margin = new System.Windows.Forms.Padding(2);
            this.year_table290.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table290.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table290.Month_date = null;
            this.year_table290.Name = "year_table290";
            this.year_table290.Pre_schedule = 1;
            this.year_table290.Size = new System.Drawing.Size(19, 15);
            this.year_table290.TabIndex = 289;
            this.year_table290.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table291
            // 
            this.year_table291.AllowDrop = true;
            this.year_table291.Ayear = "1";
            this.year_table291.Chasi = 0;
            this.year_table291.Con_cha = null;
            this.year_table291.Label_text = "";
            this.year_table291.Location = new System.Drawing.Point(128, 227);
            this.year_table291.Margin = new System.Windows.Forms.Padding(2);
            this.year_table291.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table291.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table291.Month_date = null;
            this.year_table291.Name = "year_table291";
            this.year_table291.Pre_schedule = 1;
            this.year_table291.Size = new System.Drawing.Size(19, 15);
            this.year_table291.TabIndex = 290;
            this.year_table291.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table292
            // 
            this.year_table292.AllowDrop = true;
            this.year_table292.Ayear = "1";
            this.year_table292.Chasi = 1;
            this.year_table292.Con_cha = null;
            this.year_table292.Label_text = "";
            this.year_table292.Location = new System.Drawing.Point(128, 243);
            this.year_table292.Margin = new System.Windows.Forms.Padding(2);
            this.year_table292.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table292.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table292.Month_date = null;
            this.year_table292.Name = "year_table292";
            this.year_table292.Pre_schedule = 1;
            this.year_table292.Size = new System.Drawing.Size(19, 15);
            this.year_table292.TabIndex = 291;
            this.year_table292.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table293
            // 
            this.year_table293.AllowDrop = true;
            this.year_table293.Ayear = "1";
            this.year_table293.Chasi = 2;
            this.year_table293.Con_cha = null;
            this.year_table293.Label_text = "";
            this.year_table293.Location = new System.Drawing.Point(128, 259);
            this.year_table293.Margin = new System.Windows.Forms.Padding(2);
            this.year_table293.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table293.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table293.Month_date = null;
            this.year_table293.Name = "year_table293";
            this.year_table293.Pre_schedule = 1;
            this.year_table293.Size = new System.Drawing.Size(19, 15);
            this.year_table293.TabIndex = 292;
            this.year_table293.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table294
            // 
            this.year_table294.AllowDrop = true;
            this.year_table294.Ayear = "1";
            this.year_table294.Chasi = 3;
            this.year_table294.Con_cha = null;
            this.year_table294.Label_text = "";
            this.year_table294.Location = new System.Drawing.Point(128, 275);
            this.year_table294.Margin = new System.Windows.Forms.Padding(2);
            this.year_table294.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table294.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table294.Month_date = null;
            this.year_table294.Name = "year_table294";
            this.year_table294.Pre_schedule = 1;
            this.year_table294.Size = new System.Drawing.Size(19, 15);
            this.year_table294.TabIndex = 293;
            this.year_table294.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table295
            // 
            this.year_table295.AllowDrop = true;
            this.year_table295.Ayear = "1";
            this.year_table295.Chasi = 4;
            this.year_table295.Con_cha = null;
            this.year_table295.Label_text = "";
            this.year_table295.Location = new System.Drawing.Point(128, 291);
            this.year_table295.Margin = new System.Windows.Forms.Padding(2);
            this.year_table295.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table295.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table295.Month_date = null;
            this.year_table295.Name = "year_table295";
            this.year_table295.Pre_schedule = 1;
            this.year_table295.Size = new System.Drawing.Size(19, 15);
            this.year_table295.TabIndex = 294;
            this.year_table295.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table296
            // 
            this.year_table296.AllowDrop = true;
            this.year_table296.Ayear = "1";
            this.year_table296.Chasi = 5;
            this.year_table296.Con_cha = null;
            this.year_table296.Label_text = "";
            this.year_table296.Location = new System.Drawing.Point(128, 307);
            this.year_table296.Margin = new System.Windows.Forms.Padding(2);
            this.year_table296.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table296.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table296.Month_date = null;
            this.year_table296.Name = "year_table296";
            this.year_table296.Pre_schedule = 1;
            this.year_table296.Size = new System.Drawing.Size(19, 15);
            this.year_table296.TabIndex = 295;
            this.year_table296.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table297
            // 
            this.year_table297.AllowDrop = true;
            this.year_table297.Ayear = "1";
            this.year_table297.CausesValidation = false;
            this.year_table297.Chasi = 6;
            this.year_table297.Con_cha = null;
            this.year_table297.Label_text = "";
            this.year_table297.Location = new System.Drawing.Point(128, 323);
            this.year_table297.Margin = new System.Windows.Forms.Padding(2);
            this.year_table297.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table297.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table297.Month_date = null;
            this.year_table297.Name = "year_table297";
            this.year_table297.Pre_schedule = 1;
            this.year_table297.Size = new System.Drawing.Size(19, 15);
            this.year_table297.TabIndex = 296;
            this.year_table297.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table298
            // 
            this.year_table298.AllowDrop = true;
            this.year_table298.Ayear = "1";
            this.year_table298.Chasi = 7;
            this.year_table298.Con_cha = null;
            this.year_table298.Label_text = "";
            this.year_table298.Location = new System.Drawing.Point(128, 339);
            this.year_table298.Margin = new System.Windows.Forms.Padding(2);
            this.year_table298.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table298.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table298.Month_date = null;
            this.year_table298.Name = "year_table298";
            this.year_table298.Pre_schedule = 1;
            this.year_table298.Size = new System.Drawing.Size(19, 15);
            this.year_table298.TabIndex = 297;
            this.year_table298.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table299
            // 
            this.year_table299.AllowDrop = true;
            this.year_table299.Ayear = "1";
            this.year_table299.Chasi = 8;
            this.year_table299.Con_cha = null;
            this.year_table299.Label_text = "";
            this.year_table299.Location = new System.Drawing.Point(128, 355);
            this.year_table299.Margin = new System.Windows.Forms.Padding(2);
            this.year_table299.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table299.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table299.Month_date = null;
            this.year_table299.Name = "year_table299";
            this.year_table299.Pre_schedule = 1;
            this.year_table299.Size = new System.Drawing.Size(19, 15);
            this.year_table299.TabIndex = 298;
            this.year_table299.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table300
            // 
            this.year_table300.AllowDrop = true;
            this.year_table300.Ayear = "1";
            this.year_table300.Chasi = 9;
            this.year_table300.Con_cha = null;
            this.year_table300.Label_text = "";
            this.year_table300.Location = new System.Drawing.Point(128, 371);
            this.year_table300.Margin = new System.Windows.Forms.Padding(2);
            this.year_table300.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table300.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table300.Month_date = null;
            this.year_table300.Name = "year_table300";
            this.year_table300.Pre_schedule = 1;
            this.year_table300.Size = new System.Drawing.Size(19, 15);
            this.year_table300.TabIndex = 299;
            this.year_table300.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table301
            // 
            this.year_table301.AllowDrop = true;
            this.year_table301.Ayear = "1";
            this.year_table301.Chasi = 0;
            this.year_table301.Con_cha = null;
            this.year_table301.Label_text = "";
            this.year_table301.Location = new System.Drawing.Point(173, 227);
            this.year_table301.Margin = new System.Windows.Forms.Padding(2);
            this.year_table301.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table301.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table301.Month_date = null;
            this.year_table301.Name = "year_table301";
            this.year_table301.Pre_schedule = 1;
            this.year_table301.Size = new System.Drawing.Size(19, 15);
            this.year_table301.TabIndex = 300;
            this.year_table301.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table302
            // 
            this.year_table302.AllowDrop = true;
            this.year_table302.Ayear = "1";
            this.year_table302.Chasi = 1;
            this.year_table302.Con_cha = null;
            this.year_table302.Label_text = "";
            this.year_table302.Location = new System.Drawing.Point(173, 243);
            this.year_table302.Margin = new System.Windows.Forms.Padding(2);
            this.year_table302.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table302.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table302.Month_date = null;
            this.year_table302.Name = "year_table302";
            this.year_table302.Pre_schedule = 1;
            this.year_table302.Size = new System.Drawing.Size(19, 15);
            this.year_table302.TabIndex = 301;
            this.year_table302.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table303
            // 
            this.year_table303.AllowDrop = true;
            this.year_table303.Ayear = "1";
            this.year_table303.Chasi = 2;
            this.year_table303.Con_cha = null;
            this.year_table303.Label_text = "";
            this.year_table303.Location = new System.Drawing.Point(173, 259);
            this.year_table303.Margin = new System.Windows.Forms.Padding(2);
            this.year_table303.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table303.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table303.Month_date = null;
            this.year_table303.Name = "year_table303";
            this.year_table303.Pre_schedule = 1;
            this.year_table303.Size = new System.Drawing.Size(19, 15);
            this.year_table303.TabIndex = 302;
            this.year_table303.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table304
            // 
            this.year_table304.AllowDrop = true;
            this.year_table304.Ayear = "1";
            this.year_table304.Chasi = 3;
            this.year_table304.Con_cha = null;
            this.year_table304.Label_text = "";
            this.year_table304.Location = new System.Drawing.Point(173, 275);
            this.year_table304.Margin = new System.Windows.Forms.Padding(2);
            this.year_table304.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table304.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table304.Month_date = null;
            this.year_table304.Name = "year_table304";
            this.year_table304.Pre_schedule = 1;
            this.year_table304.Size = new System.Drawing.Size(19, 15);
            this.year_table304.TabIndex = 303;
            this.year_table304.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table305
            // 
            this.year_table305.AllowDrop = true;
            this.year_table305.Ayear = "1";
            this.year_table305.Chasi = 4;
            this.year_table305.Con_cha = null;
            this.year_table305.Label_text = "";
            this.year_table305.Location = new System.Drawing.Point(173, 291);
            this.year_table305.Margin = new System.Windows.Forms.Padding(2);
            this.year_table305.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table305.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table305.Month_date = null;
            this.year_table305.Name = "year_table305";
            this.year_table305.Pre_schedule = 1;
            this.year_table305.Size = new System.Drawing.Size(19, 15);
            this.year_table305.TabIndex = 304;
            this.year_table305.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table306
            // 
            this.year_table306.AllowDrop = true;
            this.year_table306.Ayear = "1";
            this.year_table306.Chasi = 5;
            this.year_table306.Con_cha = null;
            this.year_table306.Label_text = "";
            this.year_table306.Location = new System.Drawing.Point(173, 307);
            this.year_table306.Margin = new System.Windows.Forms.Padding(2);
            this.year_table306.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table306.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table306.Month_date = null;
            this.year_table306.Name = "year_table306";
            this.year_table306.Pre_schedule = 1;
            this.year_table306.Size = new System.Drawing.Size(19, 15);
            this.year_table306.TabIndex = 305;
            this.year_table306.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table307
            // 
            this.year_table307.AllowDrop = true;
            this.year_table307.Ayear = "1";
            this.year_table307.CausesValidation = false;
            this.year_table307.Chasi = 6;
            this.year_table307.Con_cha = null;
            this.year_table307.Label_text = "";
            this.year_table307.Location = new System.Drawing.Point(173, 323);
            this.year_table307.Margin = new System.Windows.Forms.Padding(2);
            this.year_table307.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table307.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table307.Month_date = null;
            this.year_table307.Name = "year_table307";
            this.year_table307.Pre_schedule = 1;
            this.year_table307.Size = new System.Drawing.Size(19, 15);
            this.year_table307.TabIndex = 306;
            this.year_table307.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table308
            // 
            this.year_table308.AllowDrop = true;
            this.year_table308.Ayear = "1";
            this.year_table308.Chasi = 7;
            this.year_table308.Con_cha = null;
            this.year_table308.Label_text = "";
            this.year_table308.Location = new System.Drawing.Point(173, 339);
            this.year_table308.Margin = new System.Windows.Forms.Padding(2);
            this.year_table308.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table308.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table308.Month_date = null;
            this.year_table308.Name = "year_table308";
            this.year_table308.Pre_schedule = 1;
            this.year_table308.Size = new System.Drawing.Size(19, 15);
            this.year_table308.TabIndex = 307;
            this.year_table308.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table309
            // 
            this.year_table309.AllowDrop = true;
            this.year_table309.Ayear = "1";
            this.year_table309.Chasi = 8;
            this.year_table309.Con_cha = null;
            this.year_table309.Label_text = "";
            this.year_table309.Location = new System.Drawing.Point(173, 355);
            this.year_table309.Margin = new System.Windows.Forms.Padding(2);
            this.year_table309.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table309.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table309.Month_date = null;
            this.year_table309.Name = "year_table309";
            this.year_table309.Pre_schedule = 1;
            this.year_table309.Size = new System.Drawing.Size(19, 15);
            this.year_table309.TabIndex = 308;
            this.year_table309.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table310
            // 
            this.year_table310.AllowDrop = true;
            this.year_table310.Ayear = "1";
            this.year_table310.Chasi = 9;
            this.year_table310.Con_cha = null;
            this.year_table310.Label_text = "";
            this.year_table310.Location = new System.Drawing.Point(173, 371);
            this.year_table310.Margin = new System.Windows.Forms.Padding(2);
            this.year_table310.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table310.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table310.Month_date = null;
            this.year_table310.Name = "year_table310";
            this.year_table310.Pre_schedule = 1;
            this.year_table310.Size = new System.Drawing.Size(19, 15);
            this.year_table310.TabIndex = 309;
            this.year_table310.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table311
            // 
            this.year_table311.AllowDrop = true;
            this.year_table311.Ayear = "1";
            this.year_table311.Chasi = 0;
            this.year_table311.Con_cha = null;
            this.year_table311.Label_text = "";
            this.year_table311.Location = new System.Drawing.Point(196, 227);
            this.year_table311.Margin = new System.Windows.Forms.Padding(2);
            this.year_table311.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table311.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table311.Month_date = null;
            this.year_table311.Name = "year_table311";
            this.year_table311.Pre_schedule = 1;
            this.year_table311.Size = new System.Drawing.Size(19, 15);
            this.year_table311.TabIndex = 310;
            this.year_table311.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table312
            // 
            this.year_table312.AllowDrop = true;
            this.year_table312.Ayear = "1";
            this.year_table312.Chasi = 1;
            this.year_table312.Con_cha = null;
            this.year_table312.Label_text = "";
            this.year_table312.Location = new System.Drawing.Point(196, 243);
            this.year_table312.Margin = new System.Windows.Forms.Padding(2);
            this.year_table312.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table312.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table312.Month_date = null;
            this.year_table312.Name = "year_table312";
            this.year_table312.Pre_schedule = 1;
            this.year_table312.Size = new System.Drawing.Size(19, 15);
            this.year_table312.TabIndex = 311;
            this.year_table312.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table313
            // 
            this.year_table313.AllowDrop = true;
            this.year_table313.Ayear = "1";
            this.year_table313.Chasi = 2;
            this.year_table313.Con_cha = null;
            this.year_table313.Label_text = "";
            this.year_table313.Location = new System.Drawing.Point(196, 259);
            this.year_table313.Margin = new System.Windows.Forms.Padding(2);
            this.year_table313.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table313.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table313.Month_date = null;
            this.year_table313.Name = "year_table313";
            this.year_table313.Pre_schedule = 1;
            this.year_table313.Size = new System.Drawing.Size(19, 15);
            this.year_table313.TabIndex = 312;
            this.year_table313.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table314
            // 
            this.year_table314.AllowDrop = true;
            this.year_table314.Ayear = "1";
            this.year_table314.Chasi = 3;
        }
    }
}
