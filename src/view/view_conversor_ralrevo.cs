/*
 * Converts a fixed-width text layout into a semicolon-separated CSV file written next to the
 * source. Each non-blank line is padded to 384 characters and recognised by its leading
 * record-type name. The fields sit at fixed column offsets from position 42, and each one is
 * trimmed and appended with a trailing ";" to an accumulating row. An EVTMOVOPFIN line after the
 * first non-blank line closes the current row. The last non-blank line also closes it, and the
 * whole text is then saved as UTF-8.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace efinanceira.view
{
    public class view_conversor_ralrevo : Form
    {
        private System.Windows.Forms.Button btnPesq;
        private System.Windows.Forms.TextBox txtCSV;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnExecutar;
        private System.ComponentModel.IContainer components = null;

        public view_conversor_ralrevo()
        {
            InitializeComponent();
        }

        private void btnPesq_Click(object sender, EventArgs e)
        {
            OpenFileDialog field = new OpenFileDialog();
            field.Filter = "TXT Files (*.txt)|*.txt";
            field.FilterIndex = 0;
            field.DefaultExt = "txt";
            if (field.ShowDialog() == DialogResult.OK)
            {
                // Checked case-insensitively, so ".TXT" is accepted; a rejected choice clears the
                // path box.
                if (!string.Equals(Path.GetExtension(field.FileName), ".txt", StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("O tipo de arquivo selecionado não é suportado. Você deve selecionar um TXT.", "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtCSV.Text = "";
                }
                else
                {
                    txtCSV.Text = field.FileName;
                }
            }
        }

        private void btnExecutar_Click(object sender, EventArgs e)
        {
            string registrador = "";
            string txt = "";
            int i = 0;
            var Dados = txtCSV.Text;
            if (Dados.Equals(""))
            {
                MessageBox.Show("Por favor informe o arquivo a ser convertido.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else
            {
                // The count of non-blank lines lets the loop recognise the final line and flush
                // the last row; the file is read once here and again below.
                var countLine = File.ReadLines(Dados).Count(l => !l.Equals(""));
                // Padding to 384 keeps every Substring in range, since the widest field ends at
                // 184 + 200 = 384; longer lines are not truncated.
                var getLines = File.ReadLines(Dados).Select(l => l.Equals("") ? l : l.PadRight(384));
                foreach (var line in getLines)
                {
                    String[] Arrayline = Regex.Split(line, "\r\n");
                    // Blank lines are skipped and not counted in i, matching countLine.
                    if (!line.Equals(""))
                    {
                        i++;
                        // The i > 1 test stops a leading EVTMOVOPFIN from emitting an empty first
                        // row; e.g. lines EVTMOVOPFIN, IDEDECLARANTE, EVTMOVOPFIN write the first
                        // row plus a newline at the third line.
                        if (line.Substring(0, 11).Equals("EVTMOVOPFIN") && i > 1)
                        {
                            txt = txt + registrador + Environment.NewLine;
                            registrador = "";
                        }
                        // The prefix tests are independent ifs, so a line matching none of them
                        // adds nothing to the row.
                        if (line.Substring(0, 13).Equals("IDEDECLARANTE"))
                        {
                            registrador = registrador + line.Substring(42, 14).Trim() + ";";
                        }
                        if (line.Substring(0, 12).Equals("IDEDECLARADO"))
                        {
                            var lastDate = line.Substring(176, 8).Trim();
                            // Eight characters are split 2/2/4, e.g. "31122020" becomes
                            // "31/12/2020"; any other trimmed length yields an empty field.
                            lastDate = (lastDate.Length == 8) ? lastDate.Substring(0, 2) + "/" + lastDate.Substring(2, 2) + "/" + lastDate.Substring(4, 4) : "";
                            // Six fields are emitted here: 1, 8, 25 and 100 characters, the
                            // reformatted date, then 200 characters.
                            registrador = registrador + line.Substring(42, 1).Trim() + ";" + line.Substring(43, 8).Trim() + ";" + line.Substring(51, 25).Trim() + ";" + line.Substring(76, 100).Trim() + ";" + lastDate + ";" + line.Substring(184, 200).Trim() + ";";
                        }
                        if (line.Substring(0, 12).Equals("PAISENDERECO"))
                        {
                            registrador = registrador + line.Substring(42, 2).Trim() + ";";
                        }
                        if (line.Substring(0, 9).Equals("PAISRESID"))
                        {
                            registrador = registrador + line.Substring(42, 2).Trim() + ";";
                        }
                        if (line.Substring(0, 17).Equals("PAISNACIONALIDADE"))
                        {
                            registrador = registrador + line.Substring(42, 2).Trim() + ";";
                        }
                        if (line.Substring(0, 8).Equals("MESCAIXA"))
                        {
                            registrador = registrador + line.Substring(42, 6).Trim() + ";";
                        }
                        if (line.Substring(0, 9).Equals("INFOCONTA"))
                        {
                            // The fifth field has leading zeros removed, e.g. "05" becomes "5" and
                            // "00" becomes empty.
                            registrador = registrador + line.Substring(42, 1).Trim() + ";" + line.Substring(43, 3).Trim() + ";" + line.Substring(46, 10).Trim() + ";"+  line.Substring(56, 50).Trim() + ";" + line.Substring(106,2).Trim().TrimStart('0') + ";" + line.Substring(108, 2).Trim() + ";" + line.Substring(110, 8).Trim() + ";";
                        }
                        if (line.Substring(0, 10).Equals("REPORTAVEL"))
                        {
                            registrador = registrador + line.Substring(42, 2).Trim() + ";";
                        }
                        if (line.Substring(0, 12).Equals("BALANCOCONTA"))
                        {
                            // Five consecutive 22-character fields, starting at columns 42, 64,
                            // 86, 108 and 130.
                            registrador = registrador + line.Substring(42, 22).Trim() + ";" + line.Substring(64, 22).Trim() + ";" + line.Substring(86, 22).Trim() + ";" + line.Substring(108, 22).Trim() + ";" + line.Substring(130, 22).Trim() + ";";
                        }
                        if (line.Substring(0, 9).Equals("PGTOSACUM"))
                        {
                            registrador = registrador + line.Substring(42, 10).Trim() + ";" + line.Substring(52, 22).Trim() + ";";
                        }
                        // The final row is appended without a newline; WriteLine below adds one.
                        if (i == countLine)
                        {
                            txt = txt + registrador;
                            registrador = "";
                        }
                    }
                }
                // Only a trailing ".txt" is removed, in any case, e.g. "C:\d\Dados.TXT" becomes
                // "C:\d\Dados_convert.csv".
                var PATH = Regex.Replace(txtCSV.Text, @"\.txt$", "", RegexOptions.IgnoreCase) + "_convert.csv";
                // The false argument overwrites any existing output file instead of appending to
                // it.
                StreamWriter arquivo = new StreamWriter(PATH, false, Encoding.UTF8);
                arquivo.WriteLine(txt);
                arquivo.Close();
                MessageBox.Show("Processo finalizado." + Environment.NewLine + "Arquivo salvo em : " + PATH, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout that places the path box and both buttons and wires their Click
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_conversor_ralrevo));
            this.btnPesq = new System.Windows.Forms.Button();
            this.txtCSV = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnExecutar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnPesq
            // 
            this.btnPesq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesq.Image = ((System.Drawing.Image)(resources.GetObject("btnPesq.Image")));
            this.btnPesq.Location = new System.Drawing.Point(588, 20);
            this.btnPesq.Name = "btnPesq";
            this.btnPesq.Size = new System.Drawing.Size(31, 23);
            this.btnPesq.TabIndex = 26;
            this.btnPesq.UseVisualStyleBackColor = true;
            this.btnPesq.Click += new System.EventHandler(this.btnPesq_Click);
            // 
            // txtCSV
            // 
            this.txtCSV.Location = new System.Drawing.Point(12, 22);
            this.txtCSV.Name = "txtCSV";
            this.txtCSV.Size = new System.Drawing.Size(566, 20);
            this.txtCSV.TabIndex = 25;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Arquivo de Origem";
            // 
            // btnExecutar
            // 
            this.btnExecutar.Location = new System.Drawing.Point(544, 51);
            this.btnExecutar.Name = "btnExecutar";
            this.btnExecutar.Size = new System.Drawing.Size(75, 23);
            this.btnExecutar.TabIndex = 28;
            this.btnExecutar.Text = "Executar";
            this.btnExecutar.UseVisualStyleBackColor = true;
            this.btnExecutar.Click += new System.EventHandler(this.btnExecutar_Click);
            // 
            // view_conversor_ralrevo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 82);
            this.Controls.Add(this.btnExecutar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPesq);
            this.Controls.Add(this.txtCSV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_conversor_ralrevo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conversor de layout RALREVO";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
