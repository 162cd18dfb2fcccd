/*
 * Collects the filters for one of four reports, builds a parameterized query on the matching table
 * and opens the report viewer with the rows found. The caller sets id_declarante, nome_declarante
 * and relatorio before showing the form. Load uses relatorio to show the Ano/Mês range only for
 * MOVIMENTO and CAMBIO. The search button sets id_declarado, which narrows the query to one
 * declarado when it is not null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using efinanceira.classe;

namespace efinanceira.view
{
    /// <summary>
    /// Filters of the Declarados, Proprietários, Conta and Câmbio reports (menu Relatórios): one declarado
    /// or all, and for MOVIMENTO and CAMBIO an Ano/Mês range; opens view_visualizador_relatorio with the
    /// declarante's rows.
    /// </summary>
    public partial class view_parametros_rel : Form
    {
        /// <summary>
        /// Set by the caller before the form is shown; a relatorio other than the four handled
        /// cases makes Gerar return without querying.
        /// </summary>
        public string id_declarante = "";
        public string nome_declarante = "";
        public string relatorio = "";

        /// <summary>
        /// Stays null until a search returns an id; null means every declarado of the declarante.
        /// </summary>
        private string id_declarado = null;
        private Conexao conn = new Conexao();

        public view_parametros_rel()
        {
            InitializeComponent();
        }

        private void view_parametros_rel_Load(object sender, EventArgs e)
        {
            bool periodo = relatorio.Equals("MOVIMENTO") || relatorio.Equals("CAMBIO");
            lblDe.Visible = txtDe.Visible = lblAte.Visible = txtAte.Visible = periodo;
            this.Text = "Parâmetros do Relatório - " + relatorio;
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            view_pesquisa_declarado pesquisa = new view_pesquisa_declarado();
            pesquisa.id_declarante = this.id_declarante;
            pesquisa.ShowDialog();

            // A cancelled search leaves pesquisa.id null, which clears both the filter and the
            // shown name.
            this.id_declarado = pesquisa.id;
            this.txtDeclarado.Text = (pesquisa.id == null ? "" : pesquisa.nome);
        }

        private void btnGerar_Click(object sender, EventArgs e)
        {
            // Removes the mask literals so a full entry such as 2023/07 becomes 202307; a partly
            // filled field leaves fewer than six digits and is rejected below.
            string de = txtDe.Visible ? txtDe.Text.Replace("/", "").Replace(",", "").Replace(" ", "") : "";
            string ate = txtAte.Visible ? txtAte.Text.Replace("/", "").Replace(",", "").Replace(" ", "") : "";
            if ((!de.Equals("") && de.Length != 6) || (!ate.Equals("") && ate.Length != 6))
            {
                MessageBox.Show("Informe o Ano/Mês completo (AAAA/MM).", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string tabela = "";
            // Default column for the three tables keyed by declarado; DECLARADO overrides it with
            // id, since each row there is itself a declarado.
            string campoDeclarado = "id_declarado";
            string ordem = "";
            switch (relatorio)
            {
                case "DECLARADO":
                    tabela = "declarado"; campoDeclarado = "id"; ordem = "nome";
                    break;
                case "PROPRIETARIO":
                    tabela = "proprietario"; ordem = "nome_declarado, nome";
                    break;
                case "MOVIMENTO":
                    tabela = "movimento"; ordem = "anomes, nome_declarado";
                    break;
                case "CAMBIO":
                    tabela = "cambio"; ordem = "anomes, nome_declarado";
                    break;
                default:
                    return;
            }

            string sql = "Select * from " + tabela + " where id_declarante = @id_declarante";
            if (id_declarado != null)
                sql += " and " + campoDeclarado + " = @id_declarado";
            // Compares anomes as text with its slash removed; six-digit YYYYMM strings sort in
            // date order, so 202301 <= 202307 holds.
            if (!de.Equals(""))
                sql += " and replace(anomes,'/','') >= @de";
            if (!ate.Equals(""))
                sql += " and replace(anomes,'/','') <= @ate";
            sql += " order by " + ordem;

            DataTable x = conn.executeQueryParametros(sql, "@id_declarante", id_declarante, "@id_declarado", id_declarado, "@de", de, "@ate", ate);

            if (x.Rows.Count > 0)
            {
                view_visualizador_relatorio rel = new view_visualizador_relatorio();
                rel.tipo_rel = relatorio;
                rel.dados = x;
                rel.nome_declarante = nome_declarante;
                rel.ShowDialog();
            }
            else
            {
                MessageBox.Show("Não a dados a serem gerados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
