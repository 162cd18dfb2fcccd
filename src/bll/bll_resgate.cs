/*
 * Checks that four numeric fields of a resgate dto are non-zero, shows what is missing in an error
 * box, and returns true when any of them is zero.
 */
using System;
using System.Windows.Forms;

namespace efinanceira.bll
{
    public class bll_resgate
    {
        private classe.funcoes funn = new classe.funcoes();

        public Boolean ValidaDados(dto.dto_resgate dto)
        {
            Boolean Erro = false;
            String Msg = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            // Zero is the only value treated as not filled, so a real zero IRRF rate, grace period
            // or amount cannot pass, while a negative value is accepted.
            if (dto.Valaliqirrf == 0)
            {
                Msg += " - Valor Aliquota IRRF." + Environment.NewLine;
                Erro = true;
            }

            if (dto.Anoscaren == 0)
            {
                Msg += " - Anos de Carência." + Environment.NewLine;
                Erro = true;
            }

            if (dto.Valprincipal == 0)
            {
                Msg += " - Valor do Resgate Principal." + Environment.NewLine;
                Erro = true;
            }

            if (dto.Valirrf == 0)
            {
                Msg += " - Valor do IRRF." + Environment.NewLine;
                Erro = true;
            }

            if (Erro)
            {
                MessageBox.Show(Msg, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Erro;
        }        
    }
}
