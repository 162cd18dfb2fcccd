/*
 * Shows a borderless, centred wait screen with a stretched loading image.
 */
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class view_wait : Form
    {
        public view_wait()
        {
            InitializeComponent();
        }
    }
}
