using System;
using System.Data;
using System.Windows.Forms;
using efinanceira.classe;

namespace efinanceira.view
{
    /// <summary>
    /// Base form of the data-entry screens (view_banco, view_proprietario, view_declarante, ...):
    /// page 1 holds the fields of the derived form, page 2 the list with its filter. The derived form
    /// fills the list (ReloadDados), copies a row into its fields (AtualizaCampos) and saves/deletes;
    /// this form keeps the state of the buttons and the status ("N" new, "A" alter, "" browse).
    /// </summary>
    public partial class view_padrao : Form
    {
        protected string status = "";
        protected Conexao conexao;
        protected funcoes funn;

        public view_padrao()
        {
            InitializeComponent();
            conexao = new Conexao();
            funn = new funcoes();
        }

        public virtual void LimpaCampos()
        {
        }

        public virtual void HabilitaCampos(bool acao)
        {
        }

        public virtual void AtualizaCampos(int indice)
        {
        }

        public virtual void ReloadDados()
        {
        }

        /// <summary>Fills the combos with the UFs of the table uf, in name order.</summary>
        protected void CarregaUF(params ComboBox[] combos)
        {
            DataTable ufs = conexao.executeQuery("Select descricao from uf order by descricao");
            foreach (DataRow row in ufs.Rows)
            {
                foreach (ComboBox cbo in combos)
                {
                    cbo.Items.Add(row[0].ToString());
                }
            }
        }

        /// <summary>Browse mode: Novo on, Alterar/Excluir only when there are rows, and the row shown in the fields.</summary>
        public void ControlaBotoesDados(int indice)
        {
            status = "";
            btnNovo.Enabled = true;
            btnAlterar.Enabled = gridView.RowCount > 0;
            btnExcluir.Enabled = gridView.RowCount > 0;
            btnGravar.Enabled = false;
            btnCancelar.Enabled = false;
            gridView.Enabled = true;

            if (gridView.RowCount > indice)
            {
                AtualizaCampos(indice);
            }
            else
            {
                LimpaCampos();
            }
        }

        private void ModoEdicao()
        {
            btnNovo.Enabled = false;
            btnAlterar.Enabled = false;
            btnExcluir.Enabled = false;
            btnGravar.Enabled = true;
            btnCancelar.Enabled = true;
            gridView.Enabled = false;
            tabControl.SelectedTab = tabPage1;
        }

        public virtual void btnNovo_Click(object sender, EventArgs e)
        {
            LimpaCampos();
            HabilitaCampos(true);
            status = "N";
            ModoEdicao();
        }

        public virtual void btnAlterar_Click(object sender, EventArgs e)
        {
            HabilitaCampos(true);
            status = "A";
            ModoEdicao();
        }

        /// <summary>Called by the derived form after the record was saved.</summary>
        public virtual void btnGravar_Click(object sender, EventArgs e)
        {
            HabilitaCampos(false);
            ControlaBotoesDados(0);
        }

        /// <summary>Called by the derived form after the record was deleted (it has already asked).</summary>
        public virtual void btnExcluir_Click(object sender, EventArgs e)
        {
            LimpaCampos();
            HabilitaCampos(false);
            ControlaBotoesDados(0);
        }

        public virtual void btnCancelar_Click(object sender, EventArgs e)
        {
            HabilitaCampos(false);
            ControlaBotoesDados(gridView.CurrentRow != null ? gridView.CurrentRow.Index : 0);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void gridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && status == "")
            {
                AtualizaCampos(e.RowIndex);
            }
        }

        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && status == "")
            {
                AtualizaCampos(e.RowIndex);
                tabControl.SelectedTab = tabPage1;
            }
        }

        public bool VerificaPermissao(string idUser, string tag)
        {
            if (idUser.Equals("-1"))//user admin liberado tudo
            {
                return true;
            }
            else
            {
                string cmdText = "Select " + tag + " from permissao where id_usuario = @id_usuario";
                string retorno = conexao.executeQueryComStringRetornoParametros(cmdText, 1, "@id_usuario", idUser).Replace("|", "");

                if (retorno.Equals("") || retorno.Equals("N"))
                {
                    MessageBox.Show("Acesso negado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}
