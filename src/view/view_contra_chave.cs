/*
 * Shows a per-declarant application key and checks a counter-key the user types against a database
 * row, then marks that declarant as released and records a timestamp. On load the key is built by
 * encrypting the declarant's CNPJ and name, so the caller must set the public declarant fields
 * before the form is shown. On click the network time is fetched first, then a lookup query is
 * built in MySQL or SQL Server syntax depending on conn.banco. A non-empty result plus a user
 * confirmation triggers an update that stores encrypted values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace efinanceira.view
{
    public class view_contra_chave : Form
    {
        /// <summary>
        /// Set by the caller before showing the form: CNPJ and name feed the displayed key, and the
        /// id is encrypted to locate the declarant's row.
        /// </summary>
        public string cnpj_declarante;
        public string nome_declarante;
        public string id_declarante;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtChave;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTextoDeclarante;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtContaChave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnValidarChave;
        /// <summary>
        /// Database access helper; its banco value decides which SQL dialect each query uses.
        /// </summary>
        classe.Conexao conn = new classe.Conexao();
        classe.Crypt crypt = new classe.Crypt();
        private System.ComponentModel.IContainer components = null;
        public view_contra_chave()
        {
            InitializeComponent();
        }

        private void view_contra_chave_Load(object sender, EventArgs e)
        {
            // The key is the encrypted text "cnpj|name", e.g. CNPJ "123" and name "ACME" give
            // Encrypt("123|ACME").
            txtChave.Text = crypt.Encrypt(cnpj_declarante + "|" + nome_declarante);
        }

        private void btnValidarChave_Click(object sender, EventArgs e)
        {
            classe.dataOnline field = new classe.dataOnline();
            string dataSite;
            try
            {
                // Fetched before any validation so a time-server failure aborts the click with
                // nothing written; the string form is stored later as the activation timestamp.
                dataSite = field.GetNetworkTime().ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Não foi possível obter a data do servidor de hora. Verifique sua rede e tente novamente.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The key is read back from the text box, so an edited key is what gets matched.
            var chave = txtChave.Text;
            var contra_chave = txtContaChave.Text;
            string retorno;
            // Only an exactly empty counter-key is rejected; whitespace is passed on to the query.
            if (contra_chave.Equals(""))
            {
                MessageBox.Show("Por favor informe a Contra-Chave.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else
            {

                var consulta = "";
                if (conn.banco.Equals("MYSQL"))
                {
                   // The id is encrypted so it compares against stored encrypted values; user text
                   // is embedded with backslashes and single quotes doubled for MySQL quoting.
                   consulta = "Select `eihx7zil//dpqwc7bx2trq==` from `yxbsxfkvy0b+jbbrloq5pq==` where `eihx7zil//dpqwc7bx2trq==` = '" + crypt.Encrypt(id_declarante) + "' and `yxbsxfkvy0b+jbbrloq5pq==` = '" + chave.Replace("\\", "\\\\").Replace("'", "''") + "' and `mi/e99hlkq+veyu9gbqvwg==` = '" + contra_chave.Replace("\\", "\\\\").Replace("'", "''") + "'";

                }
                if (conn.banco.Equals("SQL SERVER"))
                {
                    // SQL Server literals only need single quotes doubled, so backslashes are left
                    // as typed.
                    consulta = "Select [EiHX7Zil//dpQWC7bX2TrQ==] from [YXbsXfkvy0B+jBBrloq5PQ==] where [EiHX7Zil//dpQWC7bX2TrQ==] = '" + crypt.Encrypt(id_declarante) + "' and [YXbsXfkvy0B+jBBrloq5PQ==] = '" + chave.Replace("'", "''") + "' and [mI/e99hlKq+VEyu9GBqVWg==] = '" + contra_chave.Replace("'", "''") + "'";
                }
              
           
                retorno = conn.executeQueryComStringRetorno(consulta);
                // A non-empty result means a row matched the id, key and counter-key together.
                if (!retorno.Equals(""))
                {
                    // Answering No leaves the database unchanged and shows no further message.
                    if (MessageBox.Show("Deseja realmente usar a contra-chave ?", "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        var sql = "";
                        if (conn.banco.Equals("MYSQL"))
                        {
                            // The WHERE clause filters on the encrypted id alone, so every row
                            // with that id receives the encrypted "SIM" flag and timestamp.
                            sql = "Update `yxbsxfkvy0b+jbbrloq5pq==` set `2pa7tbaby6d9unlkok7paw==` = '" + crypt.Encrypt("SIM") + "', `n5kwd3zedv0ku3hgtkr5kq==` = '" + crypt.Encrypt(dataSite) + "' where `eihx7zil//dpqwc7bx2trq==` = '" + crypt.Encrypt(id_declarante) + "'";
                            int LinkApp = conn.executeCommand(sql);
                        }
                     
                        if (conn.banco.Equals("SQL SERVER"))
                        {
                            sql = "Update [YXbsXfkvy0B+jBBrloq5PQ==] set [2pa7tBAbY6d9unLkok7Paw==] = '" + crypt.Encrypt("SIM") + "', [N5Kwd3ZeDV0KU3hGTkr5KQ==] = '" + crypt.Encrypt(dataSite) + "' where [EiHX7Zil//dpQWC7bX2TrQ==] = '" + crypt.Encrypt(id_declarante) + "'";
                            int LinkApp = conn.executeCommand(sql);
                        }
                        // Shown after the update without checking the affected row count.
                        MessageBox.Show("Contra-Chave validada com sucesso." + Environment.NewLine + "IMPORTANTE : Ative novamente o declarante.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Contra-Chave inválida. Por favor entre em contato com : " + Environment.NewLine + "contato@suporte.example" + Environment.NewLine + "Assunto {solicitação Contra-Chave}" + Environment.NewLine + Environment.NewLine + "Enviar no corpo do e-mail a chave da aplicação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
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
        /// Designer-built layout; it also wires the button's Click and the form's Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_contra_chave));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnValidarChave = new System.Windows.Forms.Button();
            this.txtContaChave = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtChave = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTextoDeclarante = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnValidarChave);
            this.panel1.Controls.Add(this.txtContaChave);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtChave);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblTextoDeclarante);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(763, 195);
            this.panel1.TabIndex = 17;
            // 
            // btnValidarChave
            // 
            this.btnValidarChave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnValidarChave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnValidarChave.ForeColor = System.Drawing.Color.White;
            this.btnValidarChave.Location = new System.Drawing.Point(12, 159);
            this.btnValidarChave.Name = "btnValidarChave";
            this.btnValidarChave.Size = new System.Drawing.Size(737, 23);
            this.btnValidarChave.TabIndex = 7;
            this.btnValidarChave.Text = "VALIDAR CONTRA - CHAVE";
            this.btnValidarChave.UseVisualStyleBackColor = false;
            this.btnValidarChave.Click += new System.EventHandler(this.btnValidarChave_Click);
            // 
            // txtContaChave
            // 
            this.txtContaChave.Location = new System.Drawing.Point(276, 133);
            this.txtContaChave.Name = "txtContaChave";
            this.txtContaChave.Size = new System.Drawing.Size(473, 20);
            this.txtContaChave.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(83)))), ((int)(((byte)(65)))));
            this.label1.Location = new System.Drawing.Point(88, 134);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(182, 19);
            this.label1.TabIndex = 5;
            this.label1.Text = "CONTRA-CHAVE : ";
            // 
            // txtChave
            // 
            this.txtChave.Location = new System.Drawing.Point(276, 98);
            this.txtChave.Name = "txtChave";
            this.txtChave.Size = new System.Drawing.Size(473, 20);
            this.txtChave.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(83)))), ((int)(((byte)(65)))));
            this.label3.Location = new System.Drawing.Point(88, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(182, 19);
            this.label3.TabIndex = 3;
            this.label3.Text = "CHAVE DA APLICAÇÂO : ";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(53, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(696, 42);
            this.label2.TabIndex = 2;
            this.label2.Text = "* A consulta a quantidade de lotes transmitidos não será possível, para isso veri" +
    "fique sua rede, se estiver utilizando proxy faça a liberação do host {www.suporte" +
    ".example}.\r\n";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTextoDeclarante
            // 
            this.lblTextoDeclarante.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextoDeclarante.ForeColor = System.Drawing.Color.DimGray;
            this.lblTextoDeclarante.Location = new System.Drawing.Point(56, 12);
            this.lblTextoDeclarante.Name = "lblTextoDeclarante";
            this.lblTextoDeclarante.Size = new System.Drawing.Size(693, 39);
            this.lblTextoDeclarante.TabIndex = 1;
            this.lblTextoDeclarante.Text = "Ao validar a contra-chave seu produto ficará ativado por 30 (trinta) dias.\r\nPROC" +
    "ESSO A SER LIBERADO = TRANSMISSÃO DOS ARQUIVOS XML\r\n";
            this.lblTextoDeclarante.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::efinanceira.Properties.Resources.info32x32;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // view_contra_chave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 219);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_contra_chave";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Valida Contra Chave";
            this.Load += new System.EventHandler(this.view_contra_chave_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
