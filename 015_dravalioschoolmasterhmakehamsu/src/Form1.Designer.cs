namespace dravalio.schoolmaster.hmake_hamsu
{
    public sealed partial class Form1
    {

        public delegate void FormSendDataHandler(int arg);

        public enum bigo_joung
        {
            b_bigo, b_mmdd, b_chasi, b_sigi, b_page
        }

        public delegate void event_bookthred();

        public enum paper_size
        {
            A3, A4, A5, A6, B4, B5
        }
    }
}
