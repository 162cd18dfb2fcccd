/*
 * Checks semicolon-separated lines of a data-load file, one method per record kind (declarado,
 * movimento financeiro, câmbio, previdência and its aplicação, resgate, benefício and
 * portabilidade records), and returns the problems found as text. Each method reads fields by
 * fixed position from `line.Split(';')` and applies its rules in sequence. Each failed rule
 * appends a message that starts with the file line number in `lineFile` and ends with a line
 * break, so an empty string means the line passed every check. Country codes, existing records and
 * records already seen come from dictionaries the caller passes in. The movimento, câmbio and
 * previdência checks also compare against the `anoMesSistema` field, so it must be set before
 * those methods are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace efinanceira.classe
{
    /// <summary>
    /// Holds no per-line state: apart from `anoMesSistema` and the helper instances, every method
    /// works only on its arguments, so one instance can validate many lines in turn.
    /// </summary>
    public class ValidaDadosDataLoad
    {
        /// <summary>
        /// Helper instance whose `VerificaCPF` and `VerificaCNPJ` methods decide the CPF and CNPJ
        /// checks used throughout the class.
        /// </summary>
        private funcoes funn = new funcoes();
        private Conexao conn = new Conexao();
        /// <summary>
        /// Reference year/month, compared by exact string equality with the period field of
        /// movimento, câmbio and previdência lines; a line whose period is written differently
        /// (other separator or padding) fails, and if this is left null every such line fails.
        /// </summary>
        public string anoMesSistema;
        /// <summary>
        /// Validates a declarado line (NI type, NI number, name, birth date, address and three
        /// country codes) and returns the messages together with the declarado found in
        /// `dicionarioDeclaradoCompleto`, or an empty `dto_declarado` when none matches. As a side
        /// effect it may add an Id-to-address pair to the caller's `dicionarioDeclaradoUpdate`.
        /// </summary>
        public Tuple<string,efinanceira.dto.dto_declarado> validaDeclarado(string line, string lineFile, Dictionary<string, string> dicionarioPais, Dictionary<string,efinanceira.dto.dto_declarado> dicionarioDeclaradoCompleto, Dictionary<string, string> dicionarioDeclaradoUpdate)
        {            
            
            string msgErroConsistencia = "";
            // Fields are taken by position (4, 5, 9 to 14); a line with fewer than 15 fields
            // throws IndexOutOfRangeException here instead of producing a message.
            string tipNI = line.Split(';')[4];
            string numNI = line.Split(';')[5];            
            string nome = line.Split(';')[9];
            string dataNascic = line.Split(';')[10];
            string endereco = line.Split(';')[11];
            string paisResidEnd = line.Split(';')[12];
            string paisResid = line.Split(';')[13];
            // Every '|' is removed from the last field, so a line ending like "XX|" yields the
            // code "XX" for the dictionary lookup below.
            string paisNacion = line.Split(';')[14].Replace("|", "");

            efinanceira.dto.dto_declarado cDowDeclarado = new efinanceira.dto.dto_declarado();
            Dictionary<string, efinanceira.dto.dto_declarado> dicionarioDeclaradoFiltrado = new Dictionary<string, efinanceira.dto.dto_declarado>();

            // The local now refers to the caller's dictionary itself, so lookups below go straight
            // to `dicionarioDeclaradoCompleto`.
            dicionarioDeclaradoFiltrado = dicionarioDeclaradoCompleto;

            Dictionary<string, string> dicionarioPaisC = new Dictionary<string, string>();
            dicionarioPaisC = dicionarioPais;

            // Accepted NI types; any other value, including an empty one, gets the "Tipo de NI
            // inválido" message.
            List<string> lstTipNi = new List<string>();
            lstTipNi.Add("1");
            lstTipNi.Add("2");
            lstTipNi.Add("3");
            lstTipNi.Add("4");
            lstTipNi.Add("5");
            lstTipNi.Add("6");
            lstTipNi.Add("7");
            lstTipNi.Add("99");

            string cnpjcpf = numNI;

            // Strips punctuation so both formatted and raw numbers are handled the same, e.g.
            // "123.456.789-01" becomes "12345678901".
            cnpjcpf = cnpjcpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

            // Reformats an 11-digit CPF into the masked form used to build the lookup key, e.g.
            // "12345678901" becomes "123.456.789-01"; numbers of other lengths keep their stripped
            // form.
            if (tipNI.Equals("1") && cnpjcpf.Length == 11)
            {
                cnpjcpf = cnpjcpf.Substring(0, 3) + "." + cnpjcpf.Substring(3, 3) + "." + cnpjcpf.Substring(6, 3) + "-" + cnpjcpf.Substring(9, 2);
            }
            // Same for a 14-digit CNPJ, e.g. "12345678000195" becomes "12.345.678/0001-95".
            if (tipNI.Equals("2") && cnpjcpf.Length == 14)
            {
                cnpjcpf = cnpjcpf.Substring(0, 2) + "." + cnpjcpf.Substring(2, 3) + "." + cnpjcpf.Substring(5, 3) + "/" + cnpjcpf.Substring(8, 4) + "-" + cnpjcpf.Substring(12, 2);
            }

            //Validar Macro Declarado Crítica

            //registrar msg
            if (!lstTipNi.Contains(tipNI))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : Tipo de NI inválido, tipos válidos 1,2,3,4,5,6,7 e 99." + Environment.NewLine;
            }

            // The mask added above is removed again because `VerificaCPF` and `VerificaCNPJ`
            // receive the bare digits.
            string checkCpfCnpj = cnpjcpf;

            //Retirar possível formatação do CPF / CNPJ caso no arquivo enviado tiver ac valores numéricos
            checkCpfCnpj = checkCpfCnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

            if (tipNI.Equals("1"))
            {
                if ((checkCpfCnpj != "" && !funn.VerificaCPF(checkCpfCnpj)) || ((checkCpfCnpj != "" && Convert.ToDouble(checkCpfCnpj) == 0)))
                {
                    msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : CPF inválido : " + checkCpfCnpj + Environment.NewLine;
                }
            }

            if (tipNI.Equals("2"))
            {
                // Same rule for CNPJ under NI type 2, using `VerificaCNPJ`.
                if ((checkCpfCnpj != "" && !funn.VerificaCNPJ(checkCpfCnpj)) || ((checkCpfCnpj != "" && Convert.ToDouble(checkCpfCnpj) == 0)))
                {
                    msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : CNPJ inválido : " + checkCpfCnpj + Environment.NewLine;
                }
            }

            // With an empty dictionary no lookup happens and the method returns the blank dto
            // created earlier, without an Id set here.
            if (dicionarioDeclaradoFiltrado.Count > 0)
            {
                // Key is the NI type followed by the masked number with dots turned into commas,
                // e.g. type "1" and "123.456.789-01" give "1123,456,789-01"; the dictionary must
                // be keyed the same way to match.
                string newKey = tipNI + cnpjcpf.Replace(".", ",");
                bool boolVerificacao = dicionarioDeclaradoFiltrado.TryGetValue(newKey, out cDowDeclarado);               

                // A failed TryGetValue leaves the out variable null, so a fresh dto with Id "" is
                // created to keep the returned item non-null.
                if (!boolVerificacao)
                {
                    cDowDeclarado = new efinanceira.dto.dto_declarado();
                    cDowDeclarado.Id = "";
                }

                // A match whose Id is empty is treated as not registered and produces no warning.
                if (boolVerificacao && !cDowDeclarado.Id.Equals(""))
                {
                    // An already registered declarado whose stored address is empty, while the
                    // file line has one, gets an "address updated" warning, and its address is
                    // queued for update; in every other registered case only the plain warning is
                    // added.
                    if(cDowDeclarado.Endereco.Equals("") && !endereco.Equals(""))
                    {
                        msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ADVERTÊNCIA : Declarado já cadastrado, endereço atualizado." + Environment.NewLine;

                        bool boolUpdate = false;
                        string strIdDeclarado = "";

                        // The update dictionary is keyed by declarado Id; checking first keeps
                        // `Add` from throwing when the same declarado appears on several lines, so
                        // only the first line's address is kept.
                        boolUpdate = dicionarioDeclaradoUpdate.TryGetValue(cDowDeclarado.Id,out strIdDeclarado);

                        if (!boolUpdate)
                        {
                            dicionarioDeclaradoUpdate.Add(cDowDeclarado.Id, endereco);
                        }                                           
                    }
                    else
                    {
                        msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ADVERTÊNCIA : Declarado já cadastrado." + Environment.NewLine;
                    }
                }
            }

            if (nome.Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : Nome não informado." + Environment.NewLine;
            }

            // Slashes and spaces are removed only for this emptiness test, so a masked blank like
            // "  /  /    " counts as not informed and is not validated.
            if (!dataNascic.Replace("/", "").Replace(" ", "").Equals(""))
            {
                DateTime xx;
                // The date must match "dd/MM/yyyy" exactly, e.g. "05/03/1980" passes and
                // "5/3/1980" fails; with a null provider the current culture supplies the date
                // separator.
                bool dtValidNascto = DateTime.TryParseExact(dataNascic, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out xx);

                if (!dtValidNascto)
                {
                    msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : Data de Nascimento inválida." + Environment.NewLine;
                }

                // Parsed dates before 1 January 1900 are rejected with the same message as an
                // unparseable date.
                DateTime initialAnoNascimitoControl = new DateTime(1900, 01, 01);

                if (dtValidNascto && xx < initialAnoNascimitoControl)
                {
                    msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : Data de Nascimento inválida." + Environment.NewLine;
                }
            }

            //PAÍS ENDEREÇO
            if (paisResidEnd.Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : País de endereço em branco." + Environment.NewLine;
            }

            string retorno = "";
            // The lookup only tests that the code is known; the returned value is not used. A
            // blank code gets only the "em branco" message because the next test requires a
            // non-empty code.
            bool validCodPais = dicionarioPaisC.TryGetValue(paisResidEnd, out retorno);

            if (!paisResidEnd.Equals("") && !validCodPais)
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : País de endereço inválido." + Environment.NewLine;
            }

            if (paisResid.Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : País de residência em branco." + Environment.NewLine;
            }

            string retorno3 = "";
            // Same blank and unknown-code pattern for the country of residence.
            bool validCodPaisResid = dicionarioPaisC.TryGetValue(paisResid, out retorno3);

            if (!paisResid.Equals("") && !validCodPaisResid)
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : País de Residência inválido." + Environment.NewLine;
            }

            if (paisNacion.Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : País de nacionalidade em branco." + Environment.NewLine;
            }

            string retorno4 = "";
            // And for nationality, using the code with '|' removed.
            bool validCodPaisNacion = dicionarioPaisC.TryGetValue(paisNacion, out retorno4);

            if (!paisNacion.Equals("") && !validCodPaisNacion)
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "DECLARADO ERRO : País de Nacionalidade inválido." + Environment.NewLine;
            }

            return new Tuple<string,efinanceira.dto.dto_declarado>(msgErroConsistencia, cDowDeclarado);
        }

        /// <summary>
        /// Validates a movimento financeiro line: period, reportable countries, account type codes,
        /// the branch/operation/account layout for deposit and savings accounts, duplicates against
        /// the database and against the current file, and the consistency of credit, debit and
        /// accumulated-payment amounts. Returns the concatenated messages.
        /// </summary>
        public string validaMovimento(string line, string lineFile, Dictionary<string, string> dicionarioPais, Dictionary<string, string> dicionarioMovimento, Dictionary<string, string> dicionarioMovimentoArquivo)
        {
            string msgErroConsistencia = "";
            //Macro Movimento Critica
            string d_dow2_tip_ni = line.Split(';')[2];
            // The period field is read once and used both for the `anoMesSistema` comparison and
            // inside the duplicate keys.
            string d_ano_mes = line.Split(';')[4];
            string d_pais_reportavel = line.Split(';')[11];
            string d_agg = line.Split(';')[12];
            string d_id_tip_cta = line.Split(';')[13];
            string d_id_tip_sub_cta = line.Split(';')[14];
            string d_id_tip_num_cta1 = line.Split(';')[15];
            string d_id_tip_rel_decl = line.Split(';')[16];
            string d_val_cred = line.Split(';')[28];
            string d_val_deb = line.Split(';')[29];
            string d_val_cred_titularidade = line.Split(';')[30];            
            string d_val_deb_titularidade = line.Split(';')[31];
            string d_val_total_pag_acum = line.Split(';')[33];
            string d_id_tip_pag_acum = line.Split(';')[37];
            string d_per_fiscalizado = d_ano_mes;
            bool boolMsg = false;

            Dictionary<string, string> dicionarioPaisC = new Dictionary<string, string>();
            dicionarioPaisC = dicionarioPais;

            Dictionary<string, string> dicionarioMovimentoM = new Dictionary<string, string>();
            dicionarioMovimentoM = dicionarioMovimento;          

            // Removing '/' means a period of only slashes counts as blank; a blank period also
            // fails the comparison below, so it gets two messages.
            if (d_per_fiscalizado.Replace("/", "").Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Ano/Mês não informado." + Environment.NewLine;
            }

            if(!d_per_fiscalizado.Equals(anoMesSistema))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Ano/Mês difere do informado." + Environment.NewLine;
            }

            //Validar Macro Movimento Crítica            
            //Atribuição de Variáveis
            if (d_pais_reportavel.Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : País Reportável em branco." + Environment.NewLine;
            }

            // Several reportable countries can be given separated by '|', e.g. "AA|BB" checks "AA"
            // and "BB"; empty pieces, such as the one after a trailing '|', are skipped.
            string[] d_pais_reportavel_S = d_pais_reportavel.Split('|');

            
            string retorno5 = "";

            if (d_pais_reportavel_S.Count() > 0)
            {
                for(int x = 0; x < d_pais_reportavel_S.Count(); x++)
                {
                    bool validCodPaisReport = dicionarioPaisC.TryGetValue(d_pais_reportavel_S[x].ToString(), out retorno5);
                    if (!d_pais_reportavel_S[x].ToString().Equals("") && !validCodPaisReport)
                    {
                        msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : País Reportável inválido : " + d_pais_reportavel_S[x].ToString() + Environment.NewLine;
                    }
                }                
            }

            // Each code field below accepts blank or one value from a fixed list; any other value
            // adds the message attached to that field.
            if (!d_agg.Equals("") && !d_agg.Equals("1") && !d_agg.Equals("2") && !d_agg.Equals("3") && !d_agg.Equals("4") && !d_agg.Equals("5") && !d_agg.Equals("6"))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Tipo de Conta inválida." + Environment.NewLine;
            }

            if (!d_id_tip_cta.Equals("") && !d_id_tip_cta.Equals("101") && !d_id_tip_cta.Equals("102") && !d_id_tip_cta.Equals("103") && !d_id_tip_cta.Equals("104") && !d_id_tip_cta.Equals("105") 
                && !d_id_tip_cta.Equals("106") && !d_id_tip_cta.Equals("107") && !d_id_tip_cta.Equals("108") && !d_id_tip_cta.Equals("198") && !d_id_tip_cta.Equals("199")
                && !d_id_tip_cta.Equals("201") && !d_id_tip_cta.Equals("202") && !d_id_tip_cta.Equals("203") && !d_id_tip_cta.Equals("299") && !d_id_tip_cta.Equals("301")
                && !d_id_tip_cta.Equals("302") && !d_id_tip_cta.Equals("303") && !d_id_tip_cta.Equals("399") && !d_id_tip_cta.Equals("401") && !d_id_tip_cta.Equals("402")
                && !d_id_tip_cta.Equals("499") && !d_id_tip_cta.Equals("599") 
                && !d_id_tip_cta.Equals("601") && !d_id_tip_cta.Equals("602") && !d_id_tip_cta.Equals("603") && !d_id_tip_cta.Equals("604") && !d_id_tip_cta.Equals("605") 
                && !d_id_tip_cta.Equals("606") && !d_id_tip_cta.Equals("607") && !d_id_tip_cta.Equals("608") && !d_id_tip_cta.Equals("609") && !d_id_tip_cta.Equals("610")
                && !d_id_tip_cta.Equals("611") && !d_id_tip_cta.Equals("612") && !d_id_tip_cta.Equals("613") && !d_id_tip_cta.Equals("614") && !d_id_tip_cta.Equals("615")
                && !d_id_tip_cta.Equals("616") && !d_id_tip_cta.Equals("617") && !d_id_tip_cta.Equals("618") && !d_id_tip_cta.Equals("619") && !d_id_tip_cta.Equals("620")
                && !d_id_tip_cta.Equals("621") && !d_id_tip_cta.Equals("622"))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Tipo Sub Conta inválida." + Environment.NewLine;
            }

            if (!d_id_tip_sub_cta.Equals("") && !d_id_tip_sub_cta.Equals("OECD601") && !d_id_tip_sub_cta.Equals("OECD602") && !d_id_tip_sub_cta.Equals("OECD603") && !d_id_tip_sub_cta.Equals("OECD604") && !d_id_tip_sub_cta.Equals("OECD605"))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Tipo Número da Conta inválido." + Environment.NewLine;
            }

            if (!d_id_tip_rel_decl.Equals("") && !d_id_tip_rel_decl.Equals("1") && !d_id_tip_rel_decl.Equals("2") && !d_id_tip_rel_decl.Equals("3")
                && !d_id_tip_rel_decl.Equals("4") && !d_id_tip_rel_decl.Equals("5") && !d_id_tip_rel_decl.Equals("6")
                && !d_id_tip_rel_decl.Equals("17"))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Tipo de Relação do Declarado inválida." + Environment.NewLine;
            }

            // Applies only when `d_agg` is "1" and the type is 101 or 102: the number must have
            // exactly three '|'-separated parts, so fewer and more than three both get the layout
            // message. For example, "1234||123456-7" passes, because the middle operation part may
            // be empty.
            if(d_agg.Equals("1") && (d_id_tip_cta.Equals("101") || d_id_tip_cta.Equals("102")) && d_id_tip_num_cta1.Split('|').Count() < 3)
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Para contas de depósito e poupança, o número dever ser " + Environment.NewLine + "preenchido no formato Agência(sem DV) +'|' + Operação(quando houver) + '|' + Conta(com DV)";
            }

            if (d_agg.Equals("1") && (d_id_tip_cta.Equals("101") || d_id_tip_cta.Equals("102")) && d_id_tip_num_cta1.Split('|').Count() > 3)
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Para contas de depósito e poupança, o número dever ser " + Environment.NewLine + "preenchido no formato Agência(sem DV) +'|' + Operação(quando houver) + '|' + Conta(com DV)";
            }

            // With exactly three parts, each part's length is checked by counting characters, not
            // digits: 4 to 5 for the branch, 3 to 4 for a non-empty operation, and at most 13 for
            // the account.
            if(d_agg.Equals("1") && (d_id_tip_cta.Equals("101") || d_id_tip_cta.Equals("102")) && d_id_tip_num_cta1.Split('|').Count() == 3)
            {
                if (d_agg.Equals("1") && (d_id_tip_cta.Equals("101") || d_id_tip_cta.Equals("102")) && d_id_tip_num_cta1.Split('|')[0].ToArray().Count() < 4 || d_id_tip_num_cta1.Split('|')[0].ToArray().Count() > 5)
                {
                    msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Agência (sem DV) deve conter entre 4 e 5 caracteres numéricos.";
                }

                if (d_agg.Equals("1") && (d_id_tip_cta.Equals("101") || d_id_tip_cta.Equals("102")) && !d_id_tip_num_cta1.Split('|')[1].Equals("") && (d_id_tip_num_cta1.Split('|')[1].ToArray().Count() < 3 || d_id_tip_num_cta1.Split('|')[1].ToArray().Count() > 4))
                {
                    msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Operação deve conter entre 3 e 4 caracteres numéricos.";
                }

                if (d_agg.Equals("1") && (d_id_tip_cta.Equals("101") || d_id_tip_cta.Equals("102")) && d_id_tip_num_cta1.Split('|')[2].ToArray().Count() > 13)
                {
                    msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Conta (com DV) deve conter até 13 caracteres alfanuméricos.";
                }
            }

            string retorno6 = "";                                   

            // Database duplicate key: NI type, period, `d_agg`, account type, sub-type and account
            // number joined with no separator, e.g. "2" + "2020/01" + "1" + "101" + "" +
            // "1234|001|5678-9".
            boolMsg = dicionarioMovimentoM.TryGetValue(d_dow2_tip_ni + d_ano_mes + d_agg + d_id_tip_cta + d_id_tip_sub_cta + d_id_tip_num_cta1, out retorno6);

            if (boolMsg)
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ADVERTÊNCIA :  MOVIMENTO JÁ CADASTRADO BASE DADOS: Declarado+AnoMes+TipoConta+SubTipoConta+TipoNumConta+NumeroConta" + Environment.NewLine;
            }

            // The within-file key also includes the reportable-country field, so the same account
            // with different countries is not reported as a file duplicate; this method only reads
            // `dicionarioMovimentoArquivo`.
            string variavelMovimentoArquivo = d_dow2_tip_ni + d_ano_mes + d_pais_reportavel + d_agg + d_id_tip_cta + d_id_tip_sub_cta + d_id_tip_num_cta1;
            string contemDicionarioMovimentoArquivo = "";
            boolMsg = dicionarioMovimentoArquivo.TryGetValue(variavelMovimentoArquivo, out contemDicionarioMovimentoArquivo);

            if (boolMsg)
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ADVERTÊNCIA :  MOVIMENTO DUPLICADO NO ARQUIVO: Declarado+AnoMes+TipoConta+SubTipoConta+TipoNumConta+NumeroConta" + Environment.NewLine;
            }

            if (!d_val_cred_titularidade.Equals("") && Convert.ToDouble(d_val_cred_titularidade) > 0 && Convert.ToDouble(d_val_cred_titularidade) > Convert.ToDouble(d_val_cred))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Total de Crédito Mesma Titularidade deve ser menor ou igual ao Total de Crédito." + Environment.NewLine;
            }

            if (!d_val_deb_titularidade.Equals("") && Convert.ToDouble(d_val_deb_titularidade) > 0 && Convert.ToDouble(d_val_deb_titularidade) > Convert.ToDouble(d_val_deb))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Total de Débito Mesma Titularidade deve ser menor ou igual ao Total de Débito." + Environment.NewLine;
            }

            // Code 999 goes with a zero or blank total, and other codes need a positive total:
            // total "0" with "CRS501" reports a missing total, while total "10" with "999"
            // triggers the final check below.
            if (!d_val_total_pag_acum.Equals("") && Convert.ToDouble(d_val_total_pag_acum) == 0 && !d_id_tip_pag_acum.Equals("") && !d_id_tip_pag_acum.Equals("999"))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Total de Pagamento Acumulado não informado." + Environment.NewLine;
            }

            if (!d_val_total_pag_acum.Equals("") && Convert.ToDouble(d_val_total_pag_acum) > 0 && d_id_tip_pag_acum.Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Tipo de Pagamento Acumulado não informado." + Environment.NewLine;
            }

            // With a positive total, a non-empty payment type must be one of the FATCA501–504 or
            // CRS501–504 codes or 999; a blank type is reported by the previous check instead.
            if (!d_val_total_pag_acum.Equals("") && Convert.ToDouble(d_val_total_pag_acum) > 0 && !d_id_tip_pag_acum.Equals("") && (!d_id_tip_pag_acum.Equals("FATCA501") && !d_id_tip_pag_acum.Equals("FATCA502")
                && !d_id_tip_pag_acum.Equals("FATCA503") && !d_id_tip_pag_acum.Equals("FATCA504") && !d_id_tip_pag_acum.Equals("CRS501")
                && !d_id_tip_pag_acum.Equals("CRS502") && !d_id_tip_pag_acum.Equals("CRS503") && !d_id_tip_pag_acum.Equals("CRS504")
                && !d_id_tip_pag_acum.Equals("999")))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Tipo de Pagamento Acumulado inválido, permitidos (FATCA501,FATCA502,FATCA503,FATCA504,CRS501,CRS502,CRS503,CRS504 e 999)." + Environment.NewLine;
            }

            if(!d_val_total_pag_acum.Equals("") && Convert.ToDouble(d_val_total_pag_acum) > 0 && d_id_tip_pag_acum.Equals("999"))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO FINANCEIRO ERRO : Total de Pagamento Acumulado não deve ser informado para código 999." + Environment.NewLine;
            }

            return msgErroConsistencia;
        }

        /// <summary>
        /// Validates a câmbio line: the period must equal `anoMesSistema`, and the
        /// NI-type-plus-period key must not already be in `dicionarioCambio`. Both checks run
        /// independently, so one line can get both messages.
        /// </summary>
        public string validaCambio(string line, string lineFile, Dictionary<string, string> dicionarioCambio)
        {
            string msgErroConsistencia = "";
            //Macro Cambio Critica
            string d_dow6_tip_ni = line.Split(';')[2];
            string d_ano_mes = line.Split(';')[4];

            Dictionary<string, string> dicionarioCambioC = new Dictionary<string, string>();
            dicionarioCambioC = dicionarioCambio;
            string valorNull = "";

            // Key is the field at position 2 followed by the period with no separator; only the
            // key's presence matters, its value is ignored.
            bool boolCambio = dicionarioCambioC.TryGetValue(d_dow6_tip_ni + d_ano_mes, out valorNull);

            if(!d_ano_mes.Equals(anoMesSistema))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO CAMBIO ERRO :  Ano/Mês difere do informado." + Environment.NewLine;
            }

            if (boolCambio)
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "MOVIMENTO CAMBIO ERRO :  CAMBIO JÁ CADASTRADO : Declarado+AnoMes" + Environment.NewLine;
            }

            return msgErroConsistencia;
        }

        /// <summary>
        /// Validates a previdência line (name, period, proposal and process numbers, product and
        /// plan type, closed-plan CNPJ and indicator) and returns the messages together with the
        /// matching record from `dicionarioPrevidenciaCompleto`, or null when there is no match, so
        /// callers must handle a null item.
        /// </summary>
        public Tuple<string,efinanceira.dto.dto_previdencia> validaPrevidencia(string line, string lineFile, Dictionary<string, string> dicionarioPais, Dictionary<string,efinanceira.dto.dto_previdencia> dicionarioPrevidenciaCompleto)
        {
            //Iniciar variáveis            
            string msgErroConsistencia = "";
            // Product codes are compared as two-character strings, so "1" is rejected while "01"
            // is accepted.
            List<string> lstPrevidenciaTipProd = new List<string>();
            //01 - Seguro de plano de Previdência
            //02 - Seguro Saúde e Seguro Odontológico
            //03 - Seguro de Vida (individual ou em grupo, renda certa por morte ou invalidez permanente, funeral, etc)
            //04 - Capitalização
            //05 - Recebíveis Imobiliários (Título ou valor mobiliário emitido exclusivamente para financiamento de imóveis
            //06 - Consorcios
            //07 - Outras Contratações não especificadas
            //08 - Imóveis
            //09 - Entidades de Previdência Complementar..., planos coletivos de renda instituídos por empresa...
            //90 - Produto Agrupador...
            //99 - Controle produto acima do previsto...
            string[] arrayPrevidenciaTipProd = new string[] { "01","02","03","04","05","06","07","08","09","90","99"};
            // A blank product type is also missing from this list, so it gets both the blank and
            // the invalid message; the plan type below behaves the same way.
            lstPrevidenciaTipProd.AddRange(arrayPrevidenciaTipProd);

            List<string> lstPrevidenciaTipPlano = new List<string>();
            //01 - Aposentadoria programada, individual (plano tradicional)
            //02 - Aposentadoria programada, individual (plano Vida Gerador de Benefícios Livres - VGBL)
            //03 - Aposentadoria por Invalidez ou Morte
            //04 - Auxílio Doença
            //05 - Renda certa
            //06 - Pecúlio
            //07 - Pensão por morte (cobertura básica em planos com cobertura por sobrevivência e cobertura adicional por morte)
            //08 - Pensão por morte (plano temporário) 
            //09 - Outros
            //10 - Prestamista
            //11 - Planos de Benefício Definido
            //12 - Planos de Contribuição Variável
            //13 - Fundo de Aposentadoria Programada Individual - FAPI
            //14 - Sistema de Previdências Complementar aberta coletivo
            //90 - Agrupador Tipos não elencados, (Exemplo: Produtos Lap, Título de Capitalizaçãoo...).
            //99 - Tipo de plano que não esta elencado, 
            string[] arrayPrevidenciaTipPlano = new string[] { "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "90", "99"};
            lstPrevidenciaTipPlano.AddRange(arrayPrevidenciaTipPlano);

            // Fields 2 to 8 and 14 form the duplicate key below; fields 17 to 19 drive the
            // closed-plan checks.
            string paisEstab = line.Split(';')[2];            
            string nomeDeclarado = line.Split(';')[3];
            string anoMes = line.Split(';')[4];
            string numPropPF = line.Split(';')[5];
            string numProc = line.Split(';')[6];
            string tipProd = line.Split(';')[7];
            string tipPlano = line.Split(';')[8];
            string tribRegime = line.Split(';')[14];
            string indAberFechado = line.Split(';')[17];
            string cnpjPlanoFechado = line.Split(';')[18];
            string indVGI = line.Split(';')[19];            

            //validação remover letras em branco...
            indAberFechado = !indAberFechado.Equals("") ? indAberFechado.Substring(0, 1) : "";
            // The closed-plan CNPJ is stripped to bare characters before `VerificaCNPJ`; spaces
            // are removed here as well.
            cnpjPlanoFechado = !cnpjPlanoFechado.Equals("") ? cnpjPlanoFechado.Replace(",", "").Replace(".", "").Replace("/", "").Replace(" ", "").Replace("-", "") : "";
            indVGI = !indVGI.Equals("") ? indVGI.Substring(0, 1) : "";


            Dictionary<string, string> dicionarioPaisPrevidencia = new Dictionary<string, string>();
            dicionarioPaisPrevidencia = dicionarioPais;

            efinanceira.dto.dto_previdencia cDowPrevidenciaIncremental = new efinanceira.dto.dto_previdencia();            

            Dictionary<string, efinanceira.dto.dto_previdencia> dicionarioPrevidenciaCompletoP = new Dictionary<string, efinanceira.dto.dto_previdencia>();
            dicionarioPrevidenciaCompletoP = dicionarioPrevidenciaCompleto;

            if(nomeDeclarado.Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ERRO : Nome do declarado não informado." + Environment.NewLine;
            }

            //Validar Macro Plano Crítica
            if (anoMes.Replace("/", "").Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ERRO : Ano/Mês não informado." + Environment.NewLine;
            }

            if (!anoMes.Equals(anoMesSistema))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ERRO :  Ano/Mês difere do informado." + Environment.NewLine;
            }

            if (numPropPF.Replace("/", "").Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ERRO : Número da Proposta em branco." + Environment.NewLine;
            }

            if (numProc.Replace("/", "").Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ERRO : Número do Processo em branco." + Environment.NewLine;
            }

            if (tipProd.Replace("/", "").Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ERRO : Tipo de Produto em branco." + Environment.NewLine;
            }

            if (!lstPrevidenciaTipProd.Contains(tipProd))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ERRO : Tipo de Produto inválido, tipos válidos 01,02,03,04,05,06,07,08,09,90 e 99." + Environment.NewLine;
            }            

            if (tipPlano.Replace("/", "").Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ERRO : Tipo de Plano em branco." + Environment.NewLine;
            }

            if (!lstPrevidenciaTipPlano.Contains(tipPlano))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ERRO : Tipo de Plano inválido, tipos válidos 01,02,03,04,05,06,07,08,09,10,11,12,90 e 99." + Environment.NewLine;
            }

            // The CNPJ is checked only when the plan is marked "1"; an empty CNPJ is not reported.
            if (indAberFechado.Equals("1") && !cnpjPlanoFechado.Equals("") && !funn.VerificaCNPJ(cnpjPlanoFechado))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ERRO : CNPJ Plano inválido." + Environment.NewLine;
            }

            if (indAberFechado.Equals("1") && indVGI.Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ERRO : Tipo de Plano Fechado deve ser informado." + Environment.NewLine;
            }

            // Duplicate key: position-2 field, period, proposal, process, product type, plan type
            // and taxation regime joined without separators.
            bool boolPrevidenciaComp = dicionarioPrevidenciaCompletoP.TryGetValue(paisEstab + anoMes + numPropPF + numProc + tipProd + tipPlano + tribRegime, out cDowPrevidenciaIncremental);

            if (!boolPrevidenciaComp)
            {
                cDowPrevidenciaIncremental = null;
            }

            // A match whose Id is empty is not treated as already registered, but it is still
            // returned.
            if (boolPrevidenciaComp && !cDowPrevidenciaIncremental.Id.Equals(""))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA ADVERTÊNCIA : Previdencia já cadastrada - Declarado+AnoMes+NumProposta+NumProcesso+TpProduto+TpPlano+OpcTributacao" + Environment.NewLine;
            }

            return new Tuple<string,efinanceira.dto.dto_previdencia>(msgErroConsistencia, cDowPrevidenciaIncremental);
        }

        /// <summary>
        /// Validates a contribution line: the contribution must equal the PF share plus the PJ
        /// share, and an optional participant CNPJ must pass `VerificaCNPJ` and not be all zeros.
        /// </summary>
        public string validaAplicacao(string line, string lineFile)
        {
            string msgErroConsistencia = "";
            string valContrib = line.Split(';')[3].Replace(".", ",");            
            string valPartPF = line.Split(';')[5].Replace(".", ",");
            string valPartPJ = line.Split(';')[6].Replace(".", ",");
            string cnpjPart = line.Split(';')[7].Replace(".", ",");

            // The sum is rounded to two decimals before the exact comparison, e.g. 60.50 + 39.50 =
            // 100.00 matches a contribution of "100.00".
            if(Math.Round(Convert.ToDouble(valPartPF) + Convert.ToDouble(valPartPJ), 2) != Convert.ToDouble(valContrib))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA APLICACAO ERRO : O Valor Contribuição deve ser a soma do Vlr. Part. PF mais Vlr. Part. PJ." + Environment.NewLine;
            }            

            //remove caracteres de especiais
            string cnpjV = cnpjPart.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

            if (cnpjV != "")
            {
                bool validCnpj = funn.VerificaCNPJ(cnpjV);

                // The all-zero test runs only when `VerificaCNPJ` accepts the value.
                if ((cnpjV != "" && validCnpj == false) || ((cnpjV != "" && Convert.ToDouble(cnpjV) == 0)))
                {
                    msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA APLICACAO : CNPJ Participante inválido." + Environment.NewLine;
                }
            }

            return msgErroConsistencia;
        }

        public string validaResgate(string line, string lineFile)
        {
            string msgErroConsistencia = "";
            return msgErroConsistencia;
        }

        /// <summary>
        /// Validates a benefit line: optional beneficiary CPF, net amount equal to gross minus
        /// withheld tax, and agreement between the tax amount and the tax rate.
        /// </summary>
        public string validaBeneficio(string line, string lineFile)
        {
            string msgErroConsistencia = "";
            string cpfBenef = line.Split(';')[3];            
            string vlrBruto = line.Split(';')[7];
            string vlrLiquido = line.Split(';')[8];
            string vlrIRRF = line.Split(';')[9];
            string aliImpRend = line.Split(';')[10];            
            string fatoGerAcum = line.Split(';')[11];

            //Validar Cpf do participante

            if (!cpfBenef.Equals(""))
            {
                // Unlike the declarado check, the CPF is passed to `VerificaCPF` exactly as read,
                // without removing any mask.
                bool validCpf = funn.VerificaCPF(cpfBenef);

                if (validCpf == false)
                {
                    msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA BENEFICIO ERRO : CPF inválido." + Environment.NewLine;
                }
            }

            //validar se valor bruto - valor de ir é igual valor liquido            
            if((Math.Round((Convert.ToDouble(vlrBruto.Replace(".",",")) - Convert.ToDouble(vlrIRRF.Replace(".", ","))),2) != Convert.ToDouble(vlrLiquido.Replace(".", ","))))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA BENEFICIO ERRO : O Vlr. Liquido difere do resultado entre Vlr. Bruto x Imposto Renda." + Environment.NewLine;
            }
            //Validar se a VLR_IRRF está preenchido porque a ALIQUOTA foi preenchida
            if (Convert.ToDouble(vlrIRRF.Replace(".", ",")) == 0 && Convert.ToDouble(aliImpRend.Replace(".", ",")) > 0)
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA BENEFICIO ERRO : Valor do IRRF não informado." + Environment.NewLine;
            }
            //Validar se a ALIQUOTA está preenchida porque o VLR_IRRF foi preenchido
            if (Convert.ToDouble(vlrIRRF.Replace(".", ",")) != 0 && Convert.ToDouble(aliImpRend.Replace(".", ",")) <= 0)
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA BENEFICIO ERRO : Aliquota do IRRF não informada." + Environment.NewLine;
            }

            return msgErroConsistencia;
        }


        /// <summary>
        /// Validates a portability line: a non-empty CNPJ at position 4 is passed unchanged to
        /// `VerificaCNPJ`, and a rejected one adds a single message.
        /// </summary>
        public string validaPortabilidade(string line, string lineFile)
        {
            string msgErroConsistencia = "";
            string cnpjBenefPortado = line.Split(';')[4];

            if (!cnpjBenefPortado.Equals("") && !funn.VerificaCNPJ(cnpjBenefPortado))
            {
                msgErroConsistencia += "LINHA DO ARQUIVO : " + lineFile + " | " + "PREVIDENCIA PRIVADA PORTABILIDADE ERRO : CNPJ inválido." + Environment.NewLine;
            }

            return msgErroConsistencia;
        }
    }
}
