using System;
using System.Linq;
using System.Windows.Forms;
using efinanceira.view;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Data entry (1): the screens on view_padrao, saved, altered and deleted through their handlers on MariaDB.</summary>
    public class Cadastro1Tests
    {
        public Cadastro1Tests() => Ambiente.Prepara();

        static long Conta(string sql) => Convert.ToInt64(Ambiente.Valor(sql));

        static void Clica(Form f, string handler) => Ambiente.Invoca(f, handler, null, EventArgs.Empty);

        static void Poe(Form f, string campo, string texto) => Ambiente.Campo<Control>(f, campo).Text = texto;

        [Fact]
        public void Banco_NovoGravaAlteraExclui()
        {
            using (var f = new view_banco { id_declarante = "7", idUser = "-1", nomeUser = "ADMIN" })
            {
                f.Show();
                Clica(f, "btnNovo_Click");
                Poe(f, "txtNomeBanco", "BANCO X");
                Poe(f, "txtPaisOrigem", "US");
                Clica(f, "btnGravar_Click");
                Assert.Equal(1L, Conta("select count(*) from banco where id_declarante=7 and nomeBanco='BANCO X'"));
                Clica(f, "btnAlterar_Click");
                Poe(f, "txtNomeBanco", "BANCO Y");
                Clica(f, "btnGravar_Click");
                Assert.Equal(1L, Conta("select count(*) from banco where id_declarante=7 and nomeBanco='BANCO Y'"));
                Mensagens.Captura(() => Clica(f, "btnExcluir_Click"));
                Assert.Equal(0L, Conta("select count(*) from banco where id_declarante=7"));
                Assert.Equal(3L, Conta("select count(*) from rastro where modulo='BANCO' and id_declarante=7"));
            }
        }

        [Fact]
        public void Proprietario_NovoGravaAlteraExclui()
        {
            using (var f = new view_proprietario { id_declarante = "7", idUser = "-1", nomeUser = "ADMIN", id_declarado = "", nome_declarado = "" })
            {
                f.Show();
                Clica(f, "btnNovo_Click");
                Poe(f, "txtIDDecla", "70");
                Poe(f, "txtDeclarado", "EMPRESA X");
                Poe(f, "txtNumNI", "11144477735");
                Poe(f, "txtNome", "FULANO");
                Poe(f, "txtEndereco", "RUA A");
                Poe(f, "txtPaisEnd", "BR");
                Poe(f, "txtPaisReporta", "US");
                Clica(f, "btnGravar_Click");
                Assert.Equal(1L, Conta("select count(*) from proprietario where id_declarante='7' and nome='FULANO' and tpni='1'"));
                Clica(f, "btnAlterar_Click");
                Poe(f, "txtNome", "BELTRANO");
                Clica(f, "btnGravar_Click");
                Assert.Equal(1L, Conta("select count(*) from proprietario where id_declarante='7' and nome='BELTRANO'"));
                Mensagens.Captura(() => Clica(f, "btnExcluir_Click"));
                Assert.Equal(0L, Conta("select count(*) from proprietario where id_declarante='7'"));
                Assert.Equal(3L, Conta("select count(*) from rastro where modulo='PROPRIETARIO'"));
            }
        }
    }
}
