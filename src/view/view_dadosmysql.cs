/*
 * Collects database connection settings, checks them by opening a MySQL or SQL Server connection,
 * and saves them as one semicolon-joined line, passed through crypt.Encrypt, in config.txt beside
 * the executable. When the caller sets atualiza before showing the form, Load splits
 * funn.VerificaArqConfig() on ';' to pre-fill the fields in the same order the save writes them.
 * The caller can read libera after the form closes to learn whether a configuration was saved.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using efinanceira.classe;

namespace efinanceira.view
{
    public partial class view_dadosmysql : Form
    {
        /// <summary>
        /// Set by the caller before the form loads; when true, Load pre-fills the fields from the
        /// existing configuration.
        /// </summary>
        public bool atualiza;
        /// <summary>
        /// Set to true only after config.txt has been written; stays false if the user leaves or
        /// the connection test fails.
        /// </summary>
        public bool libera;

        private Crypt crypt = new Crypt();
        private funcoes funn = new funcoes();

        public view_dadosmysql()
        {
            InitializeComponent();
        }

        private void view_dadosmysql_Load(object sender, EventArgs e)
        {
            if (atualiza)
            {
                string[] dados = funn.VerificaArqConfig().Split(';');
                // Fewer than five fields leaves the designer defaults in place; the sixth field
                // (domain) is optional.
                if (dados.Length >= 5)
                {
                    txtServidor.Text = dados[0];
                    txtSchema.Text = dados[1];
                    txtUsuario.Text = dados[2];
                    txtSenha.Text = dados[3];
                    cboBanco.Text = dados[4];
                    txtDominio.Text = dados.Length > 5 ? dados[5] : "";
                }
            }
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            string servidor = txtServidor.Text.Trim();
            string schema = txtSchema.Text.Trim();
            string usuario = txtUsuario.Text.Trim();
            string senha = txtSenha.Text;
            string banco = cboBanco.Text;
            string dominio = txtDominio.Text.Trim();

            if (servidor.Equals("") || schema.Equals("") || usuario.Equals("") || banco.Equals(""))
            {
                MessageBox.Show("Informe Servidor, Schema, Usuário e Banco de Dados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // ';' is the field separator, so one inside a value would shift every later field when
            // the file is read back.
            if ((servidor + schema + usuario + senha + dominio).Contains(";"))
            {
                MessageBox.Show("Os campos não podem conter o caractere ';'.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (banco.Equals("MYSQL") && !schema.Equals("efinanceira"))
            {
                MessageBox.Show("Para o banco MYSQL o schema deve ser efinanceira.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The test opens and closes a connection right away; no database is named in
                // either connection string, so the schema itself is not tested.
                if (banco.Equals("MYSQL"))
                {
                    MySqlConnectionStringBuilder str = new MySqlConnectionStringBuilder { Server = servidor, UserID = usuario, Password = senha };
                    using (MySqlConnection conexao = new MySqlConnection(str.ConnectionString))
                        conexao.Open();
                }
                if (banco.Equals("SQL SERVER"))
                {
                    SqlConnectionStringBuilder str = new SqlConnectionStringBuilder { DataSource = servidor, UserID = usuario, Password = senha };
                    using (SqlConnection conexao = new SqlConnection(str.ConnectionString))
                        conexao.Open();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Falha ao conectar com o servidor." + Environment.NewLine + Environment.NewLine + ex.Message, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Example: "srv;efinanceira;user;pw;MYSQL" has five fields, and a domain "dom" adds a
            // sixth, which Load reads only when dados.Length > 5.
            string config = servidor + ";" + schema + ";" + usuario + ";" + senha + ";" + banco;
            if (!dominio.Equals(""))
            {
                config += ";" + dominio;
            }

            // Any existing config.txt is overwritten.
            File.WriteAllText(Path.GetDirectoryName(Application.ExecutablePath) + "\\config.txt", crypt.Encrypt(config));

            libera = true;
            MessageBox.Show("Configuração gravada com sucesso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
