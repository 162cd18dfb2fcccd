/*
 * Edits one user's permission set, shown as a checkbox tree whose nodes are fixed in the designer
 * and addressed by their Name keys. On load the user combo is filled. Each selection then loads
 * that user's row from the permissao table into the tree, or checks everything for ADMIN, or
 * clears everything when the user has no row. Clicks keep a node, its direct children and its
 * parent consistent. Gravar reads the tree back as "S"/"N" values into a dto_permissao and passes
 * it to dal_usuario together with flag and idPermissao. Those two fields come from the last load,
 * so a user must be selected, and thus loaded, before a save.
 */
using efinanceira.dal;
using efinanceira.dto;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class view_permissoes : Form
    {
        /// <summary>
        /// Shared connection used by MontaPermissao; MontaComboUsuario creates its own local one
        /// instead.
        /// </summary>
        private classe.Conexao conn = new classe.Conexao();
        /// <summary>
        /// Set to "A" when the selected user already has a permissao row and to "G" when not, then
        /// passed unchanged to InserirDadosPermissoes as its second argument.
        /// </summary>
        public string flag = "";
        /// <summary>
        /// Column 0 of the user's permissao row, copied into Record.Id on save; it is only assigned
        /// when a row is found.
        /// </summary>
        public string idPermissao = "";
        public bool CheckParent = true;
        public view_permissoes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the combo with "ADMIN" first and then one entry per usuario row, so index 0 is
        /// always ADMIN.
        /// </summary>
        private void MontaComboUsuario()
        {
            classe.Conexao conn = new classe.Conexao();
            
            DataTable dt = new DataTable();
            string query = "Select * from usuario";

            dt = conn.executeQuery(query);
            cboUsuario.Items.Add("ADMIN");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Entries look like "ID:7 | operador"; MontaPermissao and ReadTreeViewerSave
                // recover the id by splitting this exact text on ':' and '|', so the format must
                // not change without changing both parsers.
                cboUsuario.Items.Add("ID:" + dt.Rows[i]["id"] + " | " + dt.Rows[i]["nome_usuario"]);
            }
        }

        private void view_permissoes_Load(object sender, EventArgs e)
        {
            MontaComboUsuario();            
        }

        /// <summary>
        /// Loads the selected user's permissions into the tree. ADMIN is never read from the
        /// database, since its entry has no id to parse.
        /// </summary>
        private void MontaPermissao()
        {
            if (cboUsuario.Text.Equals("ADMIN"))
            {
                // ADMIN gets every node of both roots checked; flag and idPermissao are left as
                // they were.
                CallRecursive(treeView, true);
            }
            else
            {
                // For "ID:7 | operador", splitting on ':' gives " 7 | operador", splitting that on
                // '|' gives " 7 ", and Trim leaves "7".
                string idUsuario = cboUsuario.Text.Split(':')[1].ToString().Split('|')[0].ToString().Trim();
                int idNumerico;
                // A non-numeric id stops here, and the tree keeps whatever the previous selection
                // put in it. Only the parsed integer is placed in the query text.
                if (!int.TryParse(idUsuario, out idNumerico))
                {
                    return;
                }
                string query = "Select * from permissao where id_usuario = " + idNumerico;
                DataTable dt = conn.executeQuery(query);
                string select = "N";
                // Only the first returned row is used. Column 0 is the permission id, column 1 is
                // not read, columns 2 to 61 follow the tree depth-first, and column 62 is LGPD.
                if (dt.Rows.Count > 0)
                {
                    select = dt.Rows[0][2].ToString();
                    idPermissao = dt.Rows[0][0].ToString();
                    flag = "A";
                    // Each value maps to checked only when it is exactly "S"; "N", lowercase "s",
                    // an empty value or a null value all give unchecked. Columns 2 and 3 are
                    // Cadastros and 1-Declarantes, and 4 to 7 are its Novo, Alterar, Excluir and
                    // Gravar.
                    treeView.Nodes["node0"].Checked = dt.Rows[0][2].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node1"].Checked = dt.Rows[0][3].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node1"].Nodes["node1_1"].Checked = dt.Rows[0][4].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node1"].Nodes["node1_2"].Checked = dt.Rows[0][5].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node1"].Nodes["node1_3"].Checked = dt.Rows[0][6].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node1"].Nodes["node1_4"].Checked = dt.Rows[0][7].ToString().Equals("S") == true ? true : false;
                    // Every Cadastros group takes five columns, the group itself and then its four
                    // actions: 2-Abertura 8-12, 3A 13-17, 3B 18-22, 3C 23-27, 3D 28-32.
                    treeView.Nodes["node0"].Nodes["node2"].Checked = dt.Rows[0][8].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node2"].Nodes["node2_1"].Checked = dt.Rows[0][9].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node2"].Nodes["node2_2"].Checked = dt.Rows[0][10].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node2"].Nodes["node2_3"].Checked = dt.Rows[0][11].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node2"].Nodes["node2_4"].Checked = dt.Rows[0][12].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node3"].Checked = dt.Rows[0][13].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node3"].Nodes["node3_1"].Checked = dt.Rows[0][14].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node3"].Nodes["node3_2"].Checked = dt.Rows[0][15].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node3"].Nodes["node3_3"].Checked = dt.Rows[0][16].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node3"].Nodes["node3_4"].Checked = dt.Rows[0][17].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node4"].Checked = dt.Rows[0][18].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node4"].Nodes["node4_1"].Checked = dt.Rows[0][19].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node4"].Nodes["node4_2"].Checked = dt.Rows[0][20].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node4"].Nodes["node4_3"].Checked = dt.Rows[0][21].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node4"].Nodes["node4_4"].Checked = dt.Rows[0][22].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node5"].Checked = dt.Rows[0][23].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node5"].Nodes["node5_1"].Checked = dt.Rows[0][24].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node5"].Nodes["node5_2"].Checked = dt.Rows[0][25].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node5"].Nodes["node5_3"].Checked = dt.Rows[0][26].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node5"].Nodes["node5_4"].Checked = dt.Rows[0][27].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node6"].Checked = dt.Rows[0][28].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node6"].Nodes["node6_1"].Checked = dt.Rows[0][29].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node6"].Nodes["node6_2"].Checked = dt.Rows[0][30].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node6"].Nodes["node6_3"].Checked = dt.Rows[0][31].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node6"].Nodes["node6_4"].Checked = dt.Rows[0][32].ToString().Equals("S") == true ? true : false;
                    // 4-Movimento takes column 33 itself and then has three subgroups of five: 4A
                    // 34-38, 4B 39-43, 4C 44-48. 5-Fechamento follows at 49-53.
                    treeView.Nodes["node0"].Nodes["node7"].Checked = dt.Rows[0][33].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_1"].Checked = dt.Rows[0][34].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_1"].Nodes["node7_1_1"].Checked = dt.Rows[0][35].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_1"].Nodes["node7_1_2"].Checked = dt.Rows[0][36].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_1"].Nodes["node7_1_3"].Checked = dt.Rows[0][37].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_1"].Nodes["node7_1_4"].Checked = dt.Rows[0][38].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_2"].Checked = dt.Rows[0][39].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_2"].Nodes["node7_2_1"].Checked = dt.Rows[0][40].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_2"].Nodes["node7_2_2"].Checked = dt.Rows[0][41].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_2"].Nodes["node7_2_3"].Checked = dt.Rows[0][42].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_2"].Nodes["node7_2_4"].Checked = dt.Rows[0][43].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_3"].Checked = dt.Rows[0][44].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_3"].Nodes["node7_3_1"].Checked = dt.Rows[0][45].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_3"].Nodes["node7_3_2"].Checked = dt.Rows[0][46].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_3"].Nodes["node7_3_3"].Checked = dt.Rows[0][47].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_3"].Nodes["node7_3_4"].Checked = dt.Rows[0][48].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node8"].Checked = dt.Rows[0][49].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node8"].Nodes["node8_1"].Checked = dt.Rows[0][50].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node8"].Nodes["node8_2"].Checked = dt.Rows[0][51].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node8"].Nodes["node8_3"].Checked = dt.Rows[0][52].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node0"].Nodes["node8"].Nodes["node8_4"].Checked = dt.Rows[0][53].ToString().Equals("S") == true ? true : false;
                    // At the top level, "node1" is the XML root, because TreeNodeCollection key
                    // lookup only searches that collection; its eight children, also named node1
                    // to node8, read columns 54 to 61.
                    treeView.Nodes["node1"].Nodes["node1"].Checked = dt.Rows[0][54].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node1"].Nodes["node2"].Checked = dt.Rows[0][55].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node1"].Nodes["node3"].Checked = dt.Rows[0][56].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node1"].Nodes["node4"].Checked = dt.Rows[0][57].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node1"].Nodes["node5"].Checked = dt.Rows[0][58].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node1"].Nodes["node6"].Checked = dt.Rows[0][59].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node1"].Nodes["node7"].Checked = dt.Rows[0][60].ToString().Equals("S") == true ? true : false;
                    treeView.Nodes["node1"].Nodes["node8"].Checked = dt.Rows[0][61].ToString().Equals("S") == true ? true : false;
                    chkLGPD.Checked = dt.Rows[0][62].ToString().Equals("S") == true ? true : false;

                    // The XML root has no column of its own, so it is derived: it is checked when
                    // any of its children is checked. When none is checked, its current state is
                    // left as is.
                    for (int i = 0; i < treeView.Nodes["node1"].Nodes.Count; i++)
                    {
                        if (treeView.Nodes["node1"].Nodes[i].Checked == true)
                        {
                            treeView.Nodes["node1"].Checked = true;
                            break;
                        }
                    }

                }
                else
                {
                    // No stored row means the tree starts empty and the next save goes with flag
                    // "G".
                    treeView.Nodes[0].Checked = false;
                    flag = "G";
                    CallRecursive(treeView, false);                    
                }               
            }
        }

        /// <summary>
        /// Every change of user reloads the tree. Collapsing and then expanding opens all levels,
        /// so every loaded box is visible.
        /// </summary>
        private void cboUsuario_SelectedIndexChanged(object sender, EventArgs e)
        {
            MontaPermissao();
            treeView.CollapseAll();
            treeView.ExpandAll();
        }

        /// <summary>
        /// Empty body. The Checked assignments in MontaPermissao, TreeViewRecursive and the click
        /// handler raise this event, so any code added here will run for each of those assignments.
        /// </summary>
        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// Inverse of MontaPermissao: each node is read back into the dto property for the same
        /// column, in the same depth-first order. The caller must already have ensured the combo
        /// text contains ':', otherwise the split index [1] fails.
        /// </summary>
        void ReadTreeViewerSave()
        {
            // Unlike MontaPermissao, the id is not parsed as an integer here; the trimmed text is
            // stored as it is.
            string idUsuario = cboUsuario.Text.Split(':')[1].ToString().Split('|')[0].ToString().Trim();
            dto_permissao Record = new dto_permissao();
            Record.IdUsuario = idUsuario;
            Record.Node0 = treeView.Nodes["node0"].Checked ? "S" : "N";
            Record.Node1 = treeView.Nodes["node0"].Nodes["node1"].Checked ? "S" : "N";
            Record.Node1_1 = treeView.Nodes["node0"].Nodes["node1"].Nodes["node1_1"].Checked ? "S" : "N";
            Record.Node1_2 = treeView.Nodes["node0"].Nodes["node1"].Nodes["node1_2"].Checked ? "S" : "N";
            Record.Node1_3 = treeView.Nodes["node0"].Nodes["node1"].Nodes["node1_3"].Checked ? "S" : "N";
            Record.Node1_4 = treeView.Nodes["node0"].Nodes["node1"].Nodes["node1_4"].Checked ? "S" : "N";
            Record.Node2 = treeView.Nodes["node0"].Nodes["node2"].Checked ? "S" : "N";
            Record.Node2_1 = treeView.Nodes["node0"].Nodes["node2"].Nodes["node2_1"].Checked ? "S" : "N";
            Record.Node2_2 = treeView.Nodes["node0"].Nodes["node2"].Nodes["node2_2"].Checked ? "S" : "N";
            Record.Node2_3 = treeView.Nodes["node0"].Nodes["node2"].Nodes["node2_3"].Checked ? "S" : "N";
            Record.Node2_4 = treeView.Nodes["node0"].Nodes["node2"].Nodes["node2_4"].Checked ? "S" : "N";
            Record.Node3 = treeView.Nodes["node0"].Nodes["node3"].Checked ? "S" : "N";
            Record.Node3_1 = treeView.Nodes["node0"].Nodes["node3"].Nodes["node3_1"].Checked ? "S" : "N";
            Record.Node3_2 = treeView.Nodes["node0"].Nodes["node3"].Nodes["node3_2"].Checked ? "S" : "N";
            Record.Node3_3 = treeView.Nodes["node0"].Nodes["node3"].Nodes["node3_3"].Checked ? "S" : "N";
            Record.Node3_4 = treeView.Nodes["node0"].Nodes["node3"].Nodes["node3_4"].Checked ? "S" : "N";
            Record.Node4 = treeView.Nodes["node0"].Nodes["node4"].Checked ? "S" : "N";
            Record.Node4_1 = treeView.Nodes["node0"].Nodes["node4"].Nodes["node4_1"].Checked ? "S" : "N";
            Record.Node4_2 = treeView.Nodes["node0"].Nodes["node4"].Nodes["node4_2"].Checked ? "S" : "N";
            Record.Node4_3 = treeView.Nodes["node0"].Nodes["node4"].Nodes["node4_3"].Checked ? "S" : "N";
            Record.Node4_4 = treeView.Nodes["node0"].Nodes["node4"].Nodes["node4_4"].Checked ? "S" : "N";
            Record.Node5 = treeView.Nodes["node0"].Nodes["node5"].Checked ? "S" : "N";
            Record.Node5_1 = treeView.Nodes["node0"].Nodes["node5"].Nodes["node5_1"].Checked ? "S" : "N";
            Record.Node5_2 = treeView.Nodes["node0"].Nodes["node5"].Nodes["node5_2"].Checked ? "S" : "N";
            Record.Node5_3 = treeView.Nodes["node0"].Nodes["node5"].Nodes["node5_3"].Checked ? "S" : "N";
            Record.Node5_4 = treeView.Nodes["node0"].Nodes["node5"].Nodes["node5_4"].Checked ? "S" : "N";
            Record.Node6 = treeView.Nodes["node0"].Nodes["node6"].Checked ? "S" : "N";
            Record.Node6_1 = treeView.Nodes["node0"].Nodes["node6"].Nodes["node6_1"].Checked ? "S" : "N";
            Record.Node6_2 = treeView.Nodes["node0"].Nodes["node6"].Nodes["node6_2"].Checked ? "S" : "N";
            Record.Node6_3 = treeView.Nodes["node0"].Nodes["node6"].Nodes["node6_3"].Checked ? "S" : "N";
            Record.Node6_4 = treeView.Nodes["node0"].Nodes["node6"].Nodes["node6_4"].Checked ? "S" : "N";
            Record.Node7 = treeView.Nodes["node0"].Nodes["node7"].Checked ? "S" : "N";
            Record.Node7_1 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_1"].Checked ? "S" : "N";
            Record.Node7_1_1 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_1"].Nodes["node7_1_1"].Checked ? "S" : "N";
            Record.Node7_1_2 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_1"].Nodes["node7_1_2"].Checked ? "S" : "N";
            Record.Node7_1_3 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_1"].Nodes["node7_1_3"].Checked ? "S" : "N";
            Record.Node7_1_4 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_1"].Nodes["node7_1_4"].Checked ? "S" : "N";
            Record.Node7_2 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_2"].Checked ? "S" : "N";
            Record.Node7_2_1 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_2"].Nodes["node7_2_1"].Checked ? "S" : "N";
            Record.Node7_2_2 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_2"].Nodes["node7_2_2"].Checked ? "S" : "N";
            Record.Node7_2_3 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_2"].Nodes["node7_2_3"].Checked ? "S" : "N";
            Record.Node7_2_4 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_2"].Nodes["node7_2_4"].Checked ? "S" : "N";
            Record.Node7_3 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_3"].Checked ? "S" : "N";
            Record.Node7_3_1 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_3"].Nodes["node7_3_1"].Checked ? "S" : "N";
            Record.Node7_3_2 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_3"].Nodes["node7_3_2"].Checked ? "S" : "N";
            Record.Node7_3_3 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_3"].Nodes["node7_3_3"].Checked ? "S" : "N";
            Record.Node7_3_4 = treeView.Nodes["node0"].Nodes["node7"].Nodes["node7_3"].Nodes["node7_3_4"].Checked ? "S" : "N";
            Record.Node8 = treeView.Nodes["node0"].Nodes["node8"].Checked ? "S" : "N";
            Record.Node8_1 = treeView.Nodes["node0"].Nodes["node8"].Nodes["node8_1"].Checked ? "S" : "N";
            Record.Node8_2 = treeView.Nodes["node0"].Nodes["node8"].Nodes["node8_2"].Checked ? "S" : "N";
            Record.Node8_3 = treeView.Nodes["node0"].Nodes["node8"].Nodes["node8_3"].Checked ? "S" : "N";
            Record.Node8_4 = treeView.Nodes["node0"].Nodes["node8"].Nodes["node8_4"].Checked ? "S" : "N";

            // Node9 to Node16 hold the eight XML children in order. The XML root's own state is
            // not saved, since MontaPermissao derives it from these values.
            Record.Node9 = treeView.Nodes["node1"].Nodes["node1"].Checked ? "S" : "N";
            Record.Node10 = treeView.Nodes["node1"].Nodes["node2"].Checked ? "S" : "N";
            Record.Node11 = treeView.Nodes["node1"].Nodes["node3"].Checked ? "S" : "N";
            Record.Node12 = treeView.Nodes["node1"].Nodes["node4"].Checked ? "S" : "N";
            Record.Node13 = treeView.Nodes["node1"].Nodes["node5"].Checked ? "S" : "N";
            Record.Node14 = treeView.Nodes["node1"].Nodes["node6"].Checked ? "S" : "N";
            Record.Node15 = treeView.Nodes["node1"].Nodes["node7"].Checked ? "S" : "N";
            Record.Node16 = treeView.Nodes["node1"].Nodes["node8"].Checked ? "S" : "N";

            Record.Lgpd = chkLGPD.Checked ? "S" : "N";
            dal_usuario dal = new dal_usuario();
            Record.Id = idPermissao;
            // A result greater than zero counts as success. Reloading then refreshes flag and
            // idPermissao from the database, so a later save for the same user reaches the DAL
            // with "A" once the row can be read back.
            if (dal.InserirDadosPermissoes(Record, flag) > 0)
            {
                MontaPermissao();
                MessageBox.Show("Permissões gravadas com sucesso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Erro ao gravar as permissões.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        private void view_permissoes_Deactivate(object sender, EventArgs e)
        {
        }

        private void view_permissoes_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// ADMIN, and an empty selection, contain no ':' and are rejected here, so
        /// ReadTreeViewerSave only runs for entries built from usuario rows.
        /// </summary>
        private void btnGravar_Click(object sender, EventArgs e)
        {
            if (!cboUsuario.Text.Contains(":"))
            {
                MessageBox.Show("Selecione o usuário. O usuário ADMIN possui todas as permissões.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            ReadTreeViewerSave();
        }

        private void treeView_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps check states consistent, only one level up and one level down from the clicked
        /// node. For example, checking Novo under 4A checks 4A but not 4-Movimento.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A checked node forces its direct parent to checked; grandparents are not touched.
            if (e.Node.Checked)
            {
                if (e.Node.Parent != null)
                {
                    e.Node.Parent.Checked = true;
                }
            }

            // Direct children copy the node's state. Assigning Checked does not cascade by itself,
            // so grandchildren such as the actions under 4A-4C keep their state when 4-Movimento
            // is clicked.
            for (int i = 0; i < e.Node.Nodes.Count; i++)
            {
                e.Node.Nodes[i].Checked = e.Node.Checked;
            }

            // Becomes true only when every child of the parent, the clicked node included, is
            // unchecked. The loop breaks at the first checked one and leaves false.
            bool checkpai = false;

            if (e.Node.Parent != null)
            {
                for (int i = 0; i < e.Node.Parent.Nodes.Count; i++)
                {
                    if (e.Node.Parent.Nodes[i].Checked == true)
                    {
                        checkpai = false;
                        break;
                    }
                    else
                    {
                        checkpai = true;
                    }

                }

                    // For example, unchecking Excluir under 1-Declarantes when Novo, Alterar and
                    // Gravar are already unchecked clears 1-Declarantes. A top-level node has no
                    // parent, so this whole step is skipped for it.
                    if (checkpai)
                    {
                        e.Node.Parent.Checked = false;
                    }

                    checkpai = false;
                
            }

        }

        /// <summary>
        /// Applies one state to both roots and all their descendants. It is used with true for
        /// ADMIN and with false for a user without a permissao row.
        /// </summary>
        private void CallRecursive(TreeView treeView, bool check)
        {
            // Marks or clears every node recursively.
            TreeNodeCollection nodes = treeView.Nodes;
            foreach (TreeNode n in nodes)
            {
                TreeViewRecursive(n, check);
            }
        }

        /// <summary>
        /// Depth-first and pre-order: a node is set before its children, and each assignment raises
        /// the empty AfterCheck handler.
        /// </summary>
        private void TreeViewRecursive(TreeNode treeNode, bool check)
        {
            treeNode.Checked = check;

            foreach (TreeNode tn in treeNode.Nodes)
            {
                TreeViewRecursive(tn, check);
            }
        }
    }
}
