/*
 * Joins several semicolon-separated CSV exports into one semicolon-separated output file with one
 * line per customer. The browse buttons fill read-only text boxes with file paths, and the process
 * button calls processaDados. processaDados reads each file whole through LerArquivo and builds a
 * customer dictionary keyed by customer id. It then adds addresses to it and sums credits and
 * debits per id from the two movement files. Finally it writes a line for each customer that has
 * totals, into arqMovimento.csv in the chosen folder. The public cnpjDeclarante field must be set
 * by the caller before processing, because it is copied into every output line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace efinanceira.view {
    /// <summary>
    /// The only state kept between runs is the text in the boxes and cnpjDeclarante; each
    /// processing run builds its dictionaries from scratch.
    /// </summary>
    public class view_juncao_sytero : Form {
        private Button btnBuscaCliente;
        private TextBox txtArquivoClientes;
        private Button btnBuscaSaqueDeposito;
        private TextBox txtArquivoSaqueDeposito;
        private Button btnBuscaOperacoes;
        private TextBox txtArquivoOperacoes;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button btnBuscaEnderecoCliente;
        private TextBox txtArquivoEnderecoClientes;
        private Button btnProcessaDados;
        private Label label5;
        private TextBox txtSalvar;
        private Button btnSalvar;
        private Label label6;
        private TextBox txtAnomes;
        /// <summary>
        /// Written as the first field of every output line; if never set, each line starts with an
        /// empty field.
        /// </summary>
        public string cnpjDeclarante = "";
        private System.ComponentModel.IContainer components = null;

        public view_juncao_sytero() {
            this.InitializeComponent();
        }

        /// <summary>
        /// One customer row; Endereco stays null until the address file has a row with the same id.
        /// </summary>
        public class cliente {
            string nome;
            string idCustomer;
            string documento;
            string endereco;

            public string Nome { get => nome; set => nome = value; }
            public string Documento { get => documento; set => documento = value; }
            public string Endereco { get => endereco; set => endereco = value; }
            public string IdCustomer { get => idCustomer; set => idCustomer = value; }
        }

        /// <summary>
        /// Running totals for one customer id; both amounts start at 0 and only grow, since every
        /// value added to them is non-negative or taken as an absolute value.
        /// </summary>
        public class lancamentosClientes { // fazer o processamento das informação do arquivo 
            string idCustomer;
            double debito;
            double credito;
            string numconta;

            public string IdCustomer { get => idCustomer; set => idCustomer = value; }
            public double Debito { get => debito; set => debito = value; }
            public double Credito { get => credito; set => credito = value; }
            public string Numconta { get => numconta; set => numconta = value; }
        }

        /*Buscando o arquivo csv da planilha dos clientes*/
        private void btnBuscaCliente_Click(object sender, EventArgs e) {
            // After the dialog the extension is checked again, because a file name typed into the
            // dialog is not held to the filter; a non-CSV choice clears the box, and a cancelled
            // dialog leaves the previous path in place.
            OpenFileDialog arquivosCsv = new OpenFileDialog();
            arquivosCsv.Filter = "CSV Files (*.csv)|*.csv";
            arquivosCsv.FilterIndex = 0; // Isto define o valor padrão do filtro
            arquivosCsv.DefaultExt = "csv";

            if (arquivosCsv.ShowDialog() == DialogResult.OK) {
                if (!string.Equals(
                         System.IO.Path.GetExtension(arquivosCsv.FileName), ".csv",
                         StringComparison.OrdinalIgnoreCase)) {
                    MessageBox.Show(
                        "O tipo de arquivo selecionado não é suportado. Você deve selecionar um CSV.",
                        "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // An empty box is how processaDados tells that this mandatory file was not
                    // supplied.
                    this.txtArquivoClientes.Text = "";
                } else {
                    this.txtArquivoClientes.Text = arquivosCsv.FileName;
                }
            }
        }

        /*Saques e Depositos*/
        private void btnBuscaSaqueDeposito_Click(object sender, EventArgs e) {
            // Same pattern as the customer browse; this file is optional as long as the operations
            // file is given.
            OpenFileDialog arquivosCsv = new OpenFileDialog();
            arquivosCsv.Filter = "CSV Files (*.csv)|*.csv";
            arquivosCsv.FilterIndex = 0; // Isto define o valor padrão do filtro
            arquivosCsv.DefaultExt = "csv";

            if (arquivosCsv.ShowDialog() == DialogResult.OK) {
                if (!string.Equals(
                         System.IO.Path.GetExtension(arquivosCsv.FileName), ".csv",
                         StringComparison.OrdinalIgnoreCase)) {
                    MessageBox.Show(
                        "O tipo de arquivo selecionado não é suportado. Você deve selecionar um CSV.",
                        "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtArquivoSaqueDeposito.Text = "";
                } else {
                    this.txtArquivoSaqueDeposito.Text = arquivosCsv.FileName;
                }
            }
        }

        /*Operações*/
        private void btnBuscaOperacoes_Click(object sender, EventArgs e) {
            // Same pattern again; this file is optional as long as the deposit/withdrawal file is
            // given.
            OpenFileDialog arquivosCsv = new OpenFileDialog();
            arquivosCsv.Filter = "CSV Files (*.csv)|*.csv";
            arquivosCsv.FilterIndex = 0; // Isto define o valor padrão do filtro
            arquivosCsv.DefaultExt = "csv";

            if (arquivosCsv.ShowDialog() == DialogResult.OK) {
                if (!string.Equals(
                         System.IO.Path.GetExtension(arquivosCsv.FileName), ".csv",
                         StringComparison.OrdinalIgnoreCase)) {
                    MessageBox.Show(
                        "O tipo de arquivo selecionado não é suportado. Você deve selecionar um CSV.",
                        "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtArquivoOperacoes.Text = "";
                } else {
                    this.txtArquivoOperacoes.Text = arquivosCsv.FileName;
                }
            }
        }

        /// <summary>
        /// Needs the customer and address files plus at least one movement file. Otherwise it shows
        /// a message and returns without reading anything. Read or parse errors are not caught
        /// here, so they propagate out of the click handler.
        /// </summary>
        public void processaDados() {
            Dictionary<string, cliente> dicCliente = new Dictionary<string, cliente>();
            Dictionary<string, lancamentosClientes> dicLancamentosClientes =
                new Dictionary<string, lancamentosClientes>();
            string fileClientes = this.txtArquivoClientes.Text;
            string fileEnderecoClientes = this.txtArquivoEnderecoClientes.Text;
            string fileMovimentoDiario =
                this.txtArquivoSaqueDeposito.Text;
            string fileOperacoes = this.txtArquivoOperacoes.Text;

            /*Validações do arquivo*/
            if (fileClientes.Equals("") || fileEnderecoClientes.Equals("")) {
                MessageBox.Show(
                    "Arquivos obrigatórios:" + Environment.NewLine + "- Clientes" + Environment.NewLine + "- Endereço de Clientes", "Aetnção!!!",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else if (fileMovimentoDiario.Equals("") && fileOperacoes.Equals("")) {
                MessageBox.Show("Pelo menos um arquivo deve ser informado:" + Environment.NewLine + "- Saque e Depósito" + Environment.NewLine + "- Informações de Operações", "Aetnção!!!",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else {
                ArrayList arquivoCliente = new ArrayList();
                arquivoCliente = LerArquivo(fileClientes);
                ArrayList arquivoEndereco = new ArrayList();
                arquivoEndereco = LerArquivo(fileEnderecoClientes);
                // Optional files start as empty lists, so their loops below run zero times when no
                // path was given.
                ArrayList arquivoDiario = new ArrayList();
                if (!fileMovimentoDiario.Equals(""))
                    arquivoDiario = LerArquivo(fileMovimentoDiario);
                ArrayList arquivoOperacoes = new ArrayList();
                if (!fileOperacoes.Equals(""))
                    arquivoOperacoes = LerArquivo(fileOperacoes);

                /*Informações do cliente*/
                foreach (string r in arquivoCliente) {
                    // Every non-blank line is treated as a data row, including any header line.
                    // Column 0 is the name, 2 is the id and 4 is the document. A row with fewer
                    // than five fields throws.
                    if (!r.Equals("")) {
                        string[] clientes = r.Split(';');
                        string nome = clientes[0];
                        string idCustomer = clientes[2];
                        string documento = clientes[4];
                        cliente c = new cliente();
                        c.Nome = nome;
                        c.IdCustomer = idCustomer;
                        c.Documento = documento;
                        cliente c1 = new cliente();
                        // The first row for an id wins; later rows with the same id are ignored.
                        bool isTrue = dicCliente.TryGetValue(idCustomer, out c1);
                        if (isTrue == false) {
                            dicCliente.Add(idCustomer, c);
                        }
                    }
                }
                /*Informações do endereço do cliente*/
                foreach (string e in arquivoEndereco) {
                    if (!e.Equals("")) {
                        string[] enderecos = e.Split(';');
                        // Columns 1, 9, 10 and 11 are used. Rows for ids not in the customer file
                        // are skipped. If an id has several address rows, the last one sets
                        // Endereco.
                        string idCustomer = enderecos[1];
                        string cidade = enderecos[9];
                        string pais = enderecos[10];
                        string estado = enderecos[11];
                        cliente c = new cliente();
                        bool isTrue = dicCliente.TryGetValue(idCustomer, out c);
                        if (isTrue == true) {
                            dicCliente.Remove(idCustomer);
                            // Stored as "country,state,city", for example pais "BR", estado "SP",
                            // cidade "Campinas" gives "BR,SP,Campinas".
                            c.Endereco = pais + "," + estado + "," + cidade;
                            dicCliente.Add(idCustomer, c);
                        }
                    }
                }
                /*Entradas em espécie e saida*/
                foreach (string d in arquivoDiario) {
                    if (!d.Equals("")) {
                        string[] diario = d.Split(';');
                        // The customer id is in column 33 and the amount in column 15. The account
                        // is in column 13 and the entry type in column 6.
                        string idCustomer = diario[33];
                        // Dots are removed and the rest is parsed with the current culture. Under
                        // a comma-decimal culture "1.234,56" becomes "1234,56" and then 1234.56.
                        // Text that is not a number throws FormatException.
                        double valor = Convert.ToDouble(diario[15].Replace(".", ""));
                        string debitCredit = diario[6];
                        string numConta = diario[13];
                        lancamentosClientes l = new lancamentosClientes();
                        // The first row for an id creates the entry and fixes its account number;
                        // later rows only add to the totals.
                        bool isTrue = dicLancamentosClientes.TryGetValue(idCustomer, out l);
                        if (isTrue == false) {
                            lancamentosClientes l1 = new lancamentosClientes();
                            l1.IdCustomer = idCustomer;
                            // The type compares case-insensitively after trimming; "HOUSE" counts
                            // as credit, and any other value counts as debit.
                            if (debitCredit.Trim().ToUpper().Equals("HOUSE")) {
                                l1.Credito = valor;
                                l1.Debito = 0;
                                l1.Numconta = numConta;
                            } else {
                                l1.Credito = 0;
                                l1.Debito = valor;
                                l1.Numconta = numConta;
                            }
                            dicLancamentosClientes.Add(idCustomer, l1);
                        } else {
                            // Remove and Add put back the same object under the same key, so the
                            // net effect is updating l in place.
                            dicLancamentosClientes.Remove(idCustomer);
                            if (debitCredit.Trim().ToUpper().Equals("HOUSE")) {
                                l.Credito = l.Credito + valor;
                            } else {
                                l.Debito = l.Debito + valor;
                            }
                            dicLancamentosClientes.Add(idCustomer, l);
                        }
                    }
                }
                /*Movimentações*/
                foreach (string d in arquivoOperacoes) {
                    if (!d.Equals("")) {
                        string[] diario = d.Split(';');
                        // Here the id is in column 0, and the amounts in columns 13, 17 and 18 are
                        // parsed like the deposit amount.
                        string idCustomer = diario[0];
                        double valorCredito = Convert.ToDouble(diario[13].Replace(".", ""));
                        double valorDebito = Convert.ToDouble(diario[17].Replace(".", ""));
                        double valorIof = Convert.ToDouble(diario[18].Replace(".", ""));
                        lancamentosClientes l = new lancamentosClientes();
                        bool isTrue = dicLancamentosClientes.TryGetValue(idCustomer, out l);
                        if (isTrue == false) {
                            // An entry first created from this file has no account number, so
                            // Numconta stays null and prints as an empty field.
                            lancamentosClientes l1 = new lancamentosClientes();
                            l1.IdCustomer = idCustomer;
                            // Each of the three values is routed by its own sign: values at or
                            // below zero add their absolute value to Debito, and positive values
                            // add to Credito. For example 100, -30 and -2 give Credito 100 and
                            // Debito 32; a zero adds nothing.
                            if (valorCredito <= 0) {
                                l1.Debito = l1.Debito + Math.Abs(valorCredito);
                            }
                            if (valorDebito <= 0) {
                                l1.Debito = l1.Debito + Math.Abs(valorDebito);
                            }
                            if (valorIof <= 0) {
                                l1.Debito = l1.Debito + Math.Abs(valorIof);
                            }
                            if (valorCredito > 0) {
                                l1.Credito = l1.Credito + Math.Abs(valorCredito);
                            }
                            if (valorDebito > 0) {
                                l1.Credito = l1.Credito + Math.Abs(valorDebito);
                            }
                            if (valorIof > 0) {
                                l1.Credito = l1.Credito + Math.Abs(valorIof);
                            }

                            dicLancamentosClientes.Add(idCustomer, l1);
                        } else {
                            dicLancamentosClientes.Remove(idCustomer);
                            // Same sign rules as above, applied on top of totals that may already
                            // hold deposit/withdrawal amounts for this id.
                            if (valorCredito <= 0) {
                                l.Debito = l.Debito + Math.Abs(valorCredito);
                            }
                            if (valorDebito <= 0) {
                                l.Debito = l.Debito + Math.Abs(valorDebito);
                            }
                            if (valorIof <= 0) {
                                l.Debito = l.Debito + Math.Abs(valorIof);
                            }
                            if (valorCredito > 0) {
                                l.Credito = l.Credito + Math.Abs(valorCredito);
                            }
                            if (valorDebito > 0) {
                                l.Credito = l.Credito + Math.Abs(valorDebito);
                            }
                            if (valorIof > 0) {
                                l.Credito = l.Credito + Math.Abs(valorIof);
                            }
                            dicLancamentosClientes.Add(idCustomer, l);
                        }
                    }
                }

                /*inicio*/
                StringBuilder movimento = new StringBuilder();
                // Only customers that have totals produce a line; ids that appear only in movement
                // files, or customers with no movements, are left out.
                foreach (KeyValuePair<string, cliente> kvp in dicCliente) {
                    string idCustomer = kvp.Value.IdCustomer.ToString();
                    lancamentosClientes l = new lancamentosClientes();
                    bool isTrue = dicLancamentosClientes.TryGetValue(idCustomer, out l);
                    if (isTrue == true) {
                        // A document of exactly 11 characters gives type "1"; any other length
                        // gives "2".
                        string tipocliente = kvp.Value.Documento.Length == 11 ? "1" : "2";
                        // The year/month text is copied as typed, with no format check.
                        string anomes = txtAnomes.Text;
                        // Aqui monta CCS com as informações da OECD605.
                        string ccsM =
                            cnpjDeclarante + ";" +
                            tipocliente + ";" + 
                            kvp.Value.Documento + ";" +
                            kvp.Value.Nome.Trim() + ";" +
                            ";" + (kvp.Value.Endereco ?? "").Trim() + ";BR;" + 
                            "BR;BR;" + 
                            anomes + ";BR;1;199;OECD605;" +
                            l.Numconta + ";1;BRL;1;" +
                            ";;;" +
                            l.Credito.ToString("N2") + ";" +
                            l.Debito.ToString("N2") + ";0;0;0;0;0;";
                        // Adds one more separator, so every line ends with an empty final field.
                        ccsM = ccsM + ";";
                        movimento.AppendLine(ccsM);
                    }
                }
                /*fim*/

                /*Local para salvar o arquivo ou selecionar o local onde salva*/
                if (txtSalvar.Text.Equals("")) {
                    // With no output folder set, the user is asked for one; cancelling returns
                    // here, so the computed lines are discarded and no file is written.
                    MessageBox.Show("Informe o caminho onde será salvo os dados.", "Atenção!!!",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    FolderBrowserDialog salvar = new FolderBrowserDialog();
                    if (salvar.ShowDialog() != DialogResult.OK) {
                        return;
                    }
                    string getPath = salvar.SelectedPath;
                    txtSalvar.Text = getPath;
                }
                /*Arquivo para movimentação*/
                StreamWriter writer = new StreamWriter(this.txtSalvar.Text + "\\" + "arqMovimento.csv");
                // The file is named arqMovimento.csv inside the folder and overwritten if it
                // exists. It is written with StreamWriter's default UTF-8, while the inputs are
                // read with Encoding.Default. The text already ends with a line break, so
                // WriteLine leaves one blank line at the end.
                writer.WriteLine(movimento.ToString());
                writer.Close();

                MessageBox.Show("Processo finalizado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                /*fim*/
            }
        }

        /// <summary>
        /// Fills the address path; this file is mandatory, along with the customer file.
        /// </summary>
        private void btnBuscaEnderecoCliente_Click(object sender, EventArgs e) {
            OpenFileDialog fileCsv = new OpenFileDialog();
            fileCsv.Filter = "CSV Files (*.csv)|*.csv";
            fileCsv.FilterIndex = 0; // Isto define o valor padrão do filtro
            fileCsv.DefaultExt = "csv";

            if (fileCsv.ShowDialog() == DialogResult.OK) {
                if (!string.Equals(
                         System.IO.Path.GetExtension(fileCsv.FileName), ".csv",
                         StringComparison.OrdinalIgnoreCase)) {
                    MessageBox.Show(
                        "O tipo de arquivo selecionado não é suportado. Você deve selecionar um CSV.",
                        "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtArquivoEnderecoClientes.Text = "";
                } else {
                    this.txtArquivoEnderecoClientes.Text = fileCsv.FileName;
                }
            }
        }

        /// <summary>
        /// Runs the whole join synchronously on the UI thread, so the form does not respond until
        /// processaDados returns.
        /// </summary>
        private void btnProcessaDados_Click(object sender, EventArgs e) {
            processaDados();
        }

        /*Lê o arquivo separando por linhas*/
        public ArrayList LerArquivo(string arquivo) {
            // Reads until ReadLine returns null and keeps every line, blanks included; callers
            // skip blank lines themselves. A missing or locked file throws from the constructor.
            StreamReader parametros = new StreamReader(arquivo, Encoding.Default);
            string linha = "";
            ArrayList lerArquivo = new ArrayList();
            while (linha != null) {
                linha = parametros.ReadLine();
                if (linha != null)
                    lerArquivo.Add(linha);
            }

            parametros.Close();
            return lerArquivo;
        }

        /// <summary>
        /// The dialog result is not checked. Cancelling a new dialog leaves SelectedPath empty,
        /// which clears the box, and then processaDados asks for a folder again.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e) {
            FolderBrowserDialog salvar = new FolderBrowserDialog();
            salvar.ShowDialog();
            string getPath = salvar.SelectedPath;
            txtSalvar.Text = getPath;
        }

        /// <summary>
        /// Releases the designer component container, if one was created, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form. The four path boxes and the output folder box are disabled, so only the
        /// browse buttons can fill them, while txtAnomes stays editable. Button images come from
        /// the form's resource file.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_juncao_sytero));
            this.btnBuscaCliente = new Button();
            this.txtArquivoClientes = new TextBox();
            this.btnBuscaSaqueDeposito = new Button();
            this.txtArquivoSaqueDeposito = new TextBox();
            this.btnBuscaOperacoes = new Button();
            this.txtArquivoOperacoes = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.btnBuscaEnderecoCliente = new Button();
            this.txtArquivoEnderecoClientes = new TextBox();
            this.btnProcessaDados = new Button();
            this.label5 = new Label();
            this.txtSalvar = new TextBox();
            this.btnSalvar = new Button();
            this.label6 = new Label();
            this.txtAnomes = new TextBox();
            this.SuspendLayout();
            // 
            // btnBuscaCliente
            // 
            this.btnBuscaCliente.FlatStyle = FlatStyle.Flat;
            this.btnBuscaCliente.Image = ((Image)(resources.GetObject("btnBuscaCliente.Image")));
            this.btnBuscaCliente.Location = new Point(370, 25);
            this.btnBuscaCliente.Name = "btnBuscaCliente";
            this.btnBuscaCliente.Size = new Size(31, 23);
            this.btnBuscaCliente.TabIndex = 235;
            this.btnBuscaCliente.UseVisualStyleBackColor = true;
            this.btnBuscaCliente.Click += new EventHandler(this.btnBuscaCliente_Click);
            // 
            // txtArquivoClientes
            // 
            this.txtArquivoClientes.Enabled = false;
            this.txtArquivoClientes.Location = new Point(12, 27);
            this.txtArquivoClientes.Name = "txtArquivoClientes";
            this.txtArquivoClientes.Size = new Size(352, 20);
            this.txtArquivoClientes.TabIndex = 234;
            // 
            // btnBuscaSaqueDeposito
            // 
            this.btnBuscaSaqueDeposito.FlatStyle = FlatStyle.Flat;
            this.btnBuscaSaqueDeposito.Image = ((Image)(resources.GetObject("btnBuscaSaqueDeposito.Image")));
            this.btnBuscaSaqueDeposito.Location = new Point(370, 115);
            this.btnBuscaSaqueDeposito.Name = "btnBuscaSaqueDeposito";
            this.btnBuscaSaqueDeposito.Size = new Size(31, 23);
            this.btnBuscaSaqueDeposito.TabIndex = 237;
            this.btnBuscaSaqueDeposito.UseVisualStyleBackColor = true;
            this.btnBuscaSaqueDeposito.Click += new EventHandler(this.btnBuscaSaqueDeposito_Click);
            // 
            // txtArquivoSaqueDeposito
            // 
            this.txtArquivoSaqueDeposito.Enabled = false;
            this.txtArquivoSaqueDeposito.Location = new Point(12, 117);
            this.txtArquivoSaqueDeposito.Name = "txtArquivoSaqueDeposito";
            this.txtArquivoSaqueDeposito.Size = new Size(352, 20);
            this.txtArquivoSaqueDeposito.TabIndex = 236;
            // 
            // btnBuscaOperacoes
            // 
            this.btnBuscaOperacoes.FlatStyle = FlatStyle.Flat;
            this.btnBuscaOperacoes.Image = ((Image)(resources.GetObject("btnBuscaOperacoes.Image")));
            this.btnBuscaOperacoes.Location = new Point(370, 158);
            this.btnBuscaOperacoes.Name = "btnBuscaOperacoes";
            this.btnBuscaOperacoes.Size = new Size(31, 23);
            this.btnBuscaOperacoes.TabIndex = 239;
            this.btnBuscaOperacoes.UseVisualStyleBackColor = true;
            this.btnBuscaOperacoes.Click += new EventHandler(this.btnBuscaOperacoes_Click);
            // 
            // txtArquivoOperacoes
            // 
            this.txtArquivoOperacoes.Enabled = false;
            this.txtArquivoOperacoes.Location = new Point(12, 160);
            this.txtArquivoOperacoes.Name = "txtArquivoOperacoes";
            this.txtArquivoOperacoes.Size = new Size(352, 20);
            this.txtArquivoOperacoes.TabIndex = 238;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(104, 13);
            this.label1.TabIndex = 240;
            this.label1.Text = "Informações clientes";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 101);
            this.label2.Name = "label2";
            this.label2.Size = new Size(190, 13);
            this.label2.TabIndex = 241;
            this.label2.Text = "Movimentação de Saques e Depósitos";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 145);
            this.label3.Name = "label3";
            this.label3.Size = new Size(135, 13);
            this.label3.TabIndex = 242;
            this.label3.Text = "Informações de Operações";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 57);
            this.label4.Name = "label4";
            this.label4.Size = new Size(152, 13);
            this.label4.TabIndex = 246;
            this.label4.Text = "Informações endereço clientes";
            // 
            // btnBuscaEnderecoCliente
            // 
            this.btnBuscaEnderecoCliente.FlatStyle = FlatStyle.Flat;
            this.btnBuscaEnderecoCliente.Image = ((Image)(resources.GetObject("btnBuscaEnderecoCliente.Image")));
            this.btnBuscaEnderecoCliente.Location = new Point(370, 71);
            this.btnBuscaEnderecoCliente.Name = "btnBuscaEnderecoCliente";
            this.btnBuscaEnderecoCliente.Size = new Size(31, 23);
            this.btnBuscaEnderecoCliente.TabIndex = 245;
            this.btnBuscaEnderecoCliente.UseVisualStyleBackColor = true;
            this.btnBuscaEnderecoCliente.Click += new EventHandler(this.btnBuscaEnderecoCliente_Click);
            // 
            // txtArquivoEnderecoClientes
            // 
            this.txtArquivoEnderecoClientes.Enabled = false;
            this.txtArquivoEnderecoClientes.Location = new Point(12, 73);
            this.txtArquivoEnderecoClientes.Name = "txtArquivoEnderecoClientes";
            this.txtArquivoEnderecoClientes.Size = new Size(352, 20);
            this.txtArquivoEnderecoClientes.TabIndex = 244;
            // 
            // btnProcessaDados
            // 
            this.btnProcessaDados.Location = new Point(12, 312);
            this.btnProcessaDados.Name = "btnProcessaDados";
            this.btnProcessaDados.Size = new Size(389, 23);
            this.btnProcessaDados.TabIndex = 247;
            this.btnProcessaDados.Text = "Processa Dados CSV";
            this.btnProcessaDados.UseVisualStyleBackColor = true;
            this.btnProcessaDados.Click += new EventHandler(this.btnProcessaDados_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 202);
            this.label5.Name = "label5";
            this.label5.Size = new Size(75, 13);
            this.label5.TabIndex = 249;
            this.label5.Text = "Salvar arquivo";
            // 
            // txtSalvar
            // 
            this.txtSalvar.Enabled = false;
            this.txtSalvar.Location = new Point(12, 217);
            this.txtSalvar.Name = "txtSalvar";
            this.txtSalvar.Size = new Size(352, 20);
            this.txtSalvar.TabIndex = 248;
            // 
            // btnSalvar
            // 
            this.btnSalvar.FlatStyle = FlatStyle.Flat;
            this.btnSalvar.Image = ((Image)(resources.GetObject("btnSalvar.Image")));
            this.btnSalvar.Location = new Point(370, 215);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(31, 23);
            this.btnSalvar.TabIndex = 250;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 253);
            this.label6.Name = "label6";
            this.label6.Size = new Size(51, 13);
            this.label6.TabIndex = 251;
            this.label6.Text = "Ano/Mês";
            // 
            // txtAnomes
            // 
            this.txtAnomes.Location = new Point(15, 269);
            this.txtAnomes.Name = "txtAnomes";
            this.txtAnomes.Size = new Size(72, 20);
            this.txtAnomes.TabIndex = 252;
            // 
            // view_juncao_sytero
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(424, 421);
            this.Controls.Add(this.txtAnomes);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtSalvar);
            this.Controls.Add(this.btnProcessaDados);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnBuscaEnderecoCliente);
            this.Controls.Add(this.txtArquivoEnderecoClientes);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBuscaOperacoes);
            this.Controls.Add(this.txtArquivoOperacoes);
            this.Controls.Add(this.btnBuscaSaqueDeposito);
            this.Controls.Add(this.txtArquivoSaqueDeposito);
            this.Controls.Add(this.btnBuscaCliente);
            this.Controls.Add(this.txtArquivoClientes);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_juncao_sytero";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Build files Sytero";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
