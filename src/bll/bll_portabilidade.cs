/*
 * Validates a portabilidade dto: Indicativo and Cnpb are required, while the CNPJ may be left out
 * but is checked when given. Failures are shown in one error box, and true is returned.
 */
using System;
using System.Windows.Forms;

namespace efinanceira.bll
{
    public class bll_portabilidade
    {
        private classe.funcoes funn = new classe.funcoes();

        public Boolean ValidaDados(dto.dto_portabilidade dto)
        {
            Boolean Erro = false;
            String Msg = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            string sCnpj = dto.Cnpj.ToString();
            sCnpj = sCnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

            // Null and empty both count as missing, and the null test runs first so that Equals is
            // never called on a null reference.
            if (dto.Indicativo == null || dto.Indicativo.Equals(""))
            {
                Msg += " - Indicativo." + Environment.NewLine;
                Erro = true;
            }

            // CNPJ has no required check. An empty value skips both tests, and a non-empty one
            // fails on a false VerificaCNPJ result or on an all-zero value.
            if ((sCnpj != "" && funn.VerificaCNPJ(sCnpj) == false) || (sCnpj != "" && Convert.ToDouble(sCnpj) == 0))
            {
                Msg += " - CNPJ inválido" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Cnpb == null || dto.Cnpb.Equals(""))
            {
                Msg += " - CNPB ou Num. Processo." + Environment.NewLine;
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
