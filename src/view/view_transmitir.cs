/*
 * Lists encrypted e-Financeira lot files from a folder, checks the license online, sends each lot
 * through transmite.EnviarXML with a certificate, and stores what comes back. On Load the form
 * checks the user's permission, reads the XML and return paths from configuracoes, forces TLS 1.2,
 * builds a folder tree and reads the database type. The intended order is: click a tree node to
 * fill txtLocal, press btnCarregar to fill the grid, then btnTransmissao to send. Each return is
 * scanned for MS codes to mark the row, and the lot files are moved to xml_transmitidos or
 * xml_nao_transmitidos. All returns are then bulk-loaded into protocolo. button2 re-sends lots
 * that have no saved return file, with Confiabilidade set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using efinanceira.classe;
using System.Xml;
using System.IO;
using System.Net.Security;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using System.Text.RegularExpressions;

namespace efinanceira.view
{
    public partial class view_transmitir : Form
    {
        /// <summary>
        /// Used in folder names, the license query, EnviarXML and the PUT body. Commas are turned
        /// into dots before it is compared with the license server's value.
        /// </summary>
        public String cnpj_declarante;
        public String nome_declarante;
        /// <summary>
        /// Concatenated into the configuracoes, lote and protocolo SQL and into each protocolo bulk
        /// line.
        /// </summary>
        public String id_declarante;
        /// <summary>
        /// When null, btnTransmissao fills it from the configured certificate. After that it is
        /// reused for every later transmission in this form instance.
        /// </summary>
        public X509Certificate2 cert;
        public String SchemaLocation;
        public String versao_sistema;
        public static Dictionary<string, int> mesAno = new Dictionary<string, int>();

        /// <summary>
        /// Recomputed for every lot inside the transmission loop from txtLocal minus "\xml_gerado".
        /// folderNAOTransmitidos is also shown in the final error message.
        /// </summary>
        private String folderTransmitidos;
        private String folderNAOTransmitidos;
        public string appPath = "";
        /// <summary>
        /// Filled from configuracoes column 10 by SetLocalXMLRetXML.
        /// </summary>
        public string retXMLS = "";
        /// <summary>
        /// Shared helper for the lote and protocolo queries run by VerificaTransmissao,
        /// gravaProtocolo, SqlLiteral callers and AtualizaBancoCyrerix.
        /// </summary>
        private Conexao connAux = new Conexao();

        /// <summary>
        /// Overwritten with the encrypted "cnpj|nome" text when the license server cannot be
        /// reached, and then shown in view_chave.
        /// </summary>
        public string chave_cliente = "CHAVE_CLIENTE_PLACEHOLDER";
        /// <summary>
        /// When true, btnTransmissao skips VerificaLicenca entirely and treats the license as
        /// valid.
        /// </summary>
        public Boolean contra_chave = false;

        /// <summary>
        /// Running count of events with cdRetorno "0" in one return. VerificaTransmissao adds it to
        /// lote and then sets it back to zero.
        /// </summary>
        private int ret_sucesso_xml = 0;
        public String idUser = "";
        private String folderErro = "";

        /// <summary>
        /// Root folder of the tree, taken from configuracoes column 11. treeView_NodeMouseClick
        /// rebuilds full paths from it.
        /// </summary>
        public String pathXMLS = "";
        funcoes funn = new funcoes();
        /// <summary>
        /// True only while button2 re-sends lots. In that mode an MS code alone does not mark a row
        /// as failed, and MS0022 marks it as confirmed.
        /// </summary>
        public Boolean Confiabilidade = false;
        /// <summary>
        /// Set from tpDB on Load. "MYSQL" or "SQL SERVER" picks the bulk loader, the line layout in
        /// gravaProtocoloSB and the escaping in SqlLiteral.
        /// </summary>
        public String tipoDB = "";
        /// <summary>
        /// Seeded from the highest protocolo id before each bulk load and incremented once per
        /// event line. The value is only written into SQL Server lines.
        /// </summary>
        public int lastIDProtocolo = 0;
        /// <summary>
        /// Set to the license server's homologation and production flags. "N" blocks sending to
        /// that environment in VerificaLicenca.
        /// </summary>
        public String HOMOLOGACAOAUX = "N";
        public String PRODUCAOAUX = "N";
        public view_transmitir()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The folder dialog opens at appPath plus the CNPJ with commas, dashes and slashes
        /// removed. For example, appPath "C:/xml" and "12,345-6/7" give "C:\xml\1234567". The
        /// dialog result is not checked, so txtLocal takes whatever SelectedPath holds when the
        /// dialog closes.
        /// </summary>
        private void btnProcurar_Click(object sender, EventArgs e)
        {
            String path = appPath.Replace("/", "\\") + "\\" + cnpj_declarante.Replace(",", "").Replace("-", "").Replace("/", "");

            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.SelectedPath = path;
            folderBrowserDialog1.ShowDialog();
            txtLocal.Text = folderBrowserDialog1.SelectedPath;

            // A non-empty folder gets an XML_NAO_TRANSMITIDOS subfolder, created if missing, and
            // the grid is rebuilt for the current file-type choice.
            if (!txtLocal.Text.Equals(""))
            {
                folderErro = txtLocal.Text + "\\XML_NAO_TRANSMITIDOS";

                if (!Directory.Exists(folderErro))
                {
                    System.IO.Directory.CreateDirectory(folderErro);
                }

                MontaGridTransmissao2();
            }
        }

        /// <summary>
        /// Fills the grid with every .xml or .gz file whose name contains "_crypt", whatever the
        /// file-type radio says. Each row gets a pending icon and an empty state cell.
        /// </summary>
        private void MontaGridTransmissao()
        {
            // The grid's columns are cleared first. An empty or unmatched folder therefore leaves
            // an empty grid, because the table is only bound when it has rows.
            gridViewTransmissao.Columns.Clear();

            string localArquivo = txtLocal.Text;

            if (localArquivo != "")
            {
                DataTable dtLocalArquivo = new DataTable();
                DataRow row;

                //Listando os arquivos no diretorio selecionado.
                string[] localFiles = System.IO.Directory.GetFiles(localArquivo);

                //Adicionando as colunas na datatable.
                for (int i = 0; i <= localFiles.Length - 1; i++)
                {
                    // Columns are created on the first file only. A folder with no files leaves
                    // the table without columns, but nothing is bound in that case.
                    if (i == 0)
                    {
                        dtLocalArquivo.Columns.Add("File_Name");
                        dtLocalArquivo.Columns.Add("File_Type");
                        dtLocalArquivo.Columns.Add("File_Size");
                        dtLocalArquivo.Columns.Add("Create_Date");
                        dtLocalArquivo.Columns.Add("img", typeof(Bitmap));
                        dtLocalArquivo.Columns.Add("state");
                    }

                    FileInfo fileInfo = new FileInfo(localFiles[i]);

                    FileSystemInfo dr = new FileInfo(localFiles[i]);

                    // Extension and name checks are ordinal and case-sensitive, so ".XML" or
                    // "_CRYPT" files are skipped.
                    if ((dr.Extension.Equals(".xml") || dr.Extension.Equals(".gz")) && dr.Name.Contains("_crypt"))
                    {
                        row = dtLocalArquivo.NewRow();
                        row["File_Name"] = dr.Name;
                        row["File_Type"] = dr.Extension;
                        row["File_Size"] = fileInfo.Length.ToString();
                        row["Create_Date"] = dr.CreationTime.Date.ToString("dd/MM/yyyy");

                        //Alterando imagem para o arquivo.
                        Bitmap bitMap = new Bitmap(global::efinanceira.Properties.Resources.exclamacao);
                        Image image = bitMap;

                        row["img"] = image;
                        // Column 5 is hidden later. The transmission loop stores the full return
                        // text there, and CellClick shows it.
                        row["state"] = " ";

                        dtLocalArquivo.Rows.Add(row);
                    }
                }

                if (dtLocalArquivo.Rows.Count > 0)
                {
                    gridViewTransmissao.DataSource = dtLocalArquivo;

                    // Header texts are assigned by position, so this order must follow the
                    // Columns.Add order above.
                    gridViewTransmissao.Columns[0].HeaderText = "Nome";
                    gridViewTransmissao.Columns[1].HeaderText = "Tipo";
                    gridViewTransmissao.Columns[2].HeaderText = "Tamanho";
                    gridViewTransmissao.Columns[3].HeaderText = "Data de Criação";
                    gridViewTransmissao.Columns[4].HeaderText = "Transmitido";
                    gridViewTransmissao.Columns[5].Visible = false;
                }
            }
        }

        /// <summary>
        /// Encodes the image as PNG and returns the bytes of the in-memory stream.
        /// </summary>
        public byte[] imageToByteArray(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }

        /// <summary>
        /// Sends every row of the grid as one lot. For each lot it waits two seconds, calls
        /// EnviarXML, marks the row from the MS codes or an "ERRO :" prefix, copies the crypt file
        /// and its plain companion to the success or failure folder, and deletes them from the
        /// source. After the loop it bulk-saves all returns as protocolo rows and reports whether
        /// any lot failed.
        /// </summary>
        private void btnTransmissao_Click(object sender, EventArgs e)
        {
            // A DEMO build only shows the purchase notice. Nothing is sent.
            if (versao_sistema.Equals("DEMO"))
            {
                MessageBox.Show(  "***VERSÃO DEMONSTRAÇÃO***" +System.Environment.NewLine + System.Environment.NewLine 
                                + "Para adquirir a versão completa entre" +System.Environment.NewLine 
                                + "em contato por e-mail :" +System.Environment.NewLine + System.Environment.NewLine 
                                + "suporte@licenca.example ou pelo WhattsApp (011) 90000-0000" +System.Environment.NewLine
                                + System.Environment.NewLine 
                                + "Especificar o assunto como : ATIVAÇÃO EFINANCEIRA"
                                , "VERSÃO DEMO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Boolean bRetorno = true;
                // The online license check runs only when contra_chave is false. A false result
                // stops the whole transmission.
                if (!contra_chave)
                {
                    bRetorno = VerificaLicenca();
                }

                if (bRetorno)
                {
                    string localArquivo = txtLocal.Text;
                    transmite transmitir = new transmite();

                    // Converts the spinner's seconds to milliseconds, for example 120 becomes
                    // 120000. The designer range of 15 to 800 gives 15000 to 800000.
                    transmitir.timeoutAUX = Convert.ToInt32(txtTimeOut.Value) * 1000;

                    if (gridViewTransmissao.Rows.Count > 0)
                    {
                        //obtendo o certificado
                        if (cert == null)
                        {
                            certificado certificado = new certificado();

                            Conexao conexao = new Conexao();
                            String consulta = "Select * from configuracoes where id_declarante = " + id_declarante + "";
                            // Reads the declarant's configuracoes row as pipe-separated text.
                            // Fields 3, 8 and 9 are passed to ListaCertificados, and on success
                            // its cert becomes the form's certificate.
                            String configs = conexao.executeQueryComStringRetorno(consulta, 9);

                            if (certificado.ListaCertificados(configs.Split('|')[3].ToString(), configs.Split('|')[8].ToString(), configs.Split('|')[9].ToString()))
                            {
                                cert = certificado.cert;
                            }
                        }

                        // With no certificate available, the method returns without any message or
                        // change to the grid.
                        if (cert == null)
                        {
                            return;
                        }

                        bool sFinalizado = false;
                        String ambiente = "";
                        List<String> ListaRet = new List<string>();

                        ambiente = radioButton1.Checked ? "HOMOLOGAÇÃO" : "PRODUÇÃO";

                        ListaRet.Clear();

                        // Lots are sent one at a time on the UI thread. Rows are only repainted
                        // through the explicit Refresh calls below.
                        for (int i = 0; i < gridViewTransmissao.Rows.Count; i++)
                        {
                            //thread para limitar de envios de lote
                            System.Threading.Thread.Sleep(2000);

                            Cursor.Current = Cursors.WaitCursor;

                            XmlDocument documentoXml = new XmlDocument();
                            string arq = gridViewTransmissao.Rows[i].Cells[0].Value.ToString();
                            // Only the encrypted-XML mode loads the file into documentoXml. In .gz
                            // mode an empty document is passed, and EnviarXML also receives the
                            // file path.
                            if (radioButton3.Checked)
                            {
                                documentoXml.Load(localArquivo + "\\" + arq);
                            }

                            // tpAMB is "2" for Homologação and "1" for Produção. tpAMB2 is "1" for
                            // the XML file type and "2" for the compressed one.
                            string tpAMB = radioButton1.Checked ? "2" : "1";
                            string tpAMB2 = radioButton3.Checked ? "1" : "2";

                            String arquivoRetorno = "";

                            arquivoRetorno = transmitir.EnviarXML(documentoXml, cert, arq, tpAMB, localArquivo + "\\" + arq, cnpj_declarante, tpAMB2, 
                                                                    txtLocal.Text.Replace("\\xml_gerado",""));//transmitir o arquivo;

                            String periodo = "";

                            // Only production movimento_lote or previdencia_lote files update
                            // lote. The period is the third underscore-separated part, so
                            // "movimento_lote_X_crypt.xml" gives "X".
                            if ((arq.Contains("movimento_lote") || arq.Contains("previdencia_lote")) && tpAMB.Equals("1"))
                            {
                                periodo = arq.Split('_')[2];
                                //esta função atualiza a tabela de lote, na controladora visando o controle de licença.
                                VerificaTransmissao(arquivoRetorno, periodo);
                            }

                            ListaRet.Add(arquivoRetorno);

                            //Varrendo o xml de retorno. validar se existe o reciboe ou os erros.
                            Regex regex = new Regex(@"(?:<codigo>MS\d{4}</codigo>)", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
                            MatchCollection matchCollection = regex.Matches(arquivoRetorno);

                            Boolean erroTransmissao = false;
                            Boolean foiConfirmado = false;

                            // A lot counts as a problem if the return has any MS code or starts
                            // with "ERRO :". Substring(0, 6) needs a return of at least six
                            // characters.
                            if (matchCollection.Count > 0 || arquivoRetorno.Substring(0, 6).Equals("ERRO :"))
                            {
                                // In a normal run any MS code, even MS0022, marks the row with the
                                // failure icon and sends the files to the failure folder.
                                if (matchCollection.Count > 0 && !Confiabilidade)
                                {
                                    Bitmap bitMap = new Bitmap(global::efinanceira.Properties.Resources.nao);
                                    Image image = bitMap;

                                    gridViewTransmissao.Rows[i].Cells[4].Value = image;

                                    sFinalizado = true;
                                    erroTransmissao = true;
                                }

                                // An "ERRO :" prefix shows the warning icon, which the legend
                                // labels "XML TimeOut". It also marks the lot as failed.
                                if (arquivoRetorno.Substring(0, 6).Equals("ERRO :"))
                                {
                                    Bitmap bitMap = new Bitmap(global::efinanceira.Properties.Resources.atencao16x16);
                                    Image image = bitMap;

                                    gridViewTransmissao.Rows[i].Cells[4].Value = image;

                                    sFinalizado = true;
                                    erroTransmissao = true;
                                }

                                for (int y = 0; y < matchCollection.Count; y++)
                                {
                                    if (matchCollection[y].ToString().Equals("<codigo>MS0022</codigo>"))
                                    {
                                        foiConfirmado = true;
                                        break;
                                    }
                                }

                                // In Confiabilidade mode an MS0022 turns the row green and clears
                                // the error. If MS codes are present but none is MS0022, the row
                                // keeps its pending icon and the files go to xml_transmitidos.
                                if (foiConfirmado && Confiabilidade)
                                {
                                    Bitmap bitMap = new Bitmap(global::efinanceira.Properties.Resources.sim);
                                    Image image = bitMap;

                                    gridViewTransmissao.Rows[i].Cells[4].Value = image;

                                    erroTransmissao = false;
                                }
                            }
                            else
                            {
                                Bitmap bitMap = new Bitmap(global::efinanceira.Properties.Resources.sim);
                                Image image = bitMap;

                                gridViewTransmissao.Rows[i].Cells[4].Value = image;

                                erroTransmissao = false;
                            }

                            folderTransmitidos = txtLocal.Text.Replace("\\xml_gerado","") + "\\xml_transmitidos";
                            folderNAOTransmitidos = txtLocal.Text.Replace("\\xml_gerado", "") + "\\xml_nao_transmitidos";

                            if (!Directory.Exists(folderTransmitidos))
                            {
                                System.IO.Directory.CreateDirectory(folderTransmitidos);
                            }

                            if (!Directory.Exists(folderNAOTransmitidos))
                            {
                                System.IO.Directory.CreateDirectory(folderNAOTransmitidos);
                            }

                            // Name of the unencrypted companion file, for example "lote_crypt.xml"
                            // becomes "lote.xml". Both files are copied, so a missing companion
                            // makes File.Copy throw.
                            string transmitido = arq.Replace("_crypt", "");

                            if (!erroTransmissao)
                            {
                                System.IO.File.Copy(localArquivo + "\\" + arq, folderTransmitidos + "\\" + arq, true);
                                System.IO.File.Copy(localArquivo + "\\" + transmitido, folderTransmitidos + "\\" + transmitido, true);
                            }

                            if (erroTransmissao)
                            {
                                System.IO.File.Copy(localArquivo + "\\" + arq, folderNAOTransmitidos + "\\" + arq, true);
                                System.IO.File.Copy(localArquivo + "\\" + transmitido, folderNAOTransmitidos + "\\" + transmitido, true);
                            }

                            erroTransmissao = false;

                            try
                            {
                                // Forces a collection and runs pending finalizers before the
                                // deletes. Any file handle still held by an unreachable object is
                                // then released.
                                GC.Collect();
                                GC.WaitForPendingFinalizers();

                                System.IO.File.Delete(localArquivo + "\\" + arq);
                                System.IO.File.Delete(localArquivo + "\\" + transmitido);
                            }
                            catch (Exception ex)
                            {
                                // A failed delete is reported but does not stop the loop, so the
                                // file stays in the source folder while its copy already exists.
                                MessageBox.Show("Não foi possível remover o arquivo " + arq + " da pasta de origem." + System.Environment.NewLine + ex.Message, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            // Stores the full return in the hidden column so a later click on the
                            // row can show it.
                            gridViewTransmissao.Rows[i].Cells[5].Value = arquivoRetorno;
                            gridViewTransmissao.Refresh();

                            // Progress text such as "Transmitindo 3/10", counted from one.
                            lblStatusTransmissao.Text = "Transmitindo " + (i + 1).ToString().Trim() + "/" + gridViewTransmissao.RowCount.ToString().Trim();
                            lblStatusTransmissao.Refresh();
                        }

                        Cursor.Current = Cursors.Default;

                        lblStatusTransmissao.Text = "Status : Processo finalizado...";
                        lblStatusTransmissao.Refresh();

                        // Every return from this run is saved in a single bulk load, after all
                        // lots have been sent.
                        GravaProtocolos(ListaRet, ambiente);

                        ListaRet.Clear();

                        String locArqRetorno = txtLocal.Text.Replace("\\xml_gerado", "") + "\\retorno_xmls_transmitidos";

                        // sFinalizado is set by any failed or timed-out lot, so a single problem
                        // lot switches to the error summary.
                        if (sFinalizado)
                        {
                            MessageBox.Show(  "Arquivo(s) transmitido(s) com retorno de erro ou timeout."+System.Environment.NewLine+ "XML(s) de retorno(s) com erro salvo(s) em : " +System.Environment.NewLine
                                            +  System.Environment.NewLine + locArqRetorno +System.Environment.NewLine+System.Environment.NewLine
                                            + "Arquivo(s) com erro ou timeout copiados para : " + folderNAOTransmitidos+System.Environment.NewLine, "Transmissão de Arquivos!!!"
                                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show( "Arquivo(s) transmitido(s) com sucesso."+System.Environment.NewLine+ "XML(s) de retorno salvo(s) em : " 
                                            +System.Environment.NewLine + System.Environment.NewLine + locArqRetorno, "Transmissão de Arquivos!!!"
                                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Não a Documentos a serem transmitidos.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>The protocolo rows of the returns in ListaRet (gravaProtocoloSB), loaded in one go; view_consulta_assincrona records its lot results here too.</summary>
        public void GravaProtocolos(List<String> ListaRet, String ambiente)
        {
            // lastIdCod returns pipe-delimited text, and every pipe is stripped. "|41" gives 41,
            // and an empty table gives "|0", which is 0.
            lastIDProtocolo = Convert.ToInt32(lastIdCod("protocolo").Replace("|", ""));

            StringBuilder sb = new StringBuilder();
            sb.Append(gravaProtocoloSB(ListaRet, ambiente));

            // The temp file name is fixed, so each call overwrites the previous one. UTF-8 is
            // written without a BOM so no extra bytes get into the first field of the first line.
            string pastaAux = Path.Combine(Path.GetTempPath(), "loadProtocolo.txt");

            StreamWriter sw = new StreamWriter(pastaAux, false, new UTF8Encoding(false));
            sw.Write(sb.ToString());
            sw.Close();

            // If tipoDB is neither value, nothing is loaded and the temp file is still deleted.
            if (tipoDB.Equals("MYSQL"))
            {
                DataLoadMySql(pastaAux, "protocolo");
            }

            if (tipoDB.Equals("SQL SERVER"))
            {
                DataLoadSqlServer(pastaAux, "protocolo");
            }

            string fileTemp = pastaAux;
            if (File.Exists(fileTemp))
            {
                File.Delete(fileTemp);
            }
        }

        /// <summary>
        /// Uses the current cell's row, not the event arguments. A row whose hidden state cell is
        /// empty, meaning it was never sent, opens no window.
        /// </summary>
        private void gridViewTransmissao_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string arquivoTransmitido = gridViewTransmissao.Rows[gridViewTransmissao.CurrentCell.RowIndex].Cells[5].Value.ToString();

            if (!arquivoTransmitido.Equals(""))
            {
                DisplayMensagem display = new DisplayMensagem();
                display.mensagem = arquivoTransmitido;
                display.ShowDialog();
            }
        }

        /// <summary>
        /// Queries the license web service for the CNPJ with commas turned into dots. Braces and
        /// brackets are stripped from the reply, and fields are read by position. It returns true
        /// only when the CNPJ matches, today lies between the start and end dates, and the chosen
        /// environment is released. Any request exception shows an encrypted key dialog and returns
        /// false.
        /// </summary>
        private Boolean VerificaLicenca()
        {
            Boolean vRetorno = false;
            Boolean AutorizaMensagem = false;

            using (WebClient wc = new WebClient())
            {
                string cnpj = "";
                string nome_empresa = "";
                string inicio = "";
                string fim = "";
                string dados_retorno = "";
                Boolean bErroInternet = false;

                try
                {
                    MyWebRequest myWebRequest = new MyWebRequest("http://licenca.example/ws_efinanceira/cliente/?cnpj=\"" + cnpj_declarante.Replace(",", ".") + "\"", "GET");
                    dados_retorno = myWebRequest.GetResponse().Replace("{", "").Replace("}", "").Replace("[", "").Replace("]", "");
                }
                catch (Exception ex)
                {
                    bErroInternet = true;
                    Crypt crypt = new Crypt();
                    view_chave display = new view_chave();
                    
                    //ENVIO DADOS CLIENTES POR SENHA CRIPTOGRAFADA
                    chave_cliente = crypt.Encrypt(cnpj_declarante + "|" + nome_declarante);
                    display.chave = chave_cliente;
                    display.ShowDialog();
                    return false;
                }
                
                if (!bErroInternet)
                {
                    if (dados_retorno.Contains("cnpj"))
                    {
                        // Positional parsing of comma pieces. The CNPJ is the third colon part of
                        // piece 0, for example "a":"b":"X" gives X. Start, end, name and the two
                        // environment flags are the second colon part of pieces 2, 3, 1, 4 and 5.
                        // A comma or colon inside a value moves these positions.
                        cnpj = dados_retorno.Split(',')[0].Split(':')[2].Replace("\"", "");
                        inicio = dados_retorno.Split(',')[2].Split(':')[1].Replace("\"", "");
                        fim = dados_retorno.Split(',')[3].Split(':')[1].Replace("\"", "");
                        nome_empresa = dados_retorno.Split(',')[1].Split(':')[1].Replace("\"", "");
                        HOMOLOGACAOAUX = dados_retorno.Split(',')[4].Split(':')[1].Replace("\"", "");
                        PRODUCAOAUX = dados_retorno.Split(',')[5].Split(':')[1].Replace("\"", "");
                        AutorizaMensagem = false;

                        // A reply with a different CNPJ falls through with vRetorno still false,
                        // and no message is shown.
                        if (cnpj_declarante.Replace(",", ".").Equals(cnpj))
                        {
                            DateTime dataHoje = DateTime.Now.Date;
                            // The dates are parsed with Convert.ToDateTime under the current
                            // culture. A date that cannot be parsed throws out of this method.
                            if (dataHoje < Convert.ToDateTime(inicio))
                            {
                                MessageBox.Show("Licença fora do período inicial de uso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                vRetorno = false;

                                AutorizaMensagem = true;
                            }

                            if (dataHoje > Convert.ToDateTime(fim))
                            {
                                MessageBox.Show("Licença fora do período final de uso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                vRetorno = false;

                                AutorizaMensagem = true;
                            }

                            Boolean naoLiberado = false;

                            if (radioButton2.Checked && PRODUCAOAUX.Equals("N"))
                            {
                                MessageBox.Show("Licença não liberada para transmissão em Produção.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                vRetorno = false;

                                AutorizaMensagem = true;
                                naoLiberado = true;
                            }

                            if (radioButton1.Checked && HOMOLOGACAOAUX.Equals("N"))
                            {
                                MessageBox.Show("Licença não liberada para transmissão em Homologação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                vRetorno = false;

                                AutorizaMensagem = true;
                                naoLiberado = true;
                            }

                            // Success needs both dates in range, inclusive of today, and no
                            // environment block. The earlier messages only explain which condition
                            // failed.
                            if (naoLiberado == false && dataHoje >= Convert.ToDateTime(inicio) && dataHoje <= Convert.ToDateTime(fim))
                            {
                                vRetorno = true;
                            }
                        }
                    }
                    else
                    {
                        // AutorizaMensagem is always false on this path, so a reply without "cnpj"
                        // always shows the not-found message.
                        if (AutorizaMensagem == false)
                        {
                            MessageBox.Show("Licença não encontrada em nosso servidor." + Environment.NewLine + "Por favor entre em contato com o suporte : suporte@licenca.example.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        vRetorno = false;
                    }
                }

                return vRetorno;
            }
        }

        /// <summary>
        /// Rebuilds the grid from txtLocal. It lists "_crypt" .xml files when Criptografado is
        /// checked, or "_crypt" .gz files when the compressed option is checked. An empty path
        /// clears and unbinds the grid.
        /// </summary>
        private void MontaGridTransmissao2()
        {
            string localArquivo = txtLocal.Text;
            String arquivo_auxiliar = "";

            if (localArquivo.Equals(""))
            {
                gridViewTransmissao.Columns.Clear();
                gridViewTransmissao.DataSource = null;
            }
            else
            {
                gridViewTransmissao.Columns.Clear();

                DataTable dtLocalArquivo = new DataTable();
                DataRow row;

                //Listando os arquivos no diretorio selecionado.
                string[] localFiles = Directory.GetFiles(localArquivo);

                //Adicionando as colunas na datatable.
                for (int i = 0; i <= localFiles.Length - 1; i++)
                {
                    if (i == 0)
                    {
                        dtLocalArquivo.Columns.Add("File_Name");
                        dtLocalArquivo.Columns.Add("File_Type");
                        dtLocalArquivo.Columns.Add("File_Size");
                        dtLocalArquivo.Columns.Add("Create_Date");
                        dtLocalArquivo.Columns.Add("img", typeof(Bitmap));
                        dtLocalArquivo.Columns.Add("state");
                        // Column 6 holds the plain-XML name paired with each row. It is hidden
                        // after binding.
                        dtLocalArquivo.Columns.Add("File_Name2");
                    }

                    FileInfo fileInfo = new FileInfo(localFiles[i]);

                    FileSystemInfo dr = new FileInfo(localFiles[i]);

                    // Remembers the most recent plain .xml seen in GetFiles order. Each later
                    // crypt row records that name, or an empty string if none has appeared yet.
                    if (dr.Extension.Equals(".xml") && !dr.Name.Contains("_crypt") && !dr.Extension.Equals(".gz"))
                    {
                        arquivo_auxiliar = dr.Name;
                    }

                    if (radioButton3.Checked && dr.Extension.Equals(".xml") && dr.Name.Contains("_crypt"))
                    {
                        row = dtLocalArquivo.NewRow();
                        row["File_Name"] = dr.Name;
                        row["File_Type"] = dr.Extension;
                        row["File_Size"] = fileInfo.Length.ToString();
                        row["Create_Date"] = dr.CreationTime.Date.ToString("dd/MM/yyyy");

                        //Alterando imagem para o arquivo.
                        Bitmap bitMap = new Bitmap(global::efinanceira.Properties.Resources.exclamacao);
                        Image image = bitMap;

                        row["img"] = image;
                        row["state"] = "";
                        row["File_Name2"] = arquivo_auxiliar;

                        dtLocalArquivo.Rows.Add(row);
                    }

                    if (radioButton4.Checked && dr.Extension.Equals(".gz") && dr.Name.Contains("_crypt"))
                    {
                        row = dtLocalArquivo.NewRow();
                        row["File_Name"] = dr.Name;
                        row["File_Type"] = dr.Extension;
                        row["File_Size"] = fileInfo.Length.ToString();
                        row["Create_Date"] = dr.CreationTime.Date.ToString("dd/MM/yyyy");

                        //Alterando imagem para o arquivo.
                        Bitmap bitMap = new Bitmap(global::efinanceira.Properties.Resources.exclamacao);
                        Image image = bitMap;

                        row["img"] = image;
                        row["state"] = "";
                        row["File_Name2"] = arquivo_auxiliar;

                        dtLocalArquivo.Rows.Add(row);
                    }
                }

                if (dtLocalArquivo.Rows.Count > 0)
                {
                    // Columns are cleared again right before binding so the grid generates its
                    // columns from the table. Columns 5 and 6 are then hidden.
                    gridViewTransmissao.Columns.Clear();
                    gridViewTransmissao.DataSource = dtLocalArquivo;

                    gridViewTransmissao.Columns[0].HeaderText = "Nome";
                    gridViewTransmissao.Columns[1].HeaderText = "Tipo";
                    gridViewTransmissao.Columns[2].HeaderText = "Tamanho";
                    gridViewTransmissao.Columns[3].HeaderText = "Data de Criação";
                    gridViewTransmissao.Columns[4].HeaderText = "Transmitido";
                    gridViewTransmissao.Columns[5].Visible = false;
                    gridViewTransmissao.Columns[6].Visible = false;
                }
            }
        }

        /// <summary>
        /// Changing the file type rebuilds the grid at once, so rows always match the checked
        /// option.
        /// </summary>
        private void radioButton3_Click(object sender, EventArgs e)
        {
            MontaGridTransmissao2();
        }

        private void radioButton4_Click(object sender, EventArgs e)
        {
            MontaGridTransmissao2();
        }

        /// <summary>
        /// Counts the events with cdRetorno "0" in one production return and adds that count to
        /// lote. A new row is inserted only when the declarant has no lote rows at all. Otherwise
        /// the update adds to the row for this declarant and anomes. Any exception, such as a
        /// non-XML "ERRO :" return, ends the method silently.
        /// </summary>
        private void VerificaTransmissao(string arqRetorno, String periodo)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(arqRetorno);

                XmlNodeList nodelist = doc.GetElementsByTagName("evento");

                for (int i = 0; i < nodelist.Count; i++)
                {
                    // Reads the first child of each evento, then retornoEvento/status/cdRetorno. A
                    // missing element there throws and is swallowed below.
                    string cdRetorno = nodelist[i].ChildNodes[0]["retornoEvento"]["status"]["cdRetorno"].InnerText;
                    if (cdRetorno.Equals("0"))
                    {
                        ret_sucesso_xml++;
                    }
                }

                String sql_lote = "Select count(*) from lote where id_declarante = '" + id_declarante + "'";
                String retconsulta = connAux.executeQueryComStringRetorno(sql_lote);

                if (retconsulta.Equals("0"))
                {
                    sql_lote = "Insert into lote (id_declarante,anomes,quantidade) Values(p_id,p_anomes,p_qtd)";
                    sql_lote = sql_lote.Replace("p_id", "'" + id_declarante + "'");
                    sql_lote = sql_lote.Replace("p_anomes", "'" + periodo + "'");
                    sql_lote = sql_lote.Replace("p_qtd", ret_sucesso_xml.ToString());
                    connAux.executeCommand(sql_lote);
                }
                else
                {
                    sql_lote = "update lote set quantidade = quantidade + " + ret_sucesso_xml.ToString() + " where id_declarante = '" + id_declarante + "' and anomes = '" + periodo + "'";
                    connAux.executeCommand(sql_lote);
                }

                // Reset so the next lot's count starts from zero.
                ret_sucesso_xml = 0;
            }
            catch (Exception w)
            {

            }
        }

        /// <summary>
        /// Without permission "node12" the form closes at once. SetLocalXMLRetXML can also close it
        /// when paths are missing.
        /// </summary>
        private void view_transmitir_Load(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node12"))
            {
                Close();
            }
            else
            {
                SetLocalXMLRetXML();
                // Toda requisição feita pelo .net usará o TLS 1.2
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                LoadConfigs();

                // Read last, so tipoDB is empty until Load has finished.
                tipoDB = tpDB();
            }
        }

        private void view_transmitir_Leave(object sender, EventArgs e)
        {

        }

        private void view_transmitir_Deactivate(object sender, EventArgs e)
        {

        }

        private void view_transmitir_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void view_transmitir_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// For each lote row of the declarant, reads the purchased quantity for the period from the
        /// license service. It then builds a licencas JSON with purchased and sent counts for a PUT
        /// request. Each row's failure is caught separately and shown in the status label, and the
        /// loop continues.
        /// </summary>
        private void AtualizaBancoCyrerix()
        {
            String cnpj = cnpj_declarante.Replace(",", ".");
            String nome = nome_declarante;
            DataTable dt = new DataTable();

            dt = connAux.executeQuery("Select * from lote where id_declarante = '" + id_declarante + "'");

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    try
                    {
                        lblStatusTransmissao.Text = "Status : Conectando ao WebService(CYRERIX), aguarde...";
                        lblStatusTransmissao.Refresh();

                        string anomes = dt.Rows[i][2].ToString();
                        // Stored anomes is six characters, year then month. "AAAAMM" becomes
                        // "MM/AAAA", and a shorter value throws into the catch.
                        anomes = anomes.Substring(4, 2) + "/" + anomes.Substring(0, 4);

                        string quantidade = dt.Rows[i][3].ToString(); ;
                        String qtd_adquirido = "0";

                        MyWebRequest myWebRequest = new MyWebRequest("http://licenca.example/ws_efinanceira/licenca/?cnpj=\"" + cnpj + "\"&periodo=\"" + anomes + "\"", "GET");

                        String dados_retorno = myWebRequest.GetResponse();

                        if (dados_retorno.Contains("qtd_adquirido"))
                        {
                            // Takes the second colon part of the fourth comma piece. Without
                            // "qtd_adquirido" in the reply, the purchased count stays 0.
                            qtd_adquirido = dados_retorno.Split(',')[3].Split(':')[1].Replace("\"", "");
                        }

                        Licenca licenca = new Licenca()
                        {
                            Cnpj = cnpj,
                            Nome = nome,
                            Periodo = anomes,
                            Qtd_adquirido = Convert.ToInt16(qtd_adquirido),
                            Qtd_transmitida = Convert.ToInt16(quantidade)
                        };

                        String json = Newtonsoft.Json.JsonConvert.SerializeObject(licenca);
                        json = "{\"licencas\":[" + json + "]}";

                        MyWebRequest myWebRequest2 = new MyWebRequest("http://licenca.example/ws_efinanceira/licenca/", "PUT", json);

                        lblStatusTransmissao.Text = "Status : Atualizando WebService(CYRERIX) : " + anomes + " - " + quantidade + "...";
                        lblStatusTransmissao.Refresh();
                    }
                    catch (Exception)
                    {
                        lblStatusTransmissao.Text = "Status : Erro ao atualizar banco de dados do WebService(CYRERIX)...";
                        lblStatusTransmissao.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Writes protocolo rows one INSERT at a time instead of bulk loading. For cdRetorno "1",
        /// each occurrence becomes its own row. Success occurrences (MS0022) are skipped when a row
        /// with the same recibo number already exists. Any other status inserts one row with the
        /// recibo number.
        /// </summary>
        private void gravaProtocolo(List<string> ListaRet, string ambiente)
        {
            string retorno = "";

            XmlDocument arqRetorno = new XmlDocument();

            for (int i = 0; i < ListaRet.Count; i++)
            {
                try
                {
                    arqRetorno.LoadXml(ListaRet[i]);
                }
                catch (Exception exLoadxml)
                {
                    // A return that cannot be parsed is placed on the clipboard, and the loop goes
                    // on to read evento nodes.
                    Clipboard.SetText(ListaRet[i]);
                }

                XmlNodeList nodelist = arqRetorno.GetElementsByTagName("evento");

                for (int xNod = 0; xNod < nodelist.Count; xNod++)
                {
                    string numeroRecibo = "";

                    string cnpjEmpresaDeclarante = nodelist[xNod].ChildNodes[0]["retornoEvento"]["identificacaoEmpresaDeclarante"]["cnpjEmpresaDeclarante"].InnerText;
                    string dhProcessamento = nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosRecepcaoEvento"]["dhProcessamento"].InnerText;
                    string tipoEvento = nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosRecepcaoEvento"]["tipoEvento"].InnerText;
                    string idEvento = nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosRecepcaoEvento"]["idEvento"].InnerText;
                    string hash = nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosRecepcaoEvento"]["hash"].InnerText;
                    string cdRetorno = nodelist[xNod].ChildNodes[0]["retornoEvento"]["status"]["cdRetorno"].InnerText;
                    string descRetorno = nodelist[xNod].ChildNodes[0]["retornoEvento"]["status"]["descRetorno"].InnerText;
                    string ocorrenciaTipo = "";
                    string ocorrenciaCodigo = "";
                    string ocorrenciaDescricao = "";
                    string localizacaoErroAviso = "";

                    if (cdRetorno.Equals("1"))
                    {
                        XmlNodeList ocorrencias = nodelist[xNod].ChildNodes[0]["retornoEvento"]["status"]["dadosRegistroOcorrenciaEvento"].ChildNodes;
                        // dadosReciboEntrega may be absent when there are errors. In that case the
                        // recibo stays empty, and otherwise its first child's text is used.
                        XmlNodeList dadosEntrega = nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosReciboEntrega"] == null ? null : nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosReciboEntrega"].ChildNodes;

                        for (int oc = 0; oc < ocorrencias.Count; oc++)
                        {
                            Boolean bRes = false;

                            if (dadosEntrega != null)
                            {
                                numeroRecibo = dadosEntrega[0].InnerText;
                            }

                            ocorrenciaTipo = ocorrencias[oc]["tipo"].InnerText;
                            ocorrenciaCodigo = ocorrencias[oc]["codigo"].InnerText;
                            ocorrenciaDescricao = ocorrencias[oc]["descricao"].InnerText;
                            try
                            {
                                // localizacaoErroAviso is optional. A missing element makes the
                                // indexer return null, which throws here and becomes an empty
                                // string.
                                localizacaoErroAviso = ocorrencias[oc]["localizacaoErroAviso"].InnerText;
                            }
                            catch (Exception exLocalizacao)
                            {
                                localizacaoErroAviso = "";
                            }

                            retorno = "Insert into protocolo (id_declarante,ideve,cnpj,dhproc,tpeve,hash,numrec,cdret,descret,ocortp,ocorcod,ocordesc,localizacaoerroaviso,ambiente) Values("
                                    + SqlLiteral(id_declarante) + ","
                                    + SqlLiteral(idEvento) + ","
                                    + SqlLiteral(cnpjEmpresaDeclarante) + ","
                                    + SqlLiteral(dhProcessamento) + ","
                                    + SqlLiteral(tipoEvento) + ","
                                    + SqlLiteral(hash) + ","
                                    + SqlLiteral(numeroRecibo) + ",";

                            string sql_res = "";
                            string r_res = "";

                            // MS0022 is stored as code 0, "SUCESSO", with empty occurrence fields,
                            // whatever cdRetorno was.
                            if (ocorrenciaCodigo.Equals("MS0022"))
                            {
                                retorno = retorno + "'0','SUCESSO','','','','',"
                                        + SqlLiteral(ambiente) + ")";

                                sql_res = "Select id from protocolo where numrec = " + SqlLiteral(numeroRecibo);
                                r_res = connAux.executeQueryComStringRetorno(sql_res);

                                if (!r_res.Equals(""))
                                {
                                    bRes = true;
                                }
                            }
                            else
                            {
                                retorno = retorno
                                        + SqlLiteral(cdRetorno) + ","
                                        + SqlLiteral(descRetorno) + ","
                                        + SqlLiteral(ocorrenciaTipo) + ","
                                        + SqlLiteral(ocorrenciaCodigo) + ","
                                        + SqlLiteral(ocorrenciaDescricao) + ","
                                        + SqlLiteral(localizacaoErroAviso) + ","
                                        + SqlLiteral(ambiente) + ")";

                                bRes = false;
                            }

                            if (!bRes)
                            {
                                connAux.executeCommand(retorno);
                            }
                        }
                    }
                    else
                    {
                        numeroRecibo = nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosReciboEntrega"]["numeroRecibo"].InnerText;

                        retorno = "Insert into protocolo (id_declarante,ideve,cnpj,dhproc,tpeve,hash,numrec,cdret,descret,ocortp,ocorcod,ocordesc,localizacaoerroaviso,ambiente) Values("
                                + SqlLiteral(id_declarante) + ","
                                + SqlLiteral(idEvento) + ","
                                + SqlLiteral(cnpjEmpresaDeclarante) + ","
                                + SqlLiteral(dhProcessamento) + ","
                                + SqlLiteral(tipoEvento) + ","
                                + SqlLiteral(hash) + ","
                                + SqlLiteral(numeroRecibo) + ","
                                + SqlLiteral(cdRetorno) + ","
                                + SqlLiteral(descRetorno) + ","
                                + SqlLiteral(ocorrenciaTipo) + ","
                                + SqlLiteral(ocorrenciaCodigo) + ","
                                + SqlLiteral(ocorrenciaDescricao) + ","
                                + SqlLiteral(localizacaoErroAviso) + ","
                                + SqlLiteral(ambiente) + ")";

                        connAux.executeCommand(retorno);
                    }
                }
            }
        }

        /// <summary>
        /// Quotes a value for SQL text. Null becomes '', single quotes are doubled, and under MySQL
        /// backslashes are doubled too. For example, a'b\c becomes 'a''b\\c' on MySQL and 'a''b\c'
        /// on SQL Server.
        /// </summary>
        private string SqlLiteral(string valor)
        {
            if (valor == null)
            {
                return "''";
            }

            string texto = valor.Replace("'", "''");

            if (tipoDB.Equals("MYSQL"))
            {
                texto = texto.Replace("\\", "\\\\");
            }

            return "'" + texto + "'";
        }

        /// <summary>
        /// Runs AtualizaBancoCyrerix on demand and then shows a plain completion message.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            AtualizaBancoCyrerix();
            MessageBox.Show("finalizado");
        }

        /// <summary>
        /// User "-1" is always allowed. Otherwise the column named by tag is read from permissao,
        /// and an empty result or "N" shows "Acesso negado" and returns false.
        /// </summary>
        public Boolean VerificaPermissao(String idUser, String tag)
        {
            if (idUser.Equals("-1"))
            {
                return true;
            }
            else
            {
                Conexao conexao = new Conexao();
                String consulta = "Select " + tag + " from permissao where id_usuario = '" + idUser + "'";
                String permissao = conexao.executeQueryComStringRetorno(consulta);

                if (permissao.Equals("") || permissao.Equals("N"))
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

        /// <summary>
        /// Column 11 of configuracoes is the XML path and column 10 the return path. If either is
        /// empty or no row exists, an error is shown and the form closes.
        /// </summary>
        public void SetLocalXMLRetXML()
        {
            Conexao conexao = new Conexao();

            String consulta = "Select * from configuracoes where id_declarante = " + id_declarante + "";
            String configs = conexao.executeQueryComStringRetorno(consulta, 11);
            String pathXML = "";
            String pathRetorno = "";
            if (!configs.Equals(""))
            {
                pathXML = configs.Split('|')[11].ToString();
                pathRetorno = configs.Split('|')[10].ToString();

                if (pathXML.Equals("") || pathRetorno.Equals(""))
                {
                    MessageBox.Show(  "Caminho default de geração/retorno dos XMLs não encontrado."+ System.Environment.NewLine 
                                    + "Acesse o menu Configurações e informe o caminho."
                                    , "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
                else
                {
                    appPath = pathXML;
                    retXMLS = pathRetorno;
                }
            }
            else
            {
                MessageBox.Show( "Caminho default de geração/retorno dos XMLs não encontrado."+ System.Environment.NewLine
                                +"Acesse o menu Configurações e informe o caminho."
                                , "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        /// <summary>
        /// A path containing "xml_gerado" gets a sibling xml_nao_transmitidos folder, created if
        /// missing, before the grid is rebuilt.
        /// </summary>
        private void btnCarregar_Click(object sender, EventArgs e)
        {
            if (!txtLocal.Text.Equals(""))
            {
                if (txtLocal.Text.Contains("xml_gerado"))
                {
                    folderErro = txtLocal.Text.Replace("\\xml_gerado","") + "\\xml_nao_transmitidos";

                    if (!Directory.Exists(folderErro))
                    {
                        System.IO.Directory.CreateDirectory(folderErro);
                    }
                }

                MontaGridTransmissao2();
            }
        }

        /// <summary>
        /// Builds the tree from the configured XML root. A missing folder leaves the tree empty,
        /// and the tree is not refreshed after Load.
        /// </summary>
        private void LoadConfigs()
        {
            Conexao conexao = new Conexao();

            String consulta = "Select * from configuracoes where id_declarante = " + id_declarante + "";
            String configs = conexao.executeQueryComStringRetorno(consulta, 19);

            if (!configs.Equals(""))
            {
                pathXMLS = configs.Split('|')[11].ToString();

                if (!pathXMLS.Equals(""))
                {
                    TreeNode rootNode;

                    DirectoryInfo info = new DirectoryInfo(pathXMLS);
                    if (info.Exists)
                    {
                        rootNode = new TreeNode(info.Name);
                        rootNode.Tag = info;
                        GetDirectories(info.GetDirectories(), rootNode);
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
        /// Depth-first. Each child's subtree is built before the child is attached. An unreadable
        /// folder makes GetDirectories throw out of LoadConfigs.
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

        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode newSelected = e.Node;            

            // Clears every check in the tree so only the clicked node stays checked.
            foreach (TreeNode node in treeView.Nodes)
            {
                node.Checked = false;
                CheckChildren(node, false);
            }

            e.Node.Checked = true;
            // FullPath starts with the root folder's name. Clicking the root itself has no
            // separator, so txtLocal is left unchanged.
            int indexOfSlash = e.Node.FullPath.IndexOf('\\');

            if (indexOfSlash > 0)
            {
                String path = e.Node.FullPath.Substring(0, indexOfSlash);

                // Removes the root name from pathXMLS and appends the node's full path. For
                // example, "D:\lotes\raiz" with node "raiz\emp" gives "D:\lotes\raiz\emp". Every
                // occurrence of the root name in pathXMLS is removed.
                txtLocal.Text = pathXMLS.Replace(path, "") + e.Node.FullPath;
            }
        }

        private void CheckChildren(TreeNode rootNode, bool isChecked)
        {
            foreach (TreeNode node in rootNode.Nodes)
            {
                CheckChildren(node, isChecked);
                node.Checked = isChecked;
            }
        }

        /// <summary>
        /// Returns the grid rows that have no saved return file. Four known folder suffixes are
        /// stripped from txtLocal to find the base folder, and then
        /// retorno_xmls_transmitidos\sucesso and \erro are searched. A row counts as answered when
        /// any file path there contains its name. A missing folder counts as having no files.
        /// </summary>
        private ArrayList ConfiabilidadeRetorno()
        {
            ArrayList lst_transmitidos_sem_retorno = new ArrayList();
            String lista = "";
            String caminho = txtLocal.Text.Replace("\\xml_gerado", "").Replace("\\xml_transmitidos", "").Replace("\\xml_nao_transmitidos", "").Replace("\\retorno_xmls_transmitidos", "");
            String caminhoSucesso = caminho.Replace("/", "\\") + "\\retorno_xmls_transmitidos\\sucesso\\";
            String caminhoErro = caminho.Replace("/", "\\") + "\\retorno_xmls_transmitidos\\erro\\";
            try
            {
                String[] arquivosSucesso = System.IO.Directory.Exists(caminhoSucesso) ? System.IO.Directory.GetFiles(caminhoSucesso) : new String[0];
                String[] arquivosErro = System.IO.Directory.Exists(caminhoErro) ? System.IO.Directory.GetFiles(caminhoErro) : new String[0];

                for (int i=0; i< gridViewTransmissao.Rows.Count; i++)
                {
                    String arquivo = gridViewTransmissao.Rows[i].Cells[0].Value.ToString();

                    var r = arquivosSucesso.Cast<string>().Where(p => p.Contains(arquivo));
                    var e = arquivosErro.Cast<string>().Where(p => p.Contains(arquivo));

                    if (r.Count() <= 0 && e.Count() <= 0)
                    {
                        lista = lista + arquivo + Environment.NewLine;
                        lst_transmitidos_sem_retorno.Add(arquivo);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the rows found so far are still returned. The message only goes
                // into the local text.
                lista = ex.Message.ToString();
            }

            return lst_transmitidos_sem_retorno;
        }

        /// <summary>
        /// Copies each lot lacking a return from xml_transmitidos back to xml_gerado, points
        /// txtLocal there, and calls the load and transmit handlers in sequence. Confiabilidade
        /// stays true during that re-send so that MS0022 counts as success.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Confiabilidade = true;

            if (!(gridViewTransmissao.Rows.Count > 0))
            {
                MessageBox.Show("Não há lotes para verificar.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                ArrayList transmitidos_sem_retorno = new ArrayList();

                transmitidos_sem_retorno = ConfiabilidadeRetorno();

                if (transmitidos_sem_retorno.Count > 0)
                {
                    string aux = "";

                    string arquivo = "";
                    string arquivo_cript = "";
                    string transmission_dir = txtLocal.Text.Replace("\\xml_gerado", "").Replace("\\xml_transmitidos", "").Replace("\\xml_nao_transmitidos", "").Replace("\\retorno_xmls_transmitidos", "") + "\\xml_gerado";

                    for (int i = 0; i < transmitidos_sem_retorno.Count; i++)
                    {
                        aux = aux + transmitidos_sem_retorno[i].ToString() + Environment.NewLine;

                        //arquivo e arquivo cript
                        arquivo = txtLocal.Text.Replace("\\xml_gerado","\\xml_transmitidos") + "\\" + transmitidos_sem_retorno[i].ToString();
                        arquivo_cript = arquivo.Replace("_crypt", "");

                        System.IO.File.Copy(arquivo, transmission_dir+"\\"+ transmitidos_sem_retorno[i].ToString(), true);

                        System.IO.File.Copy(arquivo_cript, transmission_dir + "\\" + transmitidos_sem_retorno[i].ToString().Replace("_crypt",""), true);
                    }

                    txtLocal.Text = transmission_dir;

                    // The load runs first so the grid lists the copied files before they are
                    // transmitted.
                    this.btnCarregar.PerformClick();
                    this.btnTransmissao.PerformClick();

                    MessageBox.Show("Processo finalizado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Todos os lotes contém retorno da RFB.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                Confiabilidade = false;
            }
        }

        /// <summary>
        /// The checked environment is shown in red and the other in black. Both handlers fire on
        /// each switch, so the colors end up consistent.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            radioButton2.ForeColor = Color.Black;

            if (radioButton1.Checked)
            {
                radioButton1.ForeColor = Color.Red;
            }
            else
            {
                radioButton1.ForeColor = Color.Black;
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            radioButton1.ForeColor = Color.Black;

            if (radioButton2.Checked)
            {
                radioButton2.ForeColor = Color.Red;
            }
            else
            {
                radioButton2.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Explains the timeout spinner and that a lot left without a return can be re-sent with
        /// the reliability button.
        /// </summary>
        private void btnInfoTimeout_Click(object sender, EventArgs e)
        {
            MessageBox.Show( "O tempo de Envio/Retorno de cada lote pode ocorrer"+System.Environment.NewLine
                            +"entre 15 segundos à 2 minutos (120 seg.). Porém se "+System.Environment.NewLine
                            +"dentro do tempo estabelecido não ocorrer o Envio/Retorno (timeout) será enviado o próximo lote da fila, "
                            +"sendo assim o lote anterior ficará pendente de arquivo de retorno da RFB. Para garantir a confiabilidade de"
                            +"Envio/Retorno, execute a rotina de 'Confiabilidade de Retorno de XMLs'.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Turns every evento of every parsable return into one semicolon-separated line for bulk
        /// loading. Semicolons are removed from values so fields cannot shift. Only the first
        /// occurrence of each event is kept. The fifteen fields must follow protocolo's physical
        /// column order, because both loaders map by position.
        /// </summary>
        private string gravaProtocoloSB(List<string> ListaRet, string ambiente)
        {
            string retorno = "";
            string retornoAux = "";

            XmlDocument arqRetorno;
            string txt = "";

            for (int i = 0; i < ListaRet.Count; i++)
            {
                arqRetorno = new XmlDocument();
                try
                {
                    arqRetorno.LoadXml(ListaRet[i]);
                }
                catch (Exception exLoadxml)
                {
                    // Unparsable returns are collected in txt. The fresh empty document then
                    // yields no evento nodes, so no line is written for them.
                    txt = txt + ListaRet[i] + Environment.NewLine;
                }

                XmlNodeList nodelist = arqRetorno.GetElementsByTagName("evento");

                for (int xNod = 0; xNod < nodelist.Count; xNod++)
                {
                    string numeroRecibo = "";

                    string cnpjEmpresaDeclarante = nodelist[xNod].ChildNodes[0]["retornoEvento"]["identificacaoEmpresaDeclarante"]["cnpjEmpresaDeclarante"].InnerText.Replace(";", "");
                    string dhProcessamento = nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosRecepcaoEvento"]["dhProcessamento"].InnerText.Replace(";", "");
                    string tipoEvento = nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosRecepcaoEvento"]["tipoEvento"].InnerText.Replace(";", "");
                    string idEvento = nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosRecepcaoEvento"]["idEvento"].InnerText.Replace(";", "");
                    string hash = nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosRecepcaoEvento"]["hash"].InnerText.Replace(";", "");
                    string cdRetorno = nodelist[xNod].ChildNodes[0]["retornoEvento"]["status"]["cdRetorno"].InnerText.Replace(";", "");
                    string descRetorno = nodelist[xNod].ChildNodes[0]["retornoEvento"]["status"]["descRetorno"].InnerText.Replace(";", "");
                    string ocorrenciaTipo = "";
                    string ocorrenciaCodigo = "";
                    string ocorrenciaDescricao = "";
                    string localizacaoErroAviso = "";

                    if (cdRetorno.Equals("1"))
                    {
                        // The XmlElement indexer returns the first child with that name, so only
                        // the first ocorrencias entry is used.
                        ocorrenciaTipo = nodelist[xNod].ChildNodes[0]["retornoEvento"]["status"]["dadosRegistroOcorrenciaEvento"]["ocorrencias"]["tipo"].InnerText.Replace(";", "");
                        ocorrenciaCodigo = nodelist[xNod].ChildNodes[0]["retornoEvento"]["status"]["dadosRegistroOcorrenciaEvento"]["ocorrencias"]["codigo"].InnerText.Replace(";", "");
                        ocorrenciaDescricao = nodelist[xNod].ChildNodes[0]["retornoEvento"]["status"]["dadosRegistroOcorrenciaEvento"]["ocorrencias"]["descricao"].InnerText.Replace(";","");

                        localizacaoErroAviso = "";
                        try
                        {
                            localizacaoErroAviso = nodelist[xNod].ChildNodes[0]["retornoEvento"]["status"]["dadosRegistroOcorrenciaEvento"]["ocorrencias"]["localizacaoErroAviso"].InnerText.Replace(";", "");
                        }
                        catch (Exception exLocalizacao)
                        {
                            localizacaoErroAviso = "";
                        }
                    }
                    else
                    {
                        numeroRecibo = nodelist[xNod].ChildNodes[0]["retornoEvento"]["dadosReciboEntrega"]["numeroRecibo"].InnerText.Replace(";", "");
                    }

                    // Incremented for every line, even under MySQL, where the value is not
                    // written.
                    lastIDProtocolo++;

                    //Ele somará +1
                    if (tipoDB.Equals("MYSQL"))
                    {
                        // MySQL lines start with an empty id field so the table assigns the id.
                        // SQL Server lines carry lastIDProtocolo, which KeepIdentity inserts as
                        // given.
                        retorno = ";p_id;p_eve;p_cnpj;p_dhproc;p_tpeve;p_hash;p_numrec;p_cdret;p_descret;p_ocortp;p_ocorcod;p_ocordesc;p_locerro;p_amb";
                    }

                    if (tipoDB.Equals("SQL SERVER"))
                    {
                        retorno = lastIDProtocolo.ToString().Trim() + ";p_id;p_eve;p_cnpj;p_dhproc;p_tpeve;p_hash;p_numrec;p_cdret;p_descret;p_ocortp;p_ocorcod;p_ocordesc;p_locerro;p_amb";
                    }

                    retorno = retorno.Replace("p_id", id_declarante);
                    retorno = retorno.Replace("p_eve", idEvento);
                    retorno = retorno.Replace("p_cnpj", cnpjEmpresaDeclarante);
                    retorno = retorno.Replace("p_dhproc", dhProcessamento);
                    retorno = retorno.Replace("p_tpeve", tipoEvento);
                    retorno = retorno.Replace("p_hash", hash);
                    retorno = retorno.Replace("p_numrec", numeroRecibo);

                    // As in gravaProtocolo, MS0022 is stored as code 0 "SUCESSO" with blank
                    // occurrence fields.
                    if (ocorrenciaCodigo.Equals("MS0022"))
                    {
                        retorno = retorno.Replace("p_cdret", "0");
                        retorno = retorno.Replace("p_descret", "SUCESSO");
                        retorno = retorno.Replace("p_ocortp", "");
                        retorno = retorno.Replace("p_ocorcod", "");
                        retorno = retorno.Replace("p_ocordesc", "");
                        retorno = retorno.Replace("p_locerro", "");
                        retorno = retorno.Replace("p_amb", ambiente);
                    }
                    else
                    {
                        retorno = retorno.Replace("p_cdret", cdRetorno);
                        retorno = retorno.Replace("p_descret", descRetorno);
                        retorno = retorno.Replace("p_ocortp", ocorrenciaTipo);
                        retorno = retorno.Replace("p_ocorcod", ocorrenciaCodigo);
                        retorno = retorno.Replace("p_ocordesc", ocorrenciaDescricao);
                        retorno = retorno.Replace("p_locerro", localizacaoErroAviso);
                        retorno = retorno.Replace("p_amb", ambiente);
                    }

                    retornoAux = retornoAux + retorno + Environment.NewLine;

                }
            }

            return retornoAux;
        }

        /// <summary>
        /// Reads server, database, user, password and type from the semicolon-separated config
        /// file. It then loads the file into the table with MySqlBulkLoader in local-infile mode,
        /// which the connection string has to allow. The table is write-locked around the load, and
        /// errors are shown in message boxes rather than thrown.
        /// </summary>
        public void DataLoadMySql(String arquivo, String tabela)
        {
            funcoes funcoes = new funcoes();

            String servidor = "";
            String nomebanco = "";
            String usuario = "";
            String senha = "";
            String tipodb = "";

            String arquivoConfig = funcoes.VerificaArqConfig();

            // With no config file the fields stay empty, so conn.Open fails and the outer catch
            // shows the error.
            if (arquivoConfig != "")
            {
                string[] conex = arquivoConfig.Split(';');

                servidor = conex[0];
                nomebanco = conex[1];
                usuario = conex[2];
                senha = conex[3];
                tipodb = conex[4];
            }

            var connStr = "server=servidor;user=usuario;database=nomebanco;port=3306;password=senha;AllowLoadLocalInfile=true";
            connStr = connStr.Replace("servidor", servidor);
            connStr = connStr.Replace("nomebanco", nomebanco);
            connStr = connStr.Replace("usuario", usuario);
            connStr = connStr.Replace("senha", senha);

            MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(connStr);

            var msbl = new MySql.Data.MySqlClient.MySqlBulkLoader(conn);
            msbl.Local = true;
            msbl.TableName = tabela;
            // Only the field terminator is set. The line terminator and the column order are the
            // loader's defaults, so lines must follow the table's column order.
            msbl.FieldTerminator = ";";
            msbl.CharacterSet = "utf8";
            msbl.FileName = arquivo;

            try
            {
                conn.Open();

                MySql.Data.MySqlClient.MySqlTransaction transaction = conn.BeginTransaction();
                MySql.Data.MySqlClient.MySqlCommand command = conn.CreateCommand();

                try
                {
                    // If the lock fails, everything is disposed and the method returns without
                    // loading.
                    command.CommandText = "LOCK TABLES " + tabela + " WRITE;";
                    command.ExecuteNonQuery();
                    transaction.Commit();
                }
                catch (MySql.Data.MySqlClient.MySqlException ex)
                {
                    MessageBox.Show("ERROR : " + System.Environment.NewLine +
                                    "FAIL LOCK TABLE " + tabela + "... : " + System.DateTime.Now.ToString() + System.Environment.NewLine);
                    command.Dispose();
                    transaction.Dispose();
                    conn.Close();
                    return;
                }

                int res = 0;

                try
                {
                    res = msbl.Load();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ERROR UPLOAD : " + System.Environment.NewLine +
                                    ex.Message.ToString());
                }

                // Unlock is attempted even after a failed load, so the table is not left locked by
                // this connection.
                try
                {
                    command.CommandText = "UNLOCK TABLES;";
                    command.ExecuteNonQuery();
                }
                catch (MySql.Data.MySqlClient.MySqlException execp)
                {
                    MessageBox.Show("ERROR : " + System.Environment.NewLine +
                        "FAIL UNLOCK TABLE " + tabela + "... : " + System.DateTime.Now.ToString() + System.Environment.NewLine + System.Environment.NewLine);
                }

                command.Dispose();
                transaction.Dispose();
                conn.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("ERROR : " + System.Environment.NewLine +
                                e.Message.ToString());
            }
        }

        /// <summary>
        /// Reads the semicolon file into a DataTable with one column per field of the first line,
        /// then copies it into the table with SqlBulkCopy. With no column mappings, the fields go
        /// to table columns by position. An empty file only closes the connection.
        /// </summary>
        public void DataLoadSqlServer(String arquivo, String tabela)
        {
            Conexao conexao = new Conexao();
            System.Data.SqlClient.SqlConnection conn = conexao.AbriConexaoSqlServer();

            DataTable dataTable=new DataTable();

            // KeepIdentity keeps the first field of each line as the id instead of letting the
            // server generate one.
            SqlBulkCopy sqlBulk = new SqlBulkCopy(conn,
    SqlBulkCopyOptions.KeepIdentity, null);

            // A timeout of 0 means no time limit, and a batch size of 0 sends all rows in one
            // batch.
            sqlBulk.BulkCopyTimeout = 0;
            sqlBulk.BatchSize = 0;
            sqlBulk.DestinationTableName = tabela;

            try
            {
                string[] file = System.IO.File.ReadAllLines(arquivo);
                if (file.Count() == 0)
                {
                    conexao.FechaConexaoSqlServer(conn);
                    return;
                }

                // build schema
                var columns = file[0].Split(';').Count();
                for (int i = 0; i < columns; i++)
                {
                    dataTable.Columns.Add(i.ToString());
                }

                for (int i = 0; i < file.Count(); i++)
                dataTable.Rows.Add(file[i].Split(';'));

                try
                {
                    sqlBulk.WriteToServer(dataTable);
                    sqlBulk.Close();
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    MessageBox.Show("FAIL BULK INSERT SQLSERVER" + tabela + "... : " + ex.ToString() + System.DateTime.Now.ToString(), "Atenção!!!"
                                     , MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("FAIL BULK INSERT SQLSERVER" + tabela + "... : " + ex.ToString() + System.DateTime.Now.ToString(), "Atenção!!!"
                                     , MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                conexao.FechaConexaoSqlServer(conn);
            }
            catch (Exception ex)
            {
                MessageBox.Show( "Erro ao executar BulkInsert SqlServer." + System.Environment.NewLine +
                                ex.ToString() + " : " + System.DateTime.Now.ToString(), "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the fifth field of the config file, or an empty string when the file is missing.
        /// Callers compare it with "MYSQL" or "SQL SERVER".
        /// </summary>
        private String tpDB()
        {
            String servidor = "";
            String nomebanco = "";
            String usuario = "";
            String senha = "";
            String tipodb = "";

            String arquivoConfig = funn.VerificaArqConfig();

            if (arquivoConfig != "")
            {
                string[] conex = arquivoConfig.Split(';');
                
                servidor = conex[0];
                nomebanco = conex[1];
                usuario = conex[2];
                senha = conex[3];
                tipodb = conex[4];
            }

            var connStr = "server=servidor;user=usuario;database=nomebanco;port=3306;password=senha";
            connStr = connStr.Replace("servidor", servidor);
            connStr = connStr.Replace("nomebanco", nomebanco);
            connStr = connStr.Replace("usuario", usuario);
            connStr = connStr.Replace("senha", senha);

            return tipodb;
        }

        /// <summary>
        /// Fetches the highest id of the table in the connection's SQL dialect. A missing value, or
        /// an unknown dialect, becomes "|0" so the caller's pipe-stripping still yields a number.
        /// </summary>
        private String lastIdCod(String tabela)
        {
            Conexao conexao = new Conexao();
            String retorno = "";
            string consulta = "";

            if (conexao.banco.Equals("MYSQL"))
            {
                consulta = "SELECT id FROM " + tabela + " order by 1  desc limit 1";
                retorno = conexao.executeQueryComStringRetorno(consulta, 1);
            }

            if (conexao.banco.Equals("SQL SERVER"))
            {
                consulta = "SELECT top 1 id FROM "+ tabela +" order by 1  desc";
                retorno = conexao.executeQueryComStringRetorno(consulta, 1);
            }

            if (retorno.Equals("|") || retorno.Equals(""))
            {
                retorno = "|0";
            }

            return retorno;
        }
    }
}
