/*
 * Lets the user keep CSV import layouts: each layout has a code, a name and, for every field in
 * campos, the CSV column it is read from. The constructor builds one label and one number box per
 * campos row, and the three columns of campos tie each box to a table column, a dto_layouts
 * property and a label. ReloadDados loads the whole layouts table into tabela and the grid;
 * AtualizaCampos copies a grid row into the boxes, btnGravar_Click copies the boxes into dto for
 * dal, and txtInformacao_TextChanged filters tabela in memory by name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using efinanceira.dal;
using efinanceira.dto;

namespace efinanceira.view
{
    public partial class view_layouts : view_padrao
    {
        /// <summary>
        /// Public fields set from the last row shown by AtualizaCampos, for code that opens this
        /// form and reads them back.
        /// </summary>
        public string nomeRet;
        public string idRet;

        /// <summary>
        /// A single dto is reused for every save and delete, so each handler must assign every
        /// field it needs before calling dal.
        /// </summary>
        private dto_layouts dto = new dto_layouts();
        private dal_layouts dal = new dal_layouts();

        // Coluna da tabela layouts, propriedade do dto_layouts e rótulo de cada campo: o número da coluna do CSV (0 = ausente).
        private static readonly string[,] campos =
        {
            { "cnpjdeclad", "Cnpjdeclad", "Declarado - CNPJ Declarante" }, { "tpnid", "Tpnid", "Declarado - Tipo NI" }, { "numnid", "Numnid", "Declarado - Número NI" },
            { "tpdeclad", "Tpdeclad", "Declarado - Tipo Declarado" }, { "numnifd", "Numnifd", "Declarado - Número NIF" }, { "paisnifd", "Paisnifd", "Declarado - País NIF" },
            { "nomed", "Nomed", "Declarado - Nome" }, { "dtnascd", "Dtnascd", "Declarado - Data Nascimento" }, { "ended", "Ended", "Declarado - Endereço" },
            { "paised", "Paised", "Declarado - País Endereço" }, { "paisrd", "Paisrd", "Declarado - País Residência" }, { "paisnd", "Paisnd", "Declarado - País Nacionalidade" },
            { "tppartsoc", "Tppartsoc", "Declarado - Tipo Part. Societária" }, { "tpnome", "Tpnome", "Declarado - Tipo Nome" }, { "tpnif", "Tpnif", "Declarado - Tipo NIF" },
            { "inddecpropcrs", "Inddecpropcrs", "Declarado - Declaração Própria CRS" }, { "motivonotin", "Motivonotin", "Declarado - Motivo sem NIF" },
            { "tpnim", "Tpnim", "Movimento - Tipo NI" }, { "numnim", "Numnim", "Movimento - Número NI" }, { "anomesm", "Anomesm", "Movimento - Ano/Mês" },
            { "paisrm", "Paisrm", "Movimento - País Reportável" }, { "tpcontam", "Tpcontam", "Movimento - Tipo Conta" }, { "tpsubcontam", "Tpsubcontam", "Movimento - Subtipo Conta" },
            { "tpnumconta", "Tpnumconta", "Movimento - Tipo Número Conta" }, { "numcontam", "Numcontam", "Movimento - Número Conta" }, { "relacaom", "Relacaom", "Movimento - Relação Declarado" },
            { "numtitm", "Numtitm", "Movimento - Nº Titulares" }, { "dtfecham", "Dtfecham", "Movimento - Data Encerramento" }, { "tpniim", "Tpniim", "Movimento - Tipo NI Intermediário" },
            { "numniim", "Numniim", "Movimento - NI Intermediário" }, { "cnpjpartm", "Cnpjpartm", "Movimento - CNPJ Patrocinado" }, { "totcredm", "Totcredm", "Movimento - Total Créditos" },
            { "totdebm", "Totdebm", "Movimento - Total Débitos" }, { "totcredmm", "Totcredmm", "Movimento - Créditos Mesma Tit." }, { "totdebmm", "Totdebmm", "Movimento - Débitos Mesma Tit." },
            { "valvultm", "Valvultm", "Movimento - Valor Último Dia" }, { "totpagm", "Totpagm", "Movimento - Total Pgtos Acumulados" }, { "tppagacum", "TpPagAcum", "Movimento - Tipo Pgto Acumulado" },
            { "dtabertura", "Dtabertura", "Movimento - Data Abertura" }, { "forma", "Forma", "Movimento - Forma Abertura" }, { "celular", "Celular", "Movimento - Celular Abertura" },
            { "macadress", "Macadress", "Movimento - MAC Address Abertura" }, { "inativa", "Inativa", "Movimento - Conta Inativa" }, { "ndocumentada", "Ndocumentada", "Movimento - Conta Não Documentada" },
            { "tpnic", "Tpnic", "Câmbio - Tipo NI" }, { "numnic", "Numnic", "Câmbio - Número NI" }, { "anomesc", "Anomesc", "Câmbio - Ano/Mês" },
            { "totcompc", "Totcompc", "Câmbio - Total Compras" }, { "totvendac", "Totvendac", "Câmbio - Total Vendas" }, { "tottransfc", "Tottransfc", "Câmbio - Total Transferências" },
            { "tpnip", "Tpnip", "Previdência - Tipo NI" }, { "numnip", "Numnip", "Previdência - Número NI" }, { "anomesp", "Anomesp", "Previdência - Ano/Mês" },
            { "numpropp", "Numpropp", "Previdência - Nº Proposta" }, { "numprocep", "Numprocep", "Previdência - Nº Processo" }, { "tpprodp", "Tpprodp", "Previdência - Tipo Produto" },
            { "opctribp", "Opctribp", "Previdência - Opção Tributação" }, { "tpplanop", "Tpplanop", "Previdência - Tipo Plano" }, { "plfechado", "Planofechado", "Previdência - Plano Fechado" },
            { "cnpjplano", "Cnpjplano", "Previdência - CNPJ Plano" }, { "tpplanofechado", "Tpplanofechado", "Previdência - Tipo Plano Fechado" }, { "sdiniprip", "Sdiniprip", "Previdência - Saldo Ini. Principal" },
            { "sdinirenp", "Sdinirenp", "Previdência - Saldo Ini. Rendimentos" }, { "sdfimprip", "Sdfimprip", "Previdência - Saldo Fim Principal" }, { "sdfimrenp", "Sdfimrenp", "Previdência - Saldo Fim Rendimentos" },
            { "valtotcontrpa", "Valtotcontrpa", "Aplicação - Contribuição" }, { "valtotmanupa", "Valtotmanupa", "Aplicação - Carregamento" }, { "valpartpfpa", "Valpartpfpa", "Aplicação - Participação PF" },
            { "valpartpjpa", "Valpartpjpa", "Aplicação - Participação PJ" }, { "cnpjpartpa", "Cnpjpartpa", "Aplicação - CNPJ" }, { "valaliqirrfpr", "Valaliqirrfpr", "Resgate - Alíquota IRRF" },
            { "anoscpr", "Anoscpr", "Resgate - Anos Carência" }, { "valresgpripr", "Valresgpripr", "Resgate - Principal" }, { "valresgrendpr", "Valresgrendpr", "Resgate - Rendimentos" },
            { "valirrfpr", "Valirrfpr", "Resgate - IRRF" }, { "cpfcpb", "Cpfcpb", "Benefício - CPF" }, { "codrecpb", "Codrecpb", "Benefício - Código Receita" },
            { "prazopb", "Prazopb", "Benefício - Prazo Vigência" }, { "valmesinipb", "Valmesinipb", "Benefício - Valor Mensal Inicial" }, { "valbrutopb", "Valbrutopb", "Benefício - Valor Bruto" },
            { "valliquib", "Valliquib", "Benefício - Valor Líquido" }, { "valirrfpb", "Valirrfpb", "Benefício - IRRF" }, { "aliqirrfpb", "Aliqirrfpb", "Benefício - Alíquota IRRF" },
            { "mespagb", "Mespagb", "Benefício - Competência" }, { "indicpp", "Indicpp", "Portabilidade - Indicativo" }, { "cnpjpp", "Cnpjpp", "Portabilidade - CNPJ" },
            { "cnpbpp", "Cnpbpp", "Portabilidade - CNPB" }, { "valorpp", "Valorpp", "Portabilidade - Valor" },
        };

        /// <summary>
        /// One number box per campos row, in the same order, so index i of colunas and row i of
        /// campos always describe the same field.
        /// </summary>
        private NumericUpDown[] colunas = new NumericUpDown[campos.GetLength(0)];

        public view_layouts()
        {
            InitializeComponent();

            // Lays out three fields per row, 262 pixels apart across and 26 down; for i = 4, i % 3
            // = 1 and i / 3 = 1, so the label goes to (267, 34) and its box to (457, 31).
            for (int i = 0; i < colunas.Length; i++)
            {
                Label label = new Label();
                label.AutoEllipsis = true;
                label.Location = new Point(5 + (i % 3) * 262, 8 + (i / 3) * 26);
                label.Size = new Size(185, 15);
                label.Text = campos[i, 2];
                colunas[i] = new NumericUpDown();
                colunas[i].Location = new Point(195 + (i % 3) * 262, 5 + (i / 3) * 26);
                colunas[i].Size = new Size(55, 20);
                // Minimum stays at its default of 0, so 0 can mark an absent field and columns run
                // up to 999.
                colunas[i].Maximum = 999;
                colunas[i].Name = "num" + campos[i, 0];
                pnlCampos.Controls.Add(label);
                pnlCampos.Controls.Add(colunas[i]);
            }
            // The fields start read-only until a new or edit action enables them.
            HabilitaCampos(false);
        }

        private void view_layouts_Load(object sender, EventArgs e)
        {
            ReloadDados();
        }

        public override void btnNovo_Click(object sender, EventArgs e)
        {
            base.btnNovo_Click(sender, e);
            // The next code for the layouts table comes from funn.NewCod and is shown in
            // txtCodigo, which the designer keeps disabled.
            txtCodigo.Text = funn.NewCod("layouts");
            txtNome.Focus();
        }

        public override void LimpaCampos()
        {
            txtID.Text = string.Empty;
            txtCodigo.Text = string.Empty;
            txtNome.Text = string.Empty;
            // Resetting every box to 0 marks every field as absent for the new layout.
            foreach (NumericUpDown n in colunas)
                n.Value = 0;
        }

        public override void HabilitaCampos(bool acao)
        {
            txtNome.Enabled = acao;
            // Disabling the panel disables all its number boxes at once.
            pnlCampos.Enabled = acao;
        }

        public override void AtualizaCampos(int indice)
        {
            DataGridViewRow linha = gridView.Rows[indice];
            txtID.Text = linha.Cells["id"].Value.ToString();
            txtCodigo.Text = linha.Cells["codigo"].Value.ToString();
            txtNome.Text = linha.Cells["nome"].Value.ToString();
            for (int i = 0; i < colunas.Length; i++)
            {
                int valor;
                // A cell that does not parse, such as a null column whose text is empty, leaves
                // valor at 0, so that field shows as absent.
                int.TryParse(linha.Cells[campos[i, 0]].Value.ToString(), out valor);
                colunas[i].Value = valor;
            }
            nomeRet = txtNome.Text;
            idRet = txtID.Text;
        }

        public override void ReloadDados()
        {
            // Replaces tabela, which txtInformacao_TextChanged filters, so the name filter always
            // works on the latest load.
            tabela = conexao.executeQuery("Select * from layouts order by nome");
            gridView.DataSource = tabela;
            gridView.Refresh();
            // Setting DataSource regenerates the columns, so the grid must be configured again
            // after every rebind.
            ConfiguraGrid();
            ControlaBotoesDados(0);
        }

        private void ConfiguraGrid()
        {
            foreach (DataGridViewColumn c in gridView.Columns)
                c.Visible = c.Name.Equals("codigo") || c.Name.Equals("nome");
            gridView.Columns["codigo"].HeaderText = "CÓDIGO";
            gridView.Columns["nome"].HeaderText = "NOME DO LAYOUT";
            gridView.Columns["nome"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        public override void btnGravar_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only names are refused before anything is written.
            if (txtNome.Text.Trim().Equals(""))
            {
                MessageBox.Show("Nome do layout não informado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            dto.Id = txtID.Text;
            dto.Codigo = txtCodigo.Text;
            dto.Nome = txtNome.Text.Trim();
            for (int i = 0; i < colunas.Length; i++)
                typeof(dto_layouts).GetProperty(campos[i, 1]).SetValue(dto, colunas[i].Value.ToString());

            // A status of "N" is sent to dal as "G" and any other status as "A"; only a result
            // above 0 counts as saved, and the grid is then reloaded.
            if (dal.InserirDados(dto, status.Equals("N") ? "G" : "A") > 0)
            {
                base.btnGravar_Click(sender, e);
                ReloadDados();
            }
            else
            {
                MessageBox.Show("Erro ao gravar o layout!", "Erro!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void btnExcluir_Click(object sender, EventArgs e)
        {
            dto.Id = txtID.Text;
            if (MessageBox.Show("Deseja excluir este registro?", "Aviso!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Only a negative result shows the error; the base handler and the reload run
                // whichever way the delete went.
                if (dal.ExcluirDados(dto) < 0)
                {
                    MessageBox.Show("Erro ao excluir o registro!", "Erro!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                base.btnExcluir_Click(sender, e);
                ReloadDados();
            }
        }

        private void txtInformacao_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Single quotes are doubled so the typed text stays inside the LIKE literal;
                // CopyToDataTable throws when no row matches, so an empty result lands in the
                // catch.
                gridView.DataSource = tabela.Select("nome LIKE '%" + txtInformacao.Text.Trim().Replace("'", "''") + "%'").CopyToDataTable();
                ConfiguraGrid();
                gridView.Visible = true;
            }
            catch (Exception)
            {
                // Any failure, including no matching names, hides the grid instead of showing
                // stale rows.
                gridView.Visible = false;
            }
        }
    }
}
