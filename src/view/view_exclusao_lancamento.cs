/*
 * A Windows Forms dialog that deletes one declarant's stored records within a year/month range for
 * the record group picked by radio button. With no file chosen, it deletes every row in that
 * group's tables within the range. With a CSV of NI type and number pairs, it loads the
 * declarant's declarados, maps each line to a declarado id and limits the deletions to those ids.
 * The caller must set id_declarante before the user runs it; conn is created in the constructor
 * and carries every query.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using efinanceira.dto;
using System.IO;

namespace efinanceira.view
{
    public class view_exclusao_lancamento : Form
    {
        
        /// <summary>
        /// Database helper used for the declarado lookup and for every delete; created in the
        /// constructor, so it is never null once the form exists.
        /// </summary>
        public efinanceira.classe.Conexao conn;
        /// <summary>
        /// Never assigned in this form, so the opener must set it. It is concatenated into every
        /// query: quoted in the deletes and unquoted in the declarado select.
        /// </summary>
        public string id_declarante;
        private Label label42;
        /// <summary>
        /// End of the range, masked as four year digits, a slash and two month digits.
        /// </summary>
        private MaskedTextBox txtAnoMesATE;
        private Label label39;
        /// <summary>
        /// Start of the range, with the same mask as the end field.
        /// </summary>
        private MaskedTextBox txtAnoMesDE;
        private RadioButton radioButton4;
        private RadioButton radioButton3;
        /// <summary>
        /// Radio buttons 2, 3 and 4 select movimento, cambio and previdencia, in the order they are
        /// tested in processaLimpeza.
        /// </summary>
        private RadioButton radioButton2;
        private Button btnLimparBase;
        private Button btnInfoLay;
        private Button btnBusca;
        /// <summary>
        /// Disabled, so only btnBusca_Click can fill it; an empty value makes the run delete
        /// without a file filter.
        /// </summary>
        private TextBox txtArquivo;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        public view_exclusao_lancamento()
        {
            InitializeComponent();
            conn = new efinanceira.classe.Conexao();
        }

        

        

        /// <summary>
        /// Shows the expected CSV layout: an NI type code, a semicolon and the NI number, with
        /// punctuation allowed.
        /// </summary>
        private void btnInfoLay_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Layout do arquivo .CSV (separado por ;) para exclusão em massa." + System.Environment.NewLine + System.Environment.NewLine + "Campo 1 - Tipo NI | Campo 2 - Identificação NI" + System.Environment.NewLine + System.Environment.NewLine + "Tipos de NI " + System.Environment.NewLine + "1 - CPF" + System.Environment.NewLine + "2 - CNPJ" + System.Environment.NewLine + "3 - NIF Pessoa Física" + System.Environment.NewLine + "4 - NIF Pessoa Juridica" + System.Environment.NewLine + "5 - Passaporte" + System.Environment.NewLine + System.Environment.NewLine + "Exemplo : " + System.Environment.NewLine + "1;999.999.999-99" + System.Environment.NewLine + "2;99.999.999/9999-99", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnBusca_Click(object sender, EventArgs e)
        {

            OpenFileDialog of = new OpenFileDialog();
            of.Filter = "CSV Files (*.csv)|*.csv";

            of.FilterIndex = 0;
            of.DefaultExt = "csv";


            if (of.ShowDialog() == DialogResult.OK)
            {
                // The extension is checked again because the user can type any name into the
                // dialog despite the filter. A rejected file clears the path, so a following run
                // would take the no-file branch.
                if (!String.Equals(Path.GetExtension(of.FileName), ".csv", StringComparison.OrdinalIgnoreCase))
                {
                    System.Windows.Forms.MessageBox.Show("O tipo de arquivo selecionado não é suportado. Você deve selecionar um CSV.", "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtArquivo.Text = "";
                }
                else
                {
                    txtArquivo.Text = of.FileName;
                }
            }
        }

        private void view_exclusao_lancamento_Load(object sender, EventArgs e)
        {
            // Both ends default to the current month; PadLeft turns month 3 into 03 so the two
            // month positions of the mask are filled.
            txtAnoMesDE.Text = DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString().PadLeft(2, '0');
            txtAnoMesATE.Text = DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString().PadLeft(2, '0');
        }

        private void btnLimparBase_Click(object sender, EventArgs e)
        {
            processaLimpeza();
            
           
        }


        /// <summary>
        /// Validates the inputs, then issues the deletes through conn.executeCommand and shows one
        /// completion message. Each statement runs separately, so a failure partway leaves the
        /// earlier deletes in effect.
        /// </summary>
        private void processaLimpeza()
        {
            string arq = txtArquivo.Text;
            string de = txtAnoMesDE.Text;
            string ate = txtAnoMesATE.Text;

            // Checked in a fixed order; if no button is selected the type stays empty and the run
            // stops below.
            string tipo = radioButton2.Checked == true ? "movimento" : radioButton3.Checked == true ? "cambio" : radioButton4.Checked == true ? "previdencia" : "";

            // Removing the slash literal and spaces makes an untouched masked field count as
            // empty; a partly typed value still passes.
            if (de.Replace("/", "").Replace(" ", "").Equals("") || ate.Replace("/", "").Replace(" ", "").Equals(""))
            {
                MessageBox.Show("Por favor informe data de início e data fim.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (tipo.Equals(""))
            {
                MessageBox.Show("Por favor o tipo de operação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {

                // No file: every row in the range is removed for this declarant, whoever the
                // declarado is.
                if (arq.Equals(""))
                {
                                
                    string sSql = "";
                    
                    if (tipo.Equals("movimento"))
                    {
                        // The range is compared as text after removing slashes; fixed-width
                        // year-then-month strings sort in calendar order, so BETWEEN picks whole
                        // months inclusively.
                        sSql = "delete from movimento where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "'";
                        conn.executeCommand(sSql);
                       
                        // In this branch, pagacumulado rows are matched by their own anomes, not
                        // through movimento, so the order of the two deletes does not matter here.
                        sSql = "delete from pagacumulado where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "'";
                        conn.executeCommand(sSql);
                    }

                    if (tipo.Equals("cambio"))
                    {
                        sSql = "delete from cambio where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "'";
                        conn.executeCommand(sSql);
                    }

                    if (tipo.Equals("previdencia"))
                    {
                        // The child tables below are also filtered only by declarant and anomes,
                        // so deleting previdencia first does not change what they match.
                        sSql = "delete from previdencia where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "'";
                        conn.executeCommand(sSql);
                        
                        sSql = "delete from aplicacao where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "'";
                        conn.executeCommand(sSql);
                        sSql = "delete from resgate where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "'";
                        conn.executeCommand(sSql);
                        
                        sSql = "delete from beneficio where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "'";
                        conn.executeCommand(sSql);
                    }

                }
                else
                {
                    Dictionary<string, dto_declarado> d_declarado = new Dictionary<string, dto_declarado>();

                    // The returned dictionary is looked up with keys built from the type code
                    // followed by the bare digits, as the file loop below builds them.
                    string sSql = "select * from declarado where id_declarante = " + id_declarante;
                    d_declarado = conn.executeReaderDeclaradoSemMascara(sSql);
                    string ids = "";

                    // Encoding.Default reads the file in the system's default code page, which
                    // matters for any accented text in the file.
                    StreamReader read = new StreamReader(txtArquivo.Text, System.Text.Encoding.Default);
                    String txt_linha = "";

                    // The loop stops when ReadLine returns null; lines without a semicolon are
                    // skipped.
                    while (txt_linha != null)
                    {
                        txt_linha = read.ReadLine();
                        if (txt_linha != null && txt_linha.Split(';').Length > 1)
                        {
                            string tipoNI = txt_linha.Split(';')[0].ToString();
                            // Punctuation and spaces are stripped, so "2;99.999.999/9999-99"
                            // becomes type "2" plus 14 nines, giving the key "2" followed by those
                            // nines.
                            string nIdentificacao = txt_linha.Split(';')[1].ToString().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            string NI = tipoNI + nIdentificacao;

                            dto_declarado declarado = new dto_declarado();
                            // NIs not found among the declarant's declarados are ignored without a
                            // message.
                            bool existeDec = d_declarado.TryGetValue(NI, out declarado);
                            if (existeDec == true)
                            {
                                // Builds a quoted, comma-terminated list; a repeated NI adds its
                                // id twice, which IN tolerates.
                                ids = ids + "'" + declarado.Id + "',";
                            }
                        }
                    }
                    read.Close();
                    // Drops the trailing comma; when nothing matched, the list becomes a single
                    // empty literal so the IN clause stays valid SQL.
                    ids = ids.Length > 0 ? ids.Substring(0, ids.Length - 1) : "''";

                    if (tipo.Equals("movimento"))
                    {
                        // pagacumulado must be deleted before movimento, because its rows are
                        // found through a subquery on movimento; reversing the order would leave
                        // them behind.
                        sSql = "delete from pagacumulado where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "' and id_movimento in (select id from movimento where id_declarado in (" + ids + ") and id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "')";
                        conn.executeCommand(sSql);
                        sSql = "delete from movimento where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "' and id_declarado in (" + ids + ")";
                        conn.executeCommand(sSql);
                    }

                    if (tipo.Equals("cambio"))
                    {
                        sSql = "delete from cambio where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "' and id_declarado in (" + ids + ")";
                        conn.executeCommand(sSql);
                    }

                    if (tipo.Equals("previdencia"))
                    {
                        
                        // aplicacao, resgate and beneficio select their rows through a subquery on
                        // previdencia, so previdencia is deleted last.
                        sSql = "delete from aplicacao where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "' and id_previdencia in (select id from previdencia where id_declarado in (" + ids + ") and id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "')";
                        conn.executeCommand(sSql);
                        sSql = "delete from resgate where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "' and id_previdencia in (select id from previdencia where id_declarado in (" + ids + ") and id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "')";
                        conn.executeCommand(sSql);
                        sSql = "delete from beneficio where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "' and id_previdencia in (select id from previdencia where id_declarado in (" + ids + ") and id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "')";
                        conn.executeCommand(sSql);
                        sSql = "delete from previdencia where id_declarante = '" + id_declarante + "' and replace(anomes,'/','') BETWEEN '" + txtAnoMesDE.Text.Replace("/", "") + "' and '" + txtAnoMesATE.Text.Replace("/", "") + "' and id_declarado in (" + ids + ")";
                        conn.executeCommand(sSql);

                    }
                }
                // Shown after either branch. It gives no count of deleted rows, and it is also
                // shown when no NI in the file matched.
                MessageBox.Show("Processo finalizado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            
        }

        /// <summary>
        /// Disposes the designer's component container, then lets the base Form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and loads the icon images from resources. It wires the
        /// three button handlers and the Load handler that fills the default range.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_exclusao_lancamento));
            label42 = new System.Windows.Forms.Label();
            txtAnoMesATE = new System.Windows.Forms.MaskedTextBox();
            label39 = new System.Windows.Forms.Label();
            txtAnoMesDE = new System.Windows.Forms.MaskedTextBox();
            radioButton4 = new System.Windows.Forms.RadioButton();
            radioButton3 = new System.Windows.Forms.RadioButton();
            radioButton2 = new System.Windows.Forms.RadioButton();
            btnLimparBase = new System.Windows.Forms.Button();
            btnInfoLay = new System.Windows.Forms.Button();
            btnBusca = new System.Windows.Forms.Button();
            txtArquivo = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            //label42
            label42.AutoSize = true;
            label42.ForeColor = System.Drawing.Color.Black;
            label42.Location = new System.Drawing.Point(87, 13);
            label42.Name = "label42";
            label42.Size = new System.Drawing.Size(73, 13);
            label42.TabIndex = 421;
            label42.Text = "Até: Ano/Mês";
            //txtAnoMesATE
            txtAnoMesATE.Location = new System.Drawing.Point(90, 29);
            txtAnoMesATE.Mask = "9999/99";
            txtAnoMesATE.Name = "txtAnoMesATE";
            txtAnoMesATE.Size = new System.Drawing.Size(72, 20);
            txtAnoMesATE.TabIndex = 419;
            //label39
            label39.AutoSize = true;
            label39.ForeColor = System.Drawing.Color.Black;
            label39.Location = new System.Drawing.Point(9, 14);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(71, 13);
            label39.TabIndex = 420;
            label39.Text = "De: Ano/Mês";
            //txtAnoMesDE
            txtAnoMesDE.Location = new System.Drawing.Point(12, 29);
            txtAnoMesDE.Mask = "9999/99";
            txtAnoMesDE.Name = "txtAnoMesDE";
            txtAnoMesDE.Size = new System.Drawing.Size(72, 20);
            txtAnoMesDE.TabIndex = 418;
            //radioButton4
            radioButton4.AutoSize = true;
            radioButton4.Location = new System.Drawing.Point(349, 30);
            radioButton4.Name = "radioButton4";
            radioButton4.Size = new System.Drawing.Size(81, 17);
            radioButton4.TabIndex = 424;
            radioButton4.TabStop = true;
            radioButton4.Text = "Previdência";
            radioButton4.UseVisualStyleBackColor = true;
            //radioButton3
            radioButton3.AutoSize = true;
            radioButton3.Location = new System.Drawing.Point(283, 30);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new System.Drawing.Size(60, 17);
            radioButton3.TabIndex = 423;
            radioButton3.TabStop = true;
            radioButton3.Text = "Câmbio";
            radioButton3.UseVisualStyleBackColor = true;
            //radioButton2
            radioButton2.AutoSize = true;
            radioButton2.Location = new System.Drawing.Point(168, 30);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(109, 17);
            radioButton2.TabIndex = 422;
            radioButton2.TabStop = true;
            radioButton2.Text = "Movimento Finan.";
            radioButton2.UseVisualStyleBackColor = true;
            //btnLimparBase
            btnLimparBase.BackColor = System.Drawing.Color.Peru;
            btnLimparBase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnLimparBase.ForeColor = System.Drawing.Color.White;
            btnLimparBase.Location = new System.Drawing.Point(436, 27);
            btnLimparBase.Name = "btnLimparBase";
            btnLimparBase.Size = new System.Drawing.Size(92, 23);
            btnLimparBase.TabIndex = 425;
            btnLimparBase.Text = "Executar";
            btnLimparBase.UseVisualStyleBackColor = false;
            btnLimparBase.Click += new System.EventHandler(btnLimparBase_Click);
            //btnInfoLay
            btnInfoLay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnInfoLay.Image = Properties.Resources.info16x16;
            btnInfoLay.Location = new System.Drawing.Point(492, 73);
            btnInfoLay.Name = "btnInfoLay";
            btnInfoLay.Size = new System.Drawing.Size(36, 23);
            btnInfoLay.TabIndex = 429;
            btnInfoLay.UseVisualStyleBackColor = true;
            btnInfoLay.Click += new System.EventHandler(btnInfoLay_Click);
            //btnBusca
            btnBusca.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnBusca.Image = (System.Drawing.Image)resources.GetObject("btnBusca.Image");
            btnBusca.Location = new System.Drawing.Point(450, 73);
            btnBusca.Name = "btnBusca";
            btnBusca.Size = new System.Drawing.Size(36, 23);
            btnBusca.TabIndex = 428;
            btnBusca.UseVisualStyleBackColor = true;
            btnBusca.Click += new System.EventHandler(btnBusca_Click);
            //txtArquivo
            txtArquivo.Enabled = false;
            txtArquivo.Location = new System.Drawing.Point(12, 75);
            txtArquivo.Name = "txtArquivo";
            txtArquivo.Size = new System.Drawing.Size(432, 20);
            txtArquivo.TabIndex = 427;
            //label1
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(9, 59);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(99, 13);
            label1.TabIndex = 426;
            label1.Text = "Lista  de Declarado";
            //view_exclusao_lancamento
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(541, 107);
            Controls.Add(btnInfoLay);
            Controls.Add(btnBusca);
            Controls.Add(txtArquivo);
            Controls.Add(label1);
            Controls.Add(btnLimparBase);
            Controls.Add(radioButton4);
            Controls.Add(radioButton3);
            Controls.Add(radioButton2);
            Controls.Add(label42);
            Controls.Add(txtAnoMesATE);
            Controls.Add(label39);
            Controls.Add(txtAnoMesDE);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "view_exclusao_lancamento";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Exclusão de Lançamentos";
            Load += new System.EventHandler(view_exclusao_lancamento_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
