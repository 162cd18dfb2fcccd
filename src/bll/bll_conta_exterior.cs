/*
 * Requires a declared-party name and a bank name for a foreign-account record. Each missing one
 * adds a line to a single error dialog, and the method returns true when that dialog was shown.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.bll
{
    public class bll_conta_exterior
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(dto_conta_exterior dto)
        {
            bool erro = false;
            string mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            
            // Both names are compared without trimming, so a name made only of spaces passes.
            if (dto.Nome_declarado.Equals(""))
            {
                mensagem += " - Declarado." + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Nome_banco.Equals(""))
            {
                mensagem += " - Banco." + Environment.NewLine;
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
