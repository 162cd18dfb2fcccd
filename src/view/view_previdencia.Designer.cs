using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace efinanceira.view
{
    partial class view_previdencia
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDeclarado = new System.Windows.Forms.TextBox();
            this.btnPesquisaDeclarado = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAnoMes = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNumProposta = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNumProcesso = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboOpcTributacao = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboTipoProduto = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboTipoPlano = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSdIniPrin = new NumericBox.NumericBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtSdIniRen = new NumericBox.NumericBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtSdFimPrin = new NumericBox.NumericBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtSdFimRen = new NumericBox.NumericBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cboPlanoFechado = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCnpjPlano = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtTpPlanoFechado = new System.Windows.Forms.TextBox();
            this.tabFilhos = new System.Windows.Forms.TabControl();
            this.tpAplicacao = new System.Windows.Forms.TabPage();
            this.gridAplicacao = new System.Windows.Forms.DataGridView();
            this.colValContri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValCarreg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValPartPF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValPartPJ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCnpjPart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpResgate = new System.Windows.Forms.TabPage();
            this.gridResgate = new System.Windows.Forms.DataGridView();
            this.colAliqIrrf = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAnosCaren = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValPrincipal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValRendim = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValIrrf = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpBeneficio = new System.Windows.Forms.TabPage();
            this.gridBeneficio = new System.Windows.Forms.DataGridView();
            this.colCpf = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCodRec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrazo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValMensal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValBruto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValLiquido = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValIrrfB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAliqIrrfB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMesParc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpPortabilidade = new System.Windows.Forms.TabPage();
            this.gridPortabilidade = new System.Windows.Forms.DataGridView();
            this.colIndicativo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCnpjPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCnpb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValorPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtID = new System.Windows.Forms.MaskedTextBox();
            this.txtIDDecla = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInformacao
            // 
            this.txtInformacao.TextChanged += new System.EventHandler(this.txtInformacao_TextChanged);
            // 
            // cboFiltro
            // 
            this.cboFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltro.Items.AddRange(new object[] {
            "DECLARADO",
            "ANO/MÊS"});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtIDDecla);
            this.tabPage1.Controls.Add(this.txtID);
            this.tabPage1.Controls.Add(this.tabFilhos);
            this.tabPage1.Controls.Add(this.txtTpPlanoFechado);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.txtCnpjPlano);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.cboPlanoFechado);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.txtSdFimRen);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.txtSdFimPrin);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtSdIniRen);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.txtSdIniPrin);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.cboTipoPlano);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.cboTipoProduto);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.cboOpcTributacao);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtNumProcesso);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtNumProposta);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtAnoMes);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.btnPesquisaDeclarado);
            this.tabPage1.Controls.Add(this.txtDeclarado);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtCodigo);
            this.tabPage1.Controls.Add(this.label4);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 4);
            this.label4.Name = "label4";
            this.label4.Text = "Cód. Controle";
            this.label4.ForeColor = System.Drawing.Color.Red;
            // 
            // txtCodigo
            // 
            this.txtCodigo.Location = new System.Drawing.Point(6, 20);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(72, 20);
            this.txtCodigo.TabIndex = 0;
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Mask = "000000000";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(86, 4);
            this.label1.Name = "label1";
            this.label1.Text = "Declarado";
            // 
            // txtDeclarado
            // 
            this.txtDeclarado.Location = new System.Drawing.Point(84, 20);
            this.txtDeclarado.Name = "txtDeclarado";
            this.txtDeclarado.Size = new System.Drawing.Size(330, 20);
            this.txtDeclarado.TabIndex = 1;
            this.txtDeclarado.Enabled = false;
            // 
            // btnPesquisaDeclarado
            // 
            this.btnPesquisaDeclarado.Location = new System.Drawing.Point(420, 18);
            this.btnPesquisaDeclarado.Name = "btnPesquisaDeclarado";
            this.btnPesquisaDeclarado.Size = new System.Drawing.Size(31, 23);
            this.btnPesquisaDeclarado.TabIndex = 2;
            this.btnPesquisaDeclarado.Enabled = false;
            this.btnPesquisaDeclarado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesquisaDeclarado.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesquisaDeclarado.UseVisualStyleBackColor = true;
            this.btnPesquisaDeclarado.Click += new System.EventHandler(this.btnPesquisaDeclarado_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(457, 4);
            this.label2.Name = "label2";
            this.label2.Text = "Ano/Mês";
            // 
            // txtAnoMes
            // 
            this.txtAnoMes.Location = new System.Drawing.Point(460, 20);
            this.txtAnoMes.Name = "txtAnoMes";
            this.txtAnoMes.Size = new System.Drawing.Size(60, 20);
            this.txtAnoMes.TabIndex = 3;
            this.txtAnoMes.Enabled = false;
            this.txtAnoMes.Mask = "9999/99";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 47);
            this.label3.Name = "label3";
            this.label3.Text = "Nº Proposta";
            // 
            // txtNumProposta
            // 
            this.txtNumProposta.Location = new System.Drawing.Point(6, 63);
            this.txtNumProposta.Name = "txtNumProposta";
            this.txtNumProposta.Size = new System.Drawing.Size(250, 20);
            this.txtNumProposta.TabIndex = 4;
            this.txtNumProposta.Enabled = false;
            this.txtNumProposta.MaxLength = 200;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(259, 47);
            this.label5.Name = "label5";
            this.label5.Text = "Nº Processo";
            // 
            // txtNumProcesso
            // 
            this.txtNumProcesso.Location = new System.Drawing.Point(262, 63);
            this.txtNumProcesso.Name = "txtNumProcesso";
            this.txtNumProcesso.Size = new System.Drawing.Size(250, 20);
            this.txtNumProcesso.TabIndex = 5;
            this.txtNumProcesso.Enabled = false;
            this.txtNumProcesso.MaxLength = 200;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(515, 47);
            this.label6.Name = "label6";
            this.label6.Text = "Opção de Tributação";
            // 
            // cboOpcTributacao
            // 
            this.cboOpcTributacao.Location = new System.Drawing.Point(518, 63);
            this.cboOpcTributacao.Name = "cboOpcTributacao";
            this.cboOpcTributacao.Size = new System.Drawing.Size(200, 20);
            this.cboOpcTributacao.TabIndex = 6;
            this.cboOpcTributacao.Enabled = false;
            this.cboOpcTributacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOpcTributacao.Items.AddRange(new object[] {
            "1 – Regime Progressivo",
            "2 – Regime Regressivo"});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 90);
            this.label7.Name = "label7";
            this.label7.Text = "Tipo de Produto";
            // 
            // cboTipoProduto
            // 
            this.cboTipoProduto.Location = new System.Drawing.Point(6, 106);
            this.cboTipoProduto.Name = "cboTipoProduto";
            this.cboTipoProduto.Size = new System.Drawing.Size(330, 20);
            this.cboTipoProduto.TabIndex = 7;
            this.cboTipoProduto.Enabled = false;
            this.cboTipoProduto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoProduto.Items.AddRange(new object[] {
            "01 - Previdência Tradicional",
            "02 - Previdência Tradicional FGB",
            "03 – PGBL",
            "04 – PAGP",
            "05 – PRGP",
            "06 - VI Tradicional",
            "07 – VGBL",
            "08 – VAGP",
            "09 – VRGP",
            "90- Contribuições Extraordinárias para o equacionamento de déficit",
            "99 – não tem a informação"});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(339, 90);
            this.label8.Name = "label8";
            this.label8.Text = "Tipo de Plano";
            // 
            // cboTipoPlano
            // 
            this.cboTipoPlano.Location = new System.Drawing.Point(342, 106);
            this.cboTipoPlano.Name = "cboTipoPlano";
            this.cboTipoPlano.Size = new System.Drawing.Size(420, 20);
            this.cboTipoPlano.TabIndex = 8;
            this.cboTipoPlano.Enabled = false;
            this.cboTipoPlano.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoPlano.Items.AddRange(new object[] {
            "01 - Pagamento único por sobrevivência",
            "02 - Pecúlio cobertura temporária",
            "03 - Pecúlio cobertura vitalícia",
            "04 - Renda certa",
            "05 - Renda de pensão por falecimento - cobertura temporária",
            "06 - Renda de pensão por falecimento - cobertura vitalícia",
            "07 - Renda imediata",
            "08 - Renda por invalidez",
            "09 - Renda por sobrevivência - benefício definido",
            "10 - Renda por sobrevivência - contribuição definida",
            "11 - Renda temporária",
            "12 - Dotal",
            "90 - Contribuições Extraordinárias para o equacionamento de déficit",
            "99 - Não tem a informação"});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 133);
            this.label9.Name = "label9";
            this.label9.Text = "Saldo Inicial Principal";
            // 
            // txtSdIniPrin
            // 
            this.txtSdIniPrin.Location = new System.Drawing.Point(6, 149);
            this.txtSdIniPrin.Name = "txtSdIniPrin";
            this.txtSdIniPrin.Size = new System.Drawing.Size(125, 20);
            this.txtSdIniPrin.TabIndex = 9;
            this.txtSdIniPrin.Enabled = false;
            this.txtSdIniPrin.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtSdIniPrin.Text = "0,00";
            this.txtSdIniPrin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(134, 133);
            this.label10.Name = "label10";
            this.label10.Text = "Saldo Inicial Rendim.";
            // 
            // txtSdIniRen
            // 
            this.txtSdIniRen.Location = new System.Drawing.Point(137, 149);
            this.txtSdIniRen.Name = "txtSdIniRen";
            this.txtSdIniRen.Size = new System.Drawing.Size(125, 20);
            this.txtSdIniRen.TabIndex = 10;
            this.txtSdIniRen.Enabled = false;
            this.txtSdIniRen.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtSdIniRen.Text = "0,00";
            this.txtSdIniRen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(265, 133);
            this.label11.Name = "label11";
            this.label11.Text = "Saldo Final Principal";
            // 
            // txtSdFimPrin
            // 
            this.txtSdFimPrin.Location = new System.Drawing.Point(268, 149);
            this.txtSdFimPrin.Name = "txtSdFimPrin";
            this.txtSdFimPrin.Size = new System.Drawing.Size(125, 20);
            this.txtSdFimPrin.TabIndex = 11;
            this.txtSdFimPrin.Enabled = false;
            this.txtSdFimPrin.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtSdFimPrin.Text = "0,00";
            this.txtSdFimPrin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(396, 133);
            this.label12.Name = "label12";
            this.label12.Text = "Saldo Final Rendim.";
            // 
            // txtSdFimRen
            // 
            this.txtSdFimRen.Location = new System.Drawing.Point(399, 149);
            this.txtSdFimRen.Name = "txtSdFimRen";
            this.txtSdFimRen.Size = new System.Drawing.Size(125, 20);
            this.txtSdFimRen.TabIndex = 12;
            this.txtSdFimRen.Enabled = false;
            this.txtSdFimRen.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtSdFimRen.Text = "0,00";
            this.txtSdFimRen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 176);
            this.label13.Name = "label13";
            this.label13.Text = "Plano Fechado";
            // 
            // cboPlanoFechado
            // 
            this.cboPlanoFechado.Location = new System.Drawing.Point(6, 192);
            this.cboPlanoFechado.Name = "cboPlanoFechado";
            this.cboPlanoFechado.Size = new System.Drawing.Size(100, 20);
            this.cboPlanoFechado.TabIndex = 13;
            this.cboPlanoFechado.Enabled = false;
            this.cboPlanoFechado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlanoFechado.Items.AddRange(new object[] {
            "0 - Não",
            "1 - Sim"});
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(109, 176);
            this.label14.Name = "label14";
            this.label14.Text = "CNPJ do Plano";
            // 
            // txtCnpjPlano
            // 
            this.txtCnpjPlano.Location = new System.Drawing.Point(112, 192);
            this.txtCnpjPlano.Name = "txtCnpjPlano";
            this.txtCnpjPlano.Size = new System.Drawing.Size(130, 20);
            this.txtCnpjPlano.TabIndex = 14;
            this.txtCnpjPlano.Enabled = false;
            this.txtCnpjPlano.MaxLength = 18;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(245, 176);
            this.label15.Name = "label15";
            this.label15.Text = "Tipo Plano Fechado";
            // 
            // txtTpPlanoFechado
            // 
            this.txtTpPlanoFechado.Location = new System.Drawing.Point(248, 192);
            this.txtTpPlanoFechado.Name = "txtTpPlanoFechado";
            this.txtTpPlanoFechado.Size = new System.Drawing.Size(200, 20);
            this.txtTpPlanoFechado.TabIndex = 15;
            this.txtTpPlanoFechado.Enabled = false;
            this.txtTpPlanoFechado.MaxLength = 40;
            // 
            // tabFilhos
            // 
            this.tabFilhos.Location = new System.Drawing.Point(6, 219);
            this.tabFilhos.Name = "tabFilhos";
            this.tabFilhos.SelectedIndex = 0;
            this.tabFilhos.Size = new System.Drawing.Size(790, 170);
            this.tabFilhos.TabIndex = 16;
            this.tabFilhos.Controls.Add(this.tpAplicacao);
            // 
            // tpAplicacao
            // 
            this.tpAplicacao.Controls.Add(this.gridAplicacao);
            this.tpAplicacao.Name = "tpAplicacao";
            this.tpAplicacao.Text = "Aplicações";
            this.tpAplicacao.UseVisualStyleBackColor = true;
            // 
            // gridAplicacao
            // 
            this.gridAplicacao.AllowUserToAddRows = false;
            this.gridAplicacao.AllowUserToDeleteRows = false;
            this.gridAplicacao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAplicacao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAplicacao.Name = "gridAplicacao";
            this.gridAplicacao.ReadOnly = true;
            this.gridAplicacao.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.colValContri, this.colValCarreg, this.colValPartPF, this.colValPartPJ, this.colCnpjPart});
            this.colValContri.HeaderText = "VALOR CONTRIBUIÇÃO";
            this.colValContri.Name = "colValContri";
            this.colValContri.Width = 130;
            this.colValCarreg.HeaderText = "VALOR CARREGAMENTO";
            this.colValCarreg.Name = "colValCarreg";
            this.colValCarreg.Width = 130;
            this.colValPartPF.HeaderText = "PART. PF";
            this.colValPartPF.Name = "colValPartPF";
            this.colValPartPF.Width = 100;
            this.colValPartPJ.HeaderText = "PART. PJ";
            this.colValPartPJ.Name = "colValPartPJ";
            this.colValPartPJ.Width = 100;
            this.colCnpjPart.HeaderText = "CNPJ PARTICIPANTE";
            this.colCnpjPart.Name = "colCnpjPart";
            this.colCnpjPart.Width = 150;
            this.tabFilhos.Controls.Add(this.tpResgate);
            // 
            // tpResgate
            // 
            this.tpResgate.Controls.Add(this.gridResgate);
            this.tpResgate.Name = "tpResgate";
            this.tpResgate.Text = "Resgates";
            this.tpResgate.UseVisualStyleBackColor = true;
            // 
            // gridResgate
            // 
            this.gridResgate.AllowUserToAddRows = false;
            this.gridResgate.AllowUserToDeleteRows = false;
            this.gridResgate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResgate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResgate.Name = "gridResgate";
            this.gridResgate.ReadOnly = true;
            this.gridResgate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.colAliqIrrf, this.colAnosCaren, this.colValPrincipal, this.colValRendim, this.colValIrrf});
            this.colAliqIrrf.HeaderText = "ALÍQUOTA IRRF";
            this.colAliqIrrf.Name = "colAliqIrrf";
            this.colAliqIrrf.Width = 100;
            this.colAnosCaren.HeaderText = "ANOS CARÊNCIA";
            this.colAnosCaren.Name = "colAnosCaren";
            this.colAnosCaren.Width = 100;
            this.colValPrincipal.HeaderText = "RESGATE PRINCIPAL";
            this.colValPrincipal.Name = "colValPrincipal";
            this.colValPrincipal.Width = 130;
            this.colValRendim.HeaderText = "RESGATE RENDIMENTOS";
            this.colValRendim.Name = "colValRendim";
            this.colValRendim.Width = 130;
            this.colValIrrf.HeaderText = "VALOR IRRF";
            this.colValIrrf.Name = "colValIrrf";
            this.colValIrrf.Width = 100;
            this.tabFilhos.Controls.Add(this.tpBeneficio);
            // 
            // tpBeneficio
            // 
            this.tpBeneficio.Controls.Add(this.gridBeneficio);
            this.tpBeneficio.Name = "tpBeneficio";
            this.tpBeneficio.Text = "Benefícios";
            this.tpBeneficio.UseVisualStyleBackColor = true;
            // 
            // gridBeneficio
            // 
            this.gridBeneficio.AllowUserToAddRows = false;
            this.gridBeneficio.AllowUserToDeleteRows = false;
            this.gridBeneficio.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridBeneficio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBeneficio.Name = "gridBeneficio";
            this.gridBeneficio.ReadOnly = true;
            this.gridBeneficio.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.colCpf, this.colCodRec, this.colPrazo, this.colValMensal, this.colValBruto, this.colValLiquido, this.colValIrrfB, this.colAliqIrrfB, this.colMesParc});
            this.colCpf.HeaderText = "CPF";
            this.colCpf.Name = "colCpf";
            this.colCpf.Width = 100;
            this.colCodRec.HeaderText = "CÓD. RECEITA";
            this.colCodRec.Name = "colCodRec";
            this.colCodRec.Width = 80;
            this.colPrazo.HeaderText = "PRAZO VIGÊNCIA";
            this.colPrazo.Name = "colPrazo";
            this.colPrazo.Width = 80;
            this.colValMensal.HeaderText = "VALOR MENSAL INICIAL";
            this.colValMensal.Name = "colValMensal";
            this.colValMensal.Width = 90;
            this.colValBruto.HeaderText = "VALOR BRUTO";
            this.colValBruto.Name = "colValBruto";
            this.colValBruto.Width = 80;
            this.colValLiquido.HeaderText = "VALOR LÍQUIDO";
            this.colValLiquido.Name = "colValLiquido";
            this.colValLiquido.Width = 80;
            this.colValIrrfB.HeaderText = "VALOR IRRF";
            this.colValIrrfB.Name = "colValIrrfB";
            this.colValIrrfB.Width = 80;
            this.colAliqIrrfB.HeaderText = "ALÍQUOTA IRRF";
            this.colAliqIrrfB.Name = "colAliqIrrfB";
            this.colAliqIrrfB.Width = 70;
            this.colMesParc.HeaderText = "COMPETÊNCIA PGTO";
            this.colMesParc.Name = "colMesParc";
            this.colMesParc.Width = 80;
            this.tabFilhos.Controls.Add(this.tpPortabilidade);
            // 
            // tpPortabilidade
            // 
            this.tpPortabilidade.Controls.Add(this.gridPortabilidade);
            this.tpPortabilidade.Name = "tpPortabilidade";
            this.tpPortabilidade.Text = "Portabilidades";
            this.tpPortabilidade.UseVisualStyleBackColor = true;
            // 
            // gridPortabilidade
            // 
            this.gridPortabilidade.AllowUserToAddRows = false;
            this.gridPortabilidade.AllowUserToDeleteRows = false;
            this.gridPortabilidade.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPortabilidade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPortabilidade.Name = "gridPortabilidade";
            this.gridPortabilidade.ReadOnly = true;
            this.gridPortabilidade.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.colIndicativo, this.colCnpjPort, this.colCnpb, this.colValorPort});
            this.colIndicativo.HeaderText = "INDICATIVO (1-ENTRADA / 2-SAÍDA)";
            this.colIndicativo.Name = "colIndicativo";
            this.colIndicativo.Width = 200;
            this.colCnpjPort.HeaderText = "CNPJ";
            this.colCnpjPort.Name = "colCnpjPort";
            this.colCnpjPort.Width = 150;
            this.colCnpb.HeaderText = "CNPB OU Nº PROCESSO";
            this.colCnpb.Name = "colCnpb";
            this.colCnpb.Width = 150;
            this.colValorPort.HeaderText = "VALOR";
            this.colValorPort.Name = "colValorPort";
            this.colValorPort.Width = 100;
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(700, 300);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(43, 20);
            this.txtID.TabIndex = 17;
            this.txtID.Enabled = false;
            this.txtID.Visible = false;
            // 
            // txtIDDecla
            // 
            this.txtIDDecla.Location = new System.Drawing.Point(750, 300);
            this.txtIDDecla.Name = "txtIDDecla";
            this.txtIDDecla.Size = new System.Drawing.Size(43, 20);
            this.txtIDDecla.TabIndex = 18;
            this.txtIDDecla.Enabled = false;
            this.txtIDDecla.Visible = false;
            // 
            // view_previdencia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 620);
            this.Name = "view_previdencia";
            this.Text = "Previdência Privada";
            this.Load += new System.EventHandler(this.view_previdencia_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabela)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Label label4;
        private MaskedTextBox txtCodigo;
        private Label label1;
        private TextBox txtDeclarado;
        private Button btnPesquisaDeclarado;
        private Label label2;
        private MaskedTextBox txtAnoMes;
        private Label label3;
        private TextBox txtNumProposta;
        private Label label5;
        private TextBox txtNumProcesso;
        private Label label6;
        private ComboBox cboOpcTributacao;
        private Label label7;
        private ComboBox cboTipoProduto;
        private Label label8;
        private ComboBox cboTipoPlano;
        private Label label9;
        private NumericBox.NumericBox txtSdIniPrin;
        private Label label10;
        private NumericBox.NumericBox txtSdIniRen;
        private Label label11;
        private NumericBox.NumericBox txtSdFimPrin;
        private Label label12;
        private NumericBox.NumericBox txtSdFimRen;
        private Label label13;
        private ComboBox cboPlanoFechado;
        private Label label14;
        private TextBox txtCnpjPlano;
        private Label label15;
        private TextBox txtTpPlanoFechado;
        private TabControl tabFilhos;
        private TabPage tpAplicacao;
        private DataGridView gridAplicacao;
        private DataGridViewTextBoxColumn colValContri;
        private DataGridViewTextBoxColumn colValCarreg;
        private DataGridViewTextBoxColumn colValPartPF;
        private DataGridViewTextBoxColumn colValPartPJ;
        private DataGridViewTextBoxColumn colCnpjPart;
        private TabPage tpResgate;
        private DataGridView gridResgate;
        private DataGridViewTextBoxColumn colAliqIrrf;
        private DataGridViewTextBoxColumn colAnosCaren;
        private DataGridViewTextBoxColumn colValPrincipal;
        private DataGridViewTextBoxColumn colValRendim;
        private DataGridViewTextBoxColumn colValIrrf;
        private TabPage tpBeneficio;
        private DataGridView gridBeneficio;
        private DataGridViewTextBoxColumn colCpf;
        private DataGridViewTextBoxColumn colCodRec;
        private DataGridViewTextBoxColumn colPrazo;
        private DataGridViewTextBoxColumn colValMensal;
        private DataGridViewTextBoxColumn colValBruto;
        private DataGridViewTextBoxColumn colValLiquido;
        private DataGridViewTextBoxColumn colValIrrfB;
        private DataGridViewTextBoxColumn colAliqIrrfB;
        private DataGridViewTextBoxColumn colMesParc;
        private TabPage tpPortabilidade;
        private DataGridView gridPortabilidade;
        private DataGridViewTextBoxColumn colIndicativo;
        private DataGridViewTextBoxColumn colCnpjPort;
        private DataGridViewTextBoxColumn colCnpb;
        private DataGridViewTextBoxColumn colValorPort;
        private MaskedTextBox txtID;
        private TextBox txtIDDecla;
    }
}
