/*
 * Lists the .xml files of a chosen folder in a grid, with a signed or unsigned marker for each,
 * and signs the pending ones with an X509 certificate. On load the form checks the user's
 * permission, reads the configured XML paths from the configuracoes table and builds a folder
 * tree; clicking a node sets txtLocal, which MontaGrid and the signing routines read. Signing runs
 * one of three ways: btnAssinar_Click signs one file at a time and also writes an encrypted
 * "_crypt" envelope, or starts one thread per file and lets timer_Tick poll them;
 * btnAssinarNew_Click signs in parallel on a background task. Every route reads the hidden grid
 * column 5 ("SIM"/"NÃO") to pick pending files, and shares the cert field, which is loaded on the
 * first signing click and kept for later clicks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using MySql.Data.MySqlClient;
using efinanceira.classe;
using efinanceira.Properties;

namespace efinanceira.view
{
    public partial class view_assinar : Form
    {
        /// <summary>
        /// Stays null until a signing click loads it from the configured certificate. It is reset
        /// to null when found expired, so the next click loads it again.
        /// </summary>
        public X509Certificate2 cert;
        public string SchemaLocation;
        /// <summary>
        /// Filled by SetLocalXMLRetXML from configuration field 11. btnProcurar_Click uses it as
        /// the starting folder.
        /// </summary>
        private string appPath = "";
        /// <summary>
        /// Filled from configuration field 10 alongside appPath.
        /// </summary>
        private string retXMLS = "";
        public string versao_sistema = "";
        public string cnpj_declarante;
        public string id_declarante = "";
        /// <summary>
        /// Filled only by the multi-thread branch of btnAssinar_Click, which adds one instance per
        /// grid row. timer_Tick empties it once no thread in listaThread is alive.
        /// </summary>
        public List<assina> listaAssina = new List<assina>();
        /// <summary>
        /// Holds the threads started by the multi-thread branch. timer_Tick polls them and clears
        /// the list when all have finished.
        /// </summary>
        public List<Thread> listaThread = new List<Thread>();
        /// <summary>
        /// Static images shared by every grid row that VerificaState marks, so no new bitmap is
        /// built per row.
        /// </summary>
        private static readonly Bitmap bmpSim16 = Resources.sim16;
        private static readonly Bitmap bmpNao16 = Resources.nao16;
        public string idUser = "";
        public string pathXMLS = "";
        /// <summary>
        /// When true, both signing buttons skip VerificaLicenca.
        /// </summary>
        public bool contra_chave;
        public string nome_declarante;

        /// <summary>
        /// Default "N". VerificaLicenca overwrites both fields with the fifth and sixth fields of
        /// the license response.
        /// </summary>
        public string HOMOLOGACAOAUX = "N";
        public string PRODUCAOAUX = "N";
        public view_assinar()
        {
            InitializeComponent();
            treeView.NodeMouseClick += treeView_NodeMouseClick;
        }

        /// <summary>
        /// Returns "" for null, otherwise MySqlHelper's escaped text. Every query here places the
        /// result inside a single-quoted literal in concatenated SQL.
        /// </summary>
        private static string EscapaSql(string valor)
        {
            return valor == null ? "" : MySqlHelper.EscapeString(valor);
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            // Turns forward slashes in appPath into backslashes and appends the CNPJ without
            // commas, hyphens or slashes. For example, "C:/xml" with "12,345/0001-00" gives
            // "C:\xml\12345000100".
            string path = appPath.Replace("/", "\\") + "\\" + cnpj_declarante.Replace(",", "").Replace("-", "").Replace("/", "");
            FolderBrowserDialog FBD = new FolderBrowserDialog();
            FBD.SelectedPath = path;
            if (FBD.ShowDialog() != DialogResult.OK) return;
            
            txtLocal.Text = FBD.SelectedPath;

            // The grid is rebuilt only when the chosen folder exists, because MontaGrid lists the
            // files of txtLocal directly.
            if (Directory.Exists(txtLocal.Text))
            {
                MontaGrid();
            }
        }

        /// <summary>
        /// Rebinds the grid to the .xml files in txtLocal and then marks each row through
        /// VerificaState, so txtLocal must hold an existing folder before this is called.
        /// </summary>
        private void MontaGrid()
        {
            gridView.Columns.Clear();
            string path = txtLocal.Text;

            DataTable dt = new DataTable();
            DataRow dr;
            string[] files = System.IO.Directory.GetFiles(path);
            for (int i = 0; i <= files.Length - 1; i++)
            {
                // Columns are created only when the first file is seen. An empty folder leaves the
                // table with no columns and no rows.
                if (i == 0)
                {
                    dt.Columns.Add("File_Name");
                    dt.Columns.Add("File_Type");
                    dt.Columns.Add("File_Size");
                    dt.Columns.Add("Create_Date");
                }

                FileInfo fileInfo_Size = new FileInfo(files[i]);
                FileSystemInfo fsInfo = new System.IO.FileInfo(files[i]);

                // The extension test is case-sensitive, so ".XML" files are left out. Names
                // containing "_crypt" are skipped, which hides the encrypted copies the sequential
                // signing route writes next to each original.
                if (fsInfo.Extension.Equals(".xml") && !fsInfo.Name.Contains("_crypt"))
                {
                    dr = dt.NewRow();
                    dr["File_Name"] = fsInfo.Name;
                    dr["File_Type"] = fsInfo.Extension;
                    dr["File_Size"] = fileInfo_Size.Length.ToString();
                    dr["Create_Date"] = fsInfo.CreationTime.Date.ToString("dd/MM/yyyy");

                    dt.Rows.Add(dr);
                }
            }

            // When nothing qualifies, the grid is not rebound. Its columns were already cleared at
            // the top of the method.
            if (dt.Rows.Count > 0)
            {
                
                gridView.Columns.Clear();
                gridView.DataSource = dt;
                gridView.Columns[0].HeaderText = "Nome";
                gridView.Columns[1].HeaderText = "Tipo";
                gridView.Columns[2].HeaderText = "Tamanho";
                gridView.Columns[3].HeaderText = "Data de Criação";

                gridView.Columns[0].Width = 400;
                gridView.Columns[1].Width = 50;
                gridView.Columns[2].Width = 80;
                gridView.Columns[3].Width = 130;

                // Appended after binding, so it lands at index 4, right after the table's four
                // columns. VerificaState sets its cell values directly, because the table has no
                // "img" column to bind.
                DataGridViewImageColumn imgColumn = new DataGridViewImageColumn();
                imgColumn.Image = null;
                imgColumn.HeaderText = "Assinado";
                imgColumn.DataPropertyName = "img";
                gridView.Columns.Add(imgColumn);
                gridView.Columns[4].Width = 60;

                // Unbound hidden column at index 5. It holds "SIM" or "NÃO", and all three signing
                // routes read it to decide which rows to process.
                DataGridViewTextBoxColumn colStatus = new DataGridViewTextBoxColumn();
                gridView.Columns.Add(colStatus);
                gridView.Columns[5].Visible = false;

                VerificaState();
                
            }

        }

        /// <summary>
        /// Rebuilds each row's path from txtLocal plus the file name in cell 0. txtLocal must
        /// therefore still point at the folder that filled the grid.
        /// </summary>
        private void VerificaState()
        {
            for (int i = 0; i < gridView.RowCount; i++)
            {
                string caminhoXML = txtLocal.Text + "\\" + gridView.Rows[i].Cells[0].Value.ToString();
                if (VerificaElementoAssinatura(caminhoXML))
                {
                    Bitmap jpg = bmpSim16;
                    Image img = jpg;
                    gridView.Rows[i].Cells[4].Value = img;
                    gridView.Rows[i].Cells[5].Value = "SIM";
                }
                else
                {
                    Bitmap jpg = bmpNao16;
                    Image img = jpg;
                    gridView.Rows[i].Cells[4].Value = img;
                    gridView.Rows[i].Cells[5].Value = "NÃO";
                }
            }
        }

        /// <summary>
        /// Returns true only if the file parses as XML and contains at least one element whose
        /// qualified name is exactly "Signature". A file that cannot be read or parsed counts as
        /// unsigned.
        /// </summary>
        private bool VerificaElementoAssinatura(string caminhoXML)
        {

            bool valor = false;

            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(caminhoXML);

                XmlNodeList nodes = xDoc.GetElementsByTagName("Signature");
                if (nodes.Count > 0)
                {
                    valor = true;
                }
            }
            catch (Exception)
            {
                valor = false;
            }

            return valor;
        }

        /// <summary>
        /// Older signing route. It handles the demo lock, the license check, loading the
        /// certificate, and then signs either with one thread per file or one file at a time on the
        /// UI thread.
        /// </summary>
        private void btnAssinar_Click(object sender, EventArgs e)
        {

          

            if (versao_sistema.Equals("DEMO"))
            {
                MessageBox.Show("***VERSÃO DEMONSTRAÇÃO***" + Environment.NewLine + Environment.NewLine
                          + "Para adquirir a versão completa entre" + Environment.NewLine
                          + "em contato por e-mail :" + Environment.NewLine + Environment.NewLine
                          + "contato@suporte.example ou pelo WhattsApp (00) 00000-0000" + Environment.NewLine + Environment.NewLine + "Especificar o assunto como : ATIVAÇÃO EFINANCEIRA"
                          , "VERSÃO DEMO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                bool continua = true;
                if (!contra_chave)
                {
                    // The license is checked on every click unless contra_chave is set. A false
                    // result silently ends the click.
                    continua = VerificaLicenca();
                }

                if (continua)
                {

                Crypt crypt = new Crypt();
                assinaV1 assinadorV1 = new assinaV1();

                // An empty grid, including a folder with no qualifying files, stops here before
                // any certificate is loaded.
                if (gridView.RowCount <= 0)
                {
                    MessageBox.Show("Não a Documentos a serem assinados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }


                if (cert == null)
                {
                    certificado certificado = new certificado();
                    //carrega o endereço do certificado case exista
                    Conexao conn = new Conexao();
                    string command = "Select * from configuracoes where id_declarante = '" + EscapaSql(id_declarante) + "'";
                    // The configuration row comes back as one '|'-separated string. Fields 3, 8
                    // and 9 are passed to ListaCertificados to select the certificate.
                    string ret = conn.executeQueryComStringRetorno(command, 9);

                    if (certificado.ListaCertificados(ret.Split('|')[3].ToString(), ret.Split('|')[8].ToString(), ret.Split('|')[9].ToString()))
                    {
                        cert = certificado.cert;

                        string dataVenc = cert.GetExpirationDateString();
                        TimeSpan diff1 = Convert.ToDateTime(dataVenc).Subtract(DateTime.Now);
                        string nameCert = cert.FriendlyName.ToString().Trim();
                        // TimeSpan.Days truncates toward zero. Expiry 10.5 days ahead gives 10,
                        // which shows the warning. Expiry six hours in the past gives 0, so the
                        // warning appears and then the expired check below also fires.
                        int dias = diff1.Days;

                        if ((dias >= 0) && (dias <= 30))
                        {
                            MessageBox.Show("O certificado digital " + nameCert + " vencerá em " + dias.ToString().Trim() + " dias." + Environment.NewLine + "Por favor, programe-se para atualizá-lo para não prejudicar o " + Environment.NewLine + "processo de assinatura eletrônica de documentos.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // An expired certificate is not kept in cert, so the next click looks it
                        // up again instead of reusing it.
                        if (Convert.ToDateTime(dataVenc) < DateTime.Now)
                        {
                            MessageBox.Show("O certificado digital " + nameCert + " está vencido." + Environment.NewLine + "Data de vencimento : " + dataVenc, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cert = null;
                            return;
                        }
                    }
                }

                if (cert == null)
                {
                    return;
                }

                lblStatusAssinatura.Text = "Status : Assinando, aguarde...";
                lblStatusAssinatura.Refresh();
                if (chkMultiThread.Checked)
                {
                    DialogResult resSim = MessageBox.Show("Esta operação utiliza o recurso de multiThread, ou seja, 100% do processamento será utilizado." + Environment.NewLine +
                        "Em teste aplicados este recurso se mostrou 10x mais rápido que o processo padrão." + Environment.NewLine + "Porém o mesmo necessita de pelo menos 1 minuto minímo de processo. Deseja realmente continuar ?", "Atenção!!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (resSim == DialogResult.No)
                    {
                        return;
                    }

                    // The timer interval is 60000 ms, so the first completion check runs one
                    // minute after the threads start.
                    timer.Enabled = true;

                    // Takes the first character of the selected item, from "1" to "5". The nested
                    // ternary below maps them to Normal, Lowest, Highest, AboveNormal, and
                    // anything else to BelowNormal.
                    string prioridade = cboPrioridadeThread.Text.Substring(0, 1);

                    //Cria uma instancia para cada thread
                    for (int i = 0; i < gridView.RowCount; i++)
                    {
                        // An instance is added for every row, including rows already signed. The
                        // code below always uses the most recently added instance for the current
                        // row's thread.
                        this.listaAssina.Add(new assina());

                        string caminhoXML = txtLocal.Text + "\\" + gridView.Rows[i].Cells[0].Value.ToString();
                        string caminhoXMLEncrypt = txtLocal.Text + "\\" + gridView.Rows[i].Cells[0].Value.ToString().Replace(".xml", "_crypt.xml");
                        string status = gridView.Rows[i].Cells[5].Value.ToString();
                        if (status.Equals("NÃO"))
                        {
                            if (caminhoXML.Contains("_crypt"))
                            { continue; }

                            listaAssina[listaAssina.Count - 1].caminhoXML = caminhoXML;
                            listaAssina[listaAssina.Count - 1].cert = cert;

                            Thread thread = new Thread(listaAssina[listaAssina.Count - 1].Assina);
                            thread.Name = "ID_SIGN_" + i;
                            // Background threads do not keep the process alive if the form's
                            // application exits while signing is still running.
                            thread.IsBackground = true;
                            thread.Priority = (prioridade.Equals("1") ? ThreadPriority.Normal :
                                              (prioridade.Equals("2") ? ThreadPriority.Lowest :
                                              (prioridade.Equals("3") ? ThreadPriority.Highest :
                                              (prioridade.Equals("4") ? ThreadPriority.AboveNormal : ThreadPriority.BelowNormal))));
                            // This branch only runs assina.Assina on each file. It writes no
                            // "_crypt" envelope; the grid is refreshed later by timer_Tick.
                            thread.Start();

                            listaThread.Add(thread);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < gridView.RowCount; i++)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        string caminhoXML = txtLocal.Text + "\\" + gridView.Rows[i].Cells[0].Value.ToString();
                        string caminhoXMLEncrypt = txtLocal.Text + "\\" + gridView.Rows[i].Cells[0].Value.ToString().Replace(".xml", "_crypt.xml");
                        string status = gridView.Rows[i].Cells[5].Value.ToString();

                        if (status.Equals("NÃO"))
                        {
                            if (caminhoXML.Contains("_crypt"))
                            { continue; }

                            // A single assinaV1 instance is reused for every row, with its path
                            // and certificate reassigned before each call.
                            assinadorV1.caminhoXML = caminhoXML;
                            assinadorV1.cert = cert;
                            assinadorV1.Assina();

                            // The file is reloaded after signing, so the encrypted lote below
                            // contains the signed document.
                            XmlDocument xDoc = new XmlDocument();
                            xDoc.Load(caminhoXML);

                            XmlDocument xmlDocEnc = new XmlDocument();
                            string key = crypt.GenerateKey(128);
                            string ret = crypt.Encrypt2(GetXMLAsString(xDoc), key, 128);

                            XmlNodeList xNode = xDoc.GetElementsByTagName("tpAmb");
                            string tipoAmbiente = "";
                            string certificadoWS = "";

                            if (!xNode[0].InnerText.Equals(""))
                            {
                                tipoAmbiente = xNode[0].InnerText.Trim();
                            }

                            // The key is read as Base64 of UTF-8 text "iv,secret", where each part
                            // is itself Base64. Part 0 is decoded as the IV and part 1 as the
                            // secret key.
                            byte[] bIV = System.Convert.FromBase64String(Encoding.UTF8.GetString(System.Convert.FromBase64String(key)).Split(',')[0]);
                            byte[] bSecretKey = System.Convert.FromBase64String(Encoding.UTF8.GetString(System.Convert.FromBase64String(key)).Split(',')[1]);

                            // The buffer is the secret key followed by the IV. With a 16-byte key
                            // and a 16-byte IV, bytes 0 to 15 hold the key and bytes 16 to 31 hold
                            // the IV. This buffer is what CryptKeyAES receives together with the
                            // tpAmb value.
                            byte[] addbuff = new byte[bSecretKey.Length + bIV.Length];
                            System.Buffer.BlockCopy(bSecretKey, 0, addbuff, 0, bSecretKey.Length);
                            System.Buffer.BlockCopy(bIV, 0, addbuff, bSecretKey.Length, bIV.Length);

                            string chaveCriptSimetrica = crypt.CryptKeyAES(addbuff, tipoAmbiente);
                            // The idCertificado value is chosen by tpAmb. Only "1" and "2" set it;
                            // any other value leaves it empty in the envelope.
                            if (tipoAmbiente.Equals("1"))
                            {
                                certificadoWS = "33ff3179bda29a7e25daa52631defc19d1105b2d";
                            }
                            if (tipoAmbiente.Equals("2"))
                            {
                                certificadoWS = "cc242988a739caa7757b29e2a900ae35519cdb39";
                            }

                            // The envelope wraps the fixed id, the idCertificado value, the
                            // encrypted symmetric key and the encrypted lote. It is saved beside
                            // the original with "_crypt" in its name, and MontaGrid hides such
                            // names.
                            string xmlEnc = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                                " <eFinanceira xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
                                       "xmlns=\"http://www.eFinanceira.gov.br/schemas/envioLoteCriptografado/v1_2_0\"><loteCriptografado>" +
                                        "<id>00000000001</id>" +
                                        "<idCertificado>" + certificadoWS + "</idCertificado>" +
                                        "<chave>" + chaveCriptSimetrica + "</chave>" +
                                        "<lote>" + ret + "</lote>" +
                                        "</loteCriptografado></eFinanceira>";

                            xmlDocEnc.LoadXml(xmlEnc);
                            xmlDocEnc.Save(caminhoXMLEncrypt);

                            // When compaction is checked, the file passed to CompressFile is the
                            // encrypted copy, not the signed original.
                            if (chkCompact.Checked)
                            {
                                funcoes fun = new funcoes();
                                fun.CompressFile(caminhoXMLEncrypt);
                            }
                        }

                        // The row is marked signed at once so the user sees progress. MontaGrid
                        // after the loop rebuilds every marker from the files on disk anyway.
                        if (status.Equals("NÃO"))
                        {
                            Bitmap jpg = new Bitmap(Resources.sim16);
                            Image img = jpg;
                            gridView.Rows[i].Cells[4].Value = img;
                            gridView.Rows[i].Cells[5].Value = "SIM";
                            gridView.Refresh();
                        }
                    }

                    MontaGrid();
                    Cursor.Current = Cursors.Default;
                    lblStatusAssinatura.Text = "Status : Processo finalizado.";
                    lblStatusAssinatura.Refresh();
                    MessageBox.Show("Documentos Assinados com sucesso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            }
        }

        /// <summary>
        /// Serializes the whole document, including any XML declaration node, through an
        /// XmlTextWriter into a StringWriter and returns the collected text. The sequential route
        /// encrypts this string.
        /// </summary>
        public string GetXMLAsString(XmlDocument myxml)
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xw = new XmlTextWriter(sw);
            myxml.WriteTo(xw);
            string s = sw.ToString();
            return s;
        }

        /// <summary>
        /// Fires every minute while multi-thread signing runs. It finishes the run once no started
        /// thread is still alive.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            List<string> lstVal = new List<string>();
            lstVal.Clear();
            for (int i = 0; i < listaThread.Count; i++)
            {
                if (listaThread[i].IsAlive)
                {
                    lstVal.Add("ATIVO");
                }
                else
                {
                    lstVal.Add("FINALIZADO");
                }
            }

            // With an empty listaThread, for example when every row was already signed, this is
            // true on the first tick, so the run finishes after one interval.
            if (!lstVal.Contains("ATIVO"))
            {
                timer.Enabled = false;
                // Both lists are cleared so the next multi-thread run starts with no old instances
                // or threads.
                listaAssina.Clear();
                listaThread.Clear();
                MontaGrid();
                Cursor.Current = Cursors.Default;
                lblStatusAssinatura.Text = "Status : Processo finalizado.";
                lblStatusAssinatura.Refresh();
                MessageBox.Show("Processo finalizado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Queries the license service for the declarant's CNPJ and returns true only if the
        /// service answers for that CNPJ and today falls within the license's start and end dates.
        /// </summary>
        private bool VerificaLicenca()
        {
            bool continua = false;
            bool showError = false;
            using (var wb = new WebClient())
            {
                string cnpj = "";
                string d_hab = "";
                string d_inicio = "";
                string d_fim = "";
                string ret = "";
                bool conexao = false;
                try
                {
                    // The CNPJ is sent in double quotes, with commas replaced by dots. The same
                    // replacement is applied before the CNPJ in the response is compared.
                    MyWebRequest myReq = new MyWebRequest("http://licenca.example/ws_efinanceira/cliente/?cnpj=\"" + cnpj_declarante.Replace(",", ".") + "\"", "GET");
                    ret = myReq.GetResponse();
                    // Removing braces and brackets flattens the JSON into "key":"value" pairs,
                    // which the code below splits by ',' and ':' by position.
                    ret = ret.Replace("{", "").Replace("}", "").Replace("[", "").Replace("]", "");
                }
                catch (Exception)
                {
                    // Any request failure opens view_chave with the encrypted "cnpj|nome" text and
                    // returns false. The conexao flag only suppresses the "not found" message
                    // below.
                    conexao = true;
                    Crypt c = new Crypt();

                    view_chave frm = new view_chave();
                    string cnpj_aux = c.Encrypt(cnpj_declarante + "|" + nome_declarante);
                    frm.chave = cnpj_aux;
                    frm.ShowDialog();
                }

                if (ret.Contains("cnpj"))
                {
                    //Verificado se cnpj da resposta é igual ao cnpj passado na requisição
                    cnpj = ret.Split(',')[0].Split(':')[2].Replace("\"", "");
                    d_hab = ret.Split(',')[1].Split(':')[1].Replace("\"", "");
                    d_inicio = ret.Split(',')[2].Split(':')[1].Replace("\"", "");
                    d_fim = ret.Split(',')[3].Split(':')[1].Replace("\"", "");
                    HOMOLOGACAOAUX = ret.Split(',')[4].Split(':')[1].Replace("\"", "");
                    PRODUCAOAUX = ret.Split(',')[5].Split(':')[1].Replace("\"", "");

                    //Comparando
                    if (cnpj_declarante.Replace(",", ".").Equals(cnpj))
                    {
                        // Compares dates only, without the time of day. A license whose start and
                        // end are both today is accepted.
                        DateTime dt = DateTime.Now.Date;
                        if (dt < Convert.ToDateTime(d_inicio))
                        {
                            MessageBox.Show("Licença fora do período inicial de uso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continua = false;
                            showError = true;
                        }
                        if (dt > Convert.ToDateTime(d_fim))
                        {
                            MessageBox.Show("Licença fora do período final de uso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continua = false;
                            showError = true;
                        }

                        if (dt >= Convert.ToDateTime(d_inicio) && dt <= Convert.ToDateTime(d_fim))
                        {
                            continua = true;
                        }
                    }
                }
                else
                {
                    if (!conexao)
                    {
                        MessageBox.Show("Licença não encontrada em nosso servidor." + Environment.NewLine + "Por favor entre em contato com o suporte : contato@suporte.example.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    continua = false;
                }
                return continua;
            }
        }


        /// <summary>
        /// A user id of "-1" bypasses the lookup. Otherwise the column named by tag is read from
        /// the user's permission row, and an empty result or "N" denies access with a message.
        /// </summary>
        public bool VerificaPermissao(string idUser, string tag)
        {
            if (idUser.Equals("-1"))
            {
                return true;
            }
            else
            {
                Conexao conn = new Conexao();
                string command = "Select " + tag + " from permissao where id_usuario = '" + EscapaSql(idUser) + "'";
                string ret = conn.executeQueryComStringRetorno(command);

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

        private void view_assinar_Load(object sender, EventArgs e)
        {
            // Only permission "node10" gates this form. On denial the form closes without loading
            // paths or the tree.
            if (!VerificaPermissao(idUser, "node10"))
            {
                this.Close();
            }
            else
            {
                // Paths must be set before LoadConfigs builds the tree. The combo starts at index
                // 0 ("1 - Normal") so the thread priority parse has a value.
                SetLocalXMLRetXML();
                LoadConfigs();
                cboPrioridadeThread.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Reads configuration fields 11 and 10 into appPath and retXMLS. If there is no row, or
        /// either field is empty, it shows a message and closes the form.
        /// </summary>
        public void SetLocalXMLRetXML()
        {
            Conexao conn = new Conexao();
            string command = "Select * from configuracoes where id_declarante = '" + EscapaSql(id_declarante) + "'";
            string ret = conn.executeQueryComStringRetorno(command, 11);
            string appPathX = "";
            string retXmlS = "";

            if (!ret.Equals(""))
            {
                appPathX = ret.Split('|')[11].ToString();
                retXmlS = ret.Split('|')[10].ToString();

                if (appPathX.Equals("") || retXmlS.Equals(""))
                {
                    MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }

                appPath = appPathX;
                retXMLS = retXmlS;
            }
            else
            {
                MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Builds the folder tree from configuration field 11, the same field SetLocalXMLRetXML
        /// uses for appPath. Nothing is added when the path is empty or does not exist.
        /// </summary>
        private void LoadConfigs()
        {
            Conexao conn = new Conexao();
            string command = "Select * from configuracoes where id_declarante = '" + EscapaSql(id_declarante) + "'";
            string ret = conn.executeQueryComStringRetorno(command, 19);

            if (!ret.Equals(""))
            {
                pathXMLS = ret.Split('|')[11].ToString();
                if (!pathXMLS.Equals(""))
                {
                    DirectoryInfo dir = new DirectoryInfo(pathXMLS);
                    if (dir.Exists)
                    {
                        // The root node shows only the folder's own name. treeView_NodeMouseClick
                        // relies on this to find where the tree starts inside pathXMLS.
                        TreeNode rootNode = new TreeNode(dir.Name);
                        rootNode.Tag = dir;
                        GetDirectories(dir.GetDirectories(), rootNode);
                        treeView.Nodes.Add(rootNode);
                    }
                }
                else
                {
                    pathXMLS = "";
                }

            }
        }

        /// <summary>
        /// Walks the whole folder subtree eagerly and depth-first. Each child node is filled before
        /// it is added under its parent, and each node's Tag holds its DirectoryInfo.
        /// </summary>
        private void GetDirectories(DirectoryInfo[] subDirs, TreeNode nodeToAddTo)
        {
            TreeNode aNode;
            DirectoryInfo[] subSubDirs;
            foreach (DirectoryInfo subDir in subDirs)
            {
                aNode = new TreeNode(subDir.Name, 0, 0);
                aNode.Tag = subDir;
                aNode.ImageKey = "folder";
                subSubDirs = subDir.GetDirectories();
                if (subSubDirs.Length != 0)
                {
                    GetDirectories(subSubDirs, aNode);
                }
                nodeToAddTo.Nodes.Add(aNode);
            }
        }

        private void treeView_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Makes the clicked node the only checked one and points txtLocal at its folder. Clicking
        /// the root leaves txtLocal unchanged, because its FullPath has no separator and IndexOf
        /// returns -1.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode newSelected = e.Node;

            foreach (TreeNode tn in treeView.Nodes)
            {
                tn.Checked = false;
                TreeNode_CheckChanged(tn, false);
            }
            e.Node.Checked = true;
            int n = e.Node.FullPath.IndexOf('\\');
            if (n > 0)
            {

                string ano = e.Node.FullPath.Substring(0, n);
                // Joins the part of pathXMLS before the root's name with the node's full path.
                // With pathXMLS "D:\dados\xmls" and FullPath "xmls\lote1", the root name is
                // "xmls", the prefix is "D:\dados\", and the result is "D:\dados\xmls\lote1".
                txtLocal.Text = pathXMLS.Substring(0, pathXMLS.LastIndexOf(ano, StringComparison.Ordinal)) + e.Node.FullPath;

            }
        }

        /// <summary>
        /// Sets the check state on every descendant, children before their parent, but leaves
        /// rootNode itself as it is.
        /// </summary>
        private void TreeNode_CheckChanged(TreeNode rootNode, bool isChecked)
        {
            foreach (TreeNode n in rootNode.Nodes)
            {
                TreeNode_CheckChanged(n, isChecked);
                n.Checked = isChecked;
            }
        }

        /// <summary>
        /// Lists whatever folder txtLocal holds. A tree node must be clicked first for txtLocal to
        /// contain a folder.
        /// </summary>
        private void btnCarregar_Click(object sender, EventArgs e)
        {
            MontaGrid();
        }

        private string ReadRecursive(TreeNode treeNode)
        {
            bool isSelected = false;
            string retorno = "";
            if (treeNode.Checked)
            {
                retorno = pathXMLS.Substring(0, 2) + "//" + treeNode.FullPath.ToString();
                isSelected = true;
            }

            if (!isSelected)
            {
                foreach (TreeNode childNode in treeNode.Nodes)
                {
                    string valida = "";
                    valida = ReadRecursive(childNode);
                    if (!valida.Equals(""))
                    {
                        retorno = valida;
                        break;
                    }

                }
            }
            return retorno;

        }

        /// <summary>
        /// Stops at the first root whose subtree has a checked node, then writes that path to
        /// txtLocal and rebuilds the grid. With no checked node, txtLocal becomes "".
        /// </summary>
        private void CallRecursive(TreeView treeView)
        {
            string retorno = "";
            TreeNodeCollection nodes = treeView.Nodes;
            foreach (TreeNode n in nodes)
            {
                retorno = ReadRecursive(n);

                if (!retorno.Equals(""))
                {
                    break;
                }
            }

            txtLocal.Text = retorno;
            MontaGrid();
        }

        /// <summary>
        /// The priority combo is usable only while multi-thread signing is checked.
        /// </summary>
        private void chkMultiThread_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMultiThread.Checked)
            {
                cboPrioridadeThread.Enabled = true;
            }
            else
            {
                cboPrioridadeThread.Enabled = false;
            }

        }

        /// <summary>
        /// Parallel signing route. It runs the same demo, license and certificate checks as
        /// btnAssinar_Click, then signs pending files on a background task. It writes no encrypted
        /// envelope and does no compaction.
        /// </summary>
        private async void btnAssinarNew_Click(object sender, EventArgs e)
        {
            if (versao_sistema.Equals("DEMO"))
            {
                MessageBox.Show("***VERSÃO DEMONSTRAÇÃO***" + Environment.NewLine + Environment.NewLine
                          + "Para adquirir a versão completa entre" + Environment.NewLine
                          + "em contato por e-mail :" + Environment.NewLine + Environment.NewLine
                          + "contato@suporte.example ou pelo WhattsApp (00) 00000-0000" + Environment.NewLine + Environment.NewLine + "Especificar o assunto como : ATIVAÇÃO EFINANCEIRA"
                          , "VERSÃO DEMO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!contra_chave && !VerificaLicenca())
            {
                return;
            }

            // 1. Validar e Carregar Certificado
            if (cert == null)
            {
                certificado certificado = new certificado();
                Conexao conn = new Conexao();
                string command = "Select * from configuracoes where id_declarante = '" + EscapaSql(id_declarante) + "'";
                string ret = conn.executeQueryComStringRetorno(command, 9);

                if (certificado.ListaCertificados(ret.Split('|')[3].ToString(), ret.Split('|')[8].ToString(), ret.Split('|')[9].ToString()))
                {
                    cert = certificado.cert;
                    string dataVenc = cert.GetExpirationDateString();
                    TimeSpan diff1 = Convert.ToDateTime(dataVenc).Subtract(DateTime.Now);
                    string nameCert = cert.FriendlyName.ToString().Trim();
                    int dias = diff1.Days;

                    if ((dias >= 0) && (dias <= 30))
                    {
                        MessageBox.Show("O certificado digital " + nameCert + " vencerá em " + dias.ToString().Trim() + " dias." + Environment.NewLine + "Por favor, programe-se para atualizá-lo para não prejudicar o " + Environment.NewLine + "processo de assinatura eletrônica de documentos.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }

                    if (Convert.ToDateTime(dataVenc) < DateTime.Now)
                    {
                        MessageBox.Show("O certificado digital " + nameCert + " está vencido." + Environment.NewLine + "Data de vencimento : " + dataVenc, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cert = null;
                        return;
                    }

                }
            }

            if (cert == null) return;

            //2. Preparar lista de arquivos a processar
            List<ArquivoParaAssinar> listaParaProcessar = new List<ArquivoParaAssinar>();

            for (int i = 0; i < gridView.RowCount; i++)
            {
                string nomeArquivo = gridView.Rows[i].Cells[0].Value.ToString();
                string caminhoXML = txtLocal.Text + "\\" + nomeArquivo;
                string assinado = gridView.Rows[i].Cells[5].Value.ToString();

                if (assinado.Equals("NÃO") && !caminhoXML.Contains("_crypt"))
                {
                    // IndiceLinha records each file's grid row. Only rows marked "NÃO" whose path
                    // has no "_crypt" are queued.
                    listaParaProcessar.Add(new ArquivoParaAssinar { CaminhoXML = caminhoXML, Certificado = cert, IndiceLinha = i });
                }
            }

            if (listaParaProcessar.Count == 0)
            {
                MessageBox.Show("Não há arquivos pendentes para assinar.");
                return;
            }

            // --- OTIMIZAÇÃO: Extrair a chave uma única vez ---
            System.Security.Cryptography.RSA chaveGlobal = null;
            try 
            {
                // The private key is read once and shared by every worker, instead of each assina
                // instance opening it itself. A failure here stops the run before any file is
                // touched.
                chaveGlobal = RSACertificateExtensions.GetRSAPrivateKey(cert);
            }
            catch(Exception ex)
            {
                MessageBox.Show($"Erro ao obter a chave privada do certificado: {ex.Message}", "Erro Crítico", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // KeyInfo também pode ser criado uma vez
            System.Security.Cryptography.Xml.KeyInfo keyInfoGlobal = new System.Security.Cryptography.Xml.KeyInfo();
            // One KeyInfo holding the certificate's X509 data is built here and handed to every
            // worker together with the key.
            keyInfoGlobal.AddClause(new System.Security.Cryptography.Xml.KeyInfoX509Data(cert));

            // 3. Executar em PARALELO (Background)
            // Desabilitar botão para evitar cliques duplos
            Button btn = sender as Button;
            // The button stays disabled until the background work completes, so a second click
            // cannot start an overlapping run.
            if (btn != null) btn.Enabled = false;

            // Task.Run moves the whole parallel loop off the UI thread. The await resumes on the
            // UI thread, so the grid and button can be touched afterwards.
            await Task.Run(() =>
            {
                // Define o paralelismo com base nos cores do processador
                ParallelOptions po = new ParallelOptions
                {
                    MaxDegreeOfParallelism = Environment.ProcessorCount
                };

                // At most one worker per logical processor. Each file gets its own assina
                // instance, while the key and KeyInfo are shared.
                Parallel.ForEach(listaParaProcessar, po, item =>
                {
                    try
                    {
                        assina assinador = new assina();
                        assinador.caminhoXML = item.CaminhoXML;
                        assinador.cert = item.Certificado;

                        // Injeta as instâncias globais (sem recalcular)
                        assinador.ChavePrivadaAberta = chaveGlobal;
                        assinador.KeyInfoAberto = keyInfoGlobal;
                        
                        assinador.Assina();
                    }
                    catch (Exception ex)
                    {
                        // A failing file is logged to the console and skipped, so the other files
                        // still get signed.
                        Console.WriteLine($"Erro no arquivo {item.CaminhoXML}: {ex.Message}");
                    }
                });
            });

            // 4. Atualização da UI (Retorno à Thread Principal automático)
            if (btn != null) btn.Enabled = true;

            // Atualizar grid visualmente (SIM só nos arquivos que ficaram assinados)
            VerificaState();
            // VerificaState rereads every file, so rows that failed stay "NÃO". The message below
            // appears whether or not some files failed.
            gridView.Refresh();

            MessageBox.Show("Processamento de arquivos finalizado com sucesso!", "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
    }
}
