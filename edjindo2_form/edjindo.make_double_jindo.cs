/*
 * Validates and applies two edits on entries held in three parallel lists: content text, a
 * 'レ'-separated attribute record whose field 0 is the unit name, and an area value, where index i
 * in each list describes the same entry. sj_can_make_one decides whether entries i and i+1 may be
 * merged, and sj_can_make_two decides whether entry i may be doubled. make_double_selected_jindo
 * then rewrites the lists and, depending on the descriptor it receives, saves through
 * save_sj_double, deletes a pair row from the subject's "cc" table, or writes nothing.
 * select_con_max_jindo and conv_conmaxchais find runs of continued entries, recognised through
 * SubjectNameHelper.get_continue_nae_chasi, whose non-"0" result splits on 'ロ' into base text and
 * number. Each menu handler copies every file in backup_file_arr into bin before editing, acts on
 * the grid's selected row, and refreshes the selection and undo data only when the edit returns
 * "1".
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.edjindo2_form
{
	public sealed partial class edjindo : Form
	{
        /// <summary>
        /// Returns true when entries dell_index and dell_index+1 can be merged; each failed rule
        /// returns false, with a popup only when show_errormessage is set, while some area and
        /// bracket rules fail silently. done_dan_nae_young holds 'レ'-separated unit, content and
        /// area triples of entries that were already merged.
        /// </summary>
        public bool sj_can_make_one(int dell_index, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, int maxlength, string ayearr, string ahakgi, string subjj, bool show_errormessage, string one_youngyuk,List<string> done_dan_nae_young)
        {
            // Any exception, such as an index past the end of a list or a done record with too few
            // fields, is turned into false by the catch below.
            try
            {
                if (dell_index < 0)
                {
                    return false;
                }
                // Lists of unequal length are rejected. The missing-next-entry check runs only
                // when all three lengths agree: Count 5 with dell_index 4 fails because 5 < 6.
                if (jindo_list_n.Count == jindo_list_a.Count)
                {
                    if (jindo_list_a.Count == jindo_list_y.Count && jindo_list_n.Count < dell_index + 2)
                    {
                        if (show_errormessage)
                        {
                            show_popup_message2("합쳐칠 진도가 존재하지 않습니다.", kjuclass.Form1.image_selection.PEOPLE);
                        }
                        return false;
                    }
                }
                else
                {
                    if (show_errormessage)
                    {
                        show_popup_message2("합쳐칠 진도 개수들이 다릅니다.", kjuclass.Form1.image_selection.PEOPLE);
                    }
                    return false;
                }
                // An entry whose content is exactly the marker string "ヲヲ", in either slot, cannot
                // take part in a merge.
                if (jindo_list_n[dell_index] == "ヲヲ" || jindo_list_n[dell_index + 1] == "ヲヲ")
                {
                    if (show_errormessage)
                    {
                        show_popup_message2("리마킹된 진도표입니다.", kjuclass.Form1.image_selection.PEOPLE);
                    }
                    return false;
                }
                string nae1 = jindo_list_n[dell_index];
                string nae2 = jindo_list_n[dell_index + 1];
                // get_continue_nae_chasi returns "0" for plain text and anything else for a
                // continued entry; only plain entries are checked against the done list below.
                string con_chasi1 = SubjectNameHelper.get_continue_nae_chasi(nae1);
                string con_chasi2 = SubjectNameHelper.get_continue_nae_chasi(nae2);
                bool is_con1 = false;
                bool is_con2 = false;
                if (con_chasi1 != "0")
                {
                    is_con1 = true;
                }
                if (con_chasi2 != "0")
                {
                    is_con2 = true;
                }
                if (done_dan_nae_young != null)
                {
                    for (int i = 0; i < done_dan_nae_young.Count; i++)
                    {
                        // Each done record is unit 'レ' content 'レ' area, and an entry counts as
                        // already merged when both its unit and its content match.
                        string[] done_parts = done_dan_nae_young[i].Split('レ');
                        if (!is_con1 && done_parts[1] == jindo_list_n[dell_index])
                        {
                            string dan1 = jindo_list_a[dell_index].Split('レ')[0];
                            if (done_parts[0] == dan1)
                            {
                                // Without area mode, or with no single area chosen ("0"), a unit
                                // and content match is enough to reject; in area mode the record's
                                // area must also equal one_youngyuk.
                                if (!isyoungyuk || one_youngyuk == "0")
                                {
                                    if (show_errormessage)
                                    {
                                        show_popup_message2("이미 다른 차시와 합쳐진 차시입니다.", kjuclass.Form1.image_selection.PEOPLE);
                                    }
                                    return false;
                                }
                                if (done_parts[2] == one_youngyuk)
                                {
                                    if (show_errormessage)
                                    {
                                        show_popup_message2("이미 다른 차시와 합쳐진 차시입니다.", kjuclass.Form1.image_selection.PEOPLE);
                                    }
                                    return false;
                                }
                            }
                        }
                        // The second entry of the pair gets the same done-list test.
                        if (!is_con2 && done_parts[1] == jindo_list_n[dell_index + 1])
                        {
                            string dan2 = jindo_list_a[dell_index + 1].Split('レ')[0];
                            if (done_parts[0] == dan2)
                            {
                                if (!isyoungyuk || one_youngyuk == "0")
                                {
                                    if (show_errormessage)
                                    {
                                        show_popup_message2("이미 다른 차시와 합쳐진 차시입니다.", kjuclass.Form1.image_selection.PEOPLE);
                                    }
                                    return false;
                                }
                                if (done_parts[2] == one_youngyuk)
                                {
                                    if (show_errormessage)
                                    {
                                        show_popup_message2("이미 다른 차시와 합쳐진 차시입니다.", kjuclass.Form1.image_selection.PEOPLE);
                                    }
                                    return false;
                                }
                            }
                        }
                    }
                }
                if (isyoungyuk)
                {
                    // In area mode both entries must share an area.
                    if (jindo_list_y[dell_index] != jindo_list_y[dell_index + 1])
                    {
                        if (show_errormessage)
                        {
                            show_popup_message2("합칠 진도의 영역이 서로 다릅니다.", kjuclass.Form1.image_selection.PEOPLE);
                        }
                        return false;
                    }
                    // In area mode, content whose trimmed text ends in '(' + one character + ')',
                    // such as "Review (A)", is refused silently, and so is first content of three
                    // characters or fewer.
                    string nae_trim = jindo_list_n[dell_index].TrimEnd();
                    if (nae_trim.Length > 3)
                    {
                        if (nae_trim[nae_trim.Length - 1].ToString() == ")" && nae_trim[nae_trim.Length - 3].ToString() == "(")
                        {
                            return false;
                        }
                        // The second entry gets the same bracket test.
                        nae_trim = jindo_list_n[dell_index + 1].TrimEnd();
                        if (nae_trim[nae_trim.Length - 1].ToString() == ")" && nae_trim[nae_trim.Length - 3].ToString() == "(")
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // When a single area is chosen, both entries must lie in that area whether or not
                // area mode is on, and these failures show no popup.
                if (one_youngyuk != "0")
                {
                    if (jindo_list_y[dell_index] == jindo_list_y[dell_index + 1])
                    {
                        if (jindo_list_y[dell_index] != one_youngyuk)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // Field 0 of each attribute record is the unit name, and entries from different
                // units cannot merge.
                string[] attr1 = jindo_list_a[dell_index].Split('レ');
                string[] attr2 = jindo_list_a[dell_index + 1].Split('レ');
                string dan_first = attr1[0];
                string dan_second = attr2[0];
                if (dan_first != dan_second)
                {
                    if (show_errormessage)
                    {
                        show_popup_message2("합칠 진도의 단원명이 서로 다릅니다.", kjuclass.Form1.image_selection.PEOPLE);
                    }
                    return false;
                }
                bool both_con = false;
                // Two plain entries may merge at once, a plain entry and a continued entry never
                // may, and two continued entries go on to the base-text check.
                if (con_chasi1 == "0" && con_chasi2 == "0")
                {
                    both_con = false;
                }
                else
                {
                    if (con_chasi1 == "0" || con_chasi2 == "0")
                    {
                        if (show_errormessage)
                        {
                            show_popup_message2("연차시와 일반차시는 합칠 수 없습니다.", kjuclass.Form1.image_selection.PEOPLE);
                        }
                        return false;
                    }
                    both_con = true;
                }
                if (!both_con)
                {
                    return true;
                }
                string[] con_parts1 = con_chasi1.Split('ロ');
                string[] con_parts2 = con_chasi2.Split('ロ');
                // Continued entries merge only when the part before 'ロ', the base text, is the
                // same for both.
                if (con_parts1[0] != con_parts2[0])
                {
                    if (show_errormessage)
                    {
                        show_popup_message2("합칠 진도의 (연차시) 내용이 일치하지 않습니다.", kjuclass.Form1.image_selection.PEOPLE);
                    }
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when entry dell_index may be doubled. The rules run in this order: index
        /// range, equal list lengths, chosen area, the marker, content length, and a done-list
        /// check for plain entries. Unlike sj_can_make_one there is no catch, so exceptions reach
        /// the caller.
        /// </summary>
        public bool sj_can_make_two(int dell_index, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, int maxlength, string ayearr, string ahakgi, string subjj, bool show_errormessage, string one_youngyuk, List<string> done_dan_nae_young_two)
        {
            // The length limit is at most 190 characters: a maxlength of 250 is capped to 190, so
            // a 191-character entry is refused below.
            if (maxlength > 190)
            {
                maxlength = 190;
            }
            if (dell_index < 0)
            {
                return false;
            }
            if (jindo_list_n.Count == jindo_list_a.Count)
            {
                // Only dell_index itself must exist here: Count 5 with dell_index 4 passes because
                // 5 < 5 is false, while dell_index 5 fails.
                if (jindo_list_a.Count == jindo_list_y.Count && jindo_list_n.Count < dell_index + 1)
                {
                    if (show_errormessage)
                    {
                        show_popup_message2("합쳐칠 진도가 존재하지 않습니다.", kjuclass.Form1.image_selection.PEOPLE);
                    }
                    return false;
                }
            }
            else
            {
                if (show_errormessage)
                {
                    show_popup_message2("합쳐칠 진도 개수들이 다릅니다.", kjuclass.Form1.image_selection.PEOPLE);
                }
                return false;
            }
            // In area mode with a chosen area, an entry from another area is refused without a
            // popup.
            if (isyoungyuk && one_youngyuk != "0" && jindo_list_y[dell_index] != one_youngyuk)
            {
                return false;
            }
            if (jindo_list_n[dell_index] == "ヲヲ")
            {
                if (show_errormessage)
                {
                    show_popup_message2("리마킹된 진도표입니다.", kjuclass.Form1.image_selection.PEOPLE);
                }
                return false;
            }
            // Because maxlength is already at most 190, the effective limit is the smaller of
            // maxlength and 190.
            if (jindo_list_n[dell_index].Length > 193 || jindo_list_n[dell_index].Length > maxlength)
            {
                if (show_errormessage)
                {
                    show_popup_message2("학습 내용의 길이가 너무 깁니다.", kjuclass.Form1.image_selection.PEOPLE);
                }
                return false;
            }
            string con_chasi = SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[dell_index]);
            bool is_con = false;
            if (con_chasi != "0")
            {
                is_con = true;
            }
            // Continued entries skip the done check entirely.
            if (done_dan_nae_young_two != null && !is_con)
            {
                for (int i = 0; i < done_dan_nae_young_two.Count; i++)
                {
                    // Each done string may hold several records joined with 'ロ'; each record is
                    // unit 'レ' content 'レ' area and is matched as in sj_can_make_one.
                    string[] done_items = done_dan_nae_young_two[i].Split(new char[] { 'ロ' });
                    foreach (string done_item in done_items)
                    {
                        string[] done_parts = done_item.Split(new char[] { 'レ' });
                        if (done_parts[1] == jindo_list_n[dell_index])
                        {
                            string dan = jindo_list_a[dell_index].Split(new char[] { 'レ' })[0];
                            if (done_parts[0] == dan)
                            {
                                if (!isyoungyuk || one_youngyuk == "0")
                                {
                                    if (show_errormessage)
                                    {
                                        show_popup_message2("이미 시간을 한 번 늘린 차시입니다.", kjuclass.Form1.image_selection.PEOPLE);
                                    }
                                    return false;
                                }
                                if (done_parts[2] == one_youngyuk)
                                {
                                    if (show_errormessage)
                                    {
                                        show_popup_message2("이미 시간을 한 번 늘린 차시입니다.", kjuclass.Form1.image_selection.PEOPLE);
                                    }
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

		/// <summary>
		/// Passes "ロ" as the descriptor, which selects the path that derives both halves from the
		/// list entry itself.
		/// </summary>
		public bool make_double_selected_jindo(List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, int dell_index, bool isyoungyuk, string subjj, string ahakgi, string iuu, OleDbConnection Conn_sj)
		{
			return make_double_selected_jindo(jindo_list_n, jindo_list_a, jindo_list_y, dell_index, isyoungyuk, subjj, ahakgi, iuu, Conn_sj, "ロ");
		}

		/// <summary>
		/// Splits entry dell_index into two entries, or inserts one entry, as des_dan_nae_young
		/// directs, then writes to the database. Returns false on a length mismatch, a missing
		/// index or any exception, and true otherwise.
		/// </summary>
		public bool make_double_selected_jindo(List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, int dell_index, bool isyoungyuk, string subjj, string ahakgi, string iuu, OleDbConnection Conn_sj, string des_dan_nae_young)
		{
			// Set only for a single-record descriptor: that record is inserted after dell_index,
			// the existing entry is left alone, and nothing is saved.
			bool insert_only = false;
			try
			{
				if (jindo_list_n.Count == jindo_list_a.Count)
				{
					// Rejects a dell_index past the end when all three lengths agree.
					if (jindo_list_a.Count == jindo_list_y.Count && jindo_list_n.Count < dell_index + 1)
					{
						return false;
					}
				}
				else
				{
					return false;
				}
				string[] attr = jindo_list_a[dell_index].Split('レ');
				string young1 = jindo_list_y[dell_index];
				string young2 = young1;
				string dan1 = "";
				string dan2 = "";
				string nae1 = "";
				string nae2 = "";
				string part1_1 = "";
				string part2_1 = "";
				string part1_2 = "";
				string part2_2 = "";
				string part1_3 = "";
				string part2_3 = "";
				string bigo1 = "";
				string bigo2 = "";
				string part1_5 = "";
				string part2_5 = "";
				string part1_6 = "";
				string part2_6 = "";
				bool delete_pair = false;
				// A descriptor other than "ロ" carries the records to write. Shaped as records 'ム'
				// iuu 'ム', it replaces iuu and turns the pair delete off; without the trailing
				// 'ム', delete_pair is set.
				if (des_dan_nae_young != "ロ")
				{
					if (des_dan_nae_young[des_dan_nae_young.Length - 1] == 'ム')
					{
						delete_pair = false;
						string[] mu_parts = des_dan_nae_young.Split('ム');
						des_dan_nae_young = mu_parts[0];
						iuu = mu_parts[1];
					}
					else
					{
						delete_pair = true;
					}
					// A pair descriptor is two records joined by 'ロ'. Each record is attributes
					// 'ヲ' content 'ヲ' area, and the attributes hold seven 'レ' fields: unit, three
					// fields, remark, then two more fields.
					if (des_dan_nae_young.Contains("ロ"))
					{
						string[] pair_parts = des_dan_nae_young.Split('ロ');
						string[] first_parts = pair_parts[0].Split('ヲ');
						string[] second_parts = pair_parts[1].Split('ヲ');
						string[] first_attr = first_parts[0].Split('レ');
						string[] second_attr = second_parts[0].Split('レ');
						nae1 = first_parts[1];
						nae2 = second_parts[1];
						young1 = first_parts[2];
						young2 = second_parts[2];
						dan1 = first_attr[0];
						dan2 = second_attr[0];
						part1_1 = first_attr[1];
						part2_1 = second_attr[1];
						part1_2 = first_attr[2];
						part2_2 = second_attr[2];
						part1_3 = first_attr[3];
						part2_3 = second_attr[3];
						bigo1 = first_attr[4];
						bigo2 = second_attr[4];
						part1_5 = first_attr[5];
						part2_5 = second_attr[5];
						part1_6 = first_attr[6];
						part2_6 = second_attr[6];
					}
					else
					{
						insert_only = true;
						// A single record may start with 'ノ', which is stripped before the same
						// 'ヲ' and 'レ' split.
						if (des_dan_nae_young[0] == 'ノ')
						{
							des_dan_nae_young = des_dan_nae_young.TrimStart('ノ');
						}
						string[] single_parts = des_dan_nae_young.Split('ヲ');
						string[] single_attr = single_parts[0].Split('レ');
						nae1 = single_parts[1];
						young1 = single_parts[2];
						dan1 = single_attr[0];
						part1_1 = single_attr[1];
						part1_2 = single_attr[2];
						part1_3 = single_attr[3];
						bigo1 = single_attr[4];
						part1_5 = single_attr[5];
						part1_6 = single_attr[6];
					}
				}
				else
				{
					// With the "ロ" sentinel both halves come from the current entry. Plain text
					// gets numbered suffixes: "Fractions " becomes "Fractions -1-" and "Fractions
					// -2-". A continued entry keeps its text and the new entry gets the next
					// number: base "Fractions" with number 2 gives "Fractions -3-".
					string nae = jindo_list_n[dell_index];
					string con_chasi = SubjectNameHelper.get_continue_nae_chasi(nae);
					if (con_chasi == "0")
					{
						string nae_trim = nae.Trim();
						nae1 = nae_trim + " -1-";
						nae2 = nae_trim + " -2-";
					}
					else
					{
						string[] con_parts = con_chasi.Split('ロ');
						// int.Parse throws on a non-numeric number part, and the outer catch turns
						// that into false.
						int next_chasi = int.Parse(con_parts[1]) + 1;
						nae1 = nae;
						nae2 = con_parts[0] + " -" + next_chasi + "-";
					}
					// Both halves copy the unit and fields 1, 2, 3, 5 and 6. Only the first half
					// gets a remark, from get_bigo_double, so bigo2 stays empty.
					dan1 = (dan2 = jindo_list_a[dell_index].Split('レ')[0]);
					part1_1 = (part2_1 = attr[1]);
					part1_2 = (part2_2 = attr[2]);
					part1_3 = (part2_3 = attr[3]);
					bigo1 = get_bigo_double(attr[4]);
					part1_5 = (part2_5 = attr[5]);
					part1_6 = (part2_6 = attr[6]);
				}
				// Rebuilds the seven-field 'レ' records in the same order in which they were split.
				string attr_joined1 = dan1 + "レ" + part1_1 + "レ" + part1_2 + "レ" + part1_3 + "レ" + bigo1 + "レ" + part1_5 + "レ" + part1_6;
				string attr_joined2 = dan2 + "レ" + part2_1 + "レ" + part2_2 + "レ" + part2_3 + "レ" + bigo2 + "レ" + part2_5 + "レ" + part2_6;
				// The entry's values before the change are kept for save_sj_double, which receives
				// them along with the updated lists.
				string old_nae = jindo_list_n[dell_index];
				string old_attr = jindo_list_a[dell_index];
				string old_young = jindo_list_y[dell_index];
				try
				{
					// Either way the lists grow by one. insert_only adds nae1 after dell_index;
					// otherwise dell_index is overwritten with the first half and the second half
					// is inserted after it, so [A, B] with dell_index 0 becomes [A -1-, A -2-, B].
					if (insert_only)
					{
						jindo_list_n.Insert(dell_index + 1, nae1);
						jindo_list_a.Insert(dell_index + 1, attr_joined1);
						jindo_list_y.Insert(dell_index + 1, young1);
					}
					else
					{
						jindo_list_n[dell_index] = nae1;
						jindo_list_a[dell_index] = attr_joined1;
						jindo_list_y[dell_index] = young1;
						jindo_list_n.Insert(dell_index + 1, nae2);
						jindo_list_a.Insert(dell_index + 1, attr_joined2);
						jindo_list_y.Insert(dell_index + 1, young2);
					}
				}
				catch
				{
					return false;
				}
				// A pair descriptor without 'ム' deletes the matching row from the subject's "cc"
				// table, matching all six unit, content and area columns. A single descriptor
				// without 'ム' writes nothing.
				if (delete_pair)
				{
					if (des_dan_nae_young.Contains("ロ"))
					{
						// A given connection is used as it is and left open. Otherwise a
						// connection is opened on sj1.mdb, or on sj2.mdb when ahakgi is "2", and
						// closed after the delete.
						if (Conn_sj != null)
						{
							string table_name = subjj + "cc";
							OleDbCommand delete_cmd = new OleDbCommand("delete from " + table_name + " where dan1 = ? and nae1 = ? and youngyuk1 = ? and dan2 = ? and nae2 = ? and youngyuk2 = ?", Conn_sj);
							delete_cmd.Parameters.AddWithValue("@dan1", dan1);
							delete_cmd.Parameters.AddWithValue("@nae1", nae1);
							delete_cmd.Parameters.AddWithValue("@youngyuk1", young1);
							delete_cmd.Parameters.AddWithValue("@dan2", dan2);
							delete_cmd.Parameters.AddWithValue("@nae2", nae2);
							delete_cmd.Parameters.AddWithValue("@youngyuk2", young2);
							delete_cmd.ExecuteNonQuery();
						}
						else
						{
							string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
							if (ahakgi == "2")
							{
								connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
							}
							Conn_sj = new OleDbConnection(connectionString);
							Conn_sj.Open();
							string table_name2 = subjj + "cc";
							OleDbCommand delete_cmd2 = new OleDbCommand("delete from " + table_name2 + " where dan1 = ? and nae1 = ? and youngyuk1 = ? and dan2 = ? and nae2 = ? and youngyuk2 = ?", Conn_sj);
							delete_cmd2.Parameters.AddWithValue("@dan1", dan1);
							delete_cmd2.Parameters.AddWithValue("@nae1", nae1);
							delete_cmd2.Parameters.AddWithValue("@youngyuk1", young1);
							delete_cmd2.Parameters.AddWithValue("@dan2", dan2);
							delete_cmd2.Parameters.AddWithValue("@nae2", nae2);
							delete_cmd2.Parameters.AddWithValue("@youngyuk2", young2);
							delete_cmd2.ExecuteNonQuery();
							Conn_sj.Close();
						}
					}
				}
				else if (!insert_only)
				{
					if (Conn_sj == null)
					{
						save_sj_double(dell_index, jindo_list_n, jindo_list_a, jindo_list_y, old_nae, old_attr, old_young, subjj, ahakgi, iuu);
					}
					else
					{
						save_sj_double(dell_index, jindo_list_n, jindo_list_a, jindo_list_y, old_nae, old_attr, old_young, subjj, ahakgi, iuu, Conn_sj);
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Scans entries below the limit and returns two lists. Index 0 holds one index per base
		/// text, chosen from continued entries whose number part is not "1"; index 1 holds the
		/// index of every continued entry, in ascending order.
		/// </summary>
		public List<int>[] select_con_max_jindo(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, string one_youngyuk)
		{
			List<int> max_indexes = new List<int>();
			List<int> con_indexes = new List<int>();
			int limit = maxjindoindex;
			// A maxjindoindex of -1 means the whole list is scanned.
			if (maxjindoindex == -1)
			{
				limit = jindo_list_n.Count;
			}
			List<string> keyed = new List<string>();
			for (int i = 0; i < limit; i++)
			{
				string con_chasi = SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[i]);
				if (con_chasi != "0")
				{
					con_indexes.Add(i);
					string[] con_parts = con_chasi.Split('ロ');
					if (con_parts[1] != "1")
					{
						// The key starts with conv_three(i), so the sort orders keys by that
						// prefix rather than by base text.
						string key = conv_three(i) + "コ" + con_parts[0];
						keyed.Add(key);
					}
				}
			}
			// After an ascending sort and reversal, the first key seen for each base text wins, so
			// each base contributes only the index whose key sorts highest. The prefix must parse
			// as an integer.
			keyed.Sort();
			keyed.Reverse();
			List<string> seen = new List<string>();
			for (int j = 0; j < keyed.Count; j++)
			{
				string[] key_parts = keyed[j].Split('コ');
				if (!seen.Contains(key_parts[1]))
				{
					max_indexes.Add(int.Parse(key_parts[0]));
					seen.Add(key_parts[1]);
				}
			}
			return new List<int>[2]
			{
				max_indexes,
				con_indexes
			};
		}

		/// <summary>
		/// Backs up the files, doubles the row of the first selected cell through
		/// twomake_selected_jindo and, on "1", reselects cells, records undo data and sets
		/// do_setchasi.
		/// </summary>
		private void 차시늘리기ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists("bin"))
			{
				Directory.CreateDirectory("bin");
			}
			// Every file in backup_file_arr is copied into bin, overwriting older copies, before
			// the edit runs.
			foreach (string backup_file in backup_file_arr)
			{
				File.Copy(backup_file, "bin\\" + backup_file, overwrite: true);
			}
			// hakgi is "2" only when radioButton_hak2 is checked, and "1" otherwise.
			string hakgi = "1";
			if (radioButton_hak2.Checked)
			{
				hakgi = "2";
			}
			int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
			if (twomake_selected_jindo(selected_subj, rowIndex, true, hakgi) == "1")
			{
				re_select_cells(true);
				backup_db_undoredo2();
				do_setchasi = true;
			}
		}

		/// <summary>
		/// Merges the two lowest distinct selected rows for which is_hjg returns an empty string.
		/// Further selected rows are ignored, and fewer than two eligible rows do nothing, not even
		/// the backup.
		/// </summary>
		private void 선택한차시합치기감축ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (dataGridView1.SelectedCells.Count == 0)
			{
				return;
			}
			List<int> rows = new List<int>();
			DataGridViewSelectedCellCollection selectedCells = dataGridView1.SelectedCells;
			for (int i = 0; i < selectedCells.Count; i++)
			{
				int rowIndex = selectedCells[i].RowIndex;
				// A row is counted once even when several of its cells are selected.
				if (!rows.Contains(rowIndex) && is_hjg(rowIndex) == "")
				{
					rows.Add(rowIndex);
				}
			}
			rows.Sort();
			if (rows.Count >= 2)
			{
				bool show_messagebox = true;
				// 200 is passed as max_char, the same limit the previous-row and next-row handlers
				// use.
				int max_char = 200;
				if (!Directory.Exists("bin"))
				{
					Directory.CreateDirectory("bin");
				}
				foreach (string backup_file in backup_file_arr)
				{
					File.Copy(backup_file, "bin\\" + backup_file, overwrite: true);
				}
				// get_hakgi supplies the hakgi here, where the other handlers read the radio
				// button directly; this handler does not set do_setchasi.
				if (hapchigi_selected_jindo(selected_subj, rows[0], rows[1], show_messagebox, max_char, get_hakgi()) == "1")
				{
					re_select_cells(true);
					backup_db_undoredo2();
				}
			}
		}

		/// <summary>
		/// Merges the selected row with the earlier row that fix_index_except_fixchasi_up returns
		/// for rowIndex - 1. A result of -1 shows a popup and returns before any backup is made.
		/// </summary>
		private void 이전차시와합치기ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string hakgi = "1";
			if (radioButton_hak2.Checked)
			{
				hakgi = "2";
			}
			int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
			int prev_index = fix_index_except_fixchasi_up(rowIndex - 1);
			int cur_index = rowIndex;
			if (prev_index == -1)
			{
				show_popup_message("합칠 수 있는 이전 차시가 존재하지 않습니다.", kjuclass.Form1.image_selection.嫌い);
				return;
			}
			if (!Directory.Exists("bin"))
			{
				Directory.CreateDirectory("bin");
			}
			foreach (string backup_file in backup_file_arr)
			{
				File.Copy(backup_file, "bin\\" + backup_file, overwrite: true);
			}
			// The earlier row is passed first, so the pair is ordered from top to bottom.
			if (hapchigi_selected_jindo(selected_subj, prev_index, cur_index, true, 200, hakgi) == "1")
			{
				do_setchasi = true;
				re_select_cells(true);
				backup_db_undoredo2();
			}
		}

		/// <summary>
		/// Mirrors the previous handler: the row that fix_index_except_fixchasi_down returns for
		/// rowIndex + 1 becomes the second of the pair.
		/// </summary>
		private void 다음차시와합치기ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string hakgi = "1";
			if (radioButton_hak2.Checked)
			{
				hakgi = "2";
			}
			int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
			int next_index = fix_index_except_fixchasi_down(rowIndex + 1);
			if (next_index != -1)
			{
				if (!Directory.Exists("bin"))
				{
					Directory.CreateDirectory("bin");
				}
				foreach (string backup_file in backup_file_arr)
				{
					File.Copy(backup_file, "bin\\" + backup_file, overwrite: true);
				}
				if (hapchigi_selected_jindo(selected_subj, rowIndex, next_index, true, 200, hakgi) == "1")
				{
					do_setchasi = true;
					re_select_cells(true);
					backup_db_undoredo2();
				}
			}
			else
			{
				show_popup_message("합칠 수 있는 다음 차시가 존재하지 않습니다.", kjuclass.Form1.image_selection.嫌い);
			}
		}

		/// <summary>
		/// Returns a grid row index tied to the run of continued entries that holds the selected
		/// row, or 0 when nothing is selected.
		/// </summary>
		private int conv_conmaxchais(bool ismakedouble, bool prehap)
		{
			if (dataGridView1.SelectedCells.Count == 0)
			{
				return 0;
			}
			// The offset steps back from the first row after the run: -1 lands on the run's last
			// row when doubling, and -2 lands on the row before it when merging.
			int offset = -2;
			if (ismakedouble)
			{
				offset = -1;
			}
			int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
			int rowCount = dataGridView1.RowCount;
			string nae = dataGridView1["Column2", rowIndex].FormattedValue.ToString();
			string con_chasi = SubjectNameHelper.get_continue_nae_chasi(nae);
			// A plain entry needs no run search: prehap gives the row above, otherwise the row
			// itself, and the offset is not used.
			if (con_chasi == "0")
			{
				if (prehap)
				{
					return rowIndex - 1;
				}
				return rowIndex;
			}
			string[] con_parts = con_chasi.Split('ロ');
			string con_nae = con_parts[0];
			int chasi = int.Parse(con_parts[1]);
			int found = -1;
			int row;
			// Walks down while each row reads base + " -n-", with n rising by one from the
			// selected row's number. Example: row 5 is "X -2-", row 6 is "X -3-" and row 7
			// differs, so the mismatch at 7 gives 6 when doubling and 5 when merging.
			for (row = rowIndex; row < rowCount; row++)
			{
				string expected = con_nae + " -" + chasi + "-";
				if (dataGridView1["Column2", row].FormattedValue.ToString() != expected)
				{
					found = row + offset;
					break;
				}
				chasi++;
			}
			// A negative result, which can occur only near the top of the grid, falls back to the
			// selected row.
			if (found != -1)
			{
				if (found >= 0)
				{
					return found;
				}
				return rowIndex;
			}
			// When the run reaches the last grid row, rowCount plus the offset is used instead,
			// again falling back to rowIndex if it is negative.
			int last = rowCount + offset;
			if (last >= 0)
			{
				return last;
			}
			return rowIndex;
		}

		/// <summary>
		/// Fills the remaining parameters with null, null, -1, two empty strings and false.
		/// </summary>
		public string hapchigi_selected_jindo(string subjj, int index1, int index2, bool showmessage, int max_char, string ahakgi)
		{
			return hapchigi_selected_jindo(subjj, index1, index2, showmessage, max_char, ahakgi, null, null, -1, "", "", false);
		}
	}
}
