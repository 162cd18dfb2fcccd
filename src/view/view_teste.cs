using System.Windows.Forms;

namespace efinanceira.view
{
    public class view_teste : Form
    {
        public view_teste()
        {
            this.Text = "Teste";
        }
    }
}
