/*
 * Validates the required fields and the CNPJ of a patrocinado dto, shows every failure together in
 * a modal error box, and returns true when any check failed.
 */
using System;
using System.Windows.Forms;

namespace efinanceira.bll
{
    public class bll_patrocinado
    {
        /// <summary>
        /// Supplies VerificaCNPJ for the CNPJ test below.
        /// </summary>
        private classe.funcoes funn = new classe.funcoes();

        public Boolean ValidaDados(dto.dto_patrocinado dto)
        {
            Boolean Erro = false;
            String Msg = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            // The CNPJ is compared with its mask removed. Dots, dashes, slashes and commas are
            // stripped and the rest is trimmed, so 00.000.000/0000-00 becomes 00000000000000.
            string sCnpj = dto.Cnpj.ToString();
            sCnpj = sCnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

            if (dto.Id_declarante.Equals(""))
            {
                Msg += " - Declarante" + Environment.NewLine;
                Erro = true;
            }

            if (sCnpj.Equals(""))
            {
                Msg += " - CNPJ" + Environment.NewLine;
                Erro = true;
            }

            // A non-empty CNPJ is rejected when funn.VerificaCNPJ returns false or when its digits
            // convert to zero, so an all-zero number fails whatever VerificaCNPJ returns. An empty
            // CNPJ gets only the required message above.
            if ((sCnpj != "" && funn.VerificaCNPJ(sCnpj) == false) || (sCnpj != "" && Convert.ToDouble(sCnpj) == 0))
            {
                Msg += " - CNPJ inválido" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Nome.Equals(""))
            {
                Msg += " - Nome" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Endereco.Equals(""))
            {
                Msg += " - Endereço" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Municipio.Equals(""))
            {
                Msg += " - Município" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Uf.Equals(""))
            {
                Msg += " - UF" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Pais.Equals(""))
            {
                Msg += " - País" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Paisres.Equals(""))
            {
                Msg += " - País Residência" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Cep.Equals(""))
            {
                Msg += " - CEP" + Environment.NewLine;
                Erro = true;
            }

            // Every check has already run by this point, so the box lists all missing or invalid
            // fields at once, and true tells the caller not to continue.
            if (Erro)
            {                
                MessageBox.Show(Msg, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Erro;
        }
    }
}
