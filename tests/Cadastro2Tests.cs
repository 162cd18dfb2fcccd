using System;
using System.IO;
using System.Windows.Forms;
using efinanceira.view;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Data entry (2): contas, câmbio, previdência, exclusão de lançamentos and RERCT, through the forms' handlers on MariaDB.</summary>
    public class Cadastro2Tests
    {
        public Cadastro2Tests() => Ambiente.Prepara();

        static long Conta(string sql) => Convert.ToInt64(Ambiente.Valor("select count(*) from " + sql));

        // A declarado row of declarante `dec` (set-up), its id.
        static string Declarado(string dec, string tpni, string numni)
        {
            Ambiente.Valor($"insert into declarado (codigo,id_declarante,nome_declarante,tpni,numni,tpdecla,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac) values ('1','{dec}','D','{tpni}','{numni}','','','','N','','','BR','BR','BR')");
            return Ambiente.Valor("select max(id) from declarado").ToString();
        }

        static void Movimento(string dec, string idDecl, string anomes)
        {
            Ambiente.Valor($"insert into movimento (codigo,id_declarado,nome_declarado,anomes,reportavel,tipoconta,subtipoconta,tiponumconta,numeroconta,tiporeldecla,numtitular,id_declarante) values ('1','{idDecl}','N','{anomes}','BR','1','101','OECD605','1','1','1','{dec}')");
            Ambiente.Valor($"insert into pagacumulado (codigo,id_movimento,anomes,tipo,id_declarante) select '1',max(id),'{anomes}','1','{dec}' from movimento");
        }

        static void Previdencia(string dec, string idDecl, string anomes)
        {
            Ambiente.Valor($"insert into previdencia (codigo,id_declarado,nome_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,id_declarante,opc_tributacao) values ('1','{idDecl}','N','{anomes}','1','1','1','1','{dec}','1')");
            Ambiente.Valor($"insert into aplicacao (codigo,id_previdencia,valtotcontri,cnpjpart,anomes,id_declarante) select '1',max(id),10,'','{anomes}','{dec}' from previdencia");
        }

        static void Exclui(string dec, string de, string ate, string radio, string csv)
        {
            using (var f = new view_exclusao_lancamento { id_declarante = dec })
            {
                Ambiente.Campo<MaskedTextBox>(f, "txtAnoMesDE").Text = de;
                Ambiente.Campo<MaskedTextBox>(f, "txtAnoMesATE").Text = ate;
                Ambiente.Campo<RadioButton>(f, radio).Checked = true;
                Ambiente.Campo<TextBox>(f, "txtArquivo").Text = csv;
                var msgs = Mensagens.Captura(() => Ambiente.Invoca(f, "btnLimparBase_Click", f, EventArgs.Empty));
                Assert.Equal("Processo finalizado.", Assert.Single(msgs));
            }
        }

        [Fact]
        public void Exclusao_PorPeriodo()
        {
            string d = Declarado("9001", "1", "111.444.777-35");
            Movimento("9001", d, "2023/01");
            Movimento("9001", d, "2023/06");
            Ambiente.Valor($"insert into cambio (codigo,id_declarado,nome_declarado,anomes,id_declarante) values ('1','{d}','N','2023/01','9001')");
            Exclui("9001", "2023/01", "2023/03", "radioButton2", "");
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
            string b = Declarado("9002", "1", "52998224725");
            Previdencia("9002", a, "2023/02");
            Previdencia("9002", b, "2023/02");
            string csv = Path.Combine(Path.GetTempPath(), "exclusao9002.csv");
            File.WriteAllText(csv, "1;111.444.777-35\r\n");
            Exclui("9002", "2023/01", "2023/12", "radioButton4", csv);
            Assert.Equal(0, Conta($"previdencia where id_declarado='{a}'"));
            Assert.Equal(1, Conta($"previdencia where id_declarado='{b}'"));
            Assert.Equal(1, Conta("aplicacao where id_declarante='9002'"));
        }
    }
}
