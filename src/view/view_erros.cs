/*
 * Lists the .xml files of a chosen folder in a grid and scans each one for error entries, marking
 * every row with a status icon and collecting the error text. On load the form checks the user's
 * permission, then reads the declarant's configuration to build a tree of folders under a root
 * path. Clicking a tree node writes that folder's full path into txtLocalErros, which is the state
 * shared by the tree handler, MontaGridErros and VerificaErro. MontaGridErros must run before
 * VerificaErro, since the latter reads the grid rows and their hidden "state" column.
 */
using efinanceira.classe;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace efinanceira.view
{
    public partial class view_erros : Form
    {
        /// <summary>
        /// Read in the Load handler, so it must be set before the form is shown; "-1" skips the
        /// permission query.
        /// </summary>
        public string idUser = "";
        /// <summary>
        /// Selects the configuracoes row both configuration readers query; null is treated as an
        /// empty id.
        /// </summary>
        public string id_declarante = "";
        /// <summary>
        /// Filled only by SetLocalXMLRetXML, from field 11 of the configuration row.
        /// </summary>
        public string localXML = "";
        /// <summary>
        /// Filled only by SetLocalXMLRetXML, from field 10 of the configuration row.
        /// </summary>
        public string retXMLS = "";
        /// <summary>
        /// Root folder of the tree, taken from field 10 by LoadConfigs; the node-click handler
        /// rebuilds full folder paths from it.
        /// </summary>
        public string pathXMLS = "";
        public view_erros()
        {
            InitializeComponent();
        }

        private void btnBusca_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fBrowser = new FolderBrowserDialog();
            fBrowser.ShowDialog();
            txtLocalErros.Text = fBrowser.SelectedPath;
            // SelectedPath stays empty when the dialog is cancelled, so nothing is scanned then.
            if (!txtLocalErros.Text.Equals(""))
            {
                MontaGridErros();
                VerificaErro();
                MessageBox.Show("Processo terminado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void MontaGridErros()
        {
            String localRecXMLTemp = txtLocalErros.Text;
            // Clears old columns first; if the folder holds no .xml files the table gets no rows
            // and is not bound.
            gridViewErro.Columns.Clear();
            if (localRecXMLTemp != "")
            {
                DataTable dt = new DataTable();
                DataRow workRow;
                string[] array = Directory.GetFiles(localRecXMLTemp);
                for (int i = 0; i <= array.Count() - 1; i++)
                {
                    // The six columns are added on the first pass only, before any row exists.
                    if (i == 0)
                    {
                        dt.Columns.Add("File_Name");
                        dt.Columns.Add("File_Type");
                        dt.Columns.Add("File_Size");
                        dt.Columns.Add("Create_Date");
                        dt.Columns.Add("img", typeof(Bitmap)); // Mono makes no image column of byte[]
                        dt.Columns.Add("state");
                    }
                    FileInfo fi = new FileInfo(array[i]);
                    FileSystemInfo fsInfo = new FileInfo(array[i]);
                    // The comparison is case-sensitive, so a file ending in ".XML" is not listed.
                    if (fsInfo.Extension.Equals(".xml"))
                    {
                        workRow = dt.NewRow();
                        workRow["File_Name"] = fsInfo.Name;
                        workRow["File_Type"] = fsInfo.Extension;
                        workRow["File_Size"] = fi.Length.ToString();
                        workRow["Create_Date"] = fsInfo.CreationTime.Date.ToString("dd/MM/yyyy");
                        Bitmap bit = new Bitmap(efinanceira.Properties.Resources.exclamacao);
                        Image img = bit;
                        workRow["img"] = img;
                        // The hidden "state" column later carries the file's error text for the
                        // cell-click handler.
                        workRow["state"] = " ";
                        dt.Rows.Add(workRow);
                    }
                }
                if (dt.Rows.Count > 0)
                {
                    this.gridViewErro.DataSource = dt;
                    // Only the first five columns get headers; "state" is hidden, so grid column 5
                    // exists but is not shown.
                    this.gridViewErro.Columns[0].HeaderText = "Nome";
                    this.gridViewErro.Columns[1].HeaderText = "Tipo";
                    this.gridViewErro.Columns[2].HeaderText = "Tamanho";
                    this.gridViewErro.Columns[3].HeaderText = "Data de Criação";
                    this.gridViewErro.Columns[4].HeaderText = "Erros";
                    this.gridViewErro.Columns["state"].Visible = false;
                }
            }
        }

        /// <summary>
        /// Reads every listed file, fills the icon column (4) and the hidden text column (5) per
        /// row, writes all errors to txtTodosErros, and reports the distinct error codes.
        /// </summary>
        private void VerificaErro()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Muda todos os status para amarelo.
            for (int i = 0; i < gridViewErro.RowCount; i++)
            {
                // Every row is first reset to the pending icon so a rerun never shows a stale
                // result while files load.
                Bitmap bit = new Bitmap(efinanceira.Properties.Resources.exclamacao);
                Image img = bit;
                gridViewErro.Rows[i].Cells[4].Value = img;
            }

            string errosTodos = "";
            List<string> listErros = new List<string>();
            for (int i = 0; i < gridViewErro.RowCount; i++)
            {
                // Rebuilds the file path from the folder box and the File_Name cell, joined with a
                // backslash.
                var path = txtLocalErros.Text + @"\" + gridViewErro.Rows[i].Cells[0].Value.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(path);
                XmlNodeList nodeLista = xmlDoc.GetElementsByTagName("localizacaoErroAviso");
                string erros = "";
                for (int j = 0; j < nodeLista.Count; j++)
                {
                    // For each localizacaoErroAviso element, its parent must hold tipo, codigo and
                    // descricao children; the header line is the first attribute of the ancestor
                    // six levels above the element.
                    erros = erros +
                        gridViewErro.Rows[i].Cells[0].Value.ToString() + Environment.NewLine +
                        nodeLista[j].ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.Attributes[0].Value + Environment.NewLine +
                        "Tipo : " + nodeLista[j].ParentNode["tipo"].InnerText.Trim() + Environment.NewLine +
                        "Código : " + nodeLista[j].ParentNode["codigo"].InnerText.Trim() + Environment.NewLine +
                        "Descrição : " + nodeLista[j].ParentNode["descricao"].InnerText.Trim() + Environment.NewLine + Environment.NewLine;

                    // Codes are collected over all files; duplicates are removed only when the
                    // message is built.
                    listErros.Add(nodeLista[j].ParentNode["codigo"].InnerText.Trim());
                }
                errosTodos += erros;

                // A file with at least one error gets the "nao" icon, red text and its error block
                // in column 5; otherwise the "sim" icon, black text and an empty string.
                if (nodeLista.Count > 0)
                {
                    Bitmap bit = new Bitmap(efinanceira.Properties.Resources.nao);
                    Image img = bit;
                    gridViewErro.Rows[i].Cells[4].Value = img;
                    gridViewErro.Rows[i].Cells[5].Value = erros;
                    gridViewErro.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    // Repainting after each row lets the icons update while the scan continues.
                    gridViewErro.Refresh();
                }
                else
                {
                    Bitmap bit = new Bitmap(efinanceira.Properties.Resources.sim);
                    Image img = bit;
                    gridViewErro.Rows[i].Cells[4].Value = img;
                    gridViewErro.Rows[i].Cells[5].Value = "";
                    gridViewErro.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                    gridViewErro.Refresh();
                }
            }
            txtTodosErros.Text = errosTodos;

            // Two files both reporting code "E1" produce the line "E1" once in the message.
            var distinctErro = listErros.Distinct().ToList();
            string nroErros = "";
            foreach (string erro in distinctErro)
            {
                nroErros = nroErros + erro + Environment.NewLine;
            }
            // The message box is skipped when no file had any error.
            if (!nroErros.Equals(""))
            {
                MessageBox.Show("Códigos de erros encontrados : " + Environment.NewLine + nroErros, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void gridViewErro_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Takes the row from CurrentCell and shows its hidden column 5, the text VerificaErro
            // stored for that file.
            String erroDescr = gridViewErro.Rows[gridViewErro.CurrentCell.RowIndex].Cells[5].Value.ToString();
            if (!erroDescr.Equals(""))
            {
                txtRetError.Text = erroDescr;
            }
            else
            {
                txtRetError.Text = "";
            }
        }

        /// <summary>
        /// Encodes the image as PNG into an in-memory stream and returns the bytes.
        /// </summary>
        public byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }

        /// <summary>
        /// Returns true for user "-1" without a query; otherwise reads the column named by tag from
        /// the user's permissao row and denies on an empty result or "N", showing a message.
        /// </summary>
        public bool VerificaPermissao(String idUser, String tag)
        {
            if (idUser.Equals("-1"))
                return true;

            Conexao conn = new Conexao();
            String retorno = "";
            // The tag is placed into the SQL as a column name, so only letters, digits and
            // underscores are accepted; any other tag leaves the result empty and access is
            // denied.
            if (tag != null && Regex.IsMatch(tag, "^[A-Za-z0-9_]+$"))
            {
                String sql = "Select " + tag + " from permissao where id_usuario = '" + MySqlHelper.EscapeString(idUser) + "'";
                retorno = conn.executeQueryComStringRetorno(sql);
            }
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

        private void view_erros_Load(object sender, EventArgs e)
        {
            // This form's access is governed by the "node13" permission column; a denied user gets
            // the form closed during Load.
            if (!VerificaPermissao(idUser, "node13"))
            {
                Close();
            }
            else
            {
                LoadConfigs();
            }
        }

        /// <summary>
        /// Splits the configuration result on '|' and needs at least twelve fields; if the result
        /// is empty or either path is blank, it shows a message and closes the form.
        /// </summary>
        public void SetLocalXMLRetXML()
        {
            Conexao conn = new Conexao();
            String sql = "Select * from configuracoes where id_declarante = '" + MySqlHelper.EscapeString(id_declarante ?? "") + "'";
            String retorno = conn.executeQueryComStringRetorno(sql, 11);
            String path = "";
            String pathRet = "";
            if (!retorno.Equals(""))
            {
                path = retorno.Split('|')[11].ToString();
                pathRet = retorno.Split('|')[10].ToString();
                if (path.Equals("") || pathRet.Equals(""))
                {
                    MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
                else
                {
                    this.localXML = path;
                    this.retXMLS = pathRet;
                }
            }
            else
            {
                MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        /// <summary>
        /// Uses field 10 of the declarant's configuration row as the tree root; an empty field or a
        /// folder that does not exist leaves the tree empty.
        /// </summary>
        private void LoadConfigs()
        {
            Conexao conn = new Conexao();
            String sql = "Select * from configuracoes where id_declarante = '" + MySqlHelper.EscapeString(id_declarante ?? "") + "'";
            String retorno = conn.executeQueryComStringRetorno(sql, 19);
            if (!retorno.Equals(""))
            {
                pathXMLS = retorno.Split('|')[10].ToString();
                if (!pathXMLS.Equals(""))
                {
                    // treeview
                    TreeNode tds;
                    DirectoryInfo dataRootDirectory = new DirectoryInfo(pathXMLS);
                    if (dataRootDirectory.Exists)
                    {
                        tds = new TreeNode(dataRootDirectory.Name);
                        // The DirectoryInfo is kept in Tag so each node still refers to its
                        // directory.
                        tds.Tag = dataRootDirectory;
                        GetDirectories(dataRootDirectory.GetDirectories(), tds);
                        treeView.Nodes.Add(tds);
                    }
                }
                else
                {
                    pathXMLS = "";
                }
            }
        }

        /// <summary>
        /// Walks the folders depth first, so each node gets its whole subtree before it is attached
        /// to its parent.
        /// </summary>
        private void GetDirectories(DirectoryInfo[] subDirs, TreeNode nodeToAddTo)
        {
            TreeNode aNode;
            DirectoryInfo[] subSubDirs;
            foreach (DirectoryInfo subDir in subDirs)
            {
                // Both image indexes are set to 0, then ImageKey names "folder".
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
        /// Keeps a single checked node: every node is unchecked, the clicked one is checked, and
        /// its folder path goes into txtLocalErros.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode newSelected = e.Node;
            foreach (TreeNode nde in treeView.Nodes)
            {
                nde.Checked = false;
                CheckChildren(nde, false);
            }

            e.Node.Checked = true;

            // FullPath joins node texts with the tree's separator; this finds the first one, which
            // ends the root node's name.
            int lastSlashIndex = e.Node.FullPath.IndexOf('\\');

            // Clicking the root itself gives no separator (-1), so the folder box keeps its
            // previous value.
            if (lastSlashIndex > 0)
            {
                string firstName = e.Node.FullPath.Substring(0, lastSlashIndex);
                // Example: pathXMLS "C:\dados\ret" and FullPath "ret\lote1" give firstName "ret",
                // prefix "C:\dados\" and path "C:\dados\ret\lote1".
                txtLocalErros.Text = pathXMLS.Substring(0, pathXMLS.LastIndexOf(firstName)) + e.Node.FullPath;
            }
        }

        /// <summary>
        /// Sets the checked state of all descendants, children before their parent.
        /// </summary>
        void CheckChildren(TreeNode rootNode, Boolean isChecked)
        {
            foreach (TreeNode node in rootNode.Nodes)
            {
                CheckChildren(node, isChecked);
                node.Checked = isChecked;
            }
        }

        /// <summary>
        /// Scans whichever folder the last tree click wrote into txtLocalErros; MontaGridErros
        /// builds nothing when that box is empty.
        /// </summary>
        private void btnCarregar_Click(object sender, EventArgs e)
        {
            MontaGridErros();
            VerificaErro();
            MessageBox.Show("Processo terminado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

    }
}
