using System;
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class view_sobre : Form
    {
        public view_sobre()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
