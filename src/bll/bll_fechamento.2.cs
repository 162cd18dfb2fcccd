/*
 * Validates a closing record. The declarant, year and situation must be non-empty, and the six
 * monthly values Mes1 to Mes6 must not be negative. Every failing check appends its line; then one
 * error dialog is shown and true is returned.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.bll
{
    public class bll_fechamento
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(dto_fechamento dto)
        {
            bool erro = false;
            string mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            if (dto.Id_declarante.Equals(""))
            {
                mensagem += " - Declarante" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Ano.Equals(""))
            {
                mensagem += " - Ano" + Environment.NewLine;
                erro = true;
            }
           
            // Situacao, like Id_declarante and Ano, is compared without trimming, so spaces count
            // as a value.
            if (dto.Situacao.Equals(""))
            {
                mensagem += " - Situação" + Environment.NewLine;
                erro = true;
            }

            // Zero is accepted and only values below zero fail. Mes1 = 0 passes, while Mes1 = -1
            // adds " - 1 Mês"; the five checks below apply the same rule to their months.
            if (dto.Mes1 < 0)
            {
                mensagem += " - 1 Mês" + Environment.NewLine;
                erro = true;
            }

            if (dto.Mes2 < 0)
            {
                mensagem += " - 2 Mês" + Environment.NewLine;
                erro = true;
            }

            if (dto.Mes3 < 0)
            {
                mensagem += " - 3 Mês" + Environment.NewLine;
                erro = true;
            }

            if (dto.Mes4 < 0)
            {
                mensagem += " - 4 Mês" + Environment.NewLine;
                erro = true;
            }

            if (dto.Mes5 < 0)
            {
                mensagem += " - 5 Mês" + Environment.NewLine;
                erro = true;
            }

            if (dto.Mes6 < 0)
            {
                mensagem += " - 6 Mês" + Environment.NewLine;
                erro = true;
            }
            
            // The dialog lists every failing field and month at once, in the order checked.
            if (erro)
            {
                MessageBox.Show(mensagem, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return erro;
        }
    }
}
