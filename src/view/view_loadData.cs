using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.ProcessadorXml;
using MySql.Data.MySqlClient;

namespace efinanceira.view
{
    public partial class view_loadData : Form
    {
        public string idDeclarante = "";
        public string NomeDeclarante = "";
        public string CNPJDeclarante = "";
        public string admUser = "";

        Conexao conn = new Conexao();
        string folder = Path.Combine(Application.StartupPath, "DATALOAD");

        // Os arquivos que o DataLoad escreve, carregados nas tabelas de mesmo nome (logs fica só no arquivo).
        static readonly string[] tabelas = { "declarado", "nif", "paisresid", "paisnacionalidade", "movimento", "pagacumulado", "cambio", "previdencia", "aplicacao", "resgate", "beneficio", "portabilidade", "logs" };

        public view_loadData()
        {
            InitializeComponent();
        }

        private void btnPesqLayout_Click(object sender, EventArgs e)
        {
            view_layouts f = new view_layouts();
            f.ShowDialog();
            txtLayout.Text = f.nomeRet;
            txtIdLayout.Text = f.idRet;
        }

        private void btnPesqCSV_Click(object sender, EventArgs e)
        {
            OpenFileDialog pesqArquivo = new OpenFileDialog();
            pesqArquivo.Filter = "CSV Files (*.csv)|*.csv";
            if (pesqArquivo.ShowDialog() == DialogResult.OK)
                txtCSV.Text = pesqArquivo.FileName;
        }

        private void btnPesqRetornos_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog pasta = new FolderBrowserDialog();
            if (pasta.ShowDialog() == DialogResult.OK)
                txtRetornos.Text = pasta.SelectedPath;
        }

        private void btnPesqProtocolos_Click(object sender, EventArgs e)
        {
            OpenFileDialog pesqArquivo = new OpenFileDialog();
            if (pesqArquivo.ShowDialog() == DialogResult.OK)
                txtProtocolos.Text = pesqArquivo.FileName;
        }

        private void btnPesqExclusao_Click(object sender, EventArgs e)
        {
            OpenFileDialog pesqArquivo = new OpenFileDialog();
            if (pesqArquivo.ShowDialog() == DialogResult.OK)
                txtExclusao.Text = pesqArquivo.FileName;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnExecutar_Click(object sender, EventArgs e)
        {
            if (txtIdLayout.Text.Equals(""))
            {
                MessageBox.Show("Por favor informe o layout.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtCSV.Text.Equals(""))
            {
                MessageBox.Show("Por favor informe o arquivo CSV a ser importado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!txtAnoMes.MaskCompleted)
            {
                MessageBox.Show("Por favor informe o Ano/Mês.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!chkDeclarado.Checked && !chkMovimento.Checked && !chkCambio.Checked && !chkPrevidencia.Checked)
            {
                MessageBox.Show("Selecione pelo menos um bloco a ser importado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (chkRetificacao.Checked && txtRetornos.Text.Equals(""))
            {
                MessageBox.Show("Por favor informe a pasta dos XMLs de retorno da retificação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // tpgeraid, idseq, idmisto do declarante (menu Configurações)
            string config = conn.executeQueryComStringRetornoParametros("Select tpgeraid,idseq,idmisto from configuracoes where id_declarante = @id_declarante", 3, "@id_declarante", idDeclarante ?? "");
            if (config.Equals(""))
            {
                MessageBox.Show("Configurações do declarante não encontradas." + Environment.NewLine + "Acesse o menu Configurações e informe o tipo de geração do ID.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("As informações de validação serão exibidas assim que o processo de importação for finalizado." + Environment.NewLine +
                            "Dependendo a quantidade de registros a serem importados a aplicação pode" + Environment.NewLine +
                            "aparacer que está travada ou não respondendo, não feche ou encerre o processo, aguarde o término.",
                            "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);

            DataLoad(config.Split('|'));
        }

        private void DataLoad(string[] config)
        {
            string anomes = txtAnoMes.Text;
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            Directory.CreateDirectory(folder);

            var arquivos = tabelas.ToDictionary(t => t, t => Path.Combine(folder, t + "_" + stamp + ".csv"));
            var tw = tabelas.ToDictionary(t => t, t => new StreamWriter(arquivos[t]));

            var recibos = chkRetificacao.Checked ? new ExtratorXml().ExtrairEventos(txtRetornos.Text) : new ConcurrentDictionary<string, DadosEvento>();

            // Lista de exclusão: uma linha "tpni;numni" por declarado, como no arquivo CSV
            var exclusao = new Dictionary<string, string>();
            if (!txtExclusao.Text.Equals(""))
                foreach (string linha in File.ReadAllLines(txtExclusao.Text))
                    if (!linha.Trim().Equals("") && !exclusao.ContainsKey(linha.Replace(";", "").Trim()))
                        exclusao.Add(linha.Replace(";", "").Trim(), linha);

            string controle = conn.executeQueryComStringRetornoParametros("Select movimento,previdencia from controle where id_declarante = @id_declarante", 2, "@id_declarante", idDeclarante ?? "");
            int ctrlMovimento = controle.Equals("") ? 0 : Numero(controle.Split('|')[1]);
            int ctrlPrevidencia = controle.Equals("") ? 0 : Numero(controle.Split('|')[2]);

            ImportaCSV imp = new ImportaCSV(new Queue<string>(), txtCSV.Text, tw["declarado"], tw["movimento"], tw["cambio"], tw["previdencia"], txtIdLayout.Text,
                UltimoId("declarado"), UltimoCodigo("declarado"), UltimoId("movimento"), UltimoCodigo("movimento"),
                UltimoId("cambio"), UltimoCodigo("cambio"), UltimoId("previdencia"), UltimoCodigo("previdencia"),
                chkDeclarado.Checked, chkMovimento.Checked, chkCambio.Checked, chkPrevidencia.Checked,
                UltimoId("aplicacao"), UltimoCodigo("aplicacao"), UltimoId("resgate"), UltimoCodigo("resgate"),
                UltimoId("beneficio"), UltimoCodigo("beneficio"), UltimoId("portabilidade"), UltimoCodigo("portabilidade"),
                tw["aplicacao"], tw["resgate"], tw["beneficio"], tw["portabilidade"], tw["logs"], idDeclarante, anomes, CNPJDeclarante,
                ctrlMovimento, ctrlPrevidencia, UltimoId("pagacumulado"), UltimoCodigo("pagacumulado"), tw["pagacumulado"],
                config[1], config[2], config[3], conn.banco, false, chkDataAmericana.Checked, chkDataNascimento.Checked,
                recibos, chkRetificacao.Checked, exclusao);

            imp.nome_declarante = NomeDeclarante;
            imp.twNif = tw["nif"];
            imp.twPaisResid = tw["paisresid"];
            imp.twPaisNacionalidade = tw["paisnacionalidade"];
            imp.lastIDNif = UltimoId("nif");
            imp.lastIDPaisResid = UltimoId("paisresid");
            imp.lastIDPaisNacionalidade = UltimoId("paisnacionalidade");
            imp.rotinaRetifica = !txtProtocolos.Text.Equals("");
            imp.caminhoProtReti = txtProtocolos.Text;

            try
            {
                imp.lerArquivoBuffer();
            }
            finally
            {
                foreach (var w in tw.Values)
                    w.Close();
            }

            foreach (string tabela in tabelas)
                if (!tabela.Equals("logs") && new FileInfo(arquivos[tabela]).Length > 0)
                    Carrega(arquivos[tabela], tabela);

            foreach (string sql in imp.UpdateEnderecoDeclarado().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                conn.executeCommand(sql);

            conn.executeCommandParametros("Update controle set movimento = @movimento, previdencia = @previdencia" +
                                " where id_declarante = @id_declarante", "@movimento", imp.lastContadorMovimentoXML, "@previdencia", imp.lastContadorPrevidenciaXML, "@id_declarante", idDeclarante ?? "");

            string saida = File.ReadAllText(arquivos["logs"]);
            foreach (var t in imp.Telemetria)
                saida = saida + t.Key + " : " + t.Value.ToString() + Environment.NewLine;
            txtSaida.Text = saida + "Processo finalizado. Arquivos em : " + folder;
            txtSaida.Refresh();
        }

        // Carrega o arquivo na tabela de mesmo nome, como o DataLoad da transmissão.
        private void Carrega(string arquivo, string tabela)
        {
            try
            {
                if (conn.banco.Equals("MYSQL"))
                {
                    MySqlConnection c = conn.AbriConexaoMySql();
                    MySqlBulkLoader msbl = new MySqlBulkLoader(c);
                    msbl.Local = true;
                    msbl.TableName = tabela;
                    msbl.FieldTerminator = ";";
                    msbl.LineTerminator = Environment.NewLine;
                    msbl.FileName = arquivo;
                    msbl.Load();
                    conn.FechaConexaoMysql(c);
                }
                if (conn.banco.Equals("SQL SERVER"))
                {
                    SqlConnection c = conn.AbriConexaoSqlServer();
                    string[] linhas = File.ReadAllLines(arquivo);
                    DataTable dataTable = new DataTable();
                    for (int i = 0; i < linhas[0].Split(';').Length; i++)
                        dataTable.Columns.Add(i.ToString());
                    foreach (string linha in linhas)
                        dataTable.Rows.Add(linha.Split(';'));
                    SqlBulkCopy sqlBulk = new SqlBulkCopy(c, SqlBulkCopyOptions.KeepIdentity, null);
                    sqlBulk.BulkCopyTimeout = 0;
                    sqlBulk.DestinationTableName = tabela;
                    sqlBulk.WriteToServer(dataTable);
                    sqlBulk.Close();
                    conn.FechaConexaoSqlServer(c);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR UPLOAD " + tabela + " : " + Environment.NewLine + ex.Message, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private int UltimoId(string tabela)
        {
            return Numero(conn.executeQueryComStringRetorno("Select MAX(id) from " + tabela, 1).Replace("|", ""));
        }

        private int UltimoCodigo(string tabela)
        {
            string tipo = conn.banco.Equals("SQL SERVER") ? "BIGINT" : "UNSIGNED";
            return Numero(conn.executeQueryComStringRetorno("Select MAX(CAST(codigo AS " + tipo + ")) from " + tabela, 1).Replace("|", ""));
        }

        private static int Numero(string valor)
        {
            int n;
            int.TryParse(valor, out n);
            return n;
        }
    }
}
