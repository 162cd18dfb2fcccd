/*
 * Gates a group of tool dialogs behind a password typed into this form, then opens each tool as a
 * modal dialog. On a match, btnEntrar_Click enables the tool buttons. Handlers that need context
 * read the declarant and user fields from the open view_principal form and copy them onto the new
 * dialog before showing it.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class senha_adm : Form
    {
        public senha_adm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Uses the first open view_principal. First() throws InvalidOperationException when none
        /// is open, so each handler that calls this needs the main form to be open.
        /// </summary>
        private view_principal Principal()
        {
            return Application.OpenForms.OfType<view_principal>().First();
        }

        private void btnEntrar_Click(object sender, EventArgs e)
        {
            // Surrounding whitespace is trimmed before the comparison, which is a case-sensitive
            // ordinal match.
            if (txtSenha.Text.Trim().Equals("<admin-password>"))
            {
                // Disabling the field and the button after a match keeps the check from running
                // again while the tools stay enabled.
                txtSenha.Enabled = false;
                btnEntrar.Enabled = false;
                btnS3.Enabled = true;
                btnConsultaRest.Enabled = true;
                btnAnaliseRecibos.Enabled = true;
                btnTransmitir.Enabled = true;
                btnUnificaXml.Enabled = true;
            }
            else
            {
                MessageBox.Show("Senha Admin inválida!", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void btnS3_Click(object sender, EventArgs e)
        {
            view_principal principal = Principal();
            view_s3 s3 = new view_s3();
            s3.id_declarante = principal.id_declarante;
            s3.nome_declarante = principal.nome_declarante;
            s3.idUser = principal.id_user;
            s3.nomeUser = principal.nome_user;
            // ShowDialog blocks this handler until the dialog closes.
            s3.ShowDialog();
        }

        private void btnConsultaRest_Click(object sender, EventArgs e)
        {
            view_principal principal = Principal();
            view_consulta_rest consulta = new view_consulta_rest();
            consulta.idUser = principal.id_user;
            consulta.id_declarante = principal.id_declarante;
            consulta.cnpj_declarante = principal.cnpj_declarante;
            consulta.nome_declarante = principal.nome_declarante;
            consulta.ShowDialog();
        }

        private void btnAnaliseRecibos_Click(object sender, EventArgs e)
        {
            view_analise_recibos analise = new view_analise_recibos();
            analise.ShowDialog();
        }

        private void btnTransmitir_Click(object sender, EventArgs e)
        {
            view_principal principal = Principal();
            view_transmitir tr = new view_transmitir();
            tr.idUser = principal.id_user;
            // Only the transmit dialog also gets the version and contra_chave from the main form.
            tr.versao_sistema = principal.versao;
            tr.contra_chave = principal.contra_chave;
            tr.id_declarante = principal.id_declarante;
            tr.cnpj_declarante = principal.cnpj_declarante;
            tr.nome_declarante = principal.nome_declarante;
            tr.ShowDialog();
        }

        private void btnUnificaXml_Click(object sender, EventArgs e)
        {
            view_unificaXml unifica = new view_unificaXml();
            unifica.ShowDialog();
        }
    }
}
