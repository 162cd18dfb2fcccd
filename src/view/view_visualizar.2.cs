/*
 * Builds a browsing tree of the stored records when the form loads. The load handler calls
 * MontaArvore, which queries the declarants through the shared Conexao. For each declarant it then
 * queries openings, closings, sponsored entities, intermediaries and declared parties. For each
 * declared party it queries owners, account movements, exchange and private pension rows. Every
 * row becomes a text node whose label joins trimmed column values with captions. Nodes are reached
 * by positional index, so the order in which group nodes are added fixes where later rows land.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using efinanceira.classe;

namespace efinanceira.view
{
    //                                                                          FRAMES ADICIONAIS
    public partial class view_visualizar : Form
    {
        /// <summary>
        /// One connection object is reused for every query MontaArvore issues, and each
        /// executeQuery call hands back a DataTable.
        /// </summary>
        Conexao conn = new Conexao();

        public view_visualizar()
        {
            InitializeComponent();
        }

        //    VISUALIZAR MOVIMENTO   ***************************************************************************************
        public void MontaArvore()
        {
        // Node icons are picked by index into this list, so the order of these Add calls matters:
        // 0 is a declarant and 9 is a pension row.
        ImageList imgListeRvore = new ImageList(); // objeto imagem para  a árvore
        imgListeRvore.Images.Add(Properties.Resources.declarante16x16);
        imgListeRvore.Images.Add(Properties.Resources.cad_abe_16x16);
        imgListeRvore.Images.Add(Properties.Resources.cad_fec_16x16);
        imgListeRvore.Images.Add(Properties.Resources.patrocinado16x16);
        imgListeRvore.Images.Add(Properties.Resources.intermediario16x16);
        imgListeRvore.Images.Add(Properties.Resources.declarado16x16);
        imgListeRvore.Images.Add(Properties.Resources.proprietario16x16);
        imgListeRvore.Images.Add(Properties.Resources.infoconta16x16);
        imgListeRvore.Images.Add(Properties.Resources.cambio16x16);
        imgListeRvore.Images.Add(Properties.Resources.previdencia16x16);

        treeView.ImageList = imgListeRvore;

        DataTable tabDeclarante = new DataTable();

        string consulta = "Select id,codigo,cnpj,nome From Declarante order by codigo";
        tabDeclarante = conn.executeQuery(consulta);
        // With no declarants nothing is added, not even the root, so the tree stays empty.
        if (tabDeclarante.Rows.Count > 0)
        {
        // The root is added first so that it sits at treeView.Nodes[0], the index every later
        // insertion goes through.
        TreeNode node = new TreeNode("DECLARANTES");
        node.ForeColor = Color.Blue;
		treeView.Nodes.Add(node);

        // The number of queries grows with the data: one for declarants, five per declarant and
        // four per declared party. For example, 2 declarants with 3 declared parties each issue 1
        // + 10 + 24 = 35 queries.
        for (int i = 0; i < tabDeclarante.Rows.Count; i++)
        {
        // Column 0 is the declarant id. It leads the label and is the value the child queries
        // below filter id_declarante by.
        treeView.Nodes[0].Nodes.Add("DECLRANTES",  tabDeclarante.Rows[i][0].ToString().Trim() + " | " + tabDeclarante.Rows[i][1].ToString().Trim() + " - " + tabDeclarante.Rows[i][2].ToString().Trim() + " - " + tabDeclarante.Rows[i][3].ToString().Trim(), 0);

        consulta = "Select codigo,semestre,ano,cpf,nome From Abertura where id_declarante = '" + tabDeclarante.Rows[i][0].ToString().Trim() + "'  order by semestre,ano";
        DataTable tabAbertura = conn.executeQuery(consulta);
        // Group nodes are appended in a fixed order under each declarant: ABERTURAS is Nodes[0],
        // FECHAMENTOS Nodes[1], PATROCINADOS Nodes[2], INTERMEDIÁRIOS Nodes[3] and DECLARADOS
        // Nodes[4]. The row loops below address them by those positions.
        treeView.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "ABERTURAS", 1).ForeColor = Color.Green;

        for (int a = 0; a < tabAbertura.Rows.Count; a++)
        {
        treeView.Nodes[0].Nodes[i].Nodes[0].Nodes.Add(a.ToString(), tabAbertura.Rows[a][0].ToString().Trim() + " - Semestre : " + tabAbertura.Rows[a][1].ToString().Trim() + " - Ano : " + tabAbertura.Rows[a][2].ToString().Trim() + " - CPF : " + tabAbertura.Rows[a][3].ToString().Trim() + " - Nome : " + tabAbertura.Rows[a][4].ToString().Trim(), 1);

        }

        treeView.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "FECHAMENTOS", 2).ForeColor = Color.Red;

        // Columns mes1 to mes6 appear in the label as six per-month values, captioned as file
        // quantities.
        consulta = "Select codigo,semestre,ano,reportavel,mes1,mes2,mes3,mes4,mes5,mes6 From Fechamento where id_declarante = '" + tabDeclarante.Rows[i][0].ToString().Trim() + "'  order by semestre,ano";
        DataTable tabFechamento = conn.executeQuery(consulta);

        for (int a = 0; a < tabFechamento.Rows.Count; a++)
        {
        treeView.Nodes[0].Nodes[i].Nodes[1].Nodes.Add(a.ToString(), tabFechamento.Rows[a][0].ToString().Trim() + " - Semestre : " + tabFechamento.Rows[a][1].ToString().Trim() + " - Ano : " + tabFechamento.Rows[a][2].ToString().Trim() + " - Reportavel : " + tabFechamento.Rows[a][3].ToString().Trim() + " - Qtd. Arq. Mês1 : " + tabFechamento.Rows[a][4].ToString().Trim() + " - Qtd. Arq. Mês2 : " + tabFechamento.Rows[a][5].ToString().Trim() + " - Qtd. Arq. Mês3 : " + tabFechamento.Rows[a][6].ToString().Trim() + " - Qtd. Arq. Mês4 : " + tabFechamento.Rows[a][7].ToString().Trim() + " - Qtd. Arq. Mês5 : " + tabFechamento.Rows[a][8].ToString().Trim() + " - Qtd. Arq. Mês6 : " + tabFechamento.Rows[a][9].ToString().Trim(), 2);

        }

        treeView.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "PATROCINADOS", 3).ForeColor = Color.Orange;

        consulta = "Select codigo,cnpj,giin,nome From Patrocinado where id_declarante = '" + tabDeclarante.Rows[i][0].ToString().Trim() + "'  order by codigo,nome";
        DataTable tabPatrocinado = conn.executeQuery(consulta);

        for (int a = 0; a < tabPatrocinado.Rows.Count; a++)
        {
        treeView.Nodes[0].Nodes[i].Nodes[2].Nodes.Add(a.ToString(), tabPatrocinado.Rows[a][0].ToString().Trim() + " - CNPJ : " + tabPatrocinado.Rows[a][1].ToString().Trim() + " - GIIN : " + tabPatrocinado.Rows[a][2].ToString().Trim() + " - Nome : " + tabPatrocinado.Rows[a][3].ToString().Trim(), 3);

        }

        treeView.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "INTERMEDIÁRIOS", 4).ForeColor = Color.Gray;

        consulta = "Select codigo,giin,numni,nome From Intermediario where id_declarante = '" + tabDeclarante.Rows[i][0].ToString().Trim() + "'  order by codigo,nome";
        DataTable tabIntermediario = conn.executeQuery(consulta);

        for (int a = 0; a < tabIntermediario.Rows.Count; a++)
        {
        treeView.Nodes[0].Nodes[i].Nodes[3].Nodes.Add(a.ToString(), tabIntermediario.Rows[a][0].ToString().Trim() + " - GINN : " + tabIntermediario.Rows[a][1].ToString().Trim() + " - Número NI : " + tabIntermediario.Rows[a][2].ToString().Trim() + " - Nome : " + tabIntermediario.Rows[a][3].ToString().Trim(), 4);

        }

        treeView.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "DECLARADOS", 5).ForeColor = Color.Purple;

        // Unlike the other group queries, this one selects id, because each declared party's id
        // drives four further queries.
        consulta = "Select id,codigo,numni,nome From Declarado where id_declarante = '" + tabDeclarante.Rows[i][0].ToString().Trim() + "'  order by codigo,nome";
        DataTable tabDeclarado = conn.executeQuery(consulta);

        for (int a = 0; a < tabDeclarado.Rows.Count; a++)
        {
        // Declared-party nodes are added in row order, so Nodes[a] below reaches the node just
        // added for row a.
        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes.Add(a.ToString(), tabDeclarado.Rows[a][0].ToString().Trim() + " | " + tabDeclarado.Rows[a][1].ToString().Trim() + " - Número NI : " + tabDeclarado.Rows[a][2].ToString().Trim() + " - Nome : " + tabDeclarado.Rows[a][3].ToString().Trim(), 5);

        // Under each declared party the four groups are added in order: Proprietários is Nodes[0],
        // account information Nodes[1], Câmbio Nodes[2] and Previdência Privada Nodes[3].
        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[a].Nodes.Add(a.ToString(), "Proprietários", 6).ForeColor = Color.Brown;

        consulta = "Select codigo,numni,nome From Proprietario where id_declarado = '" + tabDeclarado.Rows[a][0].ToString().Trim() + "'  order by codigo,nome";
        DataTable tabPropietario = conn.executeQuery(consulta);

        for (int b = 0; b < tabPropietario.Rows.Count; b++)
        {
        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[a].Nodes[0].Nodes.Add(b.ToString(), tabPropietario.Rows[b][0].ToString().Trim() + " - Número NI : " + tabPropietario.Rows[b][1].ToString().Trim() + " - Nome : " + tabPropietario.Rows[b][2].ToString().Trim(), 6);

        }

        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[a].Nodes.Add(a.ToString(), "Informações da Conta ", 7).ForeColor = Color.MediumTurquoise;

        // Movimento rows are ordered by codigo then anomes, and each row becomes one node showing
        // all nine selected columns.
        consulta = "Select codigo,anomes,reportavel,tipoconta,subtipoconta,numeroconta,totalcredito,totaldebito,valorultdia From Movimento where id_declarado = '" + tabDeclarado.Rows[a][0].ToString().Trim() + "'  order by codigo,anomes";
        DataTable tabMovimento = conn.executeQuery(consulta);

        for (int b = 0; b < tabMovimento.Rows.Count; b++)
        {
        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[a].Nodes[1].Nodes.Add(b.ToString(), tabMovimento.Rows[b][0].ToString().Trim() + " - Ano/Mês : " + tabMovimento.Rows[b][1].ToString().Trim() + " - Reportavel : " + tabMovimento.Rows[b][2].ToString().Trim() + " - Tipo de Conta : " + tabMovimento.Rows[b][3].ToString().Trim() + " - SubTipo de Conta : " + tabMovimento.Rows[b][4].ToString().Trim() + " - Numero da Conta : " + tabMovimento.Rows[b][5].ToString().Trim()
         + " - Total Crédito : " + tabMovimento.Rows[b][6].ToString().Trim() + " - Total Déidto : " + tabMovimento.Rows[b][7].ToString().Trim() + " - Valor Último Dia : " + tabMovimento.Rows[b][8].ToString().Trim(), 7);

        }

        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[a].Nodes.Add(a.ToString(), "Câmbio", 8).ForeColor = Color.YellowGreen;

        consulta = "Select codigo,anomes,totalcompra,totalvenda,totaltransf From Cambio where id_declarado = '" + tabDeclarado.Rows[a][0].ToString().Trim() + "'  order by codigo,anomes";
        DataTable tabCambio = conn.executeQuery(consulta);

        for (int b = 0; b < tabCambio.Rows.Count; b++)
        {
        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[a].Nodes[2].Nodes.Add(b.ToString(), tabCambio.Rows[b][0].ToString().Trim() + " - Ano/Mês : " + tabCambio.Rows[b][1].ToString().Trim() + " - Total Compra : " + tabCambio.Rows[b][2].ToString().Trim() +
         " - Total Venda : " + tabCambio.Rows[b][3].ToString().Trim() + " - Total Transferência : " + tabCambio.Rows[b][4].ToString().Trim(), 8);

        }

        // This group shares the Câmbio colour but takes image 9.
        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[a].Nodes.Add(a.ToString(), "Previdência Privada", 9).ForeColor = Color.YellowGreen;

        // Select * makes the label depend on the table's column order: positions 1 and 4 to 8 are
        // read, and column 0 is skipped.
        consulta = "Select * From previdencia where id_declarado = '" + tabDeclarado.Rows[a][0].ToString().Trim() + "'  order by num_proposta";
        DataTable tabPrevidencia = conn.executeQuery(consulta);

        for (int b = 0; b < tabPrevidencia.Rows.Count; b++)
        {
        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[a].Nodes[3].Nodes.Add(b.ToString(), tabPrevidencia.Rows[b][1].ToString().Trim() + " - Ano/Mês : " + tabPrevidencia.Rows[b][4].ToString().Trim() + " - Nº Proposta : " + tabPrevidencia.Rows[b][5].ToString().Trim() +
         " - Nº Processo : " + tabPrevidencia.Rows[b][6].ToString().Trim() + " - Tipo Produto : " + tabPrevidencia.Rows[b][7].ToString().Trim() + " - Tipo de Plano : " + tabPrevidencia.Rows[b][8].ToString().Trim(), 9);

        }

        }

        }
        }  
        }

        /// <summary>
        /// The designer wires this handler to the form's Load event, so the whole tree is built
        /// once, with every query running on the UI thread before the form first appears.
        /// </summary>
        private void view_visualizar_Load(object sender, EventArgs e)
        {
        MontaArvore();
        }

    }

}
