/*
 * Runs the login dialog. On load it fills the user list with a fixed ADMIN entry plus every row of
 * usuario, fills the declarant list, and reads the encrypted config.txt into the connection
 * fields. A login click checks the selections and pulls the numeric ids out of the chosen combo
 * texts. It then sends the user either to the local password check or to an LDAP bind, according
 * to the row's ad flag. Success writes id_ret, nome_ret and admin_ret and closes the form;
 * failures show a message and leave it open, and repeated wrong passwords end the application.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.DirectoryServices.Protocols;
using System.Net.NetworkInformation;
using System.Net;

using efinanceira.classe;

namespace efinanceira.view
{
    public partial class view_login : Form
    {
        /// <summary>
        /// Results of a successful login: user id ("-1" for ADMIN), display name and admin flag.
        /// The exit button blanks them before ending the application.
        /// </summary>
        public string id_ret;
        public string nome_ret;
        public string admin_ret;
        /// <summary>
        /// Filled by loadConfigDB from the decrypted config file. _domain stays empty unless the
        /// file has a sixth field, and it is the server that ValidaUserAD binds to.
        /// </summary>
        public string _servidor = "";
        public string _schema = "";
        public string _usuario = "";
        public string _senha = "";
        public string _tipoDB = "";
        public string _domain = "";

        public string id_declarante;
        private Crypt crypt = new Crypt();
        DataTable dtConfig;

        /// <summary>
        /// Counts wrong passwords for the life of the form, shared by the ADMIN and database
        /// checks. Failures one to three raise it to 3, so the fourth wrong password ends the
        /// application.
        /// </summary>
        int tentativas = 0;

        public view_login()
        {
            InitializeComponent();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            id_ret = ""; nome_ret = ""; admin_ret = "";
            id_declarante = "";
            Application.Exit();
        }

        /// <summary>
        /// Lists ADMIN first, then one entry per usuario row as "ID:&lt;id&gt; |
        /// &lt;nome_usuario&gt;". verificaSenha and btnLogin_Click parse the id back out of that
        /// exact shape. Items are appended without clearing, so this must run only once per form.
        /// </summary>
        private void MontaComboUsuario()
        {
            Conexao con_msql = new Conexao();
            DataTable dt_conexao = new DataTable();

            string script = "Select * from usuario";

            dt_conexao = con_msql.executeQuery(script);

            cboUsuario.Items.Add("ADMIN");

            for (int x = 0; x < dt_conexao.Rows.Count; x++)
            {
                cboUsuario.Items.Add("ID:" + dt_conexao.Rows[x]["id"].ToString() + " | " + dt_conexao.Rows[x]["nome_usuario"].ToString());
            }
        }

        /// <summary>
        /// Fills the declarant list as "ID: &lt;id&gt; - &lt;nome&gt;", clearing it first.
        /// btnLogin_Click cuts the id out between the first ':' and the first '-', so a format
        /// change must be mirrored there.
        /// </summary>
        private void MontaComboDeclarante()
        {
            Conexao con_msql = new Conexao();
            DataTable dt_conexao = new DataTable();

            string script = "Select id,nome from declarante";

            dt_conexao = con_msql.executeQuery(script);

            cboDeclarante.Items.Clear();

            for (int x = 0; x < dt_conexao.Rows.Count; x++)
            {
                cboDeclarante.Items.Add("ID: " + dt_conexao.Rows[x][0].ToString().Trim() + " - " + dt_conexao.Rows[x][1].ToString().Trim());
            }
        }
               

        private void view_login_Load(object sender, EventArgs e)
        {
            MontaComboUsuario();
            MontaComboDeclarante();
            loadConfigDB();
        }

        /// <summary>
        /// Compares the trimmed typed password for the selected user. On a match it applies the
        /// validity window, the forced first change and expiry renewal before setting the results
        /// and closing.
        /// </summary>
        private void verificaSenha()
        {
            string txtsenha = txtSenha.Text.Trim();

            if (cboUsuario.Text.Equals("ADMIN"))
            {
                if (txtsenha.Equals("<admin-password>"))
                {
                    id_ret = "-1";
                    nome_ret = "ADMIN";
                    admin_ret = "S";
                    this.Close();
                }
                else
                {
                    if (tentativas >= 3)
                    {
                        MessageBox.Show("Tentativas excedidas!", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Application.Exit();
                    }

                    MessageBox.Show("Senha Admin inválida!", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    tentativas += 1;
                }
            }
            else
            {
                // Example: "ID:7 | name" splits on ':' to "7 | name", then on '|' to "7 ", trimmed
                // to "7".
                string id_user = cboUsuario.Text.Split(':')[1].ToString().Split('|')[0].ToString().Trim();

                Conexao con_msql = new Conexao();
                DataTable dt_conexao = new DataTable();

                string script = "Select * from usuario where id = " + Convert.ToInt32(id_user);

                dt_conexao = con_msql.executeQuery(script);

                // The stored password is decrypted and compared with the input as plain strings;
                // this needs the query to have found a row.
                string senha = crypt.Decrypt(dt_conexao.Rows[0]["senha"].ToString().Trim());

                if (senha != txtsenha)
                {
                    if (tentativas >= 3)
                    {
                        MessageBox.Show("Tentativas excedidas!", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Application.Exit();
                    }

                    MessageBox.Show("Senha inválida!", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    tentativas += 1;
                }
                else
                {
                    string dtini = dt_conexao.Rows[0]["dtini"].ToString().Trim();
                    string dtfim= dt_conexao.Rows[0]["dtfim"].ToString().Trim();
                    string dtvenc = dt_conexao.Rows[0]["dtvenc"].ToString().Trim().Trim() ;
                    string trocasenha = dt_conexao.Rows[0]["troca"].ToString().Trim();
                    string _usuario = dt_conexao.Rows[0]["nome_usuario"].ToString().Trim();
                    string _admin = dt_conexao.Rows[0]["admin"].ToString().Trim();
                    int renova = Convert.ToInt32(dt_conexao.Rows[0]["renova"].ToString().Trim()); 

                    DateTime newDtvenc = DateTime.Now.AddDays(renova);
                    
                    // Convert String para DateTime
                    DateTime validaIni;
                    // Each date must be exactly dd/MM/yyyy. A failed parse leaves
                    // DateTime.MinValue, so an unreadable start date never blocks the login, while
                    // an unreadable end date always does, because MinValue is before now.
                    var validIni = DateTime.TryParseExact(dtini, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out validaIni);
                    DateTime validFim;
                    var validaFim = DateTime.TryParseExact(dtfim, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out validFim);
                    DateTime validVenc;
                    var valid = DateTime.TryParseExact(dtvenc, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out validVenc);

                    if (validaIni > DateTime.Now)
                    {
                        MessageBox.Show("Validade Inicial maior que data atual!" + Environment.NewLine + Environment.NewLine + "Vigência de " + dtini + " até " + dtfim + ".", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    if (validFim < DateTime.Now)
                    {
                        MessageBox.Show("Validade Final menor que data atual!" + Environment.NewLine + Environment.NewLine + "Vigência de " + dtini + " até " + dtfim + ".", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    // Senha Nova - Obriga troca
                    if (trocasenha.Equals("S"))
                    {
                        // A troca flag of "S" forces a password change before entry. Cancelling
                        // the change dialog leaves the form open with no results set.
                        MessageBox.Show("Este é seu primeiro acesso, por favor altere a senha.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        view_troca_senha view = new view_troca_senha();
                        view.operacao = "TROCA";
                        view.id_usuario = id_user;
                        if (view.ShowDialog() != DialogResult.OK) return;

                        id_ret = id_user;
                        nome_ret = _usuario;
                        admin_ret = _admin;
                        this.Close();
                        return;
                    }

                    // Verificar expiração de senha
                    if (valid && !newDtvenc.ToString().Substring(0, 10).Equals("99/99/9999"))
                    {                                              
                        // The due day itself counts as expired, found by matching the first ten
                        // characters of the default string forms of now and the due date; any
                        // later moment also counts. The renewal dialog gets the new due date,
                        // renova days from now, in the same ten-character form.
                        if (DateTime.Now.ToString().Substring(0, 10) == validVenc.ToString().Substring(0, 10) || DateTime.Now > validVenc)
                        {
                            MessageBox.Show("Sua senha expirou, cadastre uma nova senha.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            DateTime nextDtvenc = DateTime.Now.AddDays(renova);

                            view_troca_senha view = new view_troca_senha();
                            view.operacao = "RENOVA";
                            view.nova_dtvenc = nextDtvenc.ToString().Substring(0, 10);
                            view.id_usuario = id_user;
                            if (view.ShowDialog() != DialogResult.OK) return;

                            id_ret = id_user;
                            nome_ret = _usuario;
                            admin_ret = _admin;
                            this.Close();
                        }
                        else
                        {
                            // Days left plus one. A due date 2 days and some hours ahead gives
                            // Days = -2, absolute value 2, plus 1 = 3, so the warning shows and
                            // the login then continues.
                            double _dias = Math.Abs(DateTime.Now.Subtract(validVenc).Days) + 1;

                            if (_dias <= 3)
                            {
                                MessageBox.Show("Sua senha vai expirar em menos de " + _dias.ToString() + " dias.","Atenção!!!",MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    
                    id_ret = id_user;
                    nome_ret = _usuario;
                    admin_ret = _admin;
                    this.Close();                    
                }
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (cboUsuario.Text.Equals(""))
            {
                MessageBox.Show("Informe o Usuário.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // A declarant is required only when the list has entries; with an empty list the login
            // proceeds with an empty id.
            if ((cboDeclarante.Items.Count > 0 && cboDeclarante.Text.Equals("")))            
            {
                MessageBox.Show("Informe o Declarante.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }


            string user = cboUsuario.Text;
            string ad = "";

            // Example: "ID: 12 - name" splits on ':' to " 12 - name", then on '-' to " 12 ",
            // trimmed to "12".
            id_declarante =  cboDeclarante.Text.Equals("") ?  "" :  cboDeclarante.Text.Split(':')[1].Split('-')[0].Trim().ToString();

            if (user.Equals("ADMIN"))
            {             
                verificaSenha(); 
            }
            else
            {
                string id_user = cboUsuario.Text.Split(':')[1].ToString().Split('|')[0].ToString().Trim();

                Conexao con_msql = new Conexao();
                DataTable dt_conexao = new DataTable();

                string script = "Select * from usuario where id = " + Convert.ToInt32(id_user);

                dt_conexao = con_msql.executeQuery(script);

                // With ad "N" the local password check runs; with "S" an LDAP bind runs using the
                // untrimmed typed password. Any other value makes the click do nothing.
                ad = dt_conexao.Rows[0]["ad"].ToString();
                string usuario = dt_conexao.Rows[0]["nome_usuario"].ToString().Trim();
                string admin = dt_conexao.Rows[0]["admin"].ToString().Trim();

                if (ad.Equals("N"))
                {
                    verificaSenha();
                }

                if (ad.Equals("S"))
                {
                    ValidaUserAD(id_user, usuario, txtSenha.Text, admin);
                }
            }
        }

        /// <summary>
        /// Binds to the _domain server with the user's nome_usuario and typed password, and a
        /// successful Bind is the authentication. A rejected bind surfaces as LdapException and
        /// shows its message; other errors get a generic message. In both failure cases the form
        /// stays open and no attempt is counted.
        /// </summary>
        private void ValidaUserAD(string id, string user,string pass,string adm)
        {
            try
            {
                try
                {
                    LdapConnection loLdapConnection = new LdapConnection(_domain);
                    NetworkCredential loNetworkCredential = new NetworkCredential(user, pass);
                    loLdapConnection.Credential = loNetworkCredential;
                    loLdapConnection.Bind();

                    MessageBox.Show("Usuário Autenticado no AD!", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    id_ret = id;
                    nome_ret = user;
                    admin_ret = adm;
                    this.Close();
                }
                catch (LdapException _ldapEx)
                {
                    string msgLdap = _ldapEx.Message.ToString();
                    MessageBox.Show("Usuário/Senha inválido!" + Environment.NewLine + Environment.NewLine + msgLdap, "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (Exception _Ex)
                {
                    MessageBox.Show("Erro diverso." + Environment.NewLine + Environment.NewLine + _Ex.Message.ToString(), "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Usuário não encontrado!" + Environment.NewLine + ex.Message.ToString(), "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
      
        /// <summary>
        /// Reads config.txt beside the executable, decrypts it and splits it on ';' into server,
        /// schema, user, password and database type, with an optional sixth field for the LDAP
        /// domain. An empty decrypted text leaves every field at its initial empty value; a
        /// non-empty one needs at least five fields.
        /// </summary>
        private void loadConfigDB()
        {
            string _retPath = Path.GetDirectoryName(Application.ExecutablePath);
            string filePath = _retPath + "\\config.txt";

            string conn = File.ReadAllText(filePath);
            conn = crypt.Decrypt(conn);

            bool tentar = false;

            if (conn != "")
            {
                string[] _conf_ret = conn.Split(';');

                _servidor = _conf_ret[0];
                _schema = _conf_ret[1];
                _usuario = _conf_ret[2];
                _senha = _conf_ret[3];
                _tipoDB = _conf_ret[4];

                if (_conf_ret.Count() > 5)
                {
                    _domain = _conf_ret[5];
                }
                else
                {
                    _domain = "";
                }                
            }
        }
    }
}
