/*
 * Lists the loteDeclarado rows for one declarante and for a declarado picked through a search
 * dialog, and marks each lote file by the folder it is found in. The caller sets id_declarante,
 * cnpj_declarante and idUser before showing the form. On load, FolderLocal reads the configured
 * XML folder and closes the form if none is set. Filtrar runs LoadDados, which rebinds the grid to
 * a fresh query stored in tabela. ConfiguraGrid then titles and sizes the bound columns, appends a
 * Status column and has status2 fill it from the file system. Double-clicking a row opens the path
 * held in column 3.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using efinanceira.classe;
using Microsoft.Win32;
namespace efinanceira.view
{
    public partial class view_declarado_lote_xml : Form
    {
        /// <summary>
        /// Must be set before the form loads, since FolderLocal and every query embed it.
        /// </summary>
        public string id_declarante;
        public string idUser;
        /// <summary>
        /// Must be non-null before Load, because FolderLocal calls Replace on it;
        /// btnConsultaRFB_Click strips it again, also removing blanks and dots.
        /// </summary>
        public string cnpj_declarante;
        /// <summary>
        /// Set by FolderLocal to the configured folder, "/" and the CNPJ without commas, hyphens
        /// and slashes: "12.345.678/0001-90" gives "12.345.678000190", with the dots kept.
        /// </summary>
        public string folder;
        /// <summary>
        /// Holds the result of the last LoadDados query; Filtro filters it in memory instead of
        /// querying again.
        /// </summary>
        public DataTable tabela;
        public Conexao conexao;

        /// <summary>
        /// Set only from the search dialog; while it is null, the queries compare id_declarado
        /// against an empty string.
        /// </summary>
        string id_declarado;

        public view_declarado_lote_xml()
        {
            InitializeComponent();
            tabela = new DataTable();
            conexao = new Conexao();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so nome and id are read only after it closes, and whatever it
            // holds then replaces both values.
            view_pesquisa_declarado p = new view_pesquisa_declarado();
            p.id_declarante = id_declarante;
            p.idUser = idUser;
            p.ShowDialog();
            txtDeclarado.Text = p.nome;
            id_declarado = p.id;
        }

        private void view_declarado_lote_xml_Load(object sender, EventArgs e)
        {
            FolderLocal();
        }

        /// <summary>
        /// Assumes the bound table has at least six columns in this order, with column 0 hidden.
        /// Status is appended unbound at index 6, so the columns must be cleared before each
        /// rebinding, as LoadDados does, or another Status column would be added.
        /// </summary>
        public void ConfiguraGrid()
        {
            gridView.Columns[1].HeaderText = "ID Declarado";
            gridView.Columns[2].HeaderText = "Lote";
            gridView.Columns[3].HeaderText = "Lote identificação";
            gridView.Columns[4].HeaderText = "Ano Mês";
            gridView.Columns[5].HeaderText = "Tipo";

            gridView.Columns[1].Width = 100;
            gridView.Columns[2].Width = 50;
            gridView.Columns[3].Width = 340;
            gridView.Columns[4].Width = 100;
            gridView.Columns[5].Width = 70;
            gridView.Columns[0].Visible = false;

            gridView.Columns.Add("status", "Status");
            gridView.Columns[6].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            status2();
        }

        public void Filtro()
        {
            string selectAux = "";
            // Uses DataTable.Select expression syntax; anomes is matched with the mask's slash,
            // e.g. "2023/05", as LoadDados does.
            selectAux = "id_declarado = '" + id_declarado + "' and anomes = '" + txtAno.Text + "'";
            try
            {
                // CopyToDataTable throws when Select matches no rows, so an empty result lands in
                // the catch and hides the grid.
                gridView.DataSource = tabela.Select(selectAux).CopyToDataTable();
                gridView.Visible = true;
            }
            catch (Exception)
            {
                gridView.Visible = false;
                ConfiguraGrid();
            }

        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            LoadDados();
        }

        void LoadDados()
        {
            string select = "";
            // Removing the slash and blanks makes an untouched mask count as empty, which drops
            // the anomes condition and lists every period for the declarado.
            String variav = txtAno.Text.Replace("/", "").Replace(" ", "");
            if (!variav.Equals(""))
            {
                // Rows come ordered by tipo, then anomes, then lote_identify.
                select = "Select * from loteDeclarado where id_declarante = '" + id_declarante + "' and id_declarado = '" + id_declarado + "' and anomes = '" + txtAno.Text + "' order by tipo,anomes,lote_identify";
            }
            else
            {
                select = "Select * from loteDeclarado where id_declarante = '" + id_declarante + "' and id_declarado = '" + id_declarado + "' order by tipo,anomes,lote_identify";
            }
            // Clearing first removes the Status column added by the previous ConfiguraGrid, so
            // each load starts with only the query's columns.
            gridView.Columns.Clear();
            tabela = conexao.executeQuery(select);
            gridView.DataSource = tabela;
            gridView.Refresh();

            ConfiguraGrid();
        }

        void OpenXML()
        {
        }

        void FolderLocal()
        {
            string select = "Select * from configuracoes where id_declarante = " + id_declarante;
            // The return is split on '|' and element 11 is taken as the XML root folder; an empty
            // return or an empty element shows the error and closes the form.
            string retorno = conexao.executeQueryComStringRetorno(select, 11);
            string folder_local = "";
            if (!retorno.Equals(""))
            {
                folder_local = retorno.Split('|')[11].ToString();
                if (folder_local.Equals(""))
                {
                    MessageBox.Show("Caminho default de geração dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Close does not leave this method, so folder is still assigned below.
                    Close();
                }
            }
            else
            {
                MessageBox.Show("Caminho default de geração dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }

            this.folder = folder_local + "/" + cnpj_declarante.Replace(",", "").Replace("-", "").Replace("/", "");
        }

        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            if (gridView.CurrentCell == null)
            {
                return;
            }

            // Column 3 holds the lote file path, which status2 may have replaced with the
            // xml_transmitidos or xml_nao_transmitidos copy.
            string folderPrincipal = gridView.Rows[gridView.CurrentCell.RowIndex].Cells[3].Value.ToString();
            
            try
            {
                // Process.Start hands the path to the shell, which opens it with the associated
                // program; a missing file throws and leads to the message naming the three
                // folders.
                Process.Start(folderPrincipal);
            }
            catch (Exception)
            {
                MessageBox.Show("Lote XML não localizado na estrutura de pasta." + Environment.NewLine + Environment.NewLine + "xml_gerado : Ausente" + Environment.NewLine + "xml_transmitidos : Ausente" + Environment.NewLine + "xml_nao_transmitidos : Ausente", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        /// <summary>
        /// The designer creates this button disabled and hidden.
        /// </summary>
        private void btnConsultaRFB_Click(object sender, EventArgs e)
        {
            if (gridView.CurrentCell == null)
            {
                MessageBox.Show("Selecione pelo menos uma linha!", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // This local id_declarado shadows the field and takes the row's own value from column
            // 1.
            string id_declarado = gridView.Rows[gridView.CurrentCell.RowIndex].Cells[1].Value.ToString();
            string anomes = gridView.Rows[gridView.CurrentCell.RowIndex].Cells[4].Value.ToString();
            // Maps the tipo text to a code: MOV_PREV gives "1", MOV_OPER "2", MOV_OPER_ANUAL "3",
            // and anything else "".
            string tipo = gridView.Rows[gridView.CurrentCell.RowIndex].Cells[5].Value.ToString().Equals("MOV_PREV") ? "1" : gridView.Rows[gridView.CurrentCell.RowIndex].Cells[5].Value.ToString().Equals("MOV_OPER") ? "2" : gridView.Rows[gridView.CurrentCell.RowIndex].Cells[5].Value.ToString().Equals("MOV_OPER_ANUAL") ? "3" : "";
            
            if (!(id_declarado.Equals("")))
            {
                view_consulta_movprev c = new view_consulta_movprev();
                c.id_declarante = id_declarante;
                c.cnpj_declarante = cnpj_declarante.Replace(",", "").Replace(" ", "").Replace("-", "").Replace("/", "").Replace(".", "");
                // "2023/05" becomes "202305".
                c.anomes = anomes.Replace("/", "");
                c.situacao = "0";
                c.tipo = tipo;
                c.id_declarado = id_declarado;
                c.nome_declarado = txtDeclarado.Text;
                string retorno = getNumNI(id_declarado);
                // Elements 1 and 2 of getNumNI's '|'-split return become tpni and numni; numni
                // loses commas, blanks, hyphens, slashes and dots.
                c.tpni = retorno.Split('|')[1];
                c.numni = retorno.Split('|')[2].Replace(",", "").Replace(" ", "").Replace("-", "").Replace("/", "").Replace(".", "");
                c.ShowDialog();
            }
        }

        string getNumNI(string idDeclarado)
        {
            string retorno = "";
            string select = "Select tpni,numni from declarado where id = " + idDeclarado;
            retorno = conexao.executeQueryComStringRetorno(select, 2);
            return retorno;
        }

        /// <summary>
        /// Runs the same file check as status2 for the current row only, returning a code word, or
        /// "" when none of the three files exists; it throws if no cell is current.
        /// </summary>
        string Status()
        {
            string retorno = "";
            string xmlRetificacao = gridView.Rows[gridView.CurrentCell.RowIndex].Cells[3].Value.ToString();
            
            string folder_arquivo = xmlRetificacao;
            string folder_arquivo_transmitido = xmlRetificacao.Replace("xml_gerado", "xml_transmitidos");
            string folder_arquivo_nao_transmitidos = xmlRetificacao.Replace("xml_gerado", "xml_nao_transmitidos");

            // The checks run in sequence without else, so a later match wins: xml_nao_transmitidos
            // over xml_transmitidos, and xml_transmitidos over xml_gerado.
            if (File.Exists(folder_arquivo))
            {
                retorno = "xmlgerado";
            }

            if (File.Exists(folder_arquivo_transmitido))
            {
                retorno = "xmltransmitido";
            }

            if (File.Exists(folder_arquivo_nao_transmitidos))
            {
                retorno = "xmlnaotransmitido";
            }

            return retorno;
        }

        /// <summary>
        /// Derives each row's sibling paths by replacing the xml_gerado segment, e.g.
        /// "C:\lotes\xml_gerado\l1.xml" gives "C:\lotes\xml_transmitidos\l1.xml" and
        /// "C:\lotes\xml_nao_transmitidos\l1.xml". The last existing file sets the Status text and
        /// colour and replaces column 3 with its path. When no file exists, both cells stay as they
        /// were.
        /// </summary>
        void status2()
        {
            // AllowUserToAddRows is off, so RowCount counts only data rows.
            for (int i = 0; i < gridView.RowCount; i++)
            {
                string erroXml = gridView.Rows[i].Cells[3].Value.ToString();
                string folder_arquivo = erroXml;
                string folder_arquivo_transmitido = erroXml.Replace("xml_gerado", "xml_transmitidos");
                string folder_arquivo_nao_transmitidos = erroXml.Replace("xml_gerado", "xml_nao_transmitidos");

                if (File.Exists(folder_arquivo))
                {
                    gridView.Rows[i].Cells[6].Value = "XML Gerado";
                    gridView.Rows[i].Cells[6].Style.ForeColor = Color.Blue;
                    gridView.Rows[i].Cells[3].Value = folder_arquivo;
                }

                if (File.Exists(folder_arquivo_transmitido))
                {
                    gridView.Rows[i].Cells[6].Value = "XML Transmitido";
                    gridView.Rows[i].Cells[6].Style.ForeColor = Color.Green;
                    gridView.Rows[i].Cells[3].Value = folder_arquivo_transmitido;
                }

                if (File.Exists(folder_arquivo_nao_transmitidos))
                {
                    gridView.Rows[i].Cells[6].Value = "XML Não Transmitido";
                    gridView.Rows[i].Cells[6].Style.ForeColor = Color.Red;
                    gridView.Rows[i].Cells[3].Value = folder_arquivo_nao_transmitidos;
                }
            }
        }

    }
}
