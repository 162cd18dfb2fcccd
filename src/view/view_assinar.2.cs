/*
 * Lets the user pick a folder of XML documents, see which of them already carry a signature, and
 * sign the rest with a certificate chosen from the per-declarant settings row. On load it checks
 * the user's permission, reads the configured XML paths and builds a folder tree; clicking a tree
 * node sets the hidden txtLocal path, and Carregar or Procurar fills the grid from that path.
 * Signing first passes a demo check and an optional online license check. It then runs either on
 * the UI thread (sign, encrypt into a _crypt.xml envelope, optionally compress) or on one
 * background thread per unsigned file. In the threaded case, timer_Tick polls listaThread until
 * every thread has ended and then rebuilds the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.IO;
using System.Net;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Threading;

namespace efinanceira.view
{
    public partial class view_assinar : Form
    {
        public view_assinar()
        {
            // InitializeComponent creates every control, so it must run before anything below
            // touches treeView.
            InitializeComponent();
            treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
        }

        /// <summary>
        /// Cached between clicks of Assinar: once a valid certificate is loaded it is reused, and
        /// it is reset to null only when it is found to be expired.
        /// </summary>
        public X509Certificate2 cert;

        /// <summary>
        /// Shared static images used by VerificaState, so every row points at the same two bitmap
        /// instances instead of allocating one per row.
        /// </summary>
        private static readonly Bitmap bmpSim = Properties.Resources.sim;
        private static readonly Bitmap bmpNao = Properties.Resources.nao;

        /// <summary>
        /// Explorador de arquivo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnProcurar_Click(object sender, EventArgs e)
        {
            // Starts the dialog in the configured XML folder plus the declarant CNPJ with commas,
            // dashes and slashes removed; for example "12,345/0001-90" becomes the subfolder
            // "12345000190". Forward slashes in appPath are turned into backslashes first.
            String path = appPath.Replace("/", @"\") + @"\" + cnpj_declarante.Replace(",", "").Replace("-", "").Replace("/", "");
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.SelectedPath = path;
            // Cancelling the dialog leaves txtLocal and the grid unchanged.
            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK) return;
            txtLocal.Text = folderBrowserDialog1.SelectedPath;

            //Monta o grid
            if (Directory.Exists(txtLocal.Text))
            {
                // The grid is rebuilt only if the chosen folder still exists when the check runs.
                MontaGrid();
            }
        }

        /// <summary>
        /// Metodo para montar grid com os arquivos XML
        /// </summary>
        private void MontaGrid()
        {
            // Clearing first drops the two unbound columns added on the previous run, so a rebuild
            // does not stack extra image or hidden columns.
            gridView.Columns.Clear();
            string path = txtLocal.Text;
            DataTable dt = new DataTable();
            DataRow row;

            // Only the top level of the folder is listed; subfolders are not scanned.
            string[] fileArray = Directory.GetFiles(path);
            for (int i = 0; i <= fileArray.Length - 1; i++)
            {
                // The four table columns are created only when the folder has at least one file;
                // an empty folder leaves the table with no columns and no rows.
                if (i == 0)
                {
                    dt.Columns.Add("File_Name");
                    dt.Columns.Add("File_Type");
                    dt.Columns.Add("File_Size");
                    dt.Columns.Add("Create_Date");
                }
                FileInfo infFile = new FileInfo(fileArray[i]);
                System.IO.FileSystemInfo info = new System.IO.FileInfo(fileArray[i]);
                // The extension test is case-sensitive, so ".XML" files are skipped, and any name
                // containing "_crypt" is excluded so the encrypted envelopes written by the
                // signing step never appear as documents to sign.
                if (info.Extension.Equals(".xml") && !info.Name.Contains("_crypt"))
                {
                    row = dt.NewRow();
                    row["File_Name"] = info.Name;
                    row["File_Type"] = info.Extension;
                    row["File_Size"] = infFile.Length.ToString();
                    row["Create_Date"] = info.CreationTime.Date.ToString("dd/MM/yyyy");
                    dt.Rows.Add(row);
                }
            }
            // When no file qualifies, nothing is rebound and VerificaState does not run.
            if (dt.Rows.Count > 0)
            {
                gridView.Columns.Clear();
                gridView.DataSource = dt;

                // Columns 0 to 3 come from the DataTable in the order they were added: name,
                // extension, size in bytes, creation date.
                gridView.Columns[0].HeaderText = "Nome";
                gridView.Columns[1].HeaderText = "Tipo";
                gridView.Columns[2].HeaderText = "Tamanho";
                gridView.Columns[3].HeaderText = "Data de Criação";

                gridView.Columns[0].Width = 400;
                gridView.Columns[1].Width = 50;
                gridView.Columns[2].Width = 80;
                gridView.Columns[3].Width = 130;

                //add image no grid
                DataGridViewImageColumn img = new DataGridViewImageColumn();
                img.Image = null;
                img.HeaderText = "Assinado";
                // "img" is not a column of the DataTable, so cell values in this column are set by
                // hand in VerificaState and btnAssinar_Click.
                img.DataPropertyName = "img";
                gridView.Columns.Add(img);
                gridView.Columns[4].Width = 60;

                // Hidden column 5 holds the text "SIM" or "NÃO"; btnAssinar_Click reads it to
                // decide which rows still need signing.
                DataGridViewTextBoxColumn oculto = new DataGridViewTextBoxColumn();
                gridView.Columns.Add(oculto);
                gridView.Columns[5].Visible = false;

                VerificaState();
            }
        }

        /// <summary>
        /// verifica se os arquivos na pasta estão assinados ou não e muda o status
        /// </summary>
        private void VerificaState()
        {
            // Rebuilds each row's path from txtLocal plus the file name in column 0, so txtLocal
            // must still point at the folder the grid was built from.
            for (int i = 0; i < gridView.RowCount; i++)
            {
                string path = txtLocal.Text + "\\" + gridView.Rows[i].Cells[0].Value.ToString();
                // A file counts as signed when it parses and contains a Signature element;
                // unreadable or malformed files fall into the "NÃO" branch.
                if (VerificaElementoAssinatura(path))
                {
                    //Add image no arquivo
                    Bitmap bitmap = bmpSim;
                    Image img = (Image)bitmap;
                    gridView.Rows[i].Cells[4].Value = img;
                    gridView.Rows[i].Cells[5].Value = "SIM";
                }
                else
                {
                    //Add image no arquivo
                    Bitmap bitmap = bmpNao;
                    Image img = (Image)bitmap;
                    gridView.Rows[i].Cells[4].Value = img;
                    gridView.Rows[i].Cells[5].Value = "NÃO";
                }
            }
        }

        /// <summary>
        /// Verifica se um determinado XML contém o elemento Signature
        /// </summary>
        /// <param name="caminhoXML"></param>
        /// <returns></returns>
        private Boolean VerificaElementoAssinatura(String caminhoXML)
        {
            // Returns true only when the file loads as XML and holds at least one element named
            // exactly "Signature" anywhere in the tree. A parse or IO error is swallowed and
            // yields false.
            Boolean flag = false;
            try
            {
                XmlDocument Xml = new XmlDocument();
                Xml.Load(caminhoXML);
                // GetElementsByTagName matches the qualified name, so a prefixed element such as
                // "ds:Signature" would not be counted.
                XmlNodeList Lista = Xml.GetElementsByTagName("Signature");
                if (Lista.Count > 0)
                {
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Método para assinar os documentos XML ainda não assinados do grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAssinar_Click(object sender, EventArgs e)
        {
            #region VERIFICA LICENÇA

            // The demo build only shows a notice and never reaches the signing code.
            if (versao_sistema.Equals("DEMO"))
            {
                MessageBox.Show(@"***VERSÃO DEMONSTRAÇÃO***" + Environment.NewLine + Environment.NewLine + "Para adquirir a versão completa entre" + Environment.NewLine + "em contato por e-mail :" + Environment.NewLine + Environment.NewLine + "contato@fornecedor.example ou pelo WhattsApp (000) 00000-0000" + Environment.NewLine + Environment.NewLine + "Especificar o assunto como : ATIVAÇÃO EFINANCEIRA", "VERSÃO DEMO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Boolean bVerificaLic = true;
                // When contra_chave is true the online license check is skipped and signing
                // proceeds.
                if (contra_chave == false)
                {
                    bVerificaLic = VerificaLicenca();
                }

                #endregion

                if (bVerificaLic)
                {
                    classe.Crypt cp = new classe.Crypt();

                    classe.assina assina = new classe.assina();

                    // RowCount counts all rows, signed or not, so this stops only when the grid is
                    // empty.
                    if (gridView.RowCount <= 0)
                    {
                        MessageBox.Show("Não a Documentos a serem assinados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // The certificate is loaded only on the first signing run, or after a previous
                    // run cleared it as expired.
                    if (cert == null)
                    {
                        #region CERTIFICADO

                        classe.certificado cs = new classe.certificado();

                        //Pega os dados da configuração do BD
                        classe.Conexao c = new classe.Conexao();
                        string sql = "Select * from configuracoes where id_declarante = " + SqlLiteral(id_declarante);
                        // The query result comes back as one pipe-separated string; fields 3, 8
                        // and 9 of it are passed to ListaCertificados.
                        string texto = c.executeQueryComStringRetorno(sql, 9);

                        bool existe = cs.ListaCertificados(texto.Split('|')[3].ToString(), texto.Split('|')[8].ToString(), texto.Split('|')[9].ToString());
                        if (existe)
                        {
                            cert = cs.cert;

                            string elementos = cert.GetExpirationDateString();
                            // Days is the whole-day part of the remaining time; for example 20
                            // days and 5 hours left gives 20, which falls in the 0 to 30 window
                            // below and triggers the renewal warning.
                            TimeSpan qtdDias = Convert.ToDateTime(elementos).Subtract(DateTime.Now);
                            string nomeCertificado = cert.FriendlyName.ToString().Trim();
                            int qtdDia = qtdDias.Days;
                            if (qtdDia >= 0 && qtdDia <= 30)
                            {
                                MessageBox.Show("O certificado digital " + nomeCertificado + " vencerá em " + qtdDia.ToString().Trim() + " dias." + Environment.NewLine + "Por favor, programe-se para atualizá-lo para não prejudicar o " + Environment.NewLine + "processo de assinatura eletrônica de documentos.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            // An expired certificate is rejected and cleared, so the next click
                            // loads it again from the settings.
                            if (Convert.ToDateTime(elementos) < DateTime.Now)
                            {
                                MessageBox.Show("O certificado digital " + nomeCertificado + " está vencido." + Environment.NewLine + "Data de vencimento : " + elementos, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                cert = null;
                                return;
                            }
                        }
                    }

                    // Covers the case where ListaCertificados found no certificate, leaving cert
                    // null.
                    if (cert == null)
                    {
                        return;
                    }

                    #endregion

                    #region ASSINA

                    lblStatusAssinatura.Text = "Status : Assinando, aguarde...";
                    // Refresh repaints the label at once, because the work below runs on the UI
                    // thread before control returns to the message loop.
                    lblStatusAssinatura.Refresh();

                    if (chkMultiThread.Checked == true)
                    {
                        if (MessageBox.Show("Esta operação utiliza o recurso de multiThread, ou seja, 100% do processamento será utilizado." + Environment.NewLine + "Em teste aplicados este recurso se mostrou 10x mais rápido que o processo padrão." + Environment.NewLine + "Porém o mesmo necessita de pelo menos 1 minuto minímo de processo. Deseja realmente continuar ?", "Atenção!!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return;
                        }
                        // The timer's designer interval is 60000 ms, so the first completion check
                        // in timer_Tick happens about a minute after the threads start.
                        timer.Enabled = true;

                        // The first character of the chosen item picks the priority: "1" Normal,
                        // "2" Lowest, "3" Highest, "4" AboveNormal, and anything else BelowNormal;
                        // for example "2 - Baixa" gives Lowest.
                        string prioridade = cboPrioridadeThread.Text.Substring(0, 1);

                        for (int i = 0; i < gridView.RowCount; i++)
                        {
                            // An assina object is appended for every row, but a thread is started
                            // only for unsigned rows; each started thread runs the object at the
                            // end of the list at that moment.
                            listaAssina.Add(new classe.assina());

                            string arquivo = txtLocal.Text + "\\" + gridView.Rows[i].Cells[0].Value.ToString();
                            string arquivoCrypt = txtLocal.Text + "\\" + gridView.Rows[i].Cells[0].Value.ToString().Replace(".xml", "_crypt.xml");
                            string idGrid = gridView.Rows[i].Cells[5].Value.ToString();

                            if (idGrid.Equals("NÃO") && !arquivo.Contains("_crypt"))
                            {
                                listaAssina[listaAssina.Count - 1].caminhoXML = arquivo;
                                listaAssina[listaAssina.Count - 1].cert = cert;
                                // In this branch each thread only calls Assina on its file. The
                                // encryption envelope and compression steps of the single-threaded
                                // branch are not run here.
                                Thread thread1 = new Thread(new ThreadStart(listaAssina[listaAssina.Count - 1].Assina));
                                thread1.Name = "ID_SIGN_" + i;
                                // Background threads do not keep the process alive if the form's
                                // application exits.
                                thread1.IsBackground = true;
                                thread1.Priority = (prioridade.Equals("1") ? System.Threading.ThreadPriority.Normal :
                                                    (prioridade.Equals("2") ? System.Threading.ThreadPriority.Lowest :
                                                    (prioridade.Equals("3") ? System.Threading.ThreadPriority.Highest :
                                                    (prioridade.Equals("4") ? System.Threading.ThreadPriority.AboveNormal :
                                                            System.Threading.ThreadPriority.BelowNormal))));
                                thread1.Start();
                                listaThread.Add(thread1);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < gridView.RowCount; i++)
                        {
                            // Set on every iteration because message boxes or repaints can reset
                            // the current cursor.
                            Cursor.Current = Cursors.WaitCursor;

                            string arquivo = txtLocal.Text + "\\" + gridView.Rows[i].Cells[0].Value.ToString();
                            string arquivoCrypt = txtLocal.Text + "\\" + gridView.Rows[i].Cells[0].Value.ToString().Replace(".xml", "_crypt.xml");
                            string idGrid = gridView.Rows[i].Cells[5].Value.ToString();

                            // Only rows marked "NÃO" whose path has no "_crypt" are signed.
                            if (idGrid.Equals("NÃO") && !arquivo.Contains("_crypt"))
                            {
                                assina.caminhoXML = arquivo;
                                assina.cert = cert;
                                // Signs the file in place; it is reloaded from the same path right
                                // after, so the encrypted copy is built from the signed content.
                                assina.Assina();

                                XmlDocument docu = new XmlDocument();
                                docu.Load(arquivo);

                                XmlDocument documentNew = new XmlDocument();
                                // A fresh 128-bit key is generated for each file, and the whole
                                // signed XML text is encrypted with it.
                                string key = cp.GenerateKey(128);
                                string cryptString = cp.Encrypt2(GetXMLAsString(docu), key, 128);

                                #region Cria XML Crypt

                                XmlNodeList elemAmb = docu.GetElementsByTagName("tpAmb");
                                string tpAmb = "";
                                string id = "";
                                // The document is expected to contain a tpAmb element; its trimmed
                                // text selects both the key encryption in CryptKeyAES and the
                                // certificate id below.
                                if (!elemAmb[0].InnerText.Equals(""))
                                {
                                    tpAmb = elemAmb[0].InnerText.Trim();
                                }

                                // The generated key is Base64 text whose decoded UTF-8 form holds
                                // two comma-separated Base64 parts; they are joined as part 1
                                // followed by part 0 before being encrypted with CryptKeyAES.
                                byte[] texto2 = Convert.FromBase64String(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(key)).Split(',')[0]);
                                byte[] texto1 = Convert.FromBase64String(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(key)).Split(',')[1]);

                                byte[] textoTotal = new byte[texto1.Length + texto2.Length];

                                System.Buffer.BlockCopy(texto1, 0, textoTotal, 0, texto1.Length);
                                System.Buffer.BlockCopy(texto2, 0, textoTotal, texto1.Length, texto2.Length);

                                string chaveCrypt = cp.CryptKeyAES(textoTotal, tpAmb);

                                // tpAmb "1" and "2" each select a fixed idCertificado value; any
                                // other value leaves id empty.
                                if (tpAmb.Equals("1"))
                                {
                                    id = "33ff3179bda29a7e25daa52631defc19d1105b2d";
                                }
                                if (tpAmb.Equals("2"))
                                {
                                    id = "cc242988a739caa7757b29e2a900ae35519cdb39";
                                }

                                // Wraps the encrypted key and encrypted lote in a fixed envelope
                                // in the envioLoteCriptografado v1_2_0 namespace, with a constant
                                // id element.
                                string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                                            " <eFinanceira xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://www.eFinanceira.gov.br/schemas/envioLoteCriptografado/v1_2_0\">" +
                                            "<loteCriptografado><id>00000000001</id><idCertificado>" + id + "</idCertificado><chave>" + chaveCrypt + "</chave><lote>" + cryptString + "</lote></loteCriptografado></eFinanceira>";

                                documentNew.LoadXml(xml);
                                // The output name replaces ".xml" with "_crypt.xml", for example
                                // "evento.xml" becomes "evento_crypt.xml" in the same folder;
                                // MontaGrid hides these files.
                                documentNew.Save(arquivoCrypt);

                                #endregion

                                //Compactar Lote
                                if (chkCompact.Checked == true)
                                {
                                    // chkCompact is hidden and disabled by the designer, so this
                                    // step runs only if something else checks it.
                                    classe.funcoes f = new classe.funcoes();
                                    f.CompressFile(arquivoCrypt);
                                }
                            }

                            // Marks the row as signed in the grid right away so progress is
                            // visible; the MontaGrid call after the loop then re-reads every
                            // file's real state.
                            if (idGrid.Equals("NÃO"))
                            {
                                //Muda imagem no arquivo assinado
                                Bitmap bitmap = new Bitmap(Properties.Resources.sim);
                                Image img = (Image)bitmap;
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
                    #endregion
                }
            }
        }

        /// <summary>
        /// Serializes the document into a string through an XmlTextWriter over a StringWriter; the
        /// result is the text that gets encrypted for the envelope.
        /// </summary>
        public string GetXMLAsString(XmlDocument myxml)
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter tx = new XmlTextWriter(sw);
            myxml.WriteTo(tx);
            string strXMLdoc = sw.ToString();
            return strXMLdoc;
        }

        /// <summary>
        /// Shared between btnAssinar_Click, which fills both lists when starting threads, and
        /// timer_Tick, which clears them once all threads have ended.
        /// </summary>
        public List<efinanceira.classe.assina> listaAssina = new List<efinanceira.classe.assina>();
        public List<Thread> listaThread = new List<Thread>();

        private void timer_Tick(object sender, EventArgs e)
        {
            List<string> elemento = new List<string>();
            elemento.Clear();
            // Builds a status entry for each started thread; if listaThread is empty because every
            // row was already signed, no "ATIVO" entry exists and the first tick ends the run.
            for (int i = 0; i < listaThread.Count; i++)
            {
                if (listaThread[i].IsAlive)
                {
                    elemento.Add("ATIVO");
                }
                else
                {
                    elemento.Add("FINALIZADO");
                }
            }

            if (!elemento.Contains("ATIVO"))
            {
                // Stopping the timer first keeps later ticks from repeating the completion message
                // while the box is open.
                timer.Enabled = false;
                listaAssina.Clear();
                listaThread.Clear();
                MontaGrid();
                Cursor.Current = Cursors.Default;
                lblStatusAssinatura.Text = "Status : Processo finalizado.";
                lblStatusAssinatura.Refresh();
                MessageBox.Show("Processo finalizado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private string appPath = "";
        private string retXMLS = "";
        public string SchemaLocation;
        public string versao_sistema = "";
        public string cnpj_declarante;
        public string id_declarante = "";
        public Boolean contra_chave;
        public string nome_declarante;
        public string idUser = "";
        public string pathXMLS = "";
        public string HOMOLOGACAOAUX = "N";
        public string PRODUCAOAUX = "N";

        /// <summary>
        /// Turns a value into a quoted SQL string literal: null becomes '', backslashes are doubled
        /// and single quotes are doubled, so O'Neil becomes 'O''Neil'.
        /// </summary>
        private static string SqlLiteral(string valor)
        {
            return "'" + (valor ?? "").Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        #region LICENÇA

        /// <summary>
        /// Returns true only when the server answer names this declarant's CNPJ and today falls
        /// within the returned start and end dates. A failed request opens view_chave with an
        /// encrypted "cnpj|name" string and returns false without the "not found" message.
        /// </summary>
        private Boolean VerificaLicenca()
        {
            Boolean ret = false;
            Boolean bloqueio = false;
            using (WebClient wc = new WebClient())
            {
                string cnpj = "";
                string periodoInicial = "";
                string periodoFinal = "";
                string status = "";
                string jsonRetorno = "";

                bool flag = false;

                try
                {
                    // Commas in the CNPJ are sent as dots, and the same substitution is used when
                    // comparing with the returned cnpj.
                    string URLCliente = "http://licenca.fornecedor.example/ws_efinanceira/cliente/?cnpj=\"" + cnpj_declarante.Replace(",", ".") + "\"";

                    classe.MyWebRequest request = new classe.MyWebRequest(URLCliente, "GET");
                    jsonRetorno = request.GetResponse();

                    // Brackets and braces are stripped so the reply can be read as a flat
                    // comma-separated list of key:value pairs.
                    jsonRetorno = jsonRetorno.Replace("{", "").Replace("}", "").Replace("[", "").Replace("]", "");
                }
                catch (Exception ex)
                {
                    bloqueio = true;
                    classe.Crypt cp = new classe.Crypt();
                    view_chave frm_chave = new view_chave();
                    String chave = cp.Encrypt(cnpj_declarante + "|" + nome_declarante);
                    frm_chave.chave = chave;
                    frm_chave.ShowDialog();
                }

                if (jsonRetorno.Contains("cnpj"))
                {
                    // Fields are read by position: 0 is cnpj (its third colon part), 1 status, 2
                    // start date, 3 end date, 4 and 5 the two environment flags that are stored in
                    // HOMOLOGACAOAUX and PRODUCAOAUX.
                    cnpj = jsonRetorno.Split(',')[0].Split(':')[2].Replace("\"", "");
                    periodoInicial = jsonRetorno.Split(',')[2].Split(':')[1].Replace("\"", "");
                    periodoFinal = jsonRetorno.Split(',')[3].Split(':')[1].Replace("\"", "");
                    status = jsonRetorno.Split(',')[1].Split(':')[1].Replace("\"", "");
                    HOMOLOGACAOAUX = jsonRetorno.Split(',')[4].Split(':')[1].Replace("\"", "");
                    PRODUCAOAUX = jsonRetorno.Split(',')[5].Split(':')[1].Replace("\"", "");

                    // When the returned CNPJ differs, ret stays false and no message is shown.
                    if (cnpj_declarante.Replace(",", ".").Equals(cnpj))
                    {
                        DateTime dt = DateTime.Now.Date;

                        if (dt < Convert.ToDateTime(periodoInicial))
                        {
                            MessageBox.Show("Licença fora do período inicial de uso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ret = false;
                            flag = true;
                        }
                        if (dt > Convert.ToDateTime(periodoFinal))
                        {
                            MessageBox.Show("Licença fora do período final de uso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ret = false;
                            flag = true;
                        }

                        // Both ends of the period are inclusive; with start equal to end equal to
                        // today, ret is true.
                        if (dt >= Convert.ToDateTime(periodoInicial) && dt <= Convert.ToDateTime(periodoFinal))
                        {
                            ret = true;
                        }
                    }
                }
                else
                {
                    if (!bloqueio)
                    {
                        MessageBox.Show("Licença não encontrada em nosso servidor." + Environment.NewLine + "Por favor entre em contato com o suporte : contato@fornecedor.example.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    ret = false;
                }
                return ret;
            }
        }

        #endregion

        /// <summary>
        /// User id "-1" bypasses the check. Otherwise tag is inserted as a column name, so it must
        /// be letters, digits or underscores only; the stored value must be neither empty nor "N"
        /// for access to be granted.
        /// </summary>
        public bool VerificaPermissao(string idUser, string tag)
        {
            if (idUser.Equals("-1"))
            {
                return true;
            }
            else
            {
                if (!Regex.IsMatch(tag ?? "", "^[A-Za-z0-9_]+$"))
                {
                    MessageBox.Show("Acesso negado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                classe.Conexao u = new classe.Conexao();
                string sql = "Select " + tag + " from permissao where id_usuario = " + SqlLiteral(idUser);
                string st = u.executeQueryComStringRetorno(sql);
                if (st.Equals("") || st.Equals("N"))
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

        #region DOCUMENTOS

        private void view_assinar_Load(object sender, EventArgs e)
        {
            // Needs the node10 permission; without it the form closes before any paths or tree are
            // loaded.
            if (!VerificaPermissao(idUser, "node10"))
            {
                Close();
            }
            else
            {
                SetLocalXMLRetXML();
                LoadConfigs();
                // Selecting the first item gives the priority combo a value, which the threaded
                // signing path reads with Substring.
                this.cboPrioridadeThread.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Reads field 11 of the settings string as the XML generation folder (appPath) and field
        /// 10 as the return folder (retXMLS); an empty row or either empty field shows an error and
        /// closes the form.
        /// </summary>
        public void SetLocalXMLRetXML()
        {
            classe.Conexao con = new classe.Conexao();
            string sql = "Select * from configuracoes where id_declarante = " + SqlLiteral(id_declarante);
            string texto = con.executeQueryComStringRetorno(sql, 11);
            string retXML;
            string xmlPath;

            if (!texto.Equals(""))
            {
                xmlPath = texto.Split('|')[11].ToString();
                retXML = texto.Split('|')[10].ToString();

                if (xmlPath.Equals("") || retXML.Equals(""))
                {
                    MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
                else
                {
                    this.appPath = xmlPath;

                    this.retXMLS = retXML;
                }
            }
            else
            {
                MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        #endregion

        #region TREEVIEW

        /// <summary>
        /// Builds the folder tree from field 11 of the settings string; nothing is added when the
        /// folder is not set or does not exist.
        /// </summary>
        private void LoadConfigs()
        {
            classe.Conexao c = new classe.Conexao();
            string sql = "Select * from configuracoes where id_declarante = " + SqlLiteral(id_declarante);
            string text = c.executeQueryComStringRetorno(sql, 19);

            TreeNode tnRoot;
            if (!text.Equals(""))
            {
                this.pathXMLS = text.Split('|')[11].ToString();

                if (!pathXMLS.Equals(""))
                {
                    DirectoryInfo info = new DirectoryInfo(pathXMLS);
                    if (info.Exists)
                    {
                        // The root node shows only the folder's last name segment;
                        // treeView_NodeMouseClick later rebuilds full paths from pathXMLS.
                        tnRoot = new TreeNode(info.Name);
                        tnRoot.Tag = info;
                        GetDirectories(info.GetDirectories(), tnRoot);
                        treeView.Nodes.Add(tnRoot);
                    }
                }
                else
                {
                    pathXMLS = "";
                }
            }
        }

        /// <summary>
        /// Recursively adds one node per subdirectory, depth first, tagging each with its
        /// DirectoryInfo; files are not added.
        /// </summary>
        private void GetDirectories(DirectoryInfo[] subDirs, TreeNode nodeToAddTo)
        {
            foreach (DirectoryInfo subDir in subDirs)
            {
                TreeNode node = new TreeNode(subDir.Name, 0, 0);
                node.Tag = subDir;
                node.ImageKey = "folder";
                DirectoryInfo[] subSubDirs = subDir.GetDirectories();
                if (subSubDirs.Length != 0)
                {
                    GetDirectories(subSubDirs, node);
                }
                nodeToAddTo.Nodes.Add(node);
            }
        }

        private void treeView_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode tn = e.Node;

            // Clears every check in the tree so that only the clicked node stays checked.
            foreach (TreeNode child in treeView.Nodes)
            {
                child.Checked = false;
                CheckChildren(child, false);
            }
            e.Node.Checked = true;

            // FullPath uses the tree's backslash separator, so the root node has no backslash and
            // clicking it leaves txtLocal unchanged.
            int index = e.Node.FullPath.IndexOf('\\');
            if (index > 0)
            {
                var retorno = e.Node.FullPath.Substring(0, index);
                // Replaces the root's name inside pathXMLS with the node's full path. For example
                // pathXMLS "C:\dados\xml" and node path "xml\lote1" give "C:\dados\" plus
                // "xml\lote1", that is "C:\dados\xml\lote1".
                txtLocal.Text = pathXMLS.Substring(0, pathXMLS.LastIndexOf(retorno, StringComparison.Ordinal)) + e.Node.FullPath;
            }
        }

        /// <summary>
        /// Sets the check state of all descendants, deepest first.
        /// </summary>
        private void CheckChildren(TreeNode rootNode, Boolean isChecked)
        {
            foreach (TreeNode node in rootNode.Nodes)
            {
                CheckChildren(node, isChecked);
                node.Checked = isChecked;
            }
        }

        private void btnCarregar_Click(object sender, EventArgs e)
        {
            if (!txtLocal.Text.Equals(""))
            {
                MontaGrid();
            }
        }

        #endregion

        //Processa todos os nos da estrutura de arquivos/pastas
        private string ReadRecursive(TreeNode treeNode)
        {
            bool finded = false;
            string ret = "";
            if (treeNode.Checked)
            {
                ret = (pathXMLS.Substring(0, 2) + @"//" + (treeNode.FullPath.ToString()));
                finded = true;
            }
            if (!finded)
            {
                foreach (TreeNode tn in treeNode.Nodes)
                {
                    string val = "";
                    val = ReadRecursive(tn);
                    if (!val.Equals(""))
                    {
                        ret = val;
                        break;
                    }
                }
            }
            return ret;
        }

        private void CallRecursive(TreeView treeView)
        {
            string val = "";
            TreeNodeCollection tnc = treeView.Nodes;
            foreach (TreeNode tn in tnc)
            {
                // Stops at the first root whose subtree holds a checked node; if none is checked,
                // txtLocal becomes empty before the grid is rebuilt.
                val = ReadRecursive(tn);
                if (!val.Equals(""))
                {
                    break;
                }
            }
            txtLocal.Text = val;

            //Monta o grid
            MontaGrid();
        }

        private void chkMultiThread_CheckedChanged(object sender, EventArgs e)
        {
            // The priority choice is used only by the threaded signing path, so the combo is
            // enabled only while that option is checked.
            if (chkMultiThread.Checked == true)
            {
                cboPrioridadeThread.Enabled = true;
            }
            else
            {
                cboPrioridadeThread.Enabled = false;
            }
        }
    }
}
