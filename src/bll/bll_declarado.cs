/*
 * Validates a declared party: several required fields plus an identification number whose check
 * depends on the type code Tpni. Code "99" waives the number, "1" treats it as a CPF and "2" as a
 * CNPJ, each stripped of formatting and checked by funcoes. Any other code only needs a non-empty
 * number. All problems are gathered into one dialog, and true is returned if any was found.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.bll
{
    public class bll_declarado
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(dto_declarado dto)
        {
            bool erro = false;
            string mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            
            if (dto.Id_declarante.Equals(""))
            {
                mensagem += " - Declarante" + Environment.NewLine;
                erro = true;
            }

            if (dto.Tpni.Equals(""))
            {
                mensagem += " - Tipo de NI" + Environment.NewLine;
                erro = true;
            }

            // The "99" comparison is not trimmed, while the type tests below are, so " 99" still
            // demands a number. An empty Tpni also lands here, so a blank type with a blank number
            // reports both fields.
            if (!dto.Tpni.Equals("99") && dto.Numni.Equals(""))
            {
                mensagem += " - Número do NI" + Environment.NewLine;
                erro = true;
            }

            // Example: Tpni "1" with Numni "" adds "Número do NI" above and "CPF inválido" here,
            // because the blank number reaches this branch too. Tpni " 1 " trims to "1" and takes
            // this branch.
            if (dto.Tpni.Trim().Equals("1"))
            {
                string cpf = dto.Numni;
                cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                if (cpf.Equals(""))
                {
                    mensagem += " - CPF inválido" + Environment.NewLine;
                    erro = true;
                }
                if ((cpf != "") && (funn.VerificaCPF(cpf) == false) || (cpf != "") && (Convert.ToDouble(cpf) == 00000000))
                {
                    mensagem += " - CPF inválido" + Environment.NewLine;
                    erro = true;
                }               
            }

            // The CNPJ branch mirrors the CPF branch: a blank number is reported as invalid here
            // as well as missing above.
            if (dto.Tpni.Trim().Equals("2"))
            {
                string cnpj = dto.Numni;
                cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                if (cnpj.Equals(""))
                {
                    mensagem += " - CNPJ inválido" + Environment.NewLine;
                    erro = true;
                }
                if ((cnpj != "") && (funn.VerificaCNPJ(cnpj) == false) || (cnpj != "") && (Convert.ToDouble(cnpj) == 00000000))
                {
                    mensagem += " - CNPJ inválido" + Environment.NewLine;
                    erro = true;
                }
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
            
            if (dto.Paisend.Equals(""))
            {
                mensagem += " - País Endereço" + Environment.NewLine;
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
