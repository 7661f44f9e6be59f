using System.Drawing;
using System.Windows.Forms;


namespace year_main
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public sealed partial class Form1 : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code
        private void InitializeComponentPart3()
        {
            this.year_table65.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table65.Month_date = null;
            this.year_table65.Name = "year_table65";
            this.year_table65.Pre_schedule = 1;
            this.year_table65.Size = new System.Drawing.Size(19, 15);
            this.year_table65.TabIndex = 64;
            this.year_table65.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table66
            // 
            this.year_table66.AllowDrop = true;
            this.year_table66.Ayear = "1";
            this.year_table66.Chasi = 5;
            this.year_table66.Con_cha = null;
            this.year_table66.Label_text = "";
            this.year_table66.Location = new System.Drawing.Point(173, 111);
            this.year_table66.Margin = new System.Windows.Forms.Padding(2);
            this.year_table66.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table66.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table66.Month_date = null;
            this.year_table66.Name = "year_table66";
            this.year_table66.Pre_schedule = 1;
            this.year_table66.Size = new System.Drawing.Size(19, 15);
            this.year_table66.TabIndex = 65;
            this.year_table66.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table67
            // 
            this.year_table67.AllowDrop = true;
            this.year_table67.Ayear = "1";
            this.year_table67.Chasi = 6;
            this.year_table67.Con_cha = null;
            this.year_table67.Label_text = "";
            this.year_table67.Location = new System.Drawing.Point(173, 127);
            this.year_table67.Margin = new System.Windows.Forms.Padding(2);
            this.year_table67.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table67.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table67.Month_date = null;
            this.year_table67.Name = "year_table67";
            this.year_table67.Pre_schedule = 1;
            this.year_table67.Size = new System.Drawing.Size(19, 15);
            this.year_table67.TabIndex = 66;
            this.year_table67.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table68
            // 
            this.year_table68.AllowDrop = true;
            this.year_table68.Ayear = "1";
            this.year_table68.Chasi = 7;
            this.year_table68.Con_cha = null;
            this.year_table68.Label_text = "";
            this.year_table68.Location = new System.Drawing.Point(173, 143);
            this.year_table68.Margin = new System.Windows.Forms.Padding(2);
            this.year_table68.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table68.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table68.Month_date = null;
            this.year_table68.Name = "year_table68";
            this.year_table68.Pre_schedule = 1;
            this.year_table68.Size = new System.Drawing.Size(19, 15);
            this.year_table68.TabIndex = 67;
            this.year_table68.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table69
            // 
            this.year_table69.AllowDrop = true;
            this.year_table69.Ayear = "1";
            this.year_table69.Chasi = 8;
            this.year_table69.Con_cha = null;
            this.year_table69.Label_text = "";
            this.year_table69.Location = new System.Drawing.Point(173, 159);
            this.year_table69.Margin = new System.Windows.Forms.Padding(2);
            this.year_table69.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table69.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table69.Month_date = null;
            this.year_table69.Name = "year_table69";
            this.year_table69.Pre_schedule = 1;
            this.year_table69.Size = new System.Drawing.Size(19, 15);
            this.year_table69.TabIndex = 68;
            this.year_table69.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table70
            // 
            this.year_table70.AllowDrop = true;
            this.year_table70.Ayear = "1";
            this.year_table70.Chasi = 9;
            this.year_table70.Con_cha = null;
            this.year_table70.Label_text = "";
            this.year_table70.Location = new System.Drawing.Point(173, 175);
            this.year_table70.Margin = new System.Windows.Forms.Padding(2);
            this.year_table70.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table70.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table70.Month_date = null;
            this.year_table70.Name = "year_table70";
            this.year_table70.Pre_schedule = 1;
            this.year_table70.Size = new System.Drawing.Size(19, 15);
            this.year_table70.TabIndex = 69;
            this.year_table70.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table71
            // 
            this.year_table71.AllowDrop = true;
            this.year_table71.Ayear = "1";
            this.year_table71.Chasi = 0;
            this.year_table71.Con_cha = null;
            this.year_table71.Label_text = "";
            this.year_table71.Location = new System.Drawing.Point(196, 31);
            this.year_table71.Margin = new System.Windows.Forms.Padding(2);
            this.year_table71.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table71.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table71.Month_date = null;
            this.year_table71.Name = "year_table71";
            this.year_table71.Pre_schedule = 1;
            this.year_table71.Size = new System.Drawing.Size(19, 15);
            this.year_table71.TabIndex = 70;
            this.year_table71.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table72
            // 
            this.year_table72.AllowDrop = true;
            this.year_table72.Ayear = "1";
            this.year_table72.Chasi = 1;
            this.year_table72.Con_cha = null;
            this.year_table72.Label_text = "";
            this.year_table72.Location = new System.Drawing.Point(196, 47);
            this.year_table72.Margin = new System.Windows.Forms.Padding(2);
            this.year_table72.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table72.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table72.Month_date = null;
            this.year_table72.Name = "year_table72";
            this.year_table72.Pre_schedule = 1;
            this.year_table72.Size = new System.Drawing.Size(19, 15);
            this.year_table72.TabIndex = 71;
            this.year_table72.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table73
            // 
            this.year_table73.AllowDrop = true;
            this.year_table73.Ayear = "1";
            this.year_table73.Chasi = 2;
            this.year_table73.Con_cha = null;
            this.year_table73.Label_text = "";
            this.year_table73.Location = new System.Drawing.Point(196, 63);
            this.year_table73.Margin = new System.Windows.Forms.Padding(2);
            this.year_table73.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table73.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table73.Month_date = null;
            this.year_table73.Name = "year_table73";
            this.year_table73.Pre_schedule = 1;
            this.year_table73.Size = new System.Drawing.Size(19, 15);
            this.year_table73.TabIndex = 72;
            this.year_table73.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table74
            // 
            this.year_table74.AllowDrop = true;
            this.year_table74.Ayear = "1";
            this.year_table74.Chasi = 3;
            this.year_table74.Con_cha = null;
            this.year_table74.Label_text = "";
            this.year_table74.Location = new System.Drawing.Point(196, 79);
            this.year_table74.Margin = new System.Windows.Forms.Padding(2);
            this.year_table74.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table74.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table74.Month_date = null;
            this.year_table74.Name = "year_table74";
            this.year_table74.Pre_schedule = 1;
            this.year_table74.Size = new System.Drawing.Size(19, 15);
            this.year_table74.TabIndex = 73;
            this.year_table74.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table75
            // 
            this.year_table75.AllowDrop = true;
            this.year_table75.Ayear = "1";
            this.year_table75.Chasi = 4;
            this.year_table75.Con_cha = null;
            this.year_table75.Label_text = "";
            this.year_table75.Location = new System.Drawing.Point(196, 95);
            this.year_table75.Margin = new System.Windows.Forms.Padding(2);
            this.year_table75.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table75.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table75.Month_date = null;
            this.year_table75.Name = "year_table75";
            this.year_table75.Pre_schedule = 1;
            this.year_table75.Size = new System.Drawing.Size(19, 15);
            this.year_table75.TabIndex = 74;
            this.year_table75.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table76
            // 
            this.year_table76.AllowDrop = true;
            this.year_table76.Ayear = "1";
            this.year_table76.Chasi = 5;
            this.year_table76.Con_cha = null;
            this.year_table76.Label_text = "";
            this.year_table76.Location = new System.Drawing.Point(196, 111);
            this.year_table76.Margin = new System.Windows.Forms.Padding(2);
            this.year_table76.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table76.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table76.Month_date = null;
            this.year_table76.Name = "year_table76";
            this.year_table76.Pre_schedule = 1;
            this.year_table76.Size = new System.Drawing.Size(19, 15);
            this.year_table76.TabIndex = 75;
            this.year_table76.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table77
            // 
            this.year_table77.AllowDrop = true;
            this.year_table77.Ayear = "1";
            this.year_table77.Chasi = 6;
            this.year_table77.Con_cha = null;
            this.year_table77.Label_text = "";
            this.year_table77.Location = new System.Drawing.Point(196, 127);
            this.year_table77.Margin = new System.Windows.Forms.Padding(2);
            this.year_table77.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table77.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table77.Month_date = null;
            this.year_table77.Name = "year_table77";
            this.year_table77.Pre_schedule = 1;
            this.year_table77.Size = new System.Drawing.Size(19, 15);
            this.year_table77.TabIndex = 76;
            this.year_table77.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table78
            // 
            this.year_table78.AllowDrop = true;
            this.year_table78.Ayear = "1";
            this.year_table78.Chasi = 7;
            this.year_table78.Con_cha = null;
            this.year_table78.Label_text = "";
            this.year_table78.Location = new System.Drawing.Point(196, 143);
            this.year_table78.Margin = new System.Windows.Forms.Padding(2);
            this.year_table78.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table78.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table78.Month_date = null;
            this.year_table78.Name = "year_table78";
            this.year_table78.Pre_schedule = 1;
            this.year_table78.Size = new System.Drawing.Size(19, 15);
            this.year_table78.TabIndex = 77;
            this.year_table78.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table79
            // 
            this.year_table79.AllowDrop = true;
            this.year_table79.Ayear = "1";
            this.year_table79.Chasi = 8;
            this.year_table79.Con_cha = null;
            this.year_table79.Label_text = "";
            this.year_table79.Location = new System.Drawing.Point(196, 159);
            this.year_table79.Margin = new System.Windows.Forms.Padding(2);
            this.year_table79.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table79.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table79.Month_date = null;
            this.year_table79.Name = "year_table79";
            this.year_table79.Pre_schedule = 1;
            this.year_table79.Size = new System.Drawing.Size(19, 15);
            this.year_table79.TabIndex = 78;
            this.year_table79.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table80
            // 
            this.year_table80.AllowDrop = true;
            this.year_table80.Ayear = "1";
            this.year_table80.Chasi = 9;
            this.year_table80.Con_cha = null;
            this.year_table80.Label_text = "";
            this.year_table80.Location = new System.Drawing.Point(196, 175);
            this.year_table80.Margin = new System.Windows.Forms.Padding(2);
            this.year_table80.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table80.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table80.Month_date = null;
            this.year_table80.Name = "year_table80";
            this.year_table80.Pre_schedule = 1;
            this.year_table80.Size = new System.Drawing.Size(19, 15);
            this.year_table80.TabIndex = 79;
            this.year_table80.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table81
            // 
            this.year_table81.AllowDrop = true;
            this.year_table81.Ayear = "1";
            this.year_table81.Chasi = 0;
            this.year_table81.Con_cha = null;
            this.year_table81.Label_text = "";
            this.year_table81.Location = new System.Drawing.Point(219, 31);
            this.year_table81.Margin = new System.Windows.Forms.Padding(2);
            this.year_table81.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table81.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table81.Month_date = null;
            this.year_table81.Name = "year_table81";
            this.year_table81.Pre_schedule = 1;
            this.year_table81.Size = new System.Drawing.Size(19, 15);
            this.year_table81.TabIndex = 80;
            this.year_table81.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table82
            // 
            this.year_table82.AllowDrop = true;
            this.year_table82.Ayear = "1";
            this.year_table82.Chasi = 1;
            this.year_table82.Con_cha = null;
            this.year_table82.Label_text = "";
            this.year_table82.Location = new System.Drawing.Point(219, 47);
            this.year_table82.Margin = new System.Windows.Forms.Padding(2);
            this.year_table82.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table82.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table82.Month_date = null;
            this.year_table82.Name = "year_table82";
            this.year_table82.Pre_schedule = 1;
            this.year_table82.Size = new System.Drawing.Size(19, 15);
            this.year_table82.TabIndex = 81;
            this.year_table82.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table83
            // 
            this.year_table83.AllowDrop = true;
            this.year_table83.Ayear = "1";
            this.year_table83.Chasi = 2;
            this.year_table83.Con_cha = null;
            this.year_table83.Label_text = "";
            this.year_table83.Location = new System.Drawing.Point(219, 63);
            this.year_table83.Margin = new System.Windows.Forms.Padding(2);
            this.year_table83.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table83.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table83.Month_date = null;
            this.year_table83.Name = "year_table83";
            this.year_table83.Pre_schedule = 1;
            this.year_table83.Size = new System.Drawing.Size(19, 15);
            this.year_table83.TabIndex = 82;
            this.year_table83.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table84
            // 
            this.year_table84.AllowDrop = true;
            this.year_table84.Ayear = "1";
            this.year_table84.Chasi = 3;
            this.year_table84.Con_cha = null;
            this.year_table84.Label_text = "";
            this.year_table84.Location = new System.Drawing.Point(219, 79);
            this.year_table84.Margin = new System.Windows.Forms.Padding(2);
            this.year_table84.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table84.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table84.Month_date = null;
            this.year_table84.Name = "year_table84";
            this.year_table84.Pre_schedule = 1;
            this.year_table84.Size = new System.Drawing.Size(19, 15);
            this.year_table84.TabIndex = 83;
            this.year_table84.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table85
            // 
            this.year_table85.AllowDrop = true;
            this.year_table85.Ayear = "1";
            this.year_table85.Chasi = 4;
            this.year_table85.Con_cha = null;
            this.year_table85.Label_text = "";
            this.year_table85.Location = new System.Drawing.Point(219, 95);
            this.year_table85.Margin = new System.Windows.Forms.Padding(2);
            this.year_table85.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table85.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table85.Month_date = null;
            this.year_table85.Name = "year_table85";
            this.year_table85.Pre_schedule = 1;
            this.year_table85.Size = new System.Drawing.Size(19, 15);
            this.year_table85.TabIndex = 84;
            this.year_table85.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table86
            // 
            this.year_table86.AllowDrop = true;
            this.year_table86.Ayear = "1";
            this.year_table86.Chasi = 5;
            this.year_table86.Con_cha = null;
            this.year_table86.Label_text = "";
            this.year_table86.Location = new System.Drawing.Point(219, 111);
            this.year_table86.Margin = new System.Windows.Forms.Padding(2);
            this.year_table86.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table86.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table86.Month_date = null;
            this.year_table86.Name = "year_table86";
            this.year_table86.Pre_schedule = 1;
            this.year_table86.Size = new System.Drawing.Size(19, 15);
            this.year_table86.TabIndex = 85;
            this.year_table86.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table87
            // 
            this.year_table87.AllowDrop = true;
            this.year_table87.Ayear = "1";
            this.year_table87.Chasi = 6;
            this.year_table87.Con_cha = null;
            this.year_table87.Label_text = "";
            this.year_table87.Location = new System.Drawing.Point(219, 127);
            this.year_table87.Margin = new System.Windows.Forms.Padding(2);
            this.year_table87.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table87.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table87.Month_date = null;
            this.year_table87.Name = "year_table87";
            this.year_table87.Pre_schedule = 1;
            this.year_table87.Size = new System.Drawing.Size(19, 15);
            this.year_table87.TabIndex = 86;
            this.year_table87.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table88
            // 
            this.year_table88.AllowDrop = true;
            this.year_table88.Ayear = "1";
            this.year_table88.Chasi = 7;
            this.year_table88.Con_cha = null;
            this.year_table88.Label_text = "";
            this.year_table88.Location = new System.Drawing.Point(219, 143);
            this.year_table88.Margin = new System.Windows.Forms.Padding(2);
            this.year_table88.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table88.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table88.Month_date = null;
            this.year_table88.Name = "year_table88";
            this.year_table88.Pre_schedule = 1;
            this.year_table88.Size = new System.Drawing.Size(19, 15);
            this.year_table88.TabIndex = 87;
            this.year_table88.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table89
            // 
            this.year_table89.AllowDrop = true;
            this.year_table89.Ayear = "1";
            this.year_table89.Chasi = 8;
            this.year_table89.Con_cha = null;
            this.year_table89.Label_text = "";
            this.year_table89.Location = new System.Drawing.Point(219, 159);
            this.year_table89.Margin = new System.Windows.Forms.Padding(2);
            this.year_table89.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table89.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table89.Month_date = null;
            this.year_table89.Name = "year_table89";
            this.year_table89.Pre_schedule = 1;
            this.year_table89.Size = new System.Drawing.Size(19, 15);
            this.year_table89.TabIndex = 88;
            this.year_table89.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table90
            // 
            this.year_table90.AllowDrop = true;
            this.year_table90.Ayear = "1";
            this.year_table90.Chasi = 9;
            this.year_table90.Con_cha = null;
            this.year_table90.Label_text = "";
            this.year_table90.Location = new System.Drawing.Point(219, 175);
            this.year_table90.Margin = new System.Windows.Forms.Padding(2);
            this.year_table90.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table90.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table90.Month_date = null;
            this.year_table90.Name = "year_table90";
            this.year_table90.Pre_schedule = 1;
            this.year_table90.Size = new System.Drawing.Size(19, 15);
            this.year_table90.TabIndex = 89;
            this.year_table90.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table91
            // 
            this.year_table91.AllowDrop = true;
            this.year_table91.Ayear = "1";
            this.year_table91.Chasi = 0;
            this.year_table91.Con_cha = null;
            this.year_table91.Label_text = "";
            this.year_table91.Location = new System.Drawing.Point(242, 31);
            this.year_table91.Margin = new System.Windows.Forms.Padding(2);
            this.year_table91.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table91.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table91.Month_date = null;
            this.year_table91.Name = "year_table91";
            this.year_table91.Pre_schedule = 1;
            this.year_table91.Size = new System.Drawing.Size(19, 15);
            this.year_table91.TabIndex = 90;
            this.year_table91.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table92
            // 
            this.year_table92.AllowDrop = true;
            this.year_table92.Ayear = "1";
            this.year_table92.Chasi = 1;
            this.year_table92.Con_cha = null;
            this.year_table92.Label_text = "";
            this.year_table92.Location = new System.Drawing.Point(242, 47);
            this.year_table92.Margin = new System.Windows.Forms.Padding(2);
            this.year_table92.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table92.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table92.Month_date = null;
            this.year_table92.Name = "year_table92";
            this.year_table92.Pre_schedule = 1;
            this.year_table92.Size = new System.Drawing.Size(19, 15);
            this.year_table92.TabIndex = 91;
            this.year_table92.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table93
            // 
            this.year_table93.AllowDrop = true;
            this.year_table93.Ayear = "1";
            this.year_table93.Chasi = 2;
            this.year_table93.Con_cha = null;
            this.year_table93.Label_text = "";
            this.year_table93.Location = new System.Drawing.Point(242, 63);
            this.year_table93.Margin = new System.Windows.Forms.Padding(2);
            this.year_table93.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table93.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table93.Month_date = null;
            this.year_table93.Name = "year_table93";
            this.year_table93.Pre_schedule = 1;
            this.year_table93.Size = new System.Drawing.Size(19, 15);
            this.year_table93.TabIndex = 92;
            this.year_table93.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table94
            // 
            this.year_table94.AllowDrop = true;
            this.year_table94.Ayear = "1";
            this.year_table94.Chasi = 3;
            this.year_table94.Con_cha = null;
            this.year_table94.Label_text = "";
            this.year_table94.Location = new System.Drawing.Point(242, 79);
            this.year_table94.Margin = new System.Windows.Forms.Padding(2);
            this.year_table94.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table94.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table94.Month_date = null;
            this.year_table94.Name = "year_table94";
            this.year_table94.Pre_schedule = 1;
            this.year_table94.Size = new System.Drawing.Size(19, 15);
            this.year_table94.TabIndex = 93;
            this.year_table94.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table95
            // 
            this.year_table95.AllowDrop = true;
            this.year_table95.Ayear = "1";
            this.year_table95.Chasi = 4;
            this.year_table95.Con_cha = null;
            this.year_table95.Label_text = "";
            this.year_table95.Location = new System.Drawing.Point(242, 95);
            this.year_table95.Margin = new System.Windows.Forms.Padding(2);
            this.year_table95.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table95.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table95.Month_date = null;
            this.year_table95.Name = "year_table95";
            this.year_table95.Pre_schedule = 1;
            this.year_table95.Size = new System.Drawing.Size(19, 15);
            this.year_table95.TabIndex = 94;
            this.year_table95.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table96
            // 
            this.year_table96.AllowDrop = true;
            this.year_table96.Ayear = "1";
            this.year_table96.Chasi = 5;
            this.year_table96.Con_cha = null;
            this.year_table96.Label_text = "";
            this.year_table96.Location = new System.Drawing.Point(242, 111);
            this.year_table96.Margin = new System.Windows.Forms.Padding(2);
            this.year_table96.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table96.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table96.Month_date = null;
            this.year_table96.Name = "year_table96";
            this.year_table96.Pre_schedule = 1;
            this.year_table96.Size = new System.Drawing.Size(19, 15);
            this.year_table96.TabIndex = 95;
            this.year_table96.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table97
            // 
            this.year_table97.AllowDrop = true;
            this.year_table97.Ayear = "1";
            this.year_table97.Chasi = 6;
            this.year_table97.Con_cha = null;
            this.year_table97.Label_text = "";
            this.year_table97.Location = new System.Drawing.Point(242, 127);
            this.year_table97.Margin = new System.Windows.Forms.Padding(2);
            this.year_table97.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table97.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table97.Month_date = null;
            this.year_table97.Name = "year_table97";
            this.year_table97.Pre_schedule = 1;
            this.year_table97.Size = new System.Drawing.Size(19, 15);
            this.year_table97.TabIndex = 96;
            this.year_table97.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table98
            // 
            this.year_table98.AllowDrop = true;
            this.year_table98.Ayear = "1";
            this.year_table98.Chasi = 7;
            this.year_table98.Con_cha = null;
            this.year_table98.Label_text = "";
            this.year_table98.Location = new System.Drawing.Point(242, 143);
            this.year_table98.Margin = new System.Windows.Forms.Padding(2);
            this.year_table98.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table98.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table98.Month_date = null;
            this.year_table98.Name = "year_table98";
            this.year_table98.Pre_schedule = 1;
            this.year_table98.Size = new System.Drawing.Size(19, 15);
            this.year_table98.TabIndex = 97;
            this.year_table98.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table99
            // 
            this.year_table99.AllowDrop = true;
            this.year_table99.Ayear = "1";
            this.year_table99.Chasi = 8;
            this.year_table99.Con_cha = null;
            this.year_table99.Label_text = "";
            this.year_table99.Location = new System.Drawing.Point(242, 159);
            this.year_table99.Margin = new System.Windows.Forms.Padding(2);
            this.year_table99.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table99.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table99.Month_date = null;
            this.year_table99.Name = "year_table99";
            this.year_table99.Pre_schedule = 1;
            this.year_table99.Size = new System.Drawing.Size(19, 15);
            this.year_table99.TabIndex = 98;
            this.year_table99.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table100
            // 
            this.year_table100.AllowDrop = true;
            this.year_table100.Ayear = "1";
            this.year_table100.Chasi = 9;
            this.year_table100.Con_cha = null;
            this.year_table100.Label_text = "";
            this.year_table100.Location = new System.Drawing.Point(242, 175);
            this.year_table100.Margin = new System.Windows.Forms.Padding(2);
            this.year_table100.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table100.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table100.Month_date = null;
            this.year_table100.Name = "year_table100";
            this.year_table100.Pre_schedule = 1;
            this.year_table100.Size = new System.Drawing.Size(19, 15);
            this.year_table100.TabIndex = 99;
            this.year_table100.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table101
            // 
            this.year_table101.AllowDrop = true;
            this.year_table101.Ayear = "1";
            this.year_table101.Chasi = 0;
            this.year_table101.Con_cha = null;
            this.year_table101.Label_text = "";
            this.year_table101.Location = new System.Drawing.Point(265, 31);
            this.year_table101.Margin = new System.Windows.Forms.Padding(2);
            this.year_table101.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table101.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table101.Month_date = null;
            this.year_table101.Name = "year_table101";
            this.year_table101.Pre_schedule = 1;
            this.year_table101.Size = new System.Drawing.Size(19, 15);
            this.year_table101.TabIndex = 100;
            this.year_table101.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table102
            // 
            this.year_table102.AllowDrop = true;
            this.year_table102.Ayear = "1";
            this.year_table102.Chasi = 1;
            this.year_table102.Con_cha = null;
            this.year_table102.Label_text = "";
            this.year_table102.Location = new System.Drawing.Point(265, 47);
            this.year_table102.Margin = new System.Windows.Forms.Padding(2);
            this.year_table102.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table102.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table102.Month_date = null;
            this.year_table102.Name = "year_table102";
            this.year_table102.Pre_schedule = 1;
            this.year_table102.Size = new System.Drawing.Size(19, 15);
            this.year_table102.TabIndex = 101;
            this.year_table102.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table103
            // 
            this.year_table103.AllowDrop = true;
            this.year_table103.Ayear = "1";
            this.year_table103.Chasi = 2;
            this.year_table103.Con_cha = null;
            this.year_table103.Label_text = "";
            this.year_table103.Location = new System.Drawing.Point(265, 63);
            this.year_table103.Margin = new System.Windows.Forms.Padding(2);
            this.year_table103.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table103.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table103.Month_date = null;
            this.year_table103.Name = "year_table103";
            this.year_table103.Pre_schedule = 1;
            this.year_table103.Size = new System.Drawing.Size(19, 15);
            this.year_table103.TabIndex = 102;
            this.year_table103.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table104
            // 
            this.year_table104.AllowDrop = true;
            this.year_table104.Ayear = "1";
            this.year_table104.Chasi = 3;
            this.year_table104.Con_cha = null;
            this.year_table104.Label_text = "";
            this.year_table104.Location = new System.Drawing.Point(265, 79);
            this.year_table104.Margin = new System.Windows.Forms.Padding(2);
            this.year_table104.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table104.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table104.Month_date = null;
            this.year_table104.Name = "year_table104";
            this.year_table104.Pre_schedule = 1;
            this.year_table104.Size = new System.Drawing.Size(19, 15);
            this.year_table104.TabIndex = 103;
            this.year_table104.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table105
            // 
            this.year_table105.AllowDrop = true;
            this.year_table105.Ayear = "1";
            this.year_table105.Chasi = 4;
            this.year_table105.Con_cha = null;
            this.year_table105.Label_text = "";
            this.year_table105.Location = new System.Drawing.Point(265, 95);
            this.year_table105.Margin = new System.Windows.Forms.Padding(2);
            this.year_table105.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table105.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table105.Month_date = null;
            this.year_table105.Name = "year_table105";
            this.year_table105.Pre_schedule = 1;
            this.year_table105.Size = new System.Drawing.Size(19, 15);
            this.year_table105.TabIndex = 104;
            this.year_table105.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table106
            // 
            this.year_table106.AllowDrop = true;
            this.year_table106.Ayear = "1";
            this.year_table106.Chasi = 5;
            this.year_table106.Con_cha = null;
            this.year_table106.Label_text = "";
            this.year_table106.Location = new System.Drawing.Point(265, 111);
            this.year_table106.Margin = new System.Windows.Forms.Padding(2);
            this.year_table106.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table106.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table106.Month_date = null;
            this.year_table106.Name = "year_table106";
            this.year_table106.Pre_schedule = 1;
            this.year_table106.Size = new System.Drawing.Size(19, 15);
            this.year_table106.TabIndex = 105;
            this.year_table106.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table107
            // 
            this.year_table107.AllowDrop = true;
            this.year_table107.Ayear = "1";
            this.year_table107.Chasi = 6;
            this.year_table107.Con_cha = null;
            this.year_table107.Label_text = "";
            this.year_table107.Location = new System.Drawing.Point(265, 127);
            this.year_table107.Margin = new System.Windows.Forms.Padding(2);
            this.year_table107.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table107.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table107.Month_date = null;
            this.year_table107.Name = "year_table107";
            this.year_table107.Pre_schedule = 1;
            this.year_table107.Size = new System.Drawing.Size(19, 15);
            this.year_table107.TabIndex = 106;
            this.year_table107.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table108
            // 
            this.year_table108.AllowDrop = true;
            this.year_table108.Ayear = "1";
            this.year_table108.Chasi = 7;
            this.year_table108.Con_cha = null;
            this.year_table108.Label_text = "";
            this.year_table108.Location = new System.Drawing.Point(265, 143);
            this.year_table108.Margin = new System.Windows.Forms.Padding(2);
            this.year_table108.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table108.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table108.Month_date = null;
            this.year_table108.Name = "year_table108";
            this.year_table108.Pre_schedule = 1;
            this.year_table108.Size = new System.Drawing.Size(19, 15);
            this.year_table108.TabIndex = 107;
            this.year_table108.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table109
            // 
            this.year_table109.AllowDrop = true;
            this.year_table109.Ayear = "1";
            this.year_table109.Chasi = 8;
            this.year_table109.Con_cha = null;
            this.year_table109.Label_text = "";
            this.year_table109.Location = new System.Drawing.Point(265, 159);
            this.year_table109.Margin = new System.Windows.Forms.Padding(2);
            this.year_table109.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table109.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table109.Month_date = null;
            this.year_table109.Name = "year_table109";
            this.year_table109.Pre_schedule = 1;
            this.year_table109.Size = new System.Drawing.Size(19, 15);
            this.year_table109.TabIndex = 108;
            this.year_table109.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table110
            // 
            this.year_table110.AllowDrop = true;
            this.year_table110.Ayear = "1";
            this.year_table110.Chasi = 9;
            this.year_table110.Con_cha = null;
            this.year_table110.Label_text = "";
            this.year_table110.Location = new System.Drawing.Point(265, 175);
            this.year_table110.Margin = new System.Windows.Forms.Padding(2);
            this.year_table110.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table110.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table110.Month_date = null;
            this.year_table110.Name = "year_table110";
            this.year_table110.Pre_schedule = 1;
            this.year_table110.Size = new System.Drawing.Size(19, 15);
            this.year_table110.TabIndex = 109;
            this.year_table110.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table111
            // 
            this.year_table111.AllowDrop = true;
            this.year_table111.Ayear = "1";
            this.year_table111.Chasi = 0;
            this.year_table111.Con_cha = null;
            this.year_table111.Label_text = "";
            this.year_table111.Location = new System.Drawing.Point(288, 31);
            this.year_table111.Margin = new System.Windows.Forms.Padding(2);
            this.year_table111.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table111.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table111.Month_date = null;
            this.year_table111.Name = "year_table111";
            this.year_table111.Pre_schedule = 1;
            this.year_table111.Size = new System.Drawing.Size(19, 15);
            this.year_table111.TabIndex = 110;
            this.year_table111.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table112
            // 
            this.year_table112.AllowDrop = true;
            this.year_table112.Ayear = "1";
            this.year_table112.Chasi = 1;
            this.year_table112.Con_cha = null;
            this.year_table112.Label_text = "";
            this.year_table112.Location = new System.Drawing.Point(288, 47);
            this.year_table112.Margin = new System.Windows.Forms.Padding(2);
            this.year_table112.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table112.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table112.Month_date = null;
            this.year_table112.Name = "year_table112";
            this.year_table112.Pre_schedule = 1;
            this.year_table112.Size = new System.Drawing.Size(19, 15);
            this.year_table112.TabIndex = 111;
            this.year_table112.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table113
            // 
            this.year_table113.AllowDrop = true;
            this.year_table113.Ayear = "1";
            this.year_table113.Chasi = 2;
            this.year_table113.Con_cha = null;
            this.year_table113.Label_text = "";
            this.year_table113.Location = new System.Drawing.Point(288, 63);
            this.year_table113.Margin = new System.Windows.Forms.Padding(2);
            this.year_table113.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table113.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table113.Month_date = null;
            this.year_table113.Name = "year_table113";
            this.year_table113.Pre_schedule = 1;
            this.year_table113.Size = new System.Drawing.Size(19, 15);
            this.year_table113.TabIndex = 112;
            this.year_table113.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table114
            // 
            this.year_table114.AllowDrop = true;
            this.year_table114.Ayear = "1";
            this.year_table114.Chasi = 3;
            this.year_table114.Con_cha = null;
            this.year_table114.Label_text = "";
            this.year_table114.Location = new System.Drawing.Point(288, 79);
            this.year_table114.Margin = new System.Windows.Forms.Padding(2);
            this.year_table114.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table114.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table114.Month_date = null;
            this.year_table114.Name = "year_table114";
            this.year_table114.Pre_schedule = 1;
            this.year_table114.Size = new System.Drawing.Size(19, 15);
            this.year_table114.TabIndex = 113;
            this.year_table114.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table115
            // 
            this.year_table115.AllowDrop = true;
            this.year_table115.Ayear = "1";
            this.year_table115.Chasi = 4;
            this.year_table115.Con_cha = null;
            this.year_table115.Label_text = "";
            this.year_table115.Location = new System.Drawing.Point(288, 95);
            this.year_table115.Margin = new System.Windows.Forms.Padding(2);
            this.year_table115.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table115.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table115.Month_date = null;
            this.year_table115.Name = "year_table115";
            this.year_table115.Pre_schedule = 1;
            this.year_table115.Size = new System.Drawing.Size(19, 15);
            this.year_table115.TabIndex = 114;
            this.year_table115.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table116
            // 
            this.year_table116.AllowDrop = true;
            this.year_table116.Ayear = "1";
            this.year_table116.Chasi = 5;
            this.year_table116.Con_cha = null;
            this.year_table116.Label_text = "";
            this.year_table116.Location = new System.Drawing.Point(288, 111);
            this.year_table116.Margin = new System.Windows.Forms.Padding(2);
            this.year_table116.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table116.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table116.Month_date = null;
            this.year_table116.Name = "year_table116";
            this.year_table116.Pre_schedule = 1;
            this.year_table116.Size = new System.Drawing.Size(19, 15);
            this.year_table116.TabIndex = 115;
            this.year_table116.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table117
            // 
            this.year_table117.AllowDrop = true;
            this.year_table117.Ayear = "1";
            this.year_table117.Chasi = 6;
            this.year_table117.Con_cha = null;
            this.year_table117.Label_text = "";
            this.year_table117.Location = new System.Drawing.Point(288, 127);
            this.year_table117.Margin = new System.Windows.Forms.Padding(2);
            this.year_table117.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table117.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table117.Month_date = null;
            this.year_table117.Name = "year_table117";
            this.year_table117.Pre_schedule = 1;
            this.year_table117.Size = new System.Drawing.Size(19, 15);
            this.year_table117.TabIndex = 116;
            this.year_table117.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table118
            // 
            this.year_table118.AllowDrop = true;
            this.year_table118.Ayear = "1";
            this.year_table118.Chasi = 7;
            this.year_table118.Con_cha = null;
            this.year_table118.Label_text = "";
            this.year_table118.Location = new System.Drawing.Point(288, 143);
            this.year_table118.Margin = new System.Windows.Forms.Padding(2);
            this.year_table118.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table118.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table118.Month_date = null;
            this.year_table118.Name = "year_table118";
            this.year_table118.Pre_schedule = 1;
            this.year_table118.Size = new System.Drawing.Size(19, 15);
            this.year_table118.TabIndex = 117;
            this.year_table118.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table119
            // 
            this.year_table119.AllowDrop = true;
            this.year_table119.Ayear = "1";
            this.year_table119.Chasi = 8;
            this.year_table119.Con_cha = null;
            this.year_table119.Label_text = "";
            this.year_table119.Location = new System.Drawing.Point(288, 159);
            this.year_table119.Margin = new System.Windows.Forms.Padding(2);
            this.year_table119.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table119.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table119.Month_date = null;
            this.year_table119.Name = "year_table119";
            this.year_table119.Pre_schedule = 1;
            this.year_table119.Size = new System.Drawing.Size(19, 15);
            this.year_table119.TabIndex = 118;
            this.year_table119.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table120
            // 
            this.year_table120.AllowDrop = true;
            this.year_table120.Ayear = "1";
            this.year_table120.Chasi = 9;
            this.year_table120.Con_cha = null;
            this.year_table120.Label_text = "";
            this.year_table120.Location = new System.Drawing.Point(288, 175);
            this.year_table120.Margin = new System.Windows.Forms.Padding(2);
            this.year_table120.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table120.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table120.Month_date = null;
            this.year_table120.Name = "year_table120";
            this.year_table120.Pre_schedule = 1;
            this.year_table120.Size = new System.Drawing.Size(19, 15);
            this.year_table120.TabIndex = 119;
            this.year_table120.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table121
            // 
            this.year_table121.AllowDrop = true;
            this.year_table121.Ayear = "1";
            this.year_table121.Chasi = 0;
            this.year_table121.Con_cha = null;
            this.year_table121.Label_text = "";
            this.year_table121.Location = new System.Drawing.Point(333, 31);
            this.year_table121.Margin = new System.Windows.Forms.Padding(2);
            this.year_table121.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table121.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table121.Month_date = null;
            this.year_table121.Name = "year_table121";
            this.year_table121.Pre_schedule = 1;
            this.year_table121.Size = new System.Drawing.Size(19, 15);
            this.year_table121.TabIndex = 120;
            this.year_table121.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table122
            // 
            this.year_table122.AllowDrop = true;
            this.year_table122.Ayear = "1";
            this.year_table122.Chasi = 1;
            this.year_table122.Con_cha = null;
            this.year_table122.Label_text = "";
            this.year_table122.Location = new System.Drawing.Point(333, 47);
            this.year_table122.Margin = new System.Windows.Forms.Padding(2);
            this.year_table122.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table122.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table122.Month_date = null;
            this.year_table122.Name = "year_table122";
            this.year_table122.Pre_schedule = 1;
            this.year_table122.Size = new System.Drawing.Size(19, 15);
            this.year_table122.TabIndex = 121;
            this.year_table122.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table123
            // 
            this.year_table123.AllowDrop = true;
            this.year_table123.Ayear = "1";
            this.year_table123.Chasi = 2;
            this.year_table123.Con_cha = null;
            this.year_table123.Label_text = "";
            this.year_table123.Location = new System.Drawing.Point(333, 63);
            this.year_table123.Margin = new System.Windows.Forms.Padding(2);
            this.year_table123.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table123.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table123.Month_date = null;
            this.year_table123.Name = "year_table123";
            this.year_table123.Pre_schedule = 1;
            this.year_table123.Size = new System.Drawing.Size(19, 15);
            this.year_table123.TabIndex = 122;
            this.year_table123.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table124
            // 
            this.year_table124.AllowDrop = true;
            this.year_table124.Ayear = "1";
            this.year_table124.Chasi = 3;
            this.year_table124.Con_cha = null;
            this.year_table124.Label_text = "";
            this.year_table124.Location = new System.Drawing.Point(333, 79);
            this.year_table124.Margin = new System.Windows.Forms.Padding(2);
            this.year_table124.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table124.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table124.Month_date = null;
            this.year_table124.Name = "year_table124";
            this.year_table124.Pre_schedule = 1;
            this.year_table124.Size = new System.Drawing.Size(19, 15);
            this.year_table124.TabIndex = 123;
            this.year_table124.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table125
            // 
            this.year_table125.AllowDrop = true;
            this.year_table125.Ayear = "1";
            this.year_table125.Chasi = 4;
            this.year_table125.Con_cha = null;
            this.year_table125.Label_text = "";
            this.year_table125.Location = new System.Drawing.Point(333, 95);
            this.year_table125.Margin = new System.Windows.Forms.Padding(2);
            this.year_table125.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table125.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table125.Month_date = null;
            this.year_table125.Name = "year_table125";
            this.year_table125.Pre_schedule = 1;
            this.year_table125.Size = new System.Drawing.Size(19, 15);
            this.year_table125.TabIndex = 124;
            this.year_table125.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table126
            // 
            this.year_table126.AllowDrop = true;
            this.year_table126.Ayear = "1";
            this.year_table126.Chasi = 5;
            this.year_table126.Con_cha = null;
            this.year_table126.Label_text = "";
            this.year_table126.Location = new System.Drawing.Point(333, 111);
            this.year_table126.Margin = new System.Windows.Forms.Padding(2);
            this.year_table126.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table126.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table126.Month_date = null;
            this.year_table126.Name = "year_table126";
            this.year_table126.Pre_schedule = 1;
            this.year_table126.Size = new System.Drawing.Size(19, 15);
            this.year_table126.TabIndex = 125;
            this.year_table126.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table127
            // 
            this.year_table127.AllowDrop = true;
            this.year_table127.Ayear = "1";
            this.year_table127.Chasi = 6;
            this.year_table127.Con_cha = null;
            this.year_table127.Label_text = "";
            this.year_table127.Location = new System.Drawing.Point(333, 127);
            this.year_table127.Margin = new System.Windows.Forms.Padding(2);
            this.year_table127.MaximumSize = new System.Drawing.Size(19, 15);
            this.year_table127.MinimumSize = new System.Drawing.Size(19, 15);
            this.year_table127.Month_date = null;
            this.year_table127.Name = "year_table127";
            this.year_table127.Pre_schedule = 1;
            this.year_table127.Size = new System.Drawing.Size(19, 15);
            this.year_table127.TabIndex = 126;
            this.year_table127.changesub += new year_table.year_table.changesub_eventhandler(year_table1_changesub);

            // 
            // year_table128
            // 
            this.year_table128.AllowDrop = true;
            this.year_table128.Ayear = "1";
            this.year_table128.Chasi = 7;
            this.year_table128.Con_cha = null;
        }
        #endregion
    }
}
