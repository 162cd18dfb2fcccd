/*
 * Lets the user pick a folder under the configured XML root, lists the encrypted XML batches in
 * it, and sends them concurrently to the e-Financeira service, marking each grid row as sent or
 * failed. Calls must happen in order: Load checks permission, reads the configured paths and
 * builds the folder tree; a tree click puts the chosen folder's full path into the hidden
 * txtLocal; Carregar fills the grid from that folder; Transmitir reads the grid. Transmission runs
 * up to ten sends at once on pool threads through classe.transmite_assincrono. Return files go to
 * a subfolder of the chosen folder, and a telemetry summary is written once all sends finish.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Newtonsoft.Json;
using System.Data;
using MySql.Data.MySqlClient;
using System.IO;
using System.Net;
using System.Linq;
using Microsoft.Win32;
using System.Threading.Tasks;

namespace efinanceira.view
{
    public partial class view_transmissao_assincrona : Form
    {
        /// <summary>
        /// Sent to the licence service with commas replaced by dots, and joined with
        /// nome_declarante to build the key shown when that service cannot be reached.
        /// </summary>
        public string cnpj_declarante;
        public string nome_declarante;
        /// <summary>
        /// Concatenated directly into every configuracoes query in this form, so it must be set
        /// before Load runs.
        /// </summary>
        public string id_declarante;
        /// <summary>
        /// When still null at transmission time, it is loaded from the stored configuration and
        /// kept here, so later transmissions in the same form reuse it.
        /// </summary>
        public X509Certificate2 cert;
        public string SchemaLocation;
        /// <summary>
        /// Compared with "DEMO" at the start of each transmission, so it must be non-null before
        /// the button is clicked.
        /// </summary>
        public string versao_sistema;
        /// <summary>
        /// appPath and retXMLS receive fields 11 and 10 of the configuration row in
        /// SetLocalXMLRetXML.
        /// </summary>
        public string appPath = "";
        public string retXMLS = "";
        classe.Conexao connAux = new classe.Conexao();
        /// <summary>
        /// Overwritten with the encrypted "cnpj|nome" key when the licence request fails.
        /// </summary>
        public string chave_cliente = "CHAVE_CLIENTE_PLACEHOLDER";
        /// <summary>
        /// When true, VerificaLicenca is not called and transmission proceeds straight to the
        /// certificate step.
        /// </summary>
        public bool contra_chave = false;
        int ret_sucesso_xml = 0;
        /// <summary>
        /// The value "-1" makes VerificaPermissao grant access without querying the database.
        /// </summary>
        public string idUser = "";
        string folderTransmitidos;
        string folderNAOTransmitidos;
        string folderErro = "";
        /// <summary>
        /// Root folder shown in the tree (field 11 of the configuration row);
        /// treeView_NodeMouseClick also uses it to rebuild absolute paths from node paths.
        /// </summary>
        public string pathXMLS = "";
        public static Dictionary<string, int> mesAno = new Dictionary<string, int>();
        classe.funcoes funn = new classe.funcoes();
        public bool Confiabilidade = false;
        /// <summary>
        /// Fifth ';'-separated field of the local configuration string, returned by tpDB.
        /// </summary>
        public string tipoDB = "";
        public int lastIDProtocolo = 0;
        /// <summary>
        /// Both flags start as "N" and are replaced by fields 5 and 6 of the licence response; a
        /// value of "N" blocks transmission to the matching environment.
        /// </summary>
        public string HOMOLOGACAOAUX = "N";
        public string PRODUCAOAUX = "N";

        public view_transmissao_assincrona()
        {
            InitializeComponent();   
        }
        
        /// <summary>
        /// Does nothing until a tree node has been clicked, because only treeView_NodeMouseClick
        /// fills txtLocal.
        /// </summary>
        private void btnCarregar_Click(object sender, EventArgs e)
        {
            if(!txtLocal.Text.Equals(""))
            {
                if (txtLocal.Text.Contains("xml_gerado"))
                {

                }

                MontaGridTransmissao2();
            }
        }

        /// <summary>
        /// Lists only the top level of the chosen folder and adds one row per .xml file whose name
        /// contains "_crypt". Files that are plain .xml do not get rows; their names are remembered
        /// instead for the File_Name2 column.
        /// </summary>
        private void MontaGridTransmissao2()
        {
            string caminhoData = txtLocal.Text;
            string file_name = "";
            if (caminhoData.Equals(""))
            {
                // With no folder chosen, the grid is emptied, so the transmit button then reports
                // that there is nothing to send.
                gridViewTransmissao.Columns.Clear();
                gridViewTransmissao.DataSource = null;

            }
            else
            {
                gridViewTransmissao.Columns.Clear();
                DataTable table = new DataTable();
                DataRow row;

                string[] Files = Directory.GetFiles(caminhoData);
                for (int i = 0; i <= Files.Length - 1; i++)
                {
                    // Columns are created only on the first file, so an empty folder yields a
                    // table with no columns and no rows.
                    if (i == 0)
                    {
                        table.Columns.Add("File_Name");
                        table.Columns.Add("File_Type");
                        table.Columns.Add("File_Size");
                        table.Columns.Add("Create_Date");
                        table.Columns.Add("img", typeof(Bitmap));
                        table.Columns.Add("state");
                        table.Columns.Add("File_Name2");

                    }

                            FileInfo Fi = new FileInfo(Files[i]);
                           
                                System.IO.FileInfo fi = new System.IO.FileInfo(Files[i]);

                                // The extension test is an exact, case-sensitive match, so a file
                                // ending in ".XML" is neither remembered here nor listed below.
                                if (fi.Extension.Equals(".xml")  && !fi.Name.Contains("_crypt") && !fi.Extension.Equals(".gz"))
                                {
                                    // file_name holds the last plain .xml met earlier in the array
                                    // returned by GetFiles. For example, with a.xml followed by
                                    // a_crypt.xml, the row for a_crypt.xml gets "a.xml" in
                                    // File_Name2. If no plain file has come before, it stays "".
                                    file_name = fi.Name; 

                                }

                                // Only these files become rows, so they are the batches the
                                // transmit button later sends.
                                if (fi.Extension.Equals(".xml") && fi.Name.Contains("_crypt"))
                                {
                                    // Create new DataRow objects and add to the DataTable.
                                    row = table.NewRow();
                                    row["File_Name"] = fi.Name;
                                    row["File_Type"] = fi.Extension;
                                    // The size is stored as a text count of bytes.
                                    row["File_Size"] = Fi.Length.ToString();
                                    row["Create_Date"] = fi.CreationTime.Date.ToString("dd/MM/yyyy");
                                    // Every new row starts with the exclamation image;
                                    // AtualizaGridAsync later replaces it in cell 4 with the yes
                                    // or no image.
                                    Bitmap NoImaged = new Bitmap(global::efinanceira.Properties.Resources.exclamacao);
                                    Image NoImage = NoImaged;
                                    row["img"] = NoImage;
                                    row["state"] = "";
                                    row["File_Name2"] = file_name;
                                    // Add the row to the DataTable.
                                    table.Rows.Add(row);
                               }
                          
                }
                // If no file qualified, the grid's columns are cleared but its DataSource is not
                // reassigned.
                if (table.Rows.Count > 0)
                {
                    gridViewTransmissao.Columns.Clear();
                    gridViewTransmissao.DataSource = table;
                    // Indexes follow the order in which the columns were added: 0 is the file name
                    // that transmission reads, and 4 is the image cell that AtualizaGridAsync
                    // writes.
                    gridViewTransmissao.Columns[0].HeaderText = "Nome";
                    gridViewTransmissao.Columns[1].HeaderText = "Tipo";
                    gridViewTransmissao.Columns[2].HeaderText = "Tamanho";
                    gridViewTransmissao.Columns[3].HeaderText = "Data de Criação";
                    gridViewTransmissao.Columns[4].HeaderText = "Transmitido";
                    // state and File_Name2 stay in the bound table but are hidden from the user.
                    gridViewTransmissao.Columns[5].Visible = false;
                    gridViewTransmissao.Columns[6].Visible = false;
                }
            }
        }

        /// <summary>
        /// Encodes the image as PNG into an in-memory stream and returns its bytes.
        /// </summary>
        public byte[] imageToByteArray(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }
        
        /// <summary>
        /// Access is checked first, and the form closes without reading any configuration if access
        /// is denied. Otherwise the paths, TLS setting, folder tree and database type are loaded in
        /// that order. SetLocalXMLRetXML may call Close, but the remaining steps of this method
        /// still run after it.
        /// </summary>
        private void view_transmissao_assincrona_Load(object sender, EventArgs e)
        {
            if (!VerificaPermissao(this.idUser, "node12"))
            {
                this.Close();
            }
            else
            {
                //passando dados do banco para as variaveis
                SetLocalXMLRetXML();

                // Sets the process-wide protocol for ServicePointManager-based connections to TLS
                // 1.2 only, before any licence request or batch send.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                LoadConfigs();
                tipoDB = tpDB();
            }
        }

        /// <summary>
        /// The tag is used as the column name to read from permissao. An empty result or "N" means
        /// denied and shows an error; any other value grants access. Single quotes in idUser are
        /// doubled before it goes into the query text.
        /// </summary>
        public bool VerificaPermissao(string idUser,string tag)
        {
            if (idUser.Equals("-1")) return true;

            classe.Conexao conn = new classe.Conexao();
            string retorno;
            string command = "Select " + tag +" from permissao where id_usuario = '" + idUser.Replace("'", "''") + "'";

            retorno = conn.executeQueryComStringRetorno(command);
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

        /// <summary>
        /// The configuration row comes back as '|'-separated text. Field 11 is the generation
        /// folder and field 10 is the return folder, and both must be non-empty. Otherwise an error
        /// is shown and the form is closed.
        /// </summary>
        public void SetLocalXMLRetXML()
        {
            classe.Conexao conn = new classe.Conexao();
            string retorno;
            string command = "Select * from configuracoes where id_declarante = " + id_declarante;

            retorno = conn.executeQueryComStringRetorno(command,11);

            string pathXMLs = "";
            string retornoXMLs = "";
            if (!retorno.Equals(""))
            {
                pathXMLs = retorno.Split('|')[11].ToString();
                retornoXMLs = retorno.Split('|')[10].ToString();

                if (pathXMLs.Equals("")  || retornoXMLs.Equals(""))
                {
                    MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                }
                else
                {
                    appPath = pathXMLs;
                    retXMLS = retornoXMLs;
                }

            }
            else
            {
                MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Builds the whole folder tree up front from field 11 of the configuration row. If that
        /// directory does not exist, the tree stays empty and no folder can be chosen.
        /// </summary>
        private void LoadConfigs()
        {
            classe.Conexao conn = new classe.Conexao();
            string retorno;
            string command = "Select * from configuracoes where id_declarante = " + id_declarante;

            retorno = conn.executeQueryComStringRetorno(command, 19);

            if (!retorno.Equals(""))
            {
                this.pathXMLS = retorno.Split('|')[11].ToString();
                if (!this.pathXMLS.Equals(""))
                {
                    TreeNode tds;

                    DirectoryInfo tdi = new System.IO.DirectoryInfo(this.pathXMLS);
                    if (tdi.Exists)
                    {
                        // The root node shows only the directory's own name;
                        // treeView_NodeMouseClick relies on this when it rebuilds full paths.
                        tds = new TreeNode(tdi.Name);
                        tds.Tag = tdi;
                        GetDirectories(tdi.GetDirectories(), tds);
                        treeView.Nodes.Add(tds);
                    }
                }
                else
                {
                    this.pathXMLS = "";
                }
            }
        }

        /// <summary>
        /// Recurses depth-first. Each node stores its DirectoryInfo in Tag, and a node's whole
        /// subtree is built before the node is attached to its parent.
        /// </summary>
        private void GetDirectories(DirectoryInfo[] subDirs, System.Windows.Forms.TreeNode nodeToAddTo)
        {
                    TreeNode aNode;
                    DirectoryInfo[] subSubDirs;
                    foreach(DirectoryInfo subDir in subDirs)
                    {
                            aNode = new TreeNode(subDir.Name,0,0);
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

        /// <summary>
        /// Splits the configuration string on ';' into server, database, user, password and type,
        /// and returns only the type. If VerificaArqConfig returns "", the result is "".
        /// </summary>
        private string tpDB()
        {
            string server = "";
            string database = "";
            string user = "";
            string pwd = "";
            string tipoDB = "";

            string ret = funn.VerificaArqConfig();

            if (!ret.Equals(""))
            {
                var data = ret.Split(';');
                server = data[0];
                database = data[1];
                user = data[2];
                pwd = data[3];
                tipoDB = data[4];

            }

            string commandConect = "server=servidor;user=usuario;database=nomebanco;port=3306;password=senha";
            commandConect = commandConect.Replace("servidor", server);
            commandConect = commandConect.Replace("nomebanco", database);
            commandConect = commandConect.Replace("usuario", user);
            commandConect = commandConect.Replace("senha", pwd);

            return tipoDB;
        }

        /// <summary>
        /// Runs on the UI thread up to the first await. It checks the demo version and licence,
        /// obtains a certificate, snapshots the grid rows and sends them in parallel, then reports
        /// the outcome. Early returns before the button is disabled leave the form unchanged.
        /// </summary>
        private async void btnTransmissao_Click(object sender, EventArgs e)
        {
            if (this.versao_sistema.Equals("DEMO"))
            {
                MessageBox.Show("***VERSÃO DEMONSTRAÇÃO***" + Environment.NewLine + Environment.NewLine 
                    + "Para adquirir a versão completa entre" + Environment.NewLine
                   + "em contato por e-mail :" + Environment.NewLine + Environment.NewLine
                    + "contato@suporte.example ou pelo WhattsApp (00) 90000-0000" + Environment.NewLine + Environment.NewLine
                    + "Especificar o assunto como : ATIVAÇÃO EFINANCEIRA", "VERSÃO DEMO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool continua = true;
            // The licence service is consulted on every click unless contra_chave is set.
            if (!this.contra_chave)
            {
                continua = VerificaLicenca();
            }
            if (!continua) return;

            Boolean erro = false;

            if (continua)
            {

                // The batch files are expected directly inside the folder chosen in the tree.
                string caminho = txtLocal.Text;
                classe.transmite_assincrono transmite = new classe.transmite_assincrono();

                // Leitura do TimeOut (UI thread)
                transmite.timeoutAUX = Convert.ToInt32(txtTimeOut.Value) * 1000;

                if (gridViewTransmissao.Rows.Count > 0)
                {

                    #region certificado
                    // Fields 3, 8 and 9 of the configuration row are handed to ListaCertificados.
                    // On success the certificate is cached in the field.
                    if (cert == null)
                    {
                        classe.certificado certificado = new classe.certificado();
                        classe.Conexao conn = new classe.Conexao();
                        string command = "Select * from configuracoes where id_declarante = " + this.id_declarante;

                        string ret = conn.executeQueryComStringRetorno(command, 9);
                        if (certificado.ListaCertificados(ret.Split('|')[3].ToString(), ret.Split('|')[8].ToString(), ret.Split('|')[9].ToString()))
                        {
                            cert = certificado.cert;
                        }
                    }

                    // Without a certificate, the method stops quietly and the button is still
                    // enabled.
                    if (cert == null) return;

                    RSACryptoServiceProvider rsa = cert.PrivateKey as RSACryptoServiceProvider;
                    if (rsa != null && rsa.CspKeyContainerInfo.Removable)
                    {

                    }
                    #endregion

                    string arq = "";
                    string ambienteProt = "";
                    string caminho_retorno = "";

                    // radioButton1 is Homologação, so anything else counts as Produção.
                    ambienteProt = this.radioButton1.Checked ? "HOMOLOGAÇÃO" : "PRODUÇÃO";

                    // Return files go into a subfolder of the chosen folder. Files already present
                    // there let a later run skip batches that were already accepted.
                    caminho_retorno = caminho + "\\retorno_protocolo_assincrono";
                    if (!Directory.Exists(caminho_retorno))
                    {
                        Directory.CreateDirectory(caminho_retorno);
                    }

                    // One progress step per grid row.
                    progressBar1.Minimum = 0;
                    progressBar1.Maximum = gridViewTransmissao.Rows.Count;
                    progressBar1.Value = 0;
                    // Disabled for the whole run and re-enabled only after every task has
                    // finished.
                    btnTransmissao.Enabled = false;

                    // Homologação maps to "2" and Produção to "1". The code passes this to
                    // EnviarXMLAsyncV2 and uses it to pick the base URL below.
                    string ambiente = this.radioButton1.Checked ? "2" : "1";

                    // Both images are created once and shared by all tasks; only the UI thread
                    // assigns them to cells.
                    Bitmap imgSim = new Bitmap(global::efinanceira.Properties.Resources.sim16);
                    Image simImage = imgSim;

                    Bitmap imgNao = new Bitmap(global::efinanceira.Properties.Resources.nao16);
                    Image naoImage = imgNao;

                    var ambienteAUX = ambiente;

                    // === PROCESSAMENTO ASSÍNCRONO COM SEMAPHORE ===
                    var listaTransmitir = new System.Collections.Generic.List<Tuple<int, string>>(gridViewTransmissao.Rows.Count);
                    // Row indexes and file names are copied on the UI thread before any task
                    // starts, so the background tasks never read the grid.
                    for (int i_1 = 0; i_1 < gridViewTransmissao.Rows.Count; i_1++)
                    {

                        arq = gridViewTransmissao.Rows[i_1].Cells[0].Value.ToString();
                        listaTransmitir.Add(new Tuple<int, string>(i_1, arq));
                    }

                    // Raises the connection limit for the chosen environment's base URI and the
                    // process-wide default to 20. That exceeds the 10 sends allowed at once below.
                    var spAmbiente = System.Net.ServicePointManager.FindServicePoint(
                        new Uri(ambienteAUX.Equals("1") ? Properties.Settings.Default.UrlEfinanceiraProducao + "/" : Properties.Settings.Default.UrlEfinanceiraHomologacao + "/"));
                    // ConnectionLimit subido para acomodar 10 lotes paralelos
                    spAmbiente.ConnectionLimit = 20;
                    System.Net.ServicePointManager.DefaultConnectionLimit = 20;

                    // At most this many task bodies run at once. All tasks are created immediately
                    // and wait on the semaphore for a free slot.
                    int maxConcOverride = 10;

                    // Disposed only after WhenAll completes, so every Release call happens before
                    // disposal.
                    using (var semaforo = new System.Threading.SemaphoreSlim(maxConcOverride, maxConcOverride))
                    {
                        // These counters are shared by all tasks and changed only through
                        // Interlocked. They are read after WhenAll, when no task can still touch
                        // them.
                        int contSucesso = 0;
                        int contErro = 0;
                        int contSkip = 0;
                        int contRetries = 0;
                        long latenciaTotalMs = 0;
                        int processados2 = 0;
                        var swTotal = System.Diagnostics.Stopwatch.StartNew();
                        var tarefas = new System.Collections.Generic.List<System.Threading.Tasks.Task>(listaTransmitir.Count);

                        foreach (var item in listaTransmitir)
                        {
                            int rowIndex = item.Item1;
                            string arquivo = item.Item2;
                            string arquivoCompleto = caminho + "\\" + arquivo;
                            // Removes every ".xml" in the name. For example, "lote1_crypt.xml"
                            // gives "lote1_crypt_ret.xml" for success and
                            // "lote1_crypt_ret_erro.xml" for failure.
                            string nomeBase = arquivo.Replace(".xml", "");
                            string pathRetOk = caminho_retorno + "\\" + nomeBase + "_ret.xml";
                            string pathRetErro = caminho_retorno + "\\" + nomeBase + "_ret_erro.xml";

                            // Each lambda captures its own per-iteration copies of the index and
                            // paths declared just above.
                            var t = System.Threading.Tasks.Task.Run(async () =>
                            {
                                // Waited outside the try, so the finally releases only slots that
                                // were actually taken.
                                await semaforo.WaitAsync().ConfigureAwait(false);
                                try
                                {
                                    // Lote ja transmitido: retorno existente no disco
                                    if (System.IO.File.Exists(pathRetOk))
                                    {
                                        // The return below still passes through the finally block,
                                        // which releases this task's semaphore slot.
                                        System.Threading.Interlocked.Increment(ref contSkip);
                                        AtualizaGridAsync(rowIndex, simImage);
                                        AtualizaProgressoAsync(System.Threading.Interlocked.Increment(ref processados2));
                                        return;
                                    }

                                    // ConfigureAwait(false) keeps the rest of the task on the
                                    // thread pool. That is why every grid and progress change goes
                                    // through the BeginInvoke helpers.
                                    var resultado = await transmite
                                        .EnviarXMLAsyncV2(cert, ambiente, arquivoCompleto)
                                        .ConfigureAwait(false);

                                    // Latency is summed for every batch actually sent. Retries
                                    // count attempts beyond the first, so three attempts add 2.
                                    System.Threading.Interlocked.Add(ref latenciaTotalMs, resultado.LatenciaMs);
                                    if (resultado.TentativasFeitas > 1)
                                        System.Threading.Interlocked.Add(ref contRetries, resultado.TentativasFeitas - 1);

                                    if (resultado.Sucesso)
                                    {
                                        System.Threading.Interlocked.Increment(ref contSucesso);
                                        // The return file is written only when the response has a
                                        // body, and any write failure is ignored. The row is
                                        // marked as sent either way.
                                        try { if (!string.IsNullOrEmpty(resultado.XmlRetorno)) System.IO.File.WriteAllText(pathRetOk, resultado.XmlRetorno); }
                                        catch { }
                                        AtualizaGridAsync(rowIndex, simImage);
                                    }
                                    else
                                    {
                                        System.Threading.Interlocked.Increment(ref contErro);
                                        // erro is a local of the handler captured by every task.
                                        // It is written with Volatile.Write and read again after
                                        // WhenAll.
                                        System.Threading.Volatile.Write(ref erro, true);
                                        try
                                        {
                                            // The service's return XML is saved when it exists;
                                            // otherwise the file holds "[code] message" from the
                                            // result.
                                            string body = string.IsNullOrEmpty(resultado.XmlRetorno)
                                                ? "[" + resultado.CodigoErro + "] " + resultado.MensagemErro
                                                : resultado.XmlRetorno;
                                            System.IO.File.WriteAllText(pathRetErro, body);
                                        }
                                        catch { }
                                        AtualizaGridAsync(rowIndex, naoImage);
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    // Any exception from the send counts as an error and leaves a
                                    // return file starting with "EXCEPTION:".
                                    System.Threading.Interlocked.Increment(ref contErro);
                                    System.Threading.Volatile.Write(ref erro, true);
                                    try { System.IO.File.WriteAllText(pathRetErro, "EXCEPTION: " + ex.Message); }
                                    catch { }
                                    AtualizaGridAsync(rowIndex, naoImage);
                                }
                                finally
                                {
                                    // Runs on every path, so each task advances the progress
                                    // counter and frees its slot.
                                    AtualizaProgressoAsync(System.Threading.Interlocked.Increment(ref processados2));
                                    semaforo.Release();
                                }
                            });
                            tarefas.Add(t);
                        }

                        // ConfigureAwait(true) resumes on the UI thread, so the telemetry code,
                        // the button and the progress bar below are touched from the thread that
                        // owns them.
                        await System.Threading.Tasks.Task.WhenAll(tarefas).ConfigureAwait(true);
                        swTotal.Stop();

                        // Telemetria de desempenho (UI thread, pos-WhenAll)
                        try
                        {
                            // Skipped batches are excluded. For example, 8 successes and 2 errors
                            // with 15000 ms total latency give a 1500 ms mean; over 5 s of wall
                            // time that is 2.00 batches per second.
                            int totalAtivo = contSucesso + contErro;
                            double mediaLatencia = totalAtivo > 0 ? (double)latenciaTotalMs / totalAtivo : 0.0;
                            double lotesPorSeg = swTotal.Elapsed.TotalSeconds > 0
                                ? (totalAtivo / swTotal.Elapsed.TotalSeconds) : 0.0;
                            string tel = "================ TELEMETRIA DE TRANSMISSAO ================" + Environment.NewLine
                                + "Total wall-clock:        " + swTotal.Elapsed.ToString(@"hh\:mm\:ss\.fff") + Environment.NewLine
                                + "Lotes na grid:           " + listaTransmitir.Count + Environment.NewLine
                                + "  Sucesso:               " + contSucesso + Environment.NewLine
                                + "  Erro:                  " + contErro + Environment.NewLine
                                + "  Skipados (ja enviados):" + contSkip + Environment.NewLine
                                + "Retries acumulados:      " + contRetries + Environment.NewLine
                                + "Latencia media por lote: " + mediaLatencia.ToString("F0", System.Globalization.CultureInfo.InvariantCulture) + " ms" + Environment.NewLine
                                + "Throughput:              " + lotesPorSeg.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + " lotes/s" + Environment.NewLine
                                + "Concorrencia:            " + maxConcOverride + Environment.NewLine
                                + "==========================================================";

                            // Written to a "telemetria" folder under the application's startup
                            // path, with a new timestamped file for each run. Any failure here is
                            // ignored.
                            string folderTel = System.IO.Path.Combine(Application.StartupPath, "telemetria");
                            if (!System.IO.Directory.Exists(folderTel)) System.IO.Directory.CreateDirectory(folderTel);
                            string arqTel = System.IO.Path.Combine(folderTel, "transmissao_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt");
                            System.IO.File.WriteAllText(arqTel, tel);
                        }
                        catch { }
                    }

                    btnTransmissao.Enabled = true;
                }
                else
                {
                    // Reached when Carregar found no "_crypt" files or was never used.
                    MessageBox.Show("Não a Documentos a serem transmitidos.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Shows a warning if any batch failed, otherwise an information message. Both paths
            // reset the progress bar to an empty 0..0 range.
            bool houveErro = System.Threading.Volatile.Read(ref erro);
            if (!houveErro)
            {
                MessageBox.Show("Processo finalizado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 0;
                progressBar1.Value = 0;
            }
            else
            {
                MessageBox.Show("Processo finalizado." + Environment.NewLine + "Lote(s) com erro(s), por favor verifique os logs.", "Atenção!!!"
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);

                progressBar1.Minimum = 0;
                progressBar1.Maximum = 0;
                progressBar1.Value = 0;

            }
        }

        /// <summary>
        /// Called from pool threads. BeginInvoke queues the cell change on the UI thread without
        /// making the sending task wait. Nothing is queued once the form has no handle or is
        /// disposed, and exceptions from BeginInvoke are ignored.
        /// </summary>
        private void AtualizaGridAsync(int rowIndex, Image imagem)
        {
            if (!this.IsHandleCreated || this.IsDisposed) return;
            try
            {
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    // The row index is checked against the grid as it is when the delegate runs on
                    // the UI thread.
                    if (rowIndex >= 0 && rowIndex < gridViewTransmissao.Rows.Count)
                    {
                        gridViewTransmissao.Rows[rowIndex].Cells[4].Value = imagem;
                    }
                }));
            }
            catch { }
        }

        /// <summary>
        /// Posts a progress update only for every 50th processed item and for the item that equals
        /// the bar's Maximum. For example, 120 rows update at 50, 100 and 120.
        /// </summary>
        private void AtualizaProgressoAsync(int processados)
        {
            if (!this.IsHandleCreated || this.IsDisposed) return;
            // Atualiza a cada 50 itens (nao 1) para reduzir contencao na UI thread
            if (processados % 50 != 0 && processados != progressBar1.Maximum) return;
            try
            {
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    int v = processados;
                    // Clamps to the bar's current range, because setting Value outside
                    // Minimum..Maximum throws.
                    if (v > progressBar1.Maximum) v = progressBar1.Maximum;
                    if (v < progressBar1.Minimum) v = progressBar1.Minimum;
                    progressBar1.Value = v;
                }));
            }
            catch { }
        }

        /// <summary>
        /// Returns true only if the licence service answers with this CNPJ, today falls within the
        /// validity range (both ends inclusive), and the selected environment is allowed. If the
        /// request throws, a dialog shows an encrypted key built from the declarant's data, and the
        /// method returns false without the "not found" message.
        /// </summary>
        private bool VerificaLicenca()
        {
            bool retornoBool = false;
            bool licenca_bloqueada = false;

            using (var client = new System.Net.WebClient())
            {
                string ret_cnpj = "";
                string ret_validade_inicial = "";
                string ret_validade_final = "";
                string ret_ambiente = "";
                string ret_todos = ""; ;
                bool direto = false;

                try
                {
                     var request = new classe.MyWebRequest("http://www.licencas.example/ws_efinanceira/cliente/?cnpj=" + '"' + cnpj_declarante.Replace(",",".") + '"', "GET");
                     // Braces and brackets are stripped, so the response is parsed by position:
                     // split on ',' into fields, then on ':' within each field.
                     ret_todos = request.GetResponse().Replace("{", "").Replace("}", "").Replace("[", "").Replace("]", "");

                }
                catch (Exception errr)
                {
                    direto = true;
                    var crypt = new classe.Crypt();

                    var view_chave = new view_chave();
                    chave_cliente = crypt.Encrypt(cnpj_declarante + "|" + nome_declarante);
                    view_chave.chave = chave_cliente;
                    view_chave.ShowDialog();
                }

                if (ret_todos.Contains("cnpj"))
                {
                    // The CNPJ is the third ':'-part of the first field, so that field must
                    // contain at least two colons. The other values are the second ':'-part of
                    // fields 1 to 5.
                    ret_cnpj = ret_todos.Split(',')[0].Split(':')[2].Replace("\"", "");
                    ret_validade_inicial = ret_todos.Split(',')[1].Split(':')[1].Replace("\"", "");
                    ret_validade_final = ret_todos.Split(',')[2].Split(':')[1].Replace("\"", "");
                    ret_ambiente = ret_todos.Split(',')[3].Split(':')[1].Replace("\"", "");
                    this.HOMOLOGACAOAUX = ret_todos.Split(',')[4].Split(':')[1].Replace("\"", "");
                    this.PRODUCAOAUX = ret_todos.Split(',')[5].Split(':')[1].Replace("\"", "");

                    // The local CNPJ gets the same comma-to-dot change that was applied when
                    // building the request.
                    if (cnpj_declarante.Replace(",",".").Equals(ret_cnpj))
                    {
                        DateTime hoje = DateTime.Now.Date;
                        // Dates are parsed with the current culture. Both range messages can
                        // appear in one call.
                        if (hoje < Convert.ToDateTime(ret_validade_inicial))
                        {
                            MessageBox.Show("Licença fora do período inicial de uso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            retornoBool = false;
                            licenca_bloqueada = true;
                        }
                        if (hoje > Convert.ToDateTime(ret_validade_final))
                        {
                            MessageBox.Show("Licença fora do período final de uso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            retornoBool = false;
                            licenca_bloqueada = true;
                        }


                        bool lic_bloqueio = false;
                        // radioButton2 is Produção, so its flag from the response is checked here.
                        if (this.radioButton2.Checked)
                        {
                            if (this.PRODUCAOAUX.Equals("N"))
                            {
                                MessageBox.Show("Licença não liberada para transmissão em Produção.", "Atenção!!!", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                                retornoBool = false;
                                licenca_bloqueada = true;
                                lic_bloqueio = true;
                            }
                        }

                        if (this.radioButton1.Checked)
                        {
                            if (this.HOMOLOGACAOAUX.Equals("N"))
                            {
                                MessageBox.Show("Licença não liberada para transmissão em Homologação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                retornoBool = false;
                                licenca_bloqueada = true;
                                lic_bloqueio = true;
                            }
                        }


                        // Even if no environment flag blocks the call, the date range is checked
                        // again here. A licence whose final date is today still passes.
                        if (!lic_bloqueio)
                        {
                            if (hoje >= Convert.ToDateTime(ret_validade_inicial) && hoje <= Convert.ToDateTime(ret_validade_final))
                            {
                                retornoBool = true;
                            }
                        }
                    }
                }
                else
                {
                    // direto is true only when the request threw; the key dialog has already been
                    // shown, so no second message appears.
                    if (!direto)
                    {
                        MessageBox.Show("Licença não encontrada em nosso servidor." + Environment.NewLine + "Por favor entre em contato com o suporte : contato@suporte.example.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    retornoBool = false;
                }
                return retornoBool;
            }

        }

        private void btnInfoTimeout_Click(object sender, EventArgs e)
        {
            // Shows fixed text only; the button is hidden and disabled in the designer settings.
            MessageBox.Show("O tempo de Envio/Retorno de cada lote pode ocorrer" + Environment.NewLine +
            "entre 15 segundos à 2 minutos (120 seg.). Porém se " + Environment.NewLine +
            "dentro do tempo estabelecido não ocorrer o Envio/Retorno (timeout) será enviado o próximo lote da fila, sendo assim o lote anterior ficará pendente de arquivo de retorno da RFB. Para garantir a confiabilidade deEnvio/Retorno, execute a rotina de 'Confiabilidade de Retorno de XMLs'.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        
        /// <summary>
        /// Unchecks every node and then checks the clicked one, so usually one node is checked. Its
        /// absolute path is built by removing the root node's name from pathXMLS and appending the
        /// node's FullPath. For example, pathXMLS "C:\dados\xml" with node path "xml\empresa\lote"
        /// gives "C:\dados\" + "xml\empresa\lote".
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {    
            TreeNode clickedNode = e.Node;

            foreach (TreeNode tn in treeView.Nodes)
            {
                tn.Checked = false;
                CheckChildren(tn, false);
            }
            e.Node.Checked = true;

            int iend = e.Node.FullPath.IndexOf('\\');
            // Clicking the root node itself gives a FullPath without a separator, so txtLocal
            // keeps its previous value.
            if (iend > 0)
            {
                string s = e.Node.FullPath.Substring(0,  iend);
                this.txtLocal.Text = pathXMLS.Replace(s, "") + e.Node.FullPath;
            }            
        }

        /// <summary>
        /// Depth-first: descendants are set before their parent; the root passed in is set by the
        /// caller.
        /// </summary>
        private void CheckChildren(TreeNode rootNode, bool isChecked)
        {
            foreach (TreeNode node in rootNode.Nodes)
            {
                CheckChildren(node, isChecked);
                node.Checked = isChecked;
            }
        }

        /// <summary>
        /// Opens the current user's personal store and offers only certificates valid at this
        /// moment. It returns null if the user picks none. Otherwise it rebuilds the private key as
        /// an RSACryptoServiceProvider on the same container, provider name and type, using the
        /// machine key store flag.
        /// </summary>
        private X509Certificate2 SelecionaCertficadoToke()
        {
            X509Certificate2 cert = null;

            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Collection col = store.Certificates;
            X509Certificate2Collection sel = col.Find(X509FindType.FindByTimeValid, DateTime.Now, false);

            X509Certificate2Collection scollection = X509Certificate2UI.SelectFromCollection(sel, "Certificados Digitais", "Selecione o certificado para a operação", X509SelectionFlag.SingleSelection);

            if (scollection.Count > 0)
            {
                cert = scollection[0];
            }
            else
            {
                MessageBox.Show("Nenhum certificado selecionado.");
                return null;
            }

            store.Close();

            try
            {
               
                CspParameters cpsAux = new CspParameters();
                // The cast throws if the private key is not an RSACryptoServiceProvider. The catch
                // then shows the error and returns null.
                cpsAux.KeyContainerName = ((RSACryptoServiceProvider)cert.PrivateKey).CspKeyContainerInfo.KeyContainerName;
                cpsAux.ProviderName = ((RSACryptoServiceProvider)cert.PrivateKey).CspKeyContainerInfo.ProviderName;
                cpsAux.ProviderType = ((RSACryptoServiceProvider)cert.PrivateKey).CspKeyContainerInfo.ProviderType;
                cpsAux.Flags = CspProviderFlags.UseMachineKeyStore | CspProviderFlags.UseDefaultKeyContainer;

                RSACryptoServiceProvider newRSA = new RSACryptoServiceProvider(cpsAux);
                cert.PrivateKey = newRSA;

                return cert;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Não foi possível associar a chave privada do token. Verifique se o driver está instalado corretamente. Erro: " + ex.Message);
                return null;
            }



        }
    }
}
