/*
 * Shows the licence held for the declarant's CNPJ by querying a licence web service when the form
 * is first shown. The reply is treated as a flat text list: braces and brackets are removed and
 * values are picked out by fixed comma and colon positions. If the request fails, a view_chave
 * dialog gets an encrypted key built from CNPJ and name, and this form closes.
 */
using System;
using System.Windows.Forms;

using efinanceira.classe;

namespace efinanceira.view
{
    public partial class view_licenca : Form
    {
        /// <summary>
        /// Both must be set before the form is shown, as the Shown handler reads them.
        /// </summary>
        public string cnpj_declarante;
        public string nome_declarante;

        public view_licenca()
        {
            InitializeComponent();
        }

        private void view_licenca_Shown(object sender, EventArgs e)
        {
            string dados_retorno;
            try
            {
                // Commas in the CNPJ are turned into dots before it is put in the query string.
                MyWebRequest myWebRequest = new MyWebRequest("http://licenca.example/ws_efinanceira/cliente/?cnpj=\"" + cnpj_declarante.Replace(",", ".") + "\"", "GET");
                dados_retorno = myWebRequest.GetResponse().Replace("{", "").Replace("}", "").Replace("[", "").Replace("]", "");
            }
            catch (Exception)
            {
                Crypt crypt = new Crypt();
                view_chave display = new view_chave();
                // The key is the CNPJ and name joined by a pipe, then encrypted.
                display.chave = crypt.Encrypt(cnpj_declarante + "|" + nome_declarante);
                display.ShowDialog();
                this.Close();
                return;
            }

            // A reply without the text "cnpj" is taken as no licence found.
            if (dados_retorno.Contains("cnpj"))
            {
                Cliente cliente = new Cliente();
                // Fields are read by position: the first value is the third colon piece of the
                // first comma piece, the rest the second; a value holding a comma or colon shifts
                // all later pieces.
                cliente.Cnpj = dados_retorno.Split(',')[0].Split(':')[2].Replace("\"", "");
                cliente.Nome = dados_retorno.Split(',')[1].Split(':')[1].Replace("\"", "");
                cliente.Datini = dados_retorno.Split(',')[2].Split(':')[1].Replace("\"", "");
                cliente.Datfim = dados_retorno.Split(',')[3].Split(':')[1].Replace("\"", "");

                lblCnpj.Text = cliente.Cnpj;
                lblEmpresa.Text = cliente.Nome;
                lblVigencia.Text = cliente.Datini + " até " + cliente.Datfim;
                // Only the exact value "S" counts as released.
                lblHomologacao.Text = dados_retorno.Split(',')[4].Split(':')[1].Replace("\"", "").Equals("S") ? "Liberada" : "Não liberada";
                lblProducao.Text = dados_retorno.Split(',')[5].Split(':')[1].Replace("\"", "").Equals("S") ? "Liberada" : "Não liberada";
            }
            else
            {
                MessageBox.Show("Licença não encontrada em nosso servidor." + Environment.NewLine + "Por favor entre em contato com o suporte : suporte@licenca.example.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }
    }
}
