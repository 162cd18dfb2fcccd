/*
 * Lists the XML files of a chosen folder in a grid and checks each one against the local XSD
 * schemas, marking every row as passed or failed. On load, the form checks the user's permission,
 * reads the configured folders from the configuracoes table and fills the folder tree. Clicking a
 * tree node sets the hidden txtLocal path, and loading builds the grid from that folder. A
 * sequential path and a parallel path both read this grid and store error text in the hidden sixth
 * column. The cell-click handler shows that text in a detail dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using MySql.Data.MySqlClient;

namespace efinanceira.view
{
    public partial class view_valida : Form
    {
        /// <summary>
        /// Startup folder of the executable; every schema path is built as this plus \schemas\, so
        /// the XSD files must sit beside the program.
        /// </summary>
        public string appPath = Application.StartupPath;
        /// <summary>
        /// Return-file folder, taken from field 10 of the configuration row by SetLocalXMLRetXML;
        /// it is only stored here.
        /// </summary>
        public string retXMLS = "";
        /// <summary>
        /// Generation folder from field 11 of the configuration row; btnProcurar_Click uses it as
        /// the base of the folder dialog's starting path.
        /// </summary>
        public string localXML = "";
        /// <summary>
        /// Set by the caller before the form loads; the value "-1" makes VerificaPermissao grant
        /// access without querying the database.
        /// </summary>
        public string idUser = "";
        /// <summary>
        /// Root of the folder tree filled by LoadConfigs; treeView_NodeMouseClick splices it onto
        /// the clicked node's path, and it stays empty when no folder is configured.
        /// </summary>
        public string pathXMLS = "";
        /// <summary>
        /// Set by the caller; btnProcurar_Click strips commas, hyphens and slashes from it to name
        /// the per-declarant subfolder, so it must be non-null before that button is used.
        /// </summary>
        public string cnpj_declarante;
        /// <summary>
        /// Key for both configuracoes queries; a null value is sent as an empty string.
        /// </summary>
        public string id_declarante;
        /// <summary>
        /// Compared with "DEMO" by both validate buttons, which call Equals on it, so it must be
        /// non-null before either button is clicked.
        /// </summary>
        public string versao_sistema;
        private static readonly Bitmap bmpExclamacao = Properties.Resources.exclamacao;

        public view_valida()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid from the top level of the folder in txtLocal, without recursing into
        /// subfolders. Column order matters: both validation methods write the icon into index 4
        /// and the error text into index 5, and the click handler reads index 5.
        /// </summary>
        private void MontaGridValidacao()
        {
            string path = txtLocal.Text;

            // Clearing first drops the previous folder's columns; if the new folder yields no
            // rows, DataSource is not reassigned below.
            gridViewValidacao.Columns.Clear();

            if (path != "")
            {
                DataTable tabelaValidacao = new DataTable();
                
                //gravar na tabela
                DataRow linha;

                // Process the list of xml files found in the directory.
                string[] fileEntries = Directory.GetFiles(path);

                // Columns are added inside the loop on the first pass, so a folder with no files
                // at all leaves the table with no columns and no rows.
                for (int x = 0; x <= fileEntries.Length - 1;x++)
                {
                    //cria as colunas
                    if (x == 0)
                    {
                        tabelaValidacao.Columns.Add("File_Name");
                        tabelaValidacao.Columns.Add("File_Type");
                        tabelaValidacao.Columns.Add("File_Size");
                        tabelaValidacao.Columns.Add("Create_Date");
                        tabelaValidacao.Columns.Add("img", typeof(Bitmap)); // Mono makes no image column of byte[]
                        tabelaValidacao.Columns.Add("state");
                    }

                    // Two FileInfo objects for the same path: g supplies Length, and info supplies
                    // the name, extension and creation time.
                    FileInfo g = new FileInfo(fileEntries[x]);

                    FileSystemInfo info = new FileInfo(fileEntries[x]);

                    // The comparison is case-sensitive, so ".XML" files are skipped, and so is any
                    // file whose name contains "crypt" anywhere.
                    if (info.Extension.Equals(".xml") && !info.Name.Contains("crypt"))
                    {
                        linha = tabelaValidacao.NewRow();
                        linha["File_Name"] = info.Name;
                        linha["File_Type"] = info.Extension;
                        linha["File_Size"] = g.Length.ToString();
                        // Only the date part is kept, written as day/month/year with two-digit day
                        // and month.
                        linha["Create_Date"] = info.CreationTime.Date.ToString("dd/MM/yyyy");

                        // Every new row starts with the exclamation icon, meaning not yet
                        // validated.
                        Bitmap newImage = bmpExclamacao;
                        Image img = newImage;

                        linha["img"] = img;
                        // A single space marks a row that has not been validated yet; validation
                        // later replaces it with the error text or an empty string.
                        linha["state"] = " ";

                        tabelaValidacao.Rows.Add(linha);
                    }
                }

                // Binding and header renaming happen only when at least one file qualified,
                // because the column indexes used below would not exist otherwise.
                if (tabelaValidacao.Rows.Count > 0)
                {
                    gridViewValidacao.DataSource = tabelaValidacao;
                    gridViewValidacao.Columns[0].HeaderText = "Nome";
                    gridViewValidacao.Columns[1].HeaderText = "Tipo";
                    gridViewValidacao.Columns[2].HeaderText = "Tamanho";
                    gridViewValidacao.Columns[3].HeaderText = "Data de Criação";
                    gridViewValidacao.Columns[4].HeaderText = "Erros";
                    // The state column carries the validation error text; it stays hidden and is
                    // shown only through gridViewValidacao_CellClick.
                    gridViewValidacao.Columns[5].Visible = false;

                }
            }
        }

        /// <summary>
        /// Encodes the image as PNG into an in-memory stream and returns its bytes, so the grid's
        /// byte[] img column can store it.
        /// </summary>
        public byte[] imageToByteArray(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }

        /// <summary>
        /// Opens a folder dialog preset to localXML plus a subfolder named after the declarant's
        /// digits; for example, localXML "D:/efin" and cnpj_declarante "12,34/56-7" give
        /// "D:\efin\1234567".
        /// </summary>
        private void btnProcurar_Click(object sender, EventArgs e)
        {
            string localPath = localXML.Replace("/","\\") + "\\" + cnpj_declarante.Replace(",", "").Replace("-", "").Replace("/", "");

            FolderBrowserDialog localPathFileSave = new FolderBrowserDialog();
            localPathFileSave.SelectedPath = localPath;
            // Cancel leaves the folder and the grid as they were.
            if (localPathFileSave.ShowDialog() != DialogResult.OK) return;
            txtLocal.Text = localPathFileSave.SelectedPath;

            // A folder that does not exist skips the rebuild and leaves the current grid in place.
            if (Directory.Exists(txtLocal.Text))
            {
                MontaGridValidacao();
            }
            
        }

        /// <summary>
        /// Entry to the sequential validation: the DEMO version only shows a notice, and an empty
        /// grid shows an error instead of validating.
        /// </summary>
        private void btnValidacao_Click(object sender, EventArgs e)
        {
            if (versao_sistema.Equals("DEMO"))
            {
                MessageBox.Show("***VERSÃO DEMONSTRAÇÃO***" + Environment.NewLine + Environment.NewLine + "Para adquirir a versão completa entre"
                    + Environment.NewLine + "em contato por e-mail :" + Environment.NewLine + Environment.NewLine + "contato@fornecedor.example ou pelo WhattsApp (00) 90000-0000"
                    + Environment.NewLine + Environment.NewLine+"Especificar o assunto como : ATIVAÇÃO EFINANCEIRA", "VERSÃO DEMO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (gridViewValidacao.RowCount > 0)
                {
                    ValidaDocumento();
                }
                else
                {
                    MessageBox.Show("Não a Documentos a serem validados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Validates every grid row one after another on the UI thread. It looks for each known
        /// event element by exact qualified name, so "evtMovOpFin" does not match
        /// "evtMovOpFinAnual" and "evtExclusao" does not match "evtExclusaoeFinanceira". Each match
        /// loads that event's XSD, points its xmldsig import at the local copy, saves the XSD back
        /// and calls ValidaXML. The lot envelope schema is then always checked, and an empty result
        /// marks the row as passed.
        /// </summary>
        private void ValidaDocumento()
        {
            // Set when any row fails; it chooses between the two closing messages.
            bool havaErros = false;

            Cursor.Current = Cursors.WaitCursor;

            // One validar instance is reused for every file in this sequential run.
            classe.validar gerarVal = new classe.validar();

            //limpa imagens varredura anterior
            for (int i = 0; i < gridViewValidacao.RowCount;i++)
            {
                // Every row is reset to the exclamation icon first, so rows from an earlier run
                // don't show stale pass or fail marks while this run is in progress.
                Bitmap newImage = new Bitmap(Properties.Resources.exclamacao);
                Image img = newImage;
                gridViewValidacao.Rows[i].Cells[4].Value = img;
            }

            for (int i = 0; i < gridViewValidacao.RowCount; i++)
            {
                // Rebuilds the full path from the folder text and the file name in column 0, so
                // txtLocal must still hold the folder the grid was built from.
                string pathXML = txtLocal.Text + "\\" + gridViewValidacao.Rows[i].Cells[0].Value.ToString();
                string schemaSet = "";
                string retorno = "";

                //valida XML
                //le xml
                try
                {
                XmlDocument doc = new XmlDocument();
                // The file is parsed here only to detect which event elements it contains;
                // ValidaXML is given the path and null for the document.
                doc.Load(pathXML);

                // GetElementsByTagName searches the whole tree, so the element is found at any
                // depth, including inside a lot envelope.
                XmlNodeList nodeList = doc.GetElementsByTagName("evtAberturaeFinanceira");

                XmlNodeList nodeList1 = doc.GetElementsByTagName("evtCadDeclarante");
                
                XmlNodeList nodeList2 = doc.GetElementsByTagName("evtFechamentoeFinanceira");
                
                //leiaute Antigo
                XmlNodeList nodeList3 = doc.GetElementsByTagName("evtMovOpFin");

                //leiaute Novo
                XmlNodeList nodeList3a = doc.GetElementsByTagName("evtMovOpFinAnual");

                XmlNodeList nodeList4 = doc.GetElementsByTagName("evtCadPatrocinado");

                XmlNodeList nodeList5 = doc.GetElementsByTagName("evtExclusao");
                
                //evtExclusaoeFinanceira
                XmlNodeList nodeList5a = doc.GetElementsByTagName("evtExclusaoeFinanceira");

                XmlNodeList nodeList6 = doc.GetElementsByTagName("evtCadIntermediario");

                //leiaute Previdenciario
                XmlNodeList nodeList7 = doc.GetElementsByTagName("evtMovPP");

                // Each event branch follows the same steps: load the XSD, set the second attribute
                // of its first xs:import to the local xmldsig schema path, save the XSD over
                // itself, then validate. The attribute is chosen by position, so the XSD must list
                // schemaLocation second on that import element.
                if (nodeList.Count > 0)
                {
                    XmlDocument documentoXSDAbertura = new XmlDocument();
                    documentoXSDAbertura.Load(appPath + @"\schemas\evtAberturaeFinanceira-v1_2_1.xsd");

                    XmlNodeList xsdI = documentoXSDAbertura.GetElementsByTagName("xs:import");
                    // An absolute path under appPath is written so the import resolves to the copy
                    // beside the program wherever it is installed.
                    xsdI[0].Attributes[1].Value = appPath + @"\schemas\xmldsig-core-schema.xsd";
                    documentoXSDAbertura.Save(appPath + @"\schemas\evtAberturaeFinanceira-v1_2_1.xsd");

                    schemaSet = @"http://www.eFinanceira.gov.br/schemas/evtAberturaeFinanceira/v1_2_1";

                    retorno = gerarVal.ValidaXML(pathXML, appPath + @"\schemas\evtAberturaeFinanceira-v1_2_1.xsd", schemaSet.ToString(), null);
                    
                }
                
                // The branches are independent ifs, not else-ifs, so a file containing several
                // event elements is checked against each matching schema in this order.
                if (nodeList1.Count > 0)
                {
                    XmlDocument documentoXSDCadDeclarante = new XmlDocument();
                    documentoXSDCadDeclarante.Load(appPath + @"\schemas\evtCadDeclarante-v1_2_0.xsd");

                    XmlNodeList xsdI = documentoXSDCadDeclarante.GetElementsByTagName("xs:import");
                    xsdI[0].Attributes[1].Value = appPath + @"\schemas\xmldsig-core-schema.xsd";
                    documentoXSDCadDeclarante.Save(appPath + @"\schemas\evtCadDeclarante-v1_2_0.xsd");

                    schemaSet = @"http://www.eFinanceira.gov.br/schemas/evtCadDeclarante/v1_2_0";

                    retorno = gerarVal.ValidaXML(pathXML, appPath + @"\schemas\evtCadDeclarante-v1_2_0.xsd", schemaSet.ToString(), null);
                }
                
                if (nodeList2.Count > 0)
                {
                    XmlDocument documentoXSDFech = new XmlDocument();
                    documentoXSDFech.Load(appPath + @"\schemas\evtFechamentoeFinanceira-v1_3_0.xsd");

                    XmlNodeList xsdI = documentoXSDFech.GetElementsByTagName("xs:import");
                    xsdI[0].Attributes[1].Value = appPath + @"\schemas\xmldsig-core-schema.xsd";
                    documentoXSDFech.Save(appPath + @"\schemas\evtFechamentoeFinanceira-v1_3_0.xsd");

                    schemaSet = @"http://www.eFinanceira.gov.br/schemas/evtFechamentoeFinanceira/v1_3_0";

                    retorno = gerarVal.ValidaXML(pathXML, appPath + @"\schemas\evtFechamentoeFinanceira-v1_3_0.xsd", schemaSet.ToString(), null);

                }
                
                if (nodeList3.Count > 0)
                {
                    XmlDocument documentoXSDOpPessoaFisica = new XmlDocument();
                    documentoXSDOpPessoaFisica.Load(appPath + @"\schemas\evtMovOpFin-v1_2_1.xsd");

                    XmlNodeList xsdI = documentoXSDOpPessoaFisica.GetElementsByTagName("xs:import");
                    xsdI[0].Attributes[1].Value = appPath + @"\schemas\xmldsig-core-schema.xsd";
                    documentoXSDOpPessoaFisica.Save(appPath + @"\schemas\evtMovOpFin-v1_2_1.xsd");

                    schemaSet = @"http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_3_0";

                    retorno = gerarVal.ValidaXML(pathXML, appPath + @"\schemas\evtMovOpFin-v1_2_1.xsd", schemaSet.ToString(), null);
                }
                
                if (nodeList3a.Count > 0)
                {
                    XmlDocument documentoXSDOpPessoaFisica = new XmlDocument();
                    documentoXSDOpPessoaFisica.Load(appPath + @"\schemas\evtMovOpFinAnual-v1_2_2.xsd");

                    XmlNodeList xsdI = documentoXSDOpPessoaFisica.GetElementsByTagName("xs:import");
                    xsdI[0].Attributes[1].Value = appPath + @"\schemas\xmldsig-core-schema.xsd";
                    documentoXSDOpPessoaFisica.Save(appPath + @"\schemas\evtMovOpFinAnual-v1_2_2.xsd");

                    schemaSet = @"http://www.eFinanceira.gov.br/schemas/evtMovOpFinAnual/v1_3_0";

                    retorno = gerarVal.ValidaXML(pathXML, appPath + @"\schemas\evtMovOpFinAnual-v1_2_2.xsd", schemaSet.ToString(), null);
                }

                if (nodeList7.Count > 0)
                {
                    XmlDocument documentoXSDOpPessoaFisica = new XmlDocument();
                    documentoXSDOpPessoaFisica.Load(appPath + @"\schemas\evtMovPP-v1_2_5.xsd");

                    XmlNodeList xsdI = documentoXSDOpPessoaFisica.GetElementsByTagName("xs:import");
                    xsdI[0].Attributes[1].Value = appPath + @"\schemas\xmldsig-core-schema.xsd";
                    documentoXSDOpPessoaFisica.Save(appPath + @"\schemas\evtMovPP-v1_2_5.xsd");

                    schemaSet = @"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5";

                    retorno = gerarVal.ValidaXML(pathXML, appPath + @"\schemas\evtMovPP-v1_2_5.xsd", schemaSet.ToString(), null);
                }

                if (nodeList4.Count > 0)
                {
                    XmlDocument documentoXSDOpPessoaFisica = new XmlDocument();
                    documentoXSDOpPessoaFisica.Load(appPath + @"\schemas\evtCadPatrocinado-v1_2_0.xsd");

                    XmlNodeList xsdI = documentoXSDOpPessoaFisica.GetElementsByTagName("xs:import");
                    xsdI[0].Attributes[1].Value = appPath + @"\schemas\xmldsig-core-schema.xsd";
                    documentoXSDOpPessoaFisica.Save(appPath + @"\schemas\evtCadPatrocinado-v1_2_0.xsd");

                    schemaSet = @"http://www.eFinanceira.gov.br/schemas/evtCadPatrocinado/v1_2_0";

                    retorno = gerarVal.ValidaXML(pathXML, appPath + @"\schemas\evtCadPatrocinado-v1_2_0.xsd", schemaSet.ToString(), null);
                }  
                
                if (nodeList5.Count > 0)
                {
                    XmlDocument documentoXSDOpPessoaFisica = new XmlDocument();
                    documentoXSDOpPessoaFisica.Load(appPath + @"\schemas\evtExclusao-v1_2_0.xsd");

                    XmlNodeList xsdI = documentoXSDOpPessoaFisica.GetElementsByTagName("xs:import");
                    xsdI[0].Attributes[1].Value = appPath + @"\schemas\xmldsig-core-schema.xsd";
                    documentoXSDOpPessoaFisica.Save(appPath + @"\schemas\evtExclusao-v1_2_0.xsd");

                    schemaSet = @"http://www.eFinanceira.gov.br/schemas/evtExclusao/v1_2_0";

                    retorno = gerarVal.ValidaXML(pathXML, appPath + @"\schemas\evtExclusao-v1_2_0.xsd", schemaSet.ToString(), null);
                }
                
                if (nodeList5a.Count > 0)
                {
                    XmlDocument documentoXSDOpPessoaFisica = new XmlDocument();
                    documentoXSDOpPessoaFisica.Load(appPath + @"\schemas\evtExclusaoeFinanceira-v1_2_0.xsd");

                    XmlNodeList xsdI = documentoXSDOpPessoaFisica.GetElementsByTagName("xs:import");
                    xsdI[0].Attributes[1].Value = appPath + @"\schemas\xmldsig-core-schema.xsd";
                    documentoXSDOpPessoaFisica.Save(appPath + @"\schemas\evtExclusaoeFinanceira-v1_2_0.xsd");

                    schemaSet = @"http://www.eFinanceira.gov.br/schemas/evtExclusaoeFinanceira/v1_2_0";

                    retorno = gerarVal.ValidaXML(pathXML, appPath + @"\schemas\evtExclusaoeFinanceira-v1_2_0.xsd", schemaSet.ToString(), null);
                }

                if (nodeList6.Count > 0)
                {
                    XmlDocument documentoXSDOpPessoaFisica = new XmlDocument();
                    documentoXSDOpPessoaFisica.Load(appPath + @"\schemas\evtCadIntermediario-v1_2_0.xsd");

                    XmlNodeList xsdI = documentoXSDOpPessoaFisica.GetElementsByTagName("xs:import");
                    xsdI[0].Attributes[1].Value = appPath + @"\schemas\xmldsig-core-schema.xsd";
                    documentoXSDOpPessoaFisica.Save(appPath + @"\schemas\evtCadIntermediario-v1_2_0.xsd");

                    schemaSet = @"http://www.eFinanceira.gov.br/schemas/evtCadIntermediario/v1_2_0";

                    retorno = gerarVal.ValidaXML(pathXML, appPath + @"\schemas\evtCadIntermediario-v1_2_0.xsd", schemaSet.ToString(), null);
                }


                //xsd do arquivo
                XmlDocument xsdEnvioArquivoEventos = new XmlDocument();
                xsdEnvioArquivoEventos.Load(appPath + @"\schemas\envioLoteEventosAssincrono-v1_0_0.xsd");

                schemaSet = @"http://www.eFinanceira.gov.br/schemas/envioLoteEventosAssincrono/v1_0_0";

                // The envelope check runs for every file, whatever events were found above, and
                // its errors are added to theirs.
                retorno += gerarVal.ValidaXML(pathXML, appPath + @"\schemas\envioLoteEventosAssincrono-v1_0_0.xsd", schemaSet.ToString(), null);
                }
                catch (Exception ex)
                {
                    // As in the parallel path, an unreadable file is marked as failed and the run goes on.
                    retorno += "Erro fatal na leitura do XML: " + ex.Message;
                }

                
                // A non-empty return means validation errors: the row gets the red icon and red
                // text, and the message goes into hidden column 5 for the click handler.
                if (!retorno.Equals(""))
                {
                    Bitmap newImage = new Bitmap(Properties.Resources.nao16);
                    Image img = newImage;
                    gridViewValidacao.Rows[i].Cells[4].Value = img;
                    gridViewValidacao.Rows[i].Cells[5].Value = retorno;

                    gridViewValidacao.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    // Refresh repaints now because this loop holds the UI thread, and no paint
                    // messages are processed until it ends.
                    gridViewValidacao.Refresh();

                    havaErros = true;
                }
                else
                {
                    Bitmap newImage = new Bitmap(Properties.Resources.sim16);
                    Image img = newImage;
                    gridViewValidacao.Rows[i].Cells[4].Value = img;
                    // Clearing the text keeps the click handler from opening a dialog for a row
                    // that passed in this run.
                    gridViewValidacao.Rows[i].Cells[5].Value = "";
                    gridViewValidacao.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                    gridViewValidacao.Refresh();

                }
                lblStatusValidacao.Text = "Validando " + gridViewValidacao.RowCount.ToString().Trim() + "/" + i.ToString().Trim();
                // The label is forced to repaint for the same reason as the grid.
                lblStatusValidacao.Refresh();
            }

            // Restores the cursor and status once all rows are done; the summary message reflects
            // whether any row was marked as failed.
            Cursor.Current = Cursors.Default;
            lblStatusValidacao.Text = "Status : Aguardando...";

            if (havaErros)
            {
                MessageBox.Show("Validação concluída."+Environment.NewLine+Environment.NewLine+"Atenção existem lotes com erros a serem verificados." , "Validação XSD", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Validação concluída.", "Validação XSD", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows the stored error text of the current row; rows whose hidden column 5 is empty,
        /// which are the rows that passed, open nothing.
        /// </summary>
        private void gridViewValidacao_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string msgErro = gridViewValidacao.Rows[gridViewValidacao.CurrentCell.RowIndex].Cells[5].Value.ToString().Trim();
            if (!msgErro.Equals(""))
            {
                //mostar detalhes 
                DisplayMensagem displayMensagem = new DisplayMensagem();

                // The dialog receives the text through its mensagem field before ShowDialog, which
                // blocks until the user closes it.
                displayMensagem.mensagem = msgErro;

                displayMensagem.ShowDialog();

            }
        }

        /// <summary>
        /// When idUser is "-1", access is granted without touching the database; otherwise the
        /// column named by tag is read from that user's permissao row. An empty answer (no row or
        /// an empty value) or "N" shows "Acesso negado" and returns false; any other value grants
        /// access. tag is placed directly in the SELECT list as a column name.
        /// </summary>
        public bool VerificaPermissao(string idUser, string tag)
        {
            if (idUser.Equals("-1"))//user admin liberado tudo
            {
                return true;
            }
            else
            {
                classe.Conexao objetoConexao = new classe.Conexao();
                string cmdText = "Select " + tag + " from permissao where id_usuario = '" + MySqlHelper.EscapeString(idUser) + "'";
                string retorno = objetoConexao.executeQueryComStringRetorno(cmdText);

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
        }

        /// <summary>
        /// The permission column "node11" gates the whole form, and a denial closes it before any
        /// configuration is read. Otherwise the configured folders are read first, then the tree is
        /// filled from the same configuration row.
        /// </summary>
        private void view_valida_Load(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node11"))
            {
                Close();
            }
            else
            {
                SetLocalXMLRetXML();

                //carregar a TreeView
                LoadConfigs();
            }
        }

        /// <summary>
        /// Reads the declarant's configuracoes row as one '|'-separated string, taking field 11 as
        /// the generation folder and field 10 as the return folder. If the row is missing or either
        /// field is empty, the user is told to set the paths under Configurações and the form is
        /// closed. Fields count from 0, so the row must have at least 12 fields for the indexing to
        /// succeed.
        /// </summary>
        public void SetLocalXMLRetXML()
        {
            classe.Conexao objetoConexao = new classe.Conexao();
            string cmdText = "Select * from configuracoes where id_declarante = '" + MySqlHelper.EscapeString(id_declarante ?? "") + "'";
            string retorno = objetoConexao.executeQueryComStringRetorno(cmdText, 11);

            string pathlocalXML = "";
            string pathRetXML = "";

            if (!retorno.Equals(""))
            {
                pathlocalXML = retorno.Split('|')[11].ToString();
                pathRetXML = retorno.Split('|')[10].ToString();

                if (pathlocalXML.Equals("") || pathRetXML.Equals(""))
                {
                    MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." +
                   Environment.NewLine + "Acesse o menu Configurações e informe o caminho.",
                   "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
                else
                {
                    localXML = pathlocalXML;
                    retXMLS = pathRetXML;
                }
            }
            else
            {
                //mensagem
                MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." +
                    Environment.NewLine + "Acesse o menu Configurações e informe o caminho.",
                    "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        /// <summary>
        /// Rebuilds the grid from whatever folder txtLocal currently holds, normally the one set by
        /// clicking a tree node.
        /// </summary>
        private void btnCarregar_Click(object sender, EventArgs e)
        {
            MontaGridValidacao();
        }

        /// <summary>
        /// Reads the same configuracoes row and uses field 11, the generation folder, as the tree
        /// root. GetDirectories reads the whole folder hierarchy below it at once, so a deep tree
        /// lengthens form loading. Nothing is added when the row is missing, the field is empty or
        /// the folder does not exist.
        /// </summary>
        private void LoadConfigs()
        {
            //carrega configuracoes sistema
            classe.Conexao objetoConexao = new classe.Conexao();
            string cmdText = "Select * from configuracoes where id_declarante = '" + MySqlHelper.EscapeString(id_declarante ?? "") + "'";
            string retorno = objetoConexao.executeQueryComStringRetorno(cmdText, 19);

            if (!retorno.Equals(""))
            {
                pathXMLS = retorno.Split('|')[11].ToString();
                if (!pathXMLS.Equals(""))
                {
                    TreeNode RootNode;

                    DirectoryInfo info = new DirectoryInfo(pathXMLS);
                    if (info.Exists)
                    {
                        // The root node shows only the last folder name, for example "xml" for
                        // "C:\dados\xml"; treeView_NodeMouseClick relies on this to turn node
                        // paths back into disk paths.
                        RootNode = new TreeNode(info.Name);
                        RootNode.Tag = info;
                        
                        GetDirectories(info.GetDirectories(), RootNode);
                        treeView.Nodes.Add(RootNode);
                    }
                }
                else
                {
                    pathXMLS = "";
                }
            }
        }

        /// <summary>
        /// Works depth-first: each folder's subfolders are attached to its node before that node is
        /// added to its parent, so every node is complete when it is added. Each node keeps its
        /// DirectoryInfo in Tag and uses image index 0 and the key "folder".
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
                // An exception from listing a subfolder, for example when access is denied, is not
                // caught here and propagates out to LoadConfigs.
                subSubDirs = subDir.GetDirectories();
                if (subSubDirs.Length != 0)
                {
                    GetDirectories(subSubDirs, aNode);
                }
                nodeToAddTo.Nodes.Add(aNode);
            }
        }

        /// <summary>
        /// Makes the clicked node the only checked node and maps it to a disk path in txtLocal.
        /// Example: pathXMLS "C:\dados\xml" gives the root "xml". Clicking "xml\lotes\saida" finds
        /// the first '\' at index 3 and takes "xml", which produces "C:\dados\" + "xml\lotes\saida"
        /// = "C:\dados\xml\lotes\saida".
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Every top-level node and all of its descendants are unchecked first, so at most one
            // node stays checked.
            foreach (TreeNode n in treeView.Nodes)
            {
                n.Checked = false;

                CheckChildren(n, false);
            }

            e.Node.Checked = true;

            // FullPath joins node texts with the tree's path separator, a backslash by default.
            // Clicking the root itself yields no separator, so posBarra is -1 and txtLocal keeps
            // its previous value.
            int posBarra = e.Node.FullPath.IndexOf('\\');

            if (posBarra > 0)
            {
                string nomeRaiz = e.Node.FullPath.Substring(0, posBarra);

                txtLocal.Text = pathXMLS.Replace(nomeRaiz, "") + e.Node.FullPath;
            }
            
        }

        /// <summary>
        /// Sets isChecked on every descendant of rootNode, recursing before setting each node;
        /// rootNode itself is left unchanged.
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
        /// Takes a snapshot of row indexes and paths on the UI thread, validates them with
        /// Parallel.ForEach inside Task.Run, and posts each row's result back with BeginInvoke.
        /// Because the method is async void, the click handler returns at the await and the UI
        /// stays responsive. The code after the await resumes on the UI thread and can touch
        /// controls directly. Timings accumulate in the shared ValidaTelemetria counters and are
        /// written to a file at the end.
        /// </summary>
        private async void NewValidaDocumento()
        {
            // Nova flag thread-safe (Volatile pra simples leituras sem lock)
            int existeErroFlag = 0;

            // Telemetria
            classe.ValidaTelemetria.Reset();
            // Started after the counters are reset; its elapsed time is passed to
            // ValidaTelemetria.Format at the end.
            System.Diagnostics.Stopwatch swTotal = System.Diagnostics.Stopwatch.StartNew();

            Cursor.Current = Cursors.WaitCursor;
            lblStatusValidacao.Text = "Status : Preparando schemas (XSD)...";

            // caminhos estáticos uma vez só
            string appPath = Application.StartupPath;

            // ajusta o caminho do xmldsig nos schemas
            AjustarSchemasXSD(appPath);

            // The three icons are created once, and the same Image objects are assigned to every
            // row instead of a new Bitmap per row.
            Bitmap newImage = new Bitmap(Properties.Resources.sim16);
            Image imgSim = newImage;

            Bitmap newImageNao = new Bitmap(Properties.Resources.nao16);
            Image imgNao = newImageNao;

            Bitmap newImageEx = new Bitmap(Properties.Resources.exclamacao);
            Image imgExclamacao = newImageEx;

            // limpa imagens varredura anterior
            for (int k = 0; k < gridViewValidacao.RowCount; k++)
            {
                gridViewValidacao.Rows[k].Cells[4].Value = imgExclamacao;
            }

            // monta lista de tarefas em memória para processar paralelo
            var listaParaValidar = new System.Collections.Generic.List<System.Tuple<int, string>>();
            // The grid is read only here, on the UI thread; workers get copies of the row index
            // and full path and never read grid cells themselves.
            for (int i = 0; i < gridViewValidacao.RowCount; i++)
            {
                string caminhoXML = txtLocal.Text + "\\" + gridViewValidacao.Rows[i].Cells[0].Value.ToString();
                listaParaValidar.Add(new System.Tuple<int, string>(i, caminhoXML));
            }

            // Shared by all workers and changed only through Interlocked.Increment, so each worker
            // gets a distinct count from 1 to totalArquivos.
            int processados = 0;
            int totalArquivos = listaParaValidar.Count;

            await System.Threading.Tasks.Task.Run(() =>
            {
                // At most one worker per logical processor, and each worker parses and validates a
                // whole file.
                var parallelOptions = new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount };
                
                System.Threading.Tasks.Parallel.ForEach(listaParaValidar, parallelOptions, item =>
                {
                    int rowIndex = item.Item1;
                    string caminhoXML = item.Item2;

                    string retorno = "";

                    try
                    {
                        // A fresh validar is created per file, so no validator object is shared
                        // between threads.
                        classe.validar gerarVal = new classe.validar();

                        // Only the XML parse is timed here; the elapsed ticks are added atomically
                        // to the shared XmlLoadTicks total.
                        long stBeforeLoad = System.Diagnostics.Stopwatch.GetTimestamp();
                        XmlDocument doc = new XmlDocument();
                        doc.Load(caminhoXML);
                        long stAfterLoad = System.Diagnostics.Stopwatch.GetTimestamp();
                        System.Threading.Interlocked.Add(ref classe.ValidaTelemetria.XmlLoadTicks, stAfterLoad - stBeforeLoad);

                        // Each event found appends its ValidaXML result plus a space, and the
                        // parsed doc is passed as the fourth argument. The schema file names here
                        // must match the list in AjustarSchemasXSD, or a schema's xmldsig import
                        // is never rewritten.
                        if (doc.GetElementsByTagName("evtAberturaeFinanceira").Count > 0)
                            retorno += gerarVal.ValidaXML(caminhoXML, appPath + @"\schemas\evtAberturaeFinanceira-v1_2_1.xsd", @"http://www.eFinanceira.gov.br/schemas/evtAberturaeFinanceira/v1_2_1", doc) + " ";

                        if (doc.GetElementsByTagName("evtCadDeclarante").Count > 0)
                            retorno += gerarVal.ValidaXML(caminhoXML, appPath + @"\schemas\evtCadDeclarante-v1_3_0.xsd", @"http://www.eFinanceira.gov.br/schemas/evtCadDeclarante/v1_3_0", doc) + " ";

                        if (doc.GetElementsByTagName("evtFechamentoeFinanceira").Count > 0)
                            retorno += gerarVal.ValidaXML(caminhoXML, appPath + @"\schemas\evtFechamentoeFinanceira-v1_4_0.xsd", @"http://www.eFinanceira.gov.br/schemas/evtFechamentoeFinanceira/v1_4_0", doc) + " ";

                        if (doc.GetElementsByTagName("evtMovOpFin").Count > 0)
                            retorno += gerarVal.ValidaXML(caminhoXML, appPath + @"\schemas\evtMovOpFin-v1_3_0.xsd", @"http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_3_0", doc) + " ";

                        if (doc.GetElementsByTagName("evtMovOpFinAnual").Count > 0)
                            retorno += gerarVal.ValidaXML(caminhoXML, appPath + @"\schemas\evtMovOpFinAnual-v1_3_0.xsd", @"http://www.eFinanceira.gov.br/schemas/evtMovOpFinAnual/v1_3_0", doc) + " ";

                        if (doc.GetElementsByTagName("evtMovPP").Count > 0)
                            retorno += gerarVal.ValidaXML(caminhoXML, appPath + @"\schemas\evtMovPP-v1_2_5.xsd", @"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5", doc) + " ";

                        if (doc.GetElementsByTagName("evtCadPatrocinado").Count > 0)
                            retorno += gerarVal.ValidaXML(caminhoXML, appPath + @"\schemas\evtCadPatrocinado-v1_3_0.xsd", @"http://www.eFinanceira.gov.br/schemas/evtCadPatrocinado/v1_2_0", doc) + " ";

                        if (doc.GetElementsByTagName("evtExclusao").Count > 0)
                            retorno += gerarVal.ValidaXML(caminhoXML, appPath + @"\schemas\evtExclusao-v1_2_0.xsd", @"http://www.eFinanceira.gov.br/schemas/evtExclusao/v1_2_0", doc) + " ";

                        if (doc.GetElementsByTagName("evtExclusaoeFinanceira").Count > 0)
                            retorno += gerarVal.ValidaXML(caminhoXML, appPath + @"\schemas\evtExclusaoeFinanceira-v1_2_0.xsd", @"http://www.eFinanceira.gov.br/schemas/evtExclusaoeFinanceira/v1_2_0", doc) + " ";

                        if (doc.GetElementsByTagName("evtCadIntermediario").Count > 0)
                            retorno += gerarVal.ValidaXML(caminhoXML, appPath + @"\schemas\evtCadIntermediario-v1_2_0.xsd", @"http://www.eFinanceira.gov.br/schemas/evtCadIntermediario/v1_2_0", doc) + " ";

                        // Envio do lote sempre testado
                        retorno += gerarVal.ValidaXML(caminhoXML, appPath + @"\schemas\envioLoteEventosAssincrono-v1_0_0.xsd", @"http://www.eFinanceira.gov.br/schemas/envioLoteEventosAssincrono/v1_0_0", doc);
                    }
                    catch (Exception ex)
                    {
                        // Any exception from parsing or validating ends up here; earlier appended
                        // results are kept, and the file is marked as failed with the exception
                        // message.
                        retorno += $"Erro fatal na leitura do XML: {ex.Message}";
                    }

                    // A whitespace-only result counts as success because passing checks still
                    // append a separator. A file with two passing events and a passing envelope
                    // yields two spaces, which IsNullOrWhiteSpace treats as no error.
                    bool houveErro = !String.IsNullOrWhiteSpace(retorno);

                    if (houveErro)
                    {
                        System.Threading.Interlocked.Exchange(ref existeErroFlag, 1);
                    }

                    // Trim drops the separators around the messages before they are stored for the
                    // detail dialog.
                    string errosCapturado = houveErro ? retorno.Trim() : null;

                    // contador de arquivos processados
                    int novoP = System.Threading.Interlocked.Increment(ref processados);

                    // The timed span covers only the BeginInvoke call, which queues the update and
                    // returns; UiUpdateTicks therefore measures posting cost, not the time the UI
                    // thread spends updating the grid.
                    long stBeforeUI = System.Diagnostics.Stopwatch.GetTimestamp();

                    // Progresso Granular de 500 em 500 (baixo overhead mas útil)
                    bool atualizaStatus = (novoP % 500 == 0 || novoP == totalArquivos);

                    // The status label changes every 500th file and on the last one; with 1,200
                    // files it changes at 500, 1,000 and 1,200. Updates are skipped when the form
                    // has no handle or has been disposed, since BeginInvoke needs a live handle.
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        // The queued lambda captures per-file locals (rowIndex, houveErro,
                        // errosCapturado), so each update applies to its own row even though
                        // updates arrive in completion order.
                        this.BeginInvoke(new Action(() =>
                        {
                            // Controle do DataGridView
                            if (houveErro)
                            {
                                // Uses the same icon, text and colour scheme as the sequential
                                // path, so the click handler and the legend behave the same for
                                // both.
                                gridViewValidacao.Rows[rowIndex].Cells[4].Value = imgNao;
                                gridViewValidacao.Rows[rowIndex].Cells[5].Value = errosCapturado;
                                gridViewValidacao.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Red;
                            }
                            else
                            {
                                gridViewValidacao.Rows[rowIndex].Cells[4].Value = imgSim;
                                gridViewValidacao.Rows[rowIndex].Cells[5].Value = "";
                                gridViewValidacao.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black;
                            }
                            
                            if (atualizaStatus)
                            {
                                lblStatusValidacao.Text = $"Validando {novoP} / {totalArquivos}";
                            }

                        }));
                    }

                    long stAfterUI = System.Diagnostics.Stopwatch.GetTimestamp();
                    System.Threading.Interlocked.Add(ref classe.ValidaTelemetria.UiUpdateTicks, stAfterUI - stBeforeUI);
                    // Incremented even when the UI update was skipped, so FilesProcessed counts
                    // files validated, not rows repainted.
                    System.Threading.Interlocked.Increment(ref classe.ValidaTelemetria.FilesProcessed);
                });
            });

            // Restaurações
            Cursor.Current = Cursors.Default;
            // Parallel.ForEach has finished every file by this point, and the cursor and status
            // label are reset on the UI thread.
            lblStatusValidacao.Text = "Status : Aguardando...";

            swTotal.Stop();
            
            // Gravar Telemetria local para inspeção
            try
            {
                // Writes to telemetria\valida_yyyyMMdd_HHmmss.txt under the program folder,
                // creating the folder if needed; two runs finishing in the same second share a
                // name, and the later write overwrites the earlier one.
                string telemetria = classe.ValidaTelemetria.Format(swTotal.Elapsed);
                string folder = System.IO.Path.Combine(Application.StartupPath, "telemetria");
                if (!System.IO.Directory.Exists(folder)) System.IO.Directory.CreateDirectory(folder);
                string arq = System.IO.Path.Combine(folder, "valida_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt");
                System.IO.File.WriteAllText(arq, telemetria);
            }
            catch { /* Silencia falha de IO ao gravar telemetria */ }

            // Read after all workers are done; a 1 from any worker selects the error summary.
            bool houveErroFinal = System.Threading.Volatile.Read(ref existeErroFlag) == 1;

            if (houveErroFinal)
            {
                MessageBox.Show("Validação concluída.\n\nAtenção existem lotes com erros a serem verificados.", "Validação XSD", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Validação concluída com sucesso.", "Validação XSD", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Points the first xs:import of each listed event schema at the local
        /// xmldsig-core-schema.xsd. It runs once, before the parallel workers start, so no worker
        /// writes an XSD file while another may be reading it. Missing schema files are skipped,
        /// and a file is saved only when its schemaLocation differs from the local path, so
        /// repeated runs leave the files untouched. The lookup matches the literal prefix "xs", and
        /// the envelope schema is not in the list.
        /// </summary>
        private void AjustarSchemasXSD(string appPath)
        {
            // Ajusta o schemaLocation do xmldsig em cada schema de evento
            string[] schemas = {
                @"evtAberturaeFinanceira-v1_2_1.xsd",
                @"evtCadDeclarante-v1_3_0.xsd",
                @"evtFechamentoeFinanceira-v1_4_0.xsd",
                @"evtMovOpFin-v1_3_0.xsd",
                @"evtMovOpFinAnual-v1_3_0.xsd",
                @"evtMovPP-v1_2_5.xsd",
                @"evtCadPatrocinado-v1_3_0.xsd",
                @"evtExclusao-v1_2_0.xsd",
                @"evtExclusaoeFinanceira-v1_2_0.xsd",
                @"evtCadIntermediario-v1_2_0.xsd"
            };
            
            string refPath = appPath + @"\schemas\xmldsig-core-schema.xsd";

            foreach (var schema in schemas)
            {
                string path = appPath + @"\schemas\" + schema;
                if (File.Exists(path))
                {
                    // Roda xml load
                    XmlDocument xsdDoc = new XmlDocument();
                    xsdDoc.Load(path);
                    XmlNodeList xsdI = xsdDoc.GetElementsByTagName("xs:import");
                    // The attribute is looked up by name rather than by position, and a schema
                    // without an import or without schemaLocation is left unchanged.
                    if (xsdI.Count > 0 && xsdI[0].Attributes["schemaLocation"] != null)
                    {
                        // grava somente quando o caminho mudou
                        if (xsdI[0].Attributes["schemaLocation"].Value != refPath)
                        {
                            xsdI[0].Attributes["schemaLocation"].Value = refPath;
                            xsdDoc.Save(path);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same DEMO and empty-grid checks as btnValidacao_Click, then starts the
        /// parallel validation. NewValidaDocumento is not awaited, so this handler returns as soon
        /// as that method reaches its await.
        /// </summary>
        private void btnNewValida_Click(object sender, EventArgs e)
        {
            if (versao_sistema.Equals("DEMO"))
            {
                MessageBox.Show("***VERSÃO DEMONSTRAÇÃO***" + Environment.NewLine + Environment.NewLine + "Para adquirir a versão completa entre"
                    + Environment.NewLine + "em contato por e-mail :" + Environment.NewLine + Environment.NewLine + "contato@fornecedor.example ou pelo WhattsApp (00) 90000-0000"
                    + Environment.NewLine + Environment.NewLine + "Especificar o assunto como : ATIVAÇÃO EFINANCEIRA", "VERSÃO DEMO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (gridViewValidacao.RowCount > 0)
                {
                    NewValidaDocumento();
                }
                else
                {
                    MessageBox.Show("Não a Documentos a serem validados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }
    }
}
