/*
 * Checks an account movement before saving. The basic fields are required first. Conditional rules
 * then tie a relation type to an intermediary, certain subtypes to a fund, deposit and savings
 * account numbers to an agency|operation|account layout, same-holder totals to the overall totals,
 * and an opening form starting with 2 to a phone and MAC address. Every failure is appended to one
 * message shown in a single error dialog, and true means the record is invalid.
 */
using System;
using efinanceira.classe;
using System.Linq;

namespace efinanceira.bll
{
    public class bll_movimento
    {
        funcoes funn = new funcoes();
        public Boolean ValidaDados(efinanceira.dto.dto_movimento dto)
        {
            
            Boolean erro = false;
            String mensagem = "Campo(s) Obrigatório(s)!" + Environment.NewLine + Environment.NewLine;

            // Removing commas, spaces and slashes makes a value holding only mask characters, such
            // as " / ", count as empty.
            if (dto.Anomes.Replace(",", "").Replace(" ", "").Replace("/", "").Equals(""))
            {
                mensagem = mensagem + " - Ano/Mês" + Environment.NewLine;
                erro = true;
            }
            if (dto.Id_declarado.Equals(""))
            {
                mensagem = mensagem + " - Declarado" + Environment.NewLine;
                erro = true;
            }
            if (dto.Reportavel.Equals(""))
            {
                mensagem = mensagem + " - Reportável" + Environment.NewLine;
                erro = true;
            }
            if (dto.Tipoconta.Equals(""))
            {
                mensagem = mensagem + " - Tipo de Conta" + Environment.NewLine;
                erro = true;
            }
            if (dto.Subtipoconta.Equals(""))
            {
                mensagem = mensagem + " - SubTipo de Conta" + Environment.NewLine;
                erro = true;
            }
            if (dto.Tiponumconta.Equals(""))
            {
                mensagem = mensagem + " - Tipo Número Conta" + Environment.NewLine;
                erro = true;
            }
            if (dto.Numeroconta.Equals(""))
            {
                mensagem = mensagem + " - Número Conta" + Environment.NewLine;
                erro = true;
            }
            if (dto.Tiporeldecla.Equals(""))
            {
                mensagem = mensagem + " - Tipo Relação do Declarado" + Environment.NewLine;
                erro = true;
            }
            // A relation type starting with 4 needs an intermediary, and the value -1 in Idint is
            // treated as none chosen. The empty check comes first so Substring has a character to
            // read.
            if (!dto.Tiporeldecla.Equals("") && dto.Tiporeldecla.Substring(0,1).Equals("4") && dto.Idint.Equals("-1"))
            {
                mensagem = mensagem + " - Intermediário" + Environment.NewLine;
                erro = true;
            }
            if (dto.Numtitular.Equals(""))
            {
                mensagem = mensagem + " - Número de Titulares" + Environment.NewLine;
                erro = true;
            }
            // Subtypes starting with 301, 302 or 303 need a fund, with -1 in Idpat treated as none
            // chosen.
            if (!dto.Subtipoconta.Equals("") && (dto.Subtipoconta.Substring(0,3).Equals("301") || dto.Subtipoconta.Substring(0, 3).Equals("302") || dto.Subtipoconta.Substring(0, 3).Equals("303")) && dto.Idpat.Equals("-1"))
            {
                mensagem = mensagem + " - Fundos de Investimento" + Environment.NewLine;
                erro = true;
            }
            // For account type 1 with subtype 101 or 102, the number must split on '|' into
            // exactly three parts. 0000|222 gives two parts and fails here; 0000|111|222|9 gives
            // four and fails through the next check with the same text.
            if (dto.Tipoconta.Equals("1") && (dto.Subtipoconta.Equals("101") || dto.Subtipoconta.Equals("102")) && dto.Numeroconta.Split('|').Count() < 3)
            {
                mensagem = mensagem + " - Número da Conta : Para contas de depósito e poupança, o número dever ser " + Environment.NewLine + "preenchido no formato Agência(sem DV) +'|' + Operação(quando houver) + '|' + Conta(com DV)" + Environment.NewLine + Environment.NewLine + "Ex: Agência|Operação|Conta Corrente" + Environment.NewLine + "0000|111|222XX222X ou 0000||222XX222X" ;
                erro = true;
            }
            if (dto.Tipoconta.Equals("1") && (dto.Subtipoconta.Equals("101") || dto.Subtipoconta.Equals("102")) && dto.Numeroconta.Split('|').Count() > 3)
            {
                mensagem = mensagem + " - Número da Conta : Para contas de depósito e poupança, o número dever ser " + Environment.NewLine + "preenchido no formato Agência(sem DV) +'|' + Operação(quando houver) + '|' + Conta(com DV)" + Environment.NewLine + Environment.NewLine + "Ex: Agência|Operação|Conta Corrente" + Environment.NewLine + "0000|111|222XX222X ou 0000||222XX222X";
                erro = true;
            }
            // Only a three-part number reaches the length checks, so indexing parts 0 to 2 stays
            // in range. Count() on each part counts its characters.
            if (dto.Tipoconta.Equals("1") && (dto.Subtipoconta.Equals("101") || dto.Subtipoconta.Equals("102")) && dto.Numeroconta.Split('|').Count() == 3)
            {
                // Example: 123|45|999 fails both the agency rule, with length 3, and the operation
                // rule, with length 2.
                if (dto.Tipoconta.Equals("1") && (dto.Subtipoconta.Equals("101") || dto.Subtipoconta.Equals("102")) && (dto.Numeroconta.Split('|')[0].Count() < 4 || dto.Numeroconta.Split('|')[0].Count() > 5 ))
                {
                    mensagem = mensagem + " - Número da Conta : Agência (sem DV) deve conter entre 4 e 5 caracteres numéricos.";
                    erro = true;
                }
                // An empty middle part is allowed, matching the 0000||222XX222X form.
                if (dto.Tipoconta.Equals("1") && (dto.Subtipoconta.Equals("101") || dto.Subtipoconta.Equals("102")) && (dto.Numeroconta.Split('|')[1].Equals("") == false && (dto.Numeroconta.Split('|')[1].Count() < 3 || dto.Numeroconta.Split('|')[1].Count() > 4)))
                {
                    mensagem = mensagem + " - Número da Conta : Operação deve conter entre 3 e 4 caracteres numéricos.";
                    erro = true;
                }
                if (dto.Tipoconta.Equals("1") && (dto.Subtipoconta.Equals("101") || dto.Subtipoconta.Equals("102")) && dto.Numeroconta.Split('|')[2].Count() > 13 )
                {
                    mensagem = mensagem + " - Número da Conta : Conta (com DV) deve conter até 13 caracteres alfanuméricos.";
                    erro = true;
                }
            }
            
            // A same-holder total of 0 skips the comparison. Otherwise it may not exceed the
            // overall total, so a credit of 100 with a same-holder value of 150 fails, while 100
            // with 100 passes.
            if (dto.Totalcreditom != 0 && dto.Totalcreditom > dto.Totalcredito)
            {
                mensagem = mensagem + " - Total de Crédito mesma Titulariedade : O valor informado deve ser menor ou igual ao valor informado no campo Total Créditos";
                erro = true;
            }
            if (dto.Totaldebitom != 0 && dto.Totaldebitom > dto.Totaldebito)
            {
                mensagem = mensagem + " - Total de Débito mesma Titulariedade : O valor informado deve ser menor ou igual ao valor informado no campo Total Débitos";
                erro = true;
            }
            // Uses the same stripping as Ano/Mês, so an empty masked date is caught.
            if (dto.DataAbertura.Replace(",", "").Replace(" ", "").Replace("/", "").Equals(""))
            {
                mensagem = mensagem + " - Data de Abertura" + Environment.NewLine;
                erro = true;
            }
            if (dto.FormaAbertura.Equals(""))
            {
                mensagem = mensagem + " - Forma de Abertura" + Environment.NewLine;
                erro = true;
            }
            // A form of opening starting with 2 requires both the phone and the MAC address; if
            // either is empty, one combined line is added.
            if (!dto.FormaAbertura.Equals("") && dto.FormaAbertura.Substring(0,1).Equals("2") && (dto.Celular.Equals("") || dto.Macadress.Equals("")))
            {
                mensagem = mensagem + " - Número do Celular de Abertura / MacAdress" + Environment.NewLine;
                erro = true;
            }
            

            // The dialog appears once, after all the rules have run, so every problem is listed
            // together.
            if (erro == true)
            {
                System.Windows.Forms.MessageBox.Show(mensagem, "Atenção!!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            return erro;

        }
    }
}
