namespace year_main
{
    partial class Form1
    {
        private void InitializeComponentPart4()
        {
            // 
            // year_table128
            // 
            this.year_table128.Label_text = "";
            this.year_table128.Location = new System.Drawing.Point(333, 143);
            this.year_table128.Margin = new System.Windows.Forms.Padding(2);
            this.year_table128.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table128.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table128.Month_date = null;
            this.year_table128.Name = "year_table128";
            this.year_table128.Pre_schedule = 1;
            this.year_table128.Size = new System.Drawing.Size(19, 15);
            this.year_table128.TabIndex = 127;
            this.year_table128.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table129
            // 
            this.year_table129.AllowDrop = true;
            this.year_table129.Ayear = "1";
            this.year_table129.Chasi = 8;
            this.year_table129.Con_cha = null;
            this.year_table129.Label_text = "";
            this.year_table129.Location = new System.Drawing.Point(333, 159);
            this.year_table129.Margin = new System.Windows.Forms.Padding(2);
            this.year_table129.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table129.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table129.Month_date = null;
            this.year_table129.Name = "year_table129";
            this.year_table129.Pre_schedule = 1;
            this.year_table129.Size = new System.Drawing.Size(19, 15);
            this.year_table129.TabIndex = 128;
            this.year_table129.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table130
            // 
            this.year_table130.AllowDrop = true;
            this.year_table130.Ayear = "1";
            this.year_table130.Chasi = 9;
            this.year_table130.Con_cha = null;
            this.year_table130.Label_text = "";
            this.year_table130.Location = new System.Drawing.Point(333, 175);
            this.year_table130.Margin = new System.Windows.Forms.Padding(2);
            this.year_table130.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table130.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table130.Month_date = null;
            this.year_table130.Name = "year_table130";
            this.year_table130.Pre_schedule = 1;
            this.year_table130.Size = new System.Drawing.Size(19, 15);
            this.year_table130.TabIndex = 129;
            this.year_table130.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table131
            // 
            this.year_table131.AllowDrop = true;
            this.year_table131.Ayear = "1";
            this.year_table131.Chasi = 0;
            this.year_table131.Con_cha = null;
            this.year_table131.Label_text = "";
            this.year_table131.Location = new System.Drawing.Point(356, 31);
            this.year_table131.Margin = new System.Windows.Forms.Padding(2);
            this.year_table131.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table131.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table131.Month_date = null;
            this.year_table131.Name = "year_table131";
            this.year_table131.Pre_schedule = 1;
            this.year_table131.Size = new System.Drawing.Size(19, 15);
            this.year_table131.TabIndex = 130;
            this.year_table131.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table132
            // 
            this.year_table132.AllowDrop = true;
            this.year_table132.Ayear = "1";
            this.year_table132.Chasi = 1;
            this.year_table132.Con_cha = null;
            this.year_table132.Label_text = "";
            this.year_table132.Location = new System.Drawing.Point(356, 47);
            this.year_table132.Margin = new System.Windows.Forms.Padding(2);
            this.year_table132.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table132.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table132.Month_date = null;
            this.year_table132.Name = "year_table132";
            this.year_table132.Pre_schedule = 1;
            this.year_table132.Size = new System.Drawing.Size(19, 15);
            this.year_table132.TabIndex = 131;
            this.year_table132.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table133
            // 
            this.year_table133.AllowDrop = true;
            this.year_table133.Ayear = "1";
            this.year_table133.Chasi = 2;
            this.year_table133.Con_cha = null;
            this.year_table133.Label_text = "";
            this.year_table133.Location = new System.Drawing.Point(356, 63);
            this.year_table133.Margin = new System.Windows.Forms.Padding(2);
            this.year_table133.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table133.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table133.Month_date = null;
            this.year_table133.Name = "year_table133";
            this.year_table133.Pre_schedule = 1;
            this.year_table133.Size = new System.Drawing.Size(19, 15);
            this.year_table133.TabIndex = 132;
            this.year_table133.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table134
            // 
            this.year_table134.AllowDrop = true;
            this.year_table134.Ayear = "1";
            this.year_table134.Chasi = 3;
            this.year_table134.Con_cha = null;
            this.year_table134.Label_text = "";
            this.year_table134.Location = new System.Drawing.Point(356, 79);
            this.year_table134.Margin = new System.Windows.Forms.Padding(2);
            this.year_table134.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table134.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table134.Month_date = null;
            this.year_table134.Name = "year_table134";
            this.year_table134.Pre_schedule = 1;
            this.year_table134.Size = new System.Drawing.Size(19, 15);
            this.year_table134.TabIndex = 133;
            this.year_table134.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table135
            // 
            this.year_table135.AllowDrop = true;
            this.year_table135.Ayear = "1";
            this.year_table135.Chasi = 4;
            this.year_table135.Con_cha = null;
            this.year_table135.Label_text = "";
            this.year_table135.Location = new System.Drawing.Point(356, 95);
            this.year_table135.Margin = new System.Windows.Forms.Padding(2);
            this.year_table135.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table135.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table135.Month_date = null;
            this.year_table135.Name = "year_table135";
            this.year_table135.Pre_schedule = 1;
            this.year_table135.Size = new System.Drawing.Size(19, 15);
            this.year_table135.TabIndex = 134;
            this.year_table135.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table136
            // 
            this.year_table136.AllowDrop = true;
            this.year_table136.Ayear = "1";
            this.year_table136.Chasi = 5;
            this.year_table136.Con_cha = null;
            this.year_table136.Label_text = "";
            this.year_table136.Location = new System.Drawing.Point(356, 111);
            this.year_table136.Margin = new System.Windows.Forms.Padding(2);
            this.year_table136.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table136.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table136.Month_date = null;
            this.year_table136.Name = "year_table136";
            this.year_table136.Pre_schedule = 1;
            this.year_table136.Size = new System.Drawing.Size(19, 15);
            this.year_table136.TabIndex = 135;
            this.year_table136.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table137
            // 
            this.year_table137.AllowDrop = true;
            this.year_table137.Ayear = "1";
            this.year_table137.Chasi = 6;
            this.year_table137.Con_cha = null;
            this.year_table137.Label_text = "";
            this.year_table137.Location = new System.Drawing.Point(356, 127);
            this.year_table137.Margin = new System.Windows.Forms.Padding(2);
            this.year_table137.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table137.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table137.Month_date = null;
            this.year_table137.Name = "year_table137";
            this.year_table137.Pre_schedule = 1;
            this.year_table137.Size = new System.Drawing.Size(19, 15);
            this.year_table137.TabIndex = 136;
            this.year_table137.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table138
            // 
            this.year_table138.AllowDrop = true;
            this.year_table138.Ayear = "1";
            this.year_table138.Chasi = 7;
            this.year_table138.Con_cha = null;
            this.year_table138.Label_text = "";
            this.year_table138.Location = new System.Drawing.Point(356, 143);
            this.year_table138.Margin = new System.Windows.Forms.Padding(2);
            this.year_table138.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table138.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table138.Month_date = null;
            this.year_table138.Name = "year_table138";
            this.year_table138.Pre_schedule = 1;
            this.year_table138.Size = new System.Drawing.Size(19, 15);
            this.year_table138.TabIndex = 137;
            this.year_table138.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table139
            // 
            this.year_table139.AllowDrop = true;
            this.year_table139.Ayear = "1";
            this.year_table139.Chasi = 8;
            this.year_table139.Con_cha = null;
            this.year_table139.Label_text = "";
            this.year_table139.Location = new System.Drawing.Point(356, 159);
            this.year_table139.Margin = new System.Windows.Forms.Padding(2);
            this.year_table139.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table139.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table139.Month_date = null;
            this.year_table139.Name = "year_table139";
            this.year_table139.Pre_schedule = 1;
            this.year_table139.Size = new System.Drawing.Size(19, 15);
            this.year_table139.TabIndex = 138;
            this.year_table139.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table140
            // 
            this.year_table140.AllowDrop = true;
            this.year_table140.Ayear = "1";
            this.year_table140.Chasi = 9;
            this.year_table140.Con_cha = null;
            this.year_table140.Label_text = "";
            this.year_table140.Location = new System.Drawing.Point(356, 175);
            this.year_table140.Margin = new System.Windows.Forms.Padding(2);
            this.year_table140.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table140.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table140.Month_date = null;
            this.year_table140.Name = "year_table140";
            this.year_table140.Pre_schedule = 1;
            this.year_table140.Size = new System.Drawing.Size(19, 15);
            this.year_table140.TabIndex = 139;
            this.year_table140.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table141
            // 
            this.year_table141.AllowDrop = true;
            this.year_table141.Ayear = "1";
            this.year_table141.Chasi = 0;
            this.year_table141.Con_cha = null;
            this.year_table141.Label_text = "";
            this.year_table141.Location = new System.Drawing.Point(379, 31);
            this.year_table141.Margin = new System.Windows.Forms.Padding(2);
            this.year_table141.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table141.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table141.Month_date = null;
            this.year_table141.Name = "year_table141";
            this.year_table141.Pre_schedule = 1;
            this.year_table141.Size = new System.Drawing.Size(19, 15);
            this.year_table141.TabIndex = 140;
            this.year_table141.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table142
            // 
            this.year_table142.AllowDrop = true;
            this.year_table142.Ayear = "1";
            this.year_table142.Chasi = 1;
            this.year_table142.Con_cha = null;
            this.year_table142.Label_text = "";
            this.year_table142.Location = new System.Drawing.Point(379, 47);
            this.year_table142.Margin = new System.Windows.Forms.Padding(2);
            this.year_table142.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table142.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table142.Month_date = null;
            this.year_table142.Name = "year_table142";
            this.year_table142.Pre_schedule = 1;
            this.year_table142.Size = new System.Drawing.Size(19, 15);
            this.year_table142.TabIndex = 141;
            this.year_table142.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table143
            // 
            this.year_table143.AllowDrop = true;
            this.year_table143.Ayear = "1";
            this.year_table143.Chasi = 2;
            this.year_table143.Con_cha = null;
            this.year_table143.Label_text = "";
            this.year_table143.Location = new System.Drawing.Point(379, 63);
            this.year_table143.Margin = new System.Windows.Forms.Padding(2);
            this.year_table143.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table143.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table143.Month_date = null;
            this.year_table143.Name = "year_table143";
            this.year_table143.Pre_schedule = 1;
            this.year_table143.Size = new System.Drawing.Size(19, 15);
            this.year_table143.TabIndex = 142;
            this.year_table143.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table144
            // 
            this.year_table144.AllowDrop = true;
            this.year_table144.Ayear = "1";
            this.year_table144.Chasi = 3;
            this.year_table144.Con_cha = null;
            this.year_table144.Label_text = "";
            this.year_table144.Location = new System.Drawing.Point(379, 79);
            this.year_table144.Margin = new System.Windows.Forms.Padding(2);
            this.year_table144.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table144.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table144.Month_date = null;
            this.year_table144.Name = "year_table144";
            this.year_table144.Pre_schedule = 1;
            this.year_table144.Size = new System.Drawing.Size(19, 15);
            this.year_table144.TabIndex = 143;
            this.year_table144.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table145
            // 
            this.year_table145.AllowDrop = true;
            this.year_table145.Ayear = "1";
            this.year_table145.Chasi = 4;
            this.year_table145.Con_cha = null;
            this.year_table145.Label_text = "";
            this.year_table145.Location = new System.Drawing.Point(379, 95);
            this.year_table145.Margin = new System.Windows.Forms.Padding(2);
            this.year_table145.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table145.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table145.Month_date = null;
            this.year_table145.Name = "year_table145";
            this.year_table145.Pre_schedule = 1;
            this.year_table145.Size = new System.Drawing.Size(19, 15);
            this.year_table145.TabIndex = 144;
            this.year_table145.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table146
            // 
            this.year_table146.AllowDrop = true;
            this.year_table146.Ayear = "1";
            this.year_table146.Chasi = 5;
            this.year_table146.Con_cha = null;
            this.year_table146.Label_text = "";
            this.year_table146.Location = new System.Drawing.Point(379, 111);
            this.year_table146.Margin = new System.Windows.Forms.Padding(2);
            this.year_table146.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table146.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table146.Month_date = null;
            this.year_table146.Name = "year_table146";
            this.year_table146.Pre_schedule = 1;
            this.year_table146.Size = new System.Drawing.Size(19, 15);
            this.year_table146.TabIndex = 145;
            this.year_table146.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table147
            // 
            this.year_table147.AllowDrop = true;
            this.year_table147.Ayear = "1";
            this.year_table147.Chasi = 6;
            this.year_table147.Con_cha = null;
            this.year_table147.Label_text = "";
            this.year_table147.Location = new System.Drawing.Point(379, 127);
            this.year_table147.Margin = new System.Windows.Forms.Padding(2);
            this.year_table147.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table147.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table147.Month_date = null;
            this.year_table147.Name = "year_table147";
            this.year_table147.Pre_schedule = 1;
            this.year_table147.Size = new System.Drawing.Size(19, 15);
            this.year_table147.TabIndex = 146;
            this.year_table147.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table148
            // 
            this.year_table148.AllowDrop = true;
            this.year_table148.Ayear = "1";
            this.year_table148.Chasi = 7;
            this.year_table148.Con_cha = null;
            this.year_table148.Label_text = "";
            this.year_table148.Location = new System.Drawing.Point(379, 143);
            this.year_table148.Margin = new System.Windows.Forms.Padding(2);
            this.year_table148.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table148.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table148.Month_date = null;
            this.year_table148.Name = "year_table148";
            this.year_table148.Pre_schedule = 1;
            this.year_table148.Size = new System.Drawing.Size(19, 15);
            this.year_table148.TabIndex = 147;
            this.year_table148.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table149
            // 
            this.year_table149.AllowDrop = true;
            this.year_table149.Ayear = "1";
            this.year_table149.Chasi = 8;
            this.year_table149.Con_cha = null;
            this.year_table149.Label_text = "";
            this.year_table149.Location = new System.Drawing.Point(379, 159);
            this.year_table149.Margin = new System.Windows.Forms.Padding(2);
            this.year_table149.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table149.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table149.Month_date = null;
            this.year_table149.Name = "year_table149";
            this.year_table149.Pre_schedule = 1;
            this.year_table149.Size = new System.Drawing.Size(19, 15);
            this.year_table149.TabIndex = 148;
            this.year_table149.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table150
            // 
            this.year_table150.AllowDrop = true;
            this.year_table150.Ayear = "1";
            this.year_table150.Chasi = 9;
            this.year_table150.Con_cha = null;
            this.year_table150.Label_text = "";
            this.year_table150.Location = new System.Drawing.Point(379, 175);
            this.year_table150.Margin = new System.Windows.Forms.Padding(2);
            this.year_table150.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table150.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table150.Month_date = null;
            this.year_table150.Name = "year_table150";
            this.year_table150.Pre_schedule = 1;
            this.year_table150.Size = new System.Drawing.Size(19, 15);
            this.year_table150.TabIndex = 149;
            this.year_table150.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table151
            // 
            this.year_table151.AllowDrop = true;
            this.year_table151.Ayear = "1";
            this.year_table151.Chasi = 0;
            this.year_table151.Con_cha = null;
            this.year_table151.Label_text = "";
            this.year_table151.Location = new System.Drawing.Point(402, 31);
            this.year_table151.Margin = new System.Windows.Forms.Padding(2);
            this.year_table151.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table151.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table151.Month_date = null;
            this.year_table151.Name = "year_table151";
            this.year_table151.Pre_schedule = 1;
            this.year_table151.Size = new System.Drawing.Size(19, 15);
            this.year_table151.TabIndex = 150;
            this.year_table151.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table152
            // 
            this.year_table152.AllowDrop = true;
            this.year_table152.Ayear = "1";
            this.year_table152.Chasi = 1;
            this.year_table152.Con_cha = null;
            this.year_table152.Label_text = "";
            this.year_table152.Location = new System.Drawing.Point(402, 47);
            this.year_table152.Margin = new System.Windows.Forms.Padding(2);
            this.year_table152.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table152.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table152.Month_date = null;
            this.year_table152.Name = "year_table152";
            this.year_table152.Pre_schedule = 1;
            this.year_table152.Size = new System.Drawing.Size(19, 15);
            this.year_table152.TabIndex = 151;
            this.year_table152.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table153
            // 
            this.year_table153.AllowDrop = true;
            this.year_table153.Ayear = "1";
            this.year_table153.Chasi = 2;
            this.year_table153.Con_cha = null;
            this.year_table153.Label_text = "";
            this.year_table153.Location = new System.Drawing.Point(402, 63);
            this.year_table153.Margin = new System.Windows.Forms.Padding(2);
            this.year_table153.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table153.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table153.Month_date = null;
            this.year_table153.Name = "year_table153";
            this.year_table153.Pre_schedule = 1;
            this.year_table153.Size = new System.Drawing.Size(19, 15);
            this.year_table153.TabIndex = 152;
            this.year_table153.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table154
            // 
            this.year_table154.AllowDrop = true;
            this.year_table154.Ayear = "1";
            this.year_table154.Chasi = 3;
            this.year_table154.Con_cha = null;
            this.year_table154.Label_text = "";
            this.year_table154.Location = new System.Drawing.Point(402, 79);
            this.year_table154.Margin = new System.Windows.Forms.Padding(2);
            this.year_table154.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table154.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table154.Month_date = null;
            this.year_table154.Name = "year_table154";
            this.year_table154.Pre_schedule = 1;
            this.year_table154.Size = new System.Drawing.Size(19, 15);
            this.year_table154.TabIndex = 153;
            this.year_table154.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table155
            // 
            this.year_table155.AllowDrop = true;
            this.year_table155.Ayear = "1";
            this.year_table155.Chasi = 4;
            this.year_table155.Con_cha = null;
            this.year_table155.Label_text = "";
            this.year_table155.Location = new System.Drawing.Point(402, 95);
            this.year_table155.Margin = new System.Windows.Forms.Padding(2);
            this.year_table155.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table155.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table155.Month_date = null;
            this.year_table155.Name = "year_table155";
            this.year_table155.Pre_schedule = 1;
            this.year_table155.Size = new System.Drawing.Size(19, 15);
            this.year_table155.TabIndex = 154;
            this.year_table155.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table156
            // 
            this.year_table156.AllowDrop = true;
            this.year_table156.Ayear = "1";
            this.year_table156.Chasi = 5;
            this.year_table156.Con_cha = null;
            this.year_table156.Label_text = "";
            this.year_table156.Location = new System.Drawing.Point(402, 111);
            this.year_table156.Margin = new System.Windows.Forms.Padding(2);
            this.year_table156.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table156.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table156.Month_date = null;
            this.year_table156.Name = "year_table156";
            this.year_table156.Pre_schedule = 1;
            this.year_table156.Size = new System.Drawing.Size(19, 15);
            this.year_table156.TabIndex = 155;
            this.year_table156.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table157
            // 
            this.year_table157.AllowDrop = true;
            this.year_table157.Ayear = "1";
            this.year_table157.Chasi = 6;
            this.year_table157.Con_cha = null;
            this.year_table157.Label_text = "";
            this.year_table157.Location = new System.Drawing.Point(402, 127);
            this.year_table157.Margin = new System.Windows.Forms.Padding(2);
            this.year_table157.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table157.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table157.Month_date = null;
            this.year_table157.Name = "year_table157";
            this.year_table157.Pre_schedule = 1;
            this.year_table157.Size = new System.Drawing.Size(19, 15);
            this.year_table157.TabIndex = 156;
            this.year_table157.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table158
            // 
            this.year_table158.AllowDrop = true;
            this.year_table158.Ayear = "1";
            this.year_table158.Chasi = 7;
            this.year_table158.Con_cha = null;
            this.year_table158.Label_text = "";
            this.year_table158.Location = new System.Drawing.Point(402, 143);
            this.year_table158.Margin = new System.Windows.Forms.Padding(2);
            this.year_table158.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table158.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table158.Month_date = null;
            this.year_table158.Name = "year_table158";
            this.year_table158.Pre_schedule = 1;
            this.year_table158.Size = new System.Drawing.Size(19, 15);
            this.year_table158.TabIndex = 157;
            this.year_table158.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table159
            // 
            this.year_table159.AllowDrop = true;
            this.year_table159.Ayear = "1";
            this.year_table159.Chasi = 8;
            this.year_table159.Con_cha = null;
            this.year_table159.Label_text = "";
            this.year_table159.Location = new System.Drawing.Point(402, 159);
            this.year_table159.Margin = new System.Windows.Forms.Padding(2);
            this.year_table159.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table159.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table159.Month_date = null;
            this.year_table159.Name = "year_table159";
            this.year_table159.Pre_schedule = 1;
            this.year_table159.Size = new System.Drawing.Size(19, 15);
            this.year_table159.TabIndex = 158;
            this.year_table159.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table160
            // 
            this.year_table160.AllowDrop = true;
            this.year_table160.Ayear = "1";
            this.year_table160.Chasi = 9;
            this.year_table160.Con_cha = null;
            this.year_table160.Label_text = "";
            this.year_table160.Location = new System.Drawing.Point(402, 175);
            this.year_table160.Margin = new System.Windows.Forms.Padding(2);
            this.year_table160.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table160.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table160.Month_date = null;
            this.year_table160.Name = "year_table160";
            this.year_table160.Pre_schedule = 1;
            this.year_table160.Size = new System.Drawing.Size(19, 15);
            this.year_table160.TabIndex = 159;
            this.year_table160.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table161
            // 
            this.year_table161.AllowDrop = true;
            this.year_table161.Ayear = "1";
            this.year_table161.Chasi = 0;
            this.year_table161.Con_cha = null;
            this.year_table161.Label_text = "";
            this.year_table161.Location = new System.Drawing.Point(425, 31);
            this.year_table161.Margin = new System.Windows.Forms.Padding(2);
            this.year_table161.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table161.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table161.Month_date = null;
            this.year_table161.Name = "year_table161";
            this.year_table161.Pre_schedule = 1;
            this.year_table161.Size = new System.Drawing.Size(19, 15);
            this.year_table161.TabIndex = 160;
            this.year_table161.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table162
            // 
            this.year_table162.AllowDrop = true;
            this.year_table162.Ayear = "1";
            this.year_table162.Chasi = 1;
            this.year_table162.Con_cha = null;
            this.year_table162.Label_text = "";
            this.year_table162.Location = new System.Drawing.Point(425, 47);
            this.year_table162.Margin = new System.Windows.Forms.Padding(2);
            this.year_table162.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table162.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table162.Month_date = null;
            this.year_table162.Name = "year_table162";
            this.year_table162.Pre_schedule = 1;
            this.year_table162.Size = new System.Drawing.Size(19, 15);
            this.year_table162.TabIndex = 161;
            this.year_table162.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table163
            // 
            this.year_table163.AllowDrop = true;
            this.year_table163.Ayear = "1";
            this.year_table163.Chasi = 2;
            this.year_table163.Con_cha = null;
            this.year_table163.Label_text = "";
            this.year_table163.Location = new System.Drawing.Point(425, 63);
            this.year_table163.Margin = new System.Windows.Forms.Padding(2);
            this.year_table163.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table163.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table163.Month_date = null;
            this.year_table163.Name = "year_table163";
            this.year_table163.Pre_schedule = 1;
            this.year_table163.Size = new System.Drawing.Size(19, 15);
            this.year_table163.TabIndex = 162;
            this.year_table163.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table164
            // 
            this.year_table164.AllowDrop = true;
            this.year_table164.Ayear = "1";
            this.year_table164.Chasi = 3;
            this.year_table164.Con_cha = null;
            this.year_table164.Label_text = "";
            this.year_table164.Location = new System.Drawing.Point(425, 79);
            this.year_table164.Margin = new System.Windows.Forms.Padding(2);
            this.year_table164.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table164.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table164.Month_date = null;
            this.year_table164.Name = "year_table164";
            this.year_table164.Pre_schedule = 1;
            this.year_table164.Size = new System.Drawing.Size(19, 15);
            this.year_table164.TabIndex = 163;
            this.year_table164.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table165
            // 
            this.year_table165.AllowDrop = true;
            this.year_table165.Ayear = "1";
            this.year_table165.Chasi = 4;
            this.year_table165.Con_cha = null;
            this.year_table165.Label_text = "";
            this.year_table165.Location = new System.Drawing.Point(425, 95);
            this.year_table165.Margin = new System.Windows.Forms.Padding(2);
            this.year_table165.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table165.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table165.Month_date = null;
            this.year_table165.Name = "year_table165";
            this.year_table165.Pre_schedule = 1;
            this.year_table165.Size = new System.Drawing.Size(19, 15);
            this.year_table165.TabIndex = 164;
            this.year_table165.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table166
            // 
            this.year_table166.AllowDrop = true;
            this.year_table166.Ayear = "1";
            this.year_table166.Chasi = 5;
            this.year_table166.Con_cha = null;
            this.year_table166.Label_text = "";
            this.year_table166.Location = new System.Drawing.Point(425, 111);
            this.year_table166.Margin = new System.Windows.Forms.Padding(2);
            this.year_table166.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table166.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table166.Month_date = null;
            this.year_table166.Name = "year_table166";
            this.year_table166.Pre_schedule = 1;
            this.year_table166.Size = new System.Drawing.Size(19, 15);
            this.year_table166.TabIndex = 165;
            this.year_table166.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table167
            // 
            this.year_table167.AllowDrop = true;
            this.year_table167.Ayear = "1";
            this.year_table167.Chasi = 6;
            this.year_table167.Con_cha = null;
            this.year_table167.Label_text = "";
            this.year_table167.Location = new System.Drawing.Point(425, 127);
            this.year_table167.Margin = new System.Windows.Forms.Padding(2);
            this.year_table167.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table167.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table167.Month_date = null;
            this.year_table167.Name = "year_table167";
            this.year_table167.Pre_schedule = 1;
            this.year_table167.Size = new System.Drawing.Size(19, 15);
            this.year_table167.TabIndex = 166;
            this.year_table167.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table168
            // 
            this.year_table168.AllowDrop = true;
            this.year_table168.Ayear = "1";
            this.year_table168.Chasi = 7;
            this.year_table168.Con_cha = null;
            this.year_table168.Label_text = "";
            this.year_table168.Location = new System.Drawing.Point(425, 143);
            this.year_table168.Margin = new System.Windows.Forms.Padding(2);
            this.year_table168.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table168.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table168.Month_date = null;
            this.year_table168.Name = "year_table168";
            this.year_table168.Pre_schedule = 1;
            this.year_table168.Size = new System.Drawing.Size(19, 15);
            this.year_table168.TabIndex = 167;
            this.year_table168.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table169
            // 
            this.year_table169.AllowDrop = true;
            this.year_table169.Ayear = "1";
            this.year_table169.Chasi = 8;
            this.year_table169.Con_cha = null;
            this.year_table169.Label_text = "";
            this.year_table169.Location = new System.Drawing.Point(425, 159);
            this.year_table169.Margin = new System.Windows.Forms.Padding(2);
            this.year_table169.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table169.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table169.Month_date = null;
            this.year_table169.Name = "year_table169";
            this.year_table169.Pre_schedule = 1;
            this.year_table169.Size = new System.Drawing.Size(19, 15);
            this.year_table169.TabIndex = 168;
            this.year_table169.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table170
            // 
            this.year_table170.AllowDrop = true;
            this.year_table170.Ayear = "1";
            this.year_table170.Chasi = 9;
            this.year_table170.Con_cha = null;
            this.year_table170.Label_text = "";
            this.year_table170.Location = new System.Drawing.Point(425, 175);
            this.year_table170.Margin = new System.Windows.Forms.Padding(2);
            this.year_table170.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table170.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table170.Month_date = null;
            this.year_table170.Name = "year_table170";
            this.year_table170.Pre_schedule = 1;
            this.year_table170.Size = new System.Drawing.Size(19, 15);
            this.year_table170.TabIndex = 169;
            this.year_table170.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table171
            // 
            this.year_table171.AllowDrop = true;
            this.year_table171.Ayear = "1";
            this.year_table171.Chasi = 0;
            this.year_table171.Con_cha = null;
            this.year_table171.Label_text = "";
            this.year_table171.Location = new System.Drawing.Point(448, 31);
            this.year_table171.Margin = new System.Windows.Forms.Padding(2);
            this.year_table171.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table171.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table171.Month_date = null;
            this.year_table171.Name = "year_table171";
            this.year_table171.Pre_schedule = 1;
            this.year_table171.Size = new System.Drawing.Size(19, 15);
            this.year_table171.TabIndex = 170;
            this.year_table171.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table172
            // 
            this.year_table172.AllowDrop = true;
            this.year_table172.Ayear = "1";
            this.year_table172.Chasi = 1;
            this.year_table172.Con_cha = null;
            this.year_table172.Label_text = "";
            this.year_table172.Location = new System.Drawing.Point(448, 47);
            this.year_table172.Margin = new System.Windows.Forms.Padding(2);
            this.year_table172.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table172.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table172.Month_date = null;
            this.year_table172.Name = "year_table172";
            this.year_table172.Pre_schedule = 1;
            this.year_table172.Size = new System.Drawing.Size(19, 15);
            this.year_table172.TabIndex = 171;
            this.year_table172.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table173
            // 
            this.year_table173.AllowDrop = true;
            this.year_table173.Ayear = "1";
            this.year_table173.Chasi = 2;
            this.year_table173.Con_cha = null;
            this.year_table173.Label_text = "";
            this.year_table173.Location = new System.Drawing.Point(448, 63);
            this.year_table173.Margin = new System.Windows.Forms.Padding(2);
            this.year_table173.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table173.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table173.Month_date = null;
            this.year_table173.Name = "year_table173";
            this.year_table173.Pre_schedule = 1;
            this.year_table173.Size = new System.Drawing.Size(19, 15);
            this.year_table173.TabIndex = 172;
            this.year_table173.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table174
            // 
            this.year_table174.AllowDrop = true;
            this.year_table174.Ayear = "1";
            this.year_table174.Chasi = 3;
            this.year_table174.Con_cha = null;
            this.year_table174.Label_text = "";
            this.year_table174.Location = new System.Drawing.Point(448, 79);
            this.year_table174.Margin = new System.Windows.Forms.Padding(2);
            this.year_table174.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table174.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table174.Month_date = null;
            this.year_table174.Name = "year_table174";
            this.year_table174.Pre_schedule = 1;
            this.year_table174.Size = new System.Drawing.Size(19, 15);
            this.year_table174.TabIndex = 173;
            this.year_table174.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table175
            // 
            this.year_table175.AllowDrop = true;
            this.year_table175.Ayear = "1";
            this.year_table175.Chasi = 4;
            this.year_table175.Con_cha = null;
            this.year_table175.Label_text = "";
            this.year_table175.Location = new System.Drawing.Point(448, 95);
            this.year_table175.Margin = new System.Windows.Forms.Padding(2);
            this.year_table175.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table175.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table175.Month_date = null;
            this.year_table175.Name = "year_table175";
            this.year_table175.Pre_schedule = 1;
            this.year_table175.Size = new System.Drawing.Size(19, 15);
            this.year_table175.TabIndex = 174;
            this.year_table175.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table176
            // 
            this.year_table176.AllowDrop = true;
            this.year_table176.Ayear = "1";
            this.year_table176.Chasi = 5;
            this.year_table176.Con_cha = null;
            this.year_table176.Label_text = "";
            this.year_table176.Location = new System.Drawing.Point(448, 111);
            this.year_table176.Margin = new System.Windows.Forms.Padding(2);
            this.year_table176.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table176.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table176.Month_date = null;
            this.year_table176.Name = "year_table176";
            this.year_table176.Pre_schedule = 1;
            this.year_table176.Size = new System.Drawing.Size(19, 15);
            this.year_table176.TabIndex = 175;
            this.year_table176.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table177
            // 
            this.year_table177.AllowDrop = true;
            this.year_table177.Ayear = "1";
            this.year_table177.Chasi = 6;
            this.year_table177.Con_cha = null;
            this.year_table177.Label_text = "";
            this.year_table177.Location = new System.Drawing.Point(448, 127);
            this.year_table177.Margin = new System.Windows.Forms.Padding(2);
            this.year_table177.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table177.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table177.Month_date = null;
            this.year_table177.Name = "year_table177";
            this.year_table177.Pre_schedule = 1;
            this.year_table177.Size = new System.Drawing.Size(19, 15);
            this.year_table177.TabIndex = 176;
            this.year_table177.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table178
            // 
            this.year_table178.AllowDrop = true;
            this.year_table178.Ayear = "1";
            this.year_table178.Chasi = 7;
            this.year_table178.Con_cha = null;
            this.year_table178.Label_text = "";
            this.year_table178.Location = new System.Drawing.Point(448, 143);
            this.year_table178.Margin = new System.Windows.Forms.Padding(2);
            this.year_table178.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table178.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table178.Month_date = null;
            this.year_table178.Name = "year_table178";
            this.year_table178.Pre_schedule = 1;
            this.year_table178.Size = new System.Drawing.Size(19, 15);
            this.year_table178.TabIndex = 177;
            this.year_table178.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table179
            // 
            this.year_table179.AllowDrop = true;
            this.year_table179.Ayear = "1";
            this.year_table179.Chasi = 8;
            this.year_table179.Con_cha = null;
            this.year_table179.Label_text = "";
            this.year_table179.Location = new System.Drawing.Point(448, 159);
            this.year_table179.Margin = new System.Windows.Forms.Padding(2);
            this.year_table179.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table179.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table179.Month_date = null;
            this.year_table179.Name = "year_table179";
            this.year_table179.Pre_schedule = 1;
            this.year_table179.Size = new System.Drawing.Size(19, 15);
            this.year_table179.TabIndex = 178;
            this.year_table179.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table180
            // 
            this.year_table180.AllowDrop = true;
            this.year_table180.Ayear = "1";
            this.year_table180.Chasi = 9;
            this.year_table180.Con_cha = null;
            this.year_table180.Label_text = "";
            this.year_table180.Location = new System.Drawing.Point(448, 175);
            this.year_table180.Margin = new System.Windows.Forms.Padding(2);
            this.year_table180.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table180.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table180.Month_date = null;
            this.year_table180.Name = "year_table180";
            this.year_table180.Pre_schedule = 1;
            this.year_table180.Size = new System.Drawing.Size(19, 15);
            this.year_table180.TabIndex = 179;
            this.year_table180.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table181
            // 
            this.year_table181.AllowDrop = true;
            this.year_table181.Ayear = "1";
            this.year_table181.Chasi = 0;
            this.year_table181.Con_cha = null;
            this.year_table181.Label_text = "";
            this.year_table181.Location = new System.Drawing.Point(493, 31);
            this.year_table181.Margin = new System.Windows.Forms.Padding(2);
            this.year_table181.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table181.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table181.Month_date = null;
            this.year_table181.Name = "year_table181";
            this.year_table181.Pre_schedule = 1;
            this.year_table181.Size = new System.Drawing.Size(19, 15);
            this.year_table181.TabIndex = 180;
            this.year_table181.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table182
            // 
            this.year_table182.AllowDrop = true;
            this.year_table182.Ayear = "1";
            this.year_table182.Chasi = 1;
            this.year_table182.Con_cha = null;
            this.year_table182.Label_text = "";
            this.year_table182.Location = new System.Drawing.Point(493, 47);
            this.year_table182.Margin = new System.Windows.Forms.Padding(2);
            this.year_table182.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table182.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table182.Month_date = null;
            this.year_table182.Name = "year_table182";
            this.year_table182.Pre_schedule = 1;
            this.year_table182.Size = new System.Drawing.Size(19, 15);
            this.year_table182.TabIndex = 181;
            this.year_table182.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table183
            // 
            this.year_table183.AllowDrop = true;
            this.year_table183.Ayear = "1";
            this.year_table183.Chasi = 2;
            this.year_table183.Con_cha = null;
            this.year_table183.Label_text = "";
            this.year_table183.Location = new System.Drawing.Point(493, 63);
            this.year_table183.Margin = new System.Windows.Forms.Padding(2);
            this.year_table183.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table183.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table183.Month_date = null;
            this.year_table183.Name = "year_table183";
            this.year_table183.Pre_schedule = 1;
            this.year_table183.Size = new System.Drawing.Size(19, 15);
            this.year_table183.TabIndex = 182;
            this.year_table183.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table184
            // 
            this.year_table184.AllowDrop = true;
            this.year_table184.Ayear = "1";
            this.year_table184.Chasi = 3;
            this.year_table184.Con_cha = null;
            this.year_table184.Label_text = "";
            this.year_table184.Location = new System.Drawing.Point(493, 79);
            this.year_table184.Margin = new System.Windows.Forms.Padding(2);
            this.year_table184.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table184.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table184.Month_date = null;
            this.year_table184.Name = "year_table184";
            this.year_table184.Pre_schedule = 1;
            this.year_table184.Size = new System.Drawing.Size(19, 15);
            this.year_table184.TabIndex = 183;
            this.year_table184.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table185
            // 
            this.year_table185.AllowDrop = true;
            this.year_table185.Ayear = "1";
            this.year_table185.Chasi = 4;
            this.year_table185.Con_cha = null;
            this.year_table185.Label_text = "";
            this.year_table185.Location = new System.Drawing.Point(493, 95);
            this.year_table185.Margin = new System.Windows.Forms.Padding(2);
            this.year_table185.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table185.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table185.Month_date = null;
            this.year_table185.Name = "year_table185";
            this.year_table185.Pre_schedule = 1;
            this.year_table185.Size = new System.Drawing.Size(19, 15);
            this.year_table185.TabIndex = 184;
            this.year_table185.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table186
            // 
            this.year_table186.AllowDrop = true;
            this.year_table186.Ayear = "1";
            this.year_table186.Chasi = 5;
            this.year_table186.Con_cha = null;
            this.year_table186.Label_text = "";
            this.year_table186.Location = new System.Drawing.Point(493, 111);
            this.year_table186.Margin = new System.Windows.Forms.Padding(2);
            this.year_table186.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table186.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table186.Month_date = null;
            this.year_table186.Name = "year_table186";
            this.year_table186.Pre_schedule = 1;
            this.year_table186.Size = new System.Drawing.Size(19, 15);
            this.year_table186.TabIndex = 185;
            this.year_table186.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table187
            // 
            this.year_table187.AllowDrop = true;
            this.year_table187.Ayear = "1";
            this.year_table187.Chasi = 6;
            this.year_table187.Con_cha = null;
            this.year_table187.Label_text = "";
            this.year_table187.Location = new System.Drawing.Point(493, 127);
            this.year_table187.Margin = new System.Windows.Forms.Padding(2);
            this.year_table187.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table187.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table187.Month_date = null;
            this.year_table187.Name = "year_table187";
            this.year_table187.Pre_schedule = 1;
            this.year_table187.Size = new System.Drawing.Size(19, 15);
            this.year_table187.TabIndex = 186;
            this.year_table187.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table188
            // 
            this.year_table188.AllowDrop = true;
            this.year_table188.Ayear = "1";
            this.year_table188.Chasi = 7;
            this.year_table188.Con_cha = null;
            this.year_table188.Label_text = "";
            this.year_table188.Location = new System.Drawing.Point(493, 143);
            this.year_table188.Margin = new System.Windows.Forms.Padding(2);
            this.year_table188.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table188.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table188.Month_date = null;
            this.year_table188.Name = "year_table188";
            this.year_table188.Pre_schedule = 1;
            this.year_table188.Size = new System.Drawing.Size(19, 15);
            this.year_table188.TabIndex = 187;
            this.year_table188.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table189
            // 
            this.year_table189.AllowDrop = true;
            this.year_table189.Ayear = "1";
            this.year_table189.Chasi = 8;
            this.year_table189.Con_cha = null;
            this.year_table189.Label_text = "";
            this.year_table189.Location = new System.Drawing.Point(493, 159);
            this.year_table189.Margin = new System.Windows.Forms.Padding(2);
            this.year_table189.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table189.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table189.Month_date = null;
            this.year_table189.Name = "year_table189";
            this.year_table189.Pre_schedule = 1;
            this.year_table189.Size = new System.Drawing.Size(19, 15);
            this.year_table189.TabIndex = 188;
            this.year_table189.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
            // 
            // year_table190
            // 
            this.year_table190.AllowDrop = true;
            this.year_table190.Ayear = "1";
            this.year_table190.Chasi = 9;
            this.year_table190.Con_cha = null;
            this.year_table190.Label_text = "";
            this.year_table190.Location = new System.Drawing.Point(493, 175);
        }
    }
}
