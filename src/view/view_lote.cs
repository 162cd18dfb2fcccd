/*
 * Shows, for one declarant, how many records were bought and sent per period and how many remain.
 * On load, MontaGrid binds the grid to an empty table with five string columns. VerificaLote2 then
 * queries a remote licence web service by the declarant's number, parses the text reply by
 * position, and adds one row per period. When the request or parsing fails, it opens a key dialog
 * holding the encrypted number and name instead. cnjp_declarante and nome_declarante must be set
 * before the form loads.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Net;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Text.RegularExpressions;

using efinanceira.classe;

namespace efinanceira.view
{
    public partial class view_lote : Form
    {
        /// <summary>
        /// Set by the caller before the form is shown; commas in the number become dots before it
        /// is sent.
        /// </summary>
        public string cnjp_declarante;
        public string nome_declarante;
        DataTable dtlote = new DataTable();

        public view_lote()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The table is bound first and its columns are added afterwards, so the grid generates one
        /// column per added column, in this order. The header setup in VerificaLote2 addresses them
        /// by index 0 to 4.
        /// </summary>
        private void MontaGrid()
        {
            gridViewlotes.DataSource = dtlote;
            gridViewlotes.Columns.Clear();

            dtlote.Columns.Add("periodo", System.Type.GetType("System.String"));
            dtlote.Columns.Add("lote", System.Type.GetType("System.String"));
            dtlote.Columns.Add("qtd_adquirido", System.Type.GetType("System.String"));
            dtlote.Columns.Add("qtd_transmitida", System.Type.GetType("System.String"));
            dtlote.Columns.Add("qtd_diponivel", System.Type.GetType("System.String"));

            gridViewlotes.Refresh();
        }

        private void VerificaLote()
        {
            string connection = "Server=www.licencas.example;Database=swpdcom_efinanceira;Uid=<db-user>;Pwd=<db-password>";

            Conexao con = new Conexao();

            string cnpj = cnjp_declarante.Replace(",", ".");

            MySqlConnection conn = new MySqlConnection(connection);
            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "Select * from tbl_licenca_lote where cnpj = @cnpj";
            cmd.Parameters.AddWithValue("@cnpj", cnpj);

            while (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            if (conn.State == ConnectionState.Open)
            {
                DataTable dt = new DataTable();
                new MySqlDataAdapter(cmd).Fill(dt);

                if (dt.Rows.Count > 0)
                {
                    lblCnpj.Text = dt.Rows[0][0].ToString();
                    lblEmpresa.Text = dt.Rows[0][1].ToString();

                    for (int x = 0; x < dt.Rows.Count; x++)
                    {
                        DataRow dr = null;
                        dr = dtlote.NewRow();

                        dr["periodo"] = dt.Rows[x][2].ToString();

                        int lote = Convert.ToInt16(dt.Rows[x][3].ToString()) / 100;

                        dr["lote"] = lote.ToString(); 
                        dr["qtd_adquirido"] = dt.Rows[x][3].ToString();
                        dr["qtd_transmitida"] = dt.Rows[x][4].ToString();

                        int qtd = Convert.ToInt16(dt.Rows[x][3].ToString()) - Convert.ToInt16(dt.Rows[x][4].ToString());

                        dr["qtd_diponivel"] = qtd.ToString();

                        dtlote.Rows.Add(dr);
                    }

                    gridViewlotes.Columns[0].HeaderText = "Periodo";
                    gridViewlotes.Columns[0].Width = 70;
                    gridViewlotes.Columns[1].HeaderText = "Qtd. Lotes";
                    gridViewlotes.Columns[1].Width = 80;
                    gridViewlotes.Columns[2].HeaderText = "Qtd. Adquirido";
                    gridViewlotes.Columns[2].Width = 80;
                    gridViewlotes.Columns[3].HeaderText = "Qtd. Transmitida";
                    gridViewlotes.Columns[3].Width = 100;
                    gridViewlotes.Columns[4].HeaderText = "Qtd. Disponivel";
                    gridViewlotes.Columns[4].Width = 100;

                    gridViewlotes.Refresh();
                }
                else
                {
                    MessageBox.Show("Cliente não encontrado no servidor da (CYRERIX).", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                    
                }             

                conn.Close();
            }
            else
            {
                MessageBox.Show("Não foi possivel conectar ao servidor da (CYRERIX).", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
          
        private void view_lote_Load(object sender, EventArgs e)
        {
            MontaGrid();
            VerificaLote2();
        }

        private void VerificaLote2()
        {
            try
            {
                // Applies process-wide, so TLS 1.2 also governs every later request made by the
                // application.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                string cnpj = cnjp_declarante.Replace(",", ".");

                // The number is sent quoted in the query string. All double quotes are then
                // removed from the reply, leaving key:value pairs separated by commas.
                MyWebRequest _req = new MyWebRequest("http://ws.licencas.example/ws_efinanceira/licenca/?cnpj=\"" + cnpj + "\"", "GET");
                string response = _req.GetResponse();
                response = response.Replace("\"", "");

                if (response.Contains("qtd_adquirido"))
                {
                    // Splitting on "cnpj:" gives one chunk per record, and only chunks containing
                    // "nome" are used, which skips the leading fragment. Fields are read by
                    // position: [0] the number, [1] name, [2] period, [3] bought, [4] sent, with
                    // closing braces and brackets stripped.
                    string[] t = Regex.Split(response, "cnpj:");

                    foreach (string _linha in t)
                    {
                        if (_linha.Contains("nome"))
                        {
                            lblCnpj.Text = _linha.Split(',')[0]; ;
                            lblEmpresa.Text = _linha.Split(',')[1].Split(':')[1]; ;

                            DataRow dr = null;
                            dr = dtlote.NewRow();
                            dr["periodo"] = _linha.Split(',')[2].Split(':')[1];

                            // Lots are whole hundreds of bought records by integer division, and
                            // the available count is bought minus sent: 250 bought and 40 sent
                            // give 2 lots and 210 available. Convert.ToInt16 caps these at 32767,
                            // and larger or non-numeric values throw into the catch below.
                            int lote = Convert.ToInt16(_linha.Split(',')[3].Split(':')[1]) / 100;

                            dr["lote"] = lote.ToString();
                            dr["qtd_adquirido"] = _linha.Split(',')[3].Split(':')[1];
                            dr["qtd_transmitida"] = _linha.Split(',')[4].Split(':')[1].Replace("}", "").Replace("]", "");
                            
                            int qtd = Convert.ToInt16(_linha.Split(',')[3].Split(':')[1]) - Convert.ToInt16(_linha.Split(',')[4].Split(':')[1].Replace("}", "").Replace("]", ""));

                            dr["qtd_diponivel"] = qtd.ToString();

                            dtlote.Rows.Add(dr);
                        }
                    }

                    // Relies on the five columns created by MontaGrid being in place.
                    gridViewlotes.Columns[0].HeaderText = "Periodo";
                    gridViewlotes.Columns[0].Width = 70;
                    gridViewlotes.Columns[1].HeaderText = "Qtd. Lotes";
                    gridViewlotes.Columns[1].Width = 80;
                    gridViewlotes.Columns[2].HeaderText = "Qtd. Adquirido";
                    gridViewlotes.Columns[2].Width = 80;
                    gridViewlotes.Columns[3].HeaderText = "Qtd. Transmitida";
                    gridViewlotes.Columns[3].Width = 100;
                    gridViewlotes.Columns[4].HeaderText = "Qtd. Disponivel";
                    gridViewlotes.Columns[4].Width = 100;

                    gridViewlotes.Refresh();
                }
                else
                {
                    MessageBox.Show("Quantidade de Registros/Lotes não encontrada no servidor da CYRERIX.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            catch (Exception)
            {
                // Any failure, network or parsing, ends here instead of in an error message. The
                // number and name are joined by '|', encrypted and shown as a key in the modal
                // view_chave. Rows added before the failure stay in the grid.
                Crypt objCrypt = new Crypt();
                view_chave view = new view_chave();

                string chave = objCrypt.Encrypt(cnjp_declarante + "|" + nome_declarante);

                view.chave = chave;
                view.ShowDialog();
            }
        }
    }
}
