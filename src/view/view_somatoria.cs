/*
 * Shows, for one year/month typed into a masked box and one declarant id, the sums of amount
 * columns from seven tables, each in its own numeric box spread over three tabs. Clicking the
 * button checks that a period was typed, then runs seven SUM queries in a fixed order through one
 * shared connection helper. Each query returns a pipe-separated string, and its fields after the
 * first are copied into boxes, or "0,00" is written when the string is blank. The declarant id,
 * tax number and name are public fields with empty defaults that the queries and the report read.
 * After the queries the user may print: the box texts are copied into one row of a typed dataset
 * table and handed to a modal report viewer.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace efinanceira.view
{
    public class view_somatoria : Form
    {
        private TabControl tabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Button btnGerar;
        private MaskedTextBox txtAnomes;
        private Label label8;
        private Label label6;
        private Label label5;
        private Label label3;
        private Label label4;
        private Label label2;
        private Label label1;
        /// <summary>
        /// These boxes are disabled in InitializeComponent, so the user cannot edit the totals;
        /// SomaGeral writes their Text directly.
        /// </summary>
        private NumericBox.NumericBox txtTotPagAcum;
        private NumericBox.NumericBox txtTotValUltDia;
        private NumericBox.NumericBox txtTotDebM;
        private NumericBox.NumericBox txtTotCredM;
        private NumericBox.NumericBox txtTotDeb;
        private NumericBox.NumericBox txtTotCred;
        private NumericBox.NumericBox txtTotTransf;
        private NumericBox.NumericBox txtTotVend;
        private NumericBox.NumericBox txtTotComp;
        private Label label7;
        private Label label9;
        private Label label10;
        private NumericBox.NumericBox txtSdFimRen;
        private NumericBox.NumericBox txtSdFimVal;
        private NumericBox.NumericBox txtSdIniRen;
        private NumericBox.NumericBox txtSdIniVal;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private NumericBox.NumericBox txtAplic4;
        private NumericBox.NumericBox txtAplic3;
        private Label label17;
        private Label label18;
        private NumericBox.NumericBox txtAplic2;
        private NumericBox.NumericBox txtAplic1;
        private Label label15;
        private Label label16;
        private NumericBox.NumericBox txtResg3;
        private Label label19;
        private NumericBox.NumericBox txtResg2;
        private NumericBox.NumericBox txtResg1;
        private Label label20;
        private Label label21;
        private NumericBox.NumericBox txtBene4;
        private NumericBox.NumericBox txtBene3;
        private Label label22;
        private Label label23;
        private NumericBox.NumericBox txtBene2;
        private NumericBox.NumericBox txtBene1;
        private Label label24;
        private Label label25;
        private NumericBox.NumericBox txtPort1;
        private Label label26;

        /// <summary>
        /// Period text last read from txtAnomes; it is rewritten at construction, on every click
        /// and again in SomaGeral, and used only as the anomes filter of the seven queries.
        /// </summary>
        String anomes = "";
        /// <summary>
        /// Tax number and name feed only the report row's cnpj and razao columns; id_declarante is
        /// the second filter of every query. All three start empty and, being public, can be set
        /// from outside the form.
        /// </summary>
        public String cnpj_declarante = "";
        public String razao = "";
        public String id_declarante = "";

        /// <summary>
        /// One helper instance, created with the form and reused by all seven queries of a run.
        /// </summary>
        private efinanceira.classe.Conexao conn = new efinanceira.classe.Conexao();

        /// <summary>
        /// Nothing in InitializeComponent adds to this container, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public view_somatoria()
        {
            // InitializeComponent must run first because txtAnomes is created there; reading it
            // earlier would throw a null reference.
            InitializeComponent();
            anomes = txtAnomes.Text;
        }

        /// <summary>
        /// Turns a value into a quoted SQL string literal: MySqlHelper.EscapeString escapes quote
        /// and backslash characters, then single quotes are wrapped around the result, and null is
        /// treated as empty. Example: 2023/05 becomes '2023/05', and null becomes ''.
        /// </summary>
        private static String Literal(String value)
        {
            return "'" + MySqlHelper.EscapeString(value ?? "") + "'";
        }

        /// <summary>
        /// Button handler: rejects a blank period with a message, otherwise runs SomaGeral, which
        /// repeats the same check.
        /// </summary>
        private void btnGerar_Click(object sender, EventArgs e)
        {
            anomes = txtAnomes.Text;
            // With the mask 9999/99, an untouched box holds only the slash literal and blanks, so
            // stripping '/', ' ' and ',' leaves an empty string. '2023/05' leaves '202305' and
            // passes. A partly typed period such as '2023/' also passes.
            if (anomes.Replace("/","").Replace(" ","").Replace(",","").Equals(""))
            {
                MessageBox.Show("Por favor informe o Ano/Mês a ser consultado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SomaGeral();
        }

        /// <summary>
        /// Runs the sums in this order: movimento, cambio, previdencia, aplicacao, resgate,
        /// beneficio, portabilidade. Each is filtered on anomes and id_declarante, and each writes
        /// its boxes before the next query runs; then the report is offered.
        /// </summary>
        private void SomaGeral()
        {
            anomes = txtAnomes.Text;
            if (anomes.Replace("/", "").Replace(" ", "").Replace(",", "").Equals(""))
            {
                MessageBox.Show("Por favor informe o Ano/Mês a ser consultado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // These locals keep each field as the text that was returned; nothing is parsed as a
            // number, so the boxes and the report receive the helper's formatting unchanged.
            String query = "";
            String qtdcredito = "";
            String qtddebito = "";
            String qtdcreditom = "";
            String qtddebitom = "";
            String qtdvaludt = "";
            String qtdpagacu = "";

            String qtdcomp = "";
            String qtdven = "";
            String qtdtransf = "";

            String qtdsdinival = "";
            String qtdsdiniren = "";
            String qtdsdfimval = "";
            String qtdsdfimren = "";

            String qtdcontri = "";
            String qtdmanu = "";
            String qtdppf = "";
            String qtdppj = "";

            String qtdprinc = "";
            String qtdrend = "";
            String qtdirrf = "";

            String qtdmensal = "";
            String qtdbruto = "";
            String qtdliqui = "";
            String qtdirriba = "";

            {
                //MOVIMENTO
                query = "Select sum(totalcredito) as totalcredito, sum(totaldebito) as totaldebito, sum(totalcreditom) as totalcreditom, sum(totaldebitom) as totaldebitom, sum(valorultdia) as valorultdia, sum(totalpagacum) as totalpagacum from  movimento where anomes = " + Literal(anomes) + " and id_declarante = " + Literal(id_declarante);

                String retSum = "";


                // Only this first query is inside a try. A failure here shows the error and
                // returns before any box is changed, while an exception from a later query is not
                // caught in this method and leaves the earlier boxes already updated.
                try
                {
                    // The second argument is the column count of the SELECT (6 here). The string
                    // is read as pipe-separated with the first value at index 1, so it must split
                    // into at least seven parts.
                    retSum = conn.executeQueryComStringRetorno(query, 6);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Erro ao executar a somatória geral." + Environment.NewLine + ex.Message.ToString(), "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A result holding nothing but pipes, or nothing at all, resets the boxes to
                // "0,00". Otherwise fields are copied as they are, so a single blank field would
                // leave its box empty.
                if (!retSum.Replace("|", "").Equals(""))
                {
                    // Split runs once per field. Indices 1 to 6 follow the SELECT column order, so
                    // reordering the columns means reordering these indices.
                    qtdcredito = retSum.Split('|')[1].ToString();
                    qtddebito = retSum.Split('|')[2].ToString();
                    qtdcreditom = retSum.Split('|')[3].ToString();
                    qtddebitom = retSum.Split('|')[4].ToString();
                    qtdvaludt = retSum.Split('|')[5].ToString();
                    qtdpagacu = retSum.Split('|')[6].ToString();

                    txtTotCred.Text = qtdcredito;
                    txtTotDeb.Text = qtddebito;
                    txtTotCredM.Text = qtdcreditom;
                    txtTotDebM.Text = qtddebitom;
                    txtTotValUltDia.Text = qtdvaludt;
                    txtTotPagAcum.Text = qtdpagacu;
                }
                else
                {
                    // "0,00" uses a comma decimal mark, matching the boxes' initial text set in
                    // InitializeComponent.
                    txtTotCred.Text = "0,00";
                    txtTotDeb.Text = "0,00";
                    txtTotCredM.Text = "0,00";
                    txtTotDebM.Text = "0,00";
                    txtTotValUltDia.Text = "0,00";
                    txtTotPagAcum.Text = "0,00";
                }
            }

            {
                //CAMBIO
                query = "Select sum(totalcompra) as totalcompra, sum(totalvenda) as totalvenda, sum(totaltransf) as totaltransf from cambio where anomes = " + Literal(anomes) + " and id_declarante = " + Literal(id_declarante);

                String retSum = "";

                // Three columns, so fields 1 to 3 map to compra, venda and transf on the exchange
                // tab.
                retSum = conn.executeQueryComStringRetorno(query, 3);

                if (!retSum.Replace("|", "").Equals(""))
                {
                    qtdcomp = retSum.Split('|')[1].ToString();
                    qtdven = retSum.Split('|')[2].ToString();
                    qtdtransf = retSum.Split('|')[3].ToString();

                    txtTotComp.Text = qtdcomp;
                    txtTotVend.Text = qtdven;
                    txtTotTransf.Text = qtdtransf;
                }
                else
                {
                    txtTotComp.Text = "0,00";
                    txtTotVend.Text = "0,00";
                    txtTotTransf.Text = "0,00";
                }
            }

            {
                //PREVIDENCIA
                query = "Select sum(sdini_valpri) as sdini_valpri, sum(sdini_valren) as sdini_valren, sum(sdfim_valpri) as sdfim_valpri,  sum(sdfim_valren) as sdfim_valren from previdencia where anomes = " + Literal(anomes) + " and id_declarante = " + Literal(id_declarante);

                String retSum = "";

                // Fields 1 to 4 are the starting and ending principal and yield sums, in the order
                // of the column aliases.
                retSum = conn.executeQueryComStringRetorno(query, 4);

                if (!retSum.Replace("|", "").Equals(""))
                {
                    qtdsdinival = retSum.Split('|')[1].ToString();
                    qtdsdiniren = retSum.Split('|')[2].ToString();
                    qtdsdfimval = retSum.Split('|')[3].ToString();
                    qtdsdfimren = retSum.Split('|')[4].ToString();

                    txtSdIniVal.Text = qtdsdinival;
                    txtSdIniRen.Text = qtdsdiniren;
                    txtSdFimVal.Text = qtdsdfimval;
                    txtSdFimRen.Text = qtdsdfimren;
                }
                else
                {
                    txtSdIniVal.Text = "0,00";
                    txtSdIniRen.Text = "0,00";
                    txtSdFimVal.Text = "0,00";
                    txtSdFimRen.Text = "0,00";
                }
            }

            {
                //APLICACAO
                query = "Select sum(valtotcontri), sum(valtotmanu), sum(valpartpf), sum(valpartpj) from aplicacao where anomes = " + Literal(anomes) + " and id_declarante = " + Literal(id_declarante);

                String retSum = "";

                // These columns have no aliases, so only position links them: contri, manu, PF and
                // PJ go to txtAplic1 through txtAplic4.
                retSum = conn.executeQueryComStringRetorno(query, 4);

                if (!retSum.Replace("|", "").Equals(""))
                {
                    qtdcontri = retSum.Split('|')[1].ToString();
                    qtdmanu = retSum.Split('|')[2].ToString();
                    qtdppf = retSum.Split('|')[3].ToString();
                    qtdppj = retSum.Split('|')[4].ToString();

                    txtAplic1.Text = qtdcontri;
                    txtAplic2.Text = qtdmanu;
                    txtAplic3.Text = qtdppf;
                    txtAplic4.Text = qtdppj;
                }
                else
                {
                    txtAplic1.Text = "0,00";
                    txtAplic2.Text = "0,00";
                    txtAplic3.Text = "0,00";
                    txtAplic4.Text = "0,00";
                }
            }

            {
                //RESGATE
                query = "Select sum(valprincipal), sum(valrendimento), sum(valirrf) from resgate where anomes = " + Literal(anomes) + " and id_declarante = " + Literal(id_declarante);

                String retSum = "";

                // By position, principal, rendimento and irrf go to txtResg1, txtResg2 and
                // txtResg3.
                retSum = conn.executeQueryComStringRetorno(query, 3);

                if (!retSum.Replace("|", "").Equals(""))
                {
                    qtdprinc = retSum.Split('|')[1].ToString();
                    qtdrend = retSum.Split('|')[2].ToString();
                    qtdirrf = retSum.Split('|')[3].ToString();

                    txtResg1.Text = qtdprinc;
                    txtResg2.Text = qtdrend;
                    txtResg3.Text = qtdirrf;
                }
                else
                {
                    txtResg1.Text = "0,00";
                    txtResg2.Text = "0,00";
                    txtResg3.Text = "0,00";
                }
            }

            {
                //BENEFICIO
                query = "Select sum(valmensalini), sum(valbruto), sum(valliqui), sum(valiirf) from beneficio where anomes = " + Literal(anomes) + " and id_declarante = " + Literal(id_declarante);

                String retSum = "";

                // Fields 1 to 4 go by position to txtBene1 through txtBene4; the last column,
                // valiirf, fills txtBene4.
                retSum = conn.executeQueryComStringRetorno(query, 4);

                if (!retSum.Replace("|", "").Equals(""))
                {
                    qtdmensal = retSum.Split('|')[1].ToString();
                    qtdbruto = retSum.Split('|')[2].ToString();
                    qtdliqui = retSum.Split('|')[3].ToString();
                    qtdirriba = retSum.Split('|')[4].ToString();

                    txtBene1.Text = qtdmensal;
                    txtBene2.Text = qtdbruto;
                    txtBene3.Text = qtdliqui;
                    txtBene4.Text = qtdirriba;
                }
                else
                {
                    txtBene1.Text = "0,00";
                    txtBene2.Text = "0,00";
                    txtBene3.Text = "0,00";
                    txtBene4.Text = "0,00";
                }
            }

            {
                //PORTABILIDADE
                query = "Select sum(valor) from portabilidade where anomes = " + Literal(anomes) + " and id_declarante = " + Literal(id_declarante);

                String retSum = "";

                // A single column, so only index 1 is read; the value lands in txtPort1 on the
                // third tab.
                retSum = conn.executeQueryComStringRetorno(query, 1);

                if (!retSum.Replace("|", "").Equals(""))
                {
                    String qtdvalor = retSum.Split('|')[1].ToString();
                    txtPort1.Text = qtdvalor;
                }
                else
                {
                    txtPort1.Text = "0,00";
                }
            }

            // Printing is optional; answering No leaves the totals on screen only.
            if (MessageBox.Show("Processo executado." + Environment.NewLine + "Deseja imprimir o relatório ?", "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The typed dataset supplies the table schema. Every column name set below must
                // exist in it, or the DataRow indexer throws.
                datasets.somatoria dts = new datasets.somatoria();
                DataTable data = new DataTable();
                data = dts.DataTable;

                DataRow row = data.NewRow();
                row["cnpj"] = cnpj_declarante;
                row["razao"] = razao;
                // The period is taken straight from the box text, slash included.
                row["data"] = txtAnomes.Text;
                // Values come from the boxes rather than the locals, so the "0,00" written for
                // blank results is printed as well.
                row["totcredito"] = txtTotCred.Text;
                row["totdebito"] = txtTotDeb.Text;
                row["totcreditom"] = txtTotCredM.Text;
                row["totdebitom"] = txtTotDebM.Text;
                row["totvalultdia"] = txtTotValUltDia.Text;
                row["totpagacum"] = txtTotPagAcum.Text;
                row["totcompra"] = txtTotComp.Text;
                row["totvenda"] = txtTotVend.Text;
                row["tottransf"] = txtTotTransf.Text;
                row["sdIniPri"] = txtSdIniVal.Text;
                row["sdIniRen"] = txtSdIniRen.Text;
                row["sdFinPri"] = txtSdFimVal.Text;
                row["sdFinRen"] = txtSdFimRen.Text;
                row["totContri"] = txtAplic1.Text;
                row["totManu"] = txtAplic2.Text;
                row["totPartPf"] = txtAplic3.Text;
                row["totPartPj"] = txtAplic4.Text;
                row["totPrincipal"] = txtResg1.Text;
                row["totRendimento"] = txtResg2.Text;
                row["totIrrf"] = txtResg3.Text;
                row["totMensal"] = txtBene1.Text;
                row["totBruto"] = txtBene2.Text;
                row["totLiqui"] = txtBene3.Text;
                row["totIrrfB"] = txtBene4.Text;
                row["totValor"] = txtPort1.Text;

                // The table holds exactly one row, built fresh on each print.
                data.Rows.Add(row);

                view_visualizador_relatorio vis = new view_visualizador_relatorio();
                // The report type and data are set before ShowDialog, which blocks until the
                // viewer window closes.
                vis.tipo_rel = "SOMA";
                vis.dados = data;
                vis.ShowDialog();
            }            
        }

        #region Forms
        /// <summary>
        /// Disposes the designer container only when called with disposing true and when it exists,
        /// then lets the base Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Above the tabs sit the period box with mask 9999/99 and the button
        /// wired to btnGerar_Click. The three tabs are movement, exchange, and private pension; the
        /// pension tab holds the pension, application, redemption, benefit and portability totals.
        /// Every total box is disabled and starts at "0,00".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_somatoria));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtTotPagAcum = new NumericBox.NumericBox();
            this.txtTotValUltDia = new NumericBox.NumericBox();
            this.txtTotDebM = new NumericBox.NumericBox();
            this.txtTotCredM = new NumericBox.NumericBox();
            this.txtTotDeb = new NumericBox.NumericBox();
            this.txtTotCred = new NumericBox.NumericBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtTotTransf = new NumericBox.NumericBox();
            this.txtTotVend = new NumericBox.NumericBox();
            this.txtTotComp = new NumericBox.NumericBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.txtBene4 = new NumericBox.NumericBox();
            this.txtBene3 = new NumericBox.NumericBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtBene2 = new NumericBox.NumericBox();
            this.txtBene1 = new NumericBox.NumericBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtResg3 = new NumericBox.NumericBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtResg2 = new NumericBox.NumericBox();
            this.txtResg1 = new NumericBox.NumericBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtAplic4 = new NumericBox.NumericBox();
            this.txtAplic3 = new NumericBox.NumericBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtAplic2 = new NumericBox.NumericBox();
            this.txtAplic1 = new NumericBox.NumericBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtSdFimRen = new NumericBox.NumericBox();
            this.txtSdFimVal = new NumericBox.NumericBox();
            this.txtSdIniRen = new NumericBox.NumericBox();
            this.txtSdIniVal = new NumericBox.NumericBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnGerar = new System.Windows.Forms.Button();
            this.txtAnomes = new System.Windows.Forms.MaskedTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPort1 = new NumericBox.NumericBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Location = new System.Drawing.Point(12, 50);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(869, 411);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtTotPagAcum);
            this.tabPage1.Controls.Add(this.txtTotValUltDia);
            this.tabPage1.Controls.Add(this.txtTotDebM);
            this.tabPage1.Controls.Add(this.txtTotCredM);
            this.tabPage1.Controls.Add(this.txtTotDeb);
            this.tabPage1.Controls.Add(this.txtTotCred);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(861, 385);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Movimento Financeiro";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtTotPagAcum
            // 
            this.txtTotPagAcum.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotPagAcum.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtTotPagAcum.Enabled = false;
            this.txtTotPagAcum.Location = new System.Drawing.Point(230, 147);
            this.txtTotPagAcum.Name = "txtTotPagAcum";
            this.txtTotPagAcum.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotPagAcum.Size = new System.Drawing.Size(194, 20);
            this.txtTotPagAcum.TabIndex = 16;
            this.txtTotPagAcum.Text = "0,00";
            // 
            // txtTotValUltDia
            // 
            this.txtTotValUltDia.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotValUltDia.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtTotValUltDia.Enabled = false;
            this.txtTotValUltDia.Location = new System.Drawing.Point(230, 121);
            this.txtTotValUltDia.Name = "txtTotValUltDia";
            this.txtTotValUltDia.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotValUltDia.Size = new System.Drawing.Size(194, 20);
            this.txtTotValUltDia.TabIndex = 15;
            this.txtTotValUltDia.Text = "0,00";
            // 
            // txtTotDebM
            // 
            this.txtTotDebM.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotDebM.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtTotDebM.Enabled = false;
            this.txtTotDebM.Location = new System.Drawing.Point(230, 95);
            this.txtTotDebM.Name = "txtTotDebM";
            this.txtTotDebM.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotDebM.Size = new System.Drawing.Size(194, 20);
            this.txtTotDebM.TabIndex = 14;
            this.txtTotDebM.Text = "0,00";
            // 
            // txtTotCredM
            // 
            this.txtTotCredM.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotCredM.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtTotCredM.Enabled = false;
            this.txtTotCredM.Location = new System.Drawing.Point(230, 69);
            this.txtTotCredM.Name = "txtTotCredM";
            this.txtTotCredM.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotCredM.Size = new System.Drawing.Size(194, 20);
            this.txtTotCredM.TabIndex = 13;
            this.txtTotCredM.Text = "0,00";
            // 
            // txtTotDeb
            // 
            this.txtTotDeb.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotDeb.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtTotDeb.Enabled = false;
            this.txtTotDeb.Location = new System.Drawing.Point(230, 43);
            this.txtTotDeb.Name = "txtTotDeb";
            this.txtTotDeb.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotDeb.Size = new System.Drawing.Size(194, 20);
            this.txtTotDeb.TabIndex = 12;
            this.txtTotDeb.Text = "0,00";
            // 
            // txtTotCred
            // 
            this.txtTotCred.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotCred.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtTotCred.Enabled = false;
            this.txtTotCred.Location = new System.Drawing.Point(230, 17);
            this.txtTotCred.Name = "txtTotCred";
            this.txtTotCred.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotCred.Size = new System.Drawing.Size(194, 20);
            this.txtTotCred.TabIndex = 11;
            this.txtTotCred.Text = "0,00";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 151);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(192, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Total de Valor Pagamento Acumulado :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(133, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Total de Valor Último Dia : ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(187, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Total de Débito Mesma Titulariedade :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(189, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Total de Crédito Mesma Titulariedade :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Total de Débito :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Total de Crédito :";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtTotTransf);
            this.tabPage2.Controls.Add(this.txtTotVend);
            this.tabPage2.Controls.Add(this.txtTotComp);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(861, 385);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Câmbio";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtTotTransf
            // 
            this.txtTotTransf.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotTransf.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtTotTransf.Enabled = false;
            this.txtTotTransf.Location = new System.Drawing.Point(230, 69);
            this.txtTotTransf.Name = "txtTotTransf";
            this.txtTotTransf.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotTransf.Size = new System.Drawing.Size(194, 20);
            this.txtTotTransf.TabIndex = 19;
            this.txtTotTransf.Text = "0,00";
            // 
            // txtTotVend
            // 
            this.txtTotVend.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotVend.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtTotVend.Enabled = false;
            this.txtTotVend.Location = new System.Drawing.Point(230, 43);
            this.txtTotVend.Name = "txtTotVend";
            this.txtTotVend.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotVend.Size = new System.Drawing.Size(194, 20);
            this.txtTotVend.TabIndex = 18;
            this.txtTotVend.Text = "0,00";
            // 
            // txtTotComp
            // 
            this.txtTotComp.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotComp.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtTotComp.Enabled = false;
            this.txtTotComp.Location = new System.Drawing.Point(230, 17);
            this.txtTotComp.Name = "txtTotComp";
            this.txtTotComp.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotComp.Size = new System.Drawing.Size(194, 20);
            this.txtTotComp.TabIndex = 17;
            this.txtTotComp.Text = "0,00";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 73);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(115, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Total de Tranferência :";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 47);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = "Total de Venda :";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(91, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "Total de Compra :";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txtPort1);
            this.tabPage3.Controls.Add(this.label26);
            this.tabPage3.Controls.Add(this.txtBene4);
            this.tabPage3.Controls.Add(this.txtBene3);
            this.tabPage3.Controls.Add(this.label22);
            this.tabPage3.Controls.Add(this.label23);
            this.tabPage3.Controls.Add(this.txtBene2);
            this.tabPage3.Controls.Add(this.txtBene1);
            this.tabPage3.Controls.Add(this.label24);
            this.tabPage3.Controls.Add(this.label25);
            this.tabPage3.Controls.Add(this.txtResg3);
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.txtResg2);
            this.tabPage3.Controls.Add(this.txtResg1);
            this.tabPage3.Controls.Add(this.label20);
            this.tabPage3.Controls.Add(this.label21);
            this.tabPage3.Controls.Add(this.txtAplic4);
            this.tabPage3.Controls.Add(this.txtAplic3);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Controls.Add(this.txtAplic2);
            this.tabPage3.Controls.Add(this.txtAplic1);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.txtSdFimRen);
            this.tabPage3.Controls.Add(this.txtSdFimVal);
            this.tabPage3.Controls.Add(this.txtSdIniRen);
            this.tabPage3.Controls.Add(this.txtSdIniVal);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(861, 385);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Previdência Privada";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // txtBene4
            // 
            this.txtBene4.BackColor = System.Drawing.SystemColors.Window;
            this.txtBene4.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtBene4.Enabled = false;
            this.txtBene4.Location = new System.Drawing.Point(230, 353);
            this.txtBene4.Name = "txtBene4";
            this.txtBene4.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtBene4.Size = new System.Drawing.Size(194, 20);
            this.txtBene4.TabIndex = 44;
            this.txtBene4.Text = "0,00";
            // 
            // txtBene3
            // 
            this.txtBene3.BackColor = System.Drawing.SystemColors.Window;
            this.txtBene3.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtBene3.Enabled = false;
            this.txtBene3.Location = new System.Drawing.Point(230, 327);
            this.txtBene3.Name = "txtBene3";
            this.txtBene3.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtBene3.Size = new System.Drawing.Size(194, 20);
            this.txtBene3.TabIndex = 43;
            this.txtBene3.Text = "0,00";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Purple;
            this.label22.Location = new System.Drawing.Point(15, 357);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(141, 13);
            this.label22.TabIndex = 42;
            this.label22.Text = "Total Valor IRRF Benefício :";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.Purple;
            this.label23.Location = new System.Drawing.Point(15, 331);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(153, 13);
            this.label23.TabIndex = 41;
            this.label23.Text = "Total Valor Liquido Benefício : ";
            // 
            // txtBene2
            // 
            this.txtBene2.BackColor = System.Drawing.SystemColors.Window;
            this.txtBene2.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtBene2.Enabled = false;
            this.txtBene2.Location = new System.Drawing.Point(230, 301);
            this.txtBene2.Name = "txtBene2";
            this.txtBene2.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtBene2.Size = new System.Drawing.Size(194, 20);
            this.txtBene2.TabIndex = 40;
            this.txtBene2.Text = "0,00";
            // 
            // txtBene1
            // 
            this.txtBene1.BackColor = System.Drawing.SystemColors.Window;
            this.txtBene1.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtBene1.Enabled = false;
            this.txtBene1.Location = new System.Drawing.Point(230, 275);
            this.txtBene1.Name = "txtBene1";
            this.txtBene1.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtBene1.Size = new System.Drawing.Size(194, 20);
            this.txtBene1.TabIndex = 39;
            this.txtBene1.Text = "0,00";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Purple;
            this.label24.Location = new System.Drawing.Point(15, 305);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(144, 13);
            this.label24.TabIndex = 38;
            this.label24.Text = "Total Valor Bruto Benefício : ";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.Color.Purple;
            this.label25.Location = new System.Drawing.Point(15, 279);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(183, 13);
            this.label25.TabIndex = 37;
            this.label25.Text = "Total Valor Mensal Inicial Benefício : ";
            // 
            // txtResg3
            // 
            this.txtResg3.BackColor = System.Drawing.SystemColors.Window;
            this.txtResg3.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtResg3.Enabled = false;
            this.txtResg3.Location = new System.Drawing.Point(230, 239);
            this.txtResg3.Name = "txtResg3";
            this.txtResg3.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtResg3.Size = new System.Drawing.Size(194, 20);
            this.txtResg3.TabIndex = 36;
            this.txtResg3.Text = "0,00";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Green;
            this.label19.Location = new System.Drawing.Point(15, 243);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(135, 13);
            this.label19.TabIndex = 35;
            this.label19.Text = "Total Valor IRRF Resgate :";
            // 
            // txtResg2
            // 
            this.txtResg2.BackColor = System.Drawing.SystemColors.Window;
            this.txtResg2.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtResg2.Enabled = false;
            this.txtResg2.Location = new System.Drawing.Point(230, 213);
            this.txtResg2.Name = "txtResg2";
            this.txtResg2.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtResg2.Size = new System.Drawing.Size(194, 20);
            this.txtResg2.TabIndex = 34;
            this.txtResg2.Text = "0,00";
            // 
            // txtResg1
            // 
            this.txtResg1.BackColor = System.Drawing.SystemColors.Window;
            this.txtResg1.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtResg1.Enabled = false;
            this.txtResg1.Location = new System.Drawing.Point(230, 187);
            this.txtResg1.Name = "txtResg1";
            this.txtResg1.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtResg1.Size = new System.Drawing.Size(194, 20);
            this.txtResg1.TabIndex = 33;
            this.txtResg1.Text = "0,00";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Green;
            this.label20.Location = new System.Drawing.Point(15, 217);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(170, 13);
            this.label20.TabIndex = 32;
            this.label20.Text = "Total Valor Rendimento Resgate : ";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Green;
            this.label21.Location = new System.Drawing.Point(15, 191);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(150, 13);
            this.label21.TabIndex = 31;
            this.label21.Text = "Total Valor Principal Resgate :";
            // 
            // txtAplic4
            // 
            this.txtAplic4.BackColor = System.Drawing.SystemColors.Window;
            this.txtAplic4.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtAplic4.Enabled = false;
            this.txtAplic4.Location = new System.Drawing.Point(230, 153);
            this.txtAplic4.Name = "txtAplic4";
            this.txtAplic4.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtAplic4.Size = new System.Drawing.Size(194, 20);
            this.txtAplic4.TabIndex = 30;
            this.txtAplic4.Text = "0,00";
            // 
            // txtAplic3
            // 
            this.txtAplic3.BackColor = System.Drawing.SystemColors.Window;
            this.txtAplic3.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtAplic3.Enabled = false;
            this.txtAplic3.Location = new System.Drawing.Point(230, 127);
            this.txtAplic3.Name = "txtAplic3";
            this.txtAplic3.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtAplic3.Size = new System.Drawing.Size(194, 20);
            this.txtAplic3.TabIndex = 29;
            this.txtAplic3.Text = "0,00";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Blue;
            this.label17.Location = new System.Drawing.Point(15, 157);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(191, 13);
            this.label17.TabIndex = 28;
            this.label17.Text = "Total Valor Participação PJ Aplicação :";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Blue;
            this.label18.Location = new System.Drawing.Point(15, 131);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(192, 13);
            this.label18.TabIndex = 27;
            this.label18.Text = "Total Valor Participação PF Aplicação :";
            // 
            // txtAplic2
            // 
            this.txtAplic2.BackColor = System.Drawing.SystemColors.Window;
            this.txtAplic2.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtAplic2.Enabled = false;
            this.txtAplic2.Location = new System.Drawing.Point(230, 101);
            this.txtAplic2.Name = "txtAplic2";
            this.txtAplic2.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtAplic2.Size = new System.Drawing.Size(194, 20);
            this.txtAplic2.TabIndex = 26;
            this.txtAplic2.Text = "0,00";
            // 
            // txtAplic1
            // 
            this.txtAplic1.BackColor = System.Drawing.SystemColors.Window;
            this.txtAplic1.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtAplic1.Enabled = false;
            this.txtAplic1.Location = new System.Drawing.Point(230, 75);
            this.txtAplic1.Name = "txtAplic1";
            this.txtAplic1.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtAplic1.Size = new System.Drawing.Size(194, 20);
            this.txtAplic1.TabIndex = 25;
            this.txtAplic1.Text = "0,00";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Blue;
            this.label15.Location = new System.Drawing.Point(15, 105);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(150, 13);
            this.label15.TabIndex = 24;
            this.label15.Text = "Total Manutenção Aplicação :";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Blue;
            this.label16.Location = new System.Drawing.Point(15, 79);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(176, 13);
            this.label16.TabIndex = 23;
            this.label16.Text = "Total Valor Contribuição Aplicação :";
            // 
            // txtSdFimRen
            // 
            this.txtSdFimRen.BackColor = System.Drawing.SystemColors.Window;
            this.txtSdFimRen.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtSdFimRen.Enabled = false;
            this.txtSdFimRen.Location = new System.Drawing.Point(651, 72);
            this.txtSdFimRen.Name = "txtSdFimRen";
            this.txtSdFimRen.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtSdFimRen.Size = new System.Drawing.Size(194, 20);
            this.txtSdFimRen.TabIndex = 22;
            this.txtSdFimRen.Text = "0,00";
            // 
            // txtSdFimVal
            // 
            this.txtSdFimVal.BackColor = System.Drawing.SystemColors.Window;
            this.txtSdFimVal.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtSdFimVal.Enabled = false;
            this.txtSdFimVal.Location = new System.Drawing.Point(651, 46);
            this.txtSdFimVal.Name = "txtSdFimVal";
            this.txtSdFimVal.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtSdFimVal.Size = new System.Drawing.Size(194, 20);
            this.txtSdFimVal.TabIndex = 21;
            this.txtSdFimVal.Text = "0,00";
            // 
            // txtSdIniRen
            // 
            this.txtSdIniRen.BackColor = System.Drawing.SystemColors.Window;
            this.txtSdIniRen.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtSdIniRen.Enabled = false;
            this.txtSdIniRen.Location = new System.Drawing.Point(230, 43);
            this.txtSdIniRen.Name = "txtSdIniRen";
            this.txtSdIniRen.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtSdIniRen.Size = new System.Drawing.Size(194, 20);
            this.txtSdIniRen.TabIndex = 20;
            this.txtSdIniRen.Text = "0,00";
            // 
            // txtSdIniVal
            // 
            this.txtSdIniVal.BackColor = System.Drawing.SystemColors.Window;
            this.txtSdIniVal.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtSdIniVal.Enabled = false;
            this.txtSdIniVal.Location = new System.Drawing.Point(230, 17);
            this.txtSdIniVal.Name = "txtSdIniVal";
            this.txtSdIniVal.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtSdIniVal.Size = new System.Drawing.Size(194, 20);
            this.txtSdIniVal.TabIndex = 19;
            this.txtSdIniVal.Text = "0,00";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.Location = new System.Drawing.Point(436, 76);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(197, 13);
            this.label11.TabIndex = 18;
            this.label11.Text = "Total de Saldo Final Valor Rendimento : ";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(436, 50);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(182, 13);
            this.label12.TabIndex = 17;
            this.label12.Text = "Total de Saldo Final Valor Prinicipal : ";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(15, 47);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(199, 13);
            this.label13.TabIndex = 16;
            this.label13.Text = "Total de Saldo Inicial Valor Rendimento :";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(15, 21);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(187, 13);
            this.label14.TabIndex = 15;
            this.label14.Text = "Total de Saldo Inicial Valor Prinicipal : ";
            // 
            // btnGerar
            // 
            this.btnGerar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnGerar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGerar.ForeColor = System.Drawing.Color.White;
            this.btnGerar.Location = new System.Drawing.Point(88, 21);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(96, 24);
            this.btnGerar.TabIndex = 206;
            this.btnGerar.Text = "&Verificar";
            this.btnGerar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnGerar.UseVisualStyleBackColor = false;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            // 
            // txtAnomes
            // 
            this.txtAnomes.Location = new System.Drawing.Point(12, 23);
            this.txtAnomes.Mask = "9999/99";
            this.txtAnomes.Name = "txtAnomes";
            this.txtAnomes.Size = new System.Drawing.Size(70, 20);
            this.txtAnomes.TabIndex = 205;
            this.txtAnomes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(12, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 13);
            this.label8.TabIndex = 204;
            this.label8.Text = "Ano/Mês";
            // 
            // txtPort1
            // 
            this.txtPort1.BackColor = System.Drawing.SystemColors.Window;
            this.txtPort1.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtPort1.Enabled = false;
            this.txtPort1.Location = new System.Drawing.Point(651, 17);
            this.txtPort1.Name = "txtPort1";
            this.txtPort1.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtPort1.Size = new System.Drawing.Size(194, 20);
            this.txtPort1.TabIndex = 46;
            this.txtPort1.Text = "0,00";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Teal;
            this.label26.Location = new System.Drawing.Point(436, 21);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(128, 13);
            this.label26.TabIndex = 45;
            this.label26.Text = "Total Valor Portabilidade :";
            // 
            // view_somatoria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(893, 466);
            this.Controls.Add(this.btnGerar);
            this.Controls.Add(this.txtAnomes);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_somatoria";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Somatória de Valores";
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
