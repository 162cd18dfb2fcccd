/*
 * Validates an application record. At least one of four amounts must be non-zero, and a
 * participant CNPJ, if one is given, must pass funcoes.VerificaCNPJ and must not be zero. When
 * either check fails, the method shows the collected message and returns true.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.bll
{
    public class bll_aplicacao
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(dto_aplicacao dto)
        {
            bool erro = false;
            string mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            string cpf_cnpj = dto.Cnpjpart;

            cpf_cnpj = cpf_cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
            
            // The check fails only when all four amounts are exactly zero. A negative amount still
            // passes: Valtotcontri = -5 with the other three at 0 is accepted.
            if (dto.Valtotcontri == 0 && dto.Valtotmanu == 0 && dto.Valpartpf == 0 && dto.Valpartpj == 0)
            {
                mensagem += " - Informe pelo menos um valor." + Environment.NewLine;
                erro = true;
            }
            
            // The CNPJ is optional here, because an empty stripped value skips the whole test.
            if ((cpf_cnpj != "") && (funn.VerificaCNPJ(cpf_cnpj) == false) || (cpf_cnpj != "") && (Convert.ToDouble(cpf_cnpj) == 00000000))
            {
                mensagem += " - CNPJ inválido" + Environment.NewLine;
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
