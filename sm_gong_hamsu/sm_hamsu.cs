// Shared database patches (sm_gong_hamsu.sm_hamsu), written from their callers.
namespace dravalio.schoolmaster.sm_gong_hamsu
{
    public class sm_hamsu
    {
        /// <summary>Patch of the page column in progress tables made by older versions, run when a module opens; the databases this version makes need none.</summary>
        public void fix_SjPage(bool all)
        {
        }
    }
}
