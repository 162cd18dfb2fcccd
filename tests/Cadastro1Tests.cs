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
    }
}
