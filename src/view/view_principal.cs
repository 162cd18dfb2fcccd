/*
 * Drives the main window: it loads the database settings, runs the login dialog, and keeps an
 * "active" declarante and declarado in public fields that every menu and toolbar handler copies
 * into a child dialog before showing it. LoadInfoDB must run first because it sets banco, which
 * GetDeclarante needs to pick between MySQL and SQL Server syntax. GetDeclarante fills the
 * declarante fields and reloads the per-declarante configuration (LGPD flag, XML folder). It also
 * reads or creates an encrypted control record that decides whether contra_chave is on for at most
 * 30 days, checked against network time. MontaArvore turns the declarante's rows in several tables
 * into a nested TreeView.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using efinanceira.classe;
using System.Diagnostics;
using System.Net;
using MySql.Data.MySqlClient;
namespace efinanceira.view
{
    public partial class view_principal : Form
    {
        /// <summary>
        /// Id of the logged-in user, taken trimmed from the login dialog and passed as idUser to
        /// most child dialogs; it is replaced on every re-login.
        /// </summary>
        public string id_user;
        public string nome_user;
        /// <summary>
        /// Admin flag from the login dialog; the handlers grant admin-only dialogs only when it
        /// equals exactly "S".
        /// </summary>
        public string adm_user;
        /// <summary>
        /// Database type from the fifth field of config.txt; GetDeclarante compares it with "MYSQL"
        /// and "SQL SERVER" to choose identifier quoting, and several dialogs receive it as their
        /// banco field.
        /// </summary>
        public string banco;
        /// <summary>
        /// Used here only to fill the default-printer label in the status bar.
        /// </summary>
        funcoes funn = new funcoes();
        /// <summary>
        /// Shared query helper for this form; executeQuery returns a DataTable, and
        /// executeQueryComStringRetorno returns a string whose empty value is treated as "no row".
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Active declarante: an empty id means none is active, and most handlers refuse to open
        /// their dialog in that case by comparing it with "". The other four fields are filled
        /// together with the id and cleared together with it.
        /// </summary>
        public string id_declarante = "";
        public string codigo_declarante = "";
        public string cnpj_declarante = "";
        public string giin_declarante = "";
        public string nome_declarante = "";
        /// <summary>
        /// Active declarado, chosen with toolStripButton6 and cleared by toolStripButton7,
        /// toolStripButton8 or a failed choice. Dialogs that work on accounts, exchange, pension or
        /// owners receive these values even when they are empty.
        /// </summary>
        public string id_declarado = "";
        public string codigo_declarado = "";
        public string tpni_declarado = "";
        public string numni_declarado = "";
        public string nome_declarado = "";
        /// <summary>
        /// True only when the control record's flag decrypts to "SIM", network time was obtained,
        /// and that time is not past the 30-day limit. It is handed to the XML generation, signing
        /// and transmission dialogs, and it blocks the licence and lote menus.
        /// </summary>
        public bool contra_chave = false;
        /// <summary>
        /// Connection settings split from the decrypted config.txt in the order
        /// server;schema;user;password;type. Only _servidor and _schema are shown, in the window
        /// title.
        /// </summary>
        public string _servidor = "";
        public string _schema = "";
        public string _usuario = "";
        public string _senha = "";
        public string _tipoDB = "";
        /// <summary>
        /// Per-declarante flag read by LoadConfigsLGPD: "S" blocks the data tree and several
        /// reports, and "N" lets the declarado label show the NI number. Before any declarante is
        /// loaded it is "", which passes the "S" checks but hides the NI number, because that
        /// branch tests for "N".
        /// </summary>
        private string LGPD = "";
        /// <summary>
        /// Folder for generated XML, taken from field 11 of the declarante's configuration row.
        /// btnXML_Click uses it as the base folder and falls back to the startup path when it is
        /// still empty.
        /// </summary>
        private string localGeraXml = "";
        /// <summary>
        /// Encrypts values before they are compared with the control table and decrypts config.txt,
        /// the control flag and the activation date.
        /// </summary>
        Crypt crypt = new Crypt();
        public view_principal()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Startup sequence: settings, login, choice of active declarante, then the status-bar
        /// labels. Each dialog is modal, so its public result fields are read only after it closes.
        /// </summary>
        private void view_principal_Load(object sender, EventArgs e)
        {
            // Must come before GetDeclarante, which reads banco; if config.txt is missing,
            // File.ReadAllText throws here and the form does not finish loading.
            LoadInfoDB();
            view_login login = new view_login();
            login.ShowDialog();
            id_user = login.id_ret.Trim();
            nome_user = login.nome_ret;
            adm_user = login.admin_ret;
            id_declarante = login.id_declarante;

            // The "LOGIN" path re-reads the declarante row by id, so the code, CNPJ, GIIN and name
            // are filled even though the login dialog supplied only the id.
            if (!id_declarante.Equals("")) //Se login vier com declarante já atiado
            {
                GetDeclarante("LOGIN");
            }
            else //Se login vier sem declarante já atiado
            {
                // With no declarante from the login, the user is sent to the declarante register,
                // and whatever id it leaves in id_declarante becomes the active one.
                // cnpj_declarante is still empty at this point, so the dialog receives "".
                view_declarante principal = new view_declarante();
                principal.nomeUser = nome_user;
                principal.idUser = id_user;
                principal.cnpj_declarante = cnpj_declarante;
                principal.ShowDialog();
                id_declarante = principal.id_declarante;
                // The warning does not stop startup: GetDeclarante("LOGIN") still runs, and with
                // an empty id it takes its else branch and clears every declarante field and the
                // label.
                if (string.IsNullOrEmpty(id_declarante))
                    MessageBox.Show("Nenhum Declarante está travado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                GetDeclarante("LOGIN");
            }
            // Title holds the user id and name plus server and schema. GetDeclarante may already
            // have set a title that includes the contra-chave state, and this line overwrites it
            // without that part.
            this.Text = "CYRERIX e-Financeira | ID: " + id_user.Trim() + " - USER : " + nome_user.Trim() + " | SERVIDOR : " + _servidor + " / SCHEMA : " + _schema;
            lblEstacao.Text = Environment.MachineName.ToString();
            string strHostName = Dns.GetHostName();
            IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);
            // Shows index 1 when the host resolves to two or more addresses and index 0 otherwise.
            // With three addresses the second one is shown; an empty AddressList would make the
            // indexing throw.
            lblIP.Text = ipEntry.AddressList[ipEntry.AddressList.Length > 1 ? 1 : 0].ToString();
            lblImpressora.Text = funn.GetDefaultPrint();
            string currentDirectory = System.Windows.Forms.Application.StartupPath;
            string caminhoImagem = currentDirectory + "/pdf/Atualização_efinanceira_3.00.0025.pdf";
        }

        /// <summary>
        /// Opens the declarante register for browsing or editing only; unlike the path in
        /// view_principal_Load, it does not read back id_declarante, so the active declarante stays
        /// the same after it closes.
        /// </summary>
        private void declaranteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_declarante principal = new view_declarante();
            principal.nomeUser = nome_user;
            principal.idUser = id_user;
            principal.cnpj_declarante = cnpj_declarante;
            principal.ShowDialog();
        }

        /// <summary>
        /// Toolbar twin of declaranteToolStripMenuItem_Click, with the same fields and the same
        /// result: the active declarante is not changed.
        /// </summary>
        private void btnDeclarantes_Click(object sender, EventArgs e)
        {
            view_declarante principal = new view_declarante();
            principal.nomeUser = nome_user;
            principal.idUser = id_user;
            principal.cnpj_declarante = cnpj_declarante;
            principal.ShowDialog();
        }

        /// <summary>
        /// Opens the abertura dialog for the active declarante. It follows the guard used by most
        /// handlers: an empty id shows a stop message and no dialog is created.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_abertura abertura = new view_abertura();
                abertura.idUser = id_user;
                abertura.nomeUser = nome_user;
                abertura.id_declarante = id_declarante;
                abertura.nome_declarante = nome_declarante;
                abertura.ShowDialog();
            }
        }

        /// <summary>
        /// Menu twin of button1_Click, passing the same four fields.
        /// </summary>
        private void aberturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_abertura abertura = new view_abertura();
                abertura.idUser = id_user;
                abertura.nomeUser = nome_user;
                abertura.id_declarante = id_declarante;
                abertura.nome_declarante = nome_declarante;
                abertura.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the fechamento dialog; unlike the abertura handlers it also passes the CNPJ of the
        /// active declarante.
        /// </summary>
        private void fechamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_fechamento fe = new view_fechamento();
                fe.cnpj_declarante = cnpj_declarante;
                fe.idUser = id_user;
                fe.nomeUser = nome_user;
                fe.id_declarante = id_declarante;
                fe.nome_declarante = nome_declarante;
                fe.ShowDialog();
            }
        }

        /// <summary>
        /// Toolbar twin of fechamentoToolStripMenuItem_Click, with identical fields.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_fechamento fe = new view_fechamento();
                fe.cnpj_declarante = cnpj_declarante;
                fe.idUser = id_user;
                fe.nomeUser = nome_user;
                fe.id_declarante = id_declarante;
                fe.nome_declarante = nome_declarante;
                fe.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the patrocinado dialog for the active declarante with the user's id and name.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_patrocinado fe = new view_patrocinado();
                fe.idUser = id_user;
                fe.nomeUser = nome_user;
                fe.id_declarante = id_declarante;
                fe.nome_declarante = nome_declarante;
                fe.ShowDialog();
            }

        }

        /// <summary>
        /// Menu path to the patrocinado dialog, with the same guard and fields as button3_Click.
        /// </summary>
        private void patrocinadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_patrocinado fe = new view_patrocinado();
                fe.idUser = id_user;
                fe.nomeUser = nome_user;
                fe.id_declarante = id_declarante;
                fe.nome_declarante = nome_declarante;
                fe.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the intermediario dialog for the active declarante; the intermediario menu item
        /// below sets the same fields.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_intermediario inter = new view_intermediario();
                inter.idUser = id_user;
                inter.nomeUser = nome_user;
                inter.id_declarante = id_declarante;
                inter.nome_declarante = nome_declarante;
                inter.ShowDialog();
            }
        }

        private void intermediárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_intermediario inter = new view_intermediario();
                inter.idUser = id_user;
                inter.nomeUser = nome_user;
                inter.id_declarante = id_declarante;
                inter.nome_declarante = nome_declarante;
                inter.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the declarado register scoped to the active declarante; the selected declarado is
        /// not read back, so toolStripButton6 remains the only way to make one active.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_declarado declarado = new view_declarado();
                declarado.idUser = id_user;
                declarado.nomeUser = nome_user;
                declarado.id_declarante = id_declarante;
                declarado.nome_declarante = nome_declarante;
                declarado.ShowDialog();
            }

        }

        /// <summary>
        /// Passes only the declarante id and name, so the dialog's idUser and nomeUser keep
        /// whatever values it starts with.
        /// </summary>
        private void declaradosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_declarado declarado = new view_declarado();
                declarado.id_declarante = id_declarante;
                declarado.nome_declarante = nome_declarante;
                declarado.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the proprietario dialog with the active declarado; the guard checks only the
        /// declarante, so an empty declarado id and name are passed when none is chosen.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_proprietario proprietario = new view_proprietario();
                proprietario.idUser = id_user;
                proprietario.nomeUser = nome_user;
                proprietario.id_declarado = id_declarado;
                proprietario.nome_declarado = nome_declarado;
                proprietario.id_declarante = id_declarante;
                proprietario.ShowDialog();
            }
        }

        private void proprietáriosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_proprietario proprietario = new view_proprietario();
                proprietario.idUser = id_user;
                proprietario.id_declarado = id_declarado;
                proprietario.nomeUser = nome_user;
                proprietario.nome_declarado = nome_declarado;
                proprietario.id_declarante = id_declarante;
                proprietario.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the account-information dialog; it also receives banco (the database type) and the
        /// active declarado, which may be empty.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_infoconta conta = new view_infoconta();
                conta.idUser = id_user;
                conta.banco = banco;
                conta.nomeUser = nome_user;
                conta.id_declarado = id_declarado;
                conta.nome_declarado = nome_declarado;
                conta.id_declarante = id_declarante;
                conta.cnpj_declarante = cnpj_declarante;
                conta.ShowDialog();
            }
        }

        private void informaçõesContaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_infoconta conta = new view_infoconta();
                conta.idUser = id_user;
                conta.banco = banco;
                conta.nomeUser = nome_user;
                conta.id_declarado = id_declarado;
                conta.nome_declarado = nome_declarado;
                conta.id_declarante = id_declarante;
                conta.cnpj_declarante = cnpj_declarante;
                conta.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the exchange dialog with the same set of fields as the account handlers, including
        /// banco and the declarante's CNPJ.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_cambio cam = new view_cambio();
                cam.idUser = id_user;
                cam.banco = banco;
                cam.nomeUser = nome_user;
                cam.id_declarado = id_declarado;
                cam.nome_declarado = nome_declarado;
                cam.cnpj_declarante = cnpj_declarante;
                cam.id_declarante = id_declarante;
                cam.ShowDialog();
            }
        }

        private void câmbioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_cambio cam = new view_cambio();
                cam.idUser = id_user;
                cam.banco = banco;
                cam.nomeUser = nome_user;
                cam.id_declarado = id_declarado;
                cam.nome_declarado = nome_declarado;
                cam.id_declarante = id_declarante;
                cam.cnpj_declarante = cnpj_declarante;
                cam.ShowDialog();
            }
        }

        /// <summary>
        /// Opens view_visualizar only when the user answers Yes to the warning that it may take
        /// minutes; No does nothing.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)//Visualização XML
        {
            if (MessageBox.Show("Este processo pode demorar alguns minutos." + System.Environment.NewLine + "Deseja continuar ?", "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                view_visualizar vi = new view_visualizar();
                vi.ShowDialog();
            }
        }

        /// <summary>
        /// Starts the "ATIVA" path of GetDeclarante; the designer creates this button disabled and
        /// hidden.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            GetDeclarante("ATIVA");
        }

        /// <summary>
        /// Central routine that makes a declarante active. "ATIVA" takes the choice from a search
        /// dialog; "LOGIN" reloads the row for the id already held. If an id results, it loads
        /// configuration, runs the server check, updates the label and the tree, and sets
        /// contra_chave from the control record. If no id results, it clears the declarante fields.
        /// </summary>
        private void GetDeclarante(string acao)
        {
            if (acao.Equals("ATIVA"))
            {
                // Copies all five values from the search dialog without checking them; an empty id
                // then falls through to the clearing branch at the end.
                view_pesquisa_declarante decla = new view_pesquisa_declarante();
                decla.ShowDialog();

                id_declarante = decla.id;
                codigo_declarante = decla.codigo;
                cnpj_declarante = decla.cnpj;
                giin_declarante = decla.giin;
                nome_declarante = decla.nome;
            }
            // The id is placed in the SQL without quotes, so it must be plain numeric text for the
            // statement to parse. When no row matches, the fields keep their previous values.
            if (acao.Equals("LOGIN") && !string.IsNullOrEmpty(id_declarante))
            {
                string sql = "Select id,codigo,cnpj,giin,nome from declarante where id = " + id_declarante;
                DataTable dt = new DataTable();
                dt = conn.executeQuery(sql);
                if (dt.Rows.Count > 0)
                {
                    // Columns are read by position in the order of the SELECT list: id, codigo,
                    // cnpj, giin, nome.
                    id_declarante = dt.Rows[0][0].ToString();
                    codigo_declarante = dt.Rows[0][1].ToString();
                    cnpj_declarante = dt.Rows[0][2].ToString();
                    giin_declarante = dt.Rows[0][3].ToString();
                    nome_declarante = dt.Rows[0][4].ToString();
                }
            }
            // From here on a declarante id is present; the configuration and control record are
            // refreshed each time a declarante is activated, not only once at startup.
            if (!string.IsNullOrEmpty(id_declarante))
            {
                // Runs before the label and the tree so that LGPD and localGeraXml already match
                // the newly active declarante.
                LoadConfigsLGPD();
                // Hands the id to verificaServidor and runs its Executa before the label is
                // updated.
                verificaServidor VERIFICA = new verificaServidor();
                VERIFICA.id_declarante = id_declarante;
                VERIFICA.Executa();
                // Commas in the CNPJ and GIIN become dots for display; for example
                // "12,345,678/0001-90" is shown as "12.345.678/0001-90".
                lblDeclarante.Text = "CÓDIGO : " + codigo_declarante + " | NOME : " + nome_declarante.Trim() + " | CNPJ : " + cnpj_declarante.Replace(",", ".") + " | GIIN : " + giin_declarante.Replace(",", ".");
                // The tree is rebuilt only if it is already open, so switching declarante never
                // opens it by itself.
                if (treeViewDeclarante.Visible == true)
                {
                    MontaArvore();
                }
                // Looks up the control record. Both the stored id and the lookup value are
                // encrypted with crypt, so the comparison is done on encrypted text; the two
                // dialects differ only in quoting and letter case of the identifiers.
                string strSql = "";
                if (banco.Equals("MYSQL"))
                {
                    strSql = "Select `eihx7zil//dpqwc7bx2trq==` from `yxbsxfkvy0b+jbbrloq5pq==` where `eihx7zil//dpqwc7bx2trq==` = '" + crypt.Encrypt(id_declarante) + "'";
                }
                if (banco.Equals("SQL SERVER"))
                {
                    strSql = "Select [EiHX7Zil//dpQWC7bX2TrQ==] from [YXbsXfkvy0B+jBBrloq5PQ==] where [EiHX7Zil//dpQWC7bX2TrQ==] = '" + crypt.Encrypt(id_declarante) + "'";
                }
                // An empty result means no control record exists yet for this declarante.
                string emp = conn.executeQueryComStringRetorno(strSql);
                if (emp.Equals(""))
                {
                    // Creates the record from the encrypted id, the encrypted "cnpj|nome" pair,
                    // and an encrypted key built from the same pair plus a fixed literal suffix.
                    // In this pass contra_chave and its label are left unchanged.
                    string idCripto = crypt.Encrypt(id_declarante);
                    string empresaCripto = crypt.Encrypt(cnpj_declarante + "|" + nome_declarante);
                    string chaveCripto = crypt.Encrypt(cnpj_declarante + "|" + nome_declarante + "|SEGREDO_AQUI");
                    string insert = "";
                    if (banco.Equals("MYSQL"))
                    {
                        insert = "Insert into `efinanceira`.`yxbsxfkvy0b+jbbrloq5pq==` (`eihx7zil//dpqwc7bx2trq==`,`yxbsxfkvy0b+jbbrloq5pq==`,`mi/e99hlkq+veyu9gbqvwg==`) VALUES ('" + idCripto + @"','" + empresaCripto + @"','" + chaveCripto + "')";
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        insert = "Insert into [yxbsxfkvy0b+jbbrloq5pq==] ([EiHX7Zil//dpQWC7bX2TrQ==],[YXbsXfkvy0B+jBBrloq5PQ==],[mI/e99hlKq+VEyu9GBqVWg==]) VALUES ('" + idCripto + @"','" + empresaCripto + @"','" + chaveCripto + "')";
                    }
                    conn.executeCommand(insert);
                }
                else
                {
                    //Recupera os dados da tabela CYRERIX
                    string sqlControle = "";
                    // The declarante already has a record, so its full row is read to get the
                    // control flag and activation date.
                    if (banco.Equals("MYSQL"))
                    {
                        sqlControle = "Select * from `yxbsxfkvy0b+jbbrloq5pq==` where `eihx7zil//dpqwc7bx2trq==` = '" + crypt.Encrypt(id_declarante) + "'";
                    }
                    if (banco.Equals("SQL SERVER"))
                    {
                        sqlControle = "Select * from [YXbsXfkvy0B+jBBrloq5PQ==] where [EiHX7Zil//dpQWC7bX2TrQ==] = '" + crypt.Encrypt(id_declarante) + "'";
                    }
                    // SELECT * is read by position: column 4 holds the encrypted flag and column 5
                    // the encrypted activation date, so the table's column order must not change.
                    // Rows[0] is safe here because the lookup just above found the record.
                    DataTable dt = new DataTable();
                    dt = conn.executeQuery(sqlControle);


                    ///Declaração de Variáveis
                    var controle = dt.Rows[0][4].ToString();
                    var dataControle = dt.Rows[0][5].ToString();
                    // An empty flag column, including one blanked after expiry, leads directly to
                    // the deactivated branch.
                    if (!controle.Equals(""))
                    {
                        // Only a flag that decrypts to exactly "SIM" starts the date check; any
                        // other value deactivates.
                        if (crypt.Decrypt(controle).Equals("SIM")) //Controle
                        {
                            //Declaração de Variáveis                            
                            DateTime dataReturn = default(DateTime);
                            // The decrypted date is parsed with the current culture's rules. With
                            // activation on day D the limit is D+30: on day D+30 the key is still
                            // active, and on D+31 it expires, because the test below is a strict
                            // "greater than" on dates only.
                            DateTime dtInsert = Convert.ToDateTime(crypt.Decrypt(dataControle)).AddDays(30); //Data de bloqueio do controle
                            dataReturn = dtInsert;
                            dataOnline dm = new dataOnline();
                            DateTime dt2 = default(DateTime);
                            bool horaOnline = true;
                            // Time comes from dataOnline rather than the local clock; any
                            // exception from it means the key is ignored for this session, without
                            // changing the record.
                            try
                            {
                                dt2 = dm.GetNetworkTime();
                            }
                            catch (Exception)
                            {
                                horaOnline = false;
                                MessageBox.Show("Não foi possível obter a data do servidor de hora." + Environment.NewLine + "A Contra-Chave não será considerada.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                            if (!horaOnline)
                            {
                                contra_chave = false;
                                lblContraChave.Text = "Contra-Chave : DESATIVADO";
                            }
                            else if (dt2.Date > dataReturn.Date)
                            {
                                // Past the limit, both the flag and the date columns are blanked
                                // in the record. The next activation of this declarante then finds
                                // an empty flag and deactivates without another date check.
                                MessageBox.Show("Período de uso da Contra-Chave chegou ao" + Environment.NewLine + "limite de uso de 30 (trinta) dias." + Environment.NewLine + "Por favor entre em contato com o suporte pelo email :" + Environment.NewLine + "contato@suporte.example.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                string update = "";
                                if (banco.Equals("MYSQL"))
                                {
                                    update = "Update `yxbsxfkvy0b+jbbrloq5pq==` set `2pa7tbaby6d9unlkok7paw==` = '', `n5kwd3zedv0ku3hgtkr5kq==` = '' where `eihx7zil//dpqwc7bx2trq==` = '" + crypt.Encrypt(id_declarante) + "'";
                                }
                                if (banco.Equals("SQL SERVER"))
                                {
                                    update = "Update [YXbsXfkvy0B+jBBrloq5PQ==] set [2pa7tBAbY6d9unLkok7Paw==] = '', [N5Kwd3ZeDV0KU3hGTkr5KQ==] = '' where [EiHX7Zil//dpQWC7bX2TrQ==] = '" + crypt.Encrypt(id_declarante) + "'";
                                }
                                int executa = conn.executeCommand(update);
                                contra_chave = false;
                                lblContraChave.Text = "Contra-Chave : DESATIVADO";
                            }
                            else
                            {
                                // Still within the limit: the label shows the decrypted activation
                                // date, and the title is rebuilt to include that label.
                                lblContraChave.Text = "Contra-Chave : ATIVADO EM " + crypt.Decrypt(dataControle);
                                this.Text = "CYRERIX e-Financeira | ID: " + id_user.Trim() + " - USER : " + nome_user.Trim() + " | " + lblContraChave.Text.Trim() + " | SERVIDOR : " + _servidor + " / SCHEMA : " + _schema;
                                contra_chave = true;
                            }
                        }
                        else
                        {
                            // A flag other than "SIM" gives the same label, title and flag as an
                            // empty one.
                            lblContraChave.Text = "Contra-Chave : DESATIVADO";
                            this.Text = "CYRERIX e-Financeira | ID: " + id_user.Trim() + " - USER : " + nome_user.Trim() + " | " + lblContraChave.Text.Trim() + " | SERVIDOR : " + _servidor + " / SCHEMA : " + _schema;
                            contra_chave = false;
                        }
                    }
                    else
                    {
                        lblContraChave.Text = "Contra-Chave : DESATIVADO";
                        this.Text = "CYRERIX e-Financeira | ID: " + id_user.Trim() + " - USER : " + nome_user.Trim() + " | " + lblContraChave.Text.Trim() + " | SERVIDOR : " + _servidor + " / SCHEMA : " + _schema;
                        contra_chave = false;
                    }
                }
            }
            else
            {
                // No id: every declarante field and the label are cleared. The declarado fields
                // are left as they were.
                lblDeclarante.Text = "";
                id_declarante = "";
                codigo_declarante = "";
                cnpj_declarante = "";
                giin_declarante = "";
                nome_declarante = "";
            }
        }

        /// <summary>
        /// Chooses the active declarado from the declarante's declarados; without an active
        /// declarante it only shows a hint.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            if (!id_declarante.Equals(""))
            {
                view_pesquisa_declarado decla = new view_pesquisa_declarado();
                decla.id_declarante = id_declarante;
                decla.idUser = id_user;
                decla.ShowDialog();

                // Values are copied from the search dialog as returned; tpni_declarado is always
                // reset to "".
                id_declarado = decla.id;
                codigo_declarado = decla.codigo;
                tpni_declarado = "";
                numni_declarado = decla.numni;
                nome_declarado = decla.nome;
                // A null id from the dialog resets every declarado field to "", so later
                // Equals("") checks on them work instead of failing on null.
                if (id_declarado != null)
                {
                    // The NI number appears only when LGPD is exactly "N"; "S" and the initial ""
                    // both show code and name only.
                    if (LGPD.Equals("N"))
                    {
                        lblDeclarado.Text = "CÓDIGO : " + codigo_declarado + " | NOME : " + nome_declarado.Trim() + " | NÚMERO NI : " + numni_declarado.Replace(",", ".");
                    }
                    else
                    {
                        lblDeclarado.Text = "CÓDIGO : " + codigo_declarado + " | NOME : " + nome_declarado.Trim();
                    }
                }
                else
                {
                    lblDeclarado.Text = "";
                    id_declarado = "";
                    codigo_declarado = "";
                    tpni_declarado = "";
                    numni_declarado = "";
                    nome_declarado = "";
                }
            }
            else
            {
                MessageBox.Show("Selecione primeiramente um Declarante.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Clears both the declarante and the declarado and hides and empties the tree. The "ATIVAR
        /// :" caption set here is replaced by btnAtivarArvore_Click the next time the tree is
        /// toggled.
        /// </summary>
        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            lblDeclarante.Text = "";
            id_declarante = "";
            codigo_declarante = "";
            cnpj_declarante = "";
            giin_declarante = "";
            nome_declarante = "";
            lblDeclarado.Text = "";
            id_declarado = "";
            codigo_declarado = "";
            tpni_declarado = "";
            numni_declarado = "";
            nome_declarado = "";
            treeViewDeclarante.Nodes.Clear();
            treeViewDeclarante.Visible = false;
            btnAtivarArvore.Text = "ATIVAR : Árvore de Dados do Declarante Travado";
        }

        /// <summary>
        /// Clears only the declarado; an open tree keeps showing the old declarado until it is
        /// rebuilt.
        /// </summary>
        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            lblDeclarado.Text = "";
            id_declarado = "";
            codigo_declarado = "";
            tpni_declarado = "";
            numni_declarado = "";
            nome_declarado = "";
        }

        /// <summary>
        /// Toggles the data tree. The checks run in order: LGPD "S" blocks first, then a missing
        /// declarante, then a missing declarado, so all three must pass before anything is drawn.
        /// </summary>
        private void btnAtivarArvore_Click(object sender, EventArgs e)
        {
            if (LGPD.Equals("S"))
            {
                MessageBox.Show("Visualização não disponível - LGPD.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (id_declarante.Equals(""))
            {
                MessageBox.Show("Não há Declarante travado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (id_declarado.Equals(""))
            {
                MessageBox.Show("Não há Declarado travado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                // Opening builds the tree from the database each time, and closing clears its
                // nodes, so no stale data is kept while it is hidden.
                if (treeViewDeclarante.Visible == false)
                {
                    treeViewDeclarante.Visible = true;
                    btnAtivarArvore.Text = "Árvore de Dados do Declarante Travado";
                    MontaArvore();
                }
                else
                {
                    treeViewDeclarante.Visible = false;
                    btnAtivarArvore.Text = "Árvore de Dados do Declarante Travado";
                    treeViewDeclarante.Nodes.Clear();
                }
            }
        }
        /// <summary>
        /// Rebuilds the tree for the active declarante. The root holds one child per matching
        /// declarante row, with five groups in fixed order: ABERTURAS, FECHAMENTOS, PATROCINADOS,
        /// INTERMEDIÁRIOS, DECLARADOS. Only the active declarado is listed, each with four
        /// subgroups: Proprietários, Informações da Conta, Câmbio, Previdência Privada. Children
        /// are reached by position, so the order of the Add calls must stay as it is.
        /// </summary>
        public void MontaArvore()
        {
            treeViewDeclarante.Nodes.Clear();
            // A local Conexao is used here instead of the form's field.
            Conexao conn = new Conexao();
            ImageList imglist = new ImageList();
            // Images are added in the order of the image indexes used below: 0 declarante, 1
            // abertura, 2 fechamento, 3 patrocinado, 4 intermediario, 5 declarado, 6 proprietario,
            // 7 conta, 8 cambio, 9 previdencia. Reordering them changes every node's icon.
            imglist.Images.Add(global::efinanceira.Properties.Resources.declarante16x161);
            imglist.Images.Add(global::efinanceira.Properties.Resources.abertura16x16);
            imglist.Images.Add(global::efinanceira.Properties.Resources.fechamento16x16);
            imglist.Images.Add(global::efinanceira.Properties.Resources.patrocinado16x161);
            imglist.Images.Add(global::efinanceira.Properties.Resources.intermediario16x161);
            imglist.Images.Add(global::efinanceira.Properties.Resources.declarados16x16);
            imglist.Images.Add(global::efinanceira.Properties.Resources.proprietario16x161);
            imglist.Images.Add(global::efinanceira.Properties.Resources.conta16x16);
            imglist.Images.Add(global::efinanceira.Properties.Resources.cambio16x161);
            imglist.Images.Add(global::efinanceira.Properties.Resources.previdencia16x162);
            treeViewDeclarante.ImageList = imglist;
            DataTable dt = new DataTable();
            // The id is unquoted here as in GetDeclarante. No matching row leaves the tree empty
            // and unexpanded.
            string strsql = "Select id,codigo,cnpj,nome From Declarante where id = " + id_declarante;
            dt = conn.executeQuery(strsql);
            if (dt.Rows.Count > 0)
            {
                TreeNode node = new TreeNode("DECLARANTES");
                node.ForeColor = Color.Blue;
                treeViewDeclarante.Nodes.Add(node);
                // The index i equals the child's position under the root because the tree was
                // cleared first and each pass adds exactly one child to Nodes[0].
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    treeViewDeclarante.Nodes[0].Nodes.Add("DECLARANTES", dt.Rows[i][0].ToString().Trim() + " | " + dt.Rows[i][1].ToString().Trim() + " - " + dt.Rows[i][2].ToString().Trim() + " - " + dt.Rows[i][3].ToString().Trim(), 0);

                    // Ordered by semester first and year second, so for years A < B the row
                    // (semester 1, year B) comes before (semester 2, year A).
                    strsql = "Select codigo,semestre,ano,cpf,nome From Abertura where id_declarante = '" + dt.Rows[i][0].ToString().Trim() + "'  order by semestre,ano";
                    DataTable abertura = conn.executeQuery(strsql);
                    // ABERTURAS is the first group added, so the rows below go to Nodes[0] of the
                    // declarante node.
                    treeViewDeclarante.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "ABERTURAS", 1).ForeColor = Color.Green;
                    for (int j = 0; j < abertura.Rows.Count; j++)
                    {
                        treeViewDeclarante.Nodes[0].Nodes[i].Nodes[0].Nodes.Add(j.ToString(), abertura.Rows[j][0].ToString().Trim() + " - Semestre : " + abertura.Rows[j][1].ToString().Trim() + " - Ano : " + abertura.Rows[j][2].ToString().Trim() + " - CPF : " + abertura.Rows[j][3].ToString().Trim() + " - Nome : " + abertura.Rows[j][4].ToString().Trim(), 1);
                    }
                    // Second group, so fechamento rows go to Nodes[1].
                    treeViewDeclarante.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "FECHAMENTOS", 2).ForeColor = Color.Red;
                    strsql = "Select codigo,semestre,ano,situacao,reportarcrs,reportarfatca From Fechamento where id_declarante = '" + dt.Rows[i][0].ToString().Trim() + "'  order by semestre,ano";
                    DataTable fechamento = conn.executeQuery(strsql);
                    for (int j = 0; j < fechamento.Rows.Count; j++)
                    {
                        treeViewDeclarante.Nodes[0].Nodes[i].Nodes[1].Nodes.Add(j.ToString(), fechamento.Rows[j][0].ToString().Trim() + " - Semestre : " + fechamento.Rows[j][1].ToString().Trim() + " - Ano : " + fechamento.Rows[j][2].ToString().Trim() + " - Situação : " + fechamento.Rows[j][3].ToString().Trim() + " - Reportar CRS : " + fechamento.Rows[j][4].ToString().Trim() + " - Reportar FATCA : " + fechamento.Rows[j][5].ToString().Trim(), 2);
                    }
                    // Third group, Nodes[2], filled from Patrocinado ordered by code and name.
                    treeViewDeclarante.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "PATROCINADOS", 3).ForeColor = Color.Orange;
                    strsql = "Select codigo,cnpj,giin,nome From Patrocinado where id_declarante = '" + dt.Rows[i][0].ToString().Trim() + "'  order by codigo,nome";
                    DataTable patrocinador = conn.executeQuery(strsql);
                    for (int j = 0; j < patrocinador.Rows.Count; j++)
                    {
                        treeViewDeclarante.Nodes[0].Nodes[i].Nodes[2].Nodes.Add(j.ToString(), patrocinador.Rows[j][0].ToString().Trim() + " - CNPJ : " + patrocinador.Rows[j][1].ToString().Trim() + " - GIIN : " + patrocinador.Rows[j][2].ToString().Trim() + " - Nome : " + patrocinador.Rows[j][3].ToString().Trim(), 3);
                    }
                    // Fourth group, Nodes[3]; the query takes GIIN and NI number, and the label
                    // shows them in that order.
                    treeViewDeclarante.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "INTERMEDIÁRIOS", 4).ForeColor = Color.Gray;
                    strsql = "Select codigo,giin,numni,nome From Intermediario where id_declarante = '" + dt.Rows[i][0].ToString().Trim() + "'  order by codigo,nome";
                    DataTable inter = conn.executeQuery(strsql);
                    for (int j = 0; j < inter.Rows.Count; j++)
                    {
                        treeViewDeclarante.Nodes[0].Nodes[i].Nodes[3].Nodes.Add(j.ToString(), inter.Rows[j][0].ToString().Trim() + " - GINN : " + inter.Rows[j][1].ToString().Trim() + " - Número NI : " + inter.Rows[j][2].ToString().Trim() + " - Nome : " + inter.Rows[j][3].ToString().Trim(), 4);
                    }
                    // Fifth group, Nodes[4]. Its query filters by the active declarado's id, not
                    // by declarante, so it has at most that declarado. When GetDeclarante rebuilds
                    // an open tree with no declarado chosen, the group stays empty.
                    treeViewDeclarante.Nodes[0].Nodes[i].Nodes.Add(i.ToString(), "DECLARADOS", 5).ForeColor = Color.Purple;
                    strsql = "Select id,codigo,numni,nome From Declarado where id =  '" + id_declarado + "'  order by codigo,nome";
                    DataTable declarado = conn.executeQuery(strsql);
                    for (int j = 0; j < declarado.Rows.Count; j++)
                    {
                        // The declarado's id is placed at the start of the label and reused below
                        // as the key for its child tables.
                        treeViewDeclarante.Nodes[0].Nodes[i].Nodes[4].Nodes.Add(j.ToString(), declarado.Rows[j][0].ToString().Trim() + " | " + declarado.Rows[j][1].ToString().Trim() + " - Número NI : " + declarado.Rows[j][2].ToString().Trim() + " - Nome : " + declarado.Rows[j][3].ToString().Trim(), 5);

                        // First of four subgroups under the declarado, so owner rows go to
                        // Nodes[0].
                        treeViewDeclarante.Nodes[0].Nodes[i].Nodes[4].Nodes[j].Nodes.Add(j.ToString(), "Proprietários", 6).ForeColor = Color.Brown;
                        strsql = "Select codigo,numni,nome From Proprietario where id_declarado = '" + declarado.Rows[j][0].ToString().Trim() + "'  order by codigo,nome";
                        DataTable proprietario = conn.executeQuery(strsql);
                        for (int k = 0; k < proprietario.Rows.Count; k++)
                        {
                            treeViewDeclarante.Nodes[0].Nodes[i].Nodes[4].Nodes[j].Nodes[0].Nodes.Add(k.ToString(), proprietario.Rows[k][0].ToString().Trim() + " - Número NI : " + proprietario.Rows[k][1].ToString().Trim() + " - Nome : " + proprietario.Rows[k][2].ToString().Trim(), 6);
                        }
                        // Second subgroup, Nodes[1], listing each Movimento row with its period,
                        // type, account number and totals.
                        treeViewDeclarante.Nodes[0].Nodes[i].Nodes[4].Nodes[j].Nodes.Add(j.ToString(), "Informações da Conta ", 7).ForeColor = Color.MediumTurquoise;
                        strsql = "Select codigo,anomes,reportavel,tipoconta,subtipoconta,numeroconta,totalcredito,totaldebito,valorultdia From Movimento where id_declarado = '" + declarado.Rows[j][0].ToString().Trim() + "'  order by codigo,anomes";
                        DataTable movi = conn.executeQuery(strsql);
                        for (int k = 0; k < movi.Rows.Count; k++)
                        {
                            treeViewDeclarante.Nodes[0].Nodes[i].Nodes[4].Nodes[j].Nodes[1].Nodes.Add(k.ToString(), movi.Rows[k][0].ToString().Trim() + " - Ano/Mês : " + movi.Rows[k][1].ToString().Trim() + " - Reportavel : " + movi.Rows[k][2].ToString().Trim() + " - Tipo de Conta : " + movi.Rows[k][3].ToString().Trim() + " - SubTipo de Conta : " + movi.Rows[k][4].ToString().Trim() + " - Numero da Conta : " + movi.Rows[k][5].ToString().Trim() + " - Total Crédito : " + movi.Rows[k][6].ToString().Trim() + " - Total Déidto : " + movi.Rows[k][7].ToString().Trim() + " - Valor Último Dia : " + movi.Rows[k][8].ToString().Trim(), 7);
                        }
                        // Third subgroup, Nodes[2], with the exchange totals per period.
                        treeViewDeclarante.Nodes[0].Nodes[i].Nodes[4].Nodes[j].Nodes.Add(j.ToString(), "Câmbio", 8).ForeColor = Color.YellowGreen;
                        strsql = "Select codigo,anomes,totalcompra,totalvenda,totaltransf From Cambio where id_declarado = '" + declarado.Rows[j][0].ToString().Trim() + "'  order by codigo,anomes";
                        DataTable cambio = conn.executeQuery(strsql);
                        for (int k = 0; k < cambio.Rows.Count; k++)
                        {
                            treeViewDeclarante.Nodes[0].Nodes[i].Nodes[4].Nodes[j].Nodes[2].Nodes.Add(k.ToString(), cambio.Rows[k][0].ToString().Trim() + " - Ano/Mês : " + cambio.Rows[k][1].ToString().Trim() + " - Total Compra : " + cambio.Rows[k][2].ToString().Trim() + " - Total Venda : " + cambio.Rows[k][3].ToString().Trim() + " - Total Transferência : " + cambio.Rows[k][4].ToString().Trim(), 8);
                        }
                        // Fourth subgroup, Nodes[3]; the Previdência group uses the same color as
                        // Câmbio.
                        treeViewDeclarante.Nodes[0].Nodes[i].Nodes[4].Nodes[j].Nodes.Add(j.ToString(), "Previdência Privada", 9).ForeColor = Color.YellowGreen;
                        // SELECT * is read by position (columns 1, 4, 5, 6, 7, 8), so these labels
                        // depend on the previdencia table's column order.
                        strsql = "Select * From previdencia where id_declarado = '" + declarado.Rows[j][0].ToString().Trim() + "'  order by num_proposta";
                        DataTable prev = conn.executeQuery(strsql);
                        for (int k = 0; k < prev.Rows.Count; k++)
                        {
                            treeViewDeclarante.Nodes[0].Nodes[i].Nodes[4].Nodes[j].Nodes[3].Nodes.Add(k.ToString(), prev.Rows[k][1].ToString().Trim() + " - Ano/Mês : " + prev.Rows[k][4].ToString().Trim() + " - Nº Proposta : " + prev.Rows[k][5].ToString().Trim() + " - Nº Processo : " + prev.Rows[k][6].ToString().Trim() + " - Tipo Produto : " + prev.Rows[k][7].ToString().Trim() + " - Tipo de Plano : " + prev.Rows[k][8].ToString().Trim(), 9);
                        }

                    }

                }
                // Expansion happens only when the declarante row was found.
                treeViewDeclarante.ExpandAll();
            }
        }
        /// <summary>
        /// Opens XML generation with the contra_chave state and versao, which is "COMPLETA" as set
        /// in the designer file.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_xml x = new view_xml();
                x.idUser = id_user;
                x.contra_chave = contra_chave;
                x.nome_declarante = nome_declarante;
                x.versao_sistema = versao;
                x.id_declarante = id_declarante;
                x.cnpj_declarante = cnpj_declarante;
                x.ShowDialog();
            }
        }

        /// <summary>
        /// Menu twin of button15_Click; it passes the same fields in a different order.
        /// </summary>
        private void gerarXMLsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_xml x = new view_xml();
                x.idUser = id_user;
                x.versao_sistema = versao;
                x.nome_declarante = nome_declarante;
                x.contra_chave = contra_chave;
                x.id_declarante = id_declarante;
                x.cnpj_declarante = cnpj_declarante;
                x.ShowDialog();
            }
        }

        /// <summary>
        /// Toggles the embedded browser. While it is hidden, it asks for an XML file and shows it;
        /// while it is visible, a click only hides it.
        /// </summary>
        private void btnXML_Click(object sender, EventArgs e)
        {
            if (webBrowser.Visible == false)
            {
                // Gerar XMLs writes into configuracoes.localgeraxml\<cnpj>.
                string currentDirectory = localGeraXml != "" ? localGeraXml : System.Windows.Forms.Application.StartupPath;
                // The CNPJ loses commas, hyphens and slashes but keeps dots: "12,345,678/0001-90"
                // becomes "12345678000190", while a dotted "12.345.678/0001-90" becomes
                // "12.345.678000190".
                string carregaXML = currentDirectory + "\\" + cnpj_declarante.Replace(",", "").Replace("-", "").Replace("/", "");

                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "XML Files (*.xml)|*.xml";
                fileDialog.FilterIndex = 0;
                fileDialog.DefaultExt = "xml";
                fileDialog.InitialDirectory = carregaXML;
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    // The filter does not stop a typed file name, so the extension is checked
                    // again, ignoring letter case.
                    if (!string.Equals(Path.GetExtension(fileDialog.FileName), ".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("O tipo de arquivo selecionado não é suportado. Você deve selecionar um XML.", "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }

                    else
                    {
                        // The browser and the tree are both docked to fill the same area, so the
                        // tree is hidden when the XML is shown.
                        webBrowser.Visible = true;
                        webBrowser.Navigate(new Uri(fileDialog.FileName));
                        treeViewDeclarante.Visible = false;
                    }

                }
            }
            else
            {
                // Hiding the browser does not bring back a tree hidden when it was opened.
                webBrowser.Visible = false;
            }
        }

        /// <summary>
        /// Opens the signing dialog without the guard on id_declarante, so it may receive empty
        /// declarante values.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            view_assinar ass = new view_assinar();
            ass.idUser = id_user;
            ass.versao_sistema = versao;
            ass.contra_chave = contra_chave;
            ass.nome_declarante = nome_declarante;
            ass.cnpj_declarante = cnpj_declarante;
            ass.id_declarante = id_declarante;
            ass.ShowDialog();
        }

        /// <summary>
        /// Menu twin of button17_Click, also without the declarante guard.
        /// </summary>
        private void assinarXMLsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_assinar ass = new view_assinar();
            ass.idUser = id_user;
            ass.versao_sistema = versao;
            ass.contra_chave = contra_chave;
            ass.nome_declarante = nome_declarante;
            ass.cnpj_declarante = cnpj_declarante;
            ass.id_declarante = id_declarante;
            ass.ShowDialog();
        }

        /// <summary>
        /// Opens XML validation with user, version and declarante; contra_chave is not passed to
        /// this dialog.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            view_valida val = new view_valida();
            val.idUser = id_user;
            val.versao_sistema = versao;
            val.id_declarante = id_declarante;
            val.cnpj_declarante = cnpj_declarante;
            val.ShowDialog();
        }

        /// <summary>
        /// Menu twin of button18_Click, with the same four fields.
        /// </summary>
        private void validarXMLsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_valida val = new view_valida();
            val.idUser = id_user;
            val.versao_sistema = versao;
            val.id_declarante = id_declarante;
            val.cnpj_declarante = cnpj_declarante;
            val.ShowDialog();
        }

        /// <summary>
        /// Opens transmission modelessly with Show, so the main window stays usable. The values are
        /// copied when it opens, and later changes to the active declarante do not reach it.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_transmissao_assincrona tr = new view_transmissao_assincrona();
                tr.idUser = id_user;
                tr.contra_chave = contra_chave;
                tr.versao_sistema = versao;
                tr.cnpj_declarante = cnpj_declarante;
                tr.id_declarante = id_declarante;
                tr.nome_declarante = nome_declarante;
                tr.Show();
            }
        }

        /// <summary>
        /// Menu path to the same transmission dialog, but modal and without the declarante guard.
        /// </summary>
        private void transmitirXMLsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_transmissao_assincrona tr = new view_transmissao_assincrona();
            tr.idUser = id_user;
            tr.contra_chave = contra_chave;
            tr.versao_sistema = versao;
            tr.cnpj_declarante = cnpj_declarante;
            tr.id_declarante = id_declarante;
            tr.nome_declarante = nome_declarante;
            tr.ShowDialog();
        }

        /// <summary>
        /// Opens the general query dialog and, unlike the other XML dialogs, passes the admin flag.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            view_consulta con = new view_consulta();
            con.cnpjDeclarante = cnpj_declarante;
            con.idUser = id_user;
            con.id_declarante = id_declarante;
            con.adm_user = adm_user;
            con.ShowDialog();

        }

        /// <summary>
        /// Opens the asynchronous query modally without the CNPJ; button3_Click_1 opens the same
        /// dialog modelessly and does pass it.
        /// </summary>
        private void consultaXMLsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_consulta_assincrona con = new view_consulta_assincrona();
            con.idUser = id_user;
            con.id_declarante = id_declarante;
            con.ShowDialog();

        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            view_sobre sobre = new view_sobre();
            sobre.ShowDialog();
        }

        private void view_principal_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the CSV import with only the declarante id and no guard; the menu path below adds
        /// the guard.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            view_importar imp = new view_importar();
            imp.id_declaranteAUX = id_declarante;
            imp.ShowDialog();
        }

        private void cSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_importar imp = new view_importar();
                imp.id_declaranteAUX = id_declarante;
                imp.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the XML import for the active declarante; the menu twin below has the same guard.
        /// </summary>
        private void button22_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_importar_xml imp = new view_importar_xml();
                imp.id_declarante = id_declarante;
                imp.ShowDialog();
            }
        }

        private void xMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_importar_xml imp = new view_importar_xml();
                imp.id_declarante = id_declarante;
                imp.ShowDialog();
            }
        }

        /// <summary>
        /// Lists every declarante ordered by code. It has no declarante guard and no LGPD check,
        /// since it does not depend on the active one.
        /// </summary>
        private void declarantesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string executa = "Select * from declarante order by codigo";
            DataTable x = conn.executeQuery(executa);
            // With no rows the report viewer is not opened and only a message is shown; the other
            // report handlers do the same.
            if (x.Rows.Count > 0)
            {
                view_visualizador_relatorio rel = new view_visualizador_relatorio();
                rel.tipo_rel = "DECLARANTES";
                rel.dados = x;
                rel.ShowDialog();
            }
            else
            {
                MessageBox.Show("Não a dados a serem gerados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Pattern shared by the report handlers: LGPD "S" blocks, an active declarante is
        /// required, and the rows are passed as a DataTable with a report type string to
        /// view_visualizador_relatorio.
        /// </summary>
        private void aberturaEFinanceiraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LGPD.Equals("S"))
            {
                MessageBox.Show("Relatório não disponível - LGPD.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                string executa = "Select * from abertura where id_declarante = '" + id_declarante + "' order by semestre,ano";
                DataTable x = conn.executeQuery(executa);
                if (x.Rows.Count > 0)
                {
                    view_visualizador_relatorio rel = new view_visualizador_relatorio();
                    rel.tipo_rel = "ABERTURA";
                    rel.dados = x;
                    rel.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Não a dados a serem gerados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// The fechamento report has no LGPD check, so it stays available when LGPD is "S".
        /// </summary>
        private void fechamentoEFinanceiraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                string executa = "Select * from fechamento where id_declarante = '" + id_declarante + "' order by semestre,ano";
                DataTable x = conn.executeQuery(executa);
                if (x.Rows.Count > 0)
                {
                    view_visualizador_relatorio rel = new view_visualizador_relatorio();
                    rel.tipo_rel = "FECHAMENTO";
                    rel.dados = x;
                    rel.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Não a dados a serem gerados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Patrocinado report, blocked under LGPD "S" and ordered by code and name.
        /// </summary>
        private void patrocinadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LGPD.Equals("S"))
            {
                MessageBox.Show("Relatório não disponível - LGPD.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                string executa = "Select * from patrocinado where id_declarante = '" + id_declarante + "' order by codigo, nome";
                DataTable x = conn.executeQuery(executa);
                if (x.Rows.Count > 0)
                {
                    view_visualizador_relatorio rel = new view_visualizador_relatorio();
                    rel.tipo_rel = "PATROCINADO";
                    rel.dados = x;
                    rel.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Não a dados a serem gerados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }

        }

        /// <summary>
        /// Intermediario report, with the same LGPD block and ordering as the patrocinado one.
        /// </summary>
        private void intermediáriosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LGPD.Equals("S"))
            {
                MessageBox.Show("Relatório não disponível - LGPD.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                string executa = "Select * from intermediario where id_declarante = '" + id_declarante + "' order by codigo, nome";
                DataTable x = conn.executeQuery(executa);
                if (x.Rows.Count > 0)
                {
                    view_visualizador_relatorio rel = new view_visualizador_relatorio();
                    rel.tipo_rel = "INTERMEDIARIO";
                    rel.dados = x;
                    rel.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Não a dados a serem gerados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Declarado reports go through a parameter dialog instead of querying here; it receives
        /// only the id and the report name.
        /// </summary>
        private void declaradosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (LGPD.Equals("S"))
            {
                MessageBox.Show("Relatório não disponível - LGPD.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_parametros_rel x = new view_parametros_rel();
                x.id_declarante = id_declarante;
                x.relatorio = "DECLARADO";
                x.ShowDialog();
            }
        }

        /// <summary>
        /// Owner report through the parameter dialog; unlike the declarado one it also receives the
        /// declarante's name.
        /// </summary>
        private void proprietáriosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (LGPD.Equals("S"))
            {
                MessageBox.Show("Relatório não disponível - LGPD.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_parametros_rel x = new view_parametros_rel();
                x.id_declarante = id_declarante;
                x.nome_declarante = nome_declarante;
                x.relatorio = "PROPRIETARIO";
                x.ShowDialog();
            }

        }

        /// <summary>
        /// The account report ("MOVIMENTO") has no LGPD check, unlike the declarado and owner
        /// reports.
        /// </summary>
        private void contaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_parametros_rel x = new view_parametros_rel();
                x.id_declarante = id_declarante;
                x.nome_declarante = nome_declarante;
                x.relatorio = "MOVIMENTO";
                x.ShowDialog();
            }
        }

        /// <summary>
        /// The exchange report uses the same parameter dialog and, like the account report, has no
        /// LGPD check.
        /// </summary>
        private void câmbioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_parametros_rel x = new view_parametros_rel();
                x.id_declarante = id_declarante;
                x.nome_declarante = nome_declarante;
                x.relatorio = "CAMBIO";
                x.ShowDialog();
            }
        }

        /// <summary>
        /// Reads cta.sys from the startup folder. Each line has the form "YYYYMM-N" and adds N to
        /// qtd_transmitida for this CNPJ and the period "MM/YYYY". Values go in as command
        /// parameters, and the connection is opened and closed for each line.
        /// </summary>
        private void AtualizaBancoCyrerix(string cnpjdecla)
        {
            Conexao conn_ = new Conexao();
            string currentDirectory = System.Windows.Forms.Application.StartupPath;
            string caminhoArq = currentDirectory + "\\cta.sys";

            bool erroGerado = false;

            if (System.IO.File.Exists(caminhoArq))
            {
                string conexao_cyrerix = "Server=licenca.example;Database=efinanceira_licenca;Uid=<USUARIO>;Pwd=<SENHA>";
                // Commas in the CNPJ become dots before it is used as the @cnpj parameter.
                string cnpjresult = cnpjdecla.Replace(",", ".");
                MySqlConnection conn1 = new MySqlConnection(conexao_cyrerix);
                MySqlCommand myCommand = conn1.CreateCommand();
                myCommand.CommandType = System.Data.CommandType.Text;

                string line = "";
                StreamReader linhasArq = new StreamReader(caminhoArq);
                while ((line = linhasArq.ReadLine()) != null)
                {
                    try
                    {
                        conn1.Open();
                        string meu_array = line.Split('-')[0];
                        // Characters 5-6 of the first part become the month and 1-4 the year. A
                        // line shorter than six characters, or without '-', throws and is counted
                        // as an error.
                        meu_array = meu_array.Substring(4, 2) + "/" + meu_array.Substring(0, 4);
                        string qtd_inser = line.Split('-')[1];
                        myCommand.CommandText = "Update tbl_licenca_lote set qtd_transmitida = qtd_transmitida + @qtd where cnpj = @cnpj and periodo = @periodo";
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.AddWithValue("@qtd", qtd_inser);
                        myCommand.Parameters.AddWithValue("@cnpj", cnpjresult);
                        myCommand.Parameters.AddWithValue("@periodo", meu_array);
                        int up = 0;
                        up = myCommand.ExecuteNonQuery();
                        conn1.Close();
                    }
                    catch (Exception)
                    {
                        // Any failing line marks the run as failed, and the loop goes on with the
                        // remaining lines.
                        erroGerado = true;
                    }
                }
                linhasArq.Close();
                // The file is deleted only when every line was applied without an exception;
                // otherwise it stays in place.
                if (erroGerado == false)
                {
                    System.IO.File.Delete(caminhoArq);
                }
            }
        }

        /// <summary>
        /// Opens the licence dialog only for an active declarante and only while contra_chave is
        /// off.
        /// </summary>
        private void licensaDeUsoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                if(contra_chave == true)
                {
                    MessageBox.Show("Contra - Chave ativada, opção indisponível.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    view_licenca licenca = new view_licenca();
                    licenca.cnpj_declarante = cnpj_declarante;
                    licenca.nome_declarante = nome_declarante;
                    licenca.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Opens the lote-count dialog under the same two conditions; the target field name is
        /// cnjp_declarante.
        /// </summary>
        private void quantidadeDeRegistrosLotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                if (contra_chave == true)
                {
                    MessageBox.Show("Contra - Chave ativada, opção indisponível.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    view_lote lote = new view_lote();
                    lote.cnjp_declarante = cnpj_declarante;
                    lote.nome_declarante = nome_declarante;
                    lote.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Opens the error-analysis dialog with user and declarante and no guard; the menu twin
        /// below is identical.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            view_erros anerr = new view_erros();
            anerr.idUser = id_user;
            anerr.id_declarante = id_declarante;
            anerr.ShowDialog();
        }

        private void análisarErrosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_erros anerr = new view_erros();
            anerr.idUser = id_user;
            anerr.id_declarante = id_declarante;
            anerr.ShowDialog();
        }

        /// <summary>
        /// Opens the protocol-printing dialog; it also receives the database type and the admin
        /// flag.
        /// </summary>
        private void impressãoProtocolosRetornoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_protocolo prot = new view_protocolo();
                prot.idUser = id_user;
                prot.id_declarante = id_declarante;
                prot.nome_declarante = nome_declarante;
                prot.cnpj_declarante = cnpj_declarante;
                prot.banco = banco;
                prot.adm_user = adm_user;
                prot.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the pension dialog with the active declarado and banco; the menu twin below passes
        /// the same fields.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_previdencia prev = new view_previdencia();
                prev.idUser = id_user;
                prev.nomeUser = nome_user;
                prev.id_declarado = id_declarado;
                prev.nome_declarado = nome_declarado;
                prev.cnpj_declarante = cnpj_declarante;
                prev.id_declarante = id_declarante;
                prev.banco = banco;
                prev.ShowDialog();
            }
        }

        private void previdênciaPrivadaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_previdencia prev = new view_previdencia();
                prev.idUser = id_user;
                prev.nomeUser = nome_user;
                prev.id_declarado = id_declarado;
                prev.nome_declarado = nome_declarado;
                prev.id_declarante = id_declarante;
                prev.cnpj_declarante = cnpj_declarante;
                prev.banco = banco;
                prev.ShowDialog();
            }
        }

        private void testeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_teste pr = new view_teste();
            pr.ShowDialog();
        }

        private void testeToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            view_teste pr = new view_teste();
            pr.ShowDialog();
        }

        /// <summary>
        /// Opens the contra-chave dialog without reading anything back. contra_chave changes only
        /// the next time GetDeclarante runs for a declarante.
        /// </summary>
        private void validarContraChaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_contra_chave contra = new view_contra_chave();
                contra.cnpj_declarante = cnpj_declarante;
                contra.nome_declarante = nome_declarante;
                contra.id_declarante = id_declarante;
                contra.ShowDialog();
            }
        }

        private void testeToolStripMenuItem_Click_2(object sender, EventArgs e)
        {            
            view_teste pr = new view_teste();
            pr.ShowDialog();
        }

        private void testeToolStripMenuItem_Click_3(object sender, EventArgs e)
        {
        }

        private void testeToolStripMenuItem_Click_4(object sender, EventArgs e)
        {
            view_teste pr = new view_teste();
            pr.ShowDialog();
        }

        /// <summary>
        /// Menu path to the owner dialog, with the same fields as button7_Click.
        /// </summary>
        private void proprietáriosToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_proprietario proprietario = new view_proprietario();
                proprietario.idUser = id_user;
                proprietario.nomeUser = nome_user;
                proprietario.id_declarado = id_declarado;
                proprietario.nome_declarado = nome_declarado;
                proprietario.id_declarante = id_declarante;
                proprietario.ShowDialog();
            }
        }

        /// <summary>
        /// Menu path to the declarado register, with the same fields as button6_Click.
        /// </summary>
        private void declaradosToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_declarado declarado = new view_declarado();
                declarado.idUser = id_user;
                declarado.nomeUser = nome_user;
                declarado.id_declarante = id_declarante;
                declarado.nome_declarante = nome_declarante;
                declarado.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the PDF through the shell's file association for its path; a missing file makes
        /// Process.Start throw.
        /// </summary>
        private void layoutRFBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string currentDirectory = System.Windows.Forms.Application.StartupPath;
            string caminhoArq = currentDirectory + "\\Manual de Preenchimento.pdf";
            System.Diagnostics.Process.Start(caminhoArq);
        }

        private void manualDoSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Requires an active declarante, then opens senha_adm without passing it any values.
        /// </summary>
        private void gerencialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                senha_adm identifica = new senha_adm();
                identifica.ShowDialog();
            }
        }

        /// <summary>
        /// Opens user management only when adm_user is exactly "S"; the permissions, trace, backup,
        /// restore and domain handlers use the same check.
        /// </summary>
        private void usuáriosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (adm_user.Equals("S"))
            {
                view_usuario usuario = new view_usuario();
                usuario.ShowDialog();
            }
            else
            {
                MessageBox.Show("Usuário não possui privilégio de Administrador.", "Usuários!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void permissõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (adm_user.Equals("S"))
            {
                view_permissoes usuario = new view_permissoes();
                usuario.ShowDialog();
            }
            else
            {
                MessageBox.Show("Usuário não possui privilégio de Administrador.", "Usuários!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Opens ajustaGeradoXML with the user and declarante and no guard, so the id may be empty.
        /// </summary>
        private void ajustaGeradoXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ajustaGeradoXML gx = new ajustaGeradoXML();
            gx.idUser = id_user;
            gx.id_declarante = id_declarante;
            gx.ShowDialog();
        }

        /// <summary>
        /// Switches user in place: clears the declarante, shows the login again, and refreshes the
        /// title and status bar. GetDeclarante("LOGIN") then loads whatever declarante the new
        /// login returns. The declarado fields are not cleared.
        /// </summary>
        private void loginLogoutToolStripMenuItem_Click(object sender, EventArgs e)
        {

            lblDeclarante.Text = "";
            id_declarante = "";
            codigo_declarante = "";
            cnpj_declarante = "";
            giin_declarante = "";
            nome_declarante = "";
            view_login login = new view_login();
            login.ShowDialog();
            id_declarante = login.id_declarante;
            id_user = login.id_ret.Trim();
            nome_user = login.nome_ret;
            adm_user = login.admin_ret;
            this.Text = "CYRERIX e-Financeira | ID: " + login.id_ret.Trim() + " - USER : " + login.nome_ret + " | SERVIDOR : " + _servidor + " / SCHEMA : " + _schema;
            lblEstacao.Text = Environment.MachineName.ToString();
            string strHostName = Dns.GetHostName();
            IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);
            // Uses the same address choice as view_principal_Load: index 1 when there are two or
            // more addresses, otherwise index 0.
            lblIP.Text = ipEntry.AddressList[ipEntry.AddressList.Length > 1 ? 1 : 0].ToString();
            lblImpressora.Text = funn.GetDefaultPrint();
            GetDeclarante("LOGIN");
        }

        private void rastroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (adm_user.Equals("S"))
            {
                view_rastro rastro = new view_rastro();
                rastro.ShowDialog();
            }
            else
            {
                MessageBox.Show("Usuário não possui privilégio de Administrador.", "Usuários!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Opens view_importar_elvolix for the active declarante; its menu item is created hidden
        /// in the designer.
        /// </summary>
        private void cSVToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_importar_elvolix imp = new view_importar_elvolix();
                imp.nome_declaranteAUX = nome_declarante;
                imp.id_declaranteAUX = id_declarante;
                imp.ShowDialog();
            }
        }

        /// <summary>
        /// Starts importa_declarado.exe from the startup folder with one argument string
        /// "csvPath;id;name" joined by semicolons; a name containing ';' would split into extra
        /// fields. Its priority is raised after Start, which requires the process to still be
        /// running.
        /// </summary>
        private void dATALOADDECLARADOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string currentDirectory = System.Windows.Forms.Application.StartupPath;
            string caminhoDataload = currentDirectory + "\\importa_declarado.exe";
            string RotOrigem_csv = "C:\\Temp\\aqruivo10k_ELVOLIX_MOVIMENTOFINANC.csv";
            string parametros = RotOrigem_csv + ";" + id_declarante + ";" + nome_declarante;
            string result = string.Empty;
            var info = new ProcessStartInfo(caminhoDataload);
            info.Arguments = parametros;
            Process execute = new Process();
            execute.StartInfo.FileName = caminhoDataload;
            execute.StartInfo.Arguments = parametros;
            execute.Start();
            execute.PriorityClass = ProcessPriorityClass.High;
        }

        /// <summary>
        /// Opens the layout register without any declarante context.
        /// </summary>
        private void cadastroDeLayoutsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_layouts cnx = new view_layouts();
            cnx.ShowDialog();
        }

        /// <summary>
        /// Opens the data-load dialog for the active declarante and passes the admin flag.
        /// </summary>
        private void dataLoadMySQLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_loadData father = new view_loadData();
                father.idDeclarante = id_declarante;
                father.NomeDeclarante = nome_declarante;
                father.CNPJDeclarante = cnpj_declarante;
                father.admUser = adm_user;
                father.ShowDialog();
            }
        }

        /// <summary>
        /// Same fields as the XML generation handlers, sent to the data-load XML generator.
        /// </summary>
        private void geraçãoXMLsPorDataLoadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_geraXmlDataload x = new view_geraXmlDataload();
                x.idUser = id_user;
                x.versao_sistema = versao;
                x.nome_declarante = nome_declarante;
                x.contra_chave = contra_chave;
                x.id_declarante = id_declarante;
                x.cnpj_declarante = cnpj_declarante;
                x.ShowDialog();
            }
        }

        /// <summary>
        /// The declarante's name is passed as razao.
        /// </summary>
        private void somatóriaDeValoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (id_declarante.Equals(""))
            {
                MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                view_somatoria geraSoma = new view_somatoria();
                geraSoma.id_declarante = id_declarante;
                geraSoma.cnpj_declarante = cnpj_declarante;
                geraSoma.razao = nome_declarante;
                geraSoma.ShowDialog();
            }
        }

        /// <summary>
        /// Checks admin first and an active declarante second. Saved settings reach LGPD and
        /// localGeraXml only when LoadConfigsLGPD runs again, that is, on the next declarante
        /// activation.
        /// </summary>
        private void paramêtrosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (adm_user.Equals("S"))
            {
                if (id_declarante.Equals(""))
                {
                    MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    view_configuracoes cfg = new view_configuracoes();
                    cfg.id_declarante = id_declarante;
                    cfg.cnpj_declarante = cnpj_declarante;
                    cfg.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show("Usuário não possui privilégio de Administrador.", "Usuários!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void previdênciaPrivadaToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads config.txt from the executable's folder and decrypts the whole file. The text is
        /// split on ';' into server, schema, user, password and database type. Fewer than five
        /// fields throws IndexOutOfRangeException; empty decrypted text leaves every field,
        /// including banco, at its previous value.
        /// </summary>
        private void LoadInfoDB()
        {
            string conexao_siscob = "Server=servidor;Uid=usuario;Pwd=senha";
            string currentDirectory = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            string caminhoArq = currentDirectory + "\\config.txt";
            string texto = System.IO.File.ReadAllText(caminhoArq);
            texto = crypt.Decrypt(texto);

            Boolean corrente = false;
            if (texto != "")
            {
                string[] dados = texto.Split(';');
                _servidor = dados[0];
                _schema = dados[1];
                _usuario = dados[2];
                _senha = dados[3];
                _tipoDB = dados[4];
                // banco mirrors _tipoDB; it must be "MYSQL" or "SQL SERVER" for GetDeclarante to
                // build its control-table statements.
                banco = _tipoDB;
            }
        }

        private void backupMySqlToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (adm_user.Equals("S"))
            {
                view_backup_mysql imp = new view_backup_mysql();
                imp.ShowDialog();
            }
            else
            {
                MessageBox.Show("Usuário não possui privilégio de Administrador.", "Usuários!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void restoreCSVToSQLServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (adm_user.Equals("S"))
            {
                view_csv_to_sqlserver imp = new view_csv_to_sqlserver();
                imp.ShowDialog();
            }
            else
            {
                MessageBox.Show("Usuário não possui privilégio de Administrador.", "Usuários!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Opens view_dadosmysql with atualiza set to true, for admins only.
        /// </summary>
        private void atualizaDomainADToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (adm_user.Equals("S"))
            {
                view_dadosmysql atualiza = new view_dadosmysql();
                atualiza.atualiza = true;
                atualiza.ShowDialog();
            }
            else
            {
                MessageBox.Show("Usuário não possui privilégio de Administrador.", "Usuários!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        /// <summary>
        /// Loads the declarante's configuration row as one '|'-separated string (the 18 is passed
        /// through to the helper). Field 18 (the nineteenth) becomes LGPD and field 11 becomes
        /// localGeraXml; a row with fewer than 19 fields throws.
        /// </summary>
        private void LoadConfigsLGPD()
        {
            string sql = "Select * from configuracoes where id_declarante = " + id_declarante;
            string retorno = conn.executeQueryComStringRetorno(sql, 18);
            if (!retorno.Equals(""))
            {
                LGPD = retorno.Split('|')[18].ToString();
                localGeraXml = retorno.Split('|')[11];
            }
            else
            {
                // With no configuration row LGPD defaults to "N", and localGeraXml keeps the value
                // from the previous declarante.
                LGPD = "N";
            }
        }

        /// <summary>
        /// Opens notas_release300005.pdf from the startup folder through the shell, like the layout
        /// manual.
        /// </summary>
        private void notasDaRelease300005ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string currentDirectory = System.Windows.Forms.Application.StartupPath;
            string caminhoArq = currentDirectory + "\\notas_release300005.pdf";
            System.Diagnostics.Process.Start(caminhoArq);
        }

        /// <summary>
        /// Admin and active declarante are required; the dialog opens modelessly with Show.
        /// </summary>
        private void ajusteDeclaradosDuplicadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (adm_user.Equals("S"))
            {
                if (id_declarante.Equals(""))
                {
                    MessageBox.Show("Nenhum Declarante está travado.", "Declarante!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    view_ajuste_declarado ajuste = new view_ajuste_declarado();
                    ajuste.id_declarante = id_declarante;
                    ajuste.Show();
                }
            }
            else
            {
                MessageBox.Show("Usuário não possui privilégio de Administrador.", "Usuários!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Opens the same converter as the handler below, modelessly.
        /// </summary>
        private void conversorRALREVOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_conversor_ralrevo ralrevo = new view_conversor_ralrevo();
            ralrevo.Show();
        }

        private void conversãoRALREVOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_conversor_ralrevo ralrevo = new view_conversor_ralrevo();
            ralrevo.Show();
        }

        /// <summary>
        /// Same sequence as loginLogoutToolStripMenuItem_Click, started from the toolbar's Logout
        /// button.
        /// </summary>
        private void bntSair_Click(object sender, EventArgs e)
        {
            lblDeclarante.Text = "";
            id_declarante = "";
            codigo_declarante = "";
            cnpj_declarante = "";
            giin_declarante = "";
            nome_declarante = "";
            lblDeclarante.Text = "";
            view_login login = new view_login();
            login.ShowDialog();
            id_declarante = login.id_declarante;
            id_user = login.id_ret.Trim();
            nome_user = login.nome_ret;
            adm_user = login.admin_ret;
            this.Text = "CYRERIX e-Financeira | ID: " + login.id_ret.Trim() + " - USER : " + login.nome_ret + " | SERVIDOR : " + _servidor + " / SCHEMA : " + _schema;
            lblEstacao.Text = Environment.MachineName.ToString();
            string strHostName = Dns.GetHostName();
            IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);
            lblIP.Text = ipEntry.AddressList[ipEntry.AddressList.Length > 1 ? 1 : 0].ToString();
            lblImpressora.Text = funn.GetDefaultPrint();
            GetDeclarante("LOGIN");
        }

        /// <summary>
        /// Opens the declarado/lote XML viewer with the current values, which may be empty since
        /// there is no guard.
        /// </summary>
        private void visualizaçãoDeclaradoLoteXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_declarado_lote_xml filhao = new view_declarado_lote_xml();
            filhao.id_declarante = id_declarante;
            filhao.idUser = id_user;
            filhao.cnpj_declarante = cnpj_declarante;
            filhao.ShowDialog();
        }

        private void consultaProtocolosPorDeclaradoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_consulta_movprev consultaProtocoloDeclarado = new view_consulta_movprev();
            consultaProtocoloDeclarado.id_declarante = id_declarante;
            // Strips the CNPJ to digits only: "12.345.678/0001-90" and "12,345,678/0001-90" both
            // become "12345678000190". situacao is sent as "0".
            consultaProtocoloDeclarado.cnpj_declarante = cnpj_declarante.Replace(",","").Replace(" ", "").Replace("-", "").Replace("/", "").Replace(".", "");
            consultaProtocoloDeclarado.situacao = "0";
            consultaProtocoloDeclarado.idUser = id_user;
            consultaProtocoloDeclarado.ShowDialog();
        }

        /// <summary>
        /// The handlers in this group open their dialogs with user and declarante values but no
        /// guard, so empty ids can be passed.
        /// </summary>
        private void cadastroDeBancoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_banco cad_banco = new view_banco();
            cad_banco.idUser = id_user;
            cad_banco.id_declarante = id_declarante;
            cad_banco.nomeUser = nome_user;
            cad_banco.cnpj_declarante = cnpj_declarante;
            cad_banco.ShowDialog();

        }

        private void cadastroDeTitularesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_titular cad_titular = new view_titular();
            cad_titular.idUser = id_user;
            cad_titular.id_declarante = id_declarante;
            cad_titular.nomeUser = nome_user;
            cad_titular.cnpj_declarante = cnpj_declarante;
            cad_titular.ShowDialog();
        }

        private void cadastroDeBeneficiáriosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_beneficiario benefi = new view_beneficiario();
            benefi.idUser = id_user;
            benefi.id_declarante = id_declarante;
            benefi.nomeUser = nome_user;
            benefi.cnpj_declarante = cnpj_declarante;
            benefi.ShowDialog();
        }

        private void contasExterioresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_conta_exterior contaExterior = new view_conta_exterior();
            contaExterior.idUser = id_user;
            contaExterior.id_declarante = id_declarante;
            contaExterior.nomeUser = nome_user;
            contaExterior.cnpj_declarante = cnpj_declarante;
            contaExterior.ShowDialog();
        }

        /// <summary>
        /// Opens view_conversor_quariza with the CNPJ as it is stored, without reformatting.
        /// </summary>
        private void conversorQUARIZAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_conversor_quariza conversor = new view_conversor_quariza();
            conversor.cnpjDeclarante = cnpj_declarante;
            conversor.ShowDialog();
        }

        /// <summary>
        /// Opens the entry-deletion dialog with the declarante id and no guard.
        /// </summary>
        private void exclusãoDeLançamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_exclusao_lancamento exclusao = new view_exclusao_lancamento();
            exclusao.id_declarante = id_declarante;
            exclusao.ShowDialog();
        }

        private void toolStripLabel7_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to button3 in the designer; opens the asynchronous query modelessly with the CNPJ,
        /// which the menu path does not pass.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            view_consulta_assincrona con = new view_consulta_assincrona();
            con.cnpj_declarante = cnpj_declarante;
            con.idUser = id_user;
            con.id_declarante = id_declarante;
            con.Show();
        }

        /// <summary>
        /// Opens view_juncao_sytero with the declarante's CNPJ.
        /// </summary>
        private void conversorQualarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_juncao_sytero filha = new view_juncao_sytero();
            filha.cnpjDeclarante = cnpj_declarante;
            filha.ShowDialog();
        }

        /// <summary>
        /// Opens view_reprocessar_lote without any user or declarante values from this form.
        /// </summary>
        private void geraLoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_reprocessar_lote filha = new view_reprocessar_lote();
            filha.ShowDialog();
        }
    }
}
