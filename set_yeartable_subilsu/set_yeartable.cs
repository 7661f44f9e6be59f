// The day whose class-day counts changed last: set by the calendars for the year-table code to pick up.
namespace dravalio.schoolmaster.set_yeartable_subilsu
{
    public static class set_yeartable
    {
        public static string sub_ilsu { get; set; }
    }
}
