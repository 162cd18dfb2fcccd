/*
 * Checks a nationality record: a declared person and a two-character country are required, all
 * failures go into one error dialog, and true is returned when any check failed.
 */
using System;
using efinanceira.classe;

namespace efinanceira.bll
{
    public class bll_paisnacionalidade
    {
        public Boolean ValidaDados(efinanceira.dto.dto_paisnacionalidade dto)
        {
            Boolean erro = false;
            String mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            if ((dto.Id_declarado == null || dto.Id_declarado.Equals("")))
            {
                mensagem = mensagem + " - Declarado" + Environment.NewLine;
                erro = true;
            }

            // Null is turned into an empty string and the value is trimmed, so null, empty and
            // blank-only all get one message. The length rule runs only on a non-empty value: " BR
            // " becomes "BR" and passes, while "BRA" fails.
            String pais = (dto.Pais ?? "").Trim();
            if (pais.Equals(""))
            {
                mensagem = mensagem + " - País de Nacionalidade" + Environment.NewLine;
                erro = true;
            }
            else if (pais.Length != 2)
            {
                mensagem = mensagem + " - País de Nacionalidade deve ter 2 caracteres" + Environment.NewLine;
                erro = true;
            }

            if (erro)
            {
                System.Windows.Forms.MessageBox.Show(mensagem, "Atenção!!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            return erro;
        }
    }
}
