namespace efinanceira.view
{
    partial class view_loadData
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_loadData));
            this.label1 = new System.Windows.Forms.Label();
            this.txtLayout = new System.Windows.Forms.TextBox();
            this.btnPesqLayout = new System.Windows.Forms.Button();
            this.txtIdLayout = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCSV = new System.Windows.Forms.TextBox();
            this.btnPesqCSV = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAnoMes = new System.Windows.Forms.MaskedTextBox();
            this.chkDeclarado = new System.Windows.Forms.CheckBox();
            this.chkMovimento = new System.Windows.Forms.CheckBox();
            this.chkCambio = new System.Windows.Forms.CheckBox();
            this.chkPrevidencia = new System.Windows.Forms.CheckBox();
            this.chkDataAmericana = new System.Windows.Forms.CheckBox();
            this.chkDataNascimento = new System.Windows.Forms.CheckBox();
            this.chkRetificacao = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtRetornos = new System.Windows.Forms.TextBox();
            this.btnPesqRetornos = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtProtocolos = new System.Windows.Forms.TextBox();
            this.btnPesqProtocolos = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtExclusao = new System.Windows.Forms.TextBox();
            this.btnPesqExclusao = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSaida = new System.Windows.Forms.TextBox();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnExecutar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Layout de Leitura";
            // 
            // txtLayout
            // 
            this.txtLayout.Enabled = false;
            this.txtLayout.Location = new System.Drawing.Point(8, 25);
            this.txtLayout.Name = "txtLayout";
            this.txtLayout.Size = new System.Drawing.Size(570, 20);
            this.txtLayout.TabIndex = 1;
            // 
            // btnPesqLayout
            // 
            this.btnPesqLayout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqLayout.Image = ((System.Drawing.Image)(resources.GetObject("btnPesqLayout.Image")));
            this.btnPesqLayout.Location = new System.Drawing.Point(584, 23);
            this.btnPesqLayout.Name = "btnPesqLayout";
            this.btnPesqLayout.Size = new System.Drawing.Size(31, 23);
            this.btnPesqLayout.TabIndex = 2;
            this.btnPesqLayout.UseVisualStyleBackColor = true;
            this.btnPesqLayout.Click += new System.EventHandler(this.btnPesqLayout_Click);
            // 
            // txtIdLayout
            // 
            this.txtIdLayout.Enabled = false;
            this.txtIdLayout.Location = new System.Drawing.Point(8, 560);
            this.txtIdLayout.Name = "txtIdLayout";
            this.txtIdLayout.Size = new System.Drawing.Size(22, 20);
            this.txtIdLayout.TabIndex = 3;
            this.txtIdLayout.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 54);
            this.label2.Name = "label2";
            this.label2.TabIndex = 4;
            this.label2.Text = "Arquivo .CSV a ser importado";
            // 
            // txtCSV
            // 
            this.txtCSV.Enabled = false;
            this.txtCSV.Location = new System.Drawing.Point(8, 70);
            this.txtCSV.Name = "txtCSV";
            this.txtCSV.Size = new System.Drawing.Size(570, 20);
            this.txtCSV.TabIndex = 5;
            // 
            // btnPesqCSV
            // 
            this.btnPesqCSV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqCSV.Image = ((System.Drawing.Image)(resources.GetObject("btnPesqCSV.Image")));
            this.btnPesqCSV.Location = new System.Drawing.Point(584, 68);
            this.btnPesqCSV.Name = "btnPesqCSV";
            this.btnPesqCSV.Size = new System.Drawing.Size(31, 23);
            this.btnPesqCSV.TabIndex = 6;
            this.btnPesqCSV.UseVisualStyleBackColor = true;
            this.btnPesqCSV.Click += new System.EventHandler(this.btnPesqCSV_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 99);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "Ano/Mês";
            // 
            // txtAnoMes
            // 
            this.txtAnoMes.Location = new System.Drawing.Point(8, 115);
            this.txtAnoMes.Mask = "0000/00";
            this.txtAnoMes.Name = "txtAnoMes";
            this.txtAnoMes.Size = new System.Drawing.Size(60, 20);
            this.txtAnoMes.TabIndex = 8;
            // 
            // chkDeclarado
            // 
            this.chkDeclarado.AutoSize = true;
            this.chkDeclarado.Location = new System.Drawing.Point(90, 116);
            this.chkDeclarado.Name = "chkDeclarado";
            this.chkDeclarado.TabIndex = 9;
            this.chkDeclarado.Text = "Declarado";
            this.chkDeclarado.UseVisualStyleBackColor = true;
            // 
            // chkMovimento
            // 
            this.chkMovimento.AutoSize = true;
            this.chkMovimento.Location = new System.Drawing.Point(180, 116);
            this.chkMovimento.Name = "chkMovimento";
            this.chkMovimento.TabIndex = 10;
            this.chkMovimento.Text = "Movimento";
            this.chkMovimento.UseVisualStyleBackColor = true;
            // 
            // chkCambio
            // 
            this.chkCambio.AutoSize = true;
            this.chkCambio.Location = new System.Drawing.Point(275, 116);
            this.chkCambio.Name = "chkCambio";
            this.chkCambio.TabIndex = 11;
            this.chkCambio.Text = "Câmbio";
            this.chkCambio.UseVisualStyleBackColor = true;
            // 
            // chkPrevidencia
            // 
            this.chkPrevidencia.AutoSize = true;
            this.chkPrevidencia.Location = new System.Drawing.Point(350, 116);
            this.chkPrevidencia.Name = "chkPrevidencia";
            this.chkPrevidencia.TabIndex = 12;
            this.chkPrevidencia.Text = "Previdência";
            this.chkPrevidencia.UseVisualStyleBackColor = true;
            // 
            // chkDataAmericana
            // 
            this.chkDataAmericana.AutoSize = true;
            this.chkDataAmericana.Location = new System.Drawing.Point(8, 144);
            this.chkDataAmericana.Name = "chkDataAmericana";
            this.chkDataAmericana.TabIndex = 13;
            this.chkDataAmericana.Text = "Datas no formato aaaa-mm-dd";
            this.chkDataAmericana.UseVisualStyleBackColor = true;
            // 
            // chkDataNascimento
            // 
            this.chkDataNascimento.AutoSize = true;
            this.chkDataNascimento.Checked = true;
            this.chkDataNascimento.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDataNascimento.Location = new System.Drawing.Point(220, 144);
            this.chkDataNascimento.Name = "chkDataNascimento";
            this.chkDataNascimento.TabIndex = 14;
            this.chkDataNascimento.Text = "Importar data de nascimento";
            this.chkDataNascimento.UseVisualStyleBackColor = true;
            // 
            // chkRetificacao
            // 
            this.chkRetificacao.AutoSize = true;
            this.chkRetificacao.Location = new System.Drawing.Point(430, 144);
            this.chkRetificacao.Name = "chkRetificacao";
            this.chkRetificacao.TabIndex = 15;
            this.chkRetificacao.Text = "Retificação";
            this.chkRetificacao.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 170);
            this.label5.Name = "label5";
            this.label5.TabIndex = 16;
            this.label5.Text = "Pasta dos XMLs de retorno (retificação)";
            // 
            // txtRetornos
            // 
            this.txtRetornos.Enabled = false;
            this.txtRetornos.Location = new System.Drawing.Point(8, 186);
            this.txtRetornos.Name = "txtRetornos";
            this.txtRetornos.Size = new System.Drawing.Size(570, 20);
            this.txtRetornos.TabIndex = 17;
            // 
            // btnPesqRetornos
            // 
            this.btnPesqRetornos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqRetornos.Image = ((System.Drawing.Image)(resources.GetObject("btnPesqRetornos.Image")));
            this.btnPesqRetornos.Location = new System.Drawing.Point(584, 184);
            this.btnPesqRetornos.Name = "btnPesqRetornos";
            this.btnPesqRetornos.Size = new System.Drawing.Size(31, 23);
            this.btnPesqRetornos.TabIndex = 18;
            this.btnPesqRetornos.UseVisualStyleBackColor = true;
            this.btnPesqRetornos.Click += new System.EventHandler(this.btnPesqRetornos_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 215);
            this.label6.Name = "label6";
            this.label6.TabIndex = 19;
            this.label6.Text = "Arquivo de protocolos (numni|aaaamm|recibo)";
            // 
            // txtProtocolos
            // 
            this.txtProtocolos.Enabled = false;
            this.txtProtocolos.Location = new System.Drawing.Point(8, 231);
            this.txtProtocolos.Name = "txtProtocolos";
            this.txtProtocolos.Size = new System.Drawing.Size(570, 20);
            this.txtProtocolos.TabIndex = 20;
            // 
            // btnPesqProtocolos
            // 
            this.btnPesqProtocolos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqProtocolos.Image = ((System.Drawing.Image)(resources.GetObject("btnPesqProtocolos.Image")));
            this.btnPesqProtocolos.Location = new System.Drawing.Point(584, 229);
            this.btnPesqProtocolos.Name = "btnPesqProtocolos";
            this.btnPesqProtocolos.Size = new System.Drawing.Size(31, 23);
            this.btnPesqProtocolos.TabIndex = 21;
            this.btnPesqProtocolos.UseVisualStyleBackColor = true;
            this.btnPesqProtocolos.Click += new System.EventHandler(this.btnPesqProtocolos_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 260);
            this.label7.Name = "label7";
            this.label7.TabIndex = 22;
            this.label7.Text = "Lista de exclusão de declarados (tpni;numni)";
            // 
            // txtExclusao
            // 
            this.txtExclusao.Enabled = false;
            this.txtExclusao.Location = new System.Drawing.Point(8, 276);
            this.txtExclusao.Name = "txtExclusao";
            this.txtExclusao.Size = new System.Drawing.Size(570, 20);
            this.txtExclusao.TabIndex = 23;
            // 
            // btnPesqExclusao
            // 
            this.btnPesqExclusao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesqExclusao.Image = ((System.Drawing.Image)(resources.GetObject("btnPesqExclusao.Image")));
            this.btnPesqExclusao.Location = new System.Drawing.Point(584, 274);
            this.btnPesqExclusao.Name = "btnPesqExclusao";
            this.btnPesqExclusao.Size = new System.Drawing.Size(31, 23);
            this.btnPesqExclusao.TabIndex = 24;
            this.btnPesqExclusao.UseVisualStyleBackColor = true;
            this.btnPesqExclusao.Click += new System.EventHandler(this.btnPesqExclusao_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 305);
            this.label3.Name = "label3";
            this.label3.TabIndex = 25;
            this.label3.Text = "Saída da Importação";
            // 
            // txtSaida
            // 
            this.txtSaida.BackColor = System.Drawing.Color.Black;
            this.txtSaida.ForeColor = System.Drawing.Color.Lime;
            this.txtSaida.Location = new System.Drawing.Point(8, 321);
            this.txtSaida.Multiline = true;
            this.txtSaida.Name = "txtSaida";
            this.txtSaida.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSaida.Size = new System.Drawing.Size(607, 220);
            this.txtSaida.TabIndex = 26;
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.Color.FromArgb(227, 83, 65);
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.ForeColor = System.Drawing.Color.White;
            this.btnSair.Location = new System.Drawing.Point(459, 547);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 27;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnExecutar
            // 
            this.btnExecutar.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
            this.btnExecutar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExecutar.ForeColor = System.Drawing.Color.White;
            this.btnExecutar.Location = new System.Drawing.Point(540, 547);
            this.btnExecutar.Name = "btnExecutar";
            this.btnExecutar.Size = new System.Drawing.Size(75, 23);
            this.btnExecutar.TabIndex = 28;
            this.btnExecutar.Text = "Executar";
            this.btnExecutar.UseVisualStyleBackColor = false;
            this.btnExecutar.Click += new System.EventHandler(this.btnExecutar_Click);
            // 
            // view_loadData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 576);
            this.Controls.Add(this.btnExecutar);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.txtSaida);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnPesqExclusao);
            this.Controls.Add(this.txtExclusao);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnPesqProtocolos);
            this.Controls.Add(this.txtProtocolos);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnPesqRetornos);
            this.Controls.Add(this.txtRetornos);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.chkRetificacao);
            this.Controls.Add(this.chkDataNascimento);
            this.Controls.Add(this.chkDataAmericana);
            this.Controls.Add(this.chkPrevidencia);
            this.Controls.Add(this.chkCambio);
            this.Controls.Add(this.chkMovimento);
            this.Controls.Add(this.chkDeclarado);
            this.Controls.Add(this.txtAnoMes);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnPesqCSV);
            this.Controls.Add(this.txtCSV);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtIdLayout);
            this.Controls.Add(this.btnPesqLayout);
            this.Controls.Add(this.txtLayout);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_loadData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DataLoad MySQL / SQL Server";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLayout;
        private System.Windows.Forms.Button btnPesqLayout;
        private System.Windows.Forms.TextBox txtIdLayout;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCSV;
        private System.Windows.Forms.Button btnPesqCSV;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox txtAnoMes;
        private System.Windows.Forms.CheckBox chkDeclarado;
        private System.Windows.Forms.CheckBox chkMovimento;
        private System.Windows.Forms.CheckBox chkCambio;
        private System.Windows.Forms.CheckBox chkPrevidencia;
        private System.Windows.Forms.CheckBox chkDataAmericana;
        private System.Windows.Forms.CheckBox chkDataNascimento;
        private System.Windows.Forms.CheckBox chkRetificacao;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtRetornos;
        private System.Windows.Forms.Button btnPesqRetornos;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtProtocolos;
        private System.Windows.Forms.Button btnPesqProtocolos;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtExclusao;
        private System.Windows.Forms.Button btnPesqExclusao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSaida;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnExecutar;
    }
}
