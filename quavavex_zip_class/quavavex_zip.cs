// The archive unpacker (quavavex_zip_class.quavavex_zip): hands on to kju_zip_class.kju_zip.
namespace dravalio.quavavex_zip_class
{
    public class quavavex_zip
    {
        public bool unzip_files(string zipname, string todir, string password)
        {
            return new dravalio.schoolmaster.kju_zip_class.kju_zip().unzip_files(zipname, todir, password);
        }
    }
}
