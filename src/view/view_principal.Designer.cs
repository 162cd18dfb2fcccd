namespace efinanceira.view
{
    partial class view_principal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_principal));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.cadastrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.declaranteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aberturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.declaradosToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.patrocinadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.intermediárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proprietáriosToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.movimentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.informaçõesContaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.câmbioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previdênciaPrivadaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exclusãoDeLançamentosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fechamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usuáriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.permissõesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rastroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginLogoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geradorDeXMLsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarXMLsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assinarXMLsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validarXMLsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transmitirXMLsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.análisarErrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultaXMLsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.impressãoProtocolosRetornoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ajustaGeradoXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geraLoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geradorXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastroDeLayoutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataLoadMySQLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geraçãoXMLsPorDataLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualizaçãoDeclaradoLoteXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatóriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.declarantesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aberturaEFinanceiraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fechamentoEFinanceiraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.patrocinadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.intermediáriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.declaradosToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.proprietáriosToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.câmbioToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.previdênciaPrivadaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.somatóriaDeValoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultaProtocolosPorDeclaradoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraçõesGeraisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.paramêtrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.atualizaDomainADToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ajudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licensaDeUsoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quantidadeDeRegistrosLotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validarContraChaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ajusteDeclaradosDuplicadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutRFBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualDoSistemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notasDaRelease300005ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerencialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conversãoRALREVOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conversorQUARIZAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conversorQualarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupRestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupMySqlToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreCSVToSQLServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rERCTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastroDeBancoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastroDeTitularesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastroDeBeneficiáriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contasExterioresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.lblEstacao = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.lblIP = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.lblImpressora = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel10 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.lblContraChave = new System.Windows.Forms.ToolStripLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnDeclarantes = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.bntSair = new System.Windows.Forms.Button();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel8 = new System.Windows.Forms.ToolStripLabel();
            this.lblDeclarante = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel9 = new System.Windows.Forms.ToolStripLabel();
            this.lblDeclarado = new System.Windows.Forms.ToolStripLabel();
            this.btnAtivarArvore = new System.Windows.Forms.Button();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.treeViewDeclarante = new System.Windows.Forms.TreeView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnXML = new System.Windows.Forms.Button();
            this.menuStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cadastrosToolStripMenuItem,
            this.geradorDeXMLsToolStripMenuItem,
            this.geradorXMLToolStripMenuItem,
            this.relatóriosToolStripMenuItem,
            this.configuraçõesGeraisToolStripMenuItem,
            this.ajudaToolStripMenuItem,
            this.backupRestoreToolStripMenuItem,
            this.rERCTToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1362, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // cadastrosToolStripMenuItem
            // 
            this.cadastrosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.declaranteToolStripMenuItem,
            this.aberturaToolStripMenuItem,
            this.declaradosToolStripMenuItem2,
            this.patrocinadoToolStripMenuItem,
            this.intermediárioToolStripMenuItem,
            this.proprietáriosToolStripMenuItem2,
            this.movimentoToolStripMenuItem,
            this.fechamentoToolStripMenuItem,
            this.usuáriosToolStripMenuItem,
            this.permissõesToolStripMenuItem,
            this.rastroToolStripMenuItem,
            this.loginLogoutToolStripMenuItem});
            this.cadastrosToolStripMenuItem.Name = "cadastrosToolStripMenuItem";
            this.cadastrosToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.cadastrosToolStripMenuItem.Text = "Cadastros";
            // 
            // declaranteToolStripMenuItem
            // 
            this.declaranteToolStripMenuItem.Image = global::efinanceira.Properties.Resources.declarante16x161;
            this.declaranteToolStripMenuItem.Name = "declaranteToolStripMenuItem";
            this.declaranteToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.declaranteToolStripMenuItem.Text = "1-Declarantes";
            this.declaranteToolStripMenuItem.Click += new System.EventHandler(this.declaranteToolStripMenuItem_Click);
            // 
            // aberturaToolStripMenuItem
            // 
            this.aberturaToolStripMenuItem.Image = global::efinanceira.Properties.Resources.abertura16x16;
            this.aberturaToolStripMenuItem.Name = "aberturaToolStripMenuItem";
            this.aberturaToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.aberturaToolStripMenuItem.Text = "2-Abertura";
            this.aberturaToolStripMenuItem.Click += new System.EventHandler(this.aberturaToolStripMenuItem_Click);
            // 
            // declaradosToolStripMenuItem2
            // 
            this.declaradosToolStripMenuItem2.Image = global::efinanceira.Properties.Resources.declarados16x16;
            this.declaradosToolStripMenuItem2.Name = "declaradosToolStripMenuItem2";
            this.declaradosToolStripMenuItem2.Size = new System.Drawing.Size(178, 22);
            this.declaradosToolStripMenuItem2.Text = "3A-Declarados";
            this.declaradosToolStripMenuItem2.Click += new System.EventHandler(this.declaradosToolStripMenuItem2_Click);
            // 
            // patrocinadoToolStripMenuItem
            // 
            this.patrocinadoToolStripMenuItem.Image = global::efinanceira.Properties.Resources.patrocinado16x161;
            this.patrocinadoToolStripMenuItem.Name = "patrocinadoToolStripMenuItem";
            this.patrocinadoToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.patrocinadoToolStripMenuItem.Text = "3B-Patrocinado";
            this.patrocinadoToolStripMenuItem.Click += new System.EventHandler(this.patrocinadoToolStripMenuItem_Click);
            // 
            // intermediárioToolStripMenuItem
            // 
            this.intermediárioToolStripMenuItem.Image = global::efinanceira.Properties.Resources.intermediario16x161;
            this.intermediárioToolStripMenuItem.Name = "intermediárioToolStripMenuItem";
            this.intermediárioToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.intermediárioToolStripMenuItem.Text = "3C-Intermediário";
            this.intermediárioToolStripMenuItem.Click += new System.EventHandler(this.intermediárioToolStripMenuItem_Click);
            // 
            // proprietáriosToolStripMenuItem2
            // 
            this.proprietáriosToolStripMenuItem2.Image = global::efinanceira.Properties.Resources.proprietario16x161;
            this.proprietáriosToolStripMenuItem2.Name = "proprietáriosToolStripMenuItem2";
            this.proprietáriosToolStripMenuItem2.Size = new System.Drawing.Size(178, 22);
            this.proprietáriosToolStripMenuItem2.Text = "3D-Proprietários";
            this.proprietáriosToolStripMenuItem2.Click += new System.EventHandler(this.proprietáriosToolStripMenuItem2_Click);
            // 
            // movimentoToolStripMenuItem
            // 
            this.movimentoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.informaçõesContaToolStripMenuItem,
            this.câmbioToolStripMenuItem,
            this.previdênciaPrivadaToolStripMenuItem,
            this.exclusãoDeLançamentosToolStripMenuItem});
            this.movimentoToolStripMenuItem.Image = global::efinanceira.Properties.Resources.movimento16x161;
            this.movimentoToolStripMenuItem.Name = "movimentoToolStripMenuItem";
            this.movimentoToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.movimentoToolStripMenuItem.Text = "4-Movimento";
            // 
            // informaçõesContaToolStripMenuItem
            // 
            this.informaçõesContaToolStripMenuItem.Image = global::efinanceira.Properties.Resources.conta16x16;
            this.informaçõesContaToolStripMenuItem.Name = "informaçõesContaToolStripMenuItem";
            this.informaçõesContaToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.informaçõesContaToolStripMenuItem.Text = "4A-Informações Conta";
            this.informaçõesContaToolStripMenuItem.Click += new System.EventHandler(this.informaçõesContaToolStripMenuItem_Click);
            // 
            // câmbioToolStripMenuItem
            // 
            this.câmbioToolStripMenuItem.Image = global::efinanceira.Properties.Resources.cambio16x161;
            this.câmbioToolStripMenuItem.Name = "câmbioToolStripMenuItem";
            this.câmbioToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.câmbioToolStripMenuItem.Text = "4B-Câmbio";
            this.câmbioToolStripMenuItem.Click += new System.EventHandler(this.câmbioToolStripMenuItem_Click);
            // 
            // previdênciaPrivadaToolStripMenuItem
            // 
            this.previdênciaPrivadaToolStripMenuItem.Image = global::efinanceira.Properties.Resources.previdencia16x162;
            this.previdênciaPrivadaToolStripMenuItem.Name = "previdênciaPrivadaToolStripMenuItem";
            this.previdênciaPrivadaToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.previdênciaPrivadaToolStripMenuItem.Text = "4C-Previdência Privada";
            this.previdênciaPrivadaToolStripMenuItem.Click += new System.EventHandler(this.previdênciaPrivadaToolStripMenuItem_Click);
            // 
            // exclusãoDeLançamentosToolStripMenuItem
            // 
            this.exclusãoDeLançamentosToolStripMenuItem.Image = global::efinanceira.Properties.Resources.analisar16x16;
            this.exclusãoDeLançamentosToolStripMenuItem.Name = "exclusãoDeLançamentosToolStripMenuItem";
            this.exclusãoDeLançamentosToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.exclusãoDeLançamentosToolStripMenuItem.Text = "Exclusão de Lançamentos";
            this.exclusãoDeLançamentosToolStripMenuItem.Click += new System.EventHandler(this.exclusãoDeLançamentosToolStripMenuItem_Click);
            // 
            // fechamentoToolStripMenuItem
            // 
            this.fechamentoToolStripMenuItem.Image = global::efinanceira.Properties.Resources.fechamento16x16;
            this.fechamentoToolStripMenuItem.Name = "fechamentoToolStripMenuItem";
            this.fechamentoToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.fechamentoToolStripMenuItem.Text = "5-Fechamento";
            this.fechamentoToolStripMenuItem.Click += new System.EventHandler(this.fechamentoToolStripMenuItem_Click);
            // 
            // usuáriosToolStripMenuItem
            // 
            this.usuáriosToolStripMenuItem.Image = global::efinanceira.Properties.Resources.usuario16x16;
            this.usuáriosToolStripMenuItem.Name = "usuáriosToolStripMenuItem";
            this.usuáriosToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.usuáriosToolStripMenuItem.Text = "6-Usuários";
            this.usuáriosToolStripMenuItem.Click += new System.EventHandler(this.usuáriosToolStripMenuItem_Click);
            // 
            // permissõesToolStripMenuItem
            // 
            this.permissõesToolStripMenuItem.Image = global::efinanceira.Properties.Resources.permissao16x16;
            this.permissõesToolStripMenuItem.Name = "permissõesToolStripMenuItem";
            this.permissõesToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.permissõesToolStripMenuItem.Text = "7-Permissões";
            this.permissõesToolStripMenuItem.Click += new System.EventHandler(this.permissõesToolStripMenuItem_Click);
            // 
            // rastroToolStripMenuItem
            // 
            this.rastroToolStripMenuItem.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.rastroToolStripMenuItem.Name = "rastroToolStripMenuItem";
            this.rastroToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.rastroToolStripMenuItem.Text = "8-Rastro do sistema";
            this.rastroToolStripMenuItem.Click += new System.EventHandler(this.rastroToolStripMenuItem_Click);
            // 
            // loginLogoutToolStripMenuItem
            // 
            this.loginLogoutToolStripMenuItem.Image = global::efinanceira.Properties.Resources.chave16x16;
            this.loginLogoutToolStripMenuItem.Name = "loginLogoutToolStripMenuItem";
            this.loginLogoutToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.loginLogoutToolStripMenuItem.Text = "Login/Logout";
            this.loginLogoutToolStripMenuItem.Click += new System.EventHandler(this.loginLogoutToolStripMenuItem_Click);
            // 
            // geradorDeXMLsToolStripMenuItem
            // 
            this.geradorDeXMLsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gerarXMLsToolStripMenuItem,
            this.assinarXMLsToolStripMenuItem,
            this.validarXMLsToolStripMenuItem,
            this.transmitirXMLsToolStripMenuItem,
            this.análisarErrosToolStripMenuItem,
            this.consultaXMLsToolStripMenuItem,
            this.impressãoProtocolosRetornoToolStripMenuItem,
            this.ajustaGeradoXMLToolStripMenuItem,
            this.geraLoteToolStripMenuItem});
            this.geradorDeXMLsToolStripMenuItem.Name = "geradorDeXMLsToolStripMenuItem";
            this.geradorDeXMLsToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.geradorDeXMLsToolStripMenuItem.Text = "XML(s)";
            // 
            // gerarXMLsToolStripMenuItem
            // 
            this.gerarXMLsToolStripMenuItem.Image = global::efinanceira.Properties.Resources.xml16x161;
            this.gerarXMLsToolStripMenuItem.Name = "gerarXMLsToolStripMenuItem";
            this.gerarXMLsToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.gerarXMLsToolStripMenuItem.Text = "Gerar XMLs";
            this.gerarXMLsToolStripMenuItem.Click += new System.EventHandler(this.gerarXMLsToolStripMenuItem_Click);
            // 
            // assinarXMLsToolStripMenuItem
            // 
            this.assinarXMLsToolStripMenuItem.Image = global::efinanceira.Properties.Resources.assina16x16;
            this.assinarXMLsToolStripMenuItem.Name = "assinarXMLsToolStripMenuItem";
            this.assinarXMLsToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.assinarXMLsToolStripMenuItem.Text = "Assinar XMLs";
            this.assinarXMLsToolStripMenuItem.Click += new System.EventHandler(this.assinarXMLsToolStripMenuItem_Click);
            // 
            // validarXMLsToolStripMenuItem
            // 
            this.validarXMLsToolStripMenuItem.Image = global::efinanceira.Properties.Resources.valida16x16;
            this.validarXMLsToolStripMenuItem.Name = "validarXMLsToolStripMenuItem";
            this.validarXMLsToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.validarXMLsToolStripMenuItem.Text = "Validar XMLs";
            this.validarXMLsToolStripMenuItem.Click += new System.EventHandler(this.validarXMLsToolStripMenuItem_Click);
            // 
            // transmitirXMLsToolStripMenuItem
            // 
            this.transmitirXMLsToolStripMenuItem.Image = global::efinanceira.Properties.Resources.envia16x16;
            this.transmitirXMLsToolStripMenuItem.Name = "transmitirXMLsToolStripMenuItem";
            this.transmitirXMLsToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.transmitirXMLsToolStripMenuItem.Text = "Transmitir XMLs";
            this.transmitirXMLsToolStripMenuItem.Click += new System.EventHandler(this.transmitirXMLsToolStripMenuItem_Click);
            // 
            // análisarErrosToolStripMenuItem
            // 
            this.análisarErrosToolStripMenuItem.Image = global::efinanceira.Properties.Resources.analisar16x16;
            this.análisarErrosToolStripMenuItem.Name = "análisarErrosToolStripMenuItem";
            this.análisarErrosToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.análisarErrosToolStripMenuItem.Text = "Análisar Erros XMLs";
            this.análisarErrosToolStripMenuItem.Click += new System.EventHandler(this.análisarErrosToolStripMenuItem_Click);
            // 
            // consultaXMLsToolStripMenuItem
            // 
            this.consultaXMLsToolStripMenuItem.Image = global::efinanceira.Properties.Resources.consulta16x161;
            this.consultaXMLsToolStripMenuItem.Name = "consultaXMLsToolStripMenuItem";
            this.consultaXMLsToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.consultaXMLsToolStripMenuItem.Text = "Consultar XMLs";
            this.consultaXMLsToolStripMenuItem.Click += new System.EventHandler(this.consultaXMLsToolStripMenuItem_Click);
            // 
            // impressãoProtocolosRetornoToolStripMenuItem
            // 
            this.impressãoProtocolosRetornoToolStripMenuItem.Image = global::efinanceira.Properties.Resources.imprimir16x16;
            this.impressãoProtocolosRetornoToolStripMenuItem.Name = "impressãoProtocolosRetornoToolStripMenuItem";
            this.impressãoProtocolosRetornoToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.impressãoProtocolosRetornoToolStripMenuItem.Text = "Impressão Protocolos Retorno";
            this.impressãoProtocolosRetornoToolStripMenuItem.Click += new System.EventHandler(this.impressãoProtocolosRetornoToolStripMenuItem_Click);
            // 
            // ajustaGeradoXMLToolStripMenuItem
            // 
            this.ajustaGeradoXMLToolStripMenuItem.Image = global::efinanceira.Properties.Resources.xml16x161;
            this.ajustaGeradoXMLToolStripMenuItem.Name = "ajustaGeradoXMLToolStripMenuItem";
            this.ajustaGeradoXMLToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.ajustaGeradoXMLToolStripMenuItem.Text = "Ajusta GeradoXML";
            this.ajustaGeradoXMLToolStripMenuItem.Click += new System.EventHandler(this.ajustaGeradoXMLToolStripMenuItem_Click);
            // 
            // geraLoteToolStripMenuItem
            // 
            this.geraLoteToolStripMenuItem.Image = global::efinanceira.Properties.Resources.xml16x161;
            this.geraLoteToolStripMenuItem.Name = "geraLoteToolStripMenuItem";
            this.geraLoteToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.geraLoteToolStripMenuItem.Text = "Reprocessar Lote";
            this.geraLoteToolStripMenuItem.Click += new System.EventHandler(this.geraLoteToolStripMenuItem_Click);
            // 
            // geradorXMLToolStripMenuItem
            // 
            this.geradorXMLToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cSVToolStripMenuItem,
            this.xMLToolStripMenuItem,
            this.cSVToolStripMenuItem1,
            this.cadastroDeLayoutsToolStripMenuItem,
            this.dataLoadMySQLToolStripMenuItem,
            this.geraçãoXMLsPorDataLoadToolStripMenuItem,
            this.visualizaçãoDeclaradoLoteXMLToolStripMenuItem});
            this.geradorXMLToolStripMenuItem.Name = "geradorXMLToolStripMenuItem";
            this.geradorXMLToolStripMenuItem.Size = new System.Drawing.Size(80, 20);
            this.geradorXMLToolStripMenuItem.Text = "Importação";
            // 
            // cSVToolStripMenuItem
            // 
            this.cSVToolStripMenuItem.Image = global::efinanceira.Properties.Resources.csv16x161;
            this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
            this.cSVToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.cSVToolStripMenuItem.Text = "CSV padrão CYRERIX";
            this.cSVToolStripMenuItem.Click += new System.EventHandler(this.cSVToolStripMenuItem_Click);
            // 
            // xMLToolStripMenuItem
            // 
            this.xMLToolStripMenuItem.Image = global::efinanceira.Properties.Resources.xml16x161;
            this.xMLToolStripMenuItem.Name = "xMLToolStripMenuItem";
            this.xMLToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.xMLToolStripMenuItem.Text = "XML padrão RFB";
            this.xMLToolStripMenuItem.Click += new System.EventHandler(this.xMLToolStripMenuItem_Click);
            // 
            // cSVToolStripMenuItem1
            // 
            this.cSVToolStripMenuItem1.Image = global::efinanceira.Properties.Resources.csv16x161;
            this.cSVToolStripMenuItem1.Name = "cSVToolStripMenuItem1";
            this.cSVToolStripMenuItem1.Size = new System.Drawing.Size(255, 22);
            this.cSVToolStripMenuItem1.Text = "CSV padrão Elvolix";
            this.cSVToolStripMenuItem1.Visible = false;
            this.cSVToolStripMenuItem1.Click += new System.EventHandler(this.cSVToolStripMenuItem1_Click);
            // 
            // cadastroDeLayoutsToolStripMenuItem
            // 
            this.cadastroDeLayoutsToolStripMenuItem.Image = global::efinanceira.Properties.Resources.csv16x161;
            this.cadastroDeLayoutsToolStripMenuItem.Name = "cadastroDeLayoutsToolStripMenuItem";
            this.cadastroDeLayoutsToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.cadastroDeLayoutsToolStripMenuItem.Text = "Cadastro de Layouts";
            this.cadastroDeLayoutsToolStripMenuItem.Click += new System.EventHandler(this.cadastroDeLayoutsToolStripMenuItem_Click);
            // 
            // dataLoadMySQLToolStripMenuItem
            // 
            this.dataLoadMySQLToolStripMenuItem.Image = global::efinanceira.Properties.Resources.arvore16x16;
            this.dataLoadMySQLToolStripMenuItem.Name = "dataLoadMySQLToolStripMenuItem";
            this.dataLoadMySQLToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.dataLoadMySQLToolStripMenuItem.Text = "DataLoad MySQL / SQL Server";
            this.dataLoadMySQLToolStripMenuItem.Click += new System.EventHandler(this.dataLoadMySQLToolStripMenuItem_Click);
            // 
            // geraçãoXMLsPorDataLoadToolStripMenuItem
            // 
            this.geraçãoXMLsPorDataLoadToolStripMenuItem.Image = global::efinanceira.Properties.Resources.xml16x161;
            this.geraçãoXMLsPorDataLoadToolStripMenuItem.Name = "geraçãoXMLsPorDataLoadToolStripMenuItem";
            this.geraçãoXMLsPorDataLoadToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.geraçãoXMLsPorDataLoadToolStripMenuItem.Text = "Geração XMLs por DataLoad";
            this.geraçãoXMLsPorDataLoadToolStripMenuItem.Click += new System.EventHandler(this.geraçãoXMLsPorDataLoadToolStripMenuItem_Click);
            // 
            // visualizaçãoDeclaradoLoteXMLToolStripMenuItem
            // 
            this.visualizaçãoDeclaradoLoteXMLToolStripMenuItem.Image = global::efinanceira.Properties.Resources.xml16x161;
            this.visualizaçãoDeclaradoLoteXMLToolStripMenuItem.Name = "visualizaçãoDeclaradoLoteXMLToolStripMenuItem";
            this.visualizaçãoDeclaradoLoteXMLToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.visualizaçãoDeclaradoLoteXMLToolStripMenuItem.Text = "Visualização Declarado / Lote XML";
            this.visualizaçãoDeclaradoLoteXMLToolStripMenuItem.Click += new System.EventHandler(this.visualizaçãoDeclaradoLoteXMLToolStripMenuItem_Click);
            // 
            // relatóriosToolStripMenuItem
            // 
            this.relatóriosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.declarantesToolStripMenuItem,
            this.aberturaEFinanceiraToolStripMenuItem,
            this.fechamentoEFinanceiraToolStripMenuItem,
            this.patrocinadosToolStripMenuItem,
            this.intermediáriosToolStripMenuItem,
            this.declaradosToolStripMenuItem1,
            this.proprietáriosToolStripMenuItem1,
            this.contaToolStripMenuItem,
            this.câmbioToolStripMenuItem1,
            this.previdênciaPrivadaToolStripMenuItem1,
            this.somatóriaDeValoresToolStripMenuItem,
            this.consultaProtocolosPorDeclaradoToolStripMenuItem});
            this.relatóriosToolStripMenuItem.Name = "relatóriosToolStripMenuItem";
            this.relatóriosToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.relatóriosToolStripMenuItem.Text = "Relatórios";
            // 
            // declarantesToolStripMenuItem
            // 
            this.declarantesToolStripMenuItem.Image = global::efinanceira.Properties.Resources.declarante16x161;
            this.declarantesToolStripMenuItem.Name = "declarantesToolStripMenuItem";
            this.declarantesToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.declarantesToolStripMenuItem.Text = "Declarantes";
            this.declarantesToolStripMenuItem.Click += new System.EventHandler(this.declarantesToolStripMenuItem_Click);
            // 
            // aberturaEFinanceiraToolStripMenuItem
            // 
            this.aberturaEFinanceiraToolStripMenuItem.Image = global::efinanceira.Properties.Resources.abertura16x16;
            this.aberturaEFinanceiraToolStripMenuItem.Name = "aberturaEFinanceiraToolStripMenuItem";
            this.aberturaEFinanceiraToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.aberturaEFinanceiraToolStripMenuItem.Text = "Abertura e-Financeira";
            this.aberturaEFinanceiraToolStripMenuItem.Click += new System.EventHandler(this.aberturaEFinanceiraToolStripMenuItem_Click);
            // 
            // fechamentoEFinanceiraToolStripMenuItem
            // 
            this.fechamentoEFinanceiraToolStripMenuItem.Image = global::efinanceira.Properties.Resources.fechamento16x16;
            this.fechamentoEFinanceiraToolStripMenuItem.Name = "fechamentoEFinanceiraToolStripMenuItem";
            this.fechamentoEFinanceiraToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.fechamentoEFinanceiraToolStripMenuItem.Text = "Fechamento e-Financeira";
            this.fechamentoEFinanceiraToolStripMenuItem.Click += new System.EventHandler(this.fechamentoEFinanceiraToolStripMenuItem_Click);
            // 
            // patrocinadosToolStripMenuItem
            // 
            this.patrocinadosToolStripMenuItem.Image = global::efinanceira.Properties.Resources.patrocinado16x161;
            this.patrocinadosToolStripMenuItem.Name = "patrocinadosToolStripMenuItem";
            this.patrocinadosToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.patrocinadosToolStripMenuItem.Text = "Patrocinados";
            this.patrocinadosToolStripMenuItem.Click += new System.EventHandler(this.patrocinadosToolStripMenuItem_Click);
            // 
            // intermediáriosToolStripMenuItem
            // 
            this.intermediáriosToolStripMenuItem.Image = global::efinanceira.Properties.Resources.intermediario16x161;
            this.intermediáriosToolStripMenuItem.Name = "intermediáriosToolStripMenuItem";
            this.intermediáriosToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.intermediáriosToolStripMenuItem.Text = "Intermediários";
            this.intermediáriosToolStripMenuItem.Click += new System.EventHandler(this.intermediáriosToolStripMenuItem_Click);
            // 
            // declaradosToolStripMenuItem1
            // 
            this.declaradosToolStripMenuItem1.Image = global::efinanceira.Properties.Resources.declarados16x16;
            this.declaradosToolStripMenuItem1.Name = "declaradosToolStripMenuItem1";
            this.declaradosToolStripMenuItem1.Size = new System.Drawing.Size(258, 22);
            this.declaradosToolStripMenuItem1.Text = "Declarados";
            this.declaradosToolStripMenuItem1.Click += new System.EventHandler(this.declaradosToolStripMenuItem1_Click);
            // 
            // proprietáriosToolStripMenuItem1
            // 
            this.proprietáriosToolStripMenuItem1.Image = global::efinanceira.Properties.Resources.proprietario16x161;
            this.proprietáriosToolStripMenuItem1.Name = "proprietáriosToolStripMenuItem1";
            this.proprietáriosToolStripMenuItem1.Size = new System.Drawing.Size(258, 22);
            this.proprietáriosToolStripMenuItem1.Text = "Proprietários";
            this.proprietáriosToolStripMenuItem1.Click += new System.EventHandler(this.proprietáriosToolStripMenuItem1_Click);
            // 
            // contaToolStripMenuItem
            // 
            this.contaToolStripMenuItem.Image = global::efinanceira.Properties.Resources.conta16x16;
            this.contaToolStripMenuItem.Name = "contaToolStripMenuItem";
            this.contaToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.contaToolStripMenuItem.Text = "Conta";
            this.contaToolStripMenuItem.Click += new System.EventHandler(this.contaToolStripMenuItem_Click);
            // 
            // câmbioToolStripMenuItem1
            // 
            this.câmbioToolStripMenuItem1.Image = global::efinanceira.Properties.Resources.cambio16x161;
            this.câmbioToolStripMenuItem1.Name = "câmbioToolStripMenuItem1";
            this.câmbioToolStripMenuItem1.Size = new System.Drawing.Size(258, 22);
            this.câmbioToolStripMenuItem1.Text = "Câmbio";
            this.câmbioToolStripMenuItem1.Click += new System.EventHandler(this.câmbioToolStripMenuItem1_Click);
            // 
            // previdênciaPrivadaToolStripMenuItem1
            // 
            this.previdênciaPrivadaToolStripMenuItem1.Image = global::efinanceira.Properties.Resources.previdencia16x162;
            this.previdênciaPrivadaToolStripMenuItem1.Name = "previdênciaPrivadaToolStripMenuItem1";
            this.previdênciaPrivadaToolStripMenuItem1.Size = new System.Drawing.Size(258, 22);
            this.previdênciaPrivadaToolStripMenuItem1.Text = "Previdência Privada";
            this.previdênciaPrivadaToolStripMenuItem1.Click += new System.EventHandler(this.previdênciaPrivadaToolStripMenuItem1_Click);
            // 
            // somatóriaDeValoresToolStripMenuItem
            // 
            this.somatóriaDeValoresToolStripMenuItem.Image = global::efinanceira.Properties.Resources.movimento16x161;
            this.somatóriaDeValoresToolStripMenuItem.Name = "somatóriaDeValoresToolStripMenuItem";
            this.somatóriaDeValoresToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.somatóriaDeValoresToolStripMenuItem.Text = "Somatória de Valores";
            this.somatóriaDeValoresToolStripMenuItem.Click += new System.EventHandler(this.somatóriaDeValoresToolStripMenuItem_Click);
            // 
            // consultaProtocolosPorDeclaradoToolStripMenuItem
            // 
            this.consultaProtocolosPorDeclaradoToolStripMenuItem.Image = global::efinanceira.Properties.Resources.xml16x161;
            this.consultaProtocolosPorDeclaradoToolStripMenuItem.Name = "consultaProtocolosPorDeclaradoToolStripMenuItem";
            this.consultaProtocolosPorDeclaradoToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.consultaProtocolosPorDeclaradoToolStripMenuItem.Text = "Consulta Protocolos por Declarado";
            this.consultaProtocolosPorDeclaradoToolStripMenuItem.Click += new System.EventHandler(this.consultaProtocolosPorDeclaradoToolStripMenuItem_Click);
            // 
            // configuraçõesGeraisToolStripMenuItem
            // 
            this.configuraçõesGeraisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.paramêtrosToolStripMenuItem,
            this.atualizaDomainADToolStripMenuItem});
            this.configuraçõesGeraisToolStripMenuItem.Name = "configuraçõesGeraisToolStripMenuItem";
            this.configuraçõesGeraisToolStripMenuItem.Size = new System.Drawing.Size(131, 20);
            this.configuraçõesGeraisToolStripMenuItem.Text = "Configurações Gerais";
            // 
            // paramêtrosToolStripMenuItem
            // 
            this.paramêtrosToolStripMenuItem.Image = global::efinanceira.Properties.Resources.setup16x16;
            this.paramêtrosToolStripMenuItem.Name = "paramêtrosToolStripMenuItem";
            this.paramêtrosToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.paramêtrosToolStripMenuItem.Text = "Parâmetros";
            this.paramêtrosToolStripMenuItem.Click += new System.EventHandler(this.paramêtrosToolStripMenuItem_Click);
            // 
            // atualizaDomainADToolStripMenuItem
            // 
            this.atualizaDomainADToolStripMenuItem.Image = global::efinanceira.Properties.Resources.setup16x16;
            this.atualizaDomainADToolStripMenuItem.Name = "atualizaDomainADToolStripMenuItem";
            this.atualizaDomainADToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.atualizaDomainADToolStripMenuItem.Text = "Atualiza Domain AD";
            this.atualizaDomainADToolStripMenuItem.Click += new System.EventHandler(this.atualizaDomainADToolStripMenuItem_Click);
            // 
            // ajudaToolStripMenuItem
            // 
            this.ajudaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licensaDeUsoToolStripMenuItem,
            this.quantidadeDeRegistrosLotesToolStripMenuItem,
            this.validarContraChaveToolStripMenuItem,
            this.ajusteDeclaradosDuplicadosToolStripMenuItem,
            this.layoutRFBToolStripMenuItem,
            this.manualDoSistemaToolStripMenuItem,
            this.notasDaRelease300005ToolStripMenuItem,
            this.gerencialToolStripMenuItem,
            this.conversãoRALREVOToolStripMenuItem,
            this.conversorQUARIZAToolStripMenuItem,
            this.conversorQualarioToolStripMenuItem});
            this.ajudaToolStripMenuItem.Name = "ajudaToolStripMenuItem";
            this.ajudaToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.ajudaToolStripMenuItem.Text = "Ajuda";
            // 
            // licensaDeUsoToolStripMenuItem
            // 
            this.licensaDeUsoToolStripMenuItem.Image = global::efinanceira.Properties.Resources.chave16x16;
            this.licensaDeUsoToolStripMenuItem.Name = "licensaDeUsoToolStripMenuItem";
            this.licensaDeUsoToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.licensaDeUsoToolStripMenuItem.Text = "Licença de Uso";
            this.licensaDeUsoToolStripMenuItem.Click += new System.EventHandler(this.licensaDeUsoToolStripMenuItem_Click);
            // 
            // quantidadeDeRegistrosLotesToolStripMenuItem
            // 
            this.quantidadeDeRegistrosLotesToolStripMenuItem.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.quantidadeDeRegistrosLotesToolStripMenuItem.Name = "quantidadeDeRegistrosLotesToolStripMenuItem";
            this.quantidadeDeRegistrosLotesToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.quantidadeDeRegistrosLotesToolStripMenuItem.Text = "Quantidade de Registros\\Lotes";
            this.quantidadeDeRegistrosLotesToolStripMenuItem.Click += new System.EventHandler(this.quantidadeDeRegistrosLotesToolStripMenuItem_Click);
            // 
            // validarContraChaveToolStripMenuItem
            // 
            this.validarContraChaveToolStripMenuItem.Image = global::efinanceira.Properties.Resources.abertura16x16;
            this.validarContraChaveToolStripMenuItem.Name = "validarContraChaveToolStripMenuItem";
            this.validarContraChaveToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.validarContraChaveToolStripMenuItem.Text = "Validar Contra-Chave";
            this.validarContraChaveToolStripMenuItem.Click += new System.EventHandler(this.validarContraChaveToolStripMenuItem_Click);
            // 
            // ajusteDeclaradosDuplicadosToolStripMenuItem
            // 
            this.ajusteDeclaradosDuplicadosToolStripMenuItem.Image = global::efinanceira.Properties.Resources.declarados16x16;
            this.ajusteDeclaradosDuplicadosToolStripMenuItem.Name = "ajusteDeclaradosDuplicadosToolStripMenuItem";
            this.ajusteDeclaradosDuplicadosToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.ajusteDeclaradosDuplicadosToolStripMenuItem.Text = "Ajuste Declarados Duplicados";
            this.ajusteDeclaradosDuplicadosToolStripMenuItem.Click += new System.EventHandler(this.ajusteDeclaradosDuplicadosToolStripMenuItem_Click);
            // 
            // layoutRFBToolStripMenuItem
            // 
            this.layoutRFBToolStripMenuItem.Image = global::efinanceira.Properties.Resources.info16x16;
            this.layoutRFBToolStripMenuItem.Name = "layoutRFBToolStripMenuItem";
            this.layoutRFBToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.layoutRFBToolStripMenuItem.Text = "Layout RFB Versão 1.1.9";
            this.layoutRFBToolStripMenuItem.Click += new System.EventHandler(this.layoutRFBToolStripMenuItem_Click);
            // 
            // manualDoSistemaToolStripMenuItem
            // 
            this.manualDoSistemaToolStripMenuItem.Image = global::efinanceira.Properties.Resources.info16x16;
            this.manualDoSistemaToolStripMenuItem.Name = "manualDoSistemaToolStripMenuItem";
            this.manualDoSistemaToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.manualDoSistemaToolStripMenuItem.Text = "Manual do Sistema";
            this.manualDoSistemaToolStripMenuItem.Click += new System.EventHandler(this.manualDoSistemaToolStripMenuItem_Click);
            // 
            // notasDaRelease300005ToolStripMenuItem
            // 
            this.notasDaRelease300005ToolStripMenuItem.Image = global::efinanceira.Properties.Resources.info16x16;
            this.notasDaRelease300005ToolStripMenuItem.Name = "notasDaRelease300005ToolStripMenuItem";
            this.notasDaRelease300005ToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.notasDaRelease300005ToolStripMenuItem.Text = "Notas da Release 3.00.007";
            this.notasDaRelease300005ToolStripMenuItem.Click += new System.EventHandler(this.notasDaRelease300005ToolStripMenuItem_Click);
            // 
            // gerencialToolStripMenuItem
            // 
            this.gerencialToolStripMenuItem.Image = global::efinanceira.Properties.Resources.setup16x16;
            this.gerencialToolStripMenuItem.Name = "gerencialToolStripMenuItem";
            this.gerencialToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.gerencialToolStripMenuItem.Text = "Gerencial";
            this.gerencialToolStripMenuItem.Click += new System.EventHandler(this.gerencialToolStripMenuItem_Click);
            // 
            // conversãoRALREVOToolStripMenuItem
            // 
            this.conversãoRALREVOToolStripMenuItem.Image = global::efinanceira.Properties.Resources.csv16x161;
            this.conversãoRALREVOToolStripMenuItem.Name = "conversãoRALREVOToolStripMenuItem";
            this.conversãoRALREVOToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.conversãoRALREVOToolStripMenuItem.Text = "Conversão RALREVO";
            this.conversãoRALREVOToolStripMenuItem.Click += new System.EventHandler(this.conversãoRALREVOToolStripMenuItem_Click);
            // 
            // conversorQUARIZAToolStripMenuItem
            // 
            this.conversorQUARIZAToolStripMenuItem.Image = global::efinanceira.Properties.Resources.csv16x161;
            this.conversorQUARIZAToolStripMenuItem.Name = "conversorQUARIZAToolStripMenuItem";
            this.conversorQUARIZAToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.conversorQUARIZAToolStripMenuItem.Text = "Conversor QUARIZA";
            this.conversorQUARIZAToolStripMenuItem.Click += new System.EventHandler(this.conversorQUARIZAToolStripMenuItem_Click);
            // 
            // conversorQualarioToolStripMenuItem
            // 
            this.conversorQualarioToolStripMenuItem.Image = global::efinanceira.Properties.Resources.csv16x161;
            this.conversorQualarioToolStripMenuItem.Name = "conversorQualarioToolStripMenuItem";
            this.conversorQualarioToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.conversorQualarioToolStripMenuItem.Text = "Conversor CALBENOR";
            this.conversorQualarioToolStripMenuItem.Click += new System.EventHandler(this.conversorQualarioToolStripMenuItem_Click);
            // 
            // backupRestoreToolStripMenuItem
            // 
            this.backupRestoreToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backupMySqlToCSVToolStripMenuItem,
            this.restoreCSVToSQLServerToolStripMenuItem});
            this.backupRestoreToolStripMenuItem.Name = "backupRestoreToolStripMenuItem";
            this.backupRestoreToolStripMenuItem.Size = new System.Drawing.Size(102, 20);
            this.backupRestoreToolStripMenuItem.Text = "Backup/Restore";
            // 
            // backupMySqlToCSVToolStripMenuItem
            // 
            this.backupMySqlToCSVToolStripMenuItem.Image = global::efinanceira.Properties.Resources.csv16x161;
            this.backupMySqlToCSVToolStripMenuItem.Name = "backupMySqlToCSVToolStripMenuItem";
            this.backupMySqlToCSVToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.backupMySqlToCSVToolStripMenuItem.Text = "Backup MySql to CSV";
            this.backupMySqlToCSVToolStripMenuItem.Click += new System.EventHandler(this.backupMySqlToCSVToolStripMenuItem_Click);
            // 
            // restoreCSVToSQLServerToolStripMenuItem
            // 
            this.restoreCSVToSQLServerToolStripMenuItem.Image = global::efinanceira.Properties.Resources.csv16x161;
            this.restoreCSVToSQLServerToolStripMenuItem.Name = "restoreCSVToSQLServerToolStripMenuItem";
            this.restoreCSVToSQLServerToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.restoreCSVToSQLServerToolStripMenuItem.Text = "Restore CSV to SQLServer";
            this.restoreCSVToSQLServerToolStripMenuItem.Click += new System.EventHandler(this.restoreCSVToSQLServerToolStripMenuItem_Click);
            // 
            // rERCTToolStripMenuItem
            // 
            this.rERCTToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cadastroDeBancoToolStripMenuItem,
            this.cadastroDeTitularesToolStripMenuItem,
            this.cadastroDeBeneficiáriosToolStripMenuItem,
            this.contasExterioresToolStripMenuItem,
            this.gerarXMLToolStripMenuItem});
            this.rERCTToolStripMenuItem.Name = "rERCTToolStripMenuItem";
            this.rERCTToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.rERCTToolStripMenuItem.Text = "RERCT";
            // 
            // cadastroDeBancoToolStripMenuItem
            // 
            this.cadastroDeBancoToolStripMenuItem.Image = global::efinanceira.Properties.Resources.declarante16x161;
            this.cadastroDeBancoToolStripMenuItem.Name = "cadastroDeBancoToolStripMenuItem";
            this.cadastroDeBancoToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.cadastroDeBancoToolStripMenuItem.Text = "Cadastro de Bancos";
            this.cadastroDeBancoToolStripMenuItem.Click += new System.EventHandler(this.cadastroDeBancoToolStripMenuItem_Click);
            // 
            // cadastroDeTitularesToolStripMenuItem
            // 
            this.cadastroDeTitularesToolStripMenuItem.Image = global::efinanceira.Properties.Resources.declarados16x16;
            this.cadastroDeTitularesToolStripMenuItem.Name = "cadastroDeTitularesToolStripMenuItem";
            this.cadastroDeTitularesToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.cadastroDeTitularesToolStripMenuItem.Text = "Cadastro de Titulares";
            this.cadastroDeTitularesToolStripMenuItem.Click += new System.EventHandler(this.cadastroDeTitularesToolStripMenuItem_Click);
            // 
            // cadastroDeBeneficiáriosToolStripMenuItem
            // 
            this.cadastroDeBeneficiáriosToolStripMenuItem.Image = global::efinanceira.Properties.Resources.proprietario16x161;
            this.cadastroDeBeneficiáriosToolStripMenuItem.Name = "cadastroDeBeneficiáriosToolStripMenuItem";
            this.cadastroDeBeneficiáriosToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.cadastroDeBeneficiáriosToolStripMenuItem.Text = "Cadastro de Beneficiários";
            this.cadastroDeBeneficiáriosToolStripMenuItem.Click += new System.EventHandler(this.cadastroDeBeneficiáriosToolStripMenuItem_Click);
            // 
            // contasExterioresToolStripMenuItem
            // 
            this.contasExterioresToolStripMenuItem.Image = global::efinanceira.Properties.Resources.conta16x16;
            this.contasExterioresToolStripMenuItem.Name = "contasExterioresToolStripMenuItem";
            this.contasExterioresToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.contasExterioresToolStripMenuItem.Text = "Contas Exteriores";
            this.contasExterioresToolStripMenuItem.Click += new System.EventHandler(this.contasExterioresToolStripMenuItem_Click);
            // 
            // gerarXMLToolStripMenuItem
            // 
            this.gerarXMLToolStripMenuItem.Image = global::efinanceira.Properties.Resources.xml16x161;
            this.gerarXMLToolStripMenuItem.Name = "gerarXMLToolStripMenuItem";
            this.gerarXMLToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.gerarXMLToolStripMenuItem.Text = "Gerar XML RERCT";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripLabel1,
            this.lblEstacao,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.toolStripLabel2,
            this.lblIP,
            this.toolStripSeparator2,
            this.toolStripButton3,
            this.toolStripLabel3,
            this.lblImpressora,
            this.toolStripSeparator3,
            this.toolStripSeparator4,
            this.toolStripLabel7,
            this.toolStripSeparator5,
            this.toolStripButton4,
            this.toolStripSeparator6,
            this.toolStripLabel10,
            this.toolStripSeparator7,
            this.toolStripButton9,
            this.lblContraChave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 534);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1362, 25);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::efinanceira.Properties.Resources.computer16x16;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Gray;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(118, 22);
            this.toolStripLabel1.Text = "Estação de Trabalho :";
            // 
            // lblEstacao
            // 
            this.lblEstacao.ForeColor = System.Drawing.Color.Gray;
            this.lblEstacao.Name = "lblEstacao";
            this.lblEstacao.Size = new System.Drawing.Size(12, 22);
            this.lblEstacao.Text = "-";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::efinanceira.Properties.Resources.rede16x16;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "toolStripButton2";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.ForeColor = System.Drawing.Color.Gray;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(60, 22);
            this.toolStripLabel2.Text = "IP Local  : ";
            // 
            // lblIP
            // 
            this.lblIP.ForeColor = System.Drawing.Color.Gray;
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(12, 22);
            this.lblIP.Text = "-";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = global::efinanceira.Properties.Resources.imprimir16x16;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "toolStripButton3";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.ForeColor = System.Drawing.Color.Gray;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(114, 22);
            this.toolStripLabel3.Text = "Impressora Padrão : ";
            // 
            // lblImpressora
            // 
            this.lblImpressora.ForeColor = System.Drawing.Color.Gray;
            this.lblImpressora.Name = "lblImpressora";
            this.lblImpressora.Size = new System.Drawing.Size(12, 22);
            this.lblImpressora.Text = "-";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel7
            // 
            this.toolStripLabel7.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel7.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel7.Name = "toolStripLabel7";
            this.toolStripLabel7.Size = new System.Drawing.Size(193, 22);
            this.toolStripLabel7.Text = "Versão do Sistema : 3.00.031";
            this.toolStripLabel7.Click += new System.EventHandler(this.toolStripLabel7_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::efinanceira.Properties.Resources.info16x16;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton4.Text = "toolStripButton4";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel10
            // 
            this.toolStripLabel10.Font = new System.Drawing.Font("Verdana", 9F);
            this.toolStripLabel10.ForeColor = System.Drawing.Color.Gray;
            this.toolStripLabel10.Name = "toolStripLabel10";
            this.toolStripLabel10.Size = new System.Drawing.Size(162, 22);
            this.toolStripLabel10.Text = "Versão do Layout : 1.1.9";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton9.Image = global::efinanceira.Properties.Resources.fechamento16x16;
            this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton9.Text = "toolStripButton9";
            // 
            // lblContraChave
            // 
            this.lblContraChave.Font = new System.Drawing.Font("Verdana", 9F);
            this.lblContraChave.ForeColor = System.Drawing.Color.LightCoral;
            this.lblContraChave.Name = "lblContraChave";
            this.lblContraChave.Size = new System.Drawing.Size(179, 22);
            this.lblContraChave.Text = "Contra-Chave : Desativado";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel1.Controls.Add(this.btnDeclarantes);
            this.flowLayoutPanel1.Controls.Add(this.button1);
            this.flowLayoutPanel1.Controls.Add(this.button6);
            this.flowLayoutPanel1.Controls.Add(this.button8);
            this.flowLayoutPanel1.Controls.Add(this.button9);
            this.flowLayoutPanel1.Controls.Add(this.button10);
            this.flowLayoutPanel1.Controls.Add(this.button2);
            this.flowLayoutPanel1.Controls.Add(this.button15);
            this.flowLayoutPanel1.Controls.Add(this.button17);
            this.flowLayoutPanel1.Controls.Add(this.button18);
            this.flowLayoutPanel1.Controls.Add(this.button19);
            this.flowLayoutPanel1.Controls.Add(this.button3);
            this.flowLayoutPanel1.Controls.Add(this.button20);
            this.flowLayoutPanel1.Controls.Add(this.bntSair);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1362, 96);
            this.flowLayoutPanel1.TabIndex = 12;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // btnDeclarantes
            // 
            this.btnDeclarantes.FlatAppearance.BorderSize = 0;
            this.btnDeclarantes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeclarantes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeclarantes.ForeColor = System.Drawing.Color.Black;
            this.btnDeclarantes.Image = global::efinanceira.Properties.Resources.declarante48x481;
            this.btnDeclarantes.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDeclarantes.Location = new System.Drawing.Point(3, 3);
            this.btnDeclarantes.Name = "btnDeclarantes";
            this.btnDeclarantes.Size = new System.Drawing.Size(86, 71);
            this.btnDeclarantes.TabIndex = 3;
            this.btnDeclarantes.Text = "1-Declarante";
            this.btnDeclarantes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDeclarantes.UseVisualStyleBackColor = true;
            this.btnDeclarantes.Click += new System.EventHandler(this.btnDeclarantes_Click);
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Image = global::efinanceira.Properties.Resources.abertura48x48;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button1.Location = new System.Drawing.Point(95, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 71);
            this.button1.TabIndex = 4;
            this.button1.Text = "2-Abertura";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button6
            // 
            this.button6.FlatAppearance.BorderSize = 0;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6.ForeColor = System.Drawing.Color.Black;
            this.button6.Image = global::efinanceira.Properties.Resources.declarados48x48;
            this.button6.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button6.Location = new System.Drawing.Point(187, 3);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(86, 71);
            this.button6.TabIndex = 9;
            this.button6.Text = "3A-Declarados";
            this.button6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button8
            // 
            this.button8.FlatAppearance.BorderSize = 0;
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8.ForeColor = System.Drawing.Color.Black;
            this.button8.Image = global::efinanceira.Properties.Resources.conta48x48;
            this.button8.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button8.Location = new System.Drawing.Point(279, 3);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(86, 71);
            this.button8.TabIndex = 11;
            this.button8.Text = "4A-Conta";
            this.button8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button9
            // 
            this.button9.FlatAppearance.BorderSize = 0;
            this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button9.ForeColor = System.Drawing.Color.Black;
            this.button9.Image = global::efinanceira.Properties.Resources.cambio48x481;
            this.button9.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button9.Location = new System.Drawing.Point(371, 3);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(86, 71);
            this.button9.TabIndex = 12;
            this.button9.Text = "4B-Câmbio";
            this.button9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button10
            // 
            this.button10.FlatAppearance.BorderSize = 0;
            this.button10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button10.ForeColor = System.Drawing.Color.Black;
            this.button10.Image = global::efinanceira.Properties.Resources.previdencia48x482;
            this.button10.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button10.Location = new System.Drawing.Point(463, 3);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(88, 71);
            this.button10.TabIndex = 27;
            this.button10.Text = "4C-Previdência";
            this.button10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button2
            // 
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.Black;
            this.button2.Image = global::efinanceira.Properties.Resources.fechamento48x48;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button2.Location = new System.Drawing.Point(557, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(86, 71);
            this.button2.TabIndex = 5;
            this.button2.Text = "5-Fechamento";
            this.button2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button15
            // 
            this.button15.FlatAppearance.BorderSize = 0;
            this.button15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button15.ForeColor = System.Drawing.Color.Black;
            this.button15.Image = global::efinanceira.Properties.Resources.xml48x481;
            this.button15.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button15.Location = new System.Drawing.Point(649, 3);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(86, 71);
            this.button15.TabIndex = 18;
            this.button15.Text = "6-Gerar XML(s)";
            this.button15.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // button17
            // 
            this.button17.FlatAppearance.BorderSize = 0;
            this.button17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button17.ForeColor = System.Drawing.Color.Black;
            this.button17.Image = global::efinanceira.Properties.Resources.assina48x48;
            this.button17.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button17.Location = new System.Drawing.Point(741, 3);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(94, 71);
            this.button17.TabIndex = 20;
            this.button17.Text = "7-Assinar XML(s)";
            this.button17.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // button18
            // 
            this.button18.FlatAppearance.BorderSize = 0;
            this.button18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button18.ForeColor = System.Drawing.Color.Black;
            this.button18.Image = global::efinanceira.Properties.Resources.valida48x48;
            this.button18.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button18.Location = new System.Drawing.Point(841, 3);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(93, 71);
            this.button18.TabIndex = 21;
            this.button18.Text = "8-Validar XML(s)";
            this.button18.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // button19
            // 
            this.button19.FlatAppearance.BorderSize = 0;
            this.button19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button19.ForeColor = System.Drawing.Color.Black;
            this.button19.Image = global::efinanceira.Properties.Resources.envia48x48;
            this.button19.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button19.Location = new System.Drawing.Point(940, 3);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(105, 71);
            this.button19.TabIndex = 22;
            this.button19.Text = "9-Transmitir XML(s)";
            this.button19.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // button3
            // 
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.ForeColor = System.Drawing.Color.Black;
            this.button3.Image = global::efinanceira.Properties.Resources.consulta48x481;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button3.Location = new System.Drawing.Point(1051, 3);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(120, 71);
            this.button3.TabIndex = 29;
            this.button3.Text = "10A-Consultar XML(s)";
            this.button3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // button20
            // 
            this.button20.FlatAppearance.BorderSize = 0;
            this.button20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button20.ForeColor = System.Drawing.Color.Black;
            this.button20.Image = global::efinanceira.Properties.Resources.consulta48x481;
            this.button20.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button20.Location = new System.Drawing.Point(1177, 3);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(146, 71);
            this.button20.TabIndex = 23;
            this.button20.Text = "10B-Consultar Geral XML(s)";
            this.button20.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // 
            // bntSair
            // 
            this.bntSair.FlatAppearance.BorderSize = 0;
            this.bntSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bntSair.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bntSair.ForeColor = System.Drawing.Color.Black;
            this.bntSair.Image = global::efinanceira.Properties.Resources.exit48x48;
            this.bntSair.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bntSair.Location = new System.Drawing.Point(1329, 3);
            this.bntSair.Name = "bntSair";
            this.bntSair.Size = new System.Drawing.Size(70, 71);
            this.bntSair.TabIndex = 28;
            this.bntSair.Text = "Logout";
            this.bntSair.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bntSair.UseVisualStyleBackColor = true;
            this.bntSair.Click += new System.EventHandler(this.bntSair_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton5,
            this.toolStripButton7,
            this.toolStripLabel8,
            this.lblDeclarante,
            this.toolStripLabel6});
            this.toolStrip2.Location = new System.Drawing.Point(0, 120);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1362, 25);
            this.toolStrip2.TabIndex = 13;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Enabled = false;
            this.toolStripButton5.Image = global::efinanceira.Properties.Resources.declarante16x161;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton5.Text = "Ativar Declarante";
            this.toolStripButton5.Visible = false;
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Enabled = false;
            this.toolStripButton7.Image = global::efinanceira.Properties.Resources.analisar16x16;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton7.Text = "Desativar Declarante";
            this.toolStripButton7.Visible = false;
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripLabel8
            // 
            this.toolStripLabel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.toolStripLabel8.ForeColor = System.Drawing.Color.Black;
            this.toolStripLabel8.Name = "toolStripLabel8";
            this.toolStripLabel8.Size = new System.Drawing.Size(95, 22);
            this.toolStripLabel8.Text = "Declarante Ativo : ";
            // 
            // lblDeclarante
            // 
            this.lblDeclarante.ForeColor = System.Drawing.Color.LightCoral;
            this.lblDeclarante.Name = "lblDeclarante";
            this.lblDeclarante.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton6,
            this.toolStripButton8,
            this.toolStripLabel9,
            this.lblDeclarado});
            this.toolStrip3.Location = new System.Drawing.Point(0, 145);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(1362, 25);
            this.toolStrip3.TabIndex = 14;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = global::efinanceira.Properties.Resources.declarados16x16;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton6.Text = "Ativar Declarado";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton8.Image = global::efinanceira.Properties.Resources.analisar16x16;
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton8.Text = "Desativar Declarado";
            this.toolStripButton8.Click += new System.EventHandler(this.toolStripButton8_Click);
            // 
            // toolStripLabel9
            // 
            this.toolStripLabel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.toolStripLabel9.ForeColor = System.Drawing.Color.Black;
            this.toolStripLabel9.Name = "toolStripLabel9";
            this.toolStripLabel9.Size = new System.Drawing.Size(107, 22);
            this.toolStripLabel9.Text = "<-- Declarado Ativo : ";
            // 
            // lblDeclarado
            // 
            this.lblDeclarado.ForeColor = System.Drawing.Color.LightCoral;
            this.lblDeclarado.Name = "lblDeclarado";
            this.lblDeclarado.Size = new System.Drawing.Size(0, 22);
            // 
            // btnAtivarArvore
            // 
            this.btnAtivarArvore.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAtivarArvore.FlatAppearance.BorderSize = 0;
            this.btnAtivarArvore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtivarArvore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnAtivarArvore.ForeColor = System.Drawing.Color.Black;
            this.btnAtivarArvore.Image = ((System.Drawing.Image)(resources.GetObject("btnAtivarArvore.Image")));
            this.btnAtivarArvore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAtivarArvore.Location = new System.Drawing.Point(0, 170);
            this.btnAtivarArvore.Name = "btnAtivarArvore";
            this.btnAtivarArvore.Size = new System.Drawing.Size(1362, 23);
            this.btnAtivarArvore.TabIndex = 15;
            this.btnAtivarArvore.Text = "Árvore de Dados do Declarante Travado";
            this.btnAtivarArvore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAtivarArvore.UseVisualStyleBackColor = true;
            this.btnAtivarArvore.Click += new System.EventHandler(this.btnAtivarArvore_Click);
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 216);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(1362, 318);
            this.webBrowser.TabIndex = 20;
            this.webBrowser.Visible = false;
            // 
            // treeViewDeclarante
            // 
            this.treeViewDeclarante.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewDeclarante.Location = new System.Drawing.Point(0, 216);
            this.treeViewDeclarante.Name = "treeViewDeclarante";
            this.treeViewDeclarante.Size = new System.Drawing.Size(1362, 318);
            this.treeViewDeclarante.TabIndex = 19;
            this.treeViewDeclarante.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(1250, 426);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(88, 87);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 21;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // btnXML
            // 
            this.btnXML.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnXML.FlatAppearance.BorderSize = 0;
            this.btnXML.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXML.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnXML.ForeColor = System.Drawing.Color.Black;
            this.btnXML.Image = ((System.Drawing.Image)(resources.GetObject("btnXML.Image")));
            this.btnXML.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnXML.Location = new System.Drawing.Point(0, 193);
            this.btnXML.Name = "btnXML";
            this.btnXML.Size = new System.Drawing.Size(1362, 23);
            this.btnXML.TabIndex = 17;
            this.btnXML.Text = " Visualizar XML";
            this.btnXML.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnXML.UseVisualStyleBackColor = true;
            this.btnXML.Click += new System.EventHandler(this.btnXML_Click);
            // 
            // view_principal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::efinanceira.Properties.Resources.BackCYRERIX_VI;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1362, 559);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.treeViewDeclarante);
            this.Controls.Add(this.btnXML);
            this.Controls.Add(this.btnAtivarArvore);
            this.Controls.Add(this.toolStrip3);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "view_principal";
            this.Text = "CYRERIX | VALTEZO Team e-Financeira";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.view_principal_Activated);
            this.Load += new System.EventHandler(this.view_principal_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem cadastrosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem declaranteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aberturaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem patrocinadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem intermediárioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movimentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem informaçõesContaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem câmbioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fechamentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem geradorXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem geradorDeXMLsToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel lblEstacao;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel lblIP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripLabel lblImpressora;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnDeclarantes;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel8;
        private System.Windows.Forms.ToolStripLabel lblDeclarante;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripLabel toolStripLabel9;
        private System.Windows.Forms.ToolStripLabel lblDeclarado;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.Button btnAtivarArvore;
        private System.Windows.Forms.ToolStripMenuItem gerarXMLsToolStripMenuItem;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button btnXML;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.ToolStripMenuItem assinarXMLsToolStripMenuItem;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.ToolStripMenuItem validarXMLsToolStripMenuItem;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.ToolStripMenuItem transmitirXMLsToolStripMenuItem;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.ToolStripMenuItem consultaXMLsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xMLToolStripMenuItem;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.TreeView treeViewDeclarante;
        private System.Windows.Forms.ToolStripMenuItem relatóriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem declarantesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aberturaEFinanceiraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fechamentoEFinanceiraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem patrocinadosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem intermediáriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem declaradosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem proprietáriosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem contaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem câmbioToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ajudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem licensaDeUsoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quantidadeDeRegistrosLotesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem análisarErrosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem impressãoProtocolosRetornoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previdênciaPrivadaToolStripMenuItem;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.ToolStripMenuItem previdênciaPrivadaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel10;
        private System.Windows.Forms.ToolStripMenuItem validarContraChaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripLabel lblContraChave;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripMenuItem proprietáriosToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem declaradosToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem layoutRFBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualDoSistemaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerencialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usuáriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem permissõesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ajustaGeradoXMLToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem loginLogoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rastroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cadastroDeLayoutsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataLoadMySQLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem geraçãoXMLsPorDataLoadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem somatóriaDeValoresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraçõesGeraisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem paramêtrosToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.ToolStripMenuItem backupRestoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupMySqlToCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreCSVToSQLServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem atualizaDomainADToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notasDaRelease300005ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ajusteDeclaradosDuplicadosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conversãoRALREVOToolStripMenuItem;

        public string versao = "COMPLETA";
        private System.Windows.Forms.Button bntSair;
        private System.Windows.Forms.ToolStripMenuItem visualizaçãoDeclaradoLoteXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultaProtocolosPorDeclaradoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rERCTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cadastroDeBancoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cadastroDeTitularesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cadastroDeBeneficiáriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contasExterioresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerarXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conversorQUARIZAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exclusãoDeLançamentosToolStripMenuItem;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ToolStripMenuItem conversorQualarioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem geraLoteToolStripMenuItem;
    }
}
