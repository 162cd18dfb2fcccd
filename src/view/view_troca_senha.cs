/*
 * Lets a user with an expired or first-access password set a new one. The caller fills operacao,
 * id_usuario and optionally nova_dtvenc before showing the form. btnGravar_Click reads the usuario
 * row, checks the new password, and stores it encrypted while shifting the older ones down the
 * history columns. On success the form closes with DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

using efinanceira.classe;

namespace efinanceira.view
{
    public partial class view_troca_senha : Form
    {
        public string operacao;
        public string id_usuario;
        public string nova_dtvenc;

        private Conexao conn = new Conexao();
        private Crypt crypt = new Crypt();
        private bll.bll_usuario bll = new bll.bll_usuario();

        public view_troca_senha()
        {
            InitializeComponent();
        }

        private void view_troca_senha_Load(object sender, EventArgs e)
        {
            // Only "RENOVA" selects the expired-password message. Any other value, null included,
            // shows the first-access one.
            lblOperacao.Text = operacao == "RENOVA" ? "Sua senha expirou, cadastre uma nova senha." : "Primeiro acesso, cadastre uma nova senha.";
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            string senha = txtSenha.Text.Trim();

            if (!senha.Equals(txtConfirma.Text.Trim()))
            {
                MessageBox.Show("A confirmação não confere com a nova senha.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            DataTable dt = conn.executeQueryParametros("Select nome_usuario, dtini, dtfim, renova, senha, senha_ant1, senha_ant2, senha_ant3 from usuario where id = @id", "@id", id_usuario);
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("Usuário não encontrado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            DataRow row = dt.Rows[0];

            dto.dto_usuario dto = new dto.dto_usuario();
            dto.Nome_usuario = row["nome_usuario"].ToString();
            dto.Senha = senha;
            dto.Dtini = row["dtini"].ToString().Trim();
            dto.Dtfim = row["dtfim"].ToString().Trim();
            dto.Ad = "N";
            // A true result means the data failed validation, so nothing is saved. The stored
            // validity dates are checked along with the new password.
            if (bll.ValidaDados(dto))
            {
                return;
            }

            // The stored values are decrypted before the comparison. Matching any of the four
            // columns, senha_ant3 included, rejects the change.
            foreach (string coluna in new[] { "senha", "senha_ant1", "senha_ant2", "senha_ant3" })
            {
                if (crypt.Decrypt(row[coluna].ToString()).Equals(senha))
                {
                    MessageBox.Show("A nova senha não pode ser igual à senha atual nem às três anteriores.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }

            string dtvenc = nova_dtvenc;
            if (string.IsNullOrEmpty(dtvenc))
            {
                // Convert.ToInt32 throws if the stored renova is blank or not numeric. With renova
                // 30 the expiry is today plus 30 days; 0 gives 99/99/9999.
                int renova = Convert.ToInt32(row["renova"].ToString().Trim());
                dtvenc = renova == 0 ? "99/99/9999" : DateTime.Now.AddDays(renova).ToString("dd/MM/yyyy");
            }

            // The old values go in as stored, still encrypted: senha moves to ant1, ant1 to ant2
            // and ant2 to ant3, and the old ant3 is dropped. troca is reset to 'N'.
            int retorno = conn.executeCommandParametros("Update usuario set senha = @senha, senha_ant1 = @ant1, senha_ant2 = @ant2, senha_ant3 = @ant3, troca = 'N', dtvenc = @dtvenc where id = @id",
                "@senha", crypt.Encrypt(senha), "@ant1", row["senha"], "@ant2", row["senha_ant1"], "@ant3", row["senha_ant2"], "@dtvenc", dtvenc, "@id", id_usuario);

            if (retorno > 0)
            {
                MessageBox.Show("Senha alterada com sucesso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("Erro ao alterar a senha.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult to OK. With ControlBox off, this button is the only
        /// way to leave without saving.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
