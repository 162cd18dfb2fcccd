using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using efinanceira.view;
using MySql.Data.MySqlClient;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Ajusta GeradoXML and Reprocessar Lote.</summary>
    public class GeracaoXmlTests
    {
        public GeracaoXmlTests() => Ambiente.Prepara();

        [Fact]
        public void AjustaGeradoXML_VoltaLinhasDoMesParaGerarDeNovo()
        {
            var d = new Decl();
            string a = Declarado(d, "1", "123.456.789-09", "Joao");
            string b = Declarado(d, "1", "111.222.333-96", "Carla");
            string ma = Movimento(d, a, "2023/06", ("geradoXML", "SIM"));
            string mb = Movimento(d, b, "2023/06", ("geradoXML", "SIM"));
            string maio = Movimento(d, a, "2023/05", ("geradoXML", "SIM"));
            string pa = Previdencia(d, a, ("geradoXML", "SIM"));
            using (var aj = new ajustaGeradoXML { idUser = "-1", id_declarante = d.Id })
            {
                Assert.Contains("Por favor informe o Ano/Mês.", Mensagens.Captura(() => Ambiente.Invoca(aj, "btnAjustar_Click", aj, EventArgs.Empty)).Single());
                Ambiente.Campo<MaskedTextBox>(aj, "txtAno").Text = "2023/06";
                Ambiente.Campo<TextBox>(aj, "txtIDDecla").Text = a;
                Assert.Contains("Registros ajustados : 2", Mensagens.Captura(() => Ambiente.Invoca(aj, "btnAjustar_Click", aj, EventArgs.Empty)).Single());
            }
            Assert.Equal("NAO,SIM,SIM,NAO", Ambiente.Valor($"select concat_ws(',',(select geradoXML from movimento where id={ma}),(select geradoXML from movimento where id={mb}),(select geradoXML from movimento where id={maio}),(select geradoXML from previdencia where id={pa}))"));
        }

        [Fact]
        public void ReprocessarLote_ReempacotaEm50SemAssinatura()
        {
            string raiz = Path.Combine(Path.GetTempPath(), "reprocessar_lote");
            if (Directory.Exists(raiz)) Directory.Delete(raiz, true);
            string pasta = Path.Combine(raiz, "movimento_lote", "202306", "xml_nao_transmitidos");
            Directory.CreateDirectory(pasta);
            const string ns = "http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_3_0";
            var eventos = string.Concat(Enumerable.Range(1, 51).Select(i => $"<evento id=\"ID{i:D18}\"><eFinanceira xmlns=\"{ns}\"><evtMovOpFin id=\"ID{i:D18}\"><x>{i}</x></evtMovOpFin><Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignatureValue>abc</SignatureValue></Signature></eFinanceira></evento>"));
            string arquivo = Path.Combine(pasta, "movimento_lote_202306_1.xml");
            File.WriteAllText(arquivo, $"<?xml version=\"1.0\" encoding=\"utf-8\"?><eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/envioLoteEventosAssincrono/v1_0_0\"><loteEventosAssincrono><cnpjDeclarante>12345678000195</cnpjDeclarante><eventos>{eventos}</eventos></loteEventosAssincrono></eFinanceira>");

            using (var r = new view_reprocessar_lote())
            {
                Ambiente.Campo<TextBox>(r, "txtArquivo").Text = arquivo;
                Assert.Contains("2 arquivo(s) gerado(s)", Mensagens.Captura(() => Ambiente.Invoca(r, "btnReprocessar_Click", r, EventArgs.Empty)).Single());
            }
            var lotes = Directory.GetFiles(Path.Combine(raiz, "movimento_lote", "202306", "xml_gerado")).OrderBy(x => x).Select(Load).ToList();
            Assert.Equal(new[] { 50, 1 }, lotes.Select(x => x.GetElementsByTagName("evento").Count));
            var ultimo = lotes[1];
            Assert.Equal("loteEventosAssincrono", ultimo.DocumentElement.Name);
            Assert.Equal("", ultimo.DocumentElement.NamespaceURI);
            Assert.Equal("12345678000195", V(ultimo, "cnpjDeclarante")[0]);
            Assert.Equal("ID000000000000000051", IdEvento(ultimo));
            Assert.Equal(ns, ultimo.GetElementsByTagName("evtMovOpFin")[0].NamespaceURI);
            Assert.Empty(ultimo.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#"));
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>A declarante with its configuracoes row (generation root in a temporary folder).</summary>
        private class Decl
        {
            private static int seq;
            public readonly string Id, Cnpj, N, Raiz, Pasta;

            public Decl(string tpgeraid = "SEQUENCIAL", string idmisto = "")
            {
                N = (++seq).ToString("00");
                Cnpj = $"11.222.333/0001-{N}";
                Id = Insere("declarante", ("codigo", N), ("cnpj", Cnpj), ("giin", "ABC123,00000,LE,076"), ("nome", "Banco Teste"), ("endereco", "Rua A, 1"),
                    ("municipio", "3550308"), ("uf", "SP"), ("pais", "BR"), ("paisres", "BR"), ("cep", "01001-000"), ("indcrs", "1 - Sim"), ("indfatca", "0 - Não"),
                    ("tpentidad", "2 - Outra"), ("tpendereco", "OECD301 - Residencial"));
                Raiz = Path.Combine(Path.GetTempPath(), "geracao_xml_" + Id);
                if (Directory.Exists(Raiz)) Directory.Delete(Raiz, true);
                Directory.CreateDirectory(Raiz);
                Pasta = Path.Combine(Raiz, "112223330001" + N);
                Insere("configuracoes", ("id_declarante", Id), ("certificado", "USER"), ("logs", "N"), ("tpgeraid", tpgeraid), ("idmisto", idmisto), ("localgeraxml", Raiz));
            }
        }

        private static string Declarado(Decl d, string tpni, string ni, string nome) =>
            Insere("declarado", ("id_declarante", d.Id), ("tpni", tpni), ("numni", ni), ("nome", nome), ("dtnasc", "01/02/1980"), ("endereco", "Rua B"), ("paisend", "BR"), ("paisres", "BR"), ("paisnac", "BR"));

        private static string Movimento(Decl d, string declarado, string anomes, params (string, object)[] outros) =>
            Insere("movimento", new[] { ("id_declarante", (object)d.Id), ("id_declarado", declarado), ("anomes", anomes), ("reportavel", "US"), ("tipoconta", "1"), ("subtipoconta", "101"),
                ("tiponumconta", "OECD605"), ("numeroconta", "999-1"), ("tiporeldecla", "1"), ("numtitular", "1"), ("totalcredito", 1500.5m), ("valorultdia", 1000m),
                ("dtabertura", "05/03/2020"), ("forma", "1 - Presencial"), ("geradoXML", "NAO") }.Concat(outros).ToArray());

        private static string Previdencia(Decl d, string declarado, params (string, object)[] outros) =>
            Insere("previdencia", new[] { ("id_declarante", (object)d.Id), ("id_declarado", declarado), ("anomes", "2023/06"), ("num_proposta", "P1"), ("num_processo", "S1"),
                ("tp_produto", "01 - PGBL"), ("tp_plano", "01 - Individual"), ("opc_tributacao", "1 - Progressiva"), ("sdini_valpri", 2500m), ("geradoXML", "NAO") }.Concat(outros).ToArray());

        /// <summary>Inserts a row; the columns not given get '' (text) or 0 (numbers), as the program's readers need them non-null.</summary>
        private static string Insere(string tabela, params (string col, object val)[] valores)
        {
            var dados = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var v in valores) dados[v.col] = v.val;
            using (var c = new MySqlConnection("Server=127.0.0.1;Uid=efinanceira;Pwd=efinanceira;Database=efinanceira"))
            {
                c.Open();
                var tipos = new List<(string, string)>();
                using (var r = new MySqlCommand($"select column_name, data_type from information_schema.columns where table_schema='efinanceira' and table_name='{tabela}' and column_name<>'id'", c).ExecuteReader())
                    while (r.Read()) tipos.Add((r.GetString(0), r.GetString(1)));
                foreach (var (col, tipo) in tipos)
                    if (!dados.ContainsKey(col)) dados[col] = tipo == "decimal" || tipo == "int" ? (object)0 : "";
                var cmd = new MySqlCommand($"insert into {tabela} ({string.Join(",", dados.Keys)}) values ({string.Join(",", dados.Keys.Select(k => "@" + k))}); select last_insert_id()", c);
                foreach (var kv in dados) cmd.Parameters.AddWithValue("@" + kv.Key, kv.Value);
                return cmd.ExecuteScalar().ToString();
            }
        }

        private static XmlDocument Load(string arquivo)
        {
            var x = new XmlDocument();
            x.Load(arquivo);
            return x;
        }

        private static string[] V(XmlDocument x, params string[] tags) => tags.Select(t => x.GetElementsByTagName(t)[0]?.InnerText).ToArray();

        private static string IdEvento(XmlDocument x) => ((XmlElement)x.GetElementsByTagName("evento")[0]).GetAttribute("id");
    }
}
