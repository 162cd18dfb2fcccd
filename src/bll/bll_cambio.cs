/*
 * Validates an exchange entry by requiring the year/month and the declared party. If either is
 * missing, it shows an error dialog and returns true.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.bll
{
    public class bll_cambio
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(dto_cambio dto)
        {
            bool erro = false;
            string mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            
            // Commas, spaces and slashes are removed first, so an untouched masked value such as "
            // /" reduces to empty and is reported as missing.
            if (dto.Anomes.Replace(",", "").Replace(" ", "").Replace("/", "").Equals(""))
            {
                mensagem += " - Ano/Mês" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Id_declarado.Equals(""))
            {
                mensagem += " - Declarado" + Environment.NewLine;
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
