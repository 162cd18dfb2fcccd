/*
 * Ajusta GeradoXML: sets geradoXML back to 'NAO' on the declarante's movimento, câmbio and
 * previdência rows of one Ano/Mês (optionally of one declarado), so that Gerar XMLs writes their
 * events again.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using MySql.Data.MySqlClient;

namespace efinanceira.view
{
    public partial class ajustaGeradoXML : Form
    {
        public string idUser = "";
        public string id_declarante = "";
        private Conexao conn;

        public ajustaGeradoXML()
        {
            InitializeComponent();
            conn = new Conexao();
        }

        public bool VerificaPermissao(string idUser, string tag)
        {
            if (idUser.Equals("-1"))
            {
                return true;
            }
            else
            {
                string command = "Select " + tag + " from permissao where id_usuario = @id_usuario";
                string ret = conn.executeQueryComStringRetornoParametros(command, 1, "@id_usuario", idUser ?? "").Replace("|", "");

                if (ret.Equals("") || ret.Equals("N"))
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

        private void ajustaGeradoXML_Load(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node16"))
            {
                this.Close();
            }
        }

        private void btnDeclarado_Click(object sender, EventArgs e)
        {
            view_pesquisa_declarado p = new view_pesquisa_declarado();
            p.id_declarante = id_declarante;
            p.idUser = idUser;
            p.ShowDialog();
            txtDeclarado.Text = p.nome;
            txtIDDecla.Text = p.id;
        }

        private void btnAjustar_Click(object sender, EventArgs e)
        {
            if (txtAno.Text.Replace("/", "").Replace(" ", "").Equals(""))
            {
                MessageBox.Show("Por favor informe o Ano/Mês.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string filtro = "id_declarante = @id_declarante and anomes = @anomes and geradoXML = 'SIM'";
            if (!txtIDDecla.Text.Equals(""))
            {
                filtro += " and id_declarado = @id_declarado";
            }
            int total = 0;
            foreach (string tabela in new string[] { "movimento", "cambio", "previdencia" })
            {
                int n = conn.executeCommandParametros($"Update {tabela} set geradoXML = 'NAO' where {filtro}", "@id_declarante", id_declarante ?? "", "@anomes", txtAno.Text, "@id_declarado", txtIDDecla.Text);
                if (n > 0)
                {
                    total += n;
                }
            }
            MessageBox.Show($"Processo finalizado.{Environment.NewLine}Registros ajustados : {total}", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
