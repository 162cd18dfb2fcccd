/*
 * Checks a foreign tax ID record before it is used. Each failed rule appends a line to one
 * message, the message is shown once in an error dialog, and the method returns true when anything
 * failed, so callers continue only on false. A declared person is required, and either a number or
 * an absence reason must be given. The country is checked only when a number exists.
 */
using System;
using efinanceira.classe;

namespace efinanceira.bll
{
    public class bll_nif
    {
        public Boolean ValidaDados(efinanceira.dto.dto_nif dto)
        {
            Boolean erro = false;
            String mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            if ((dto.Id_declarado == null || dto.Id_declarado.Equals("")))
            {
                mensagem = mensagem + " - Declarado" + Environment.NewLine;
                erro = true;
            }

            // NIF em branco exige o motivo da ausência (motivonotinreasonb).
            String numNif = (dto.Numeronif ?? "").Trim();
            String motivo = (dto.Motivonotinreasonb ?? "").Trim();
            // Fails only when both trimmed values are blank. A blank number with any reason passes
            // here and also skips the country rules below.
            if (numNif.Equals("") && motivo.Equals(""))
            {
                mensagem = mensagem + " - Informe o Número do NIF ou o Motivo da ausência (motivonotinreasonb)" + Environment.NewLine;
                erro = true;
            }

            // Quando NIF é preenchido, País do NIF (2 caracteres) é obrigatório.
            if (!numNif.Equals(""))
            {
                if ((dto.Paisnif == null || dto.Paisnif.Trim().Equals("")))
                {
                    mensagem = mensagem + " - País do NIF" + Environment.NewLine;
                    erro = true;
                }
                else if (dto.Paisnif.Trim().Length != 2)
                {
                    mensagem = mensagem + " - País do NIF deve ter 2 caracteres" + Environment.NewLine;
                    erro = true;
                }
            }

            if (erro)
            {
                System.Windows.Forms.MessageBox.Show(mensagem, "Atenção!!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            return erro;
        }
    }
}
