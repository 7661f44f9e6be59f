// The weekly plans for printing together (week_allprint.Form1), missing from the first commit: the week list of pop_manyweek, the chosen week ticked.
namespace dravalio.schoolmaster.week_allprint
{
    public class Form1 : hmake_week.pop_manyweek
    {
        public Form1()
        {
            Text = "주간학습 모아 변환";
        }
    }
}
