/*
 * Validates a beneficiary's name and CPF, showing one error dialog that lists every problem and
 * returning true if any was found. The CPF is stripped of dots, dashes, slashes and commas first.
 * It is then reported either as missing or, when present but rejected, as invalid, never both.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.bll
{
    public class bll_beneficiario
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(dto_beneficiario dto)
        {
            bool erro = false;
            string mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            string cpf = dto.Cpf;

            cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
            
            if (dto.Nome.Equals(""))
            {
                mensagem += " - Nome." + Environment.NewLine;
                erro = true;
            }
            
            if (cpf.Equals(""))
            {
                mensagem += " - CPF." + Environment.NewLine;
                erro = true;
            }

            // The zero test is reached only after VerificaCPF accepts the digits, so an accepted
            // CPF whose numeric value is 0 is still rejected.
            if ((cpf != "") && (funn.VerificaCPF(cpf) == false) || (cpf != "") && (Convert.ToDouble(cpf) == 00000000))
            {
                mensagem += " - CPF inválido" + Environment.NewLine;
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
