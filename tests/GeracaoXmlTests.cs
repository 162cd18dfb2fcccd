using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using efinanceira.view;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Reprocessar Lote.</summary>
    public class GeracaoXmlTests
    {
        public GeracaoXmlTests() => Ambiente.Prepara();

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
