/*
 * Validates a usuario dto, and its Ad flag decides how much is checked. With Ad set to N, the
 * name, a password that meets the strength rules and a valid date range are all required; any
 * other Ad value leaves only the name required. Problems are collected into one message and shown
 * in a modal error box, and true is returned when there are any.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace efinanceira.bll
{
    public class bll_usuario
    {
        private classe.funcoes funn = new classe.funcoes();

        public Boolean ValidaDados(dto.dto_usuario dto)
        {
            Boolean Erro = false;
            String Msg = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;
            Regex containsNumericValue = new Regex("[0-9]+");//Senha tem q ter número
            Regex containsUpperAlphabets = new Regex("[A-Z]+");//Senha tem q ter letra maiúscula
            Regex containsBetEightandFifteenCharacters = new Regex("^.{8,15}$");//nº de caracteres entre 8 e 15
            Regex containsLowerAlphabets = new Regex("[a-z]+");//Senha tem q ter letra minúscula
            Regex containsSpecialCharacters = new Regex("[!@#$%^&*()_+=\\[{\\]};:<>|./?,-]");

            DateTime Dtini;
            // Both dates must match dd/MM/yyyy exactly. A failed parse leaves its flag false, and
            // that failure is reported below only when Ad is N.
            Boolean formatIniRight = DateTime.TryParseExact(dto.Dtini, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out Dtini);
            DateTime Dtfim;
            Boolean formatFimRight = DateTime.TryParseExact(dto.Dtfim, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out Dtfim);

            // A null Ad is written back to the dto as N, so the caller's object changes and the
            // full checks apply to it.
            if (dto.Ad == null)
            {
                dto.Ad = "N";
            }

            if (dto.Nome_usuario.Equals(""))
            {
                Msg += " - Nome" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Senha.Equals("") && dto.Ad.Equals("N"))
            {
                Msg += " - Senha" + Environment.NewLine;
                Erro = true;
            }

            // The strength rules form an else-if chain, so only the first broken rule is reported:
            // abc has lowercase letters but no uppercase and gets only the uppercase message. An
            // empty password also fails this first rule, so it adds both the Senha message and the
            // lowercase message.
            if (!containsLowerAlphabets.IsMatch(dto.Senha) && dto.Ad.Equals("N"))
            {
                Msg += " - A senha deve conter pelo menos uma letra minúscula" + Environment.NewLine;
                Erro = true;
            }
            else if (!containsUpperAlphabets.IsMatch(dto.Senha) && dto.Ad.Equals("N"))
            {
                Msg += " - A senha deve conter pelo menos uma letra maiúscula" + Environment.NewLine;
                Erro = true;
            }
            else if (!containsBetEightandFifteenCharacters.IsMatch(dto.Senha) && dto.Ad.Equals("N"))
            {
                // Length is tested only after both letter rules pass, so Abcdefg, which has both
                // cases but only 7 characters, stops here.
                Msg += " - A senha deve ter entre 8 e 15 caracteres" + Environment.NewLine;
                Erro = true;
            }
            else if (!containsNumericValue.IsMatch(dto.Senha) && dto.Ad.Equals("N"))
            {
                Msg += " - A senha deve conter pelo menos um valor numérico" + Environment.NewLine;
                Erro = true;
            }
            else if (!containsSpecialCharacters.IsMatch(dto.Senha) && dto.Ad.Equals("N"))
            {
                Msg += " - A senha deve conter pelo menos um caractere de caso especial" + Environment.NewLine;
                Erro = true;
            }

            if (!formatIniRight && dto.Ad.Equals("N"))
            {
                Msg += " - Validade Inicial inválida" + Environment.NewLine;
                Erro = true;
            }

            if (!formatFimRight && dto.Ad.Equals("N"))
            {
                Msg += " - Validade Final inválida" + Environment.NewLine;
                Erro = true;
            }
            // The order checks run only when both dates parsed. The two conditions are the same
            // comparison, so an inverted range adds both messages.
            if (formatIniRight)
            {
                if (formatFimRight && Dtini > Dtfim && dto.Ad.Equals("N"))
                {
                    Msg += " - Validade Inicial maior que Validade Final" + Environment.NewLine;
                    Erro = true;
                }                
            }
            if (formatIniRight)
            {
                if (formatFimRight && Dtfim < Dtini && dto.Ad.Equals("N"))
                {
                    Msg += " - Validade Final menor que Validade Inicial" + Environment.NewLine;
                    Erro = true;
                }
            }
            if (Erro)
            {
                MessageBox.Show(Msg, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Erro;
        }
    }
}
