/*
 * Checks the reporting institution's registration. The CNPJ is reduced to digits and must be
 * present, pass funcoes.VerificaCNPJ and be non-zero. Entity type, the CRS and FATCA indicators,
 * name, address, city, state, both countries and postal code must be non-empty. Every failure is
 * appended to one message shown in a single error dialog, and the method returns true when any
 * check failed.
 */
using System;
using efinanceira.classe;

namespace efinanceira.bll
{
    public class bll_declarante
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(efinanceira.dto.dto_declarante dto)
        {
            
            Boolean erro = false;
            String mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            string cnpj = dto.Cnpj;
            // Stripping dots, dashes, slashes and commas turns masked input such as
            // 12.345.678/0001-90 into 12345678000190 before any check.
            cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
            // CNPJ obrigatório; quando preenchido deve ser válido.
            if (cnpj.Equals(""))
            {
                mensagem = mensagem + " - CNPJ" + Environment.NewLine;
                erro = true;
            }
            // Both branches require a non-empty CNPJ, so a blank value gets only the
            // required-field message. Otherwise it fails when VerificaCNPJ rejects it or when its
            // numeric value is 0, as for fourteen zeros.
            if (((cnpj != "") && funn.VerificaCNPJ(cnpj) == false) || (cnpj != "" && Convert.ToDouble(cnpj) == 0))
            {
                mensagem = mensagem + " - CNPJ inválido" + Environment.NewLine;
                erro = true;
            }
            // These fields are compared with an empty string exactly, without trimming.
            if (dto.TipoEntidade.Equals(""))
            {
                mensagem = mensagem + " - Tipo de Entidade" + Environment.NewLine;
                erro = true;
            }
            if (dto.IndicativoCRS.Equals(""))
            {
                mensagem = mensagem + " - Indicativo CRS" + Environment.NewLine;
                erro = true;
            }
            if (dto.IndicativoFATCA.Equals(""))
            {
                mensagem = mensagem + " - Indicativo FATCA" + Environment.NewLine;
                erro = true;
            }
            if (dto.Nome.Equals(""))
            {
                mensagem = mensagem + " - Nome" + Environment.NewLine;
                erro = true;
            }
            if (dto.Endereco.Equals(""))
            {
                mensagem = mensagem + " - Endereço" + Environment.NewLine;
                erro = true;
            }
            if (dto.Municipio.Equals(""))
            {
                mensagem = mensagem + " - Município" + Environment.NewLine;
                erro = true;
            }
            if (dto.Uf.Equals(""))
            {
                mensagem = mensagem + " - UF" + Environment.NewLine;
                erro = true;
            }
            if (dto.Pais.Equals(""))
            {
                mensagem = mensagem + " - País" + Environment.NewLine;
                erro = true;
            }
            if (dto.Paisres.Equals(""))
            {
                mensagem = mensagem + " - País Residência" + Environment.NewLine;
                erro = true;
            }
            if (dto.Cep.Equals(""))
            {
                mensagem = mensagem + " - CEP" + Environment.NewLine;
                erro = true;
            }

            if (erro == true)
            {
                System.Windows.Forms.MessageBox.Show(mensagem, "Atenção!!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            return erro;

        }
    }
}
