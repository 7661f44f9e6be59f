using System.Windows.Forms;
using dravalio.schoolmaster;
using dravalio.schoolmaster.kjuclass;

namespace dravalio.schoolmaster.edjindo2_form {

    public partial class edjindo {

    }
}
