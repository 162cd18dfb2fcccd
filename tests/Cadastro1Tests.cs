/*
 * Drives the WinForms data-entry screens by calling their click handlers by name, with every
 * message box captured by Mensagens.Captura and answered instead of blocking. Results are checked
 * with SQL against the database. Abre, Clica, Poe, Escolhe and Linha act as a user would on a
 * form. CicloCompleto runs the new, save, alter, save and delete sequence shared by most screens,
 * checking the status flag, the stored row and the trail rows in rastro. The rule tests call the
 * bll ValidaDados methods directly on dtos, and Valida turns the captured message into lines that
 * can be compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using efinanceira.bll;
using efinanceira.dal;
using efinanceira.dto;
using efinanceira.view;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Data entry (1): the screens on view_padrao saved, altered and deleted through their handlers on
    /// MariaDB, the search dialogs, the merge of duplicate declarados, and the bll rules of these entities.</summary>
    public class Cadastro1Tests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so Ambiente.Prepara runs before
        /// every test method.
        /// </summary>
        public Cadastro1Tests() => Ambiente.Prepara();

        /// <summary>
        /// The scalar comes back as an object whose numeric type depends on the driver; converting
        /// it to long lets it compare equal to the 0L and 1L literals used throughout.
        /// </summary>
        static long Conta(string sql) => Convert.ToInt64(Ambiente.Valor(sql));

        /// <summary>
        /// Show runs inside a capture, so any message the form raises while loading is answered
        /// rather than left waiting. The same form is returned so it can sit in a using block.
        /// </summary>
        static T Abre<T>(T f) where T : Form { Mensagens.Captura(f.Show); return f; }

        /// <summary>Runs a handler as its button would; the message boxes it shows are answered Yes/OK and returned.</summary>
        static List<string> Clica(Form f, string handler) => Mensagens.Captura(() => Ambiente.Invoca(f, handler, null, EventArgs.Empty));

        /// <summary>
        /// The control is read by its field name as a Control, so setting Text works the same for
        /// text boxes and other controls.
        /// </summary>
        static void Poe(Form f, string campo, string texto) => Ambiente.Campo<Control>(f, campo).Text = texto;

        /// <summary>
        /// Picks an item by the start of its text. If no item begins with it, FindString gives -1
        /// and the combo is left with nothing selected. A trailing space, as in "1 ", matches only
        /// items with a space right after the digit.
        /// </summary>
        static void Escolhe(Form f, string combo, string inicio)
        {
            // The combo is read by its field name, the same way Poe reads text fields.
            var c = Ambiente.Campo<ComboBox>(f, combo);
            // This assignment is what the screens see as a change of selection.
            c.SelectedIndex = c.FindString(inicio);
        }

        /// <summary>Shows in the fields the row of the list whose column holds the value (as a click on the list).</summary>
        static void Linha(view_padrao f, string coluna, string valor)
        {
            // The list is read from the form's gridView field, which is the grid every view_padrao
            // screen shows its rows in.
            var grid = Ambiente.Campo<DataGridView>(f, "gridView");
            // Cell values are compared as strings because the expected id comes from ToString on a
            // database scalar. First throws when no row holds the value, so a row missing from the
            // list fails the test here.
            var linha = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[coluna].Value.ToString() == valor);
            // AtualizaCampos takes the row's current index, so this still works after the grid has
            // been sorted.
            f.AtualizaCampos(linha.Index);
        }

        /// <summary>
        /// Counts trail rows for one module and one operation. The module and operation names are
        /// placed straight into the SQL text.
        /// </summary>
        static long Rastro(string modulo, string operacao) => Conta($"select count(*) from rastro where modulo='{modulo}' and operacao='{operacao}'");

        /// <summary>Novo, Gravar, Alterar (a change), Gravar, Excluir: each writes its row and its trail row.</summary>
        static void CicloCompleto(view_padrao f, string modulo, string tabela, string onde, Action preenche, Action altera, string alterado)
        {
            // The counts are taken before the cycle starts, so the final check looks at the
            // increase of one in each. Rows left by other tests do not affect it.
            long ins = Rastro(modulo, "INSERÇÃO"), alt = Rastro(modulo, "ALTERAÇÃO"), exc = Rastro(modulo, "EXCLUSÃO");
            // A new record sets the form's status field to "N". A save that succeeds clears it to
            // "", and Alterar sets it to "A".
            Clica(f, "btnNovo_Click");
            Assert.Equal("N", Ambiente.Campo<string>(f, "status"));
            preenche();
            // A successful save shows no message box, so any validation message would make this
            // assertion fail.
            Assert.Empty(Clica(f, "btnGravar_Click"));
            Assert.Equal("", Ambiente.Campo<string>(f, "status"));
            Assert.Equal(1L, Conta($"select count(*) from {tabela} where {onde}"));
            // The id is read from the table, not the grid. Finding it in the grid afterwards shows
            // that the list was reloaded after the save.
            var id = Ambiente.Valor($"select id from {tabela} where {onde}").ToString();
            Linha(f, "id", id);
            Clica(f, "btnAlterar_Click");
            Assert.Equal("A", Ambiente.Campo<string>(f, "status"));
            altera();
            Assert.Empty(Clica(f, "btnGravar_Click"));
            // The change is checked on the same id, so an update that inserted a second row
            // instead would not pass.
            Assert.Equal(1L, Conta($"select count(*) from {tabela} where id={id} and {alterado}"));
            // The saved row is loaded into the fields again, so the delete acts on that id.
            Linha(f, "id", id);
            // The delete asks for confirmation, and Captura answers Yes. Only the question's first
            // line is compared, with a trailing \r removed so CRLF and LF endings both match.
            Assert.Equal("Deseja excluir este registro?", Clica(f, "btnExcluir_Click").Single().Split('\n')[0].TrimEnd('\r'));
            Assert.Equal(0L, Conta($"select count(*) from {tabela} where id={id}"));
            // Exactly one insertion, one alteration and one exclusion trail row must have been
            // added for the module.
            Assert.Equal(new[] { ins + 1, alt + 1, exc + 1 }, new[] { Rastro(modulo, "INSERÇÃO"), Rastro(modulo, "ALTERAÇÃO"), Rastro(modulo, "EXCLUSÃO") });
        }

        [Fact]
        public void Declarante_GravaAlteraExclui_RecusaCampoObrigatorio()
        {
            // First attempt: every field is filled except txtNome. The save must be refused with
            // one message listing " - Nome", and nothing may be stored.
            using (var f = Abre(new view_declarante { idUser = "-1", nomeUser = "ADMIN", cnpj_declarante = "" }))
            {
                Clica(f, "btnNovo_Click");
                Poe(f, "txtCNPJ", "11222333000181");
                Poe(f, "txtEndereco", "AV PAULISTA 1");
                Poe(f, "txtMunicipio", "3550308");
                Escolhe(f, "cboUF", "SP");
                Poe(f, "txtCEP", "01310100");
                Poe(f, "txtPais", "BR");
                Poe(f, "txtPaisRes", "BR");
                Escolhe(f, "cboIndCRS", "1");
                Escolhe(f, "cboIndFATCA", "1");
                Escolhe(f, "cboTipoEntidade", "1");
                Escolhe(f, "cboTipoEndereco", "OECD301");
                var msgs = Clica(f, "btnGravar_Click");
                Assert.Contains(" - Nome", msgs.Single());
                // The % wildcards between the digit groups let the query match the CNPJ however it
                // was punctuated when stored.
                Assert.Equal(0L, Conta("select count(*) from declarante where cnpj like '11%222%333/0001-81'"));
            }
            // A fresh form runs the full cycle, so nothing from the refused attempt carries over.
            // The final condition checks that the stored combo values begin with the codes that
            // were chosen.
            using (var f = Abre(new view_declarante { idUser = "-1", nomeUser = "ADMIN", cnpj_declarante = "" }))
            {
                CicloCompleto(f, "DECLARANTE", "declarante", "nome='DECLARANTE TESTE'", () =>
                {
                    Poe(f, "txtCNPJ", "11444777000161");
                    Poe(f, "txtNome", "DECLARANTE TESTE");
                    Poe(f, "txtEndereco", "AV PAULISTA 1");
                    Poe(f, "txtMunicipio", "3550308");
                    Escolhe(f, "cboUF", "SP");
                    Poe(f, "txtCEP", "01310100");
                    Poe(f, "txtPais", "BR");
                    Poe(f, "txtPaisRes", "BR");
                    Escolhe(f, "cboIndCRS", "1");
                    Escolhe(f, "cboIndFATCA", "0");
                    Escolhe(f, "cboTipoEntidade", "1");
                    Escolhe(f, "cboTipoEndereco", "OECD303");
                }, () => Poe(f, "txtGIIN", "ABC123.00000.LE.076"), "giin='ABC123.00000.LE.076' and tpendereco like 'OECD303%' and indcrs like '1%'");
            }
        }

        /// <summary>
        /// After a row is loaded, btnSair_Click leaves that row's id in id_declarante. A form
        /// closed without a choice leaves it as "".
        /// </summary>
        [Fact]
        public void Declarante_SairDevolveOEscolhido()
        {
            // The row is inserted directly with SQL, so the screen lists it without going through
            // its own save.
            Ambiente.Valor("insert into declarante (codigo,cnpj,giin,nome,municipio) values ('000000091','99.888.777/0001-00','','ESCOLHIDO','1')");
            var id = Ambiente.Valor("select id from declarante where nome='ESCOLHIDO'").ToString();
            using (var f = Abre(new view_declarante { idUser = "-1", nomeUser = "ADMIN", cnpj_declarante = "" }))
            {
                Linha(f, "id", id);
                Clica(f, "btnSair_Click");
                Assert.Equal(id, f.id_declarante);
            }
            using (var f = Abre(new view_declarante { idUser = "-1", nomeUser = "ADMIN", cnpj_declarante = "" }))
            {
                f.Close();
                Assert.Equal("", f.id_declarante);
            }
        }

        [Fact]
        public void Abertura_GravaAlteraExclui()
        {
            // The abertura cycle is tied to declarante "21", and rows are found by that id.
            using (var f = Abre(new view_abertura { idUser = "-1", nomeUser = "ADMIN", id_declarante = "21", nome_declarante = "D21" }))
            {
                CicloCompleto(f, "ABERTURA", "abertura", "id_declarante='21'", () =>
                {
                    Escolhe(f, "cboSemestre", "1");
                    Poe(f, "txtAno", "2024");
                    Poe(f, "txtCNPJ", "11222333000181");
                    // The three CPF fields share one value that the save accepts.
                    foreach (var cpf in new[] { "txtCpf", "txtCpfR", "txtCpfInfo" }) Poe(f, cpf, "11144477735");
                    // Every other required text field gets the short value "11". The empty-message
                    // assertion in CicloCompleto shows these values pass validation.
                    foreach (var t in new[] { "txtNome", "txtSetor", "txtDdd", "txtTelefone", "txtLogradouro", "txtNumero", "txtBairro", "txtMunicipio",
                                              "txtSetorR", "txtDddR", "txtTelefoneR", "txtNomeInfo", "txtSetorInfo", "txtDddInfo", "txtTelefoneInfo",
                                              "txtLogradouroInfo", "txtNumeroInfo", "txtBairroInfo", "txtMunicipioInfo", "txtEmailInfo" })
                        Poe(f, t, "11");
                    Poe(f, "txtCep", "01310100");
                    Poe(f, "txtCepInfo", "01310100");
                }, () =>
                {
                    // Ticking chkPrevidencia is stored as previdencia='S', and the chosen type is
                    // stored starting with its code "2".
                    Ambiente.Campo<CheckBox>(f, "chkPrevidencia").Checked = true;
                    Escolhe(f, "cboTipoPrevidencia", "2");
                }, "previdencia='S' and tipoprev like '2%' and ano='2024' and semestre='1'");
            }
        }

        [Fact]
        public void Declarado_GravaAlteraExclui_ComNIFsEPaises()
        {
            // The declarado cycle also fills the NIF and country grids. These are saved with the
            // declarado and must be gone once it is deleted.
            using (var f = Abre(new view_declarado { idUser = "-1", nomeUser = "ADMIN", id_declarante = "22", nome_declarante = "D22" }))
            {
                CicloCompleto(f, "DECLARADO", "declarado", "id_declarante='22'", () =>
                {
                    Escolhe(f, "cboTpNI", "1 ");
                    Poe(f, "txtNumNI", "11144477735");
                    Poe(f, "txtNome", "FULANO DE TAL");
                    Poe(f, "txtEndereco", "RUA A");
                    Poe(f, "txtPaisEnd", "BR");
                    // Rows.Add takes cell values in column order: NIF number, NIF country, then
                    // two empty columns.
                    Ambiente.Campo<DataGridView>(f, "gridNif").Rows.Add("123456", "US", "", "");
                    Ambiente.Campo<DataGridView>(f, "gridPaisRes").Rows.Add("US");
                    Ambiente.Campo<DataGridView>(f, "gridPaisNac").Rows.Add("BR");
                    Ambiente.Campo<DataGridView>(f, "gridPaisNac").Rows.Add("PT");
                }, () =>
                {
                    var nif = Ambiente.Campo<DataGridView>(f, "gridNif");
                    // After the save and reload, the NIF grid holds what was stored, so its first
                    // cell is the saved number.
                    Assert.Equal("123456", nif.Rows[0].Cells[0].Value);
                    nif.Rows[0].Cells[0].Value = "999";
                    // The grid keeps a blank row for new entries, so the two stored nationalities
                    // show as three rows.
                    Assert.Equal(2, Ambiente.Campo<DataGridView>(f, "gridPaisNac").Rows.Count - 1);
                }, "nome='FULANO DE TAL'");
            }
            // the lists went with the declarado they belonged to
            Assert.Equal(0L, Conta("select count(*) from nif where numeronif in ('123456','999')"));
            Assert.Equal(0L, Conta("select count(*) from paisnacionalidade where pais='PT'"));
        }

        [Fact]
        public void Declarado_ListasGravadasEAlteradas()
        {
            // Checks how the child lists are stored on insert and then replaced on alteration for
            // one declarado.
            using (var f = Abre(new view_declarado { idUser = "-1", nomeUser = "ADMIN", id_declarante = "23", nome_declarante = "D23" }))
            {
                Clica(f, "btnNovo_Click");
                Escolhe(f, "cboTpNI", "5 ");
                Poe(f, "txtNumNI", "PASS123");
                Poe(f, "txtNome", "CICLANO");
                Poe(f, "txtEndereco", "RUA B");
                Poe(f, "txtPaisEnd", "US");
                Ambiente.Campo<DataGridView>(f, "gridNif").Rows.Add("123456", "US", "TIN", "");
                // The country is typed in lower case, and the query below finds it stored as "US".
                Ambiente.Campo<DataGridView>(f, "gridPaisRes").Rows.Add("us");
                Clica(f, "btnGravar_Click");
                var id = Ambiente.Valor("select id from declarado where id_declarante='23'").ToString();
                Assert.Equal("US", Ambiente.Valor($"select paisnif from nif where id_declarado='{id}' and numeronif='123456'"));
                Assert.Equal("US", Ambiente.Valor($"select pais from paisresid where id_declarado='{id}'"));
                Clica(f, "btnAlterar_Click");
                Ambiente.Campo<DataGridView>(f, "gridNif").Rows[0].Cells[0].Value = "654321";
                // A NIF row with all cells empty is added. The final query shows it is not stored.
                Ambiente.Campo<DataGridView>(f, "gridNif").Rows.Add("", "", "", "");
                Ambiente.Campo<DataGridView>(f, "gridPaisRes").Rows.Add("USA");
                // A three-letter residence country refuses the whole save with a single message.
                Assert.Contains("País de Residência deve ter 2 caracteres", Clica(f, "btnGravar_Click").Single());
                // Row 1 is the "USA" row just added after the stored "US". Removing it lets the
                // next save go through.
                Ambiente.Campo<DataGridView>(f, "gridPaisRes").Rows.RemoveAt(1);
                Clica(f, "btnGravar_Click");
                // Only "654321" remains, so the alteration replaced the old number "123456" and
                // skipped the blank row.
                Assert.Equal("654321", Ambiente.Valor($"select group_concat(numeronif) from nif where id_declarado='{id}'"));
            }
        }

        [Fact]
        public void DeclaradoEProprietario_FiltroComLgpdMantemOcultosNIDataEEndereco()
        {
            // User 56 is granted node3, node6 and lgpd, so both screens open and show their lists
            // under the lgpd setting.
            Ambiente.Valor("insert into permissao (id_usuario,node3,node6,lgpd) values (56,'S','S','S')");
            // GeracaoXmlTests.Insere stores one row from column and value pairs. Two rows are
            // inserted so the filter has something to remove.
            foreach (var nome in new[] { "FILTRADO", "OUTRO" })
                GeracaoXmlTests.Insere("declarado", ("id_declarante", "31"), ("tpni", "1"), ("numni", "111,444,777-35"), ("nome", nome), ("dtnasc", "01/01/1980"), ("endereco", "RUA A"));
            // filters by NOME through the screen's handler; one row is left
            DataGridView Filtra(Form f)
            {
                // No handler is invoked here, so the filter is applied as the combo and the text
                // change.
                Escolhe(f, "cboFiltro", "NOME");
                Poe(f, "txtInformacao", "FILTRADO");
                var grid = Ambiente.Campo<DataGridView>(f, "gridView");
                Assert.Equal(new[] { "FILTRADO" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["nome"].Value));
                return grid;
            }
            // After filtering, only the code and name columns of the declarado list are visible to
            // this user.
            using (var f = Abre(new view_declarado { idUser = "56", nomeUser = "LGPD", id_declarante = "31", nome_declarante = "D31" }))
                Assert.Equal(new[] { "CÓDIGO", "NOME" }, Filtra(f).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
            // The owners belong to declarado "71" of declarante "31", which are the ids the
            // proprietario screen is opened with below.
            foreach (var nome in new[] { "FILTRADO", "OUTRO" })
                GeracaoXmlTests.Insere("proprietario", ("id_declarante", "31"), ("id_declarado", "71"), ("tpni", "1"), ("numni", "222,333,444-05"), ("nome", nome));
            using (var f = Abre(new view_proprietario { idUser = "56", nomeUser = "LGPD", id_declarante = "31", id_declarado = "71", nome_declarado = "EMPRESA Y" }))
                Assert.False(Filtra(f).Columns["numni"].Visible);
        }

        [Fact]
        public void Patrocinado_GravaAlteraExclui_EComoPesquisa()
        {
            using (var f = Abre(new view_patrocinado { idUser = "-1", nomeUser = "ADMIN", id_declarante = "24", nome_declarante = "D24" }))
            {
                CicloCompleto(f, "PATROCINADO", "patrocinado", "id_declarante='24'", () =>
                {
                    Poe(f, "txtCNPJ", "11222333000181");
                    Poe(f, "txtNome", "FUNDO PATROCINADO");
                    Poe(f, "txtEndereco", "RUA C");
                    Poe(f, "txtMunicipio", "SAO PAULO");
                    Escolhe(f, "cboUF", "SP");
                    Poe(f, "txtCEP", "01310100");
                    Poe(f, "txtPais", "BR");
                    Poe(f, "txtPaisRes", "BR");
                    Escolhe(f, "cboReportarCRS", "1");
                    Escolhe(f, "cboTipoNome", "OECD207");
                }, () => Escolhe(f, "cboTipoEndereco", "OECD304"), "tipoendereco like 'OECD304%' and tiponome like 'OECD207%' and reportarcrs like '1%'");
            }
            Ambiente.Valor("insert into patrocinado (codigo,id_declarante,nome_declarante,cnpj,giin,nome,municipio) values ('000000090','24','D24','11.444.777/0001-61','','ESCOLHA',''),('000000091','24','D24','11.222.333/0001-81','','OUTRO','')");
            var id = Ambiente.Valor("select id from patrocinado where nome='ESCOLHA'").ToString();
            // In search mode, the screen is used to pick a patrocinado rather than to edit one.
            using (var f = Abre(new view_patrocinado { idUser = "-1", nomeUser = "ADMIN", id_declarante = "24", modo_pesquisa = true }))
            {
                var grid = Ambiente.Campo<DataGridView>(f, "gridView");
                Escolhe(f, "cboFiltro", "NOME");
                // The lower-case "escol" still finds "ESCOLHA", so the name filter does not depend
                // on case.
                Poe(f, "txtInformacao", "escol");
                Assert.Equal(1, grid.Rows.Count);
                var linha = 0;
                // A double-click on row 0 returns that row's id and name in the form's fields and
                // hides the form.
                Mensagens.Captura(() => Ambiente.Invoca(f, "gridView_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, linha)));
                Assert.Equal(new[] { id, "ESCOLHA" }, new[] { f.id, f.nome });
                Assert.False(f.Visible);
            }
        }

        [Fact]
        public void Intermediario_GravaAlteraExclui()
        {
            // For the intermediario, the final condition shows the NI type is stored as its bare
            // code '2'.
            using (var f = Abre(new view_intermediario { idUser = "-1", nomeUser = "ADMIN", id_declarante = "25", nome_declarante = "D25" }))
            {
                CicloCompleto(f, "INTERMEDIARIO", "intermediario", "id_declarante='25'", () =>
                {
                    Escolhe(f, "cboTpNI", "2 ");
                    Poe(f, "txtNumNI", "11222333000181");
                    Poe(f, "txtNome", "CORRETORA");
                    Poe(f, "txtEndereco", "RUA D");
                    Poe(f, "txtMunicipio", "RIO DE JANEIRO");
                    Escolhe(f, "cboUF", "RJ");
                    Poe(f, "txtPais", "BR");
                    Poe(f, "txtPaisRes", "BR");
                }, () => Poe(f, "txtGIIN", "ABC123.00000.SL.076"), "giin='ABC123.00000.SL.076' and tpni='2' and uf='RJ'");
            }
        }

        [Fact]
        public void Proprietario_GravaAlteraExclui()
        {
            // The owners hang off declarado "70", and the final condition checks that the link
            // survives the alteration.
            using (var f = Abre(new view_proprietario { idUser = "-1", nomeUser = "ADMIN", id_declarante = "26", id_declarado = "70", nome_declarado = "EMPRESA X" }))
            {
                CicloCompleto(f, "PROPRIETARIO", "proprietario", "id_declarante='26'", () =>
                {
                    Poe(f, "txtNumNI", "11144477735");
                    Poe(f, "txtNome", "SOCIO");
                    Poe(f, "txtEndereco", "RUA E");
                    Poe(f, "txtPaisEnd", "BR");
                    Poe(f, "txtPaisReporta", "US");
                }, () => Poe(f, "txtPaisRes", "US"), "paisres='US' and id_declarado='70' and tpni='1'");

                // a new owner's NI is checked against every owner of the holder, whatever order the list is sorted in
                Action<string, string> novo = (ni, nome) =>
                {
                    Clica(f, "btnNovo_Click");
                    Poe(f, "txtNumNI", ni);
                    Poe(f, "txtNome", nome);
                    Poe(f, "txtEndereco", "RUA E");
                    Poe(f, "txtPaisEnd", "BR");
                    Poe(f, "txtPaisReporta", "US");
                };
                // Two owners with different NIs are saved first, so the holder has more than one
                // owner to check against.
                novo("52998224725", "ZULU");
                Assert.Empty(Clica(f, "btnGravar_Click"));
                novo("39053344705", "ALFA");
                Assert.Empty(Clica(f, "btnGravar_Click"));
                var grid = Ambiente.Campo<DataGridView>(f, "gridView");
                // Column index 8 is the ninth column. Sorting by it reorders the grid rows before
                // the duplicate NI is tried.
                grid.Sort(grid.Columns[8], System.ComponentModel.ListSortDirection.Ascending);
                novo("39053344705", "ALFA 2");
                // The third owner repeats ALFA's NI, and the save is refused with this single
                // message.
                Assert.Equal("Número do NI já cadastrado no sistema.", Clica(f, "btnGravar_Click").Single());
            }
        }

        [Fact]
        public void Fechamento_GravaAlteraExclui_ComPatrocinados()
        {
            // A patrocinado of declarante 27 with a GIIN is stored first, so the fechamento screen
            // lists it in gridPatrocinado.
            Ambiente.Valor("insert into patrocinado (codigo,id_declarante,nome_declarante,cnpj,giin,nome,municipio) values ('000000092','27','D27','11.444.777/0001-61','ABC123.00000.SP.076','PATROCINADO F','')");
            using (var f = Abre(new view_fechamento { idUser = "-1", nomeUser = "ADMIN", id_declarante = "27", nome_declarante = "D27", cnpj_declarante = "" }))
            {
                CicloCompleto(f, "FECHAMENTO", "fechamento", "id_declarante='27'", () =>
                {
                    Escolhe(f, "cboSemestre", "2");
                    Poe(f, "txtAno", "2024");
                    Escolhe(f, "cboSituacao", "0");
                    var linhas = Ambiente.Campo<DataGridView>(f, "gridPatrocinado").Rows;
                    // The CNPJ appears in the grid without punctuation.
                    Assert.Equal("11444777000161", linhas[0].Cells[0].Value);
                    // Column 2 is the one stored as contasreport in patrocinado_fechamento.
                    linhas[0].Cells[2].Value = "1 - Sim";
                }, () =>
                {
                    var id = Ambiente.Valor("select id from fechamento where id_declarante='27'");
                    // By the time altera runs, the first save has already written the grid row
                    // under the new fechamento's id, with the CNPJ digits and the GIIN.
                    Assert.Equal("1 - Sim", Ambiente.Valor($"select contasreport from patrocinado_fechamento where id_fechamento={id} and cnpj='11444777000161' and giin='ABC123.00000.SP.076'"));
                    Ambiente.Campo<CheckBox>(f, "chkReportarCRS").Checked = true;
                    // Column 4 is the one stored as giinencerrado. The final condition finds it
                    // together with the earlier contasreport value.
                    Ambiente.Campo<DataGridView>(f, "gridPatrocinado").Rows[0].Cells[4].Value = "0 - Não";
                }, "reportarcrs='0' and situacao='0' and id in (select id_fechamento from patrocinado_fechamento where contasreport='1 - Sim' and giinencerrado='0 - Não')");
            }
            // Deleting the fechamento also removed its patrocinado rows.
            Assert.Equal(0L, Conta("select count(*) from patrocinado_fechamento where cnpj='11444777000161'"));
        }

        [Fact]
        public void PatrocinadoFechamento_AlteraPeloId()
        {
            // The dal is called directly. The second argument "G" inserts a row and "A" updates it
            // by Id, and each returns 1 for the single row written.
            var dal = new dal_patrocinadoFechamento();
            var pf = new dto_patrocinado_fechamento { IdFechmaneto = "9901", Cnpj = "11222333000181", Giin = "G", ContasAReportar = "0 - Não", PatEncerrado = "", GiinEncerrado = "" };
            Assert.Equal(1, dal.InserirDados(pf, "G"));
            // The update needs the generated id, which is read back from the table by
            // id_fechamento.
            pf.Id = Ambiente.Valor("select id from patrocinado_fechamento where id_fechamento=9901").ToString();
            pf.ContasAReportar = "1 - Sim";
            Assert.Equal(1, dal.InserirDados(pf, "A"));
            Assert.Equal("1 - Sim", Ambiente.Valor("select contasreport from patrocinado_fechamento where id_fechamento=9901"));
        }

        [Fact]
        public void Permissao_UsuarioSemONoERecusado()
        {
            // User 55 has node2 granted and node2_1 refused. Nothing else is granted, so the two
            // screens below behave differently.
            Ambiente.Valor("insert into permissao (id_usuario,node2,node2_1) values (55,'S','N')");
            using (var f = Abre(new view_intermediario { idUser = "55", nomeUser = "U", id_declarante = "28", nome_declarante = "D28" }))
            {
                Assert.False(f.Visible);   // node5 is not granted: the screen closes as it opens
            }
            using (var f = Abre(new view_abertura { idUser = "55", nomeUser = "U", id_declarante = "28", nome_declarante = "D28" }))
            {
                Assert.True(f.Visible);
                // Abertura opens, but Novo is refused with a single message and the status stays
                // "".
                Assert.Equal("Acesso negado.", Clica(f, "btnNovo_Click").Single());
                Assert.Equal("", Ambiente.Campo<string>(f, "status"));
            }
        }

        [Fact]
        public void AjusteDeclarado_JuntaOsDuplicados()
        {
            // The first three rows carry the same CPF written three ways under type 1. The fourth
            // has the same digits under type 2, so it is not a duplicate.
            Ambiente.Valor("insert into declarado (codigo,id_declarante,nome_declarante,tpni,numni,nome) values ('000000081','29','','1','111.444.777-35','PRIMEIRO'),('000000082','29','','1','11144477735','SEGUNDO'),('000000083','29','','1','111,444,777-35','TERCEIRO'),('000000084','29','','2','11144477735','OUTRO')");
            var ids = new[] { "PRIMEIRO", "SEGUNDO", "TERCEIRO" }.Select(n => Ambiente.Valor($"select id from declarado where nome='{n}'").ToString()).ToArray();
            // SEGUNDO owns an exchange row. PRIMEIRO and TERCEIRO both hold NIF N1, and TERCEIRO
            // also holds N2.
            Ambiente.Valor($"insert into cambio (codigo,id_declarado,nome_declarado,anomes,id_declarante) values ('1','{ids[1]}','SEGUNDO','2024/01','29'); insert into nif (id_declarado,numeronif,paisnif) values ('{ids[0]}','N1','US'),('{ids[2]}','N1','US'),('{ids[2]}','N2','DE')");
            using (var f = Abre(new view_ajuste_declarado { id_declarante = "29" }))
            {
                // The list shows the three duplicates. After the adjustment it is empty.
                Assert.Equal(3, Ambiente.Campo<DataGridView>(f, "gridView").Rows.Count);
                // Only the final message is checked, since the handler may show others first.
                Assert.Equal("Ajuste concluído.", Clica(f, "btnAjustar_Click").Last());
                Assert.Equal(0, Ambiente.Campo<DataGridView>(f, "gridView").Rows.Count);
            }
            // PRIMEIRO is kept and the two other duplicates are removed, while OUTRO stays.
            Assert.Equal("OUTRO,PRIMEIRO", Ambiente.Valor("select group_concat(nome order by nome) from declarado where id_declarante='29'"));
            // SEGUNDO's exchange row now points to the kept declarado.
            Assert.Equal(ids[0], Ambiente.Valor("select id_declarado from cambio where id_declarante='29'"));
            // N2 moved to PRIMEIRO, and the shared N1 appears once.
            Assert.Equal("N1,N2", Ambiente.Valor($"select group_concat(numeronif order by numeronif) from nif where id_declarado='{ids[0]}'"));
        }

        [Fact]
        public void Pesquisas_DevolvemOEscolhidoOuNada()
        {
            // Each declarado belongs to a different declarante, so the search opened for "30"
            // lists one row only.
            Ambiente.Valor("insert into declarado (codigo,id_declarante,nome_declarante,tpni,numni,nome) values ('000000085','30','','1','529.982.247-25','ACHADO'),('000000086','31','','1','111.444.777-35','DE OUTRO DECLARANTE')");
            using (var f = Abre(new view_pesquisa_declarado { id_declarante = "30", idUser = "-1" }))
            {
                Assert.Equal(1, Ambiente.Campo<DataGridView>(f, "gridView").Rows.Count);
                // Ok returns the row shown, with its code, formatted NI and name.
                Clica(f, "btnOk_Click");
                Assert.Equal(new[] { "000000085", "529.982.247-25", "ACHADO" }, new[] { f.codigo, f.numni, f.nome });
                Assert.NotNull(f.id);
            }
            using (var f = Abre(new view_pesquisa_declarante()))
            {
                // Leaving with Sair returns no choice, so id stays null.
                Clica(f, "btnSair_Click");
                Assert.Null(f.id);
            }
            using (var f = Abre(new view_pesquisa_pais()))
            {
                // The country is searched by name, and Ok returns its two-letter code.
                Poe(f, "txtPesquisa", "ALEMANHA");
                Clica(f, "btnOk_Click");
                Assert.Equal("DE", f.cod_ret);
            }
        }

        [Fact]
        public void Regras_Declarante()
        {
            // The CNPJ check digit differs from the valid "…0001-81" used in other tests,
            // IndicativoCRS is empty, and Nome is empty. So three " - " lines are expected.
            var d = new dto_declarante { Cnpj = "11.222.333/0001-82", Nome = "", Endereco = "E", Municipio = "1", Uf = "SP", Pais = "BR", Paisres = "BR", Cep = "1", IndicativoCRS = "", IndicativoFATCA = "1", TipoEntidade = "1" };
            var m = Valida(() => new bll_declarante().ValidaDados(d));
            Assert.Equal(new[] { "CNPJ inválido", "Declarante CRS", "Nome" }.Length, m.Count(l => l.StartsWith(" - ")));
            Assert.Contains(" - CNPJ inválido", m);
            Assert.Contains(" - Nome", m);
        }

        [Fact]
        public void Regras_Abertura()
        {
            // Only the zero CNPJ, the "-" CEP and CpfR, whose last digit differs from the valid
            // Cpf, are refused. The lines must come in this order.
            var a = new dto_abertura { Id_declarante = "1", Ano = "2024", Cnpj = "00.000.000/0000-00", Cpf = "111.444.777-35", Nome = "N", Setor = "S", Ddd = "11", Telefone = "1", Logradouro = "L", Numero = "1", Bairro = "B", Cep = "-", Municipio = "M",
                CpfR = "111.444.777-36", SetorR = "S", DddR = "1", TelefoneR = "1", Cpfrespfin = "111.444.777-35", Nomerespfin = "N", Setorrespfin = "S", Dddrespfin = "1", Telerespfin = "1", Logradrespfin = "L", Numrespfin = "1", Bairrorespfin = "B", Ceprespfin = "1", Municirespfin = "M", Mailrespfin = "m" };
            var m = Valida(() => new bll_abertura().ValidaDados(a));
            Assert.Equal(new[] { " - CNPJ RMF inválido", " - CEP", " - CPF Representante Legal inválido" }, m.Where(l => l.StartsWith(" - ")));
        }

        [Fact]
        public void Regras_DeclaradoESuasListas()
        {
            // With type 1, an empty number yields both the missing-NI line and the CPF line.
            var d = new dto_declarado { Id_declarante = "1", Tpni = "1", Numni = "", Nome = "N", Endereco = "E", Paisend = "" };
            Assert.Equal(new[] { " - Número do NI", " - CPF inválido", " - País Endereço" }, Valida(() => new bll_declarado().ValidaDados(d)).Where(l => l.StartsWith(" - ")));
            // Under type "99" the empty number raises no message, and with Paisend set the dto
            // passes.
            d.Tpni = "99";
            d.Paisend = "BR";
            Assert.Empty(Valida(() => new bll_declarado().ValidaDados(d)));
            // A number made of a single space still counts as absent when no reason is given. An
            // empty number with a reason passes.
            Assert.Contains(" - Informe o Número do NIF ou o Motivo da ausência (motivonotinreasonb)", Valida(() => new bll_nif().ValidaDados(new dto_nif { Id_declarado = "1", Numeronif = " ", Motivonotinreasonb = "" })));
            Assert.Empty(Valida(() => new bll_nif().ValidaDados(new dto_nif { Id_declarado = "1", Numeronif = "", Motivonotinreasonb = "SEM NIF" })));
            Assert.Contains(" - País de Nacionalidade deve ter 2 caracteres", Valida(() => new bll_paisnacionalidade().ValidaDados(new dto_paisnacionalidade { Id_declarado = "1", Pais = "BRA" })));
        }

        [Fact]
        public void Regras_PatrocinadoIntermediarioProprietarioFechamento()
        {
            var p = new dto_patrocinado { Id_declarante = "1", Cnpj = "", Nome = "N", Endereco = "E", Municipio = "M", Uf = "", Pais = "BR", Paisres = "BR", Cep = "1" };
            Assert.Equal(new[] { " - CNPJ", " - UF" }, Valida(() => new bll_patrocinado().ValidaDados(p)).Where(l => l.StartsWith(" - ")));
            var i = new dto_intermediario { Id_declarante = "1", Tpni = "2", Numni = "11.222.333/0001-81", Nome = "N", Endereco = "E", Municipio = "M", Uf = "RJ", Pais = "BR", Paisres = "" };
            Assert.Equal(new[] { " - País Residência" }, Valida(() => new bll_intermediario().ValidaDados(i)).Where(l => l.StartsWith(" - ")));
            var r = new dto_proprietario { Id_declarado = "", Tpni = "3", Numni = "X", Nome = "N", Endereco = "E", Paisend = "BR", Reportavel = "" };
            Assert.Equal(new[] { " - Declarado", " - Reportavel" }, Valida(() => new bll_proprietario().ValidaDados(r)).Where(l => l.StartsWith(" - ")));
            // Mes3 set to -1 is refused along with the empty Ano and Situacao.
            var fe = new dto_fechamento { Id_declarante = "1", Ano = "", Situacao = "", Mes3 = -1 };
            Assert.Equal(new[] { " - Ano", " - Situação", " - 3 Mês" }, Valida(() => new bll_fechamento().ValidaDados(fe)).Where(l => l.StartsWith(" - ")));
        }

        /// <summary>The lines of the message the rule showed (none when the dto passed), checking that the result agrees.</summary>
        static string[] Valida(Func<bool> regra)
        {
            // The rule returns true when it refused the dto, and it must then have shown exactly
            // one message. When it returns false, it must have shown none.
            bool erro = false;
            var msgs = Mensagens.Captura(() => erro = regra());
            Assert.Equal(erro, msgs.Count == 1);
            // CRLF is reduced to LF before splitting, and blank lines are dropped. Callers keep
            // the " - " lines to skip the heading text.
            return msgs.SelectMany(m => m.Replace("\r", "").Split('\n')).Where(l => l != "").ToArray();
        }
    }
}
