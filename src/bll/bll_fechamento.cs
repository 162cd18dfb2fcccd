/*
 * Checks a period-closing record for a declarant: declarant, year and status must be non-empty,
 * and none of the six monthly values may be negative. Failures are gathered into one error dialog,
 * and the method returns true when anything is invalid.
 */
using System;
using efinanceira.classe;

namespace efinanceira.bll
{
    public class bll_fechamento
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(efinanceira.dto.dto_fechamento dto)
        {
            
            Boolean erro = false;
            String mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            // String fields are compared with an empty string without trimming, so blank-only
            // values pass.
            if (dto.Id_declarante.Equals(""))
            {
                mensagem = mensagem + " - Declarante" + Environment.NewLine;
                erro = true;
            }
            if (dto.Ano.Equals(""))
            {
                mensagem = mensagem + " - Ano" + Environment.NewLine;
                erro = true;
            }
            if (dto.Situacao.Equals(""))
            {
                mensagem = mensagem + " - Situação" + Environment.NewLine;
                erro = true;
            }
            // Only values below zero fail and zero passes, so Mes3 = 0 adds nothing while Mes3 =
            // -1 adds the line for the third month. Each month is checked separately, so every bad
            // month gets its own line.
            if (dto.Mes1 < 0)
            {
                mensagem = mensagem + " - 1 Mês" + Environment.NewLine;
                erro = true;
            }
            if (dto.Mes2 < 0)
            {
                mensagem = mensagem + " - 2 Mês" + Environment.NewLine;
                erro = true;
            }
            if (dto.Mes3 < 0)
            {
                mensagem = mensagem + " - 3 Mês" + Environment.NewLine;
                erro = true;
            }
            if (dto.Mes4 < 0)
            {
                mensagem = mensagem + " - 4 Mês" + Environment.NewLine;
                erro = true;
            }
            if (dto.Mes5 < 0)
            {
                mensagem = mensagem + " - 5 Mês" + Environment.NewLine;
                erro = true;
            }
            if (dto.Mes6 < 0)
            {
                mensagem = mensagem + " - 6 Mês" + Environment.NewLine;
                erro = true;
            }
            

            if (erro == true)
            {
                System.Windows.Forms.MessageBox.Show(mensagem, "Atenção!!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            return erro;

        }
    }
}
