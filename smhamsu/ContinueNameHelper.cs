// ContinueNameHelper: Class1 under the name 001 and 026 use, with the two 001 routines that 001 calls through it.
namespace dravalio.schoolmaster.smhamsu
{
    public class ContinueNameHelper : Class1
    {
        /// <summary>Marks the periods whose subject differs from the regular timetable (001's routine).</summary>
        public void set_ilsu_changedsubj()
        {
            new apply_alldata.Form1("").set_ilsu_changedsubj();
        }

        public void set_ilsu_changedsubj1()
        {
            set_ilsu_changedsubj();
        }
    }
}
