using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using efinanceira.classe;

namespace efinanceira.view
{
    public partial class view_rastro : Form
    {
        private Conexao conn = new Conexao();

        public view_rastro()
        {
            InitializeComponent();
        }

        private void view_rastro_Load(object sender, EventArgs e)
        {
            dtpInicio.Value = DateTime.Today.AddDays(-30);
            dtpFim.Value = DateTime.Today;
            MontaCombo(cboUsuario, "nome_user");
            MontaCombo(cboModulo, "modulo");
            MontaCombo(cboOperacao, "operacao");
            Pesquisa();
        }

        private void MontaCombo(ComboBox combo, string coluna)
        {
            combo.Items.Add("");
            DataTable dt = conn.executeQuery("Select distinct " + coluna + " from rastro order by " + coluna);
            foreach (DataRow row in dt.Rows)
            {
                combo.Items.Add(row[0].ToString());
            }
        }

        private void Pesquisa()
        {
            string sql = "Select id_user, nome_user, data_hora, modulo, operacao, registro, id_declarante from rastro where data_hora >= @inicio and data_hora < @fim";
            List<object> parametros = new List<object> { "@inicio", dtpInicio.Value.Date, "@fim", dtpFim.Value.Date.AddDays(1) };
            if (!cboUsuario.Text.Equals(""))
            {
                sql += " and nome_user = @usuario";
                parametros.AddRange(new object[] { "@usuario", cboUsuario.Text });
            }
            if (!cboModulo.Text.Equals(""))
            {
                sql += " and modulo = @modulo";
                parametros.AddRange(new object[] { "@modulo", cboModulo.Text });
            }
            if (!cboOperacao.Text.Equals(""))
            {
                sql += " and operacao = @operacao";
                parametros.AddRange(new object[] { "@operacao", cboOperacao.Text });
            }
            sql += " order by data_hora desc";

            txtRegistro.Text = "";
            gridRastro.DataSource = conn.executeQueryParametros(sql, parametros.ToArray());
            gridRastro.Columns["id_user"].HeaderText = "ID Usuário";
            gridRastro.Columns["nome_user"].HeaderText = "Usuário";
            gridRastro.Columns["data_hora"].HeaderText = "Data/Hora";
            gridRastro.Columns["modulo"].HeaderText = "Módulo";
            gridRastro.Columns["operacao"].HeaderText = "Operação";
            gridRastro.Columns["registro"].HeaderText = "Registro";
            gridRastro.Columns["id_declarante"].HeaderText = "ID Declarante";
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            Pesquisa();
        }

        private void gridRastro_SelectionChanged(object sender, EventArgs e)
        {
            if (gridRastro.CurrentRow != null)
            {
                txtRegistro.Text = gridRastro.CurrentRow.Cells["registro"].Value.ToString();
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
