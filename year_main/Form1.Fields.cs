// The fields of the form's controls, which the layout (InitializeComponent and its Part2 to Part10) creates.
using System.ComponentModel;
using System.Windows.Forms;

namespace year_main
{
    using year_table = global::year_table.year_table;

    public sealed partial class Form1
    {
        /// <summary>
        /// The form's component container; components created with it are disposed along with it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The 480 grid cells are declared sixteen to a line over thirty lines, which is 60 slots a
        /// week for eight weeks. The constructor sorts them by the number after "year_table" into
        /// yearTables, so year_tableN is yearTables[N - 1] and shows slot (whatbutton - 1) * 480 +
        /// N. A cell renamed outside this pattern makes that parse fail.
        /// </summary>
        private year_table year_table1, year_table2, year_table3, year_table4, year_table5, year_table6, year_table7, year_table8, year_table9, year_table10, year_table11, year_table12, year_table13, year_table14, year_table15, year_table16;
        private year_table year_table17, year_table18, year_table19, year_table20, year_table21, year_table22, year_table23, year_table24, year_table25, year_table26, year_table27, year_table28, year_table29, year_table30, year_table31, year_table32;
        private year_table year_table33, year_table34, year_table35, year_table36, year_table37, year_table38, year_table39, year_table40, year_table41, year_table42, year_table43, year_table44, year_table45, year_table46, year_table47, year_table48;
        private year_table year_table49, year_table50, year_table51, year_table52, year_table53, year_table54, year_table55, year_table56, year_table57, year_table58, year_table59, year_table60, year_table61, year_table62, year_table63, year_table64;
        /// <summary>
        /// Each run of ten names is one day column: year_table1 to year_table10 are periods 1 to 10
        /// of the first day.
        /// </summary>
        private year_table year_table65, year_table66, year_table67, year_table68, year_table69, year_table70, year_table71, year_table72, year_table73, year_table74, year_table75, year_table76, year_table77, year_table78, year_table79, year_table80;
        private year_table year_table81, year_table82, year_table83, year_table84, year_table85, year_table86, year_table87, year_table88, year_table89, year_table90, year_table91, year_table92, year_table93, year_table94, year_table95, year_table96;
        private year_table year_table97, year_table98, year_table99, year_table100, year_table101, year_table102, year_table103, year_table104, year_table105, year_table106, year_table107, year_table108, year_table109, year_table110, year_table111, year_table112;
        private year_table year_table113, year_table114, year_table115, year_table116, year_table117, year_table118, year_table119, year_table120, year_table121, year_table122, year_table123, year_table124, year_table125, year_table126, year_table127, year_table128;
        private year_table year_table129, year_table130, year_table131, year_table132, year_table133, year_table134, year_table135, year_table136, year_table137, year_table138, year_table139, year_table140, year_table141, year_table142, year_table143, year_table144;
        private year_table year_table145, year_table146, year_table147, year_table148, year_table149, year_table150, year_table151, year_table152, year_table153, year_table154, year_table155, year_table156, year_table157, year_table158, year_table159, year_table160;
        private year_table year_table161, year_table162, year_table163, year_table164, year_table165, year_table166, year_table167, year_table168, year_table169, year_table170, year_table171, year_table172, year_table173, year_table174, year_table175, year_table176;
        private year_table year_table177, year_table178, year_table179, year_table180, year_table181, year_table182, year_table183, year_table184, year_table185, year_table186, year_table187, year_table188, year_table189, year_table190, year_table191, year_table192;
        private year_table year_table193, year_table194, year_table195, year_table196, year_table197, year_table198, year_table199, year_table200, year_table201, year_table202, year_table203, year_table204, year_table205, year_table206, year_table207, year_table208;
        private year_table year_table209, year_table210, year_table211, year_table212, year_table213, year_table214, year_table215, year_table216, year_table217, year_table218, year_table219, year_table220, year_table221, year_table222, year_table223, year_table224;
        private year_table year_table225, year_table226, year_table227, year_table228, year_table229, year_table230, year_table231, year_table232, year_table233, year_table234, year_table235, year_table236, year_table237, year_table238, year_table239, year_table240;
        /// <summary>
        /// year_table241 opens the second band of 24 day columns. panel1_Paint lines that band's
        /// period numbers up with year_table241 to year_table250, as it does with year_table1 to
        /// year_table10 for the first band.
        /// </summary>
        private year_table year_table241, year_table242, year_table243, year_table244, year_table245, year_table246, year_table247, year_table248, year_table249, year_table250, year_table251, year_table252, year_table253, year_table254, year_table255, year_table256;
        private year_table year_table257, year_table258, year_table259, year_table260, year_table261, year_table262, year_table263, year_table264, year_table265, year_table266, year_table267, year_table268, year_table269, year_table270, year_table271, year_table272;
        private year_table year_table273, year_table274, year_table275, year_table276, year_table277, year_table278, year_table279, year_table280, year_table281, year_table282, year_table283, year_table284, year_table285, year_table286, year_table287, year_table288;
        private year_table year_table289, year_table290, year_table291, year_table292, year_table293, year_table294, year_table295, year_table296, year_table297, year_table298, year_table299, year_table300, year_table301, year_table302, year_table303, year_table304;
        private year_table year_table305, year_table306, year_table307, year_table308, year_table309, year_table310, year_table311, year_table312, year_table313, year_table314, year_table315, year_table316, year_table317, year_table318, year_table319, year_table320;
        private year_table year_table321, year_table322, year_table323, year_table324, year_table325, year_table326, year_table327, year_table328, year_table329, year_table330, year_table331, year_table332, year_table333, year_table334, year_table335, year_table336;
        private year_table year_table337, year_table338, year_table339, year_table340, year_table341, year_table342, year_table343, year_table344, year_table345, year_table346, year_table347, year_table348, year_table349, year_table350, year_table351, year_table352;
        private year_table year_table353, year_table354, year_table355, year_table356, year_table357, year_table358, year_table359, year_table360, year_table361, year_table362, year_table363, year_table364, year_table365, year_table366, year_table367, year_table368;
        private year_table year_table369, year_table370, year_table371, year_table372, year_table373, year_table374, year_table375, year_table376, year_table377, year_table378, year_table379, year_table380, year_table381, year_table382, year_table383, year_table384;
        private year_table year_table385, year_table386, year_table387, year_table388, year_table389, year_table390, year_table391, year_table392, year_table393, year_table394, year_table395, year_table396, year_table397, year_table398, year_table399, year_table400;
        private year_table year_table401, year_table402, year_table403, year_table404, year_table405, year_table406, year_table407, year_table408, year_table409, year_table410, year_table411, year_table412, year_table413, year_table414, year_table415, year_table416;
        private year_table year_table417, year_table418, year_table419, year_table420, year_table421, year_table422, year_table423, year_table424, year_table425, year_table426, year_table427, year_table428, year_table429, year_table430, year_table431, year_table432;
        private year_table year_table433, year_table434, year_table435, year_table436, year_table437, year_table438, year_table439, year_table440, year_table441, year_table442, year_table443, year_table444, year_table445, year_table446, year_table447, year_table448;
        private year_table year_table449, year_table450, year_table451, year_table452, year_table453, year_table454, year_table455, year_table456, year_table457, year_table458, year_table459, year_table460, year_table461, year_table462, year_table463, year_table464;
        /// <summary>
        /// year_table480 is the last cell, period 10 of day column 48.
        /// </summary>
        private year_table year_table465, year_table466, year_table467, year_table468, year_table469, year_table470, year_table471, year_table472, year_table473, year_table474, year_table475, year_table476, year_table477, year_table478, year_table479, year_table480;
        /// <summary>
        /// panel1 must contain every cell, because the constructor collects the cells from its
        /// Controls, and it paints the date, day and period labels. panel2 draws a frame one pixel
        /// outside panel1's bounds.
        /// </summary>
        private Panel panel1, panel2, panel_back;
        /// <summary>
        /// button1 to button7 choose the eight-week ranges and show their dates. button8 opens the
        /// vertical view, button9 applies shortened days, button10 prints, and button12 marks the
        /// current state saved and is enabled only while changes are pending. button_addhangsa,
        /// button_viewban, button_auto and button_cloud add an event, show the same-grade view,
        /// match the school's target hours and open the cloud menu.
        /// </summary>
        private Button button1, button2, button3, button4, button5, button6, button7, button8, button9, button10, button12, button_addhangsa, button_memo, button_viewban, button_auto, button_cloud, button_null;
        /// <summary>
        /// Its app event, carrying a from and a to date, is handled by userControl11_app. After
        /// each event edit, apply_myhangsa_to_hangsasubj is called on it before the undo copy is
        /// taken.
        /// </summary>
        private dravalio.schoolmaster.applytime_com.UserControl1 userControl11;
        /// <summary>
        /// Reloaded with loadsisu and load_gijun after every change, undo and redo. A single
        /// subject change also sets its Chasub to "old.new".
        /// </summary>
        private sisucom.sisu sisu1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1, toolStripStatusLabel2, toolStripStatusLabel3, toolStripStatusLabel4, toolStripStatusLabel5, toolStripStatusLabel6, toolStripStatusLabel7, toolStripStatusLabel8, toolStripStatusLabel9;
        /// <summary>
        /// label_st2 shows the date of the second semester's first slot.
        /// </summary>
        private Label label1, label_st2;
        /// <summary>
        /// listView1 lists closures (date, name). listView2 lists events (date, name, 1-based
        /// periods, subject), with sno in each item's Tag. listView3 lists shortened days (number,
        /// date, grades, periods). Clicking an entry opens its range and selects its cells.
        /// </summary>
        private ListView listView1, listView2, listView3;
        /// <summary>
        /// Ten headers, matching the two, four and four values the three lists are filled with.
        /// </summary>
        private ColumnHeader columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5, columnHeader6, columnHeader7, columnHeader8, columnHeader9, columnHeader10;
        /// <summary>
        /// Shown only for grades 1 and 2. Its state is kept in smm.ini and decides whether the
        /// three subjects are shown split or combined.
        /// </summary>
        private CheckBox checkBox_tongbun;
        /// <summary>
        /// The undo and redo arrows. Their images change with hover, press and availability, and
        /// MouseUp carries out the action.
        /// </summary>
        private PictureBox pictureBox_redo, pictureBox_undo;
        /// <summary>
        /// contextMenuStrip1 opens under or at the cloud button. contextMenuStrip2 opens on a right
        /// click in listView2 while an event is selected.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1, contextMenuStrip2;
        /// <summary>
        /// Going by their handlers, the first two upload this class's year table and take in the
        /// specialists' changes. The last three edit, delete and go to the event selected in
        /// listView2.
        /// </summary>
        private ToolStripMenuItem 시간표올리기ToolStripMenuItem, 시간표내려받기ToolStripMenuItem, 행사수정ToolStripMenuItem, 행사삭제ToolStripMenuItem, 행사시간바로가기ToolStripMenuItem;
        /// <summary>
        /// Gives the two arrows the tips set in set_undo_redo_button.
        /// </summary>
        private ToolTip toolTip1;
    }
}
