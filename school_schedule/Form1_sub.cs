/*
 * Builds the schedule views on this form from records held as strings whose fields are split on
 * 'レ', with subfields split on 'コ' and date lists given as comma-separated yyyymmdd values.
 * load_bokmu_gd fills iGrid_bokmu with items grouped by a date key, padding each group and
 * separating groups with thin rows, and load_search_gd fills iGrid_search. set_cd2_ymd_nae lays
 * out a calendar of up to six Monday-first weeks: shorter entries are packed into per-week slot
 * lists through get_cd_week_insert, and long contiguous ones go to the cd_gongji lists instead. It
 * then records runs of equal adjacent cells in cd_hap_*, which iGrid1c2_PostPaint outlines.
 * cd_ymd2 must be filled before the insert and notice helpers run, because both look dates up in
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
namespace dravalio.schoolmaster.school_schedule 
{
	public partial class Form1 : Form
	{

		/// <summary>
		/// Fills iGrid_bokmu from ww_bokmu. Rows that pass get_giganok3 are grouped by field 1.
		/// Each group is padded to at least three rows and followed by a one-pixel separator row.
		/// When the first kept record is not dated today, a three-row placeholder group for today
		/// is inserted first. Column 0 is merged at the end, so every padding row carries its
		/// group's key in c0.
		/// </summary>
		void load_bokmu_gd()
		{
			// The fetch runs before the once-only guard, so every call still reloads ww_bokmu even
			// when the grid is not rebuilt.
			load_ww_bokmu_fromweb();
			
			TenTec.Windows.iGridLib.iGrid loadgrid = this.iGrid_bokmu;

			// To force a rebuild, a caller must clear iGrid_bokmu's rows before calling.
			if( loadgrid.Rows.Count != 0 )  // 최초 한번만 로딩 
			{
				return ; // 재수행방지
			}

            if (ww_bokmu.Count == 0)
            {
                return;
            }

			// Alternates the column-0 background between groups. Because backchange starts false,
			// the first coloured group gets Gainsboro and the next gets Yellow.
			bool backchange = false;
			Color[] backarr = new Color[2] { Color.Yellow, Color.Gainsboro };
			 
			// BeginUpdate is paired with EndUpdate in the finally block, so the grid resumes
			// painting even if a record throws.
			loadgrid.BeginUpdate();
			try{


			string prev_ymd = "";
			// prev_ymd2 is a fixed marker that no real key is expected to equal. While
			// prev_duple_ymd still equals it, no group has been started yet.
			string prev_ymd2 = "erfsdfewfsdfeerece";

			string prev_duple_ymd = "erfsdfewfsdfeerece"; 
			// rowidx is the index of the last row added, and rowcnt counts the item rows in the
			// current group. Padding and separator rows are not counted.
			int rowidx = -1;
			int rowcnt = 0;
			for( int jj = 0 ; jj < ww_bokmu.Count ; jj++ )
			{
				string[] arr = ww_bokmu[jj].Split( Convert.ToChar("レ") );
				
				// Only records whose field 0 passes get_giganok3 against today_int produce any
				// rows. Every other record is skipped entirely.
				if( get_giganok3( today_int , arr[0] ) == true )
				{
					string current_ymd2 = arr[1];
					
					// A new key after an earlier group closes that group: it is padded, then a
					// separator is added. The marker check stops this on the very first kept
					// record.
					if( current_ymd2 != prev_duple_ymd && prev_duple_ymd != prev_ymd2 )
					{
						// Pads the closing group up to three rows. For example, a group with 1
						// item gets 2 blank rows. A group with 3 or more items gets none, unless
						// its last record was dated today, in which case 2 blank rows are still
						// added.
						int lnum = 3 - rowcnt;
						if( lnum <= 0 )
						{
							if( prev_ymd == today_string )
							{
								lnum = 2;
							}
						}
						// Padding rows take the previous group's key in c0 so they merge with it.
						// They get c8 = "-1" and c10 = "0", and use the same 24-pixel height as an
						// item with no row text.
						for( int dl = 0 ; dl < lnum ; dl++ )
						{
							loadgrid.Rows.Add();
							rowidx++;
							loadgrid.Cells[rowidx,"c0"].Value = prev_duple_ymd;
							loadgrid.Cells[rowidx,"c8"].Value = "-1";
							loadgrid.Cells[rowidx,"c10"].Value = "";
							loadgrid.Cells[rowidx,"c1"].Value = "";
							loadgrid.Rows[rowidx].RowTextCell.Value = "";
							loadgrid.Cells[rowidx,"c10"].Value = "0";
							loadgrid.Cells[rowidx,"c9"].Value = "";
							loadgrid.Rows[rowidx].NormalCellHeight = 23;
							loadgrid.Rows[rowidx].Height = 24;
						}

						// The separator row is marked by c10 = "2" and c8 = "-1". It is one pixel
						// high and drawn in DimGray.
						loadgrid.Rows.Add();
						rowidx++;
						loadgrid.Cells[rowidx,"c8"].Value = "-1";
						loadgrid.Cells[rowidx,"c10"].Value = "2";
						loadgrid.Rows[rowidx].Height = 1;
						loadgrid.Rows[rowidx].CellStyle.BackColor = Color.DimGray;

						rowcnt = 0;
					}
					// Runs only for the first kept record. If that record is not dated today, a
					// today group from get_bokmu_bunryu_ymd is put ahead of it. prev_duple_ymd
					// then holds that key, so the marker check at the group boundary no longer
					// matches.
					if( prev_duple_ymd == prev_ymd2 )
					{
						if( arr[0] != today_string )
						{
							prev_duple_ymd = get_bokmu_bunryu_ymd( today_string );
							for( int dl = 0 ; dl < 3 ; dl++ )
							{
								loadgrid.Rows.Add();
								rowidx++;
								loadgrid.Cells[rowidx,"c0"].Value = prev_duple_ymd;
								loadgrid.Cells[rowidx,"c8"].Value = "-1";
								loadgrid.Cells[rowidx,"c10"].Value = "";
								loadgrid.Cells[rowidx,"c1"].Value = "";
								loadgrid.Rows[rowidx].RowTextCell.Value = "";
								loadgrid.Cells[rowidx,"c10"].Value = "0";
								loadgrid.Cells[rowidx,"c9"].Value = "";
								loadgrid.Rows[rowidx].NormalCellHeight = 23;
								loadgrid.Rows[rowidx].Height = 24;
							}
							loadgrid.Rows.Add();
							rowidx++;
							loadgrid.Cells[rowidx,"c8"].Value = "-1";
							loadgrid.Cells[rowidx,"c10"].Value = "2";
							loadgrid.Rows[rowidx].Height = 1;
							loadgrid.Rows[rowidx].CellStyle.BackColor = Color.DimGray;

							// Resetting here means the following item row starts the new group's
							// count at 1.
							rowcnt = 0;
						}
					}

					// 항목 추가 
					loadgrid.Rows.Add();
					rowidx++;
					rowcnt++;

					// prev_ymd keeps field 0 of the last item added. The boundary check reads it
					// to decide whether the group that is closing needs the extra padding for
					// today.
					prev_ymd = arr[0];

					string current_ymd = arr[1];
					
					loadgrid.Cells[rowidx,"c1"].Value = arr[4];
					loadgrid.Cells[rowidx,"c2"].Value = arr[3];
					// c3 shows field 5 followed by the bracketed time range built from field 6.
					loadgrid.Cells[rowidx,"c3"].Value = get_bigo_time( arr[5] , arr[6] );
					loadgrid.Cells[rowidx,"c0"].Value = current_ymd;
					loadgrid.Rows[rowidx].RowTextCell.Value = arr[8];
					// A non-empty row text sets c10 = "1" and bolds c2. Otherwise c10 = "0" and
					// the row gets the fixed compact height.
					if( arr[8] != "" )
					{
						loadgrid.Cells[rowidx,"c10"].Value = "1";
						loadgrid.Cells[rowidx,"c2"].Font = igridFont_bold;
					}
					else
					{
						loadgrid.Cells[rowidx,"c10"].Value = "0";
						loadgrid.Rows[rowidx].NormalCellHeight = 23;
						loadgrid.Rows[rowidx].Height = 24;
					}
					
					loadgrid.Cells[rowidx,"c4"].Value = arr[7];
					loadgrid.Cells[rowidx,"c5"].Value = "";
					loadgrid.Cells[rowidx,"c8"].Value = arr[2];
					loadgrid.Cells[rowidx,"c9"].Value = "";

					// Only the first item of each group gets a background on c0. The later rows of
					// the group are merged into it.
					if( current_ymd != prev_duple_ymd )
					{
						prev_duple_ymd = current_ymd;	
						try
						{
							if( backchange == true )
							{
								loadgrid.Cells[rowidx,"c0"].BackColor = backarr[0];
							}
							else
							{
								loadgrid.Cells[rowidx,"c0"].BackColor = backarr[1];
							}
							backchange = !backchange;
						}
						catch{}
					}

				}
			}

			// If no record passed the filter, no row was added, so the grid stays empty.
			if( prev_duple_ymd == prev_ymd2 )
			{
				
				loadgrid.Rows.Clear();
			}
			else
			{
				// The last group is padded to three rows. The extra rows for today are not applied
				// here.
				int lnum = 3 - rowcnt;
				for( int dl = 0 ; dl < lnum ; dl++ )
				{
					loadgrid.Rows.Add();
					rowidx++;
					loadgrid.Cells[rowidx,"c0"].Value = prev_duple_ymd;
					loadgrid.Cells[rowidx,"c8"].Value = "-1";
					loadgrid.Cells[rowidx,"c10"].Value = "";
					loadgrid.Cells[rowidx,"c1"].Value = "";
					loadgrid.Rows[rowidx].RowTextCell.Value = "";
					loadgrid.Cells[rowidx,"c10"].Value = "0";
					loadgrid.Cells[rowidx,"c9"].Value = "";
					loadgrid.Rows[rowidx].NormalCellHeight = 23;
					loadgrid.Rows[rowidx].Height = 24;
				}
				loadgrid.MergeCellsInCols(0);
			}

			}finally{ loadgrid.EndUpdate(); }
			
			// Runs after EndUpdate, once every row exists.
			set_bokmu_view();

		}
		/// <summary>
		/// Appends a bracketed time to bigo. timee needs at least four 'コ' parts: start hour, start
		/// minute, end hour, end minute. For example, "09コ30コ10コ00" gives "【 09:30 ~ 10:00 】". With
		/// "09ココ10コ00" only the end is complete, giving "【 10:00 】".
		/// </summary>
		string get_bigo_time( string bigo , string timee )
		{
			string hh = "";
			string ee = "";
			string ret_time = "";
			
			string[] arr = timee.Split( Convert.ToChar("コ") );
			if( arr.Length >= 4 )
			{
				// If all four parts are empty, or there are fewer than four, bigo is returned
				// unchanged.
				if( arr[0] != "" || arr[1] != "" || arr[2] != "" || arr[3] != "" )
				{
					if( arr[0] != "" && arr[1] != "" )
					{
						hh = arr[0] + ":" + arr[1];
					}
					if( arr[2] != "" && arr[3] != "" )
					{
						ee = arr[2] + ":" + arr[3];
					}
					if( hh != "" && ee != "" )
					{
						ret_time = "【 " + hh + " ~ " + ee + " 】";
					}
					else if( hh == "" )
					{
						// This branch is also reached when both halves are incomplete, which
						// yields a bracket with no time in it.
						ret_time = "【 " + ee + " 】";	
					}
					else if( ee == "" )
					{
						ret_time = "【 " + hh + " 】";	
					}
				}
				
			}
			return bigo + ret_time ;
		}
		/// <summary>
		/// Rebuilds iGrid_search from ww_search. One row is added for each record that passes the
		/// author filter. Its done or hidden state comes from aa_done, aa_hide and field 13.
		/// </summary>
		void load_search_gd()
		{
			// Clearing first means an empty result leaves the grid empty rather than showing stale
			// rows.
			grid_search_clear();
			
			load_ww_search_fromweb();
			
			if( ww_search.Count == 0 )
			{
				return ; //원격일정이 없는 경우 grid load없음 
			}
			
			iGrid_search.BeginUpdate();

			try {
			
			int rowidx = -1;
			int search_d_cnt = 0;
			for( int ss = 0 ; ss < ww_search.Count ; ss++ )
			{
				string[] arr = ww_search[ss].Split( Convert.ToChar("レ") );
				
				// Unless radioButton_s1 is checked, only records whose field 7 equals aa_name are
				// shown.
				if( radioButton_s1.Checked == false )
				{
					if( arr[7] != aa_name )
					{
						continue;
					}
				}

				bool isdone = false;
				bool ishide = false;
				// A record counts as done if its field 2 is in aa_done or its field 13 is "1".
				// Done rows get struck-through fonts further on.
				if( aa_done.Contains(arr[2]) == true || arr[13] == "1" )
				{
					isdone = true;
				}
				if( aa_hide.Contains(arr[2]) == true )
				{
					ishide = true;
				}
				 // 항목 추가 
					iGrid_search.Rows.Add();
					rowidx++;
					search_d_cnt++;

					string gigan = arr[0];

					string naeyong = arr[4];
					// A non-empty field 9 shows image 1 in c1 and leaves the text as it is.
					// Otherwise non-empty text is prefixed with headp.
					if( arr[9] != "" )
					{
						iGrid_search.Cells[rowidx,"c1"].ImageIndex = 1; // 휴지통 그림 
					}
					else
					{
						if( arr[4] != "" )
						{
							naeyong = headp + naeyong;
						}
					}
					iGrid_search.Cells[rowidx,"c0"].Value = gigan;

					iGrid_search.Cells[rowidx,"c1"].Value = naeyong;
					try {
					// Field 11 holds two 'コ'-separated ARGB integers, for the fore colour and the
					// back colour of c1. An empty part keeps the default. A value that cannot be
					// converted is swallowed by the empty catch, so the row still loads.
					string[] colorarr = arr[11].Split( Convert.ToChar("コ") );
					if( colorarr.Length >= 2 )
					{
						if( colorarr[0] != "" )
						{
							iGrid_search.Cells[rowidx,"c1"].ForeColor = Color.FromArgb( Convert.ToInt32(colorarr[0]) );
						}
						if( colorarr[1] != "" )
						{
							iGrid_search.Cells[rowidx,"c1"].BackColor = Color.FromArgb( Convert.ToInt32(colorarr[1]) );
						}
					}
					}catch{}
					
					iGrid_search.Rows[rowidx].RowTextCell.Value = arr[5];
					// Row text in field 5 sets c10 = "1" and a bold (possibly struck-through) c1.
					// Without it the row gets c10 = "0" and the compact height.
					if( arr[5] != "" )
					{
						iGrid_search.Cells[rowidx,"c10"].Value = "1";
						if( isdone == true )
						{
							iGrid_search.Cells[rowidx,"c1"].Font = igridFont_bold_stokline;
							iGrid_search.Cells[rowidx,"c4"].Font = iGrid_search.Cells[rowidx,"c5"].Font = igridFont_stokline;
						}
						else
						{
							iGrid_search.Cells[rowidx,"c1"].Font = igridFont_bold;
						}
					}
					else
					{
						iGrid_search.Cells[rowidx,"c10"].Value = "0";
						if( isdone == true )
						{
							iGrid_search.Cells[rowidx,"c1"].Font = iGrid_search.Cells[rowidx,"c4"].Font = iGrid_search.Cells[rowidx,"c5"].Font = igridFont_stokline;
						}
						iGrid_search.Rows[rowidx].NormalCellHeight = 23;
						iGrid_search.Rows[rowidx].Height = 24;
					}
					if( arr[6] != "" )
					{
						iGrid_search.Cells[rowidx,"c2"].ImageIndex = 0; // 삼각형 모양 
					}
					
					iGrid_search.Cells[rowidx,"c4"].Value = arr[7];
					// c5 shows field 8 after fix_gigan. c8 and c9 keep fields 2 and 10 on the row.
					iGrid_search.Cells[rowidx,"c5"].Value = fix_gigan( arr[8] );
                    iGrid_search.Cells[rowidx, "c8"].Value = arr[2];
                    iGrid_search.Cells[rowidx, "c9"].Value = arr[10];

                    // Hidden rows paint c1 through c5 Silver. Because this runs last, it overrides
                    // any back colour set from field 11.
                    if (ishide==true)
					{
						iGrid_search.Cells[rowidx,"c1"].BackColor
							= iGrid_search.Cells[rowidx,"c2"].BackColor
							= iGrid_search.Cells[rowidx,"c3"].BackColor
							= iGrid_search.Cells[rowidx,"c4"].BackColor
							= iGrid_search.Cells[rowidx,"c5"].BackColor = Color.Silver;
					}
				

			}

			}finally{ this.iGrid_search.EndUpdate(); }

			set_search_view();
		}
        /// <summary>
        /// Shows today's weeks, with the week count taken as the combo box position plus one.
        /// </summary>
        void set_cd2_ymd_nae()
        {
            set_cd2_ymd_nae(today_string,comboBox1.SelectedIndex + 1);
        }
		/// <summary>
		/// Rebuilds the calendar model for weeknum weeks from start_yymmdd. weeknum must be 1 to 6,
		/// because only six week arrays are created. The start date is assumed to be eight-digit
		/// yyyymmdd.
		/// </summary>
		void set_cd2_ymd_nae( string start_yymmdd , int weeknum )
		{
			
			cd_ymd.Clear();
			cd_ymd2.Clear();
			cd_ilsu.Clear();
			cd_hap_col.Clear();
			cd_hap_row.Clear();
			cd_hap_colnum.Clear();
			cd_hap_op.Clear();
			cd_done_hak.Clear();

            cd_gongji.Clear();
            cd_gongji_sno.Clear();
            cd_gongji_reply.Clear();

            cd_weeknum = weeknum;

			// cd_naearr, cd_snoarr and cd_replyarr are parallel. Each is indexed [week][day
			// 0..6][slot] and holds the cell text, the record's serial (field 0) and its reply
			// state.
			List<string>[] list1 =  new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			List<string>[] list2 =  new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			List<string>[] list3 =  new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			List<string>[] list4 =  new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			List<string>[] list5 =  new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			List<string>[] list6 =  new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			cd_naearr = new List<string>[][] { list1, list2 ,list3 ,list4 ,list5 ,list6 };
			
            List<string>[] list01 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			List<string>[] list02 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			List<string>[] list03 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			List<string>[] list04 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			List<string>[] list05 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			List<string>[] list06 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			cd_snoarr = new List<string>[][] { list01, list02 ,list03 ,list04 ,list05 ,list06 };

            List<string>[] list11 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            List<string>[] list12 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            List<string>[] list13 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            List<string>[] list14 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            List<string>[] list15 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            List<string>[] list16 = new List<string>[7] { new List<string>(), new List<string>(), new List<string>(),
													new List<string>(), new List<string>(), new List<string>(), new List<string>() };
			cd_replyarr = new List<string>[][] { list11, list12 ,list13 ,list14 ,list15 ,list16 };

			
			
			
			// Gives each used week one empty slot on every day. All seven day lists of a week stay
			// the same length from here on, and the merge scan below relies on that.
			for( int ww = 0 ; ww < cd_weeknum ; ww++ )
			{
				for( int ii = 0 ; ii < cd_naearr[0].Length ; ii ++ )
				{
					cd_naearr[ww][ii].Add( "" );
					cd_snoarr[ww][ii].Add( "" );
                    cd_replyarr[ww][ii].Add("");
				}
			}

			// Parses yyyymmdd by position. For example, "20080409" gives 2008-04-09.
			DateTime dy = new DateTime( Convert.ToInt32( start_yymmdd.Substring(0,4) ) ,
				Convert.ToInt32( start_yymmdd.Substring(4,2) ) , Convert.ToInt32( start_yymmdd.Substring(6,2) ) );
			// 월요일 부터 시작하기위함 
			int yil = conv_yuil_idxm_from_english( dy.DayOfWeek.ToString() );
			// The helper's result is added as days. Its value alone decides how far, and in which
			// direction, the start moves.
			if( yil != 0 )
			{
				dy = dy.AddDays( Convert.ToDouble( yil ) ); 
			}
			// 학년도 구분위함 
			string source = 
			   "Provider=Microsoft.Jet.OLEDB.4.0;"
			   + "Data Source=bin_ss\\\\sm_md.mdb" ;

			string source2 =
			   "Provider=Microsoft.Jet.OLEDB.4.0;"
			   + "Data Source=bin_ss\\\\sm_md_old.mdb";

			// Both databases stay open for the whole day loop, so get_ilsu can query either one
			// for each day.
			OleDbConnection Connsmmd = new OleDbConnection( source );
			Connsmmd.Open();
			OleDbConnection Connsmmdold = new OleDbConnection( source2 );
			Connsmmdold.Open();
				

			// Fills weeknum × 7 consecutive days. Day n is stored at index n, so week = n / 7 and
			// day = n % 7, which get_cd_week_insert depends on.
			int aa2 = cd_weeknum * 7;
			for( int oo = 0 ; oo < aa2 ; oo++ )
			{
				string yy = dy.Year.ToString();
				string mm = dy.Month.ToString();
				string dd = dy.Day.ToString();

				cd_ymd.Add( mm +"."+ dd ); // 4.6. 형식으로 보여줌 
				cd_ymd2.Add( yy + conv_2num( mm ) + conv_2num( dd ) ); // 20080409
				// cd_ilsu gets the colour text that get_ilsu reads for the day, or an empty string
				// if none.
				cd_ilsu.Add( get_ilsu( yy ,mm , dd , Connsmmd , Connsmmdold) ); // 학사일정여부 배경색얻음 
				dy = dy.AddDays( 1 );
			}
			Connsmmd.Close();
			Connsmmdold.Close();

			// Only records with at least 20 fields and a non-empty field 3 are placed.
			foreach( string ww in ww_iljung_web ) // 원격일정중 
			{
				string[] arr = ww.Split( Convert.ToChar("レ") );
				if( arr.Length >= 20 )
				{
					
					if( arr[3] != "" ) // 항목이 있는 것들만 
					{
						// With radioButton_iljung3 every record passes. With radioButton_iljung1 a
						// record passes if its field 11 equals aa_name or ismy accepts it.
						// Otherwise only field 11 equal to aa_name passes.
						if( radioButton_iljung3.Checked == false )
						{
							if( radioButton_iljung1.Checked == true )
							{
								if( arr[11] != aa_name && ismy( arr[11] , arr[5] , arr[13] ) == false )
								{
									continue;
								}
							}
							else  // 자기가 쓴 일정만인 경우 
							{
								if( arr[11] != aa_name )
								{
									continue;
								}
							}
						}
						
						// Records whose serial is in aa_hide are dropped unless checkBox1_hide is
						// checked.
						if( checkBox1_hide.Checked == false )
						{
							if( aa_hide.Contains( arr[0] ) == true )
							{
								continue;
							}
						}
							

						// 수시로 업무협의회 등 수행여부 확인 
						if( arr[19] == "1" )
						{
							// A field 19 of "1" marks the serial as done in cd_done_hak. The
							// record is still placed as usual.
							cd_done_hak.Add( arr[0] );
						}
						

						// A non-empty result from get_cd_gongji_nae sends the record to the notice
						// lists. An empty result places it in the week slots instead, with its
						// dates from field 6 and its reply state from fields 9 and 2.
						string gongji_nae = get_cd_gongji_nae( arr[7] , arr[3] , arr[6] , arr[0] ) ;
						if( gongji_nae != "" )
						{
							cd_gongji.Add( gongji_nae );
							cd_gongji_sno.Add( arr[0] ); 
							cd_gongji_reply.Add( get_peply_fix( arr[9] , arr[2] ) );
						}
						else
						{
							get_cd_week_insert( get_cd2_nae( arr[3] , arr[6] , arr[0] ) , arr[6] , arr[0] , get_peply_fix( arr[9] , arr[2] ) );
						}
						
						
						
					}
				}


			}

			// Finds runs of two or more adjacent days in the same slot that hold the same text and
			// serial, and records them in the cd_hap_* lists. For example, Mon to Wed holding one
			// record and Thu empty records the start column 0 with a count of 3.
			for( int ww = 0 ; ww < cd_weeknum ; ww++ )
			{
				for( int vv = 0 ; vv < cd_naearr[ww][0].Count ; vv ++ )  // 몇일부터 
				{
					
					string prev_text = "レ";
					int hap_start_col = -1;
					int hap_count = 0;
                    string prev_op = "";
					for( int cc = 0 ; cc < cd_naearr[ww].Length ; cc++ ) //  어떤 요일
					{
						
						// The key joins text and serial with 'レ', so two records with the same
						// text do not merge. An empty cell gives exactly "レ".
						string now_text = cd_naearr[ww][cc][vv] + "レ" + cd_snoarr[ww][cc][vv];
						
						// A run grows only between two non-empty equal cells. Runs of empty cells
						// are never recorded.
						if( prev_text != "レ" && now_text != "レ" && now_text == prev_text )
						{
							hap_count++;
						}
						else
						{
							// A run ends on any differing cell. It is recorded only if it covered
							// more than one day.
							if(prev_text != "レ" && hap_count > 1 )
							{
								cd_hap_row.Add( get_total_rowidx_cd( ww ) + vv );
								cd_hap_col.Add( hap_start_col );
								cd_hap_colnum.Add( hap_count );
                                cd_hap_op.Add(cd_replyarr[ww][cc][vv]);
                            }
							
							prev_text = now_text;
							hap_start_col = cc;
							hap_count = 1;
							prev_op = cd_replyarr[ww][cc][vv];
						}

					}
					// 최종 마무리
						if( hap_count > 1 )
						{
							// Records a run that is still open when the last day of the week is
							// reached.
							cd_hap_row.Add( get_total_rowidx_cd( ww ) + vv );
							cd_hap_col.Add( hap_start_col );
							cd_hap_colnum.Add( hap_count );
                            cd_hap_op.Add(prev_op);
						}
					
				}

			}
			
			
		}
		/// <summary>
		/// Returns the colour text for month m, day d. Months 1 and 2 are matched against
		/// gg_hakyundo2 and other months against gg_hakyundo. A match reads sm_md_haksa from the
		/// current database, and anything else reads sm_mdm from the old one.
		/// </summary>
		string get_ilsu( string y , string m , string d , OleDbConnection Connsmmd , OleDbConnection Connsmmdold )
		{
			bool a = false;
			if( m == "1" || m == "2" )
			{
				if( y == gg_hakyundo2 )
				{
					a = true;
				}
			}
			else
			{
				if( y == gg_hakyundo )
				{
					a = true;
				}
			}
			string color = "";
			if( a == true )
			{
				// The key is "m.d" without zero padding, for example "4.9", so the year does not
				// take part in the lookup.
				OleDbCommand myc = new OleDbCommand( "Select bcolor From sm_md_haksa Where amd = ?",Connsmmd );
				myc.Parameters.AddWithValue( "?", m +"."+ d );
				OleDbDataReader myr = myc.ExecuteReader();
				// If several rows match, the last one read wins. If none match, an empty string is
				// returned.
				while( myr.Read() )
				{
					color = myr[0].ToString(); 
				}
				myr.Close();
			
			}
			else
			{
				OleDbCommand myc = new OleDbCommand( "Select bcolor From sm_mdm Where amd = ?",Connsmmdold );
				myc.Parameters.AddWithValue( "?", m +"."+ d );
				OleDbDataReader myr = myc.ExecuteReader();
				while( myr.Read() )
				{
					color = myr[0].ToString(); 
				}
				myr.Close();
			}
			return color;

		}
        /// <summary>
        /// Decides whether a record is listed as a notice rather than placed in the slots. With no
        /// dates, the text is always returned, with 【reply count】 added when get_reply_num gives
        /// one. Otherwise the result is empty unless the record lists at least 28 dates, at least
        /// one of them is in cd_ymd2, and get_continue_yymmdd accepts the list as continuous.
        /// </summary>
        string get_cd_gongji_nae(string bunryu, string nae, string ymd,string sno)
        {
            if (ymd == "")
            {
                string preply = get_reply_num(sno);
                if (preply != "")
                {
                    return nae + "【" + preply + "】";
                }
                return nae;
            }
            // This condition is false only when bunryu equals "ロロロ".
            if (bunryu == "공지" || bunryu != "ロロロ")
            {
                string[] arr = ymd.Split(Convert.ToChar(","));
                if (arr.Length >= 28)
                {

                    bool canuseit = false;
                    foreach (string ww in arr)
                    {
                        if (ww != "" && cd_ymd2.IndexOf(ww) != -1)
                        {
                            canuseit = true;
                            break;
                        }
                    }
                    // A long record outside the shown weeks returns "". The caller then calls
                    // get_cd_week_insert, which finds no date in cd_ymd2 and places nothing.
                    if (canuseit == true)
                    {
                        string contyymmdd = get_continue_yymmdd(ymd);
                        if (contyymmdd == "")
                        {
                            return "";
                        }
                        string preply = get_reply_num(sno);
                        if (preply != "")
                        {
                            preply = "【" + preply + "】";
                        }
                        return nae + contyymmdd  + preply ;
                    }
                    return "";
                }
                return "";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Makes the same decision as get_cd_gongji_nae, but checks the dates against cd_ymd2_p.
        /// </summary>
        string get_cd_gongji_nae_p(string bunryu, string nae, string ymd, string sno)
        {
            if (ymd == "")
            {
                string preply = get_reply_num(sno);
                if (preply != "")
                {
                    return nae + "【" + preply + "】";
                }
                return nae;
            }
            if (bunryu == "공지" || bunryu != "ロロロ")
            {
                string[] arr = ymd.Split(Convert.ToChar(","));
                if (arr.Length >= 28)
                {

                    bool canuseit = false;
                    foreach (string ww in arr)
                    {
                        if (ww != "" && cd_ymd2_p.IndexOf(ww) != -1)
                        {
                            canuseit = true;
                            break;
                        }
                    }
                    if (canuseit == true)
                    {
                        string contyymmdd = get_continue_yymmdd(ymd);
                        if (contyymmdd == "")
                        {
                            return "";
                        }
                        string preply = get_reply_num(sno);
                        if (preply != "")
                        {
                            preply = "【" + preply + "】";
                        }
                        return nae + contyymmdd + preply;
                    }
                    return "";
                }
                return "";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Builds the slot text: the title, then a range such as "(4.7~4.9)" when the dates are
        /// continuous, then 【reply count】 when get_reply_num gives one.
        /// </summary>
        string get_cd2_nae( string title , string yymmdd , string sno )
		{
            string preply = get_reply_num(sno);
            if (preply == "")
            {
                return title + get_continue_yymmdd(yymmdd);
            }
            else
            {
                return title + get_continue_yymmdd(yymmdd) + "【" + preply + "】";
            }
		}
		/// <summary>
		/// Returns "(m.d~m.d)" when the number of dates equals the day span from the first date to
		/// the last. For example, "20080407,20080408,20080409" gives "(4.7~4.9)", while
		/// "20080407,20080409" gives "". Only the two ends and the count are compared, not the
		/// middle entries.
		/// </summary>
		string get_continue_yymmdd( string ymd )
		{
			string[] yymmddarr = ymd.Split( Convert.ToChar(",") );
			// 침범 방지 

			if( yymmddarr.Length == 1 )
			{
				// A single date, or an empty string, which also splits into one entry, gives no
				// range text.
				return "";
			}

			DateTime dy1 = new DateTime( Convert.ToInt32( yymmddarr[0].Substring(0,4) ), Convert.ToInt32( yymmddarr[0].Substring(4,2) ) , Convert.ToInt32( yymmddarr[0].Substring(6,2) ) );
			DateTime dy2 = new DateTime( Convert.ToInt32( yymmddarr[yymmddarr.Length-1].Substring(0,4) ), Convert.ToInt32( yymmddarr[yymmddarr.Length-1].Substring(4,2) ) , Convert.ToInt32( yymmddarr[yymmddarr.Length-1].Substring(6,2) ) );
			// first date + (count − 1) days must land on the last date for the list to count as
			// continuous.
			DateTime dy3 = dy1.AddDays( yymmddarr.Length-1 );
			if( dy2.Year == dy3.Year && dy2.Month == dy3.Month && dy2.Day == dy3.Day )
			{
				return "(" + dy1.Month.ToString() + "." + dy1.Day.ToString() + "~" + dy2.Month.ToString() + "." + dy2.Day.ToString() + ")"; 
			}
			
			return "";

		}
		/// <summary>
		/// Converts a week index into the iGrid1c2 row index of that week's slot 0. Each earlier
		/// week adds its slot count plus 2, and 1 is added at the start. For example, with week 0
		/// holding 3 slots and week 1 holding 1, week 2 starts at 2·2 + 1 + 3 + 1 = 9. PostPaint
		/// indexes rows with these values, so they must match how the grid is filled.
		/// </summary>
		int get_total_rowidx_cd( int weekidx )
		{
			int ret_num = weekidx * 2 + 1;
			
			for( int ii = 0 ; ii < weekidx ; ii++ )
			{
				ret_num += cd_naearr[ii][0].Count;
			}

			return ret_num;
		}
        /// <summary>
        /// Places one record in the week slots. Its dates are first mapped onto a 6×7 mask through
        /// cd_ymd2. In each week the record touches, it goes into the first slot where all of its
        /// days are free. If no slot is free, a new slot is added to all seven days of that week.
        /// </summary>
        void get_cd_week_insert(string nae, string ymd, string sno, string reply)
        {
            string[] al1 = new string[7] { "", "", "", "", "", "", "" };
            string[] al2 = new string[7] { "", "", "", "", "", "", "" };
            string[] al3 = new string[7] { "", "", "", "", "", "", "" };
            string[] al4 = new string[7] { "", "", "", "", "", "", "" };
            string[] al5 = new string[7] { "", "", "", "", "", "", "" };
            string[] al6 = new string[7] { "", "", "", "", "", "", "" };
            string[][] aa = new string[6][] { al1, al2, al3, al4, al5, al6 };
            // Empty entries and dates outside the shown weeks are ignored, so a record can cover
            // only part of the calendar.
            foreach (string ww in ymd.Split(Convert.ToChar(",")))
            {
                if (ww != "")
                {
                    int posi = cd_ymd2.IndexOf(ww);
                    if (posi != -1)
                    {
                        // Since cd_ymd2 holds weeknum × 7 days, row_posi is always below weeknum.
                        int row_posi = posi / 7;
                        int col_posi = posi % 7;
                        aa[row_posi][col_posi] = "1";
                    }
                }
            }
            for (int rr = 0; rr < aa.Length; rr++)
            {
                string clineup = "";
                for (int cc = 0; cc < aa[0].Length; cc++)
                {
                    clineup += aa[rr][cc];
                }
                if (clineup != "")
                {
                    bool wrote = false;
                    // A record spanning two weeks is handled separately in each week, so it can
                    // land in a different slot index in each.
                    for (int sosa = 0; sosa < cd_naearr[rr][0].Count; sosa++)
                    {
                        bool abc = true;
                        for (int xx = 0; xx < cd_naearr[rr].Length; xx++)
                        {
                            if (cd_naearr[rr][xx][sosa] != "" && aa[rr][xx] != "")
                            {
                                abc = false;
                                break;
                            }
                        }
                        if (abc == true)
                        {
                            for (int xx = 0; xx < cd_naearr[rr].Length; xx++)
                            {
                                if (aa[rr][xx] != "")
                                {
                                    cd_naearr[rr][xx][sosa] = nae;
                                    cd_snoarr[rr][xx][sosa] = sno;
                                    cd_replyarr[rr][xx][sosa] = reply;
                                }
                            }
                            wrote = true;
                            break;
                        }
                    }
                    // The new slot is added to every day of the week, with empty entries on unused
                    // days, so that all seven day lists keep the same length.
                    if (wrote == false)
                    {
                        for (int xx = 0; xx < cd_naearr[rr].Length; xx++)
                        {
                            if (aa[rr][xx] == "")
                            {
                                cd_naearr[rr][xx].Add("");
                                cd_snoarr[rr][xx].Add("");
                                cd_replyarr[rr][xx].Add("");
                            }
                            else
                            {
                                cd_naearr[rr][xx].Add(nae);
                                cd_snoarr[rr][xx].Add(sno);
                                cd_replyarr[rr][xx].Add(reply);
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Works the same way as get_cd_week_insert, but against cd_ymd2_p and the _p slot arrays.
        /// </summary>
        void get_cd_week_insert_p(string nae, string ymd, string sno, string reply)
        {
            string[] al1 = new string[7] { "", "", "", "", "", "", "" };
            string[] al2 = new string[7] { "", "", "", "", "", "", "" };
            string[] al3 = new string[7] { "", "", "", "", "", "", "" };
            string[] al4 = new string[7] { "", "", "", "", "", "", "" };
            string[] al5 = new string[7] { "", "", "", "", "", "", "" };
            string[] al6 = new string[7] { "", "", "", "", "", "", "" };
            string[][] aa = new string[6][] { al1, al2, al3, al4, al5, al6 };
            foreach (string ww in ymd.Split(Convert.ToChar(",")))
            {
                if (ww != "")
                {
                    int posi = cd_ymd2_p.IndexOf(ww);
                    if (posi != -1)
                    {
                        int row_posi = posi / 7;
                        int col_posi = posi % 7;
                        aa[row_posi][col_posi] = "1";
                    }
                }
            }
            for (int rr = 0; rr < aa.Length; rr++)
            {
                string clineup = "";
                for (int cc = 0; cc < aa[0].Length; cc++)
                {
                    clineup += aa[rr][cc];
                }
                if (clineup != "")
                {
                    bool wrote = false;
                    for (int sosa = 0; sosa < cd_naearr_p[rr][0].Count; sosa++)
                    {
                        bool abc = true;
                        for (int xx = 0; xx < cd_naearr_p[rr].Length; xx++)
                        {
                            if (cd_naearr_p[rr][xx][sosa] != "" && aa[rr][xx] != "")
                            {
                                abc = false;
                                break;
                            }
                        }
                        if (abc == true)
                        {
                            for (int xx = 0; xx < cd_naearr_p[rr].Length; xx++)
                            {
                                if (aa[rr][xx] != "")
                                {
                                    cd_naearr_p[rr][xx][sosa] = nae;
                                    cd_snoarr_p[rr][xx][sosa] = sno;
                                    cd_replyarr_p[rr][xx][sosa] = reply;
                                }
                            }
                            wrote = true;
                            break;
                        }
                    }
                    if (wrote == false)
                    {
                        for (int xx = 0; xx < cd_naearr_p[rr].Length; xx++)
                        {
                            if (aa[rr][xx] == "")
                            {
                                cd_naearr_p[rr][xx].Add("");
                                cd_snoarr_p[rr][xx].Add("");
                                cd_replyarr_p[rr][xx].Add("");
                            }
                            else
                            {
                                cd_naearr_p[rr][xx].Add(nae);
                                cd_snoarr_p[rr][xx].Add(sno);
                                cd_replyarr_p[rr][xx].Add(reply);
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// jj = "1" takes priority and gives "2". Otherwise an empty nn gives "" and any other nn
        /// gives "1".
        /// </summary>
        string get_peply_fix( string nn , string jj )
        {
            if( jj == "1" )
            {
                return "2"; // 결재완료 
            }
            if (nn == "")
            {
                return "";
            }
            return "1";
        }
        /// <summary>
        /// After iGrid1c2 paints, draws a Goldenrod outline around each run recorded in cd_hap_row,
        /// cd_hap_col and cd_hap_colnum. These lists are read in parallel by index, and every
        /// recorded row and column must exist in iGrid1c2.
        /// </summary>
        private void iGrid1c2_PostPaint(object sender, TenTec.Windows.iGridLib.iGCustomDrawControlEventArgs e)
        {
            if (iGrid1c2.Rows.Count > 0 && cd_hap_row.Count > 0)
            {
                // The original clip is saved and restored afterwards, so outlines are limited to
                // the cells area without affecting later painting.
                Region region1 = e.Graphics.Clip;
                e.Graphics.SetClip(iGrid1c2.CellsAreaBounds);

                for (int bb = 0; bb < cd_hap_row.Count; bb++)
                {
                    // The rectangle spans from the left edge of the run's first cell to the right
                    // edge of its last cell minus 2. Vertically it runs from one pixel above the
                    // top to one pixel above the bottom.
                    TenTec.Windows.iGridLib.iGRow row = iGrid1c2.Rows[cd_hap_row[bb]];
                    Rectangle r1 = row.Cells[cd_hap_col[bb]].GetBounds(true);
                    Rectangle r2 = row.Cells[cd_hap_col[bb] + cd_hap_colnum[bb] - 1].GetBounds(true);

                    int x1 = r1.Left;
                    int x2 = r2.Right - 2;

                    int y1 = r1.Top - 1;
                    int y2 = r2.Bottom - 1;

                    Point[] points = new Point[4];
                    points[0] = new Point(x1, y1);
                    points[1] = new Point(x2, y1);
                    points[2] = new Point(x2, y2);
                    points[3] = new Point(x1, y2);

                    e.Graphics.DrawPolygon(Pens.Goldenrod, points);

                }
                e.Graphics.Clip = region1;
            }
        }
	}

}	
