/*
 * Tests how the report viewer maps rows for each tipo_rel, and the two forms that feed it.
 * Relatorio configures a viewer directly and reads back the table bound to its ReportDocument.
 * Visualizados instead runs a button handler, captures its message boxes, and gathers the rows of
 * every viewer it opened. Tests that query the database first delete and reinsert rows under their
 * own id_declarante, so reruns start from the same data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.view;
using CrystalDecisions.CrystalReports.Engine;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Reports: the viewer's mapping per tipo_rel, view_parametros_rel and view_somatoria.</summary>
    public class RelatoriosTests
    {
        public RelatoriosTests() => Ambiente.Prepara();

        /// <summary>The rows the viewer gives its report (what the stand-in shows).</summary>
        public static DataTable Relatorio(string tipo, DataTable dados, string nome = null)
        {
            // The viewer is disposed on return, so the caller keeps only the DataTable read from
            // the report's data source.
            using (var rel = new view_visualizador_relatorio { tipo_rel = tipo, dados = dados, nome_declarante = nome })
            {
                rel.ConfiguraRelatorio();
                return ((ReportDocument)rel.crystalReportViewer.ReportSource).DataSource.Tables["DataTable"];
            }
        }

        /// <summary>Runs acao answering its message boxes (kept in msgs); each viewer it opens is closed and its rows kept.</summary>
        public static List<DataTable> Visualizados(Action acao, List<string> msgs = null) =>
            Ambiente.Fecha(f => (msgs ?? new List<string>()).AddRange(Mensagens.Captura(acao)), nameof(view_visualizador_relatorio))
                .Select(v => ((ReportDocument)((view_visualizador_relatorio)v).crystalReportViewer.ReportSource).DataSource.Tables["DataTable"]).ToList();

        /// <summary>
        /// Each string column gets 12,345, and the mapped key column must come back as 12.345, with
        /// the comma turned into a period.
        /// </summary>
        [Theory]
        [InlineData("DECLARANTES", "declarante", "cnpj")]
        [InlineData("ABERTURA", "abertura", "cpfr")]
        [InlineData("PATROCINADO", "patrocinado", "giin")]
        [InlineData("INTERMEDIARIO", "intermediario", "numni")]
        [InlineData("DECLARADO", "declarado", "numnif")]
        [InlineData("PROPRIETARIO", "proprietario", "numni")]
        public void Cadastros_MapeiamAsColunasDaTabela(string tipo, string tabela, string coluna)
        {
            // The always-false filter returns the table's columns and types with no rows, so the
            // test row matches the schema exactly.
            var dados = new Conexao().executeQuery("Select * from " + tabela + " where 1 = 0");
            var row = dados.NewRow();
            foreach (DataColumn c in dados.Columns)
                if (c.DataType == typeof(string)) row[c] = "12,345";
            dados.Rows.Add(row);
            Assert.Equal("12.345", Relatorio(tipo, dados, "DECL").Rows[0][coluna]);
        }

        [Fact]
        public void Fechamento_MapeiaAsColunasDaTabela()
        {
            Ambiente.Valor("delete from fechamento where id_declarante='90'; insert into fechamento (codigo,id_declarante,nome_declarante,semestre,ano,situacao,reportarcrs,reportarfatca) values " +
                "('1','90','DECL','1','2023','1','S','N'),('2','90','DECL','2','2023','4','N','S')");
            // Ordering by semestre puts the situacao 1 row first. Row 0 is expected to read
            // Extinção, while row 1 keeps 4 as given. The S flags must pass through unchanged.
            var t = Relatorio("FECHAMENTO", new Conexao().executeQuery("Select * from fechamento where id_declarante = '90' order by semestre,ano"));
            Assert.Equal(new object[] { "Extinção", "4" }, new[] { t.Rows[0]["situacao"], t.Rows[1]["situacao"] });
            Assert.Equal("S", t.Rows[0]["reportarcrs"]);
            Assert.Equal("S", t.Rows[1]["reportarfatca"]);
        }

        /// <summary>
        /// Resets movimento and cambio for one declarant and inserts three movements and two
        /// exchange rows. Each test passes its own id (91, 92, 93). The first movement's
        /// totaldebito and the first exchange's totalvenda are NULL.
        /// </summary>
        private static void InsereMovimentoECambio(string decl)
        {
            Ambiente.Valor("delete from movimento where id_declarante='" + decl + "'; delete from cambio where id_declarante='" + decl + "';" +
                "insert into movimento (codigo,id_declarado,nome_declarado,anomes,reportavel,tipoconta,subtipoconta,tiponumconta,numeroconta,tiporeldecla,numtitular,id_declarante,totalcredito,totaldebito) values " +
                "('1','5','ANA','2023/01','S','1','101','1','111','5','1','" + decl + "',1234567.89,NULL)," +
                "('2','5','ANA','2023/02','S','9','999','1','222','9','1','" + decl + "',1000.50,10)," +
                "('3','6','BIA','2023/03','S','2','201','1','333','1','1','" + decl + "',234.25,20);" +
                "insert into cambio (codigo,id_declarado,nome_declarado,anomes,id_declarante,totalcompra,totalvenda) values " +
                "('1','5','ANA','2023/02','" + decl + "',10.5,NULL),('2','6','BIA','2023/02','" + decl + "',1,2)");
        }

        [Fact]
        public void MovimentoECambio_CodigosEValores()
        {
            // Row 0's codes 1, 101 and 5 must become labels, while row 1's 9, 999 and 9 pass
            // through unchanged. Amounts use periods for thousands and a comma for decimals:
            // 1234567.89 becomes 1.234.567,89, and NULL becomes 0,00.
            InsereMovimentoECambio("91");
            var mov = Relatorio("MOVIMENTO", new Conexao().executeQuery("Select * from movimento where id_declarante = '91' order by codigo"), "DECL");
            Assert.Equal(new object[] { "Conta de Depósito", "Conta Corrente", "Beneficiário Final", "1.234.567,89", "0,00", "DECL" },
                         new[] { "tipoconta", "subtipoconta", "tiporeldecla", "totalcredito", "totaldebito", "nome_declarante" }.Select(c => mov.Rows[0][c]));
            Assert.Equal(new object[] { "9", "999", "9" }, new[] { "tipoconta", "subtipoconta", "tiporeldecla" }.Select(c => mov.Rows[1][c]));

            // The NULL totalvenda and the totaltransf column, which is never inserted, both come
            // out as 0,00.
            var cam = Relatorio("CAMBIO", new Conexao().executeQuery("Select * from cambio where id_declarante = '91' order by codigo"), "DECL");
            Assert.Equal(new object[] { "10,50", "0,00", "0,00" }, new[] { "totalcompra", "totalvenda", "totaltransf" }.Select(c => cam.Rows[0][c]));
        }

        [Fact]
        public void Protocolo_EventosENomes()
        {
            var dados = new DataTable();
            foreach (var c in "ideve cnpj dhproc tpeve hash numrec cdret descret ocortp ocorcod ocordesc nome_declarado nome_declaradoC nome_declaradoP numni anomes anomesC anomesP".Split(' '))
                dados.Columns.Add(c);
            // Each row fills a different pair among nome_declarado/anomes, nome_declaradoC/anomesC
            // and nome_declaradoP/anomesP. The report's nome and anomes take whichever pair is
            // filled, tpeve 004 and 002 become names, and 099 passes through.
            dados.Rows.Add("ID1", "12,345", "", "004", "", "", "", "", "", "", "", "", "", "PREV", "111", "", "", "2023/06");
            dados.Rows.Add("ID2", "12,345", "", "002", "", "", "", "", "", "", "", "ANA", "", "", "222", "2023/01", "", "");
            dados.Rows.Add("ID3", "12,345", "", "099", "", "", "", "", "", "", "", "", "CAM", "", "333", "", "2023/02", "");
            var t = Relatorio("PROTOCOLO", dados, "DECL");
            Assert.Equal(new object[] { "MOVIMENTO PREVIDÊNCIA PRIVADA", "PREV", "2023/06", "12.345", "DECL" },
                         new[] { "tpeve", "nome", "anomes", "cnpj", "razao" }.Select(c => t.Rows[0][c]));
            // For ABERTURA, nome, numni and anomes come out empty even though the row carried ANA,
            // 222 and 2023/01.
            Assert.Equal(new object[] { "ABERTURA", "", "", "" }, new[] { "tpeve", "nome", "numni", "anomes" }.Select(c => t.Rows[1][c]));
            Assert.Equal(new object[] { "099", "CAM", "2023/02" }, new[] { "tpeve", "nome", "anomes" }.Select(c => t.Rows[2][c]));
        }

        [Fact]
        public void ProtocoloLivreEConsulta_LidosPorPosicao()
        {
            // PROTOCOLOLIVRE reads its source by column position. The second row, with x in the
            // first seven columns, still yields SIT2 and PREV2 and an empty nome.
            var recibo = new datasets.dadosRecibo().DataTable;
            recibo.Rows.Add("01/01/2024", "12345", "MOV", "1", "111", "ANA", "2023/01", "SIT1", "PREV1");
            recibo.Rows.Add("x", "x", "x", "x", "x", "x", "x", "SIT2", "PREV2");
            var t = Relatorio("PROTOCOLOLIVRE", recibo);
            // DBNull is compared as an empty string.
            Assert.Equal(new object[] { "ANA", "SIT1", "", "SIT2", "PREV2" }, new[] { t.Rows[0]["nome"], t.Rows[0]["situacao"], t.Rows[1]["nome"], t.Rows[1]["situacao"], t.Rows[1]["dadosprev"] }.Select(v => v is DBNull ? "" : v));

            var consulta = new datasets.protocoloConsulta().DataTable;
            consulta.Rows.Add("01/01/2024", "12.345", "INFORMAÇÕES", "texto");
            Assert.Equal("texto", Relatorio("PROTOCOLOCONSULTA", consulta).Rows.Cast<DataRow>().Single()["info"]);
        }

        [Fact]
        public void ParametrosRel_FiltraDeclaradoEPeriodo()
        {
            // With only txtDe set to 2023/02, codes 2 and 3 remain. Adding declarado 6 and txtAte
            // 2023/02 leaves nothing, because BIA's movement is dated 2023/03. The form then shows
            // a message instead of opening a viewer.
            InsereMovimentoECambio("92");
            using (var f = new view_parametros_rel { id_declarante = "92", nome_declarante = "DECL", relatorio = "MOVIMENTO" })
            {
                f.Show();
                Ambiente.Campo<MaskedTextBox>(f, "txtDe").Text = "2023/02";
                var todos = Visualizados(() => Ambiente.Invoca(f, "btnGerar_Click", f, EventArgs.Empty)).Single();
                Assert.Equal(new object[] { "2", "3" }, todos.Rows.Cast<DataRow>().Select(r => r["codigo"]));

                Ambiente.Define(f, "id_declarado", "6");
                Ambiente.Campo<MaskedTextBox>(f, "txtAte").Text = "2023/02";
                var msgs = new List<string>();
                Assert.Empty(Visualizados(() => Ambiente.Invoca(f, "btnGerar_Click", f, EventArgs.Empty), msgs));
                Assert.Equal("Não a dados a serem gerados.", msgs.Single());
            }
            // CAMBIO with declarado 5 and no period keeps ANA's single exchange row.
            using (var f = new view_parametros_rel { id_declarante = "92", relatorio = "CAMBIO" })
            {
                f.Show();
                Ambiente.Define(f, "id_declarado", "5");
                var cam = Visualizados(() => Ambiente.Invoca(f, "btnGerar_Click", f, EventArgs.Empty)).Single();
                Assert.Equal("ANA", cam.Rows.Cast<DataRow>().Single()["nome_declarado"]);
            }
        }

        [Fact]
        public void Somatoria_SomaEImprime()
        {
            // For 2023/02 the totals come from movement 2 (credit 1000.50, debit 10) and both
            // exchange rows. Purchases are 10.5 + 1 = 11,50 and sales are NULL + 2 = 2,00. The
            // form asks whether to print before opening the viewer.
            InsereMovimentoECambio("93");
            using (var f = new view_somatoria { id_declarante = "93", cnpj_declarante = "12345", razao = "DECL" })
            {
                Ambiente.Campo<MaskedTextBox>(f, "txtAnomes").Text = "2023/02";
                var msgs = new List<string>();
                var soma = Visualizados(() => Ambiente.Invoca(f, "btnGerar_Click", f, EventArgs.Empty), msgs).Single().Rows[0];
                Assert.Contains("Deseja imprimir", msgs.Single());
                Assert.Equal("1000,50", Ambiente.Campo<TextBox>(f, "txtTotCred").Text);
                Assert.Equal(new object[] { "1000,50", "10,00", "11,50", "2,00", "0,00", "2023/02", "DECL" },
                             new[] { "totcredito", "totdebito", "totcompra", "totvenda", "totValor", "data", "razao" }.Select(c => soma[c]));
            }
        }
    }
}
