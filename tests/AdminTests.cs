/*
 * Drives the program's administration screens end to end. Each test builds a real form, fills its
 * controls through Ambiente.Campo, calls its load and click handlers by name through
 * Ambiente.Invoca with a null sender, and reads the results back with SQL through Ambiente.Valor
 * or from config.txt. Mensagens.Captura runs an action and returns the messages collected
 * meanwhile, which the tests join, check with Single or expect to be empty. xUnit builds a new
 * instance for each test, so the constructor's Ambiente.Prepara runs before every test. Names and
 * ids take a suffix from the clock ticks, so reruns against a kept database seldom collide.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dal;
using efinanceira.dto;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Users, password change, permissions, parameters, config.txt and the counter key.</summary>
    public class AdminTests
    {
        public AdminTests() => Ambiente.Prepara();

        /// <summary>
        /// Tests compare stored columns with crypt.Encrypt of the plain text, so they rely on
        /// Encrypt giving the same output each time for the same input.
        /// </summary>
        private static readonly Crypt crypt = new Crypt();

        /// <summary>A user saved by the program's dal (plain password, encrypted by the dal); returns its id.</summary>
        private static string NovoUsuario(string nome, string senha)
        {
            // Troca "S" marks a forced password change, and Renova "30" is why TrocaSenha expects
            // dtvenc 30 days after a change. The next line takes the highest id as this user's,
            // which holds only while no other insert into usuario runs between the two statements.
            var dto = new dto_usuario { Codigo = new funcoes().NewCod("usuario"), Nome_usuario = nome, Senha = senha, Dtini = "01/01/2020", Dtfim = "31/12/2099", Admin = "N", Renova = "30", Troca = "S", Dtvenc = "99/99/9999", Ad = "N" };
            Assert.Equal(1, new dal_usuario().InserirDados(dto, "G"));
            return Ambiente.Valor("select max(id) from usuario").ToString();
        }

        /// <summary>
        /// Sets Text on any control, so combo boxes such as cboCertificado and cboBanco get typed
        /// text rather than a selected item.
        /// </summary>
        private static void Texto(Form form, string campo, string valor) => Ambiente.Campo<Control>(form, campo).Text = valor;

        [Fact]
        public void Usuario_GravaAlteraExclui()
        {
            string nome = "usu" + DateTime.Now.Ticks % 100000 + "@admin.com";   // holds the text of a later placeholder
            using (var form = new view.view_usuario())
            {
                form.Show();
                Ambiente.Invoca(form, "btnNovo_Click", null, EventArgs.Empty);
                Texto(form, "txtNome", nome);
                Texto(form, "txtSenha", "Usu@12345");
                Texto(form, "txtDtini", "01/01/2024");
                Texto(form, "txtDtfim", "31/12/2099");
                Texto(form, "txtRenova", "10");
                Assert.Empty(Mensagens.Captura(() => Ambiente.Invoca(form, "btnGravar_Click", null, EventArgs.Empty)));
                string id = Ambiente.Valor("select id from usuario where nome_usuario='" + nome + "'").ToString();
                Assert.Equal(crypt.Encrypt("Usu@12345"), Ambiente.Valor("select senha from usuario where id=" + id));
                Assert.Equal("S", Ambiente.Valor("select troca from usuario where id=" + id));
                // Renova "10" makes the save store today plus 10 days in dd/MM/yyyy as the expiry.
                Assert.Equal(DateTime.Now.AddDays(10).ToString("dd/MM/yyyy"), Ambiente.Valor("select dtvenc from usuario where id=" + id));

                var grid = Ambiente.Campo<DataGridView>(form, "gridView");
                // Loads the grid row whose first cell holds the new id, so Alterar edits this user
                // and not whichever row was current.
                form.AtualizaCampos(grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == id).Index);
                Ambiente.Invoca(form, "btnAlterar_Click", null, EventArgs.Empty);
                Texto(form, "txtRenova", "0");
                Ambiente.Campo<CheckBox>(form, "chkAdmin").Checked = true;
                Assert.Empty(Mensagens.Captura(() => Ambiente.Invoca(form, "btnGravar_Click", null, EventArgs.Empty)));
                Assert.Equal(crypt.Encrypt("Usu@12345"), Ambiente.Valor("select senha from usuario where id=" + id)); // not encrypted twice
                Assert.Equal("S", Ambiente.Valor("select admin from usuario where id=" + id));
                // With Renova "0" the expiry is expected to be "99/99/9999" instead of a computed
                // date.
                Assert.Equal("99/99/9999", Ambiente.Valor("select dtvenc from usuario where id=" + id));

                form.AtualizaCampos(grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == id).Index);
                // DialogResult.Yes goes to Captura as the answer for the delete confirmation; the
                // count of zero below shows the row was removed.
                Mensagens.Captura(() => Ambiente.Invoca(form, "btnExcluir_Click", null, EventArgs.Empty), DialogResult.Yes);
                Assert.Equal(0L, Convert.ToInt64(Ambiente.Valor("select count(*) from usuario where id=" + id)));
                form.Close();
            }
        }

        [Fact]
        public void Usuario_RegrasDeValidacao()
        {
            // Gives "" when ValidaDados returns false and the joined messages when it returns
            // true, so true means the data was refused.
            Func<dto_usuario, string> valida = dto =>
            {
                bool erro = false;
                string msg = string.Join("|", Mensagens.Captura(() => erro = new bll.bll_usuario().ValidaDados(dto)));
                return erro ? msg : "";
            };
            Func<string, string, string, string> usuario = (senha, ini, fim) => valida(new dto_usuario { Nome_usuario = "x", Senha = senha, Dtini = ini, Dtfim = fim, Ad = "N" });

            // "Valida@123" has 10 characters with upper case, lower case, digit and special
            // character; each case below breaks one rule of it.
            Assert.Equal("", usuario("Valida@123", "01/01/2024", "31/12/2024"));
            Assert.Contains("minúscula", usuario("VALIDA@123", "01/01/2024", "31/12/2024"));
            Assert.Contains("numérico", usuario("Valida@abc", "01/01/2024", "31/12/2024"));
            Assert.Contains("especial", usuario("Valida1234", "01/01/2024", "31/12/2024"));
            // "Va@1" has 4 characters and "Valida@123456789" has 16, one on each side of the 8 to
            // 15 range.
            Assert.Contains("entre 8 e 15", usuario("Va@1", "01/01/2024", "31/12/2024"));
            Assert.Contains("entre 8 e 15", usuario("Valida@123456789", "01/01/2024", "31/12/2024"));
            // "  /  /" is a date mask left unfilled.
            Assert.Contains("Validade Inicial inválida", usuario("Valida@123", "  /  /", "31/12/2024"));
            Assert.Contains("Validade Inicial maior", usuario("Valida@123", "01/01/2025", "31/12/2024"));
            Assert.Contains(" - Nome", valida(new dto_usuario { Nome_usuario = "", Senha = "Valida@123", Dtini = "01/01/2024", Dtfim = "31/12/2024", Ad = "N" }));
            // With Ad "S", an empty password and empty dates still pass, so those checks are
            // skipped for that kind of user.
            Assert.Equal("", valida(new dto_usuario { Nome_usuario = "ad.user", Senha = "", Dtini = "", Dtfim = "", Ad = "S" }));
        }

        [Fact]
        public void TrocaSenha_RegrasEHistorico()
        {
            string id = NovoUsuario("troca" + DateTime.Now.Ticks % 100000, "Atual@123");
            // Each attempt builds a fresh form with operacao "TROCA" for the same id, so only the
            // database carries state between attempts.
            Func<string, string, string> troca = (nova, confirma) =>
            {
                using (var form = new view.view_troca_senha { operacao = "TROCA", id_usuario = id })
                {
                    Texto(form, "txtSenha", nova);
                    Texto(form, "txtConfirma", confirma);
                    return string.Join("|", Mensagens.Captura(() => Ambiente.Invoca(form, "btnGravar_Click", null, EventArgs.Empty)));
                }
            };

            // Refusals run first; the check that troca is still "S" relies on none of them having
            // saved anything.
            Assert.Contains("confirmação não confere", troca("Nova@1234", "Nova@12345"));
            Assert.Contains("letra maiúscula", troca("nova@1234", "nova@1234"));
            // 18 characters, over the 15 limit.
            Assert.Contains("entre 8 e 15", troca("Nova@1234567890123", "Nova@1234567890123"));
            Assert.Contains("igual à senha atual", troca("Atual@123", "Atual@123"));
            Assert.Equal("S", Ambiente.Valor("select troca from usuario where id=" + id));

            // The accepted change stores the new password, moves the old one to senha_ant1, clears
            // troca and sets dtvenc from the user's Renova of 30.
            Assert.Contains("sucesso", troca("Nova@1234", "Nova@1234"));
            Assert.Equal(crypt.Encrypt("Nova@1234"), Ambiente.Valor("select senha from usuario where id=" + id));
            Assert.Equal(crypt.Encrypt("Atual@123"), Ambiente.Valor("select senha_ant1 from usuario where id=" + id));
            Assert.Equal("N", Ambiente.Valor("select troca from usuario where id=" + id));
            Assert.Equal(DateTime.Now.AddDays(30).ToString("dd/MM/yyyy"), Ambiente.Valor("select dtvenc from usuario where id=" + id));

            // Runs after the change, so "Atual@123" is now a previous password, not the current
            // one, and is refused by the history rule.
            Assert.Contains("três anteriores", troca("Atual@123", "Atual@123"));
        }

        [Fact]
        public void Gerencial_SoASenhaDoAdministradorLiberaAsTelas()
        {
            using (var form = new view.senha_adm())
            {
                Texto(form, "txtSenha", "errada");
                // A wrong password gives exactly one message and leaves btnS3 disabled.
                Assert.Equal("Senha Admin inválida!", Mensagens.Captura(() => Ambiente.Invoca(form, "btnEntrar_Click", null, EventArgs.Empty)).Single());
                Assert.False(Ambiente.Campo<Button>(form, "btnS3").Enabled);
                Texto(form, "txtSenha", "<admin-password>");
                Assert.Empty(Mensagens.Captura(() => Ambiente.Invoca(form, "btnEntrar_Click", null, EventArgs.Empty)));
                // The administrator password gives no message and enables all five buttons.
                Assert.True(new[] { "btnS3", "btnConsultaRest", "btnAnaliseRecibos", "btnTransmitir", "btnUnificaXml" }.All(b => Ambiente.Campo<Button>(form, b).Enabled));
            }
        }

        [Fact]
        public void Permissoes_GravaEAltera_RecusaSemUsuario()
        {
            string nome = "perm" + DateTime.Now.Ticks % 100000;
            string id = NovoUsuario(nome, "Perm@1234");
            using (var form = new view.view_permissoes())
            {
                // The load handler is invoked directly to fill the user combo and the permission
                // tree.
                Ambiente.Invoca(form, "view_permissoes_Load", null, EventArgs.Empty);
                var combo = Ambiente.Campo<ComboBox>(form, "cboUsuario");
                var tree = Ambiente.Campo<TreeView>(form, "treeView");

                // The "ADMIN" entry counts as no user selected, so saving is refused.
                combo.SelectedItem = "ADMIN";
                Assert.Contains("Selecione o usuário", Mensagens.Captura(() => Ambiente.Invoca(form, "btnGravar_Click", null, EventArgs.Empty)).Single());

                // Entries are written "ID:<id> | <name>", for example "ID:57 | perm12345".
                combo.SelectedItem = "ID:" + id + " | " + nome;
                tree.Nodes["node1"].Nodes["node4"].Checked = true;
                Assert.Contains("sucesso", Mensagens.Captura(() => Ambiente.Invoca(form, "btnGravar_Click", null, EventArgs.Empty)).Single());
                tree.Nodes["node1"].Nodes["node4"].Checked = false;
                tree.Nodes["node0"].Nodes["node6"].Checked = true;
                Assert.Contains("sucesso", Mensagens.Captura(() => Ambiente.Invoca(form, "btnGravar_Click", null, EventArgs.Empty)).Single());
            }
            // The second save updated the existing row instead of adding one; the test expects
            // node12 to read "N" after node4 under node1 was unchecked, and node6 to read "S".
            Assert.Equal(1L, Convert.ToInt64(Ambiente.Valor("select count(*) from permissao where id_usuario=" + id)));
            Assert.Equal("N", Ambiente.Valor("select node12 from permissao where id_usuario=" + id));
            Assert.Equal("S", Ambiente.Valor("select node6 from permissao where id_usuario=" + id));
        }

        [Fact]
        public void Parametros_GravaECarrega_NaOrdemDosLeitores()
        {
            // Ids run from 1000 to 100999.
            string id = (DateTime.Now.Ticks % 100000 + 1000).ToString();
            using (var form = new view.view_configuracoes { id_declarante = id, cnpj_declarante = "11.222.333/0001-81" })
            {
                Ambiente.Invoca(form, "view_configuracoes_Load", null, EventArgs.Empty);
                Texto(form, "cboCertificado", "MACHINE");
                Texto(form, "txtPathCert", "/certs/a1.pfx");
                // Saved encrypted; index 9 of the row is decrypted below to get it back.
                Texto(form, "txtPassCert", "senha do certificado longa 123");
                Texto(form, "txtLocalRetXml", "/xml/retorno");
                Texto(form, "txtLocalGeraXml", "/xml/gerados");
                Texto(form, "txtPathImport", "/importar");
                Ambiente.Campo<CheckBox>(form, "chkLGPD").Checked = true;
                Assert.Contains("sucesso", Mensagens.Captura(() => Ambiente.Invoca(form, "btnGravar_Click", null, EventArgs.Empty)).Single());
            }
            // The readers (certificado.ListaCertificados, view_assinar, view_principal.LoadConfigsLGPD...) index the row this way.
            string[] linha = new Conexao().executeQueryComStringRetorno("Select * from configuracoes where id_declarante = " + id, 19).Split('|');
            // Fields are read by position after splitting on '|': 3 certificate source, 8 path, 9
            // encrypted password, 10 and 11 the return and generated XML folders, 18 the LGPD
            // flag, 19 the import folder.
            Assert.Equal("MACHINE", linha[3]);
            Assert.Equal("/certs/a1.pfx", linha[8]);
            Assert.Equal("senha do certificado longa 123", crypt.Decrypt(linha[9]));
            Assert.Equal("/xml/retorno", linha[10]);
            Assert.Equal("/xml/gerados", linha[11]);
            Assert.Equal("S", linha[18]);
            Assert.Equal("/importar", linha[19]);

            // No cnpj is set this time; the load handler finds the row by id alone and fills the
            // fields from it.
            using (var form = new view.view_configuracoes { id_declarante = id })
            {
                Ambiente.Invoca(form, "view_configuracoes_Load", null, EventArgs.Empty);
                // The password field shows the decrypted text, not the stored cipher.
                Assert.Equal("senha do certificado longa 123", Ambiente.Campo<TextBox>(form, "txtPassCert").Text);
                Texto(form, "txtLocalGeraXml", "/xml/novos");
                Mensagens.Captura(() => Ambiente.Invoca(form, "btnGravar_Click", null, EventArgs.Empty));
            }
            // One row for the id proves the second save updated the row rather than inserting
            // another.
            Assert.Equal(1L, Convert.ToInt64(Ambiente.Valor("select count(*) from configuracoes where id_declarante=" + id)));
            Assert.Equal("/xml/novos", Ambiente.Valor("select localgeraxml from configuracoes where id_declarante=" + id));
        }

        [Fact]
        public void DadosMysql_GravaConfigTxt_ERecarrega()
        {
            // config.txt holds the encrypted connection text; the finally block writes
            // Ambiente.Config back so later tests still connect.
            string arquivo = Path.Combine(Ambiente.Pasta, "config.txt");
            try
            {
                using (var form = new view.view_dadosmysql { atualiza = false })
                {
                    Texto(form, "txtServidor", "127.0.0.1");
                    Texto(form, "txtUsuario", "efinanceira");
                    Texto(form, "txtSenha", "errada");
                    Texto(form, "cboBanco", "MYSQL");
                    // A failed connection shows one message, keeps libera false and leaves
                    // config.txt decrypting to Ambiente.Config unchanged.
                    Assert.Contains("Falha ao conectar", Mensagens.Captura(() => Ambiente.Invoca(form, "btnGravar_Click", null, EventArgs.Empty)).Single());
                    Assert.False(form.libera);
                    Assert.Equal(Ambiente.Config, crypt.Decrypt(File.ReadAllText(arquivo)));

                    Texto(form, "txtSenha", "efinanceira");
                    Texto(form, "txtDominio", "empresa.local");
                    Mensagens.Captura(() => Ambiente.Invoca(form, "btnGravar_Click", null, EventArgs.Empty));
                    Assert.True(form.libera);
                }
                // The domain is appended after a ";", giving Ambiente.Config + ";empresa.local".
                Assert.Equal(Ambiente.Config + ";empresa.local", crypt.Decrypt(File.ReadAllText(arquivo)));

                // With atualiza true, the load handler reads config.txt back into the fields.
                using (var form = new view.view_dadosmysql { atualiza = true })
                {
                    Ambiente.Invoca(form, "view_dadosmysql_Load", null, EventArgs.Empty);
                    Assert.Equal("efinanceira", Ambiente.Campo<TextBox>(form, "txtSenha").Text);
                    Assert.Equal("MYSQL", Ambiente.Campo<ComboBox>(form, "cboBanco").Text);
                    Assert.Equal("empresa.local", Ambiente.Campo<TextBox>(form, "txtDominio").Text);
                }
            }
            finally
            {
                File.WriteAllText(arquivo, crypt.Encrypt(Ambiente.Config));
            }
        }

        [Fact]
        public void ContraChave_RecusadaQuandoErrada_EQuandoAHoraDeRedeFalha()
        {
            // "9" followed by up to four digits.
            string id = "9" + DateTime.Now.Ticks % 10000;
            // The key encrypts "cnpj|name" with the same cnpj and name the form gets.
            string chave = crypt.Encrypt("11.222.333/0001-81|BANCO TESTE");
            // Inserts a row holding the encrypted id, the key, the encrypted "esperada" and two
            // empty fields; table and column names are used exactly as written.
            Ambiente.Valor("insert into `yxbsxfkvy0b+jbbrloq5pq==` (`eihx7zil//dpqwc7bx2trq==`,`yxbsxfkvy0b+jbbrloq5pq==`,`mi/e99hlkq+veyu9gbqvwg==`,`2pa7tbaby6d9unlkok7paw==`,`n5kwd3zedv0ku3hgtkr5kq==`) values ('"
                + crypt.Encrypt(id) + "','" + chave + "','" + crypt.Encrypt("esperada") + "','','')");
            Func<string> valida = () =>
            {
                using (var form = new view.view_contra_chave { id_declarante = id, cnpj_declarante = "11.222.333/0001-81", nome_declarante = "BANCO TESTE" })
                {
                    Ambiente.Invoca(form, "view_contra_chave_Load", null, EventArgs.Empty);
                    // Typed value is the encryption of "errada", not of the "esperada" stored in
                    // the row.
                    Texto(form, "txtContaChave", crypt.Encrypt("errada"));
                    return Mensagens.Captura(() => Ambiente.Invoca(form, "btnValidarChave_Click", null, EventArgs.Empty)).Single();
                }
            };

            // With the local SNTP server answering, the network time is obtained and the key
            // itself is rejected.
            using (var hora = new ServidorHora())
            {
                Ambiente.Ajusta("ServidorHora", "127.0.0.1");
                Ambiente.Ajusta("PortaServidorHora", hora.Porta);
                Assert.Contains("Contra-Chave inválida", valida());
            }
            Assert.Contains("servidor de hora", valida()); // nothing answers on that port now
            // Neither refusal wrote to the fourth column, which still holds the "" inserted above.
            Assert.Equal("", Ambiente.Valor("select `2pa7tbaby6d9unlkok7paw==` from `yxbsxfkvy0b+jbbrloq5pq==` where `eihx7zil//dpqwc7bx2trq==`='" + crypt.Encrypt(id) + "'"));
        }

        /// <summary>An SNTP answer (the current time) on 127.0.0.1, for the counter key's network time.</summary>
        private sealed class ServidorHora : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port on loopback; Porta reads it back.
            /// </summary>
            private readonly UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            public int Porta => ((IPEndPoint)udp.Client.LocalEndPoint).Port;

            public ServidorHora()
            {
                // Background thread answers each datagram received, until the socket is closed.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var cliente = new IPEndPoint(IPAddress.Any, 0);
                            udp.Receive(ref cliente);
                            var resposta = new byte[48];
                            // In the NTP header layout, 0x1C sets leap indicator 0, version 3 and
                            // mode 4, a server reply.
                            resposta[0] = 0x1C;
                            // Seconds since the NTP epoch of 1900, truncated to uint.
                            uint segundos = (uint)(DateTime.UtcNow - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                            // Writes the seconds big-endian into bytes 40 to 43, the transmit
                            // timestamp; its fraction bytes 44 to 47 stay zero. For example
                            // 0x12345678 becomes 12 34 56 78.
                            for (int i = 0; i < 4; i++) resposta[40 + i] = (byte)(segundos >> (24 - 8 * i));
                            // Replies to the endpoint that Receive filled in.
                            udp.Send(resposta, 48, cliente);
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Closing makes Receive throw, which the empty catch turns into the thread's end; the
            /// port then has no listener, as the check after disposal expects.
            /// </summary>
            public void Dispose() => udp.Close();
        }
    }
}
