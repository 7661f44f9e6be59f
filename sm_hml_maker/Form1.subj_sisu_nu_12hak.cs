/*
 * Produces the two-semester version of the cumulative hours table. It opens two Jet databases and
 * runs hml_subj_sisu_nu for semesters 1 and 2 on the shared connections. It keeps each semester's
 * rows, head replacements and tail replacements as one list per semester. The highest
 * optional-column code and the class year choose the template, and everything is passed to
 * hml_maker_ssin with fixed layout arguments.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;

// hml 출력 전용 폼

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
//====================================================================================================================================================
public void hml_subj_sisu_nu_12hak(string syear)
{
	List<List<string>> replase_tabletail = new List<List<string>>();
	List<List<string>> dbnae = new List<List<string>>();
	List<List<string>> replase_tablehead = new List<List<string>>();
	
	List<List<string>> replase_tableheadCaption = new List<List<string>>();
	
	List<List<string>> replase_tableheadCols = new List<List<string>>();
	List<List<string>> replase_tableheadValues = new List<List<string>>();

	List<string> replase_tableheadCaption1 = new List<string>();
	List<string> replase_tableheadValue1 = new List<string>();

	List<int> iOne = new List<int>();
	List<int> iTwo = new List<int>();

	bool conv_yn = true;
	string setting_str = IniControl.getIni(".\\printhml.ini", "printform", "value");
	// This is the same fifth-character switch the per-semester builder reads, here passed on to
	// hml_maker_ssin.
	try { if (setting_str[4] == '0') { conv_yn = false; } } catch { }
	
	string possb_code = "";

	// 양식 변환 관련
	System.Data.OleDb.OleDbConnection Conn_y = new System.Data.OleDb.OleDbConnection();
	// Both connections use relative file paths and stay open across both semester calls. They are
	// closed only after the loop.
	Conn_y.ConnectionString =
	  "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "year_table.mdb";
	Conn_y.Open();
	System.Data.OleDb.OleDbConnection Conn_smmd = new System.Data.OleDb.OleDbConnection();
	Conn_smmd.ConnectionString =
	  "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "sm_md.mdb";
	Conn_smmd.Open();

	for (int h = 1; h < 3; h++) // 학기
	{
		List<string> dbnae1, replase_tablehead1_in, replase_tabletail1_in;
		string returns = hml_subj_sisu_nu(syear, h.ToString(), Conn_smmd, Conn_y, out dbnae1, out replase_tablehead1_in, out replase_tabletail1_in);
		// "b" outranks "a": codes "a" then "b" give "b", and "b" then "a" keep "b". An empty code
		// leaves the result unchanged.
		if (returns == "b") { possb_code = "b"; } else if (returns == "a" && possb_code != "b") { possb_code = "a"; }

		dbnae.Add(dbnae1);
		
		replase_tablehead.Add(replase_tablehead1_in);
		replase_tabletail.Add(replase_tabletail1_in);
		
		// iOne gets one 0 per semester here and a third 0 after the loop.
		iOne.Add(0);
	}
	Conn_y.Close();
	Conn_smmd.Close();

	// 파일 이름
	string hml_path = "ssin";
	// The year pairs 1-2, 3-4 and 5-6 choose the template family. Any other year returns without
	// output, after the connections are already closed. For example, syear "4" with code "a" gives
	// "ssin3a".
	if (syear == "1" || syear == "2") { hml_path = "ssin1"; } else if (syear == "3" || syear == "4") { hml_path = "ssin3"; } else if (syear == "5" || syear == "6") { hml_path = "ssin5"; } else { return; }
	hml_path += possb_code;

	// 만드는 파일 이름
	string newfile = "교과및창체시수누계표_" + IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년_" + IniControl.getIni(".\\usd.ini", "login", "aban") + "반";


	// The caption and value lists passed along here are never filled, so they stay empty.
	replase_tableheadCols.Add(replase_tableheadCaption1);
	replase_tableheadValues.Add(replase_tableheadValue1);

	iTwo.Add(3);
	iTwo.Add(6);
	iOne.Add(0);

	int _rowCountInPrint = 0;

	hml_maker_ssin(hml_path, dbnae, null, null, replase_tableheadCaption, replase_tablehead, replase_tabletail, newfile,
		iOne, true, false, true, "010", 0, "11111111", 4, iTwo, "t31", replase_tableheadCols, replase_tableheadValues, null,
		true, null, 0, _rowCountInPrint, null, false, 1, "", "", "", "", "", "", null, null, null, conv_yn);
}
//====================================================================================================================================================

	} // Form1
} // ns
