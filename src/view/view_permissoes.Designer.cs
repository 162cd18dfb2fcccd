namespace efinanceira.view
{
    partial class view_permissoes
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

        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Novo");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Alterar");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Excluir");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Gravar");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("1-Declarantes", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Novo");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Alterar");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Excluir");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Gravar");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("2-Abertura", new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9});
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Novo");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Alterar");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Excluir");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Gravar");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("3A-Declarados", new System.Windows.Forms.TreeNode[] {
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14});
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Novo");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Alterar");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Excluir");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Gravar");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("3B-Patrocinado", new System.Windows.Forms.TreeNode[] {
            treeNode16,
            treeNode17,
            treeNode18,
            treeNode19});
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("Novo");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("Alterar");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("Excluir");
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("Gravar");
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("3C-Intermediário", new System.Windows.Forms.TreeNode[] {
            treeNode21,
            treeNode22,
            treeNode23,
            treeNode24});
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("Novo");
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("Alterar");
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("Excluir");
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("Gravar");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("3D-Proprietários", new System.Windows.Forms.TreeNode[] {
            treeNode26,
            treeNode27,
            treeNode28,
            treeNode29});
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("Novo");
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("Alterar");
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("Excluir");
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("Gravar");
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("4A-Informações Conta", new System.Windows.Forms.TreeNode[] {
            treeNode31,
            treeNode32,
            treeNode33,
            treeNode34});
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("Novo");
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("Alterar");
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("Excluir");
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode("Gravar");
            System.Windows.Forms.TreeNode treeNode40 = new System.Windows.Forms.TreeNode("4B-Câmbio", new System.Windows.Forms.TreeNode[] {
            treeNode36,
            treeNode37,
            treeNode38,
            treeNode39});
            System.Windows.Forms.TreeNode treeNode41 = new System.Windows.Forms.TreeNode("Novo");
            System.Windows.Forms.TreeNode treeNode42 = new System.Windows.Forms.TreeNode("Alterar");
            System.Windows.Forms.TreeNode treeNode43 = new System.Windows.Forms.TreeNode("Excluir");
            System.Windows.Forms.TreeNode treeNode44 = new System.Windows.Forms.TreeNode("Gravar");
            System.Windows.Forms.TreeNode treeNode45 = new System.Windows.Forms.TreeNode("4C-Previdência Privada", new System.Windows.Forms.TreeNode[] {
            treeNode41,
            treeNode42,
            treeNode43,
            treeNode44});
            System.Windows.Forms.TreeNode treeNode46 = new System.Windows.Forms.TreeNode("4-Movimento", new System.Windows.Forms.TreeNode[] {
            treeNode35,
            treeNode40,
            treeNode45});
            System.Windows.Forms.TreeNode treeNode47 = new System.Windows.Forms.TreeNode("Novo");
            System.Windows.Forms.TreeNode treeNode48 = new System.Windows.Forms.TreeNode("Alterar");
            System.Windows.Forms.TreeNode treeNode49 = new System.Windows.Forms.TreeNode("Excluir");
            System.Windows.Forms.TreeNode treeNode50 = new System.Windows.Forms.TreeNode("Gravar");
            System.Windows.Forms.TreeNode treeNode51 = new System.Windows.Forms.TreeNode("5-Fechamento", new System.Windows.Forms.TreeNode[] {
            treeNode47,
            treeNode48,
            treeNode49,
            treeNode50});
            System.Windows.Forms.TreeNode treeNode52 = new System.Windows.Forms.TreeNode("Cadastros", new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode10,
            treeNode15,
            treeNode20,
            treeNode25,
            treeNode30,
            treeNode46,
            treeNode51});
            System.Windows.Forms.TreeNode treeNode53 = new System.Windows.Forms.TreeNode("Gerar XMLs");
            System.Windows.Forms.TreeNode treeNode54 = new System.Windows.Forms.TreeNode("Assinar XMLs");
            System.Windows.Forms.TreeNode treeNode55 = new System.Windows.Forms.TreeNode("Validar XMLs");
            System.Windows.Forms.TreeNode treeNode56 = new System.Windows.Forms.TreeNode("Transmitir XMLs");
            System.Windows.Forms.TreeNode treeNode57 = new System.Windows.Forms.TreeNode("Análisar Erros XMLs");
            System.Windows.Forms.TreeNode treeNode58 = new System.Windows.Forms.TreeNode("Consultar XMLs");
            System.Windows.Forms.TreeNode treeNode59 = new System.Windows.Forms.TreeNode("Impressão Protocolos Retorno");
            System.Windows.Forms.TreeNode treeNode60 = new System.Windows.Forms.TreeNode("Ajuste GeradoXML");
            System.Windows.Forms.TreeNode treeNode61 = new System.Windows.Forms.TreeNode("XML", new System.Windows.Forms.TreeNode[] {
            treeNode53,
            treeNode54,
            treeNode55,
            treeNode56,
            treeNode57,
            treeNode58,
            treeNode59,
            treeNode60});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_permissoes));
            this.label1 = new System.Windows.Forms.Label();
            this.cboUsuario = new System.Windows.Forms.ComboBox();
            this.treeView = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.btnGravar = new System.Windows.Forms.Button();
            this.chkLGPD = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Usuário";
            // 
            // cboUsuario
            // 
            this.cboUsuario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUsuario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboUsuario.FormattingEnabled = true;
            this.cboUsuario.Location = new System.Drawing.Point(12, 22);
            this.cboUsuario.Name = "cboUsuario";
            this.cboUsuario.Size = new System.Drawing.Size(463, 21);
            this.cboUsuario.TabIndex = 2;
            this.cboUsuario.SelectedIndexChanged += new System.EventHandler(this.cboUsuario_SelectedIndexChanged);
            // 
            // treeView
            // 
            this.treeView.CheckBoxes = true;
            this.treeView.Location = new System.Drawing.Point(12, 75);
            this.treeView.Name = "treeView";
            treeNode1.Checked = true;
            treeNode1.ImageIndex = 38;
            treeNode1.Name = "node1_1";
            treeNode1.Text = "Novo";
            treeNode2.Checked = true;
            treeNode2.ImageIndex = 39;
            treeNode2.Name = "node1_2";
            treeNode2.Text = "Alterar";
            treeNode3.Checked = true;
            treeNode3.ImageIndex = 13;
            treeNode3.Name = "node1_3";
            treeNode3.Text = "Excluir";
            treeNode4.Checked = true;
            treeNode4.ImageIndex = 6;
            treeNode4.Name = "node1_4";
            treeNode4.Text = "Gravar";
            treeNode5.Checked = true;
            treeNode5.ImageIndex = 29;
            treeNode5.Name = "node1";
            treeNode5.Text = "1-Declarantes";
            treeNode6.Checked = true;
            treeNode6.ImageIndex = 38;
            treeNode6.Name = "node2_1";
            treeNode6.Text = "Novo";
            treeNode7.Checked = true;
            treeNode7.ImageIndex = 39;
            treeNode7.Name = "node2_2";
            treeNode7.Text = "Alterar";
            treeNode8.Checked = true;
            treeNode8.ImageIndex = 13;
            treeNode8.Name = "node2_3";
            treeNode8.Text = "Excluir";
            treeNode9.Checked = true;
            treeNode9.ImageIndex = 6;
            treeNode9.Name = "node2_4";
            treeNode9.Text = "Gravar";
            treeNode10.Checked = true;
            treeNode10.ImageIndex = 1;
            treeNode10.Name = "node2";
            treeNode10.Text = "2-Abertura";
            treeNode11.Checked = true;
            treeNode11.ImageIndex = 38;
            treeNode11.Name = "node3_1";
            treeNode11.Text = "Novo";
            treeNode12.Checked = true;
            treeNode12.ImageIndex = 39;
            treeNode12.Name = "node3_2";
            treeNode12.Text = "Alterar";
            treeNode13.Checked = true;
            treeNode13.ImageIndex = 13;
            treeNode13.Name = "node3_3";
            treeNode13.Text = "Excluir";
            treeNode14.Checked = true;
            treeNode14.ImageIndex = 6;
            treeNode14.Name = "node3_4";
            treeNode14.Text = "Gravar";
            treeNode15.Checked = true;
            treeNode15.ImageIndex = 30;
            treeNode15.Name = "node3";
            treeNode15.Text = "3A-Declarados";
            treeNode16.Checked = true;
            treeNode16.ImageIndex = 38;
            treeNode16.Name = "node4_1";
            treeNode16.Text = "Novo";
            treeNode17.Checked = true;
            treeNode17.ImageIndex = 39;
            treeNode17.Name = "node4_2";
            treeNode17.Text = "Alterar";
            treeNode18.Checked = true;
            treeNode18.ImageIndex = 13;
            treeNode18.Name = "node4_3";
            treeNode18.Text = "Excluir";
            treeNode19.Checked = true;
            treeNode19.ImageIndex = 6;
            treeNode19.Name = "node4_4";
            treeNode19.Text = "Gravar";
            treeNode20.Checked = true;
            treeNode20.ImageIndex = 12;
            treeNode20.Name = "node4";
            treeNode20.Text = "3B-Patrocinado";
            treeNode21.Checked = true;
            treeNode21.ImageIndex = 38;
            treeNode21.Name = "node5_1";
            treeNode21.Text = "Novo";
            treeNode22.Checked = true;
            treeNode22.ImageIndex = 39;
            treeNode22.Name = "node5_2";
            treeNode22.Text = "Alterar";
            treeNode23.Checked = true;
            treeNode23.ImageIndex = 13;
            treeNode23.Name = "node5_3";
            treeNode23.Text = "Excluir";
            treeNode24.Checked = true;
            treeNode24.ImageIndex = 6;
            treeNode24.Name = "node5_4";
            treeNode24.Text = "Gravar";
            treeNode25.Checked = true;
            treeNode25.ImageIndex = 23;
            treeNode25.Name = "node5";
            treeNode25.Text = "3C-Intermediário";
            treeNode26.Checked = true;
            treeNode26.ImageIndex = 38;
            treeNode26.Name = "node6_1";
            treeNode26.Text = "Novo";
            treeNode27.Checked = true;
            treeNode27.ImageIndex = 39;
            treeNode27.Name = "node6_2";
            treeNode27.Text = "Alterar";
            treeNode28.Checked = true;
            treeNode28.ImageIndex = 13;
            treeNode28.Name = "node6_3";
            treeNode28.Text = "Excluir";
            treeNode29.Checked = true;
            treeNode29.ImageIndex = 6;
            treeNode29.Name = "node6_4";
            treeNode29.Text = "Gravar";
            treeNode30.Checked = true;
            treeNode30.ImageIndex = 9;
            treeNode30.Name = "node6";
            treeNode30.Text = "3D-Proprietários";
            treeNode31.Checked = true;
            treeNode31.ImageIndex = 38;
            treeNode31.Name = "node7_1_1";
            treeNode31.Text = "Novo";
            treeNode32.Checked = true;
            treeNode32.ImageIndex = 39;
            treeNode32.Name = "node7_1_2";
            treeNode32.Text = "Alterar";
            treeNode33.Checked = true;
            treeNode33.ImageIndex = 13;
            treeNode33.Name = "node7_1_3";
            treeNode33.Text = "Excluir";
            treeNode34.Checked = true;
            treeNode34.ImageIndex = 6;
            treeNode34.Name = "node7_1_4";
            treeNode34.Text = "Gravar";
            treeNode35.Checked = true;
            treeNode35.ImageIndex = 22;
            treeNode35.Name = "node7_1";
            treeNode35.Text = "4A-Informações Conta";
            treeNode36.Checked = true;
            treeNode36.ImageIndex = 38;
            treeNode36.Name = "node7_2_1";
            treeNode36.Text = "Novo";
            treeNode37.Checked = true;
            treeNode37.ImageIndex = 39;
            treeNode37.Name = "node7_2_2";
            treeNode37.Text = "Alterar";
            treeNode38.Checked = true;
            treeNode38.ImageIndex = 13;
            treeNode38.Name = "node7_2_3";
            treeNode38.Text = "Excluir";
            treeNode39.Checked = true;
            treeNode39.ImageIndex = 6;
            treeNode39.Name = "node7_2_4";
            treeNode39.Text = "Gravar";
            treeNode40.Checked = true;
            treeNode40.ImageIndex = 36;
            treeNode40.Name = "node7_2";
            treeNode40.Text = "4B-Câmbio";
            treeNode41.Checked = true;
            treeNode41.ImageIndex = 38;
            treeNode41.Name = "node7_3_1";
            treeNode41.Text = "Novo";
            treeNode42.Checked = true;
            treeNode42.ImageIndex = 39;
            treeNode42.Name = "node7_3_2";
            treeNode42.Text = "Alterar";
            treeNode43.Checked = true;
            treeNode43.ImageIndex = 13;
            treeNode43.Name = "node7_3_3";
            treeNode43.Text = "Excluir";
            treeNode44.Checked = true;
            treeNode44.ImageIndex = 6;
            treeNode44.Name = "node7_3_4";
            treeNode44.Text = "Gravar";
            treeNode45.Checked = true;
            treeNode45.ImageIndex = 10;
            treeNode45.Name = "node7_3";
            treeNode45.Text = "4C-Previdência Privada";
            treeNode46.Checked = true;
            treeNode46.ImageIndex = 16;
            treeNode46.Name = "node7";
            treeNode46.Text = "4-Movimento";
            treeNode47.Checked = true;
            treeNode47.ImageIndex = 38;
            treeNode47.Name = "node8_1";
            treeNode47.Text = "Novo";
            treeNode48.Checked = true;
            treeNode48.ImageIndex = 39;
            treeNode48.Name = "node8_2";
            treeNode48.Text = "Alterar";
            treeNode49.Checked = true;
            treeNode49.ImageIndex = 13;
            treeNode49.Name = "node8_3";
            treeNode49.Text = "Excluir";
            treeNode50.Checked = true;
            treeNode50.ImageIndex = 6;
            treeNode50.Name = "node8_4";
            treeNode50.Text = "Gravar";
            treeNode51.Checked = true;
            treeNode51.ImageIndex = 0;
            treeNode51.Name = "node8";
            treeNode51.Text = "5-Fechamento";
            treeNode52.ImageIndex = 40;
            treeNode52.Name = "node0";
            treeNode52.Text = "Cadastros";
            treeNode53.Name = "node1";
            treeNode53.Text = "Gerar XMLs";
            treeNode54.Name = "node2";
            treeNode54.Text = "Assinar XMLs";
            treeNode55.Name = "node3";
            treeNode55.Text = "Validar XMLs";
            treeNode56.Name = "node4";
            treeNode56.Text = "Transmitir XMLs";
            treeNode57.Name = "node5";
            treeNode57.Text = "Análisar Erros XMLs";
            treeNode58.Name = "node6";
            treeNode58.Text = "Consultar XMLs";
            treeNode59.Name = "node7";
            treeNode59.Text = "Impressão Protocolos Retorno";
            treeNode60.Name = "node8";
            treeNode60.Text = "Ajuste GeradoXML";
            treeNode61.Name = "node1";
            treeNode61.Text = "XML";
            this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode52,
            treeNode61});
            this.treeView.Size = new System.Drawing.Size(524, 386);
            this.treeView.TabIndex = 4;
            this.treeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView.Click += new System.EventHandler(this.treeView_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Mapa do Sistema";
            // 
            // btnGravar
            // 
            this.btnGravar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnGravar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGravar.ForeColor = System.Drawing.Color.White;
            this.btnGravar.Location = new System.Drawing.Point(461, 467);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new System.Drawing.Size(75, 23);
            this.btnGravar.TabIndex = 6;
            this.btnGravar.Text = "Gravar";
            this.btnGravar.UseVisualStyleBackColor = false;
            this.btnGravar.Click += new System.EventHandler(this.btnGravar_Click);
            // 
            // chkLGPD
            // 
            this.chkLGPD.AutoSize = true;
            this.chkLGPD.Location = new System.Drawing.Point(481, 24);
            this.chkLGPD.Name = "chkLGPD";
            this.chkLGPD.Size = new System.Drawing.Size(55, 17);
            this.chkLGPD.TabIndex = 7;
            this.chkLGPD.Text = "LGPD";
            this.chkLGPD.UseVisualStyleBackColor = true;
            // 
            // view_permissoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 497);
            this.Controls.Add(this.chkLGPD);
            this.Controls.Add(this.btnGravar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboUsuario);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_permissoes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cadastro de Permissões/Usuários";
            this.Deactivate += new System.EventHandler(this.view_permissoes_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.view_permissoes_FormClosed);
            this.Load += new System.EventHandler(this.view_permissoes_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboUsuario;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnGravar;
        private System.Windows.Forms.CheckBox chkLGPD;
    }
}
