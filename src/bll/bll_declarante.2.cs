/*
 * Validates a declarant. The CNPJ is stripped of dots, dashes, slashes and commas, then must be
 * present, accepted by funcoes.VerificaCNPJ and non-zero. Name, address, municipality, state,
 * country, residence country and CEP must each be non-empty. Each failure adds a line, one dialog
 * lists them all, and the method returns true if any check failed.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.bll
{
    public class bll_declarante
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(dto_declarante dto)
        {
            bool erro = false;
            string mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            string cnpj = dto.Cnpj;

            cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
            
            if (cnpj.Equals(""))
            {
                mensagem += " - CNPJ" + Environment.NewLine;
                erro = true;
            }
            
            if ((cnpj != "") && (funn.VerificaCNPJ(cnpj) == false) || (cnpj != "") && (Convert.ToDouble(cnpj) == 00000000))
            {
                mensagem += " - CNPJ inválido" + Environment.NewLine;
                erro = true;
            }

            if (dto.Nome.Equals(""))
            {
                mensagem += " - Nome" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Endereco.Equals(""))
            {
                mensagem += " - Endereço" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Municipio.Equals(""))
            {
                mensagem += " - Município" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Uf.Equals(""))
            {
                mensagem += " - UF" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Pais.Equals(""))
            {
                mensagem += " - País" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Paisres.Equals(""))
            {
                mensagem += " - País Residência" + Environment.NewLine;
                erro = true;
            }
            
            // Cep is compared as given, with no characters removed, so any mask text in it counts
            // as filled.
            if (dto.Cep.Equals(""))
            {
                mensagem += " - CEP" + Environment.NewLine;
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
