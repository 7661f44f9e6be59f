// The year plan's hours (set_yeartimes): fits the subjects' periods in year_table to the school's planned hours (gsisup).
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.set_yeartimes
{
    /// <summary>
    /// Shown code has no controls; only the year-table fitting below does work.
    /// </summary>
    public class Form1 : Form
    {
        public Form1(int anyok, Point p, Size s, bool b) { }

        /// <summary>
        /// For semester hakgi (0: both), school periods of subjects above their planned hours go, from the semester's
        /// end, to the subjects below it; 바, 슬, 즐 count as one 통 with their hours added.
        /// </summary>
        public void set_yeartable_sisu_new(string ayear, bool b1, bool b2, int hakgi)
        {
            // Takes the first character of each comma-separated entry under orid.ini [subjlong]
            // for the year. Position i must match position i in each semester's planned-hours
            // list.
            List<string> subj = IniControl.getIni(".\\orid.ini", "subjlong", ayear).Split(',').Where(s => s != "" && s != "error").Select(s => s.Substring(0, 1)).ToList();
            List<int>[] plan = new g_siilsu_get.Form1(1).get_school_psisu_hakgi(ayear);
            using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb"))
            {
                c.Open();
                // st2 is the ano where the second semester begins: semester 1 takes rows below it,
                // semester 2 the rows from it on.
                int st2 = int.Parse(new OleDbCommand("Select st2 From time_table Where u1 = '2'", c).ExecuteScalar().ToString());
                foreach (int h in hakgi == 0 ? new[] { 1, 2 } : new[] { hakgi })
                {
                    Dictionary<string, int> diff = new Dictionary<string, int>();
                    for (int i = 0; i < subj.Count; i++)
                    {
                        string k = "바슬즐".Contains(subj[i]) ? "통" : subj[i];
                        // Each count starts at minus the plan, with 바, 슬 and 즐 summed into one 통
                        // entry: planned 40, 30 and 30 give 통 = -100.
                        diff[k] = (diff.ContainsKey(k) ? diff[k] : 0) - plan[h - 1][i];
                    }
                    List<string[]> slots = new List<string[]>();
                    // Only rows with ailsu = '1' count, read from the highest ano down, so
                    // reassignments start at the end of the semester.
                    OleDbDataReader r = new OleDbCommand("Select ano, asubj From year_table Where ailsu = '1' and ano " + (h == 1 ? "<" : ">=") + " " + st2 + " order by ano desc", c).ExecuteReader();
                    while (r.Read()) slots.Add(new[] { r[0].ToString(), "바슬즐".Contains(r[1].ToString()) && r[1].ToString() != "" ? "통" : r[1].ToString() });
                    r.Close();
                    // A positive value now means periods above plan and a negative one periods
                    // short. Subjects outside the list are neither counted nor moved.
                    foreach (string[] s in slots) if (diff.ContainsKey(s[1])) diff[s[1]]++;
                    foreach (string[] s in slots)
                    {
                        // The most short subject takes the next slot. Once even the smallest value
                        // is 0 or more, nothing is short and the loop stops.
                        string under = diff.OrderBy(d => d.Value).First().Key;
                        if (diff[under] >= 0) break;
                        // Only a slot whose subject is above plan gives up its period. Example: 국
                        // +2 and 수 -1; the last 국 slot becomes 수, leaving 국 +1 and 수 0, and the
                        // next pass stops.
                        if (!diff.ContainsKey(s[1]) || diff[s[1]] <= 0) continue;
                        OleDbCommand u = new OleDbCommand("update year_table set asubj = ? where ano = ?", c);
                        // A combined subject is written back as 통.
                        u.Parameters.AddWithValue("@asubj", under);
                        u.Parameters.AddWithValue("@ano", int.Parse(s[0]));
                        u.ExecuteNonQuery();
                        diff[s[1]]--;
                        diff[under]++;
                    }
                }
            }
        }
    }
}
