/*
 * Validates a titular's name and its CPF or CNPJ, choosing between the two by the length of the
 * unmasked number. All failures are shown in one error box, and true is returned when any check
 * failed.
 */
using System;
using System.Windows.Forms;

namespace efinanceira.bll
{
    public class bll_titular
    {
        private classe.funcoes funn = new classe.funcoes();

        public Boolean ValidaDados(dto.dto_titular dto)
        {
            Boolean Erro = false;
            String Msg = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            string sCpfCnpj = dto.CpfCnpj.ToString();
            sCpfCnpj = sCpfCnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

            if (dto.Nome.Equals(""))
            {
                Msg += " - Nome." + Environment.NewLine;
                Erro = true;
            }

            if (sCpfCnpj.Equals(""))
            {
                Msg += " - CPF/CNPJ." + Environment.NewLine;
                Erro = true;
            }

            // Eleven digits are checked as a CPF and fourteen as a CNPJ. Any other non-empty
            // length, such as 12, gets the CNPJ message in the next check. An all-zero number
            // meets the zero test in both conditions, so it adds both messages.
            if ((sCpfCnpj.Length == 11 && sCpfCnpj != "" && funn.VerificaCPF(sCpfCnpj) == false) || (sCpfCnpj != "" && Convert.ToDouble(sCpfCnpj) == 0))
            {
                Msg += " - CPF inválido" + Environment.NewLine;
                Erro = true;
            }

            if ((sCpfCnpj.Length == 14 && sCpfCnpj != "" && funn.VerificaCNPJ(sCpfCnpj) == false) || (sCpfCnpj != "" && Convert.ToDouble(sCpfCnpj) == 0) || (sCpfCnpj != "" && sCpfCnpj.Length != 11 && sCpfCnpj.Length != 14))
            {
                Msg += " - CNPJ inválido" + Environment.NewLine;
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
