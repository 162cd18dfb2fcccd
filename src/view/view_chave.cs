/*
 * Shows the application key passed in through chave in a read-only box and copies it to the
 * clipboard on request.
 */
using System;
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class view_chave : Form
    {
        /// <summary>
        /// Must be set before the form loads, since Load copies it into the box once.
        /// </summary>
        public string chave;

        public view_chave()
        {
            InitializeComponent();
        }

        private void view_chave_Load(object sender, EventArgs e)
        {
            txtChave.Text = chave;
        }

        private void btnCopiar_Click(object sender, EventArgs e)
        {
            txtChave.SelectAll();
            txtChave.Copy();
            MessageBox.Show("Chave da aplicação copiada.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
