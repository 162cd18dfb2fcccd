/*
 * Checks a country-of-residence record the same way as the nationality check: a declared person
 * and a trimmed two-character country are required, failures are shown together in one error
 * dialog, and true means invalid.
 */
using System;
using efinanceira.classe;

namespace efinanceira.bll
{
    public class bll_paisresid
    {
        public Boolean ValidaDados(efinanceira.dto.dto_paisresid dto)
        {
            Boolean erro = false;
            String mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            // The Id is not trimmed, so a value made of spaces counts as filled, unlike the
            // country below.
            if ((dto.Id_declarado == null || dto.Id_declarado.Equals("")))
            {
                mensagem = mensagem + " - Declarado" + Environment.NewLine;
                erro = true;
            }

            String pais = (dto.Pais ?? "").Trim();
            if (pais.Equals(""))
            {
                mensagem = mensagem + " - País de Residência" + Environment.NewLine;
                erro = true;
            }
            else if (pais.Length != 2)
            {
                mensagem = mensagem + " - País de Residência deve ter 2 caracteres" + Environment.NewLine;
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
