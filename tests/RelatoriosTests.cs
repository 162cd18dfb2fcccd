using System;
using System.Data;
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

        /// <summary>The viewer as the menu opens it: the rows its report was given (what the stand-in shows).</summary>
        public static DataTable Relatorio(string tipo, DataTable dados, string nome = null)
        {
            using (var rel = new view_visualizador_relatorio { tipo_rel = tipo, dados = dados, nome_declarante = nome })
            {
                rel.ConfiguraRelatorio();
                var doc = (ReportDocument)rel.crystalReportViewer.ReportSource;
                return doc.DataSource.Tables["DataTable"];
            }
        }

        [Fact]
        public void Fechamento_MapeiaAsColunasDaTabela()
        {
            Ambiente.Valor("delete from fechamento where id_declarante='90'; insert into fechamento (codigo,id_declarante,nome_declarante,semestre,ano,situacao,reportarcrs,reportarfatca) values " +
                "('1','90','DECL','1','2023','1','S','N'),('2','90','DECL','2','2023','4','N','S')");
            var t = Relatorio("FECHAMENTO", new Conexao().executeQuery("Select * from fechamento where id_declarante = '90' order by semestre,ano"));
            Assert.Equal(new[] { "Extinção", "4" }, new[] { t.Rows[0]["situacao"], t.Rows[1]["situacao"] });
            Assert.Equal("S", t.Rows[0]["reportarcrs"]);
            Assert.Equal("S", t.Rows[1]["reportarfatca"]);
        }
    }
}
