/*
 * Builds e-Financeira event XML as plain strings: Movimento produces a financial-movement event
 * for one declared person, and Previdencia produces a private-pension event. Both methods copy the
 * entries of the dictionaries they receive onto single working objects, so only the values of the
 * last entry enumerated reach the single-person parts of the output. They then concatenate tags in
 * a fixed order, and optional elements are reduced to empty strings so they drop out. Both read
 * the instance fields cnpj_declarante and anomes, which the caller sets before calling; left at
 * their empty defaults, they yield empty tags. Amounts pass through "N2" formatting with dots
 * removed, and identifier numbers are stripped of punctuation.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace efinanceira.classe
{
    /// <summary>
    /// Keeps the declarant's registration number and the reporting month on the instance, so every
    /// event built by one instance carries the same declarant and month until those fields are
    /// changed.
    /// </summary>
    public class geraTagXML
    {


        /// <summary>
        /// Registration number as entered; both methods trim it and remove commas, dots, hyphens,
        /// slashes and spaces, so "12.345.678/0001-00" is written as "12345678000190" style digits
        /// only.
        /// </summary>
        public  string cnpj_declarante = "";
        /// <summary>
        /// Reporting month; both methods only remove slashes before writing it, so a value shaped
        /// yyyy/MM becomes yyyyMM.
        /// </summary>
        public string anomes = "";

        public geraTagXML()
        {
        }

        /// <summary>
        /// Returns one evtMovOpFin event. LCID becomes the zero-padded event id, and TemMovimento
        /// and TemCabio decide whether the Conta and Cambio blocks are emitted.
        /// dicionarioProprietarioCompleto is filtered down to the owners of the selected declared
        /// person. Output order is header, declarant, declared person, owners, then the month with
        /// the account and exchange blocks.
        /// </summary>
        public string Movimento(Dictionary<string, dto.dto_movimento> dicionarioMovimento,
                                string LCID,
                                Boolean TemMovimento,
                                Boolean TemCabio,
                                Dictionary<string, dto.dto_declarado> dicionarioDeclarado,
                                Dictionary<string, dto.dto_proprietario> dicionarioProprietarioCompleto,
                                Dictionary<string, dto.dto_cambio> dicionarioCambio)
        {

            string tag = "";

            // Working objects filled from the dictionaries below; when a dictionary is empty, its
            // object keeps whatever its constructor gives.
            dto.dto_declarado oDeclarado = new dto.dto_declarado();
            dto.dto_cambio oCambio = new dto.dto_cambio();
            dto.dto_movimento oMovimento = new dto.dto_movimento();
            // Each iteration overwrites every listed field, so after the loop oMovimento mirrors
            // the last entry enumerated, and earlier entries do not reach the output. Dictionary
            // enumeration order is not specified by the collection.
            if (dicionarioMovimento.Count > 0)
            {
                foreach (KeyValuePair<string, dto.dto_movimento> pMovimento in dicionarioMovimento)
                {
                    oMovimento.Id = pMovimento.Value.Id;
                    oMovimento.Idevento = pMovimento.Value.Idevento;
                    oMovimento.Idint = pMovimento.Value.Idint;
                    oMovimento.Idpat = pMovimento.Value.Idpat;
                    oMovimento.Id_declarado = pMovimento.Value.Id_declarado;
                    oMovimento.Id_declarante = pMovimento.Value.Id_declarante;
                    oMovimento.Anomes = pMovimento.Value.Anomes;
                    oMovimento.Cnpjpat = pMovimento.Value.Cnpjpat;
                    oMovimento.Codigo = pMovimento.Value.Codigo;
                    oMovimento.Codigo_aux = pMovimento.Value.Codigo_aux;
                    oMovimento.Dtcassacao = pMovimento.Value.Dtcassacao;
                    oMovimento.Dtconcessao = pMovimento.Value.Dtconcessao;
                    oMovimento.Dtencerramento = pMovimento.Value.Dtencerramento;
                    oMovimento.GeradoXML = pMovimento.Value.GeradoXML;
                    oMovimento.Giinint = pMovimento.Value.Giinint;
                    oMovimento.Giinpat = pMovimento.Value.Giinpat;
                    oMovimento.Nomeint = pMovimento.Value.Nomeint;
                    oMovimento.Nomepat = pMovimento.Value.Nomepat;
                    oMovimento.Nome_declarado = pMovimento.Value.Nome_declarado;
                    oMovimento.Numeroconta = pMovimento.Value.Numeroconta;
                    oMovimento.Numniint = pMovimento.Value.Numniint;
                    oMovimento.Numprocjud = pMovimento.Value.Numprocjud;
                    oMovimento.Numsecao = pMovimento.Value.Numsecao;
                    oMovimento.Numsubsecao = pMovimento.Value.Numsubsecao;
                    oMovimento.Numtitular = pMovimento.Value.Numtitular;
                    oMovimento.Numvara = pMovimento.Value.Numvara;
                    oMovimento.Reportavel = pMovimento.Value.Reportavel;
                    oMovimento.Subtipoconta = pMovimento.Value.Subtipoconta;
                    oMovimento.Tipoconta = pMovimento.Value.Tipoconta;
                    oMovimento.Tiponumconta = pMovimento.Value.Tiponumconta;
                    oMovimento.Tiporeldecla = pMovimento.Value.Tiporeldecla;
                    oMovimento.Totalcredito = pMovimento.Value.Totalcredito;
                    oMovimento.Totalcreditom = pMovimento.Value.Totalcreditom;
                    oMovimento.Totaldebito = pMovimento.Value.Totaldebito;
                    oMovimento.Totaldebitom = pMovimento.Value.Totaldebitom;
                    oMovimento.Totalpagacum = pMovimento.Value.Totalpagacum;
                    oMovimento.Tpniint = pMovimento.Value.Tpniint;
                    oMovimento.TpPagAcum = pMovimento.Value.TpPagAcum;
                    oMovimento.Valorultdia = pMovimento.Value.Valorultdia;
                    oMovimento.Xml = pMovimento.Value.Xml;
                    oMovimento.Moeda = pMovimento.Value.Moeda;
                }
            }

            // Same overwrite pattern: oDeclarado ends as the last declared person enumerated, and
            // its Id later selects the owners.
            foreach (KeyValuePair<string, dto.dto_declarado> pDeclarado in dicionarioDeclarado)
            {
                oDeclarado.Tpdeclarado = pDeclarado.Value.Tpdeclarado;
                oDeclarado.Numnif = pDeclarado.Value.Numnif;
                oDeclarado.Paisnif = pDeclarado.Value.Paisnif;
                oDeclarado.Dtnasc = pDeclarado.Value.Dtnasc;
                oDeclarado.Paisres = pDeclarado.Value.Paisres;
                oDeclarado.Paisnac = pDeclarado.Value.Paisnac;
                oDeclarado.Paisend = pDeclarado.Value.Paisend;
                oDeclarado.Tpni = pDeclarado.Value.Tpni;
                oDeclarado.Numni = pDeclarado.Value.Numni;
                oDeclarado.Nome = pDeclarado.Value.Nome;
                oDeclarado.Endereco = pDeclarado.Value.Endereco;
                oDeclarado.Id = pDeclarado.Value.Id;

            }

            // Same overwrite pattern for the exchange totals, which are used only when TemCabio is
            // true.
            foreach (KeyValuePair<string, dto.dto_cambio> pCambio in dicionarioCambio)
            {
                oCambio.Id = pCambio.Value.Id;
                oCambio.Id_declarado = pCambio.Value.Id_declarado;
                oCambio.Id_declarante = pCambio.Value.Id_declarante;
                oCambio.Nome_declarado = pCambio.Value.Nome_declarado;
                oCambio.Totalcompra = pCambio.Value.Totalcompra;
                oCambio.Totalvenda = pCambio.Value.Totalvenda;
                oCambio.Totaltransf = pCambio.Value.Totaltransf;
            }


            string tpdeclarado;
            string numnif;
            string dtnasc;
            string paisnac;
            string paisres;


            tag = "";

            String IdTag;

            // Padding example: "123" becomes "000000000000000123"; a value of 18 or more
            // characters is left unchanged, so the id part is never shorter than 18 characters.
            IdTag = LCID.PadLeft(18, '0');

            // Optional declared-person elements become empty strings when their source is blank,
            // so they vanish from the concatenation below. tpDeclarado is compared without
            // trimming, while the two country fields are trimmed first.
            tpdeclarado = oDeclarado.Tpdeclarado.ToString().Equals("") ? "" : "<tpDeclarado>" + oDeclarado.Tpdeclarado.ToString() + "</tpDeclarado>";
            // The NIF block is emitted whenever the number is non-empty; the issuing country is
            // written as is, even if blank.
            numnif = !oDeclarado.Numnif.Equals("") ? "<NIF><NumeroNIF>" + oDeclarado.Numnif.ToString() + "</NumeroNIF><PaisEmissaoNIF>" + oDeclarado.Paisnif.ToString() + "</PaisEmissaoNIF></NIF>" : "";
            // Birth date text is expected day-first with slashes. Removing slashes and spaces and
            // reordering the first eight characters gives year-month-day: "dd/MM/yyyy hh:mm:ss"
            // becomes "ddMMyyyyhh:mm:ss" and then "yyyy-MM-dd". If fewer than eight characters
            // remain after stripping, the element is dropped.
            dtnasc = oDeclarado.Dtnasc.ToString().Replace("/", "").Replace(" ", "");
            dtnasc = !dtnasc.Equals("") && dtnasc.Length >= 8 ? "<DataNasc>" + dtnasc.Substring(4, 4) + "-" + dtnasc.Substring(2, 2) + "-" + dtnasc.Substring(0, 2) + "</DataNasc>" : "";
            paisres = oDeclarado.Paisres.ToString().Trim().Equals("") ? "" : "<paisResid><Pais>" + oDeclarado.Paisres.ToString().Trim() + "</Pais></paisResid>";
            paisnac = oDeclarado.Paisnac.ToString().Trim().Equals("") ? "" : "<PaisNacionalidade><Pais>" + oDeclarado.Paisnac.ToString().Trim() + "</Pais></PaisNacionalidade>";

            // Header plus the open ideDeclarado; indRetificacao, tpAmb, aplicEmi and verAplic are
            // fixed literals. Name and address go through SecurityElement.Escape, which turns
            // characters such as & and < into entities. The NI number loses punctuation.
            // ideDeclarado stays open here and is closed only after the owners are appended.
            tag = "<evento id=\"ID" + IdTag + "\">"
                  + "<eFinanceira xmlns = \"http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_2_1\">"
                  + "<evtMovOpFin id = \"ID" + IdTag + "\">"
                  + "<ideEvento><indRetificacao >1</indRetificacao><tpAmb>1</tpAmb><aplicEmi>2</aplicEmi><verAplic>00000000000000000002</verAplic></ideEvento>"
                  + "<ideDeclarante><cnpjDeclarante>" + this.cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</cnpjDeclarante></ideDeclarante>"
                  + "<ideDeclarado>"
                  + "<tpNI>" + oDeclarado.Tpni.ToString() + "</tpNI>"
                  + tpdeclarado
                  + "<NIDeclarado>" + oDeclarado.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</NIDeclarado>"
                  + numnif
                  + "<NomeDeclarado>" + System.Security.SecurityElement.Escape(oDeclarado.Nome.ToString()) + "</NomeDeclarado>"
                  + dtnasc
                  + "<EnderecoLivre>" + System.Security.SecurityElement.Escape(oDeclarado.Endereco.ToString()) + "</EnderecoLivre>"
                  + "<PaisEndereco><Pais>" + oDeclarado.Paisend.ToString() + "</Pais></PaisEndereco>"
                  + paisres
                  + paisnac;
            string tagProprietario = "";

            // Every owner whose Id_declarado text equals the selected declared person's Id adds
            // one Proprietarios element, in enumeration order. Unlike the declared person,
            // paisResid and PaisNacionalidade are always written for owners, even when blank. With
            // no match, tagProprietario stays empty.
            foreach (KeyValuePair<string, dto.dto_proprietario> pProprietarios in dicionarioProprietarioCompleto)
            {
                if (pProprietarios.Value.Id_declarado == oDeclarado.Id.ToString())
                {
                    string tpni = pProprietarios.Value.Tpni.ToString().Trim();
                    string numni = pProprietarios.Value.Numni.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                    string numnif2 = pProprietarios.Value.Numnif.ToString().Trim();
                    string paisnif = pProprietarios.Value.Paisnif.ToString().Trim();
                    string nome = pProprietarios.Value.Nome.ToString().Trim();
                    string dtnasc2 = pProprietarios.Value.Dtnasc.ToString().Replace("/", "").Replace(" ", "");
                    // Same day-first to yyyy-MM-dd conversion as the declared person's birth date,
                    // with the same eight-character minimum.
                    dtnasc2 = !dtnasc2.Equals("") && dtnasc2.Length >= 8 ? "<DataNasc>" + dtnasc2.Substring(4, 4) + "-" + dtnasc2.Substring(2, 2) + "-" + dtnasc2.Substring(0, 2) + "</DataNasc>" : "";
                    string endereco = pProprietarios.Value.Endereco.ToString().Trim();
                    string paisend = pProprietarios.Value.Paisend.ToString().Trim();
                    string paisres2 = pProprietarios.Value.Paisres.ToString().Trim();
                    string paisnac2 = pProprietarios.Value.Paisnac.ToString().Trim();
                    string reportavel = pProprietarios.Value.Reportavel.ToString().Trim();

                    // The owner's NIF block appears only when the owner's NIF number is non-blank
                    // after trimming.
                    string numnif1 = !numnif2.Equals("") ? "<NIF><NumeroNIF>" + numnif2 + "</NumeroNIF><PaisEmissaoNIF>" + paisnif + "</PaisEmissaoNIF></NIF>" : "";

                    tagProprietario = tagProprietario + "<Proprietarios><tpNI>" + tpni + "</tpNI><NIProprietario>" + numni + "</NIProprietario>" + numnif1 + "<Nome>" + nome + "</Nome><EnderecoLivre>" + endereco + "</EnderecoLivre><PaisEndereco><Pais>" + paisend + "</Pais></PaisEndereco><paisResid><Pais>" + paisres2 + "</Pais></paisResid><PaisNacionalidade><Pais>" + paisnac2 + "</Pais></PaisNacionalidade>" + dtnasc2 + "<Reportavel><Pais>" + reportavel + "</Pais></Reportavel></Proprietarios>";
                }
            }
            tag = tag + tagProprietario;
            tag = tag + "</ideDeclarado>";

            string tagInfConta = "";
            // The accumulated-payments block is always built but is placed inside infoConta, so it
            // reaches the output only when TemMovimento is true. When Totalpagacum is positive,
            // tpPgto is the text before the first hyphen of TpPagAcum, trimmed, so "12 - text"
            // gives "12". Zero or negative totals give tpPgto 999.
            string tagPgtosAcum = "<PgtosAcum>";
            if (oMovimento.Totalpagacum > 0)
            {
                tagPgtosAcum = tagPgtosAcum + "<tpPgto>" + oMovimento.TpPagAcum.Split('-')[0].Trim() + "</tpPgto>";
            }
            else
            {
                tagPgtosAcum = tagPgtosAcum + "<tpPgto>999</tpPgto>";
            }
            // "N2" follows the current culture. Removing dots strips the group separator in
            // cultures that group with dots: 1234.5 formatted as "1.234,50" is written as
            // "1234,50".
            tagPgtosAcum = tagPgtosAcum + "<totPgtosAcum>" + oMovimento.Totalpagacum.ToString("N2").Trim().Replace(".", "") + "</totPgtosAcum></PgtosAcum>";


            string tagCambio = "";


            string tagConta = "";
            // The account block is built only when TemMovimento is true; otherwise movOpFin gets
            // no Conta element.
            if (TemMovimento == true)
            {
                string reportavel = oMovimento.Reportavel.ToString().Trim();
                string tipoconta = oMovimento.Tipoconta.ToString().Trim();
                string subtipoconta = oMovimento.Subtipoconta.ToString().Trim();
                string tiponumconta = oMovimento.Tiponumconta.ToString().Trim();
                string numconta = oMovimento.Numeroconta.ToString().Trim();
                string tiporeldecla = oMovimento.Tiporeldecla.ToString().Trim();
                string tagInterAuxiliar = "";

                // Relationship type "4" adds an Intermediario element built from the intermediary
                // fields of the movement; any other value leaves tagInterAuxiliar empty.
                if (tiporeldecla.Equals("4"))
                {
                    string tagGIIN = "";
                    // GIIN is emitted only if something remains after removing commas and spaces.
                    // In the emitted value, commas become dots and spaces are removed, so "A,B, C"
                    // becomes "A.B.C".
                    if (!oMovimento.Giinint.ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                    {
                        tagGIIN = "<GIIN>" + oMovimento.Giinint.ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                    }
                    string tpni = oMovimento.Tpniint.ToString().Trim();
                    string numni = oMovimento.Numniint.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                    tagInterAuxiliar = "<Intermediario>" + tagGIIN + "<tpNI>" + tpni + "</tpNI><NIIntermediario>" + numni + "</NIIntermediario></Intermediario>";
                }

                string numtitular = oMovimento.Numtitular.ToString().Trim();

                // Closing date uses the same day-first conversion and is emitted as
                // dtEncerramentoConta. It is dropped when blank or when fewer than eight
                // characters remain after stripping.
                string dtencerramento = oMovimento.Dtencerramento.ToString().Trim().Replace("/", "").Replace(" ", "");
                dtencerramento = dtencerramento.Equals("") || dtencerramento.Length < 8 ? "" : "<dtEncerramentoConta>" + dtencerramento.Substring(4, 4) + "-" + dtencerramento.Substring(2, 2) + "-" + dtencerramento.Substring(0, 2) + "</dtEncerramentoConta>";

                string fundo = "";
                // Sub-types 301, 302 and 303 add a Fundo element from Giinpat and Cnpjpat, with
                // the same GIIN rule as the intermediary and the CNPJ stripped of punctuation.
                // Other sub-types add nothing.
                if (subtipoconta.Equals("301") || subtipoconta.Equals("302") || subtipoconta.Equals("303"))
                {
                    string tagGIIN = "";
                    if (!oMovimento.Giinpat.ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                    {
                        tagGIIN = "<GIIN>" + oMovimento.Giinpat.ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                    }
                    string numcnpj = oMovimento.Cnpjpat.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                    fundo = "<Fundo>" + tagGIIN + "<CNPJ>" + numcnpj + "</CNPJ></Fundo>";
                }
                // Balance totals use the same "N2"-and-strip-dots formatting as totPgtosAcum.
                string totalcredito = oMovimento.Totalcredito.ToString("N2").Trim().Replace(".", "");
                string totaldebito = oMovimento.Totaldebito.ToString("N2").Trim().Replace(".", "");
                string totalcreditom = oMovimento.Totalcreditom.ToString("N2").Trim().Replace(".", "");
                string totaldebitom = oMovimento.Totaldebitom.ToString("N2").Trim().Replace(".", "");
                string valorultdia = oMovimento.Valorultdia.ToString("N2").Trim().Replace(".", "");
                string moeda = oMovimento.Moeda.ToString().Replace(" ", "").Replace("|", "");
                moeda = !moeda.Equals("") ? "<moeda>" + moeda + "</moeda>" : "";
                moeda = "";

                // Element order inside infoConta follows this concatenation. Absent optional parts
                // (Intermediario, dtEncerramentoConta, Fundo) are empty strings, so their slots
                // leave no tags behind.
                tagConta = "<Conta>"
                           + tagInfConta
                           + "<infoConta>"
                           + "<Reportavel><Pais>" + reportavel + "</Pais></Reportavel>"
                           + "<tpConta>" + tipoconta + "</tpConta>"
                           + "<subTpConta>" + subtipoconta + "</subTpConta>"
                           + "<tpNumConta>" + tiponumconta + "</tpNumConta>"
                           + "<numConta>" + numconta + "</numConta>"
                           + "<tpRelacaoDeclarado>" + tiporeldecla + "</tpRelacaoDeclarado>"
                           + moeda
                           + tagInterAuxiliar

                           + "<NoTitulares>" + numtitular + "</NoTitulares>"
                           + dtencerramento
                           + fundo

                           + "<BalancoConta>"
                           + "<totCreditos>" + totalcredito + "</totCreditos>"
                           + "<totDebitos>" + totaldebito + "</totDebitos>"
                           + "<totCreditosMesmaTitularidade>" + totalcreditom + "</totCreditosMesmaTitularidade>"
                           + "<totDebitosMesmaTitularidade>" + totaldebitom + "</totDebitosMesmaTitularidade>"
                           + "<vlrUltDia>" + valorultdia + "</vlrUltDia>"
                           + "</BalancoConta>"
                           + tagPgtosAcum
                           + "</infoConta>"
                           + "</Conta>";


            }

            // The exchange block appears only when TemCabio is true. Its totals come from the last
            // exchange entry enumerated and use the same amount formatting.
            if (TemCabio == true)
            {
                tagCambio = "<Cambio>"
                            + "<totCompras>" + oCambio.Totalcompra.ToString("N2").Replace(".", "") + "</totCompras>"
                            + "<totVendas>" + oCambio.Totalvenda.ToString("N2").Replace(".", "") + "</totVendas>"
                            + "<totTransferencias>" + oCambio.Totaltransf.ToString("N2").Replace(".", "") + "</totTransferencias>"
                            + "</Cambio>";
            }

            // Closes the event. anoMesCaixa comes from the instance field anomes with slashes
            // removed. movOpFin is empty when both flags are false.
            tag = tag
                + "<mesCaixa><anoMesCaixa>"
                + this.anomes.Replace("/", "")
                + "</anoMesCaixa><movOpFin>"
                + tagConta
                + tagCambio
                + "</movOpFin></mesCaixa></evtMovOpFin></eFinanceira></evento>";

            return tag;
        }

        /// <summary>
        /// Returns one evtMovPP event for one pension contract. Product, plan and opening and
        /// closing balances come from previdencia. Each aplicacao, resgate, beneficio and
        /// portabilidade entry adds one repeated element, in enumeration order. The declared person
        /// is the last dictionary entry enumerated.
        /// </summary>
        public string Previdencia(dto.dto_previdencia previdencia,
                                  string LCID,
                                  Dictionary<string, dto.dto_declarado> dicionarioDeclarado,
                                  Dictionary<string, dto.dto_aplicacao> dicionarioAplicacao,
                                  Dictionary<string, dto.dto_resgate> dicionarioResgate,
                                  Dictionary<string, dto.dto_beneficio> dicionarioBeneficio,
                                  Dictionary<string, dto.dto_portabilidade> dicionarioPortabilidade)
        {
            dto.dto_declarado oDeclarado = new dto.dto_declarado();

            // Same overwrite pattern as in Movimento: oDeclarado ends holding the last entry's
            // values.
            foreach (KeyValuePair<string, dto.dto_declarado> pDeclarado in dicionarioDeclarado)
            {
                oDeclarado.Tpdeclarado = pDeclarado.Value.Tpdeclarado;
                oDeclarado.Numnif = pDeclarado.Value.Numnif;
                oDeclarado.Dtnasc = pDeclarado.Value.Dtnasc;
                oDeclarado.Paisres = pDeclarado.Value.Paisres;
                oDeclarado.Paisnac = pDeclarado.Value.Paisnac;
                oDeclarado.Paisend = pDeclarado.Value.Paisend;
                oDeclarado.Tpni = pDeclarado.Value.Tpni;
                oDeclarado.Numni = pDeclarado.Value.Numni;
                oDeclarado.Nome = pDeclarado.Value.Nome;
                oDeclarado.Endereco = pDeclarado.Value.Endereco;
                oDeclarado.Id = pDeclarado.Value.Id;
            }
            string tag = "";

            string anomes = previdencia.Anomes.ToString().Replace("/", "");
            string numproposta = previdencia.Num_proposta.ToString();
            string numprocesso = previdencia.Num_processo.ToString();
            // Product code is the first two characters and the tax option the first character.
            // Tipo_produto therefore needs at least two characters and OpcTributacao at least one,
            // or Substring throws ArgumentOutOfRangeException.
            string tbprod = previdencia.Tipo_produto.ToString().Substring(0, 2);
            string optbl = previdencia.OpcTributacao.ToString().Substring(0, 1);
            // Plan type is optional: an empty value stays empty; otherwise its first two
            // characters are kept, which again needs at least two characters.
            string tpplan = previdencia.Tipo_plano.ToString().Equals("") ? "" : previdencia.Tipo_plano.ToString().Substring(0, 2);
            // Opening and closing balances use "N2" formatting with dots removed, like the
            // Movimento amounts.
            string sdipp = previdencia.Sdiniprin.ToString("N2").Replace(".", "");
            string sdipr = previdencia.Sdiniren.ToString("N2").Replace(".", "");
            string sdfpp = previdencia.Sdfimprin.ToString("N2").Replace(".", "");
            string sdfpr = previdencia.Sdfimren.ToString("N2").Replace(".", "");

            string infoaplic = "";

            // One aplic element per entry. Its cnpj child appears only when the participant's CNPJ
            // is non-empty after removing dots, commas, hyphens and slashes and trimming.
            foreach (KeyValuePair<string, dto.dto_aplicacao> pAplicacao in dicionarioAplicacao)
            {
                string cnpj = pAplicacao.Value.Cnpjpart.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Trim();
                string tagcnpj = cnpj.Equals("") ? "" : "<cnpj>" + cnpj + "</cnpj>";
                infoaplic = infoaplic
                            + "<aplic>"
                            + "<vlrContribuicao>" + pAplicacao.Value.Valtotcontri.ToString("N2").Replace(".", "") + "</vlrContribuicao>"
                            + "<vlrCarregamento>" + pAplicacao.Value.Valtotmanu.ToString("N2").Replace(".", "") + "</vlrCarregamento>"
                            + "<vlrPartPF>" + pAplicacao.Value.Valpartpf.ToString("N2").Replace(".", "") + "</vlrPartPF>"
                            + "<vlrPartPJ>" + pAplicacao.Value.Valpartpj.ToString("N2").Replace(".", "") + "</vlrPartPJ>"
                            + tagcnpj
                            + "</aplic>";
            }

            string inforesg = "";
            // One resg element per entry. numAnosCarencia also passes through "N2", so 3 becomes
            // "3,00" in a comma-decimal culture.
            foreach (KeyValuePair<string, dto.dto_resgate> pResgate in dicionarioResgate)
            {
                inforesg = inforesg
                            + "<resg>"
                            + "<vlrAliquotaIRRF>" + pResgate.Value.Valaliqirrf.ToString("N2").Replace(".", "") + "</vlrAliquotaIRRF>"
                            + "<numAnosCarencia>" + pResgate.Value.Anoscaren.ToString("N2").Replace(".", "") + "</numAnosCarencia>"
                            + "<vlrResgatePrincipal>" + pResgate.Value.Valprincipal.ToString("N2").Replace(".", "") + "</vlrResgatePrincipal>"
                            + "<vlrResgateRendimentos>" + pResgate.Value.Valredimento.ToString("N2").Replace(".", "") + "</vlrResgateRendimentos>"
                            + "<vlrIRRF>" + pResgate.Value.Valirrf.ToString("N2").Replace(".", "") + "</vlrIRRF>"
                            + "</resg>";
            }

            string infobenef = "";
            // One benef element per entry, with tpNI fixed at 1. The participant number loses
            // dots, commas, hyphens and slashes. CodReceita keeps the first four characters of
            // Codrec, which must have at least four.
            foreach (KeyValuePair<string, dto.dto_beneficio> pBeneficio in dicionarioBeneficio)
            {
                infobenef = infobenef
                            + "<benef>"
                            + "<tpNI>1</tpNI>"
                            + "<NIParticipante>" + pBeneficio.Value.Cpf.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "") + "</NIParticipante>"
                            + "<CodReceita>" + pBeneficio.Value.Codrec.ToString().Substring(0, 4) + "</CodReceita>"
                            + "<PrazoVigencia>" + pBeneficio.Value.Prazo.ToString() + "</PrazoVigencia>"
                            + "<vlrMensalInicial>" + pBeneficio.Value.Valmensalini.ToString("N2").Replace(".", "") + "</vlrMensalInicial>"
                            + "<vlrBruto>" + pBeneficio.Value.Valbruto.ToString("N2").Replace(".", "") + "</vlrBruto>"
                            + "<vlrLiquido>" + pBeneficio.Value.Valliqui.ToString("N2").Replace(".", "") + "</vlrLiquido>"
                            + "<vlrIRRF>" + pBeneficio.Value.Valiirf.ToString("N2").Replace(".", "") + "</vlrIRRF>"
                            + "<vlrAliquotaIRRF>" + pBeneficio.Value.Aliqirrf.ToString("N2").Replace(".", "") + "</vlrAliquotaIRRF>"
                            + "<competenciaPgto>" + pBeneficio.Value.Mesparc.ToString() + "</competenciaPgto>"
                            + "</benef>";
            }

            string infoport = "";
            // One portabilidade element per entry. indPortabilidade is the first character of
            // Indicativo, which must be non-empty, and the CNPJ loses punctuation.
            foreach (KeyValuePair<string, dto.dto_portabilidade> pPortabilidade in dicionarioPortabilidade)
            {
                string cnpj = pPortabilidade.Value.Cnpj.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Trim();
                infoport = infoport
                           + "<portabilidade>"
                           + "<indPortabilidade>" + pPortabilidade.Value.Indicativo.ToString().Substring(0, 1) + "</indPortabilidade>"
                           + "<CNPJ>" + cnpj + "</CNPJ>"
                           + "<CNPB_numProcesso>" + pPortabilidade.Value.Cnpb.ToString() + "</CNPB_numProcesso>"
                           + "<vlrPortabilidade>" + pPortabilidade.Value.Valor.ToString("N2").Replace(".", "") + "</vlrPortabilidade>"
                           + "</portabilidade>";

            }
            string planofechado = previdencia.Planofechado.ToString();
            string cnpajplano = previdencia.Cnpjplano.ToString();
            string tpplanofechado = previdencia.Tpplanofechado.ToString();
            string infoplano = "";

            // The Plano block is built only when at least one of plan type, closed-plan flag, plan
            // CNPJ or closed-plan type is non-empty after the plan CNPJ is stripped. Inside it, an
            // empty flag defaults to planoFechado 0, and the flag and closed-plan type keep only
            // their first character.
            cnpajplano = cnpajplano.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
            if (
                   !tpplan.Equals("") ||
                   !planofechado.Equals("") ||
                   !cnpajplano.Equals("") ||
                   !tpplanofechado.Equals("")
               )
            {
                tpplan = !tpplan.Equals("") ? "<tpPlano>" + tpplan + "</tpPlano>" : "";
                planofechado = !planofechado.Equals("") ? "<planoFechado>" + planofechado.Substring(0, 1) + "</planoFechado>" : "<planoFechado>0</planoFechado>";
                cnpajplano = !cnpajplano.Equals("") ? "<cnpjPlano>" + cnpajplano + "</cnpjPlano>" : "";
                tpplanofechado = !tpplanofechado.Equals("") ? "<tpPlanoFechado>" + tpplanofechado.Substring(0, 1) + "</tpPlanoFechado>" : "";

                // When planoFechado is 0, whether defaulted or read from a value starting with
                // '0', the plan CNPJ and closed-plan type are dropped. For example, an empty flag
                // with a CNPJ set yields a Plano containing only planoFechado 0, plus tpPlano if
                // present.
                if (planofechado.Equals("<planoFechado>0</planoFechado>"))
                {
                    cnpajplano = "";
                    tpplanofechado = "";
                }

                infoplano = "<Plano>"
                            + tpplan
                            + planofechado
                            + cnpajplano
                            + tpplanofechado
                            + "</Plano>";
            }

            // opcaoTributacao is omitted when the tax option's first character is blank or '0'.
            string tagopctrib = !optbl.Trim().Equals("") && !optbl.Equals("0") ? "<opcaoTributacao>" + optbl + "</opcaoTributacao>" : "";

            // Order inside infoPrevPriv is proposal, process, product, the optional plan, then
            // opPrevPriv. opPrevPriv holds the initial balance, the repeated aplic, resg, benef
            // and portabilidade groups in that order, and the final balance.
            string infosaldo = "<infoPrevPriv>"
                                + "<numProposta>" + numproposta + "</numProposta>"
                                + "<numProcesso>" + numprocesso + "</numProcesso>"
                                + "<Produto>"
                                + "<tpProduto>" + tbprod + "</tpProduto>"
                                + tagopctrib
                                + "</Produto>"
                                + infoplano
                                + "<opPrevPriv>"
                                + "<saldoInicial>"
                                + "<vlrPrincipal>" + sdipp + "</vlrPrincipal>"
                                + "<vlrRendimentos>" + sdipr + "</vlrRendimentos>"
                                + "</saldoInicial>"
                                + infoaplic
                                + inforesg
                                + infobenef
                                + infoport
                                + "<saldoFinal>"
                                + "<vlrPrincipal>" + sdfpp + "</vlrPrincipal>"
                                + "<vlrRendimentos>" + sdfpr + "</vlrRendimentos>"
                                + "</saldoFinal>"
                                + "</opPrevPriv>"
                                + "</infoPrevPriv>";


            // The envelope repeats Movimento's fixed ideEvento values and 18-character id padding.
            // Here ideDeclarado carries only tpNI, NI and name. anoMesCaixa is taken from the
            // instance field anomes, not from previdencia.
            tag = "<evento id=\"ID" + LCID.PadLeft(18, '0') + "\">"
                  + "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5\">"
                  + "<evtMovPP id=\"ID" + LCID.PadLeft(18, '0') + "\">"
                  + "<ideEvento><indRetificacao >1</indRetificacao><tpAmb>1</tpAmb><aplicEmi>2</aplicEmi><verAplic>00000000000000000002</verAplic></ideEvento>"
                  + "<ideDeclarante><cnpjDeclarante>" + this.cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</cnpjDeclarante></ideDeclarante>"
                  + "<ideDeclarado>"
                  + "<tpNI>" + oDeclarado.Tpni.ToString() + "</tpNI>"
                  + "<NIDeclarado>" + oDeclarado.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</NIDeclarado>"
                  + "<NomeDeclarado>" + oDeclarado.Nome.ToString() + "</NomeDeclarado>"
                  + "</ideDeclarado>"
                  + "<mesCaixa><anoMesCaixa>" + this.anomes.Replace("/", "") + "</anoMesCaixa>"
                  + infosaldo
                  + "</mesCaixa></evtMovPP></eFinanceira></evento>";

            return tag;
        }
    }
}
