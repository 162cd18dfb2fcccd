/*
 * Shows a form that lists the XML files in a chosen folder and checks each one against an XSD
 * schema picked by the event element the file contains. On Load, VerificaPermissao checks idUser
 * against the "node11" permission column, then SetLocalXMLRetXML and LoadConfigs read folder paths
 * from the configuracoes row of id_declarante and fill the tree with the subfolders of the XML
 * path. Clicking a tree node writes that folder into txtLocal. btnCarregar lists the folder's .xml
 * files in the grid, and btnValidacao runs ValidaDocumento. ValidaDocumento puts a status icon in
 * grid column 4 and the error text in hidden column 5, which a cell click opens in
 * DisplayMensagem. The caller sets the public fields before showing the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Application = System.Windows.Forms.Application;

namespace efinanceira.view
{
    public partial class view_valida : Form
    {
        /// <summary>
        /// Used only by btnProcurar_Click, which strips commas, hyphens and slashes from it to
        /// build the starting folder name.
        /// </summary>
        public string cnpj_declarante;
        /// <summary>
        /// Key of the configuracoes lookup in both SetLocalXMLRetXML and LoadConfigs; a null value
        /// is queried as an empty string.
        /// </summary>
        public string id_declarante;
        /// <summary>
        /// Compared with "DEMO" when validation is clicked, so it must be non-null by then because
        /// Equals is called on it.
        /// </summary>
        public string versao_sistema;

        #region Codigo

        /// <summary>
        /// Base folder for every schema path: each XSD is read from appPath plus "\schemas\".
        /// </summary>
        public string appPath = Application.StartupPath;
        /// <summary>
        /// Filled from field 10 of the configuration row by SetLocalXMLRetXML.
        /// </summary>
        public string retXMLS = "";
        /// <summary>
        /// Filled from field 11 of the configuration row; btnProcurar_Click uses it as the root of
        /// its starting folder.
        /// </summary>
        public string localXML = "";
        #endregion

        /// <summary>
        /// Only builds the controls; the database reads wait for the Load event, so fields set
        /// between construction and Show still take effect.
        /// </summary>
        public view_valida()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid from the folder in txtLocal.Text. It keeps only top-level files whose
        /// extension is exactly ".xml" and whose name does not contain "crypt". Each row starts
        /// with the exclamation icon as PNG bytes and a blank state. An empty txtLocal only clears
        /// the columns.
        /// </summary>
        private void MontaGridValidacao()
        {
            string pathXML = txtLocal.Text;
            // Clears the old columns first, so that the header texts and the hidden column are set
            // up again for the new DataSource.
            gridViewValidacao.Columns.Clear();

            if (pathXML != "")
            {
                var dt = new DataTable();
                DataRow row;

                // Lists only the files directly in the folder; subfolders are not searched.
                String[] arquivos = System.IO.Directory.GetFiles(pathXML);
                for (int i = 0; i <= arquivos.Length - 1; i++)
                {
                    // The columns are added only when there is at least one file. For an empty
                    // folder the table stays without columns and rows, and the Count check below
                    // leaves the grid unbound.
                    if (i == 0)
                    {
                        dt.Columns.Add("File_Name");
                        dt.Columns.Add("File_Type");
                        dt.Columns.Add("File_Size");
                        dt.Columns.Add("Create_Date");
                        // A byte[] column makes the DataGridView generate an image column, so the
                        // PNG bytes show as the status icon.
                        dt.Columns.Add("img", typeof(Byte[]));
                        // Holds the validation message; it is hidden in the grid and read back by
                        // gridViewValidacao_CellClick.
                        dt.Columns.Add("state");
                    }

                    // The same path is wrapped twice; this instance supplies the file length in
                    // bytes.
                    System.IO.FileInfo InfoArquivo = new System.IO.FileInfo(arquivos[i]);
                    System.IO.FileSystemInfo Info = new System.IO.FileInfo(arquivos[i]);

                    // String.Equals is ordinal and case-sensitive, so a file named "a.XML" is
                    // skipped.
                    if (Info.Extension.Equals(".xml"))
                    {
                        // The "crypt" test is also case-sensitive, so a name containing "Crypt" is
                        // still listed.
                        if (!Info.Name.Contains("crypt"))
                        {
                            row = dt.NewRow();
                            row["File_Name"] = Info.Name;
                            row["File_Type"] = Info.Extension;
                            row["File_Size"] = InfoArquivo.Length.ToString();
                            // Only the date part of the creation time is kept, written as
                            // day/month/year with slashes.
                            row["Create_Date"] = Info.CreationTime.Date.ToString("dd/MM/yyyy");

                            // The using block disposes the bitmap after imageToByteArray has
                            // copied it into PNG bytes, so the row keeps no reference to it.
                            using (Bitmap imgIcon = new Bitmap(Properties.Resources.exclamacao))
                            {
                                Image img = imgIcon;

                                row["img"] = imageToByteArray(img);
                            }
                            // A single space rather than an empty string; the cell-click handler
                            // trims it, so the row counts as having no message.
                            row["state"] = " ";
                            dt.Rows.Add(row);

                        }
                    }
                }

                // Binds only when some file passed the filters. Indexes 0 to 5 follow the order in
                // which the columns were added.
                if (dt.Rows.Count > 0)
                {
                    gridViewValidacao.DataSource = dt;
                    gridViewValidacao.Columns[0].HeaderText = "Nome";
                    gridViewValidacao.Columns[1].HeaderText = "Tipo";
                    gridViewValidacao.Columns[2].HeaderText = "Tamanho";
                    gridViewValidacao.Columns[3].HeaderText = "Data de Criação";
                    // The icon column carries the "Erros" header, and the message column (5) is
                    // hidden from view.
                    gridViewValidacao.Columns[4].HeaderText = "Erros";
                    gridViewValidacao.Columns[5].Visible = false;
                }

            }
        }

        /// <summary>
        /// Encodes the image as PNG into a memory stream and returns the bytes written, ready for
        /// the byte[] grid column.
        /// </summary>
        public byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();

            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            // Builds the folder the dialog opens on: localXML with forward slashes turned into
            // backslashes, then a backslash, then the CNPJ without ',', '-' or '/'. For example
            // "C:/xml" and "12,345-6/7" give "C:\xml\1234567".
            string vCaminho = localXML.Replace("/", "\\") + "\\" + cnpj_declarante.Replace(",", "").Replace("-", "").Replace("/", "");

            FolderBrowserDialog diagOpen = new FolderBrowserDialog();
            diagOpen.SelectedPath = vCaminho;
            // If the dialog is cancelled, both txtLocal and the grid stay as they were.
            if (diagOpen.ShowDialog() != DialogResult.OK) return;
            txtLocal.Text = diagOpen.SelectedPath;

            // The grid is rebuilt only when the chosen folder still exists.
            if (Directory.Exists(txtLocal.Text))
            {
                MontaGridValidacao();
            }
        }

        /// <summary>
        /// In the DEMO version this only shows a notice. Otherwise it validates only when the grid
        /// has rows.
        /// </summary>
        private void btnValidacao_Click(object sender, EventArgs e)
        {
            if (versao_sistema.Equals("DEMO"))
            {
                MessageBox.Show("***VERSÃO DEMONSTRAÇÃO***" + Environment.NewLine + Environment.NewLine + "Para adquirir a versão completa entre" + Environment.NewLine +
                     "em contato por e-mail :" + Environment.NewLine + Environment.NewLine +
                     "contato@fornecedor.example ou pelo WhattsApp (000) 00000-0000" + Environment.NewLine + Environment.NewLine +
                     "Especificar o assunto como : ATIVAÇÃO EFINANCEIRA"
                     , "VERSÃO DEMO",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // AllowUserToAddRows is false, so RowCount holds only file rows and no empty
                // new-row line.
                if (gridViewValidacao.RowCount <= 0)
                {
                    MessageBox.Show("Não a Documentos a serem validados."
                        , "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    ValidaDocumento();

            }


        }


        /// <summary>
        /// Runs two passes over the grid rows. The first resets every icon to the exclamation mark.
        /// The second loads each file, validates it against the XSD of each event element found,
        /// and then, if no message was produced, against the batch schema. Each row is marked with
        /// an icon, the message and a text colour, and a final dialog says whether any row failed.
        /// </summary>
        private void ValidaDocumento()
        {
            bool erro = false;
            Cursor.Current = Cursors.WaitCursor;
            classe.validar tVal = new classe.validar();

            // Resetting all icons first means results from an earlier run do not remain on rows
            // the second pass has not reached yet.
            for (int i = 0; i < gridViewValidacao.RowCount; i++)
            {
                Bitmap imgIcon = new Bitmap(Properties.Resources.exclamacao);
                Image img = imgIcon;
                gridViewValidacao.Rows[i].Cells[4].Value = imageToByteArray(img);
            }

            for (int itemRow = 0; itemRow < gridViewValidacao.RowCount; itemRow++)
            {
                // The file name in column 0 is joined to the current txtLocal.Text, so this
                // assumes the folder text has not changed since the grid was loaded.
                var vPath = txtLocal.Text + @"\" + gridViewValidacao.Rows[itemRow].Cells[0].Value.ToString();
                string targetNamespace = "";
                string message = "";

                XmlDocument doc = new XmlDocument();
                // Only XmlException is caught here; if the file cannot be read for another reason,
                // the exception leaves this method.
                try
                {
                    doc.Load(vPath);
                }
                catch (XmlException ex)
                {
                    // After a parse error an empty document replaces the failed one. All the
                    // element lookups below then find nothing, and the parse message alone marks
                    // the row as failed, because the batch check at 576 is skipped.
                    doc = new XmlDocument();
                    message = ex.Message;
                }
                bool criptografa = false;

                // GetElementsByTagName compares qualified names, so these event elements are found
                // only when written without a namespace prefix.
                XmlNodeList listaAbertura = doc.GetElementsByTagName("evtAberturaeFinanceira");
                XmlNodeList listaDeclarante = doc.GetElementsByTagName("evtCadDeclarante");
                XmlNodeList listaFechamento = doc.GetElementsByTagName("evtFechamentoeFinanceira");
                XmlNodeList listaMovOpFin = doc.GetElementsByTagName("evtMovOpFin");
                XmlNodeList listaMovOpFinAnual = doc.GetElementsByTagName("evtMovOpFinAnual");
                XmlNodeList listaPatrocinado = doc.GetElementsByTagName("evtCadPatrocinado");
                XmlNodeList listaExclusao = doc.GetElementsByTagName("evtExclusao");
                XmlNodeList listaExcluAbertura = doc.GetElementsByTagName("evtExclusaoeFinanceira");
                XmlNodeList listaIntermediario = doc.GetElementsByTagName("evtCadIntermediario");
                XmlNodeList listaMovPP = doc.GetElementsByTagName("evtMovPP");

                // Each branch runs when its element is present, and each assigns message, so a
                // file holding several event types keeps the result of the last branch that ran.
                if (listaAbertura.Count > 0)
                {
                    var docAbertura = new XmlDocument();
                    // The schema file is loaded and its first "xs:import" has its second attribute
                    // set to the absolute path of the local xmldsig schema. The file is saved back
                    // to disk before use, so the import resolves inside the application folder.
                    docAbertura.Load(this.appPath + @"\schemas\evtAberturaeFinanceira-v1_2_1.xsd");
                    XmlNodeList node = docAbertura.GetElementsByTagName("xs:import");
                    node[0].Attributes[1].Value = @appPath + @"\schemas\xmldsig-core-schema.xsd";
                    docAbertura.Save(this.appPath + @"\schemas\evtAberturaeFinanceira-v1_2_1.xsd");
                    targetNamespace = "http://www.eFinanceira.gov.br/schemas/evtAberturaeFinanceira/v1_2_1";

                    // validar.ValidaXML receives the file, the schema path and the namespace; this
                    // method treats an empty return as "no errors".
                    message = tVal.ValidaXML(vPath, this.appPath + @"\schemas\evtAberturaeFinanceira-v1_2_1.xsd", targetNamespace);

                }

                if (listaDeclarante.Count > 0)
                {
                    var docDeclarante = new XmlDocument();
                    docDeclarante.Load(this.appPath + @"\schemas\evtCadDeclarante-v1_2_0.xsd");
                    XmlNodeList node = docDeclarante.GetElementsByTagName("xs:import");
                    node[0].Attributes[1].Value = @appPath + @"\schemas\xmldsig-core-schema.xsd";
                    docDeclarante.Save(this.appPath + @"\schemas\evtCadDeclarante-v1_2_0.xsd");
                    targetNamespace = "http://www.eFinanceira.gov.br/schemas/evtCadDeclarante/v1_2_0";

                    message = tVal.ValidaXML(vPath, this.appPath + @"\schemas\evtCadDeclarante-v1_2_0.xsd", targetNamespace);

                }

                if (listaFechamento.Count > 0)
                {
                    var docFechamento = new XmlDocument();
                    docFechamento.Load(this.appPath + @"\schemas\evtFechamentoeFinanceira-v1_3_0.xsd");
                    XmlNodeList node = docFechamento.GetElementsByTagName("xs:import");
                    node[0].Attributes[1].Value = @appPath + @"\schemas\xmldsig-core-schema.xsd";
                    docFechamento.Save(this.appPath + @"\schemas\evtFechamentoeFinanceira-v1_3_0.xsd");
                    targetNamespace = "http://www.eFinanceira.gov.br/schemas/evtFechamentoeFinanceira/v1_3_0";

                    message = tVal.ValidaXML(vPath, this.appPath + @"\schemas\evtFechamentoeFinanceira-v1_3_0.xsd", targetNamespace);
                }

                if (listaMovOpFin.Count > 0)
                {
                    var docFechamento = new XmlDocument();
                    docFechamento.Load(this.appPath + @"\schemas\evtMovOpFin-v1_2_1.xsd");
                    XmlNodeList node = docFechamento.GetElementsByTagName("xs:import");
                    node[0].Attributes[1].Value = @appPath + @"\schemas\xmldsig-core-schema.xsd";
                    docFechamento.Save(this.appPath + @"\schemas\evtMovOpFin-v1_2_1.xsd");
                    targetNamespace = "http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_2_1";

                    message = tVal.ValidaXML(vPath, this.appPath + @"\schemas\evtMovOpFin-v1_2_1.xsd", targetNamespace);
                }

                if (listaMovOpFinAnual.Count > 0)
                {
                    var docMovOpFinAnual = new XmlDocument();
                    docMovOpFinAnual.Load(this.appPath + @"\schemas\evtMovOpFinAnual-v1_2_2.xsd");
                    XmlNodeList node = docMovOpFinAnual.GetElementsByTagName("xs:import");
                    node[0].Attributes[1].Value = @appPath + @"\schemas\xmldsig-core-schema.xsd";
                    docMovOpFinAnual.Save(this.appPath + @"\schemas\evtMovOpFinAnual-v1_2_2.xsd");
                    targetNamespace = "http://www.eFinanceira.gov.br/schemas/evtMovOpFinAnual/v1_2_2";

                    message = tVal.ValidaXML(vPath, this.appPath + @"\schemas\evtMovOpFinAnual-v1_2_2.xsd", targetNamespace);
                }

                if (listaMovPP.Count > 0)
                {
                    var docMovOpFin = new XmlDocument();
                    docMovOpFin.Load(this.appPath + @"\schemas\evtMovPP-v1_2_5.xsd");
                    XmlNodeList node = docMovOpFin.GetElementsByTagName("xs:import");
                    node[0].Attributes[1].Value = @appPath + @"\schemas\xmldsig-core-schema.xsd";
                    docMovOpFin.Save(this.appPath + @"\schemas\evtMovPP-v1_2_5.xsd");
                    targetNamespace = "http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5";

                    message = tVal.ValidaXML(vPath, this.appPath + @"\schemas\evtMovPP-v1_2_5.xsd", targetNamespace);
                }

                if (listaPatrocinado.Count > 0)
                {
                    var docPatrocinado = new XmlDocument();
                    docPatrocinado.Load(this.appPath + @"\schemas\evtCadPatrocinado-v1_2_0.xsd");
                    XmlNodeList node = docPatrocinado.GetElementsByTagName("xs:import");
                    node[0].Attributes[1].Value = @appPath + @"\schemas\xmldsig-core-schema.xsd";
                    docPatrocinado.Save(this.appPath + @"\schemas\evtCadPatrocinado-v1_2_0.xsd");
                    targetNamespace = "http://www.eFinanceira.gov.br/schemas/evtCadPatrocinado/v1_2_0";

                    message = tVal.ValidaXML(vPath, this.appPath + @"\schemas\evtCadPatrocinado-v1_2_0.xsd", targetNamespace);
                }

                if (listaExclusao.Count > 0)
                {
                    var docExcluDeclarante = new XmlDocument();
                    docExcluDeclarante.Load(this.appPath + @"\schemas\evtExclusao-v1_2_0.xsd");
                    XmlNodeList node = docExcluDeclarante.GetElementsByTagName("xs:import");
                    node[0].Attributes[1].Value = @appPath + @"\schemas\xmldsig-core-schema.xsd";
                    docExcluDeclarante.Save(this.appPath + @"\schemas\evtExclusao-v1_2_0.xsd");
                    targetNamespace = "http://www.eFinanceira.gov.br/schemas/evtExclusao/v1_2_0";

                    message = tVal.ValidaXML(vPath, this.appPath + @"\schemas\evtExclusao-v1_2_0.xsd", targetNamespace);
                }

                if (listaExcluAbertura.Count > 0)
                {
                    var docExcluAbertura = new XmlDocument();
                    docExcluAbertura.Load(this.appPath + @"\schemas\evtExclusaoeFinanceira-v1_2_0.xsd");
                    XmlNodeList node = docExcluAbertura.GetElementsByTagName("xs:import");
                    node[0].Attributes[1].Value = @appPath + @"\schemas\xmldsig-core-schema.xsd";
                    docExcluAbertura.Save(this.appPath + @"\schemas\evtExclusaoeFinanceira-v1_2_0.xsd");
                    targetNamespace = "http://www.eFinanceira.gov.br/schemas/evtExclusaoeFinanceira/v1_2_0";

                    message = tVal.ValidaXML(vPath, this.appPath + @"\schemas\evtExclusaoeFinanceira-v1_2_0.xsd", targetNamespace);
                }

                if (listaIntermediario.Count > 0)
                {
                    var docIntermediario = new XmlDocument();
                    docIntermediario.Load(this.appPath + @"\schemas\evtCadIntermediario-v1_2_0.xsd");
                    XmlNodeList node = docIntermediario.GetElementsByTagName("xs:import");
                    node[0].Attributes[1].Value = @appPath + @"\schemas\xmldsig-core-schema.xsd";
                    docIntermediario.Save(this.appPath + @"\schemas\evtCadIntermediario-v1_2_0.xsd");
                    targetNamespace = "http://www.eFinanceira.gov.br/schemas/evtCadIntermediario/v1_2_0";

                    message = tVal.ValidaXML(vPath, this.appPath + @"\schemas\evtCadIntermediario-v1_2_0.xsd", targetNamespace);
                }


                // The batch namespace replaces targetNamespace whatever event matched, because it
                // is needed only for the check below.
                XmlDocument docLoteAssincrono = new XmlDocument();
                docLoteAssincrono.Load(this.appPath + @"\schemas\envioLoteEventosAssincrono-v1_0_0.xsd");
                targetNamespace = "http://www.eFinanceira.gov.br/schemas/envioLoteEventosAssincrono/v1_0_0";

                // The batch schema is checked only when nothing failed before, so the first error
                // found stays the reported one. Files with no known event element reach this check
                // directly.
                if (message.Equals(""))
                    message = tVal.ValidaXML(vPath, this.appPath + @"\schemas\envioLoteEventosAssincrono-v1_0_0.xsd", targetNamespace);


                // A non-empty message marks the row as failed: "nao" icon, message stored in the
                // hidden column, red text, and the final dialog switches to the error version.
                if (!message.Equals(""))
                {
                    Bitmap imgIconNao = new Bitmap(Properties.Resources.nao);
                    Image imgNao = imgIconNao;
                    gridViewValidacao.Rows[itemRow].Cells[4].Value = imageToByteArray(imgNao);
                    gridViewValidacao.Rows[itemRow].Cells[5].Value = message;
                    gridViewValidacao.Rows[itemRow].DefaultCellStyle.ForeColor = Color.Red;
                    // The loop runs on the UI thread, so the grid is repainted by hand to show
                    // each result as it is produced.
                    gridViewValidacao.Refresh();
                    erro = true;
                }
                else
                {
                    Bitmap imgIconSim = new Bitmap(Properties.Resources.sim);
                    Image imgSim = imgIconSim;
                    gridViewValidacao.Rows[itemRow].Cells[4].Value = imageToByteArray(imgSim);
                    gridViewValidacao.Rows[itemRow].Cells[5].Value = "";
                    gridViewValidacao.Rows[itemRow].DefaultCellStyle.ForeColor = Color.Black;
                    gridViewValidacao.Refresh();
                }

                // Shows progress after each file; for example, after the third of ten rows the
                // label reads "Validando 3/10".
                lblStatusValidacao.Text = "Validando " + (itemRow + 1).ToString().Trim() + "/" + gridViewValidacao.RowCount.ToString().Trim();
                lblStatusValidacao.Refresh();
            }

            // Restores the cursor and the idle status text once every row has been processed.
            Cursor.Current = Cursors.Default;
            lblStatusValidacao.Text = "Status : Aguardando...";

            if (erro)
            {
                MessageBox.Show("Validação concluída." + Environment.NewLine + Environment.NewLine + "Atenção existem lotes com erros a serem verificados."
                    , "Validação XSD", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Validação concluída."
                    , "Validação XSD", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the stored message of the current row in a dialog. Blank values, including the
        /// single space set when listing, open nothing.
        /// </summary>
        private void gridViewValidacao_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string codMsg = gridViewValidacao.Rows[gridViewValidacao.CurrentCell.RowIndex].Cells[5].Value.ToString().Trim();

            if (!codMsg.Equals(""))
            {
                DisplayMensagem telaMensagem = new DisplayMensagem();
                telaMensagem.mensagem = codMsg;
                telaMensagem.ShowDialog();
            }
        }

        /// <summary>
        /// Returns true at once for user "-1". Otherwise it reads the column named by tag from the
        /// permissao row of the user, with single quotes in idUser doubled. An empty result or "N"
        /// shows "Acesso negado." and returns false; any other value grants access. idUser must be
        /// non-null.
        /// </summary>
        public bool VerificaPermissao(string idUser, string tag)
        {
            if (idUser.Equals("-1"))
                return true;
            else
            {
                classe.Conexao tConexao = new classe.Conexao();
                String sSql = "Select " + tag + " from permissao where id_usuario = '" + idUser.Replace("'", "''") + "'";
                string _retorno = tConexao.executeQueryComStringRetorno(sSql);
  

                if (_retorno.Equals("") || _retorno.Equals("N"))
                {
                    MessageBox.Show("Acesso negado."
                        , "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    return true;
                }
            
            }
        }

        /// <summary>
        /// When access is denied the form closes during Load. Otherwise the configured paths are
        /// loaded first and the folder tree is built after them.
        /// </summary>
        private void view_valida_Load(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node11"))
            {
                this.Close();
            }
            else
            {
                SetLocalXMLRetXML();
                LoadConfigs();
            }
        }

        /// <summary>
        /// Reads the configuracoes row of the declarante as one '|'-separated string. Field 11
        /// becomes localXML and field 10 becomes retXMLS. If the row is missing or either field is
        /// empty, an error is shown and the form is closed.
        /// </summary>
        public void SetLocalXMLRetXML()
        {
            classe.Conexao tConexao = new classe.Conexao();
            string _Query = "Select * from configuracoes where id_declarante = '" + (id_declarante ?? "").Replace("'", "''") + "'";

            String _Retorno = tConexao.executeQueryComStringRetorno(_Query, 11);
            String caminhoXML = "";
            String caminhoRET = "";

            if (!_Retorno.Equals(""))
            {
                // Indexing field 11 needs a row of at least twelve '|'-separated fields.
                caminhoXML = _Retorno.Split(new char[] { '|' })[11].ToString();
                caminhoRET = _Retorno.Split(new char[] { '|' })[10].ToString();

                if (caminhoXML.Equals("") || caminhoRET.Equals(""))
                {
                    MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho."
                        , "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                }
                else
                {
                    this.localXML = caminhoXML;
                    this.retXMLS = caminhoRET;
                }
            }
            else
            {
                MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho."
                        , "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        private void btnCarregar_Click(object sender, EventArgs e)
        {
            MontaGridValidacao();
        }

        #region TreeView
        public string idUser = "";
        public string pathXMLS = "";

        /// <summary>
        /// Reads the same configuracoes row and takes field 11 as the root XML folder. If that
        /// folder exists, it adds one root node named after the folder, with every subfolder below
        /// it. pathXMLS is kept because treeView_NodeMouseClick rebuilds full paths from it.
        /// </summary>
        private void LoadConfigs()
        {
            classe.Conexao tConexao = new classe.Conexao();
            string _Query = "Select * from configuracoes where id_declarante = '" + (id_declarante ?? "").Replace("'", "''") + "'";

            String _Retorno = tConexao.executeQueryComStringRetorno(_Query, 19);

            if (!_Retorno.Equals(""))
            {
                pathXMLS = _Retorno.Split(new char[] { '|' })[11].ToString();

                if (!pathXMLS.Equals(""))
                {
                    //Create the root node
                    TreeNode rootNode;  //Declare the root node
                    //Create a new DirectoryInfo object.
                    DirectoryInfo dir = new DirectoryInfo(this.pathXMLS); //specify the parent folder

                    //Make sure that you don't have invalid characters or empty path
                    if (dir.Exists)
                    {
                        //Create the root node
                        rootNode = new TreeNode(dir.Name); //Give the root node its name
                        // The node's Tag keeps the DirectoryInfo of the folder it shows.
                        rootNode.Tag = dir; //You Tag any object for reference purpose
                                            //Populate the control with the contents of the directory
                        GetDirectories(dir.GetDirectories(), rootNode);
                        //Add your root node to the control / or your object node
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
        /// Adds one node per folder, recursively and depth-first. Each node is filled with its own
        /// subfolders before it is attached to its parent. Only folders are added, never files.
        /// </summary>
        private void GetDirectories(DirectoryInfo[] subDirs, TreeNode nodeToAddTo)
        {
            TreeNode aNode;

            foreach (DirectoryInfo subDir in subDirs)
            {
                aNode = new TreeNode(subDir.Name, 0, 0);
                aNode.Tag = subDir;
                aNode.ImageKey = "folder";
                DirectoryInfo[] subSubDirs = subDir.GetDirectories();
                // Recursion stops at folders without subfolders.
                if (subSubDirs.Length != 0)
                {
                    GetDirectories(subSubDirs, aNode);
                }
                nodeToAddTo.Nodes.Add(aNode);
            }
        }

        /// <summary>
        /// Lets only one node be checked at a time: every node is unchecked, then the clicked one
        /// is checked. For a node below the root, txtLocal gets pathXMLS with the root name
        /// removed, followed by the node's FullPath. For example, pathXMLS "C:\dados\xml" and node
        /// "xml\clienteA" give "C:\dados\xml\clienteA". Clicking the root itself leaves txtLocal
        /// unchanged.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode nodeSelected;
            nodeSelected = e.Node;
            
            foreach (TreeNode nod in treeView.Nodes)
            {
                nod.Checked = false;
                CheckChildren(nod, false);
            }

            e.Node.Checked = true;

            // FullPath uses the tree's default "\" separator, so the first separator ends the root
            // name; the root node has none, which makes index -1.
            int index = e.Node.FullPath.IndexOf('\\');


            if (index > 0)
            {
                string pathCliente = e.Node.FullPath.Substring(0, index);
                // Replace removes every occurrence of the root name from pathXMLS, so the example
                // holds when that name appears only as the last folder.
                txtLocal.Text = pathXMLS.Replace(pathCliente, "") + e.Node.FullPath;
            }
        }

        /*** 
        * Selecting all of child nodes or clearing all of them 
        * when a patent node is checked or unchecked 
        * ***/
        private void CheckChildren(TreeNode rootNode, bool isChecked)
        {
            // Walks the subtree depth-first and sets each descendant's Checked value after its own
            // children are done.
            foreach (TreeNode node in rootNode.Nodes)
            {
                CheckChildren(node, isChecked);
                node.Checked = isChecked;
            }
        }

        #endregion

    }
}
