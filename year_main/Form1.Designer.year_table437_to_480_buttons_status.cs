using System;
using System.Drawing;
using System.Windows.Forms;

namespace year_main {
public sealed partial class Form1 : Form {

    	/// <summary>
    	/// Cells step 23 px per column and 16 px per row; Chasi runs 0–9 down each column.
    	/// </summary>
    	private void InitializeComponentPart9() {
		//
		// year_table437
		//
		this.year_table437.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table437.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table437.Month_date = null;
		this.year_table437.Name = "year_table437";
		this.year_table437.Pre_schedule = 1;
		this.year_table437.Size = new System.Drawing.Size(19, 15);
		this.year_table437.TabIndex = 436;
		this.year_table437.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table438
		//
		this.year_table438.AllowDrop = true;
		this.year_table438.Ayear = "1";
		this.year_table438.Chasi = 7;
		this.year_table438.Con_cha = null;
		this.year_table438.Label_text = "";
		this.year_table438.Location = new System.Drawing.Point(516, 339);
		this.year_table438.Margin = new System.Windows.Forms.Padding(2);
		this.year_table438.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table438.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table438.Month_date = null;
		this.year_table438.Name = "year_table438";
		this.year_table438.Pre_schedule = 1;
		this.year_table438.Size = new System.Drawing.Size(19, 15);
		this.year_table438.TabIndex = 437;
		this.year_table438.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table439
		//
		this.year_table439.AllowDrop = true;
		this.year_table439.Ayear = "1";
		this.year_table439.Chasi = 8;
		this.year_table439.Con_cha = null;
		this.year_table439.Label_text = "";
		this.year_table439.Location = new System.Drawing.Point(516, 355);
		this.year_table439.Margin = new System.Windows.Forms.Padding(2);
		this.year_table439.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table439.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table439.Month_date = null;
		this.year_table439.Name = "year_table439";
		this.year_table439.Pre_schedule = 1;
		this.year_table439.Size = new System.Drawing.Size(19, 15);
		this.year_table439.TabIndex = 438;
		this.year_table439.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table440
		//
		this.year_table440.AllowDrop = true;
		this.year_table440.Ayear = "1";
		this.year_table440.Chasi = 9;
		this.year_table440.Con_cha = null;
		this.year_table440.Label_text = "";
		this.year_table440.Location = new System.Drawing.Point(516, 371);
		this.year_table440.Margin = new System.Windows.Forms.Padding(2);
		this.year_table440.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table440.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table440.Month_date = null;
		this.year_table440.Name = "year_table440";
		this.year_table440.Pre_schedule = 1;
		this.year_table440.Size = new System.Drawing.Size(19, 15);
		this.year_table440.TabIndex = 439;
		this.year_table440.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table441
		//
		this.year_table441.AllowDrop = true;
		this.year_table441.Ayear = "1";
		this.year_table441.Chasi = 0;
		this.year_table441.Con_cha = null;
		this.year_table441.Label_text = "";
		this.year_table441.Location = new System.Drawing.Point(539, 227);
		this.year_table441.Margin = new System.Windows.Forms.Padding(2);
		this.year_table441.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table441.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table441.Month_date = null;
		this.year_table441.Name = "year_table441";
		this.year_table441.Pre_schedule = 1;
		this.year_table441.Size = new System.Drawing.Size(19, 15);
		this.year_table441.TabIndex = 440;
		this.year_table441.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table442
		//
		this.year_table442.AllowDrop = true;
		this.year_table442.Ayear = "1";
		this.year_table442.Chasi = 1;
		this.year_table442.Con_cha = null;
		this.year_table442.Label_text = "";
		this.year_table442.Location = new System.Drawing.Point(539, 243);
		this.year_table442.Margin = new System.Windows.Forms.Padding(2);
		this.year_table442.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table442.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table442.Month_date = null;
		this.year_table442.Name = "year_table442";
		this.year_table442.Pre_schedule = 1;
		this.year_table442.Size = new System.Drawing.Size(19, 15);
		this.year_table442.TabIndex = 441;
		this.year_table442.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table443
		//
		this.year_table443.AllowDrop = true;
		this.year_table443.Ayear = "1";
		this.year_table443.Chasi = 2;
		this.year_table443.Con_cha = null;
		this.year_table443.Label_text = "";
		this.year_table443.Location = new System.Drawing.Point(539, 259);
		this.year_table443.Margin = new System.Windows.Forms.Padding(2);
		this.year_table443.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table443.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table443.Month_date = null;
		this.year_table443.Name = "year_table443";
		this.year_table443.Pre_schedule = 1;
		this.year_table443.Size = new System.Drawing.Size(19, 15);
		this.year_table443.TabIndex = 442;
		this.year_table443.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table444
		//
		this.year_table444.AllowDrop = true;
		this.year_table444.Ayear = "1";
		this.year_table444.Chasi = 3;
		this.year_table444.Con_cha = null;
		this.year_table444.Label_text = "";
		this.year_table444.Location = new System.Drawing.Point(539, 275);
		this.year_table444.Margin = new System.Windows.Forms.Padding(2);
		this.year_table444.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table444.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table444.Month_date = null;
		this.year_table444.Name = "year_table444";
		this.year_table444.Pre_schedule = 1;
		this.year_table444.Size = new System.Drawing.Size(19, 15);
		this.year_table444.TabIndex = 443;
		this.year_table444.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table445
		//
		this.year_table445.AllowDrop = true;
		this.year_table445.Ayear = "1";
		this.year_table445.Chasi = 4;
		this.year_table445.Con_cha = null;
		this.year_table445.Label_text = "";
		this.year_table445.Location = new System.Drawing.Point(539, 291);
		this.year_table445.Margin = new System.Windows.Forms.Padding(2);
		this.year_table445.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table445.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table445.Month_date = null;
		this.year_table445.Name = "year_table445";
		this.year_table445.Pre_schedule = 1;
		this.year_table445.Size = new System.Drawing.Size(19, 15);
		this.year_table445.TabIndex = 444;
		this.year_table445.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table446
		//
		this.year_table446.AllowDrop = true;
		this.year_table446.Ayear = "1";
		this.year_table446.Chasi = 5;
		this.year_table446.Con_cha = null;
		this.year_table446.Label_text = "";
		this.year_table446.Location = new System.Drawing.Point(539, 307);
		this.year_table446.Margin = new System.Windows.Forms.Padding(2);
		this.year_table446.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table446.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table446.Month_date = null;
		this.year_table446.Name = "year_table446";
		this.year_table446.Pre_schedule = 1;
		this.year_table446.Size = new System.Drawing.Size(19, 15);
		this.year_table446.TabIndex = 445;
		this.year_table446.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table447
		//
		this.year_table447.AllowDrop = true;
		this.year_table447.Ayear = "1";
		this.year_table447.CausesValidation = false;
		this.year_table447.Chasi = 6;
		this.year_table447.Con_cha = null;
		this.year_table447.Label_text = "";
		this.year_table447.Location = new System.Drawing.Point(539, 323);
		this.year_table447.Margin = new System.Windows.Forms.Padding(2);
		this.year_table447.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table447.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table447.Month_date = null;
		this.year_table447.Name = "year_table447";
		this.year_table447.Pre_schedule = 1;
		this.year_table447.Size = new System.Drawing.Size(19, 15);
		this.year_table447.TabIndex = 446;
		this.year_table447.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table448
		//
		this.year_table448.AllowDrop = true;
		this.year_table448.Ayear = "1";
		this.year_table448.Chasi = 7;
		this.year_table448.Con_cha = null;
		this.year_table448.Label_text = "";
		this.year_table448.Location = new System.Drawing.Point(539, 339);
		this.year_table448.Margin = new System.Windows.Forms.Padding(2);
		this.year_table448.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table448.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table448.Month_date = null;
		this.year_table448.Name = "year_table448";
		this.year_table448.Pre_schedule = 1;
		this.year_table448.Size = new System.Drawing.Size(19, 15);
		this.year_table448.TabIndex = 447;
		this.year_table448.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table449
		//
		this.year_table449.AllowDrop = true;
		this.year_table449.Ayear = "1";
		this.year_table449.Chasi = 8;
		this.year_table449.Con_cha = null;
		this.year_table449.Label_text = "";
		this.year_table449.Location = new System.Drawing.Point(539, 355);
		this.year_table449.Margin = new System.Windows.Forms.Padding(2);
		this.year_table449.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table449.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table449.Month_date = null;
		this.year_table449.Name = "year_table449";
		this.year_table449.Pre_schedule = 1;
		this.year_table449.Size = new System.Drawing.Size(19, 15);
		this.year_table449.TabIndex = 448;
		this.year_table449.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table450
		//
		this.year_table450.AllowDrop = true;
		this.year_table450.Ayear = "1";
		this.year_table450.Chasi = 9;
		this.year_table450.Con_cha = null;
		this.year_table450.Label_text = "";
		this.year_table450.Location = new System.Drawing.Point(539, 371);
		this.year_table450.Margin = new System.Windows.Forms.Padding(2);
		this.year_table450.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table450.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table450.Month_date = null;
		this.year_table450.Name = "year_table450";
		this.year_table450.Pre_schedule = 1;
		this.year_table450.Size = new System.Drawing.Size(19, 15);
		this.year_table450.TabIndex = 449;
		this.year_table450.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table451
		//
		this.year_table451.AllowDrop = true;
		this.year_table451.Ayear = "1";
		this.year_table451.Chasi = 0;
		this.year_table451.Con_cha = null;
		this.year_table451.Label_text = "";
		this.year_table451.Location = new System.Drawing.Point(562, 227);
		this.year_table451.Margin = new System.Windows.Forms.Padding(2);
		this.year_table451.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table451.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table451.Month_date = null;
		this.year_table451.Name = "year_table451";
		this.year_table451.Pre_schedule = 1;
		this.year_table451.Size = new System.Drawing.Size(19, 15);
		this.year_table451.TabIndex = 450;
		this.year_table451.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table452
		//
		this.year_table452.AllowDrop = true;
		this.year_table452.Ayear = "1";
		this.year_table452.Chasi = 1;
		this.year_table452.Con_cha = null;
		this.year_table452.Label_text = "";
		this.year_table452.Location = new System.Drawing.Point(562, 243);
		this.year_table452.Margin = new System.Windows.Forms.Padding(2);
		this.year_table452.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table452.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table452.Month_date = null;
		this.year_table452.Name = "year_table452";
		this.year_table452.Pre_schedule = 1;
		this.year_table452.Size = new System.Drawing.Size(19, 15);
		this.year_table452.TabIndex = 451;
		this.year_table452.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table453
		//
		this.year_table453.AllowDrop = true;
		this.year_table453.Ayear = "1";
		this.year_table453.Chasi = 2;
		this.year_table453.Con_cha = null;
		this.year_table453.Label_text = "";
		this.year_table453.Location = new System.Drawing.Point(562, 259);
		this.year_table453.Margin = new System.Windows.Forms.Padding(2);
		this.year_table453.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table453.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table453.Month_date = null;
		this.year_table453.Name = "year_table453";
		this.year_table453.Pre_schedule = 1;
		this.year_table453.Size = new System.Drawing.Size(19, 15);
		this.year_table453.TabIndex = 452;
		this.year_table453.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table454
		//
		this.year_table454.AllowDrop = true;
		this.year_table454.Ayear = "1";
		this.year_table454.Chasi = 3;
		this.year_table454.Con_cha = null;
		this.year_table454.Label_text = "";
		this.year_table454.Location = new System.Drawing.Point(562, 275);
		this.year_table454.Margin = new System.Windows.Forms.Padding(2);
		this.year_table454.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table454.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table454.Month_date = null;
		this.year_table454.Name = "year_table454";
		this.year_table454.Pre_schedule = 1;
		this.year_table454.Size = new System.Drawing.Size(19, 15);
		this.year_table454.TabIndex = 453;
		this.year_table454.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table455
		//
		this.year_table455.AllowDrop = true;
		this.year_table455.Ayear = "1";
		this.year_table455.Chasi = 4;
		this.year_table455.Con_cha = null;
		this.year_table455.Label_text = "";
		this.year_table455.Location = new System.Drawing.Point(562, 291);
		this.year_table455.Margin = new System.Windows.Forms.Padding(2);
		this.year_table455.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table455.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table455.Month_date = null;
		this.year_table455.Name = "year_table455";
		this.year_table455.Pre_schedule = 1;
		this.year_table455.Size = new System.Drawing.Size(19, 15);
		this.year_table455.TabIndex = 454;
		this.year_table455.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table456
		//
		this.year_table456.AllowDrop = true;
		this.year_table456.Ayear = "1";
		this.year_table456.Chasi = 5;
		this.year_table456.Con_cha = null;
		this.year_table456.Label_text = "";
		this.year_table456.Location = new System.Drawing.Point(562, 307);
		this.year_table456.Margin = new System.Windows.Forms.Padding(2);
		this.year_table456.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table456.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table456.Month_date = null;
		this.year_table456.Name = "year_table456";
		this.year_table456.Pre_schedule = 1;
		this.year_table456.Size = new System.Drawing.Size(19, 15);
		this.year_table456.TabIndex = 455;
		this.year_table456.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table457
		//
		this.year_table457.AllowDrop = true;
		this.year_table457.Ayear = "1";
		this.year_table457.CausesValidation = false;
		this.year_table457.Chasi = 6;
		this.year_table457.Con_cha = null;
		this.year_table457.Label_text = "";
		this.year_table457.Location = new System.Drawing.Point(562, 323);
		this.year_table457.Margin = new System.Windows.Forms.Padding(2);
		this.year_table457.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table457.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table457.Month_date = null;
		this.year_table457.Name = "year_table457";
		this.year_table457.Pre_schedule = 1;
		this.year_table457.Size = new System.Drawing.Size(19, 15);
		this.year_table457.TabIndex = 456;
		this.year_table457.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table458
		//
		this.year_table458.AllowDrop = true;
		this.year_table458.Ayear = "1";
		this.year_table458.Chasi = 7;
		this.year_table458.Con_cha = null;
		this.year_table458.Label_text = "";
		this.year_table458.Location = new System.Drawing.Point(562, 339);
		this.year_table458.Margin = new System.Windows.Forms.Padding(2);
		this.year_table458.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table458.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table458.Month_date = null;
		this.year_table458.Name = "year_table458";
		this.year_table458.Pre_schedule = 1;
		this.year_table458.Size = new System.Drawing.Size(19, 15);
		this.year_table458.TabIndex = 457;
		this.year_table458.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table459
		//
		this.year_table459.AllowDrop = true;
		this.year_table459.Ayear = "1";
		this.year_table459.Chasi = 8;
		this.year_table459.Con_cha = null;
		this.year_table459.Label_text = "";
		this.year_table459.Location = new System.Drawing.Point(562, 355);
		this.year_table459.Margin = new System.Windows.Forms.Padding(2);
		this.year_table459.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table459.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table459.Month_date = null;
		this.year_table459.Name = "year_table459";
		this.year_table459.Pre_schedule = 1;
		this.year_table459.Size = new System.Drawing.Size(19, 15);
		this.year_table459.TabIndex = 458;
		this.year_table459.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table460
		//
		this.year_table460.AllowDrop = true;
		this.year_table460.Ayear = "1";
		this.year_table460.Chasi = 9;
		this.year_table460.Con_cha = null;
		this.year_table460.Label_text = "";
		this.year_table460.Location = new System.Drawing.Point(562, 371);
		this.year_table460.Margin = new System.Windows.Forms.Padding(2);
		this.year_table460.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table460.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table460.Month_date = null;
		this.year_table460.Name = "year_table460";
		this.year_table460.Pre_schedule = 1;
		this.year_table460.Size = new System.Drawing.Size(19, 15);
		this.year_table460.TabIndex = 459;
		this.year_table460.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table461
		//
		this.year_table461.AllowDrop = true;
		this.year_table461.Ayear = "1";
		this.year_table461.Chasi = 0;
		this.year_table461.Con_cha = null;
		this.year_table461.Label_text = "";
		this.year_table461.Location = new System.Drawing.Point(585, 227);
		this.year_table461.Margin = new System.Windows.Forms.Padding(2);
		this.year_table461.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table461.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table461.Month_date = null;
		this.year_table461.Name = "year_table461";
		this.year_table461.Pre_schedule = 1;
		this.year_table461.Size = new System.Drawing.Size(19, 15);
		this.year_table461.TabIndex = 460;
		this.year_table461.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table462
		//
		this.year_table462.AllowDrop = true;
		this.year_table462.Ayear = "1";
		this.year_table462.Chasi = 1;
		this.year_table462.Con_cha = null;
		this.year_table462.Label_text = "";
		this.year_table462.Location = new System.Drawing.Point(585, 243);
		this.year_table462.Margin = new System.Windows.Forms.Padding(2);
		this.year_table462.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table462.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table462.Month_date = null;
		this.year_table462.Name = "year_table462";
		this.year_table462.Pre_schedule = 1;
		this.year_table462.Size = new System.Drawing.Size(19, 15);
		this.year_table462.TabIndex = 461;
		this.year_table462.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table463
		//
		this.year_table463.AllowDrop = true;
		this.year_table463.Ayear = "1";
		this.year_table463.Chasi = 2;
		this.year_table463.Con_cha = null;
		this.year_table463.Label_text = "";
		this.year_table463.Location = new System.Drawing.Point(585, 259);
		this.year_table463.Margin = new System.Windows.Forms.Padding(2);
		this.year_table463.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table463.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table463.Month_date = null;
		this.year_table463.Name = "year_table463";
		this.year_table463.Pre_schedule = 1;
		this.year_table463.Size = new System.Drawing.Size(19, 15);
		this.year_table463.TabIndex = 462;
		this.year_table463.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table464
		//
		this.year_table464.AllowDrop = true;
		this.year_table464.Ayear = "1";
		this.year_table464.Chasi = 3;
		this.year_table464.Con_cha = null;
		this.year_table464.Label_text = "";
		this.year_table464.Location = new System.Drawing.Point(585, 275);
		this.year_table464.Margin = new System.Windows.Forms.Padding(2);
		this.year_table464.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table464.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table464.Month_date = null;
		this.year_table464.Name = "year_table464";
		this.year_table464.Pre_schedule = 1;
		this.year_table464.Size = new System.Drawing.Size(19, 15);
		this.year_table464.TabIndex = 463;
		this.year_table464.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table465
		//
		this.year_table465.AllowDrop = true;
		this.year_table465.Ayear = "1";
		this.year_table465.Chasi = 4;
		this.year_table465.Con_cha = null;
		this.year_table465.Label_text = "";
		this.year_table465.Location = new System.Drawing.Point(585, 291);
		this.year_table465.Margin = new System.Windows.Forms.Padding(2);
		this.year_table465.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table465.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table465.Month_date = null;
		this.year_table465.Name = "year_table465";
		this.year_table465.Pre_schedule = 1;
		this.year_table465.Size = new System.Drawing.Size(19, 15);
		this.year_table465.TabIndex = 464;
		this.year_table465.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table466
		//
		this.year_table466.AllowDrop = true;
		this.year_table466.Ayear = "1";
		this.year_table466.Chasi = 5;
		this.year_table466.Con_cha = null;
		this.year_table466.Label_text = "";
		this.year_table466.Location = new System.Drawing.Point(585, 307);
		this.year_table466.Margin = new System.Windows.Forms.Padding(2);
		this.year_table466.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table466.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table466.Month_date = null;
		this.year_table466.Name = "year_table466";
		this.year_table466.Pre_schedule = 1;
		this.year_table466.Size = new System.Drawing.Size(19, 15);
		this.year_table466.TabIndex = 465;
		this.year_table466.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table467
		//
		this.year_table467.AllowDrop = true;
		this.year_table467.Ayear = "1";
		this.year_table467.CausesValidation = false;
		this.year_table467.Chasi = 6;
		this.year_table467.Con_cha = null;
		this.year_table467.Label_text = "";
		this.year_table467.Location = new System.Drawing.Point(585, 323);
		this.year_table467.Margin = new System.Windows.Forms.Padding(2);
		this.year_table467.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table467.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table467.Month_date = null;
		this.year_table467.Name = "year_table467";
		this.year_table467.Pre_schedule = 1;
		this.year_table467.Size = new System.Drawing.Size(19, 15);
		this.year_table467.TabIndex = 466;
		this.year_table467.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table468
		//
		this.year_table468.AllowDrop = true;
		this.year_table468.Ayear = "1";
		this.year_table468.Chasi = 7;
		this.year_table468.Con_cha = null;
		this.year_table468.Label_text = "";
		this.year_table468.Location = new System.Drawing.Point(585, 339);
		this.year_table468.Margin = new System.Windows.Forms.Padding(2);
		this.year_table468.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table468.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table468.Month_date = null;
		this.year_table468.Name = "year_table468";
		this.year_table468.Pre_schedule = 1;
		this.year_table468.Size = new System.Drawing.Size(19, 15);
		this.year_table468.TabIndex = 467;
		this.year_table468.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table469
		//
		this.year_table469.AllowDrop = true;
		this.year_table469.Ayear = "1";
		this.year_table469.Chasi = 8;
		this.year_table469.Con_cha = null;
		this.year_table469.Label_text = "";
		this.year_table469.Location = new System.Drawing.Point(585, 355);
		this.year_table469.Margin = new System.Windows.Forms.Padding(2);
		this.year_table469.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table469.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table469.Month_date = null;
		this.year_table469.Name = "year_table469";
		this.year_table469.Pre_schedule = 1;
		this.year_table469.Size = new System.Drawing.Size(19, 15);
		this.year_table469.TabIndex = 468;
		this.year_table469.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table470
		//
		this.year_table470.AllowDrop = true;
		this.year_table470.Ayear = "1";
		this.year_table470.Chasi = 9;
		this.year_table470.Con_cha = null;
		this.year_table470.Label_text = "";
		this.year_table470.Location = new System.Drawing.Point(585, 371);
		this.year_table470.Margin = new System.Windows.Forms.Padding(2);
		this.year_table470.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table470.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table470.Month_date = null;
		this.year_table470.Name = "year_table470";
		this.year_table470.Pre_schedule = 1;
		this.year_table470.Size = new System.Drawing.Size(19, 15);
		this.year_table470.TabIndex = 469;
		this.year_table470.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table471
		//
		this.year_table471.AllowDrop = true;
		this.year_table471.Ayear = "1";
		this.year_table471.Chasi = 0;
		this.year_table471.Con_cha = null;
		this.year_table471.Label_text = "";
		this.year_table471.Location = new System.Drawing.Point(608, 227);
		this.year_table471.Margin = new System.Windows.Forms.Padding(2);
		this.year_table471.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table471.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table471.Month_date = null;
		this.year_table471.Name = "year_table471";
		this.year_table471.Pre_schedule = 1;
		this.year_table471.Size = new System.Drawing.Size(19, 15);
		this.year_table471.TabIndex = 470;
		this.year_table471.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table472
		//
		this.year_table472.AllowDrop = true;
		this.year_table472.Ayear = "1";
		this.year_table472.Chasi = 1;
		this.year_table472.Con_cha = null;
		this.year_table472.Label_text = "";
		this.year_table472.Location = new System.Drawing.Point(608, 243);
		this.year_table472.Margin = new System.Windows.Forms.Padding(2);
		this.year_table472.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table472.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table472.Month_date = null;
		this.year_table472.Name = "year_table472";
		this.year_table472.Pre_schedule = 1;
		this.year_table472.Size = new System.Drawing.Size(19, 15);
		this.year_table472.TabIndex = 471;
		this.year_table472.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table473
		//
		this.year_table473.AllowDrop = true;
		this.year_table473.Ayear = "1";
		this.year_table473.Chasi = 2;
		this.year_table473.Con_cha = null;
		this.year_table473.Label_text = "";
		this.year_table473.Location = new System.Drawing.Point(608, 259);
		this.year_table473.Margin = new System.Windows.Forms.Padding(2);
		this.year_table473.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table473.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table473.Month_date = null;
		this.year_table473.Name = "year_table473";
		this.year_table473.Pre_schedule = 1;
		this.year_table473.Size = new System.Drawing.Size(19, 15);
		this.year_table473.TabIndex = 472;
		this.year_table473.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table474
		//
		this.year_table474.AllowDrop = true;
		this.year_table474.Ayear = "1";
		this.year_table474.Chasi = 3;
		this.year_table474.Con_cha = null;
		this.year_table474.Label_text = "";
		this.year_table474.Location = new System.Drawing.Point(608, 275);
		this.year_table474.Margin = new System.Windows.Forms.Padding(2);
		this.year_table474.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table474.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table474.Month_date = null;
		this.year_table474.Name = "year_table474";
		this.year_table474.Pre_schedule = 1;
		this.year_table474.Size = new System.Drawing.Size(19, 15);
		this.year_table474.TabIndex = 473;
		this.year_table474.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table475
		//
		this.year_table475.AllowDrop = true;
		this.year_table475.Ayear = "1";
		this.year_table475.Chasi = 4;
		this.year_table475.Con_cha = null;
		this.year_table475.Label_text = "";
		this.year_table475.Location = new System.Drawing.Point(608, 291);
		this.year_table475.Margin = new System.Windows.Forms.Padding(2);
		this.year_table475.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table475.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table475.Month_date = null;
		this.year_table475.Name = "year_table475";
		this.year_table475.Pre_schedule = 1;
		this.year_table475.Size = new System.Drawing.Size(19, 15);
		this.year_table475.TabIndex = 474;
		this.year_table475.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table476
		//
		this.year_table476.AllowDrop = true;
		this.year_table476.Ayear = "1";
		this.year_table476.Chasi = 5;
		this.year_table476.Con_cha = null;
		this.year_table476.Label_text = "";
		this.year_table476.Location = new System.Drawing.Point(608, 307);
		this.year_table476.Margin = new System.Windows.Forms.Padding(2);
		this.year_table476.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table476.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table476.Month_date = null;
		this.year_table476.Name = "year_table476";
		this.year_table476.Pre_schedule = 1;
		this.year_table476.Size = new System.Drawing.Size(19, 15);
		this.year_table476.TabIndex = 475;
		this.year_table476.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table477
		//
		this.year_table477.AllowDrop = true;
		this.year_table477.Ayear = "1";
		this.year_table477.CausesValidation = false;
		this.year_table477.Chasi = 6;
		this.year_table477.Con_cha = null;
		this.year_table477.Label_text = "";
		this.year_table477.Location = new System.Drawing.Point(608, 323);
		this.year_table477.Margin = new System.Windows.Forms.Padding(2);
		this.year_table477.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table477.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table477.Month_date = null;
		this.year_table477.Name = "year_table477";
		this.year_table477.Pre_schedule = 1;
		this.year_table477.Size = new System.Drawing.Size(19, 15);
		this.year_table477.TabIndex = 476;
		this.year_table477.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table478
		//
		this.year_table478.AllowDrop = true;
		this.year_table478.Ayear = "1";
		this.year_table478.Chasi = 7;
		this.year_table478.Con_cha = null;
		this.year_table478.Label_text = "";
		this.year_table478.Location = new System.Drawing.Point(608, 339);
		this.year_table478.Margin = new System.Windows.Forms.Padding(2);
		this.year_table478.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table478.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table478.Month_date = null;
		this.year_table478.Name = "year_table478";
		this.year_table478.Pre_schedule = 1;
		this.year_table478.Size = new System.Drawing.Size(19, 15);
		this.year_table478.TabIndex = 477;
		this.year_table478.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table479
		//
		this.year_table479.AllowDrop = true;
		this.year_table479.Ayear = "1";
		this.year_table479.Chasi = 8;
		this.year_table479.Con_cha = null;
		this.year_table479.Label_text = "";
		this.year_table479.Location = new System.Drawing.Point(608, 355);
		this.year_table479.Margin = new System.Windows.Forms.Padding(2);
		this.year_table479.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table479.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table479.Month_date = null;
		this.year_table479.Name = "year_table479";
		this.year_table479.Pre_schedule = 1;
		this.year_table479.Size = new System.Drawing.Size(19, 15);
		this.year_table479.TabIndex = 478;
		this.year_table479.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// year_table480
		//
		this.year_table480.AllowDrop = true;
		this.year_table480.Ayear = "1";
		this.year_table480.Chasi = 9;
		this.year_table480.Con_cha = null;
		this.year_table480.Label_text = "";
		this.year_table480.Location = new System.Drawing.Point(608, 371);
		this.year_table480.Margin = new System.Windows.Forms.Padding(2);
		this.year_table480.MaximumSize = new System.Drawing.Size(19, 15);
		this.year_table480.MinimumSize = new System.Drawing.Size(19, 15);
		this.year_table480.Month_date = null;
		this.year_table480.Name = "year_table480";
		this.year_table480.Pre_schedule = 1;
		this.year_table480.Size = new System.Drawing.Size(19, 15);
		this.year_table480.TabIndex = 479;
		this.year_table480.changesub += new year_table.year_table.changesub_eventhandler(this.year_table1_changesub);
		//
		// button1
		//
		this.button1.BackColor = System.Drawing.Color.LightSkyBlue;
		this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.button1.ForeColor = System.Drawing.Color.DarkBlue;
		this.button1.Location = new System.Drawing.Point(36, 2);
		this.button1.Margin = new System.Windows.Forms.Padding(0);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(80, 21);
		this.button1.TabIndex = 2;
		this.button1.Text = "3.1~4.23";
		this.button1.UseVisualStyleBackColor = false;
		this.button1.Click += new System.EventHandler(this.button1_Click);
		//
		// button2
		//
		this.button2.BackColor = System.Drawing.Color.LightSkyBlue;
		this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.button2.ForeColor = System.Drawing.Color.DarkBlue;
		this.button2.Location = new System.Drawing.Point(119, 2);
		this.button2.Margin = new System.Windows.Forms.Padding(0);
		this.button2.Name = "button2";
		this.button2.Size = new System.Drawing.Size(80, 21);
		this.button2.TabIndex = 4;
		this.button2.Text = "14.25~16.18";
		this.button2.UseVisualStyleBackColor = false;
		this.button2.Click += new System.EventHandler(this.button2_Click);
		//
		// button3
		//
		this.button3.BackColor = System.Drawing.Color.LightSkyBlue;
		this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.button3.ForeColor = System.Drawing.Color.DarkBlue;
		this.button3.Location = new System.Drawing.Point(202, 2);
		this.button3.Margin = new System.Windows.Forms.Padding(0);
		this.button3.Name = "button3";
		this.button3.Size = new System.Drawing.Size(80, 21);
		this.button3.TabIndex = 5;
		this.button3.Text = "6.20~8.13";
		this.button3.UseVisualStyleBackColor = false;
		this.button3.Click += new System.EventHandler(this.button3_Click);
		//
		// button4
		//
		this.button4.BackColor = System.Drawing.Color.LightSkyBlue;
		this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.button4.ForeColor = System.Drawing.Color.DarkBlue;
		this.button4.Location = new System.Drawing.Point(285, 2);
		this.button4.Margin = new System.Windows.Forms.Padding(0);
		this.button4.Name = "button4";
		this.button4.Size = new System.Drawing.Size(80, 21);
		this.button4.TabIndex = 6;
		this.button4.Text = "8.15~10.8";
		this.button4.UseVisualStyleBackColor = false;
		this.button4.Click += new System.EventHandler(this.button4_Click);
		//
		// button5
		//
		this.button5.BackColor = System.Drawing.Color.LightSkyBlue;
		this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.button5.ForeColor = System.Drawing.Color.DarkBlue;
		this.button5.Location = new System.Drawing.Point(368, 2);
		this.button5.Margin = new System.Windows.Forms.Padding(0);
		this.button5.Name = "button5";
		this.button5.Size = new System.Drawing.Size(80, 21);
		this.button5.TabIndex = 7;
		this.button5.Text = "10.10~12.3";
		this.button5.UseVisualStyleBackColor = false;
		this.button5.Click += new System.EventHandler(this.button5_Click);
		//
		// button6
		//
		this.button6.BackColor = System.Drawing.Color.LightSkyBlue;
		this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.button6.ForeColor = System.Drawing.Color.DarkBlue;
		this.button6.Location = new System.Drawing.Point(451, 2);
		this.button6.Margin = new System.Windows.Forms.Padding(0);
		this.button6.Name = "button6";
		this.button6.Size = new System.Drawing.Size(80, 21);
		this.button6.TabIndex = 8;
		this.button6.Text = "12.5~1.28";
		this.button6.UseVisualStyleBackColor = false;
		this.button6.Click += new System.EventHandler(this.button6_Click);
		//
		// button7
		//
		this.button7.BackColor = System.Drawing.Color.LightSkyBlue;
		this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.button7.ForeColor = System.Drawing.Color.DarkBlue;
		this.button7.Location = new System.Drawing.Point(534, 2);
		this.button7.Margin = new System.Windows.Forms.Padding(0);
		this.button7.Name = "button7";
		this.button7.Size = new System.Drawing.Size(80, 21);
		this.button7.TabIndex = 9;
		this.button7.Text = "1.30~2.29";
		this.button7.UseVisualStyleBackColor = false;
		this.button7.Click += new System.EventHandler(this.button7_Click);
		//
		// userControl11
		//
		this.userControl11.Location = new System.Drawing.Point(177, 419);
		this.userControl11.Margin = new System.Windows.Forms.Padding(0);
		this.userControl11.Name = "userControl11";
		this.userControl11.Size = new System.Drawing.Size(436, 21);
		this.userControl11.TabIndex = 16;
		this.userControl11.Title = "기초시간표 적용:";
		this.userControl11.app += new dravalio.schoolmaster.applytime_com.UserControl1.apply_eventhandler(this.userControl11_app);
		//
		// statusStrip1
		//
		this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.toolStripStatusLabel1,
		this.toolStripStatusLabel2,
		this.toolStripStatusLabel9,
		this.toolStripStatusLabel3,
		this.toolStripStatusLabel4,
		this.toolStripStatusLabel5,
		this.toolStripStatusLabel6,
		this.toolStripStatusLabel7,
		this.toolStripStatusLabel8});
		this.statusStrip1.Location = new System.Drawing.Point(0, 654);
		this.statusStrip1.Name = "statusStrip1";
		this.statusStrip1.Size = new System.Drawing.Size(992, 22);
		this.statusStrip1.TabIndex = 18;
		this.statusStrip1.Text = "statusStrip1";
		//
		// toolStripStatusLabel1
		//
		this.toolStripStatusLabel1.Image = global::year_main.Properties.Resources.whitee;
		this.toolStripStatusLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
		this.toolStripStatusLabel1.Size = new System.Drawing.Size(52, 17);
		this.toolStripStatusLabel1.Text = "수업  ";
		//
		// toolStripStatusLabel2
		//
		this.toolStripStatusLabel2.Image = global::year_main.Properties.Resources.sujungil2;
		this.toolStripStatusLabel2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
		this.toolStripStatusLabel2.Size = new System.Drawing.Size(160, 17);
		this.toolStripStatusLabel2.Text = "수업(기초시간표와 다름)  ";
		//
		// toolStripStatusLabel9
		//
		this.toolStripStatusLabel9.Image = global::year_main.Properties.Resources.jujae;
		this.toolStripStatusLabel9.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripStatusLabel9.Name = "toolStripStatusLabel9";
		this.toolStripStatusLabel9.Size = new System.Drawing.Size(108, 17);
		this.toolStripStatusLabel9.Text = "수업(주제통합)  ";
		//
		// toolStripStatusLabel3
		//
		this.toolStripStatusLabel3.Image = global::year_main.Properties.Resources.sisuhangsa;
		this.toolStripStatusLabel3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
		this.toolStripStatusLabel3.Size = new System.Drawing.Size(100, 17);
		this.toolStripStatusLabel3.Text = "행사적용수업  ";
		//
		// toolStripStatusLabel4
		//
		this.toolStripStatusLabel4.Image = global::year_main.Properties.Resources.sunhangsa;
		this.toolStripStatusLabel4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
		this.toolStripStatusLabel4.Size = new System.Drawing.Size(144, 17);
		this.toolStripStatusLabel4.Text = "전일행사일(융통성일)  ";
		//
		// toolStripStatusLabel5
		//
		this.toolStripStatusLabel5.Image = global::year_main.Properties.Resources.huupil;
		this.toolStripStatusLabel5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
		this.toolStripStatusLabel5.Size = new System.Drawing.Size(64, 17);
		this.toolStripStatusLabel5.Text = "휴업일  ";
		//
		// toolStripStatusLabel6
		//
		this.toolStripStatusLabel6.Image = global::year_main.Properties.Resources.gohuil;
		this.toolStripStatusLabel6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
		this.toolStripStatusLabel6.Size = new System.Drawing.Size(64, 17);
		this.toolStripStatusLabel6.Text = "공휴일  ";
		//
		// toolStripStatusLabel7
		//
		this.toolStripStatusLabel7.Image = global::year_main.Properties.Resources.blackk;
		this.toolStripStatusLabel7.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripStatusLabel7.Name = "toolStripStatusLabel7";
		this.toolStripStatusLabel7.Size = new System.Drawing.Size(91, 17);
		this.toolStripStatusLabel7.Text = "방학,학기외  ";
		//
		// toolStripStatusLabel8
		//
		this.toolStripStatusLabel8.Image = global::year_main.Properties.Resources.grayy;
		this.toolStripStatusLabel8.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
		this.toolStripStatusLabel8.Size = new System.Drawing.Size(92, 17);
		this.toolStripStatusLabel8.Text = "단축수업시간";
		//
		// panel_back
		//
		this.panel_back.AutoScroll = true;
		this.panel_back.Controls.Add(this.label1);
		this.panel_back.Controls.Add(this.button_addhangsa);
		this.panel_back.Controls.Add(this.label_st2);
		this.panel_back.Controls.Add(this.listView2);
		this.panel_back.Controls.Add(this.listView1);
		this.panel_back.Controls.Add(this.listView3);
		this.panel_back.Controls.Add(this.button_memo);
		this.panel_back.Controls.Add(this.button9);
		this.panel_back.Controls.Add(this.checkBox_tongbun);
		this.panel_back.Controls.Add(this.button8);
		this.panel_back.Controls.Add(this.button_viewban);
		this.panel_back.Controls.Add(this.button_auto);
		this.panel_back.Controls.Add(this.button12);
		this.panel_back.Controls.Add(this.button10);
		this.panel_back.Controls.Add(this.button_cloud);
		this.panel_back.Controls.Add(this.panel2);
		this.panel_back.Controls.Add(this.sisu1);
		this.panel_back.Controls.Add(this.button_null);
		this.panel_back.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel_back.Location = new System.Drawing.Point(0, 0);
		this.panel_back.Margin = new System.Windows.Forms.Padding(0);
		this.panel_back.Name = "panel_back";
		this.panel_back.Size = new System.Drawing.Size(992, 654);
		this.panel_back.TabIndex = 19;
	}
}
}
