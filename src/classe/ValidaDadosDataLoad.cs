/*
 * Validates one line of a semicolon-separated load file per call, with one method for each record
 * kind: declared person, account movement, foreign exchange, pension plan, contribution,
 * redemption, benefit and portability. Each method splits the line, reads fields at fixed column
 * positions, and appends one message per broken rule, prefixed with the file line number, to a
 * string it returns; an empty string means no findings. The caller supplies lookup dictionaries
 * (countries and already stored records), and the public anoMesSistema field must be set before
 * movement, exchange or pension lines are checked. validaDeclarado and validaPrevidencia also
 * return the stored record found under their key, and validaDeclarado records pending address
 * updates in a dictionary the caller owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Globalization;





namespace efinanceira.classe
{
    /// <summary>
    /// Holds the period being loaded and a helper instance, so one instance can check many lines of
    /// the same file; the methods are otherwise independent and can be called in any order.
    /// </summary>
    public class ValidaDadosDataLoad
    {

        /// <summary>
        /// Reference period compared by exact string equality with the Ano/Mês column of movement,
        /// exchange and pension lines; if it is left null, every such line gets the "Ano/Mês
        /// difere" error. The closing-date check builds year + "/" + month, so that check only
        /// passes when this field has that shape.
        /// </summary>
        public string anoMesSistema;
        /// <summary>
        /// Helper whose VerificaCPF and VerificaCNPJ calls decide the CPF and CNPJ checks in
        /// validaDeclarado, validaPrevidencia, validaAplicacao, validaBeneficio and
        /// validaPortabilidade.
        /// </summary>
        funcoes funn = new funcoes();
        Conexao conn = new Conexao();

        //DATALOAD - CONSISTÊNCIAS

        public Tuple<string, efinanceira.dto.dto_declarado> validaDeclarado(string line, string lineFile, 
                                                                            Dictionary<string, string> dicionarioPais,
                                                                            Dictionary<string, efinanceira.dto.dto_declarado> dicionarioDeclaradoCompleto,
                                                                            Dictionary<string, string> dicionarioDeclaradoUpdate)
        {
            // Messages are concatenated in check order, so several errors on one line appear in
            // the order of the checks below.
            string retorno = "";
            // Every field is read with its own Split, and the highest index read is 19, so a line
            // with fewer than 20 fields throws IndexOutOfRangeException before any check runs.
            string Tipo = line.Split(';')[4];
            string NI = line.Split(';')[5];
            string Nome = line.Split(';')[9];
            string DataNasc = line.Split(';')[10];
            string Endereco = line.Split(';')[11];
            string PaisEndereco = line.Split(';')[12];
            string PaisResidencial = line.Split(';')[13];
            string PaisNacionalidade = line.Split(';')[14];
            string TipoNome = "";
            string TipoParticipacaoSocietaria = line.Split(';')[15];
            string TipoNome2 = line.Split(';')[16];
            string NIF = line.Split(';')[17];
            string DeclaracaoPropriaCRS = line.Split(';')[18];
            // Any '|' is removed from Motivo, the last column read, so a '|' in that column never
            // reaches the comparisons with "" below.
            string Motivo = line.Split(';')[19].Replace("|", "");
            // PaisNIF comes from column 7 and MotivoB from column 8; the NIF rules at the end of
            // this method depend on this pairing.
            string PaisNIF = line.Split(';')[7];
            string MotivoB = line.Split(';')[8];

            // Default result: if the stored-records dictionary is empty, this fresh object, with an
            // empty Id like a miss, is returned.
            efinanceira.dto.dto_declarado declarado = new dto.dto_declarado { Id = "" };
            Dictionary<string, efinanceira.dto.dto_declarado> dicionarioDeclarado = new Dictionary<string, dto.dto_declarado>();
            // Only the reference is copied, so dicionarioDeclarado is the caller's dictionary and
            // the object created just above is discarded.
            dicionarioDeclarado = dicionarioDeclaradoCompleto;
            Dictionary<string, string> dicionarioP = new Dictionary<string, string>();
            dicionarioP = dicionarioPais;

            List<string> ListaTipoNI = new List<string>();
            ListaTipoNI.Add("1");
            ListaTipoNI.Add("2");
            ListaTipoNI.Add("3");
            ListaTipoNI.Add("4");
            ListaTipoNI.Add("5");
            ListaTipoNI.Add("6");
            ListaTipoNI.Add("7");
            ListaTipoNI.Add("99");

            List<string> ListaTipoParticipacaoSocietaria = new List<string>();
            ListaTipoParticipacaoSocietaria.Add("CRS401");
            ListaTipoParticipacaoSocietaria.Add("CRS402");
            ListaTipoParticipacaoSocietaria.Add("CRS403");
            ListaTipoParticipacaoSocietaria.Add("CRS404");
            ListaTipoParticipacaoSocietaria.Add("CRS405");
            ListaTipoParticipacaoSocietaria.Add("CRS406");
            ListaTipoParticipacaoSocietaria.Add("CRS407");
            ListaTipoParticipacaoSocietaria.Add("CRS408");
            ListaTipoParticipacaoSocietaria.Add("CRS409");
            ListaTipoParticipacaoSocietaria.Add("CRS410");

            List<string> ListaTipoNome = new List<string>();
            ListaTipoNome.Add("OECD202");
            ListaTipoNome.Add("OECD203");
            ListaTipoNome.Add("OECD204");
            ListaTipoNome.Add("OECD205");
            ListaTipoNome.Add("OECD206");
            ListaTipoNome.Add("OECD207");
            ListaTipoNome.Add("OECD208");

            List<string> ListaPaisInvalidosResidenciaFiscal = new List<string>();
            ListaPaisInvalidosResidenciaFiscal.Add("BS");
            ListaPaisInvalidosResidenciaFiscal.Add("BH");
            ListaPaisInvalidosResidenciaFiscal.Add("BM");
            ListaPaisInvalidosResidenciaFiscal.Add("KY");
            ListaPaisInvalidosResidenciaFiscal.Add("MC");
            ListaPaisInvalidosResidenciaFiscal.Add("MS");
            ListaPaisInvalidosResidenciaFiscal.Add("NU");
            ListaPaisInvalidosResidenciaFiscal.Add("TC");
            ListaPaisInvalidosResidenciaFiscal.Add("AE");

            List<string> ListaDeclProprioCRS = new List<string>();
            ListaDeclProprioCRS.Add("CRS901");
            ListaDeclProprioCRS.Add("CRS902");

            // Punctuation is stripped and then restored in a fixed mask, so the key built later
            // does not depend on how the file formatted the number.
            NI = NI.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
            // Only an 11-digit type 1 number is masked, for example 12345678901 becomes
            // 123.456.789-01; other lengths keep their bare digits.
            if (Tipo.Equals("1") && NI.Length == 11)
            {
                NI = NI.Substring(0, 3) + "." + NI.Substring(3, 3) + "." + NI.Substring(6, 3) + "-" + NI.Substring(9, 2);
            }
            // A 14-digit type 2 number becomes, for example, 12.345.678/0001-95 from
            // 12345678000195; other lengths are left as bare digits.
            if (Tipo.Equals("2") && NI.Length == 14)
            {
                NI = NI.Substring(0, 2) + "." + NI.Substring(2, 3) + "." + NI.Substring(5, 3) + "/" + NI.Substring(8, 4) + "-" + NI.Substring(12, 2);
            }

            // The type is still used by the later checks even when it is invalid; an invalid type
            // only skips the CPF and CNPJ checks, which need "1" or "2".
            if (!ListaTipoNI.Contains(Tipo))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : Tipo de NI inválido, tipos válidos 1,2,3,4,5,6,7 e 99." + Environment.NewLine;
            }

            if (Tipo.Equals("1"))
            {
                string cpfFormat = NI;
                cpfFormat = cpfFormat.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                if (cpfFormat != "" && !funn.VerificaCPF(cpfFormat) || cpfFormat != "" && Convert.ToDouble(cpfFormat) == 0)
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : CPF inválido : " + cpfFormat + Environment.NewLine;
                }
            }

            if (Tipo.Equals("2"))
            {
                string cnpjFormat = NI;
                cnpjFormat = cnpjFormat.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                // Same shape as the CPF test: an empty CNPJ is accepted here, and the zero test
                // runs only after VerificaCNPJ has accepted the digits.
                if (cnpjFormat != "" && !funn.VerificaCNPJ(cnpjFormat) || cnpjFormat != "" && Convert.ToDouble(cnpjFormat) == 0)
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : CNPJ inválido : " + cnpjFormat + Environment.NewLine;
                }
            }

            // Both code lists are optional: a blank participation type or name type is accepted,
            // and only a non-blank value outside its list is reported.
            if (!TipoParticipacaoSocietaria.Equals(""))
            {
                if (!ListaTipoParticipacaoSocietaria.Contains(TipoParticipacaoSocietaria))
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : Tipo de Participação Societária inválida." + Environment.NewLine;
                }
            }

            if (!TipoNome2.Equals(""))
            {
                if (!ListaTipoNome.Contains(TipoNome2))
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : Tipo de Nome inválido." + Environment.NewLine;
                }
            }

            // The stored-record lookup runs only when the caller passed a non-empty dictionary;
            // otherwise no "already registered" warning can appear and the default object from
            // above is returned.
            if (dicionarioDeclarado.Count > 0)
            {
                // Key is the type followed by the masked number with dots turned into commas, for
                // example type 1 and 123.456.789-01 give "1123,456,789-01"; the lookup only finds
                // records whose keys were built in this same shape.
                string keyDeclarado = Tipo + NI.Replace(".", ",");
                
                //CARREGA DADO DECLARADO DO CADASTRO, CASO EXISTA
                bool existeDeclarado = dicionarioDeclarado.TryGetValue(keyDeclarado, out declarado);
                // A miss replaces the null out value with an empty object whose Id is "", so
                // callers always receive a non-null record from this method.
                if (!existeDeclarado)
                {
                    declarado = new dto.dto_declarado();
                    declarado.Id = "";
                }
                
                if (existeDeclarado)
                {
                    // A stored record with an empty Id produces no warning at all.
                    if (declarado.Id != "")
                    {
                        //TRATAMENTO ENDEREÇO NULO
                        if (declarado.Endereco.Equals("") && !Endereco.Equals(""))
                        {
                            // The address is only queued for update when the stored address is
                            // empty and the file brings one; a stored non-empty address is never
                            // replaced here.
                            retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ADVERTÊNCIA : Declarado já cadastrado, endereço atualizado." + Environment.NewLine;
                            bool existeDeclaradoUpdate = false;
                            string declaradoIDxEndereco;
                            existeDeclaradoUpdate = dicionarioDeclaradoUpdate.TryGetValue(declarado.Id, out declaradoIDxEndereco);
                            // The first address seen for an Id wins; later lines for the same
                            // person do not overwrite the queued address, and the check also keeps
                            // Add from throwing on a duplicate key.
                            if (!existeDeclaradoUpdate)
                            {
                                dicionarioDeclaradoUpdate.Add(declarado.Id, Endereco);
                            }
                        }
                        else
                        {
                            retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ADVERTÊNCIA : Declarado já cadastrado." + Environment.NewLine;
                        }
                    }
                }

            }

            if (Nome.Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : Nome não informado." + Environment.NewLine;
            }

            // A date made only of slashes and spaces counts as blank and is not checked, so birth
            // date is optional.
            if (!DataNasc.Replace("/", "").Replace(" ", "").Equals(""))
            {
                DateTime dtNasc;
                // The null provider means the current culture, with the exact pattern dd/MM/yyyy;
                // single-digit days or months fail.
                bool resp = DateTime.TryParseExact(DataNasc, "dd/MM/yyyy", null, DateTimeStyles.None, out dtNasc);
                if (!resp)
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : Data de Nascimento inválida." + Environment.NewLine;
                }
                DateTime DataBase = new DateTime(1900, 1, 1);
                // Dates before 1900-01-01 get the same message as unparseable dates; the resp
                // guard keeps the two messages from both firing on one line.
                if (resp && dtNasc < DataBase)
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : Data de Nascimento inválida." + Environment.NewLine;
                }
            }


            if (PaisEndereco.Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : País de endereço em branco." + Environment.NewLine;
            }


            string valorXPaisEndereco = "";
            // The country dictionary is keyed by the code found in the file; a blank code is
            // reported by the check above, and the test below skips blank codes so it is not
            // reported twice.
            bool existePaisEndereco = dicionarioP.TryGetValue(PaisEndereco, out valorXPaisEndereco);
            if (!PaisEndereco.Equals("") && !existePaisEndereco)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : País de endereço inválido." + Environment.NewLine;
            }


            if (PaisResidencial.Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : País de Residência Fiscal em branco." + Environment.NewLine;
            }

            string valorXPaisResidencial = "";
            bool existePaisResidencia = dicionarioP.TryGetValue(PaisResidencial, out valorXPaisResidencial);
            if (!PaisResidencial.Equals("") && !existePaisResidencia)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : País de Residência Fiscal inválido." + Environment.NewLine;
            }
            if (!PaisResidencial.Equals(""))
            {
                // The NIF is demanded only when the residence code exists, its dictionary value is
                // not "BR", it is not in the list above, and both PaisNIF and Motivo are blank;
                // filling either one clears this error.
                if (existePaisResidencia && !valorXPaisResidencial.Equals("BR") && !ListaPaisInvalidosResidenciaFiscal.Contains(PaisResidencial)
                && (PaisNIF.Equals("") && Motivo.Equals("")))
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : Número do NIF em branco, deve ser informando quando País de Residência Fiscal for diferente de 'BR'." + Environment.NewLine;
                }
            }

            if (PaisNacionalidade.Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : País de nacionalidade em branco." + Environment.NewLine;
            }


            string valorXPaisNacionalidade = "";
            bool existePaisNacionalidade = dicionarioP.TryGetValue(PaisNacionalidade, out valorXPaisNacionalidade);
            if (!PaisNacionalidade.Equals("") && !existePaisNacionalidade)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : País de Nacionalidade inválido." + Environment.NewLine;
            }

            if (DeclaracaoPropriaCRS.Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : Declaração Própria do CRS não informada." + Environment.NewLine;
            }
            if (!DeclaracaoPropriaCRS.Equals(""))
            {
                if (!ListaDeclProprioCRS.Contains(DeclaracaoPropriaCRS))
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : Tipo de Declaração Própria do CRS inválida." + Environment.NewLine;
                }
            }
            // A non-blank PaisNIF requires MotivoB, which is then looked up as a country code in
            // the check that follows.
            if (!PaisNIF.Equals(""))
            {
                if (MotivoB.Equals(""))
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : País do NIF não informado." + Environment.NewLine;
                }
            }

            if (!PaisNIF.Equals("") && !MotivoB.Equals(""))
            {
                // This lookup overwrites valorXPaisNacionalidade, which is not read again after
                // this point.
                if (!dicionarioP.TryGetValue(MotivoB, out valorXPaisNacionalidade))
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : País do NIF inválido." + Environment.NewLine;
                }
            }

            // With NoTINReasonB, CRS901 and a blank Motivo, this error always fires, and the next
            // check adds a second error when MotivoB is also blank.
            if (PaisNIF.Equals("NoTINReasonB") && Motivo.Equals("") && (DeclaracaoPropriaCRS.Equals("CRS901")))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : Motivo da não existência do NIF não informado." + Environment.NewLine;
            }

            if (PaisNIF.Equals("NoTINReasonB") && Motivo.Equals("") && (DeclaracaoPropriaCRS.Equals("CRS901")) && (MotivoB.Equals("")))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : País do NIF deve ser informado para 'NoTINReasonB'." + Environment.NewLine;
            }

            // CRS902 is incompatible with any absence-of-NIF reason: either the NoTINReasonB
            // marker or a non-blank Motivo triggers it.
            if ((PaisNIF.Equals("NoTINReasonB") || !Motivo.Equals("")) && DeclaracaoPropriaCRS.Equals("CRS902"))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | DECLARADO ERRO : NoTINReasonB / Motivo da não existência do NIF foi informado, porém a Declaração Própria do CRS foi informada como CRS902." + Environment.NewLine;
            }

            // The record is the stored one on a hit, an empty record with Id "" on a miss, or the
            // default object when the dictionary was empty.
            return Tuple.Create(retorno, declarado);
        }

        public string validaMovimento(string line, string lineFile, Dictionary<string, string> dicionarioPais, Dictionary<string, string> dicionarioMovimento,
                                      Dictionary<string, string> dicionarioMovimentoArquivo, bool retificacao)
        {
            string retorno = "";

            // Accepted account subtypes; any other non-blank value is rejected, while a blank
            // subtype passes.
            List<string> ListaCodigoSubTipoConta = new List<string>();
            ListaCodigoSubTipoConta.Add("101");
            ListaCodigoSubTipoConta.Add("102");
            ListaCodigoSubTipoConta.Add("103");
            ListaCodigoSubTipoConta.Add("104");
            ListaCodigoSubTipoConta.Add("198");
            ListaCodigoSubTipoConta.Add("199");

            ListaCodigoSubTipoConta.Add("201");
            ListaCodigoSubTipoConta.Add("202");
            ListaCodigoSubTipoConta.Add("203");
            ListaCodigoSubTipoConta.Add("299");

            ListaCodigoSubTipoConta.Add("301");
            ListaCodigoSubTipoConta.Add("302");
            ListaCodigoSubTipoConta.Add("303");
            ListaCodigoSubTipoConta.Add("399");

            ListaCodigoSubTipoConta.Add("401");
            ListaCodigoSubTipoConta.Add("402");
            ListaCodigoSubTipoConta.Add("499");

            ListaCodigoSubTipoConta.Add("105");
            ListaCodigoSubTipoConta.Add("106");
            ListaCodigoSubTipoConta.Add("107");
            ListaCodigoSubTipoConta.Add("108");
            ListaCodigoSubTipoConta.Add("109");
            ListaCodigoSubTipoConta.Add("110");
            ListaCodigoSubTipoConta.Add("310");

            // The highest column read is 43, so movement lines need at least 44 fields or Split
            // indexing throws.
            string IdDeclarado = line.Split(';')[2];
            string NIDeclado = line.Split(';')[3];
            string AnoMes = line.Split(';')[4];
            string PaisReportavel = line.Split(';')[11];
            string TipoConta = line.Split(';')[12];
            string SubTipoConta = line.Split(';')[13];
            string TipoNumConta = line.Split(';')[14];
            string NumeroConta = line.Split(';')[15];
            string SaldoConta = line.Split(';')[28];
            string DataEncerr = line.Split(';')[23];
            string VendasLiquidoConta = line.Split(';')[22];
            string VendasBrutoConta = line.Split(';')[43];
            string TotalCreditoMesmaTitularidade = line.Split(';')[30];
            string TotalDebitoMesmaTitularidade = line.Split(';')[31];
            string SaldoPortabilidade = line.Split(';')[29];
            string IdentPortabilidade = line.Split(';')[40];
            string ReclamadaJudicial = line.Split(';')[33];
            string InformadaPessoa = line.Split(';')[34];
            string TipoPagamentoMesmaTitularidade = line.Split(';')[16];
            string tipoPagamentoAcumulado = line.Split(';')[37];
            string DataAberturaConta = line.Split(';')[38];
            string FormaAberturaConta = line.Split(';')[39];
            string CodMoeda = line.Split(';')[41];
            string DataFechamentoConta = line.Split(';')[42];

            Dictionary<string, string> dicionarioP = new Dictionary<string, string>();
            dicionarioP = dicionarioPais;
            Dictionary<string, string> dicionarioMov = new Dictionary<string, string>();
            dicionarioMov = dicionarioMovimento;

            if (AnoMes.Replace("/", "").Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Ano/Mês não informado." + Environment.NewLine;
            }
            // Runs even when Ano/Mês is blank, so a blank value gets both the "não informado" and
            // the "difere" error.
            if (!AnoMes.Equals(anoMesSistema))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Ano/Mês difere do informado." + Environment.NewLine;
            }

            if (PaisReportavel.Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : País Reportável em branco." + Environment.NewLine;
            }
            // Several reporting countries may share the column, separated by '|'; each non-blank
            // item must be a dictionary key, and blank items, including the one left by a trailing
            // '|', are skipped.
            foreach (string PaisItem in PaisReportavel.Split('|'))
            {
                string valorXPaisReportavel = "";
                bool existePaisReportavel = dicionarioP.TryGetValue(PaisItem, out valorXPaisReportavel);
                if (!PaisItem.Equals("") && !existePaisReportavel)
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : País Reportável inválido : " + PaisItem + Environment.NewLine;
                }
            }
            if (!TipoConta.Equals("") && TipoConta != "1" && TipoConta != "2" && TipoConta != "3" && TipoConta != "4")
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Tipo de Conta inválida." + Environment.NewLine;
            }

            if (!SubTipoConta.Equals("") && !ListaCodigoSubTipoConta.Contains(SubTipoConta))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Tipo Sub Conta inválida." + Environment.NewLine;
            }
            if (!TipoNumConta.Equals("") && TipoNumConta != "OECD601" && TipoNumConta != "OECD602" && TipoNumConta != "OECD603" &&
                TipoNumConta != "OECD604" && TipoNumConta != "OECD605" && TipoNumConta != "OECD606")
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Tipo Número da Conta inválido." + Environment.NewLine;
            }
            // Blank means nothing but slashes, commas and spaces; only non-blank dates are then
            // checked by ValidarData with the exact pattern dd/MM/yyyy.
            if (DataAberturaConta.Replace("/", "").Replace(",", "").Replace(" ", "").Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Data da Abertura da Conta não informada." + Environment.NewLine;
            }
            if (!DataAberturaConta.Replace("/", "").Replace(",", "").Replace(" ", "").Equals("") && !ValidarData(DataAberturaConta))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Data da Abertura da Conta inválida." + Environment.NewLine;
            }

            if (FormaAberturaConta.Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Forma da Abertura da Conta não informada." + Environment.NewLine;
            }
            if (!FormaAberturaConta.Equals("") && (FormaAberturaConta != "1" && FormaAberturaConta != "2"))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Forma da Abertura da Conta inválida." + Environment.NewLine;
            }
            if (!TipoPagamentoMesmaTitularidade.Equals("") && (TipoPagamentoMesmaTitularidade != "1" && TipoPagamentoMesmaTitularidade != "2" && TipoPagamentoMesmaTitularidade != "3" && TipoPagamentoMesmaTitularidade != "4" && TipoPagamentoMesmaTitularidade != "5" && TipoPagamentoMesmaTitularidade != "6" && TipoPagamentoMesmaTitularidade != "7"))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Tipo de Relação do Declarado inválida." + Environment.NewLine;
            }
            // Only a 10-character closing date is checked: characters 6–9 (year) and 3–4 (month)
            // are joined as year/month and compared with anoMesSistema. Dates of any other length
            // pass without being checked.
            if (!DataEncerr.Equals("") && DataEncerr.Length == 10 && (DataEncerr.Substring(6, 4) + "/" + DataEncerr.Substring(3, 2)) != anoMesSistema)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Data de Encerramento fora do período, a data deve ser a mesma do mês/ano do arquivo." + Environment.NewLine;
            }

            // For type 1 with subtype 101 or 102, the number must have exactly three '|'-separated
            // parts, agency|operation|account, so "1234||567890" passes this test with an empty
            // operation. The fewer-than-three and more-than-three cases below produce the same
            // message.
            if (TipoConta.Equals("1") && (SubTipoConta.Equals("101") || SubTipoConta.Equals("102")) && NumeroConta.Split('|').Count() < 3)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Para contas de depósito e poupança, o número dever ser " +
                            Environment.NewLine + "preenchido no formato Agência(sem DV) +'|' + Operação(quando houver) + '|' + Conta(com DV)";
            }

            if (TipoConta.Equals("1") && (SubTipoConta.Equals("101") || SubTipoConta.Equals("102")) && NumeroConta.Split('|').Count() > 3)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Para contas de depósito e poupança, o número dever ser " +
                            Environment.NewLine + "preenchido no formato Agência(sem DV) +'|' + Operação(quando houver) + '|' + Conta(com DV)";
            }

            // These length checks run only when exactly three parts exist, so indexing parts 0 to
            // 2 cannot go out of range.
            if (TipoConta.Equals("1") && (SubTipoConta.Equals("101") || SubTipoConta.Equals("102")) && NumeroConta.Split('|').Count() == 3)
            {
                if (TipoConta.Equals("1") 
                    && ((SubTipoConta.Equals("101") || SubTipoConta.Equals("102")) 
                    && (NumeroConta.Split('|')[0].Count() < 4 || NumeroConta.Split('|')[0].Count() > 5)))
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Agência (sem DV) deve conter entre 4 e 5 caracteres numéricos." + Environment.NewLine;
                }
                // The operation may be empty; when present it must have 3 or 4 characters.
                if (TipoConta.Equals("1") && (SubTipoConta.Equals("101") || SubTipoConta.Equals("102")) && (!NumeroConta.Split('|')[1].Equals("") && (NumeroConta.Split('|')[1].Count() < 3 || NumeroConta.Split('|')[1].Count() > 4)))
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Operação deve conter entre 3 e 4 caracteres numéricos." + Environment.NewLine;
                }
                // The account part has only an upper limit of 13 characters, so an empty account
                // part passes this check.
                if (TipoConta.Equals("1") && (SubTipoConta.Equals("101") || SubTipoConta.Equals("102")) && NumeroConta.Split('|')[2].Count() > 13)
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Conta (com DV) deve conter até 13 caracteres alfanuméricos." + Environment.NewLine;
                }
            }

            string valorXMovimentoBase = "";
            // Key without the reporting country: declared Id + period + type + subtype + number
            // type + number, joined without separators. A hit is only a warning, and rectification
            // loads skip it entirely.
            if (dicionarioMov.TryGetValue(IdDeclarado + AnoMes + TipoConta + SubTipoConta + TipoNumConta + NumeroConta, out valorXMovimentoBase) && !retificacao)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ADVERTÊNCIA :  MOVIMENTO JÁ CADASTRADO BASE DADOS: Declarado+AnoMes+TipoConta+SubTipoConta+TipoNumConta+NumeroConta" + Environment.NewLine;
            }

            // This in-file key also includes the reporting country, so the same account reported
            // for different countries is not a duplicate here.
            string ID = (IdDeclarado + AnoMes + PaisReportavel + TipoConta + SubTipoConta + TipoNumConta + NumeroConta).ToString();
            string valorXMovimentoArquivo = "";
            Dictionary<string, string> dicionarioMovArquivo = new Dictionary<string, string>();
            dicionarioMovArquivo = dicionarioMovimentoArquivo;
            bool existeMovimentoArquivo;
            // This method only reads dicionarioMovimentoArquivo and never adds ID to it, so a
            // duplicate is found only for entries already in the dictionary when the line is
            // checked.
            existeMovimentoArquivo = dicionarioMovArquivo.TryGetValue(ID, out valorXMovimentoArquivo);
            if (existeMovimentoArquivo)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO :  MOVIMENTO DUPLICADO NO ARQUIVO: Declarado+AnoMes+TipoConta+SubTipoConta+TipoNumConta+NumeroConta" + Environment.NewLine;
            }

            if (!TotalCreditoMesmaTitularidade.Equals("") && Convert.ToDouble(TotalCreditoMesmaTitularidade) > 0 &&
                Convert.ToDouble(TotalCreditoMesmaTitularidade) > Convert.ToDouble(SaldoConta))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Total de Crédito Mesma Titularidade deve ser menor ou igual ao Total de Crédito." + Environment.NewLine;
            }

            // The debit is compared with column 29, read into SaldoPortabilidade; both must be
            // numeric once the debit is non-blank and positive.
            if (!TotalDebitoMesmaTitularidade.Equals("") && Convert.ToDouble(TotalDebitoMesmaTitularidade) > 0 &&
                Convert.ToDouble(TotalDebitoMesmaTitularidade) > Convert.ToDouble(SaldoPortabilidade))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Total de Débito Mesma Titularidade deve ser menor ou igual ao Total de Débito." + Environment.NewLine;
            }

            // A blank ReclamadaJudicial skips all four accumulated-payment rules. A zero value
            // with a non-blank type other than 999 is an error, so a type is only accepted alone
            // when it is 999.
            if (!ReclamadaJudicial.Equals("") && Convert.ToDouble(ReclamadaJudicial) == 0 && !tipoPagamentoAcumulado.Equals("") && !tipoPagamentoAcumulado.Equals("999"))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Total de Pagamento Acumulado não informado." + Environment.NewLine;
            }

            if (!ReclamadaJudicial.Equals("") && Convert.ToDouble(ReclamadaJudicial) > 0 && tipoPagamentoAcumulado.Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Tipo de Pagamento Acumulado não informado." + Environment.NewLine;
            }

            // With a positive value, the type must be one of the listed FATCA or CRS codes; 999
            // passes this list but is rejected by the next check.
            if (!ReclamadaJudicial.Equals("") && Convert.ToDouble(ReclamadaJudicial) > 0 &&
                                                        !tipoPagamentoAcumulado.Equals("") && (tipoPagamentoAcumulado != "FATCA501"
                                                        && tipoPagamentoAcumulado != "FATCA502" && tipoPagamentoAcumulado != "FATCA503"
                                                        && tipoPagamentoAcumulado != "FATCA504" && tipoPagamentoAcumulado != "CRS501"
                                                        && tipoPagamentoAcumulado != "CRS502" && tipoPagamentoAcumulado != "CRS503"
                                                        && tipoPagamentoAcumulado != "CRS504" && tipoPagamentoAcumulado != "999"))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Tipo de Pagamento Acumulado inválido, permitidos (FATCA501,FATCA502,FATCA503,FATCA504,CRS501,CRS502,CRS503,CRS504 e 999)." + Environment.NewLine;
            }

            if (!ReclamadaJudicial.Equals("") && Convert.ToDouble(ReclamadaJudicial) > 0 && tipoPagamentoAcumulado.Equals("999"))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO FINANCEIRO ERRO : Total de Pagamento Acumulado não deve ser informado para código 999." + Environment.NewLine;
            }

            return retorno;
        }

        /// <summary>
        /// Only the declared Id (column 2) and period (column 4) are read, so the line needs at
        /// least five fields.
        /// </summary>
        public string validaCambio(string line, string lineFile, Dictionary<string, string> dicionarioCambio)
        {
            string retorno = "";

            string IdDeclarado = line.Split(';')[2];
            string AnoMes = line.Split(';')[4];

            Dictionary<string, string> dicionarioC = new Dictionary<string, string>();
            dicionarioC = dicionarioCambio;

            string valorXCambioBase = "";
            bool existeCambio;
            // The key is Id + period concatenated. A hit here is an error, not a warning, and no
            // rectification flag exempts it.
            existeCambio = dicionarioC.TryGetValue(IdDeclarado + AnoMes, out valorXCambioBase);

            if (!AnoMes.Equals(anoMesSistema))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO CAMBIO ERRO :  Ano/Mês difere do informado." + Environment.NewLine;
            }
            if (existeCambio)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | MOVIMENTO CAMBIO ERRO :  CAMBIO JÁ CADASTRADO : Declarado+AnoMes" + Environment.NewLine;
            }

            return retorno;
        }

        public Tuple<string, efinanceira.dto.dto_previdencia> validaPrevidencia(string line, string lineFile, 
                                                                                Dictionary<string, string> dicionarioPais, 
                                                                                Dictionary<string, efinanceira.dto.dto_previdencia> dicionarioPrevidenciaCompleto,
                                                                                bool retificacao)
        {
            string retorno = "";

            List<string> ListaTipoProduto = new List<string>();
            // The allowed codes are kept as two-digit text, so "1" does not match "01" in the
            // Contains checks below.
            var tipoProdutoString = "01,02,03,04,05,06,07,08,09,90,99";
            var arrayTipoProduto = tipoProdutoString.Split(new[] { ',' });
            foreach (var item in arrayTipoProduto)
            {
                ListaTipoProduto.Add(item);
            }

            List<string> ListaTipoPlano = new List<string>();
            var tipoPlanoString = "01,02,03,04,05,06,07,08,09,10,11,12,13,14,90,99";
            var arrayTipoPlano = tipoPlanoString.Split(new[] { ',' });
            foreach (var item in arrayTipoPlano)
            {
                ListaTipoPlano.Add(item);
            }

            string IdDeclarado = line.Split(';')[2];
            string NomeDeclarado = line.Split(';')[3];
            string AnoMes = line.Split(';')[4];
            string NumProposta = line.Split(';')[5];
            string NumProcesso = line.Split(';')[6];
            string TipoProduto = line.Split(';')[7];
            string TipoPlano = line.Split(';')[8];
            string OpcaoTributacao = line.Split(';')[14];
            string DomicilioPlano = line.Split(';')[17];
            string CNPJPlano = line.Split(';')[18];
            // The highest column read is 19, so pension lines need at least 20 fields.
            string TipoPlanoFechado = line.Split(';')[19];

            //AJUSTAR DOMICILIO
            DomicilioPlano = DomicilioPlano != "" ? DomicilioPlano.Substring(0, 1) : "";
            // The plan CNPJ is stripped of punctuation and spaces before VerificaCNPJ, unlike the
            // CNPJ in validaPortabilidade, which is passed as read.
            CNPJPlano = CNPJPlano != "" ? CNPJPlano.Replace(",", "").Replace(".", "").Replace("/", "").Replace(" ", "").Replace("-", "") : "";
            TipoPlanoFechado = TipoPlanoFechado != "" ? TipoPlanoFechado.Substring(0, 1) : "";

            Dictionary<string, string> dicionarioP = new Dictionary<string, string>();
            dicionarioP = dicionarioPais;

            efinanceira.dto.dto_previdencia apolice = new dto.dto_previdencia();
            Dictionary<string, efinanceira.dto.dto_previdencia> dicionarioPrevidencia = new Dictionary<string, dto.dto_previdencia>();
            // Reference copy: lookups below read the caller's dictionary directly.
            dicionarioPrevidencia = dicionarioPrevidenciaCompleto;

            if (NomeDeclarado.Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ERRO : Nome do declarado não informado." + Environment.NewLine;
            }
            if (AnoMes.Replace("/", "").Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ERRO : Ano/Mês não informado." + Environment.NewLine;
            }
            if (!AnoMes.Equals(anoMesSistema))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ERRO :  Ano/Mês difere do informado." + Environment.NewLine;
            }
            if (NumProposta.Replace("/", "").Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ERRO : Número da Proposta em branco." + Environment.NewLine;
            }
            if (NumProcesso.Replace("/", "").Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ERRO : Número do Processo em branco." + Environment.NewLine;
            }
            if (TipoProduto.Replace("/", "").Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ERRO : Tipo de Produto em branco." + Environment.NewLine;
            }
            // Runs even when the product is blank, so a blank product yields both the blank and
            // the invalid error; the plan type checks below behave the same way.
            if (!ListaTipoProduto.Contains(TipoProduto))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ERRO : Tipo de Produto inválido, tipos válidos 01,02,03,04,05,06,07,08,09,90 e 99." + Environment.NewLine;
            }
            if (TipoPlano.Replace("/", "").Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ERRO : Tipo de Plano em branco." + Environment.NewLine;
            }
            if (!ListaTipoPlano.Contains(TipoPlano))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ERRO : Tipo de Plano inválido, tipos válidos 01,02,03,04,05,06,07,08,09,10,11,12,90 e 99." + Environment.NewLine;
            }
            // The plan CNPJ and the closed-plan type are only checked when the domicile starts
            // with "1"; a blank CNPJ with domicile 1 passes the CNPJ test.
            if (DomicilioPlano.Equals("1") && !CNPJPlano.Equals("") && !funn.VerificaCNPJ(CNPJPlano))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ERRO : CNPJ Plano inválido." + Environment.NewLine;
            }
            if (DomicilioPlano.Equals("1") && TipoPlanoFechado.Equals(""))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ERRO : Tipo de Plano Fechado deve ser informado." + Environment.NewLine;
            }

            // The key joins seven columns without separators, so only the concatenated text is
            // compared; option of taxation (column 14) is part of it.
            bool existeApolice = dicionarioPrevidencia.TryGetValue(IdDeclarado + AnoMes + NumProposta + NumProcesso + TipoProduto + TipoPlano + OpcaoTributacao, out apolice);
            if (!existeApolice)
            {
                // On a miss the method returns null in the tuple, so callers must check the record
                // before using it.
                apolice = null;
            }
            // Found records with an empty Id give no warning, and rectification loads never get
            // this warning.
            if (existeApolice && apolice.Id != "" && !retificacao)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA ADVERTÊNCIA : Previdencia já cadastrada - Declarado+AnoMes+NumProposta+NumProcesso+TpProduto+TpPlano+OpcTributacao" + Environment.NewLine;
            }

            return Tuple.Create(retorno, apolice);
        }

        public string validaAplicacao(string line, string lineFile)
        {
            string retorno = "";

            string VlrContribuicao = line.Split(';')[3].Replace(".", ",");
            string VlrPFisica = line.Split(';')[5].Replace(".", ",");
            string VlrPJuridica = line.Split(';')[6].Replace(".", ",");
            string NIPartcipante = line.Split(';')[7].Replace(".", ",");

            // The PF and PJ shares are summed and rounded to two places, then compared exactly
            // with the contribution: 100,50 + 49,50 = 150 matches a contribution of 150,00, but
            // any difference in the second decimal is reported.
            if (!(Math.Round((ValorOuZero(VlrPFisica) + ValorOuZero(VlrPJuridica)),2) == ValorOuZero(VlrContribuicao)))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA APLICACAO ERRO : O Valor Contribuição deve ser a soma do Vlr. Part. PF mais Vlr. Part. PJ." + Environment.NewLine;
            }

            // Column 7 first had dots turned into commas; removing commas here undoes that,
            // leaving bare digits for the check.
            string cpfcnpj = NIPartcipante.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
            // Same precedence as the other NI checks: a blank participant passes, and the zero
            // test runs only after VerificaCNPJ accepts the digits.
            if (cpfcnpj != "" && !funn.VerificaCNPJ(cpfcnpj) || cpfcnpj != "" && Convert.ToDouble(cpfcnpj) == 0)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA APLICACAO : CNPJ Participante inválido." + Environment.NewLine;
            }

            return retorno;
        }

        /// <summary>
        /// Redemption lines are never rejected: the line is not read and an empty string is always
        /// returned.
        /// </summary>
        public string validaResgate(string line, string lineFile)
        {
            string retorno = "";


            //Nada consistir

            return retorno;
        }

        public string validaBeneficio(string line, string lineFile)
        {
            string retorno = "";

            // The highest column read is 11, so benefit lines need at least 12 fields.
            string CPFBeneficiario = line.Split(';')[3];
            string VlrBruto = line.Split(';')[7];
            string VlrLiquido = line.Split(';')[8];
            string VlrIRRF = line.Split(';')[9];
            string AliquotaIRRB = line.Split(';')[10];
            string Especie = line.Split(';')[11];

            if (!CPFBeneficiario.Equals(""))
            {
                // The CPF is passed to VerificaCPF exactly as read, without removing punctuation;
                // a blank CPF is not checked.
                if (!funn.VerificaCPF(CPFBeneficiario))
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA BENEFICIO ERRO : CPF inválido." + Environment.NewLine;
                }
            }
            if (!(Math.Round((ValorOuZero(VlrBruto.Replace(".", ",")) - ValorOuZero(VlrIRRF.Replace(".", ","))),2) == ValorOuZero(VlrLiquido.Replace(".", ","))))
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA BENEFICIO ERRO : O Vlr. Liquido difere do resultado entre Vlr. Bruto x Imposto Renda." + Environment.NewLine;
            }
            // Tax and rate must agree: a zero tax with a positive rate is one error, and a
            // non-zero tax with a zero or negative rate is the other, so both zero passes.
            if (ValorOuZero(VlrIRRF.Replace(".", ",")) == 0 && ValorOuZero(AliquotaIRRB.Replace(".", ",")) > 0)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA BENEFICIO ERRO : Valor do IRRF não informado." + Environment.NewLine;
            }
            if (ValorOuZero(VlrIRRF.Replace(".", ",")) != 0 && ValorOuZero(AliquotaIRRB.Replace(".", ",")) <= 0)
            {
                retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA BENEFICIO ERRO : Aliquota do IRRF não informada." + Environment.NewLine;
            }

            return retorno;
        }

        public string validaPortabilidade(string line, string lineFile)
        {
            string retorno = "";

            // Only column 4 is read; a blank CNPJ passes, and a non-blank one is passed to
            // VerificaCNPJ unchanged.
            string CNPJEntidade = line.Split(';')[4];

            if (!CNPJEntidade.Equals(""))
            {
                if (!funn.VerificaCNPJ(CNPJEntidade))
                {
                    retorno = retorno + "LINHA DO ARQUIVO : " + lineFile + " | PREVIDENCIA PRIVADA PORTABILIDADE ERRO : CNPJ inválido." + Environment.NewLine;
                }
            }

            return retorno;
        }


        /// <summary>
        /// Used by validaMovimento for the account opening date; returns true only for text that
        /// parses exactly as dd/MM/yyyy.
        /// </summary>
        public Boolean ValidarData(String data)
        {
            string format = "dd/MM/yyyy";
            bool Valida;
            DateTime dateValue;
            // The invariant culture and DateTimeStyles.None make the format strict: two-digit day
            // and month, a four-digit year, '/' separators and no leading or trailing spaces.
            Valida = DateTime.TryParseExact(data, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateValue);
            return Valida;
        }

        private static double ValorOuZero(string valor)
        {
            return valor.Trim().Equals("") ? 0 : Convert.ToDouble(valor);
        }
    }

}
