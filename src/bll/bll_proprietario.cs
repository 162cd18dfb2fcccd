/*
 * Validates a proprietario dto: its required fields, plus a number check chosen by the NI type,
 * where type 1 is checked as a CPF and type 2 as a CNPJ through funn. Each failure adds a line to
 * one message, which is shown in a modal error box, and true is returned when anything failed.
 */
using System;
using System.Windows.Forms;

namespace efinanceira.bll
{
    public class bll_proprietario
    {

        private classe.funcoes funn = new classe.funcoes();

        public Boolean ValidaDados(dto.dto_proprietario dto)
        {
            Boolean Erro = false;
            String Msg = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            if (dto.Id_declarado.Equals(""))
            {
                Msg += " - Declarado" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Tpni.Equals(""))
            {
                Msg += " - Tipo de NI" + Environment.NewLine;
                Erro = true;
            }

            // Type 99 is the only type that may leave the NI number empty. This comparison uses
            // the untrimmed type, while the type 1 and type 2 checks below trim it.
            if (!dto.Tpni.Equals("99"))
            {
                if (dto.Numni.Equals(""))
                {
                    Msg += " - Número do NI" + Environment.NewLine;
                    Erro = true;
                }
            }

            // For a CPF the number is stripped of dots, dashes, slashes and commas. An empty
            // result adds CPF inválido, so an empty number under type 1 is reported twice: once as
            // missing and once as invalid.
            if (dto.Tpni.Trim().Equals("1"))
            {
                string sCpf = dto.Numni.ToString();
                sCpf = sCpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                
                if (sCpf.Equals(""))
                {
                    Msg += " - CPF inválido" + Environment.NewLine;
                    Erro = true;
                }

                // A non-empty CPF fails on a false VerificaCPF result, or when it converts to
                // zero, as 000.000.000-00 does.
                if ((sCpf != "" && funn.VerificaCPF(sCpf) == false) || (sCpf != "" && Convert.ToDouble(sCpf) == 0))
                {
                    Msg += " - CPF inválido" + Environment.NewLine;
                    Erro = true;
                }
            }

            // Type 2 repeats the same two steps for a CNPJ, using VerificaCNPJ.
            if (dto.Tpni.Trim().Equals("2"))
            {
                string sCnpj = dto.Numni.ToString();
                sCnpj = sCnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
               
                if (sCnpj.Equals(""))
                {
                    Msg += " - CNPJ inválido" + Environment.NewLine;
                    Erro = true;
                }

                if ((sCnpj != "" && funn.VerificaCNPJ(sCnpj) == false) || (sCnpj != "" && Convert.ToDouble(sCnpj) == 0))
                {
                    Msg += " - CNPJ inválido" + Environment.NewLine;
                    Erro = true;
                }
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

            if (dto.Paisend.Equals(""))
            {
                Msg += " - País Endereço" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Reportavel.Equals(""))
            {
                Msg += " - Reportavel" + Environment.NewLine;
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
