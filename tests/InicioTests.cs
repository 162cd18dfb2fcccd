/*
 * Checks that creating the tables again on a second and third start shows no message box and
 * leaves the form's mensagem field empty. After both passes the uf table must still hold 27 rows.
 */
using System;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Start of the program: config.txt and the table creation of view_geracaoDB.</summary>
    public class InicioTests
    {
        public InicioTests() => Ambiente.Prepara();

        [Fact]
        public void SegundoETerceiroInicio_NaoRelatamErros()
        {
            for (int inicio = 2; inicio <= 3; inicio++)
                using (var form = new view.view_geracaoDB())
                {
                    var msgs = Mensagens.Captura(() => form.CriaTabelas());
                    Assert.Empty(msgs);
                    Assert.Equal("", Ambiente.Campo<string>(form, "mensagem"));
                }
            Assert.Equal(27L, Convert.ToInt64(Ambiente.Valor("select count(*) from uf")));
        }
    }
}
