/*
 * Reads reporting institutions and their related records through Conexao.executeQuery and shows
 * them as a read-only TreeView when the form loads. MontaArvore runs one query for the
 * institutions. For each institution it runs one query per child table, and for each reported
 * person four more, so the number of database calls grows with the row counts. Child nodes are
 * reached by position, so each category node must be added in a fixed order before its rows are
 * attached. Every label joins trimmed column values with fixed captions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.Properties;

namespace efinanceira.view
{
    public class view_visualizar : Form
    {
        /// <summary>
        /// One connection helper shared by every query in MontaArvore; each executeQuery call
        /// returns a DataTable that the loops read by column position.
        /// </summary>
        private Conexao conn = new Conexao();
        private IContainer components = null;
        private TreeView treeView;

        public view_visualizar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the whole tree in one pass. The root is expected at treeView.Nodes[0] and
        /// institution i at treeView.Nodes[0].Nodes[i], which holds because institutions are added
        /// in the same order the loop visits their rows.
        /// </summary>
        public void MontaArvore()
        {
            // Images are added in a fixed order so that the image index given to each node (0 for
            // institutions through 9 for private pensions) picks the matching icon; inserting an
            // image here shifts every later index.
            var imageList1 = new ImageList();
            imageList1.Images.Add((Image)Resources.declarante16x16);
            imageList1.Images.Add((Image)Resources.cad_abe_16x16);
            imageList1.Images.Add((Image)Resources.cad_fec_16x16);
            imageList1.Images.Add((Image)Resources.patrocinado16x16);
            imageList1.Images.Add((Image)Resources.intermediario16x16);
            imageList1.Images.Add((Image)Resources.declarado16x16);
            imageList1.Images.Add((Image)Resources.proprietario16x16);
            imageList1.Images.Add((Image)Resources.infoconta16x16);
            imageList1.Images.Add((Image)Resources.cambio16x16);
            imageList1.Images.Add((Image)Resources.previdencia16x16);
            treeView.ImageList = imageList1;

            var dT = new DataTable();
            var strQuery = "Select id,codigo,cnpj,nome From Declarante order by codigo";
            // The loop reads id, codigo, cnpj and nome as columns 0 to 3, so their order matters;
            // id, column 0, is the key every child query filters on.
            dT = conn.executeQuery(strQuery);


            // With no institutions nothing is added, not even the DECLARANTES root, and the tree
            // stays empty.
            if (dT.Rows.Count > 0)
            {
                var treeNode = new TreeNode("DECLARANTES");

                treeNode.ForeColor = Color.Blue;

                treeView.Nodes.Add(treeNode);

                for (var i = 0; i < dT.Rows.Count; i++)
                {
                    // For example, a row with id 3, codigo 10, cnpj 123 and nome ABC becomes "3 |
                    // 10 - 123 - ABC" with image 0.
                    treeView.Nodes[0].Nodes.Add("DECLRANTES",
                        dT.Rows[i][0].ToString().Trim() + " | " + dT.Rows[i][1].ToString().Trim() + " - " +
                        dT.Rows[i][2].ToString().Trim() + " - " + dT.Rows[i][3].ToString().Trim(), 0);


                    //ABERTURAS 

                    strQuery = "Select codigo,semestre,ano,cpf,nome From Abertura where id_declarante = '" +
                               dT.Rows[i][0].ToString().Trim() + "'  order by semestre,ano";

                    var aberturas = conn.executeQuery(strQuery);
                    // The five category nodes under each institution are added in this order,
                    // which fixes their child positions used below: 0 ABERTURAS, 1 FECHAMENTOS, 2
                    // PATROCINADOS, 3 INTERMEDIÁRIOS, 4 DECLARADOS. Each category node is always
                    // added, even when its query returns no rows.
                    treeView.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "ABERTURAS", 1).ForeColor = Color.Green;
                    for (var a = 0; a < aberturas.Rows.Count; a++)
                        treeView.Nodes[0].Nodes[i].Nodes[0].Nodes.Add(a.ToString(),
                            aberturas.Rows[a][0].ToString().Trim() + " - Semestre : " +
                            aberturas.Rows[a][1].ToString().Trim() + " - Ano : " + aberturas.Rows[a][2].ToString().Trim() +
                            " - CPF : " + aberturas.Rows[a][3].ToString().Trim() + " - Nome : " +
                            aberturas.Rows[a][4].ToString().Trim(), 1);


                    //FECHAMENTO
          
                    treeView.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "FECHAMENTOS", 2).ForeColor = Color.Red;

                    strQuery = "Select codigo,semestre,ano,situacao,reportarcrs,reportarfatca From Fechamento where id_declarante = '" +
                               dT.Rows[i][0].ToString().Trim() + "'  order by semestre,ano";
                    var fechamento = conn.executeQuery(strQuery);

                    // Rows go under Nodes[1] because FECHAMENTOS was the second category added for
                    // this institution.
                    for (var fe = 0; fe < fechamento.Rows.Count; fe++)
                        treeView.Nodes[0].Nodes[i].Nodes[1].Nodes.Add(fe.ToString(),
                            fechamento.Rows[fe][0].ToString().Trim() + " - Semestre : " +
                            fechamento.Rows[fe][1].ToString().Trim() + " - Ano : " + fechamento.Rows[fe][2].ToString().Trim() +
                            " - Situação : " + fechamento.Rows[fe][3].ToString().Trim() + " - Reportar CRS : " +
                            fechamento.Rows[fe][4].ToString().Trim() + " - Reportar FATCA : " +
                            fechamento.Rows[fe][5].ToString().Trim(), 2);

                    //PATROCINADO

                    treeView.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "PATROCINADOS", 3).ForeColor =
                        Color.Orange;

                    strQuery = "Select codigo,cnpj,giin,nome From Patrocinado where id_declarante = '" +
                               dT.Rows[i][0].ToString().Trim() + "'  order by codigo,nome";

                    var patrocinado = conn.executeQuery(strQuery);
                    // Nodes[2] is the PATROCINADOS node added just above.
                    for (var p = 0; p < patrocinado.Rows.Count; p++)
                        treeView.Nodes[0].Nodes[i].Nodes[2].Nodes.Add(p.ToString(),
                            patrocinado.Rows[p][0].ToString().Trim() + " - CNPJ : " + patrocinado.Rows[p][1].ToString().Trim() +
                            " - GIIN : " + patrocinado.Rows[p][2].ToString().Trim() + " - Nome : " +
                            patrocinado.Rows[p][3].ToString().Trim(), 3);


                    //INTERMEDIARIO

                    treeView.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "INTERMEDIÁRIOS", 4).ForeColor = Color.Gray;

                    strQuery = "Select codigo,giin,numni,nome From Intermediario where id_declarante = '" +
                               dT.Rows[i][0].ToString().Trim() + "'  order by codigo,nome";
                    var intermediario = conn.executeQuery(strQuery);
                    // Nodes[3] is the INTERMEDIÁRIOS node added just above.
                    for (var itr = 0; itr < intermediario.Rows.Count; itr++)
                        treeView.Nodes[0].Nodes[i].Nodes[3].Nodes.Add(itr.ToString(),
                            intermediario.Rows[itr][0].ToString().Trim() + " - GINN : " +
                            intermediario.Rows[itr][1].ToString().Trim() + " - Número NI : " +
                            intermediario.Rows[itr][2].ToString().Trim() + " - Nome : " +
                            intermediario.Rows[itr][3].ToString().Trim(), 4);


                    //DECLARADO

                    treeView.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "DECLARADOS", 5).ForeColor = Color.Purple;

                    // id is selected first because it is the key for the four per-person queries
                    // below; codigo, numni and nome only feed the label.
                    strQuery = "Select id,codigo,numni,nome From Declarado where id_declarante = '" +
                               dT.Rows[i][0].ToString().Trim() + "'  order by codigo,nome";
                    var declarado = conn.executeQuery(strQuery);

                    for (var d = 0; d < declarado.Rows.Count; d++)
                    {



                        // Person d lands at Nodes[4].Nodes[d] in query order, which lets the
                        // nested lookups index it by d. Under it the sub-categories are added as
                        // Proprietários, Informações da Conta, Câmbio and Previdência Privada, so
                        // their rows go to Nodes[0] through Nodes[3].
                        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes.Add(d.ToString(),
                            declarado.Rows[d][0].ToString().Trim() + " | " + declarado.Rows[d][1].ToString().Trim() +
                            " - Número NI : " + declarado.Rows[d][2].ToString().Trim() + " - Nome : " +
                            declarado.Rows[d][3].ToString().Trim(), 5);

                        //PROPRIETARIO

                        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[d].Nodes.Add(d.ToString(), "Proprietários", 6)
                            .ForeColor = Color.Brown;
                        strQuery = "Select codigo,numni,nome From Proprietario where id_declarado = '" +
                                   declarado.Rows[d][0].ToString().Trim() + "'  order by codigo,nome";
                        var proprietario = conn.executeQuery(strQuery);
                        for (var pp = 0; pp < proprietario.Rows.Count; pp++)
                            treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[d].Nodes[0].Nodes.Add(pp.ToString(),
                                proprietario.Rows[pp][0].ToString().Trim() + " - Número NI : " +
                                proprietario.Rows[pp][1].ToString().Trim() + " - Nome : " +
                                proprietario.Rows[pp][2].ToString().Trim(), 6);



                        //<--INFORMACOES DA CONTA 

                        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[d].Nodes.Add(d.ToString(), "Informações da Conta ", 7)
                            .ForeColor = Color.MediumTurquoise;
                        // Account movements are ordered by codigo then anomes, and the nine
                        // selected columns are shown in select order.
                        strQuery =
                            "Select codigo,anomes,reportavel,tipoconta,subtipoconta,numeroconta,totalcredito,totaldebito,valorultdia From Movimento where id_declarado = '" +
                            declarado.Rows[d][0].ToString().Trim() + "'  order by codigo,anomes";
                        var movimento = conn.executeQuery(strQuery);

                        for (var mv = 0; mv < movimento.Rows.Count; mv++)
                            treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[d].Nodes[1].Nodes.Add(mv.ToString(),
                                movimento.Rows[mv][0].ToString().Trim() + " - Ano/Mês : " +
                                movimento.Rows[mv][1].ToString().Trim() + " - Reportavel : " +
                                movimento.Rows[mv][2].ToString().Trim() + " - Tipo de Conta : " +
                                movimento.Rows[mv][3].ToString().Trim() + " - SubTipo de Conta : " +
                                movimento.Rows[mv][4].ToString().Trim() + " - Numero da Conta : " +
                                movimento.Rows[mv][5].ToString().Trim() + " - Total Crédito : " +
                                movimento.Rows[mv][6].ToString().Trim() + " - Total Déidto : " +
                                movimento.Rows[mv][7].ToString().Trim() + " - Valor Último Dia : " +
                                movimento.Rows[mv][8].ToString().Trim(), 7);


                        //<-- CAMBIO 

                        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[d].Nodes.Add(d.ToString(), "Câmbio", 8).ForeColor =
                            Color.YellowGreen;

                        // Purchase, sale and transfer totals pass through ToString and Trim only,
                        // so they appear with no number formatting.
                        strQuery =
                            "Select codigo,anomes,totalcompra,totalvenda,totaltransf From Cambio where id_declarado = '" +
                            declarado.Rows[d][0].ToString().Trim() + "'  order by codigo,anomes";
                        var cambio = conn.executeQuery(strQuery);

                        for (var c = 0; c < cambio.Rows.Count; c++)
                            treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[d].Nodes[2].Nodes.Add(c.ToString(),
                                cambio.Rows[c][0].ToString().Trim() + " - Ano/Mês : " +
                                cambio.Rows[c][1].ToString().Trim() + " - Total Compra : " +
                                cambio.Rows[c][2].ToString().Trim() + " - Total Venda : " +
                                cambio.Rows[c][3].ToString().Trim() + " - Total Transferência : " +
                                cambio.Rows[c][4].ToString().Trim(), 8);


                        //<--PREVIDENCIA

                        treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[d].Nodes
                            .Add(d.ToString(), "Previdência Privada", 9).ForeColor = Color.YellowGreen;

                        // Select * makes the label depend on the table's column order: positions
                        // 1, 4, 5, 6, 7 and 8 are read, so adding or reordering columns in
                        // previdencia changes what each caption shows.
                        strQuery = "Select * From previdencia where id_declarado = '" +
                                   declarado.Rows[d][0].ToString().Trim() + "'  order by num_proposta";
                        var previdencia = conn.executeQuery(strQuery);

                        for (var ipv = 0; ipv < previdencia.Rows.Count; ipv++)
                            treeView.Nodes[0].Nodes[i].Nodes[4].Nodes[d].Nodes[3].Nodes.Add(ipv.ToString(),
                                previdencia.Rows[ipv][1].ToString().Trim() + " - Ano/Mês : " +
                                previdencia.Rows[ipv][4].ToString().Trim() + " - Nº Proposta : " +
                                previdencia.Rows[ipv][5].ToString().Trim() + " - Nº Processo : " +
                                previdencia.Rows[ipv][6].ToString().Trim() + " - Tipo Produto : " +
                                previdencia.Rows[ipv][7].ToString().Trim() + " - Tipo de Plano : " +
                                previdencia.Rows[ipv][8].ToString().Trim(), 9);
                    }
                }
            }
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so the tree is filled when the form first loads,
        /// not in the constructor.
        /// </summary>
        private void view_visualizar_Load(object sender, EventArgs e)
        {
            MontaArvore();
        }

        protected override void Dispose(bool disposing)
        {

            // components stays null because InitializeComponent never assigns it, so this check is
            // skipped and base.Dispose handles the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out one TreeView that fills a fixed-border window opening maximized, and subscribes
        /// view_visualizar_Load to the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(view_visualizar));
            this.treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(1101, 630);
            this.treeView.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1101, 630);
            this.Controls.Add(this.treeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "view_visualizar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Árvore de Dados";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.view_visualizar_Load);
            this.ResumeLayout(false);

        }
    }
}
