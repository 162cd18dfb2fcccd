/*
 * Drives the account, câmbio, pension, titular, beneficiary and foreign-account entry forms
 * through their private click handlers, then checks the rows those handlers leave in the database.
 * Each test seeds its own declarado rows through raw SQL helpers under its own declarante id, so
 * counts stay independent; the titular and beneficiary tests share one id but touch different
 * tables. Forms are opened with Show and filled field by field through Ambiente's reflection
 * helpers. Every message box text is collected by Mensagens.Captura, so a test can assert that a
 * save showed no message, exactly one, or which words it held.
 */
using System;
using System.IO;
using System.Linq;
using efinanceira.bll;
using efinanceira.dto;
using System.Windows.Forms;
using efinanceira.view;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Data entry (2): contas, câmbio, previdência, exclusão de lançamentos and RERCT, through the forms' handlers on MariaDB.</summary>
    public class Cadastro2Tests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Ambiente.Prepara runs before every test
        /// rather than once for the class.
        /// </summary>
        public Cadastro2Tests() => Ambiente.Prepara();

        /// <summary>
        /// The argument is everything after FROM: a table name plus an optional where clause, such
        /// as "movimento where id_declarante='9001'". The scalar is converted to long for the
        /// asserts.
        /// </summary>
        static long Conta(string sql) => Convert.ToInt64(Ambiente.Valor("select count(*) from " + sql));

        /// <summary>
        /// Runs the named private event handler as if it were clicked, passing a null sender and
        /// empty event arguments.
        /// </summary>
        static void Clica(Form f, string handler) => Ambiente.Invoca(f, handler, null, EventArgs.Empty);

        /// <summary>
        /// Looks the field up as a plain Control, so it sets Text on text boxes, masked boxes and
        /// combo boxes alike.
        /// </summary>
        static void Poe(Form f, string campo, string texto) => Ambiente.Campo<Control>(f, campo).Text = texto;

        static void Escolhe(Form f, string campo, string codigo)
        {
            var c = Ambiente.Campo<ComboBox>(f, campo);
            // Picks the first item whose text starts with the code. "1" selects an item such as "1
            // - ..." but would also match "10..." if that came first. With no match, FindIndex
            // gives -1 and the combo is left with no selection.
            c.SelectedIndex = c.Items.Cast<object>().ToList().FindIndex(i => i.ToString().StartsWith(codigo));
        }

        static DataGridView Grade(Form f, string campo) => Ambiente.Campo<DataGridView>(f, campo);

        // A declarado row of declarante `dec` (set-up), its id.
        static string Declarado(string dec, string tpni, string numni)
        {
            // Inserts through raw SQL with only the columns these tests need. Codigo, nome and the
            // three country columns are fixed; the document type and number come from the caller.
            Ambiente.Valor($"insert into declarado (codigo,id_declarante,nome_declarante,tpni,numni,tpdecla,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac) values ('1','{dec}','D','{tpni}','{numni}','','','','N','','','BR','BR','BR')");
            // Takes the highest id in declarado as the new row's id. This holds as long as nothing
            // else inserts into the table in between.
            return Ambiente.Valor("select max(id) from declarado").ToString();
        }

        static void Movimento(string dec, string idDecl, string anomes)
        {
            // Every seeded account has the same fixed type, subtype and number; only the
            // declarado, month and declarante vary.
            Ambiente.Valor($"insert into movimento (codigo,id_declarado,nome_declarado,anomes,reportavel,tipoconta,subtipoconta,tiponumconta,numeroconta,tiporeldecla,numtitular,id_declarante) values ('1','{idDecl}','N','{anomes}','BR','1','101','OECD605','1','1','1','{dec}')");
            // The pagacumulado child is tied to max(id) of movimento, which is the row just
            // inserted, and repeats its anomes. This lets a period exclusion be checked on parent
            // and child separately.
            Ambiente.Valor($"insert into pagacumulado (codigo,id_movimento,anomes,tipo,id_declarante) select '1',max(id),'{anomes}','1','{dec}' from movimento");
        }

        static void Previdencia(string dec, string idDecl, string anomes)
        {
            Ambiente.Valor($"insert into previdencia (codigo,id_declarado,nome_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,id_declarante,opc_tributacao) values ('1','{idDecl}','N','{anomes}','1','1','1','1','{dec}','1')");
            // One aplicacao child with valtotcontri 10 is linked to the new plan through max(id)
            // of previdencia, the same way Movimento links pagacumulado.
            Ambiente.Valor($"insert into aplicacao (codigo,id_previdencia,valtotcontri,cnpjpart,anomes,id_declarante) select '1',max(id),10,'','{anomes}','{dec}' from previdencia");
        }

        static void Exclui(string dec, string de, string ate, string radio, string csv)
        {
            // The exclusion form needs only the declarante id. The period, the chosen radio button
            // and the CSV path are what btnLimparBase_Click reads to decide which rows go.
            using (var f = new view_exclusao_lancamento { id_declarante = dec })
            {
                Ambiente.Campo<MaskedTextBox>(f, "txtAnoMesDE").Text = de;
                Ambiente.Campo<MaskedTextBox>(f, "txtAnoMesATE").Text = ate;
                Ambiente.Campo<RadioButton>(f, radio).Checked = true;
                Ambiente.Campo<TextBox>(f, "txtArquivo").Text = csv;
                // Unlike Clica, this passes the form itself as sender. The run must end with the
                // single message "Processo finalizado." and nothing else.
                var msgs = Mensagens.Captura(() => Ambiente.Invoca(f, "btnLimparBase_Click", f, EventArgs.Empty));
                Assert.Equal("Processo finalizado.", Assert.Single(msgs));
            }
        }

        [Fact]
        public void Exclusao_PorPeriodo()
        {
            // Two months of movimento and one câmbio in January are seeded. The range 2023/01 to
            // 2023/03 under radioButton2 covers only January.
            string d = Declarado("9001", "1", "111.444.777-35");
            Movimento("9001", d, "2023/01");
            Movimento("9001", d, "2023/06");
            Ambiente.Valor($"insert into cambio (codigo,id_declarado,nome_declarado,anomes,id_declarante) values ('1','{d}','N','2023/01','9001')");
            Exclui("9001", "2023/01", "2023/03", "radioButton2", "");
            // January's movimento and its pagacumulado child are gone. June's rows survive because
            // they lie outside the range. The January câmbio remains, so this option leaves câmbio
            // untouched.
            Assert.Equal(0, Conta("movimento where id_declarante='9001' and anomes='2023/01'"));
            Assert.Equal(0, Conta("pagacumulado where id_declarante='9001' and anomes='2023/01'"));
            Assert.Equal(1, Conta("movimento where id_declarante='9001' and anomes='2023/06'"));
            Assert.Equal(1, Conta("pagacumulado where id_declarante='9001' and anomes='2023/06'"));
            Assert.Equal(1, Conta("cambio where id_declarante='9001'"));
        }

        [Fact]
        public void Exclusao_PorListaCsvComMascara()
        {
            string a = Declarado("9002", "1", "111.444.777-35");
            // The two declarados are stored differently: a keeps its CPF masked, while b's
            // document holds only digits.
            string b = Declarado("9002", "1", "52998224725");
            Previdencia("9002", a, "2023/02");
            Previdencia("9002", b, "2023/02");
            string csv = Path.Combine(Path.GetTempPath(), "exclusao9002.csv");
            // One CSV line in the form code;document, carrying a's masked CPF as it is stored.
            File.WriteAllText(csv, "1;111.444.777-35\r\n");
            Exclui("9002", "2023/01", "2023/12", "radioButton4", csv);
            // Only a's plan is removed, together with its aplicacao child. b's plan, whose
            // document is not in the list, stays with its aplicacao, leaving one of the two seeded
            // aplicacao rows.
            Assert.Equal(0, Conta($"previdencia where id_declarado='{a}'"));
            Assert.Equal(1, Conta($"previdencia where id_declarado='{b}'"));
            Assert.Equal(1, Conta("aplicacao where id_declarante='9002'"));
        }
    
        [Fact]
        public void Conta_NovoGravaAlteraExclui()
        {
            string d = Declarado("9101", "1", "111.444.777-35");
            // The declarante, declarado and user fields are set before Show, and the handlers
            // below read them.
            using (var f = new view_infoconta { id_declarante = "9101", idUser = "-1", nomeUser = "ADMIN", banco = "MYSQL", id_declarado = d, nome_declarado = "N" })
            {
                f.Show();
                Clica(f, "btnNovo_Click");
                Poe(f, "txtAnoMes", "2024/01");
                Poe(f, "txtReportavel", "US");
                Escolhe(f, "cboTipoConta", "1");
                Escolhe(f, "cboSubTipoConta", "101");
                Escolhe(f, "cboTipoNumConta", "OECD605");
                Poe(f, "txtNumeroConta", "1234|001|56789");
                Escolhe(f, "cboTipoRelacao", "1");
                Poe(f, "txtNumTitular", "1");
                // Amounts are typed in Brazilian format, with a dot for thousands and a comma for
                // decimals. "1.000,50" must reach the column as 1000.50, as the query below
                // checks.
                Poe(f, "txtTotalCredito", "1.000,50");
                // Forma de abertura 2 is the choice that requires a celular or MAC address, as the
                // rules test further down shows.
                Escolhe(f, "cboFormaAbertura", "2");
                Poe(f, "txtCelular", "11999999999");
                Poe(f, "txtMacadress", "AA:BB:CC:DD:EE:FF");
                // Each grid row becomes one pagacumulado row of this movimento, so two rows are
                // expected after the save.
                Grade(f, "gridPagAcum").Rows.Add("1");
                Grade(f, "gridPagAcum").Rows.Add("2");
                // Without Data de Abertura the save shows exactly one message naming that field
                // and writes nothing.
                var msgs = Mensagens.Captura(() => Clica(f, "btnGravar_Click"));
                Assert.Contains("Data de Abertura", Assert.Single(msgs));
                Assert.Equal(0, Conta("movimento where id_declarante='9101'"));
                Poe(f, "txtDataAbertura", "10/01/2020");
                // With the date set, the save is silent.
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                // The id is found by every value just typed, which also proves each field reached
                // its column and that the new row starts with geradoXML NAO.
                string id = Ambiente.Valor("select id from movimento where id_declarante='9101' and dtabertura='10/01/2020' and forma='2' and celular='11999999999' and macadress='AA:BB:CC:DD:EE:FF' and geradoXML='NAO' and totalcredito=1000.50").ToString();
                Assert.Equal(2, Conta($"pagacumulado where id_movimento='{id}' and anomes='2024/01'"));
                // Alterar followed by Gravar updates the same id: the total changes and the
                // opening date is kept. The two pagacumulado rows are replaced, not doubled.
                Clica(f, "btnAlterar_Click");
                Poe(f, "txtTotalCredito", "2.000,00");
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                Assert.Equal(1, Conta($"movimento where id={id} and totalcredito=2000 and dtabertura='10/01/2020'"));
                Assert.Equal(2, Conta($"pagacumulado where id_movimento='{id}'"));
                // The messages from Excluir are captured but not checked; only the rows that
                // remain matter.
                Mensagens.Captura(() => Clica(f, "btnExcluir_Click"));
                // The delete removes the movimento and every pagacumulado child it had.
                Assert.Equal(0, Conta("movimento where id_declarante='9101'"));
                Assert.Equal(0, Conta($"pagacumulado where id_movimento='{id}'"));
                // After one successful insert, one update and one delete, the rastro table must
                // hold three MOVIMENTO rows for this declarante.
                Assert.Equal(3, Conta("rastro where modulo='MOVIMENTO' and id_declarante=9101"));
            }
        }

        static dto_movimento Mov(string numeroConta, string forma, string celular)
        {
            // With forma 1 and a well-formed account number this dto raises no message, as the
            // first assertion below shows. Celular and Macadress both take the third argument.
            return new dto_movimento { Anomes = "2024/01", Id_declarado = "1", Reportavel = "US", Tipoconta = "1", Subtipoconta = "101", Tiponumconta = "OECD605", Numeroconta = numeroConta, Tiporeldecla = "1", Idint = "-1", Numtitular = "1", Idpat = "-1", DataAbertura = "10/01/2020", FormaAbertura = forma, Celular = celular, Macadress = celular };
        }

        static string Regras(dto_movimento dto)
        {
            bool erro = false;
            // ValidaDados returns true when it finds a problem. The next assert requires that a
            // failing dto shows exactly one message and a passing one shows none, so all problems
            // are joined into a single text.
            var msgs = Mensagens.Captura(() => erro = new bll_movimento().ValidaDados(dto));
            Assert.Equal(erro, msgs.Count == 1);
            // The result is "" for a valid dto; otherwise it is that one message.
            return string.Concat(msgs);
        }

        [Fact]
        public void Movimento_RegrasNumeroContaEAbertura()
        {
            // The account number is Agência|Operação|Conta. "0000||222" passes with an empty
            // operation, while "1234|56789", with only two parts, fails the layout check.
            Assert.Equal("", Regras(Mov("0000||222", "1", "")));
            Assert.Contains("Agência|Operação|Conta", Regras(Mov("1234|56789", "1", "")));
            // "123|45|9" breaks both the agency rule and the operation rule, and both complaints
            // arrive in the same single message.
            string r = Regras(Mov("123|45|9", "1", ""));
            Assert.Contains("Agência (sem DV)", r);
            Assert.Contains("Operação deve conter", r);
            // The account part may not exceed 13 characters; "12345678901234" has 14.
            Assert.Contains("até 13 caracteres", Regras(Mov("1234||12345678901234", "1", "")));
            // Forma 2 requires a celular or MAC address. An empty value fails, and any non-empty
            // one, such as "119", is enough.
            Assert.Contains("Celular de Abertura / MacAdress", Regras(Mov("1234||1", "2", "")));
            Assert.Equal("", Regras(Mov("1234||1", "2", "119")));
            var semAbertura = Mov("1234||1", "", "");
            // "  /  /" is the empty date mask and counts as missing. With forma also empty, both
            // fields are reported in one message.
            semAbertura.DataAbertura = "  /  /";
            r = Regras(semAbertura);
            Assert.Contains("Data de Abertura", r);
            Assert.Contains("Forma de Abertura", r);
        }

        [Fact]
        public void Cambio_NovoGravaAlteraExclui()
        {
            string d = Declarado("9102", "1", "111.444.777-35");
            // The câmbio form is set up like the account form; only the month and the purchase
            // total are needed for a silent save.
            using (var f = new view_cambio { id_declarante = "9102", idUser = "-1", nomeUser = "ADMIN", banco = "MYSQL", id_declarado = d, nome_declarado = "N" })
            {
                f.Show();
                Clica(f, "btnNovo_Click");
                Poe(f, "txtAnoMes", "2024/02");
                Poe(f, "txtTotalCompra", "1.234,56");
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                // "1.234,56" is stored as 1234.56, and the new row starts as geradoXML NAO.
                Assert.Equal(1, Conta($"cambio where id_declarante='9102' and id_declarado='{d}' and anomes='2024/02' and totalcompra=1234.56 and geradoXML='NAO'"));
                Clica(f, "btnAlterar_Click");
                // After Alterar only the sale total is typed. The update keeps the purchase total
                // and stores "10,00" as 10.
                Poe(f, "txtTotalVenda", "10,00");
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                Assert.Equal(1, Conta("cambio where id_declarante='9102' and totalcompra=1234.56 and totalvenda=10"));
                Mensagens.Captura(() => Clica(f, "btnExcluir_Click"));
                Assert.Equal(0, Conta("cambio where id_declarante='9102'"));
                // The insert, update and delete leave three CAMBIO rows in rastro.
                Assert.Equal(3, Conta("rastro where modulo='CAMBIO' and id_declarante=9102"));
            }
        }

        [Fact]
        public void Previdencia_NovoGravaAlteraExclui()
        {
            string d = Declarado("9103", "1", "111.444.777-35");
            using (var f = new view_previdencia { id_declarante = "9103", idUser = "-1", nomeUser = "ADMIN", banco = "MYSQL", id_declarado = d, nome_declarado = "N" })
            {
                f.Show();
                Clica(f, "btnNovo_Click");
                Poe(f, "txtAnoMes", "2024/03");
                Poe(f, "txtNumProposta", "P1");
                Poe(f, "txtNumProcesso", "S1");
                // Combo choices are picked by the leading code of their text, so the stored
                // tp_produto begins with 03, which is matched with like below.
                Escolhe(f, "cboTipoProduto", "03");
                Escolhe(f, "cboTipoPlano", "01");
                Escolhe(f, "cboOpcTributacao", "2");
                Poe(f, "txtSdFimPrin", "500,00");
                // Each grid takes its cells in column order, and every row yields one row in that
                // grid's child table.
                Grade(f, "gridAplicacao").Rows.Add("100,00", "", "", "", "");
                // The last resgate cell is the IRRF value. "7,50" is stored as 7.5, while a 0
                // there makes the whole plan fail, as the next test shows.
                Grade(f, "gridResgate").Rows.Add("15,00", "2", "50,00", "5,00", "7,50");
                Grade(f, "gridBeneficio").Rows.Add("529.982.247-25", "3223", "10", "1,00", "2,00", "1,50", "0,50", "15,00", "2024/03");
                Grade(f, "gridPortabilidade").Rows.Add("1-Para a entrada de um plano vindo de outro", "", "CNPB1", "300,00");
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                string id = Ambiente.Valor("select id from previdencia where id_declarante='9103' and tp_produto like '03%' and sdfim_valpri=500 and geradoXML='NAO'").ToString();
                // Each child must carry the plan's id, its month and its declarante, all matching
                // the parent.
                foreach (var filho in new[] { "aplicacao where valtotcontri=100", "resgate where valirrf=7.5", "beneficio where codrec='3223'", "portabilidade where valor=300" })
                    Assert.Equal(1, Conta($"{filho} and id_previdencia='{id}' and anomes='2024/03' and id_declarante='9103'"));
                Clica(f, "btnAlterar_Click");
                Poe(f, "txtNumProposta", "P2");
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                Assert.Equal(1, Conta($"previdencia where id={id} and num_proposta='P2'"));
                // After the update each child table still holds exactly one row for the plan, so
                // saving replaces children instead of adding copies.
                foreach (var filho in new[] { "aplicacao", "resgate", "beneficio", "portabilidade" })
                    Assert.Equal(1, Conta($"{filho} where id_previdencia='{id}'"));
                Mensagens.Captura(() => Clica(f, "btnExcluir_Click"));
                // Deleting the plan removes it along with every row in the four child tables for
                // this declarante.
                foreach (var tabela in new[] { "previdencia", "aplicacao", "resgate", "beneficio", "portabilidade" })
                    Assert.Equal(0, Conta($"{tabela} where id_declarante='9103'"));
            }
        }

        [Fact]
        public void Previdencia_FilhoInvalidoRecusaOPlano()
        {
            string d = Declarado("9106", "1", "111.444.777-35");
            using (var f = new view_previdencia { id_declarante = "9106", idUser = "-1", nomeUser = "ADMIN", banco = "MYSQL", id_declarado = d, nome_declarado = "N" })
            {
                f.Show();
                Clica(f, "btnNovo_Click");
                Poe(f, "txtAnoMes", "2024/03");
                // An IRRF of 0 in the only resgate row is enough to refuse the save.
                Grade(f, "gridResgate").Rows.Add("15,00", "2", "50,00", "5,00", "0");
                Assert.Contains("Valor do IRRF", Assert.Single(Mensagens.Captura(() => Clica(f, "btnGravar_Click"))));
                // The refusal covers the parent too: no previdencia row is written when a child is
                // invalid.
                Assert.Equal(0, Conta("previdencia where id_declarante='9106'"));
            }
            // Runs a bll validation, requires it to report an error, and joins every message shown
            // into one string.
            string Msg(Func<bool> valida) { string m = ""; Mensagens.Captura(() => Assert.True(valida())).ForEach(t => m += t); return m; }
            // An aplicacao with no amounts asks for at least one value. One with an amount is then
            // checked on its CNPJ, and "11.222.333/0001-82" is refused.
            Assert.Contains("Informe pelo menos um valor", Msg(() => new bll_aplicacao().ValidaDados(new dto_aplicacao { Cnpjpart = "" })));
            Assert.Contains("CNPJ inválido", Msg(() => new bll_aplicacao().ValidaDados(new dto_aplicacao { Valtotcontri = 1, Cnpjpart = "11.222.333/0001-82" })));
            // An empty portabilidade reports both the missing indicativo and the missing CNPB or
            // process number in its message text.
            string p = Msg(() => new bll_portabilidade().ValidaDados(new dto_portabilidade { Indicativo = "", Cnpj = "", Cnpb = "" }));
            Assert.Contains("Indicativo.", p);
            Assert.Contains("CNPB ou Num. Processo.", p);
        }

        [Fact]
        public void TitularEBeneficiario_Documentos()
        {
            // Both local functions return the validator's error flag, so false means the document
            // was accepted. The messages shown are discarded.
            bool Titular(string doc) { bool e = false; Mensagens.Captura(() => e = new bll_titular().ValidaDados(new dto_titular { Nome = "X", CpfCnpj = doc })); return e; }
            bool Benef(string cpf) { bool e = false; Mensagens.Captura(() => e = new bll_beneficiario().ValidaDados(new dto_beneficiario { Nome = "X", Cpf = cpf })); return e; }
            // The titular check takes either a CPF or a CNPJ. "529.982.247-25" and
            // "11.222.333/0001-81" pass; each with its last digit changed fails, and so does an
            // empty document.
            Assert.False(Titular("529.982.247-25"));
            Assert.False(Titular("11.222.333/0001-81"));
            Assert.True(Titular("529.982.247-24"));
            Assert.True(Titular("11.222.333/0001-82"));
            Assert.True(Titular(""));
            // The beneficiary accepts a CPF only. The bare mask "   .   .   -" is treated as empty
            // and refused.
            Assert.False(Benef("529.982.247-25"));
            Assert.True(Benef("529.982.247-24"));
            Assert.True(Benef("   .   .   -"));
        }

        [Fact]
        public void Titular_NovoGravaAlteraExclui()
        {
            // view_titular is opened without a declarado; the declarante alone scopes the
            // titulares it saves.
            using (var f = new view_titular { id_declarante = "9104", idUser = "-1", nomeUser = "ADMIN" })
            {
                f.Show();
                Clica(f, "btnNovo_Click");
                Poe(f, "txtNome", "TITULAR X");
                Poe(f, "txtCpfCnpj", "11.222.333/0001-81");
                // The first save inserts the titular, and the update after Alterar adds its NIF to
                // the same row, as the count below shows.
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                Clica(f, "btnAlterar_Click");
                Poe(f, "txtNif", "NIF9");
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                Assert.Equal(1, Conta("titular where id_declarante=9104 and nome='TITULAR X' and cpfcnpj='11.222.333/0001-81' and nif='NIF9'"));
                // Sair leaves the current titular's name and database id in the form's public nome
                // and id fields.
                Clica(f, "btnSair_Click");
                Assert.Equal("TITULAR X", f.nome);
                Assert.Equal(Ambiente.Valor("select id from titular where id_declarante=9104").ToString(), f.id);
            }
            // A fresh form is enough for Excluir to remove the declarante's only titular; nothing
            // is selected or typed first.
            using (var f = new view_titular { id_declarante = "9104", idUser = "-1", nomeUser = "ADMIN" })
            {
                f.Show();
                Mensagens.Captura(() => Clica(f, "btnExcluir_Click"));
                Assert.Equal(0, Conta("titular where id_declarante=9104"));
                // Three TITULAR rows in rastro are expected after the insert, update and delete.
                Assert.Equal(3, Conta("rastro where modulo='TITULAR' and id_declarante=9104"));
            }
        }

        [Fact]
        public void Beneficiario_NovoGravaAlteraExclui()
        {
            using (var f = new view_beneficiario { id_declarante = "9104", idUser = "-1", nomeUser = "ADMIN" })
            {
                f.Show();
                Clica(f, "btnNovo_Click");
                Poe(f, "txtNome", "BENEF X");
                // The beneficiary CPF may be typed without its mask.
                Poe(f, "txtCpf", "52998224725");
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                Clica(f, "btnAlterar_Click");
                Poe(f, "txtNome", "BENEF Y");
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                // The update after Alterar renames the same row rather than adding a second one.
                Assert.Equal(1, Conta("beneficiario where id_declarante=9104 and nome='BENEF Y'"));
                Mensagens.Captura(() => Clica(f, "btnExcluir_Click"));
                Assert.Equal(0, Conta("beneficiario where id_declarante=9104"));
                // Three BENEFICIARIO rows in rastro are expected after the insert, update and
                // delete.
                Assert.Equal(3, Conta("rastro where modulo='BENEFICIARIO' and id_declarante=9104"));
            }
        }

        [Fact]
        public void ContaExterior_NovoGravaAlteraExclui()
        {
            string d = Declarado("9105", "1", "111.444.777-35");
            using (var f = new view_conta_exterior { id_declarante = "9105", idUser = "-1", nomeUser = "ADMIN" })
            {
                f.Show();
                Clica(f, "btnNovo_Click");
                // Saving an empty new record stops at the bank, and that is the only message
                // shown.
                Assert.Contains("Banco.", Assert.Single(Mensagens.Captura(() => Clica(f, "btnGravar_Click"))));
                // txtIDDecla and txtIDBanco take the ids behind the names typed beside them. Bank
                // id 77 is stored as given.
                Poe(f, "txtIDDecla", d);
                Poe(f, "txtDeclarado", "N");
                Poe(f, "txtIDBanco", "77");
                Poe(f, "txtBanco", "BANCO X");
                Poe(f, "txtNumeroConta", "ACC1");
                // "1.500,25" is stored as 1500.25, and the currency is picked by its code.
                Poe(f, "txtValor", "1.500,25");
                Escolhe(f, "cboMoeda", "USD");
                // Grid rows hold an id and a name. Each becomes a titularrerct or
                // beneficiariorerct row pointing at the new contaexterior.
                Grade(f, "gridTitulares").Rows.Add("41", "TITULAR X");
                Grade(f, "gridBeneficiarios").Rows.Add("42", "BENEF X");
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                string id = Ambiente.Valor("select id from contaexterior where id_declarante=9105 and id_banco=77 and valor=1500.25 and moeda='USD'").ToString();
                Assert.Equal(1, Conta($"titularrerct where id_contaexterior={id} and id_titular=41 and nome_titular='TITULAR X'"));
                Assert.Equal(1, Conta($"beneficiariorerct where id_contaexterior={id} and id_beneficiario=42"));
                Clica(f, "btnAlterar_Click");
                // Clearing the beneficiary grid before saving deletes the stored beneficiariorerct
                // rows, while the titular link stays.
                Grade(f, "gridBeneficiarios").Rows.Clear();
                Assert.Empty(Mensagens.Captura(() => Clica(f, "btnGravar_Click")));
                Assert.Equal(0, Conta($"beneficiariorerct where id_contaexterior={id}"));
                Assert.Equal(1, Conta($"titularrerct where id_contaexterior={id}"));
                // Deleting the account removes it together with its titularrerct rows.
                Mensagens.Captura(() => Clica(f, "btnExcluir_Click"));
                Assert.Equal(0, Conta("contaexterior where id_declarante=9105"));
                Assert.Equal(0, Conta($"titularrerct where id_contaexterior={id}"));
            }
        }
    
        [Fact]
        public void Movimentos_NosDePermissao()
        {
            // The permission row for user 9200 is replaced first, so a row left by an earlier run
            // cannot change the outcome.
            Ambiente.Valor("delete from permissao where id_usuario=9200");
            Ambiente.Valor("insert into permissao (id_usuario,node7_1,node7_2,node7_3,node7_3_1) values (9200,'S','N','S','N')");
            using (var conta = new view_infoconta { idUser = "9200", id_declarante = "9200" })
            using (var cambio = new view_cambio { idUser = "9200", id_declarante = "9200" })
            using (var prev = new view_previdencia { idUser = "9200", id_declarante = "9200" })
            {
                // Each form checks the user's permission when shown. The account and pension forms
                // open without a message, while the câmbio form shows "Acesso negado."; inside the
                // pension form, Novo is refused separately. These outcomes line up with the S and
                // N values of node7_1, node7_2, node7_3 and node7_3_1 inserted above.
                Assert.Empty(Mensagens.Captura(() => conta.Show()));
                Assert.Equal("Acesso negado.", Assert.Single(Mensagens.Captura(() => cambio.Show())));
                Assert.Empty(Mensagens.Captura(() => prev.Show()));
                Assert.Equal("Acesso negado.", Assert.Single(Mensagens.Captura(() => Clica(prev, "btnNovo_Click"))));
            }
        }
    }
}
