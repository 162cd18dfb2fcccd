/*
 * Checks an opening record's form data and collects every problem into one message before showing
 * it. ValidaDados first strips dots, dashes, slashes and commas from the four CPF/CNPJ fields and
 * trims them. It then runs each check in turn without stopping at the first failure, so the user
 * sees every missing or invalid field at once. Document numbers are judged by the shared funcoes
 * helper. The result is true when any check failed, and by then the error MessageBox has already
 * been shown; false means the data passed.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.bll
{
    public class bll_abertura
    {
        /// <summary>
        /// Helper whose VerificaCPF and VerificaCNPJ decide whether a stripped number is accepted;
        /// each validator object creates its own instance.
        /// </summary>
        funcoes funn = new funcoes();
        /// <summary>
        /// Returns true when validation failed, not when the data is valid, so callers go on only
        /// when it returns false. Every string property read here must be non-null, because calling
        /// Equals or Replace on a null value throws NullReferenceException before any message
        /// appears.
        /// </summary>
        public Boolean ValidaDados(dto_abertura dto)
        {
            bool erro = false;
            // Header of the message. Each failed check appends a " - field" line, so the text
            // lists problems in the order the checks run.
            string mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            string cpf = dto.Cpf;
            string cpf_r = dto.CpfR;
            string cpf_respfin = dto.Cpfrespfin;
            string cnpj = dto.Cnpj;

            // Removing formatting characters lets a mask left blank, such as "   .   .   -  ",
            // reduce to an empty string. That value is then reported as missing rather than
            // invalid.
            cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
            cpf_r = cpf_r.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
            cpf_respfin = cpf_respfin.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
            cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

            // Id_declarante and Ano are compared raw, without trimming, so a value made only of
            // spaces counts as filled.
            if (dto.Id_declarante.Equals(""))
            {
                mensagem += " - Declarante" + Environment.NewLine;
                erro = true;
            }

            if (dto.Ano.Equals(""))
            {
                mensagem += " - Ano" + Environment.NewLine;
                erro = true;
            }

            if (cnpj.Equals(""))
            {
                mensagem += " - CNPJ RMF" + Environment.NewLine;
                erro = true;
            }

            if (cpf.Equals(""))
            {
                mensagem += " - CPF RMF" + Environment.NewLine;
                erro = true;
            }

            if ((cnpj != "") && (funn.VerificaCNPJ(cnpj) == false) || (cnpj != "") && (Convert.ToDouble(cnpj) == 00000000))
            {
                mensagem += " - CNPJ RMF inválido" + Environment.NewLine;
                erro = true;
            }

            // Same structure as the CNPJ test. A CPF that VerificaCPF accepts is still rejected
            // when its value is zero: "000.000.000-00" strips to "00000000000", converts to 0 and
            // fails.
            if ((cpf != "") && (funn.VerificaCPF(cpf) == false) || (cpf != "" ) && (Convert.ToDouble(cpf) == 00000000))
            {
                mensagem += " - CPF RMF inválido" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Nome.Equals(""))
            {
                mensagem += " - Nome" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Setor.Equals(""))
            {
                mensagem += " - Setor RMF" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Ddd.Equals(""))
            {
                mensagem += " - DDD RMF" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Telefone.Equals(""))
            {
                mensagem += " - Telefone RMF" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Logradouro.Equals(""))
            {
                mensagem += " - Logradouro" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Numero.Equals(""))
            {
                mensagem += " - Número" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Bairro.Equals(""))
            {
                mensagem += " - Bairro" + Environment.NewLine;
                erro = true;
            }
            
            // Only the dash is removed before the emptiness test, so an untouched mask such as "-"
            // counts as missing, while any other character makes the field count as filled.
            if (dto.Cep.Replace("-", "").Equals(""))
            {
                mensagem += " - CEP" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Municipio.Equals(""))
            {
                mensagem += " - Município" + Environment.NewLine;
                erro = true;
            }

            // The legal representative's CPF gets the same pair of checks as the RMF CPF. An empty
            // value produces only the missing message, never both the missing and the invalid
            // message.
            if (cpf_r.Equals(""))
            {
                mensagem += " - CPF Representante Legal" + Environment.NewLine;
                erro = true;
            }

            if ((cpf_r != "") && (funn.VerificaCPF(cpf_r) == false) || (cpf_r != "") && (Convert.ToDouble(cpf_r) == 00000000))
            {
                mensagem += " - CPF Representante Legal inválido" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.SetorR.Equals(""))
            {
                mensagem += " - Setor Representante Legal" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.DddR.Equals(""))
            {
                mensagem += " - DDD Representante Legal" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.TelefoneR.Equals(""))
            {
                mensagem += " - Telefone Representante Legal" + Environment.NewLine;
                erro = true;
            }

            // The responsible person's CPF follows the same missing-then-invalid pattern, using
            // the stripped value from above.
            if (cpf_respfin.Equals(""))
            {
                mensagem += " - CPF Responsável Informação" + Environment.NewLine;
                erro = true;
            }

            if ((cpf_respfin != "") && (funn.VerificaCPF(cpf_respfin) == false) || (cpf_respfin != "") && (Convert.ToDouble(cpf_respfin) == 00000000))
            {
                mensagem += " - CPF Responsável Informação inválido" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Nomerespfin.Equals(""))
            {
                mensagem += " - Nome Responsável Informação" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Setorrespfin.Equals(""))
            {
                mensagem += " - Setor Responsável Informação" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Dddrespfin.Equals(""))
            {
                mensagem += " - DDD Responsável Informação" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Telerespfin.Equals(""))
            {
                mensagem += " - Telefone Responsável Informação" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Logradrespfin.Equals(""))
            {
                mensagem += " - Logradouro Responsável Informação" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Numrespfin.Equals(""))
            {
                mensagem += " - Número Responsável Informação" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Bairrorespfin.Equals(""))
            {
                mensagem += " - Bairro Responsável Informação" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Ceprespfin.Replace("-", "").Equals(""))
            {
                mensagem += " - CEP Responsável Informação" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Municirespfin.Equals(""))
            {
                mensagem += " - Município Responsável Informação" + Environment.NewLine;
                erro = true;
            }
            
            if (dto.Mailrespfin.Equals(""))
            {
                mensagem += " - E-mail Responsável Informação" + Environment.NewLine;
                erro = true;
            }

            // The dialog appears once, after every check has run, and lists all the collected
            // lines together.
            if (erro)
            {
                MessageBox.Show(mensagem, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return erro;
        }
    }
}
