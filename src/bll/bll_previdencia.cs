/*
 * Checks that a previdencia dto has Ano/Mês and a declarado, lists what is missing in a modal
 * error box, and returns true when either is absent.
 */
using System;
using System.Windows.Forms;

namespace efinanceira.bll
{
    public class bll_previdencia
    {
        private classe.funcoes funn = new classe.funcoes();

        public Boolean ValidaDados(dto.dto_previdencia dto)
        {
            Boolean Erro = false;
            String Msg = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            // Separators are removed first, so a value made only of commas, spaces and slashes
            // counts as empty.
            if (dto.Anomes.Replace(",", "").Replace(" ", "").Replace("/", "").Equals(""))
            {
                Msg += " - Ano/Mês" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Id_declarado.Equals(""))
            {
                Msg += " - Declarado" + Environment.NewLine;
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
