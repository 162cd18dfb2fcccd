/*
 * Exercises the bank entity on its own: dal_banco's insert, update and delete, each checked by a
 * SQL read, and bll_banco's required-field check, with its message text captured.
 */
using System;
using System.Linq;
using efinanceira.bll;
using efinanceira.dal;
using efinanceira.dto;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>The data layer under the forms: bll rules and dal writes on MariaDB.</summary>
    public class DadosTests
    {
        public DadosTests() => Ambiente.Prepara();

        [Fact]
        public void Banco_GravaAlteraExclui()
        {
            var dto = new dto_banco { Codigo = "000000001", NomeBanco = "Banco Teste", PaisOrigem = "US", BicBanco = "BICUS33", Id_declarante = "1" };
            var dal = new dal_banco();
            // InserirDados inserts with "G" and updates the row named by dto.Id with "A". Both
            // return the affected row count, 1 here.
            Assert.Equal(1, dal.InserirDados(dto, "G"));
            // The new id is read as the highest in banco and set on the dto, so the update and
            // delete target that row.
            dto.Id = Ambiente.Valor("select max(id) from banco").ToString();
            dto.NomeBanco = "Banco Alterado";
            Assert.Equal(1, dal.InserirDados(dto, "A"));
            Assert.Equal("Banco Alterado", Ambiente.Valor("select nomeBanco from banco where id=" + dto.Id));
            dto.NomeBanco = "Banco D'Oeste";   // a quote in a name is stored as typed
            Assert.Equal(1, dal.InserirDados(dto, "A"));
            Assert.Equal("Banco D'Oeste", Ambiente.Valor("select nomeBanco from banco where id=" + dto.Id));
            // ExcluirDados deletes by dto.Id and also reports one affected row.
            Assert.Equal(1, dal.ExcluirDados(dto));
            Assert.Equal(0L, Convert.ToInt64(Ambiente.Valor("select count(*) from banco where id=" + dto.Id)));
        }

        [Fact]
        public void Banco_CamposObrigatorios()
        {
            bool erro = false;
            // Both required fields are left empty; ValidaDados returns true for an error.
            var msgs = Mensagens.Captura(() => erro = new bll_banco().ValidaDados(new dto_banco { NomeBanco = "", PaisOrigem = "" }));
            Assert.True(erro);
            // Single() requires exactly one message, so both missing fields are reported together
            // in it.
            Assert.Contains("Nome do Banco", msgs.Single());
            Assert.Contains("Pais de Origem", msgs.Single());
        }
    }
}
