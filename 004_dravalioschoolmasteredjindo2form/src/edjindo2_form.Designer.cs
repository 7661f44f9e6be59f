using System.Windows.Forms;
using dravalio.schoolmaster;
using kjuclass;

namespace dravalio.schoolmaster.edjindo2_form {

    public partial class edjindo {

    }
}
