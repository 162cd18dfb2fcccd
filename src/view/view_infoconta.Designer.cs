using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace efinanceira.view
{
    partial class view_infoconta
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
            this.txtReportavel = new System.Windows.Forms.TextBox();
            this.btnPesquisaPais = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.cboTipoConta = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboSubTipoConta = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboTipoNumConta = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtNumeroConta = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cboTipoRelacao = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cboIntermediario = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtNumTitular = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtDtEncerramento = new System.Windows.Forms.MaskedTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cboFundo = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTotalCredito = new NumericBox.NumericBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtTotalDebito = new NumericBox.NumericBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtTotalCreditoM = new NumericBox.NumericBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtTotalDebitoM = new NumericBox.NumericBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtValorUltDia = new NumericBox.NumericBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cboMoeda = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtDataAbertura = new System.Windows.Forms.MaskedTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cboFormaAbertura = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtCelular = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtMacadress = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtInatividade = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtNaoDocumentada = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtNumProcJud = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtVara = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtSecao = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtSubSecao = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtDtConcessao = new System.Windows.Forms.MaskedTextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtDtCassacao = new System.Windows.Forms.MaskedTextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.gridPagAcum = new System.Windows.Forms.DataGridView();
            this.colTipoPgto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label33 = new System.Windows.Forms.Label();
            this.txtTotalPagAcum = new NumericBox.NumericBox();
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
            this.tabPage1.Controls.Add(this.txtTotalPagAcum);
            this.tabPage1.Controls.Add(this.label33);
            this.tabPage1.Controls.Add(this.gridPagAcum);
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.txtDtCassacao);
            this.tabPage1.Controls.Add(this.label31);
            this.tabPage1.Controls.Add(this.txtDtConcessao);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.txtSubSecao);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.txtSecao);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.txtVara);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.txtNumProcJud);
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Controls.Add(this.txtNaoDocumentada);
            this.tabPage1.Controls.Add(this.label25);
            this.tabPage1.Controls.Add(this.txtInatividade);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.txtMacadress);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.txtCelular);
            this.tabPage1.Controls.Add(this.label22);
            this.tabPage1.Controls.Add(this.cboFormaAbertura);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.txtDataAbertura);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.cboMoeda);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.txtValorUltDia);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.txtTotalDebitoM);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.txtTotalCreditoM);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.txtTotalDebito);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.txtTotalCredito);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.cboFundo);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.txtDtEncerramento);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.txtNumTitular);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.cboIntermediario);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.cboTipoRelacao);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.txtNumeroConta);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.cboTipoNumConta);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.cboSubTipoConta);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.cboTipoConta);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.btnPesquisaPais);
            this.tabPage1.Controls.Add(this.txtReportavel);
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
            this.label3.Location = new System.Drawing.Point(527, 4);
            this.label3.Name = "label3";
            this.label3.Text = "País Reportável";
            // 
            // txtReportavel
            // 
            this.txtReportavel.Location = new System.Drawing.Point(530, 20);
            this.txtReportavel.Name = "txtReportavel";
            this.txtReportavel.Size = new System.Drawing.Size(40, 20);
            this.txtReportavel.TabIndex = 4;
            this.txtReportavel.Enabled = false;
            // 
            // btnPesquisaPais
            // 
            this.btnPesquisaPais.Location = new System.Drawing.Point(576, 18);
            this.btnPesquisaPais.Name = "btnPesquisaPais";
            this.btnPesquisaPais.Size = new System.Drawing.Size(31, 23);
            this.btnPesquisaPais.TabIndex = 5;
            this.btnPesquisaPais.Enabled = false;
            this.btnPesquisaPais.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesquisaPais.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnPesquisaPais.UseVisualStyleBackColor = true;
            this.btnPesquisaPais.Click += new System.EventHandler(this.btnPesquisaPais_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 47);
            this.label5.Name = "label5";
            this.label5.Text = "Tipo Conta";
            // 
            // cboTipoConta
            // 
            this.cboTipoConta.Location = new System.Drawing.Point(6, 63);
            this.cboTipoConta.Name = "cboTipoConta";
            this.cboTipoConta.Size = new System.Drawing.Size(200, 20);
            this.cboTipoConta.TabIndex = 6;
            this.cboTipoConta.Enabled = false;
            this.cboTipoConta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoConta.Items.AddRange(new object[] {
            "1 - Conta de Depósito",
            "2 - Conta de Custódia",
            "3 - Conta de Investimento",
            "4 - Conta de Seguro ou Previdência",
            "5 - Consórcio"});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(209, 47);
            this.label6.Name = "label6";
            this.label6.Text = "SubTipo Conta";
            // 
            // cboSubTipoConta
            // 
            this.cboSubTipoConta.Location = new System.Drawing.Point(212, 63);
            this.cboSubTipoConta.Name = "cboSubTipoConta";
            this.cboSubTipoConta.Size = new System.Drawing.Size(260, 20);
            this.cboSubTipoConta.TabIndex = 7;
            this.cboSubTipoConta.Enabled = false;
            this.cboSubTipoConta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSubTipoConta.Items.AddRange(new object[] {
            "101 - Conta Corrente",
            "102 - Conta Poupança",
            "103 - Conta de Caução",
            "104 - Conta de Consignação em Pagamento",
            "105",
            "106",
            "107",
            "108",
            "109",
            "110",
            "198 - FGTS",
            "199 - Demais Contas de Depósito",
            "201 - Custódia em Ações",
            "202 - Debêntures",
            "203 - Derivativos",
            "299 - Demais Contas de Custódia",
            "301 - Fundos de Investimento",
            "302 - Clube de Investimento",
            "303 - Fundo de Investimento por Conta e Ordem ou Intermediário",
            "310",
            "399 - Demais Contas de Investimento",
            "401 - Seguros",
            "402 - Previdência",
            "499 - Demais Produtos de Seguro, Previdência ou Assemelhados",
            "599 - Consórcio de Bens ou Serviços"});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(475, 47);
            this.label7.Name = "label7";
            this.label7.Text = "Tipo Nº Conta";
            // 
            // cboTipoNumConta
            // 
            this.cboTipoNumConta.Location = new System.Drawing.Point(478, 63);
            this.cboTipoNumConta.Name = "cboTipoNumConta";
            this.cboTipoNumConta.Size = new System.Drawing.Size(90, 20);
            this.cboTipoNumConta.TabIndex = 8;
            this.cboTipoNumConta.Enabled = false;
            this.cboTipoNumConta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoNumConta.Items.AddRange(new object[] {
            "OECD601",
            "OECD602",
            "OECD603",
            "OECD604",
            "OECD605",
            "OECD606"});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(571, 47);
            this.label8.Name = "label8";
            this.label8.Text = "Nº Conta (Agência|Operação|Conta)";
            // 
            // txtNumeroConta
            // 
            this.txtNumeroConta.Location = new System.Drawing.Point(574, 63);
            this.txtNumeroConta.Name = "txtNumeroConta";
            this.txtNumeroConta.Size = new System.Drawing.Size(220, 20);
            this.txtNumeroConta.TabIndex = 9;
            this.txtNumeroConta.Enabled = false;
            this.txtNumeroConta.MaxLength = 50;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 90);
            this.label9.Name = "label9";
            this.label9.Text = "Tipo Relação Declarado";
            // 
            // cboTipoRelacao
            // 
            this.cboTipoRelacao.Location = new System.Drawing.Point(6, 106);
            this.cboTipoRelacao.Name = "cboTipoRelacao";
            this.cboTipoRelacao.Size = new System.Drawing.Size(200, 20);
            this.cboTipoRelacao.TabIndex = 10;
            this.cboTipoRelacao.Enabled = false;
            this.cboTipoRelacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoRelacao.Items.AddRange(new object[] {
            "1 - Titular",
            "2 - Procurador",
            "3 - Representante legal",
            "4 - Intermediado",
            "5 - Beneficiário Final",
            "6 - Doador - Empréstimo de TVM BTC",
            "7 - Tomador - Empréstimo de TVM BTC"});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(209, 90);
            this.label10.Name = "label10";
            this.label10.Text = "Intermediário";
            // 
            // cboIntermediario
            // 
            this.cboIntermediario.Location = new System.Drawing.Point(212, 106);
            this.cboIntermediario.Name = "cboIntermediario";
            this.cboIntermediario.Size = new System.Drawing.Size(220, 20);
            this.cboIntermediario.TabIndex = 11;
            this.cboIntermediario.Enabled = false;
            this.cboIntermediario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(435, 90);
            this.label11.Name = "label11";
            this.label11.Text = "Nº Titulares";
            // 
            // txtNumTitular
            // 
            this.txtNumTitular.Location = new System.Drawing.Point(438, 106);
            this.txtNumTitular.Name = "txtNumTitular";
            this.txtNumTitular.Size = new System.Drawing.Size(60, 20);
            this.txtNumTitular.TabIndex = 12;
            this.txtNumTitular.Enabled = false;
            this.txtNumTitular.MaxLength = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(507, 90);
            this.label12.Name = "label12";
            this.label12.Text = "Dt. Encerramento";
            // 
            // txtDtEncerramento
            // 
            this.txtDtEncerramento.Location = new System.Drawing.Point(510, 106);
            this.txtDtEncerramento.Name = "txtDtEncerramento";
            this.txtDtEncerramento.Size = new System.Drawing.Size(95, 20);
            this.txtDtEncerramento.TabIndex = 13;
            this.txtDtEncerramento.Enabled = false;
            this.txtDtEncerramento.Mask = "00/00/0000";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(617, 90);
            this.label13.Name = "label13";
            this.label13.Text = "Fundo (Patrocinado)";
            // 
            // cboFundo
            // 
            this.cboFundo.Location = new System.Drawing.Point(620, 106);
            this.cboFundo.Name = "cboFundo";
            this.cboFundo.Size = new System.Drawing.Size(175, 20);
            this.cboFundo.TabIndex = 14;
            this.cboFundo.Enabled = false;
            this.cboFundo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 133);
            this.label14.Name = "label14";
            this.label14.Text = "Total Créditos";
            // 
            // txtTotalCredito
            // 
            this.txtTotalCredito.Location = new System.Drawing.Point(6, 149);
            this.txtTotalCredito.Name = "txtTotalCredito";
            this.txtTotalCredito.Size = new System.Drawing.Size(125, 20);
            this.txtTotalCredito.TabIndex = 15;
            this.txtTotalCredito.Enabled = false;
            this.txtTotalCredito.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotalCredito.Text = "0,00";
            this.txtTotalCredito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(134, 133);
            this.label15.Name = "label15";
            this.label15.Text = "Total Débitos";
            // 
            // txtTotalDebito
            // 
            this.txtTotalDebito.Location = new System.Drawing.Point(137, 149);
            this.txtTotalDebito.Name = "txtTotalDebito";
            this.txtTotalDebito.Size = new System.Drawing.Size(125, 20);
            this.txtTotalDebito.TabIndex = 16;
            this.txtTotalDebito.Enabled = false;
            this.txtTotalDebito.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotalDebito.Text = "0,00";
            this.txtTotalDebito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(265, 133);
            this.label16.Name = "label16";
            this.label16.Text = "Créd. Mesma Titularidade";
            // 
            // txtTotalCreditoM
            // 
            this.txtTotalCreditoM.Location = new System.Drawing.Point(268, 149);
            this.txtTotalCreditoM.Name = "txtTotalCreditoM";
            this.txtTotalCreditoM.Size = new System.Drawing.Size(125, 20);
            this.txtTotalCreditoM.TabIndex = 17;
            this.txtTotalCreditoM.Enabled = false;
            this.txtTotalCreditoM.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotalCreditoM.Text = "0,00";
            this.txtTotalCreditoM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(396, 133);
            this.label17.Name = "label17";
            this.label17.Text = "Déb. Mesma Titularidade";
            // 
            // txtTotalDebitoM
            // 
            this.txtTotalDebitoM.Location = new System.Drawing.Point(399, 149);
            this.txtTotalDebitoM.Name = "txtTotalDebitoM";
            this.txtTotalDebitoM.Size = new System.Drawing.Size(125, 20);
            this.txtTotalDebitoM.TabIndex = 18;
            this.txtTotalDebitoM.Enabled = false;
            this.txtTotalDebitoM.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotalDebitoM.Text = "0,00";
            this.txtTotalDebitoM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(527, 133);
            this.label18.Name = "label18";
            this.label18.Text = "Valor Último Dia";
            // 
            // txtValorUltDia
            // 
            this.txtValorUltDia.Location = new System.Drawing.Point(530, 149);
            this.txtValorUltDia.Name = "txtValorUltDia";
            this.txtValorUltDia.Size = new System.Drawing.Size(125, 20);
            this.txtValorUltDia.TabIndex = 19;
            this.txtValorUltDia.Enabled = false;
            this.txtValorUltDia.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtValorUltDia.Text = "0,00";
            this.txtValorUltDia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(658, 133);
            this.label19.Name = "label19";
            this.label19.Text = "Moeda";
            // 
            // cboMoeda
            // 
            this.cboMoeda.Location = new System.Drawing.Point(661, 149);
            this.cboMoeda.Name = "cboMoeda";
            this.cboMoeda.Size = new System.Drawing.Size(134, 20);
            this.cboMoeda.TabIndex = 20;
            this.cboMoeda.Enabled = false;
            this.cboMoeda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(3, 176);
            this.label20.Name = "label20";
            this.label20.Text = "Dt. Abertura";
            // 
            // txtDataAbertura
            // 
            this.txtDataAbertura.Location = new System.Drawing.Point(6, 192);
            this.txtDataAbertura.Name = "txtDataAbertura";
            this.txtDataAbertura.Size = new System.Drawing.Size(80, 20);
            this.txtDataAbertura.TabIndex = 21;
            this.txtDataAbertura.Enabled = false;
            this.txtDataAbertura.Mask = "00/00/0000";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(89, 176);
            this.label21.Name = "label21";
            this.label21.Text = "Forma de Abertura";
            // 
            // cboFormaAbertura
            // 
            this.cboFormaAbertura.Location = new System.Drawing.Point(92, 192);
            this.cboFormaAbertura.Name = "cboFormaAbertura";
            this.cboFormaAbertura.Size = new System.Drawing.Size(150, 20);
            this.cboFormaAbertura.TabIndex = 22;
            this.cboFormaAbertura.Enabled = false;
            this.cboFormaAbertura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFormaAbertura.Items.AddRange(new object[] {
            "1 - Presencial",
            "2 - Não Presencial"});
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(245, 176);
            this.label22.Name = "label22";
            this.label22.Text = "Celular de Abertura";
            // 
            // txtCelular
            // 
            this.txtCelular.Location = new System.Drawing.Point(248, 192);
            this.txtCelular.Name = "txtCelular";
            this.txtCelular.Size = new System.Drawing.Size(120, 20);
            this.txtCelular.TabIndex = 23;
            this.txtCelular.Enabled = false;
            this.txtCelular.MaxLength = 50;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(371, 176);
            this.label23.Name = "label23";
            this.label23.Text = "MAC Address";
            // 
            // txtMacadress
            // 
            this.txtMacadress.Location = new System.Drawing.Point(374, 192);
            this.txtMacadress.Name = "txtMacadress";
            this.txtMacadress.Size = new System.Drawing.Size(140, 20);
            this.txtMacadress.TabIndex = 24;
            this.txtMacadress.Enabled = false;
            this.txtMacadress.MaxLength = 50;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(517, 176);
            this.label24.Name = "label24";
            this.label24.Text = "Ind. Inatividade";
            // 
            // txtInatividade
            // 
            this.txtInatividade.Location = new System.Drawing.Point(520, 192);
            this.txtInatividade.Name = "txtInatividade";
            this.txtInatividade.Size = new System.Drawing.Size(110, 20);
            this.txtInatividade.TabIndex = 25;
            this.txtInatividade.Enabled = false;
            this.txtInatividade.MaxLength = 30;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(633, 176);
            this.label25.Name = "label25";
            this.label25.Text = "Ind. Não Documentada";
            // 
            // txtNaoDocumentada
            // 
            this.txtNaoDocumentada.Location = new System.Drawing.Point(636, 192);
            this.txtNaoDocumentada.Name = "txtNaoDocumentada";
            this.txtNaoDocumentada.Size = new System.Drawing.Size(110, 20);
            this.txtNaoDocumentada.TabIndex = 26;
            this.txtNaoDocumentada.Enabled = false;
            this.txtNaoDocumentada.MaxLength = 30;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(3, 219);
            this.label26.Name = "label26";
            this.label26.Text = "Nº Processo Judicial";
            // 
            // txtNumProcJud
            // 
            this.txtNumProcJud.Location = new System.Drawing.Point(6, 235);
            this.txtNumProcJud.Name = "txtNumProcJud";
            this.txtNumProcJud.Size = new System.Drawing.Size(150, 20);
            this.txtNumProcJud.TabIndex = 27;
            this.txtNumProcJud.Enabled = false;
            this.txtNumProcJud.MaxLength = 21;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(159, 219);
            this.label27.Name = "label27";
            this.label27.Text = "Vara";
            // 
            // txtVara
            // 
            this.txtVara.Location = new System.Drawing.Point(162, 235);
            this.txtVara.Name = "txtVara";
            this.txtVara.Size = new System.Drawing.Size(40, 20);
            this.txtVara.TabIndex = 28;
            this.txtVara.Enabled = false;
            this.txtVara.MaxLength = 2;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(205, 219);
            this.label28.Name = "label28";
            this.label28.Text = "Seção";
            // 
            // txtSecao
            // 
            this.txtSecao.Location = new System.Drawing.Point(208, 235);
            this.txtSecao.Name = "txtSecao";
            this.txtSecao.Size = new System.Drawing.Size(40, 20);
            this.txtSecao.TabIndex = 29;
            this.txtSecao.Enabled = false;
            this.txtSecao.MaxLength = 2;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(251, 219);
            this.label29.Name = "label29";
            this.label29.Text = "Subseção";
            // 
            // txtSubSecao
            // 
            this.txtSubSecao.Location = new System.Drawing.Point(254, 235);
            this.txtSubSecao.Name = "txtSubSecao";
            this.txtSubSecao.Size = new System.Drawing.Size(200, 20);
            this.txtSubSecao.TabIndex = 30;
            this.txtSubSecao.Enabled = false;
            this.txtSubSecao.MaxLength = 40;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(457, 219);
            this.label30.Name = "label30";
            this.label30.Text = "Dt. Concessão";
            // 
            // txtDtConcessao
            // 
            this.txtDtConcessao.Location = new System.Drawing.Point(460, 235);
            this.txtDtConcessao.Name = "txtDtConcessao";
            this.txtDtConcessao.Size = new System.Drawing.Size(80, 20);
            this.txtDtConcessao.TabIndex = 31;
            this.txtDtConcessao.Enabled = false;
            this.txtDtConcessao.Mask = "00/00/0000";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(543, 219);
            this.label31.Name = "label31";
            this.label31.Text = "Dt. Cassação";
            // 
            // txtDtCassacao
            // 
            this.txtDtCassacao.Location = new System.Drawing.Point(546, 235);
            this.txtDtCassacao.Name = "txtDtCassacao";
            this.txtDtCassacao.Size = new System.Drawing.Size(80, 20);
            this.txtDtCassacao.TabIndex = 32;
            this.txtDtCassacao.Enabled = false;
            this.txtDtCassacao.Mask = "00/00/0000";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(3, 262);
            this.label32.Name = "label32";
            this.label32.Text = "Pagamentos Acumulados (Tipo)";
            // 
            // gridPagAcum
            // 
            this.gridPagAcum.Location = new System.Drawing.Point(6, 278);
            this.gridPagAcum.Name = "gridPagAcum";
            this.gridPagAcum.Size = new System.Drawing.Size(200, 100);
            this.gridPagAcum.TabIndex = 33;
            this.gridPagAcum.AllowUserToAddRows = false;
            this.gridPagAcum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPagAcum.ReadOnly = true;
            this.gridPagAcum.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.colTipoPgto});
            // 
            // colTipoPgto
            // 
            this.colTipoPgto.HeaderText = "TIPO PAGAMENTO";
            this.colTipoPgto.Name = "colTipoPgto";
            this.colTipoPgto.Width = 150;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(209, 262);
            this.label33.Name = "label33";
            this.label33.Text = "Total Pagamentos Acumulados";
            // 
            // txtTotalPagAcum
            // 
            this.txtTotalPagAcum.Location = new System.Drawing.Point(212, 278);
            this.txtTotalPagAcum.Name = "txtTotalPagAcum";
            this.txtTotalPagAcum.Size = new System.Drawing.Size(125, 20);
            this.txtTotalPagAcum.TabIndex = 34;
            this.txtTotalPagAcum.Enabled = false;
            this.txtTotalPagAcum.NegativeNumberColor = System.Drawing.Color.Red;
            this.txtTotalPagAcum.Text = "0,00";
            this.txtTotalPagAcum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(700, 300);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(43, 20);
            this.txtID.TabIndex = 35;
            this.txtID.Enabled = false;
            this.txtID.Visible = false;
            // 
            // txtIDDecla
            // 
            this.txtIDDecla.Location = new System.Drawing.Point(750, 300);
            this.txtIDDecla.Name = "txtIDDecla";
            this.txtIDDecla.Size = new System.Drawing.Size(43, 20);
            this.txtIDDecla.TabIndex = 36;
            this.txtIDDecla.Enabled = false;
            this.txtIDDecla.Visible = false;
            // 
            // view_infoconta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 600);
            this.Name = "view_infoconta";
            this.Text = "Informações da Conta";
            this.Load += new System.EventHandler(this.view_infoconta_Load);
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
        private TextBox txtReportavel;
        private Button btnPesquisaPais;
        private Label label5;
        private ComboBox cboTipoConta;
        private Label label6;
        private ComboBox cboSubTipoConta;
        private Label label7;
        private ComboBox cboTipoNumConta;
        private Label label8;
        private TextBox txtNumeroConta;
        private Label label9;
        private ComboBox cboTipoRelacao;
        private Label label10;
        private ComboBox cboIntermediario;
        private Label label11;
        private TextBox txtNumTitular;
        private Label label12;
        private MaskedTextBox txtDtEncerramento;
        private Label label13;
        private ComboBox cboFundo;
        private Label label14;
        private NumericBox.NumericBox txtTotalCredito;
        private Label label15;
        private NumericBox.NumericBox txtTotalDebito;
        private Label label16;
        private NumericBox.NumericBox txtTotalCreditoM;
        private Label label17;
        private NumericBox.NumericBox txtTotalDebitoM;
        private Label label18;
        private NumericBox.NumericBox txtValorUltDia;
        private Label label19;
        private ComboBox cboMoeda;
        private Label label20;
        private MaskedTextBox txtDataAbertura;
        private Label label21;
        private ComboBox cboFormaAbertura;
        private Label label22;
        private TextBox txtCelular;
        private Label label23;
        private TextBox txtMacadress;
        private Label label24;
        private TextBox txtInatividade;
        private Label label25;
        private TextBox txtNaoDocumentada;
        private Label label26;
        private TextBox txtNumProcJud;
        private Label label27;
        private TextBox txtVara;
        private Label label28;
        private TextBox txtSecao;
        private Label label29;
        private TextBox txtSubSecao;
        private Label label30;
        private MaskedTextBox txtDtConcessao;
        private Label label31;
        private MaskedTextBox txtDtCassacao;
        private Label label32;
        private DataGridViewTextBoxColumn colTipoPgto;
        private DataGridView gridPagAcum;
        private Label label33;
        private NumericBox.NumericBox txtTotalPagAcum;
        private MaskedTextBox txtID;
        private TextBox txtIDDecla;
    }
}
