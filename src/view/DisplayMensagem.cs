using System;
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class DisplayMensagem : Form
    {
        public string mensagem;

        public DisplayMensagem()
        {
            InitializeComponent();
        }

        private void DisplayMensagem_Load(object sender, EventArgs e)
        {
            txtMensagem.Text = mensagem;
            txtMensagem.SelectionStart = 0;
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
