/*
 * Checks a movimento dto, collecting every problem into one message instead of stopping at the
 * first. ValidaDados runs the required-field checks, then rules that depend on the relationship
 * type, the account subtype and the account number format, and then compares the same-holder
 * totals with the overall totals. If anything fails, the whole list appears in one modal error
 * box. The returned boolean is true when errors were found, so a caller should go on only when it
 * gets false.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace efinanceira.bll
{
    public class bll_movimento
    {
        private classe.funcoes funn = new classe.funcoes();

        public Boolean ValidaDados(dto.dto_movimento dto)
        {
            Boolean Erro = false;
            String Msg = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            // Ano/Mês counts as empty once commas, spaces and slashes are removed, so a value
            // holding only separators, such as " / ", is reported as missing.
            if (dto.Anomes.Replace(",", "").Replace(" ", "").Replace("/", "").Equals(""))
            {
                Msg += " - Ano/Mês" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Id_declarado.Equals(""))
            {
                Msg += " - Declarado" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Reportavel.Equals(""))
            {
                Msg += " - Reportável" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Tipoconta.Equals(""))
            {
                Msg += " - Tipo de Conta" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Subtipoconta.Equals(""))
            {
                Msg += " - SubTipo de Conta" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Tiponumconta.Equals(""))
            {
                Msg += " - Tipo Número Conta" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Numeroconta.Equals(""))
            {
                Msg += " - Número Conta" + Environment.NewLine;
                Erro = true;
            }

            if (dto.Tiporeldecla.Equals(""))
            {
                Msg += " - Tipo Relação do Declarado" + Environment.NewLine;
                Erro = true;
            }

            // An intermediary is required only when the first character of the relationship type
            // is 4, and an Idint of -1 counts as not chosen. The empty check comes first because
            // Substring(0, 1) needs at least one character.
            if (!dto.Tiporeldecla.Equals("") && dto.Tiporeldecla.Substring(0, 1).Equals("4"))
            {
                if (dto.Idint.Equals("-1"))
                {
                    Msg += " - Intermediário" + Environment.NewLine;
                    Erro = true;
                }
            }

            if (dto.Numtitular.Equals(""))
            {
                Msg += " - Número de Titulares" + Environment.NewLine;
                Erro = true;
            }

            // Fundos de Investimento (subtipo 301, 302, 303) obrigam preenchimento do Fundo
            if (!dto.Subtipoconta.Equals("") && (dto.Subtipoconta.Substring(0, 3).Equals("301") || dto.Subtipoconta.Substring(0, 3).Equals("302") || dto.Subtipoconta.Substring(0, 3).Equals("303")))
            {
                // An Idpat of -1 counts as no fund chosen. This match uses the first three
                // characters, so it covers any subtype that begins with 301, 302 or 303. The
                // account-number rule below needs an exact 101 or 102.
                if (dto.Idpat.Equals("-1"))
                {
                    Msg += " - Fundos de Investimento" + Environment.NewLine;
                    Erro = true;
                }
            }          

            // Número de 3 elementos divermsos de contas de depósito à vista e poupança
            if (dto.Tipoconta.Equals("1"))
            {
                // The account-number format applies only to type 1 with subtype exactly 101 or
                // 102; other combinations accept any number. Splitting on '|' must give exactly
                // three parts. Fewer parts or more parts add the same format message.
                if (dto.Subtipoconta.Equals("101") || dto.Subtipoconta.Equals("102"))
                {                   
                    // An empty number splits into one part, so it gets both the required-field
                    // message above and this format message.
                    if (dto.Numeroconta.Split('|').Count() < 3)
                    {
                        Msg += " - Número da Conta : Para contas de depósito e poupança, o número dever ser " + 
                            Environment.NewLine + "preenchido no formato Agência(sem DV) +'|' + Operação(quando houver) + '|' + Conta(com DV)"
                            + Environment.NewLine + Environment.NewLine + "Ex: Agência|Operação|Conta Corrente" + Environment.NewLine + "0000|111|222XX222X ou 0000||222XX222X";
                        Erro = true;
                    }
                   
                    if (dto.Numeroconta.Split('|').Count() > 3)
                    {
                        Msg += " - Número da Conta : Para contas de depósito e poupança, o número dever ser " +
                            Environment.NewLine + "preenchido no formato Agência(sem DV) +'|' + Operação(quando houver) + '|' + Conta(com DV)"
                            + Environment.NewLine + Environment.NewLine + "Ex: Agência|Operação|Conta Corrente" + Environment.NewLine + "0000|111|222XX222X ou 0000||222XX222X";
                        Erro = true;
                    }

                    // With three parts, each part is checked by length only, because Count() over
                    // a string counts its characters of any kind. For 0000||222XX222X the parts
                    // are 0000 (4 characters, accepted), an empty operation (skipped) and
                    // 222XX222X (9 characters, within 13).
                    if (dto.Numeroconta.Split('|').Count() == 3)
                    {
                        if (dto.Tipoconta.Equals("1"))
                        {
                            if (dto.Subtipoconta.Equals("101") || dto.Subtipoconta.Equals("102"))
                            {
                                // The agency part must have 4 or 5 characters, so 000 fails and
                                // 00000 passes.
                                if (dto.Numeroconta.Split('|')[0].Count() < 4 || dto.Numeroconta.Split('|')[0].Count() > 5)
                                {
                                    Msg += " - Número da Conta : Agência (sem DV) deve conter entre 4 e 5 caracteres numéricos.";
                                    Erro = true;
                                }
                            }
                        }

                        if (dto.Tipoconta.Equals("1"))
                        {
                            if (dto.Subtipoconta.Equals("101") || dto.Subtipoconta.Equals("102"))
                            {
                                // An empty middle part means no operation and is allowed; a
                                // non-empty one must have 3 or 4 characters.
                                if (!dto.Numeroconta.Split('|')[1].Equals(""))
                                {
                                    if (dto.Numeroconta.Split('|')[1].Count() < 3 || dto.Numeroconta.Split('|')[1].Count() > 4)
                                    {
                                        Msg += " - Número da Conta : Operação deve conter entre 3 e 4 caracteres numéricos.";
                                        Erro = true;
                                    }
                                }
                            }
                        }

                        if (dto.Tipoconta.Equals("1"))
                        {
                            if (dto.Subtipoconta.Equals("101") || dto.Subtipoconta.Equals("102"))
                            {
                                if (dto.Numeroconta.Split('|')[2].Count() > 13)
                                {
                                    Msg += " - Número da Conta : Conta (com DV) deve conter até 13 caracteres alfanuméricos.";
                                    Erro = true;
                                }
                            }
                        }
                    }
                }
            }
           
            // A same-holder credit total of zero is not compared. Any other value may not exceed
            // the overall credit total, so 150 against 100 fails and 100 against 100 passes.
            if (dto.Totalcreditom != 0)
            {
                if (dto.Totalcreditom > dto.Totalcredito)
                {
                    Msg += " - Total de Crédito mesma Titulariedade : O valor informado deve ser menor ou igual ao valor informado no campo Total Créditos";
                    Erro = true;
                }
            }
            // Debits follow the same rule as credits: a non-zero same-holder debit total must not
            // exceed Totaldebito.
            if (dto.Totaldebitom != 0)
            {
                if (dto.Totaldebitom > dto.Totaldebito)
                {
                    Msg += " - Total de Débito mesma Titulariedade : O valor informado deve ser menor ou igual ao valor informado no campo Total Débitos";
                    Erro = true;
                }
            }

            // The box is shown here, inside validation, and no text is returned, so a caller
            // learns only pass or fail from the result.
            if (Erro)
            {                
                MessageBox.Show(Msg, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Erro;
        }
    }
}
