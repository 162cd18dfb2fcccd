/*
 * Checks that a bank entry has a name and a country of origin, adding one line for each missing
 * field and showing them together in an error dialog. It returns true when at least one is
 * missing; values are compared without trimming, so spaces count as filled.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.bll
{
    public class bll_banco
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(dto_banco dto)
        {
            bool erro = false;
            string mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            
            if (dto.NomeBanco.Equals(""))
            {
                mensagem += " - Nome do Banco." + Environment.NewLine;
                erro = true;
            }

            if (dto.PaisOrigem.Equals(""))
            {
                mensagem += " - Pais de Origem." + Environment.NewLine;
                erro = true;
            }

            if (erro)
            {
                MessageBox.Show(mensagem, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return erro;
        }
    }
}
