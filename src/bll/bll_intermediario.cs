/*
 * Checks an intermediary record: declarant, ID type, name, address, city, state and both countries
 * are required, and the ID number is required unless the type is 99. A type 1 number is validated
 * as a CPF and a type 2 number as a CNPJ after punctuation is removed. All failures share one
 * error dialog, and the method returns true when any check failed.
 */
using System;
using efinanceira.classe;

namespace efinanceira.bll
{
    public class bll_intermediario
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(efinanceira.dto.dto_intermediario dto)
        {
            
            Boolean erro = false;
            String mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            if (dto.Id_declarante.Equals(""))
            {
                mensagem = mensagem + " - Declarante" + Environment.NewLine;
                erro = true;
            }
            if (dto.Tpni.Equals(""))
            {
                mensagem = mensagem + " - Tipo de NI" + Environment.NewLine;
                erro = true;
            }
            // The type is compared untrimmed here but trimmed in the CPF and CNPJ branches. An
            // empty number with type 1 produces both this line and a CPF inválido line from the
            // branch below.
            if (!dto.Tpni.Equals("99") && dto.Numni.Equals(""))
            {
                mensagem = mensagem + " - Número do NI" + Environment.NewLine;
                erro = true;
            }
            if (dto.Tpni.Trim().Equals("1"))
            {
                string cpf = dto.Numni;
                // Masked input like 123.456.789-09 reaches VerificaCPF as 11 digits. A number made
                // only of punctuation, such as ..-, passes the presence check above but is empty
                // here and is reported as invalid.
                cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                if (cpf.Equals(""))
                {
                    mensagem = mensagem + " - CPF inválido" + Environment.NewLine;
                    erro = true;
                }
                // A non-empty CPF fails when VerificaCPF rejects it or when its numeric value is
                // 0.
                if (((cpf != "") && funn.VerificaCPF(cpf) == false) || (cpf != "" && Convert.ToDouble(cpf) == 0))
                {
                    mensagem = mensagem + " - CPF inválido" + Environment.NewLine;
                    erro = true;
                }
            }
            // The CNPJ branch mirrors the CPF one, using VerificaCNPJ. Other types, including 99,
            // get no digit validation.
            if (dto.Tpni.Trim().Equals("2"))
            {
                string cnpj = dto.Numni;
                cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                if (cnpj.Equals(""))
                {
                    mensagem = mensagem + " - CNPJ inválido" + Environment.NewLine;
                    erro = true;
                }
                if (((cnpj != "") && funn.VerificaCNPJ(cnpj) == false) || (cnpj != "" && Convert.ToDouble(cnpj) == 0))
                {
                    mensagem = mensagem + " - CNPJ inválido" + Environment.NewLine;
                    erro = true;
                }
            }
            // Unlike the declarant check, no postal code is required here.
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
            

            if (erro == true)
            {
                System.Windows.Forms.MessageBox.Show(mensagem, "Atenção!!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            return erro;

        }
    }
}
