/*
 * Turns prepared DTO dictionaries into the text of two e-Financeira events, built by string
 * concatenation rather than an XML library: Movimento produces an evtMovOpFin record and
 * Previdencia an evtMovPP record. Both read the declarant CNPJ and the cash month from the two
 * public fields, so the caller must set those before either call. Both wrap the event body in an
 * evento element whose id is the caller's LCID left-padded with zeros to 18 characters. Each
 * method reduces its declared-person dictionary to a single record; Movimento does the same with
 * its movement and exchange dictionaries. Each then appends optional blocks only when their source
 * values are non-empty and returns the finished string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace efinanceira.classe {
    /// <summary>
    /// Holds no state besides the two fields below, so one instance can build many events as long
    /// as the fields are reset to each event's declarant and month before the call.
    /// </summary>
    public class geraTagXML {
        /// <summary>
        /// Read by both methods when writing cnpjDeclarante; commas, dots, hyphens, slashes and
        /// spaces are stripped first, so a formatted value such as "12.345-6/7" and "1234567" give
        /// the same output. Left at its default, the element is written empty.
        /// </summary>
        public string cnpj_declarante = "";

        /// <summary>
        /// Used for anoMesCaixa in both events; only slashes are removed, so the caller must supply
        /// the year and month digits in their final order.
        /// </summary>
        public string anomes = "";


        /* MOVIMENTO - OPFin */
        public string Movimento(Dictionary<string, efinanceira.dto.dto_movimento> dicionarioMovimento, string LCID, bool TemMovimento, bool TemCabio, Dictionary<string, efinanceira.dto.dto_declarado> dicionarioDeclarado, Dictionary<string, efinanceira.dto.dto_proprietario> dicionarioProprietarioCompleto, Dictionary<string, efinanceira.dto.dto_cambio> dicionarioCambio) {
            // Each holder is overwritten field by field for every dictionary entry, so after the
            // loops it carries the values of the last entry enumerated; with one entry per
            // dictionary that is simply that entry. An empty dictionary leaves the holder as it
            // was constructed.
            efinanceira.dto.dto_declarado declarado = new efinanceira.dto.dto_declarado();
            efinanceira.dto.dto_cambio cambio = new efinanceira.dto.dto_cambio();
            efinanceira.dto.dto_movimento movimento = new efinanceira.dto.dto_movimento();
            string tag = "";
            if (dicionarioMovimento.Count > 0) {
                foreach (var kvp in dicionarioMovimento) {
                    movimento.Id = kvp.Value.Id;
                    movimento.Idevento = kvp.Value.Idevento;
                    movimento.Idint = kvp.Value.Idint;
                    movimento.Idpat = kvp.Value.Idpat;
                    movimento.Id_declarado = kvp.Value.Id_declarado;
                    movimento.Id_declarante = kvp.Value.Id_declarante;
                    movimento.Anomes = kvp.Value.Anomes;
                    movimento.Cnpjpat = kvp.Value.Cnpjpat;
                    movimento.Codigo = kvp.Value.Codigo;
                    movimento.Codigo_aux = kvp.Value.Codigo_aux;
                    movimento.Dtcassacao = kvp.Value.Dtcassacao;
                    movimento.Dtconcessao = kvp.Value.Dtconcessao;
                    movimento.Dtencerramento = kvp.Value.Dtencerramento;
                    movimento.GeradoXML = kvp.Value.GeradoXML;
                    movimento.Giinint = kvp.Value.Giinint;
                    movimento.Giinpat = kvp.Value.Giinpat;
                    movimento.Nomeint = kvp.Value.Nomeint;
                    movimento.Nomepat = kvp.Value.Nomepat;
                    movimento.Nome_declarado = kvp.Value.Nome_declarado;
                    movimento.Numeroconta = kvp.Value.Numeroconta;
                    movimento.Numniint = kvp.Value.Numniint;
                    movimento.Numprocjud = kvp.Value.Numprocjud;
                    movimento.Numsecao = kvp.Value.Numsecao;
                    movimento.Numsubsecao = kvp.Value.Numsubsecao;
                    movimento.Numtitular = kvp.Value.Numtitular;
                    movimento.Numvara = kvp.Value.Numvara;
                    movimento.Reportavel = kvp.Value.Reportavel;
                    movimento.Subtipoconta = kvp.Value.Subtipoconta;
                    movimento.Tipoconta = kvp.Value.Tipoconta;
                    movimento.Tiponumconta = kvp.Value.Tiponumconta;
                    movimento.Tiporeldecla = kvp.Value.Tiporeldecla;
                    movimento.Totalcredito = kvp.Value.Totalcredito;
                    movimento.Totalcreditom = kvp.Value.Totalcreditom;
                    movimento.Totaldebito = kvp.Value.Totaldebito;
                    movimento.Totaldebitom = kvp.Value.Totaldebitom;
                    movimento.Totalpagacum = kvp.Value.Totalpagacum;
                    movimento.Tpniint = kvp.Value.Tpniint;
                    movimento.TpPagAcum = kvp.Value.TpPagAcum;
                    movimento.Valorultdia = kvp.Value.Valorultdia;
                    movimento.Xml = kvp.Value.Xml;
                    movimento.Moeda = kvp.Value.Moeda;
                    movimento.DataAbertura = kvp.Value.DataAbertura;
                    movimento.FormaAbertura = kvp.Value.FormaAbertura;
                    movimento.Celular = kvp.Value.Celular;
                    movimento.Macadress = kvp.Value.Macadress;
                    movimento.Inatividade = kvp.Value.Inatividade;
                    movimento.NaoDocumentada = kvp.Value.NaoDocumentada;
                }
            }
            // Same last-entry copy; declarado.Id is later compared as a string with each owner's
            // Id_declarado to choose which owners belong to this event.
            foreach (var kvp in dicionarioDeclarado) {
                declarado.Tpdeclarado = kvp.Value.Tpdeclarado;
                declarado.Numnif = kvp.Value.Numnif;
                declarado.Paisnif = kvp.Value.Paisnif;
                declarado.Dtnasc = kvp.Value.Dtnasc;
                declarado.Paisres = kvp.Value.Paisres;
                declarado.Paisnac = kvp.Value.Paisnac;
                declarado.Paisend = kvp.Value.Paisend;
                declarado.Tpni = kvp.Value.Tpni;
                declarado.Numni = kvp.Value.Numni;
                declarado.Nome = kvp.Value.Nome;
                declarado.Endereco = kvp.Value.Endereco;
                declarado.Id = kvp.Value.Id;
                declarado.Tppartsoc = kvp.Value.Tppartsoc;
                declarado.Tpnif = kvp.Value.Tpnif;
                declarado.Motivonotin = kvp.Value.Motivonotin;

                declarado.Inddecpropcrs = kvp.Value.Inddecpropcrs;
                declarado.Tpnome = kvp.Value.Tpnome;



            }

            //cambio
            foreach (var kvp in dicionarioCambio) {
                // Only the three totals of the copied entry are read later, and only when TemCabio
                // is true.
                cambio.Id = kvp.Value.Id;
                cambio.Id_declarado = kvp.Value.Id_declarado;
                cambio.Id_declarante = kvp.Value.Id_declarante;
                cambio.Nome_declarado = kvp.Value.Nome_declarado;
                cambio.Totalcompra = kvp.Value.Totalcompra;
                cambio.Totalvenda = kvp.Value.Totalvenda;
                cambio.Totaltransf = kvp.Value.Totaltransf;


            }

            // o maximo de carateres para o código, conforme Valida-XML (Minuta do XSD) é 18 e pode ser preenchido com zeros a EsquIERDA


            string LCID1 = LCID.PadLeft(18, '0');
            // tpDeclarado is optional: an empty value leaves the element out instead of writing an
            // empty tag.
            string Tagtpdeclarado1 = "";
            if (declarado.Tpdeclarado.ToString().Equals("") == false) {
                Tagtpdeclarado1 = "<tpDeclarado>" + declarado.Tpdeclarado.ToString() + "</tpDeclarado>";
            }

            string TagMotivo;
            TagMotivo = declarado.Motivonotin.ToString();
            if (TagMotivo.Equals("") == false) {
                TagMotivo = "<motivoNoTINReasonB>" + TagMotivo + "</motivoNoTINReasonB>";
            } else {
                TagMotivo = "";
            }

            string Tagtpnif1;
            Tagtpnif1 = declarado.Tpnif.ToString();
            if (Tagtpnif1.Equals("") == false) {
                Tagtpnif1 = "<tpNIF>" + Tagtpnif1 + "</tpNIF>";
            } else {
                Tagtpnif1 = "";
            }

            // The NIF fragment comes from blocoDeclaradoFilhos and is inserted as returned; a null
            // Id is passed as an empty string rather than being dereferenced.
            string Tagnif = blocoDeclaradoFilhos.MontarBlocosNIF(declarado.Id != null ? declarado.Id.ToString() : "", declarado.Numnif, declarado.Paisnif, declarado.Tpnif, declarado.Motivonotin);
            // Slashes and spaces are removed, and the first eight characters are read as day,
            // month and year, so dd/MM/yyyy becomes yyyy-MM-dd; a value shorter than eight
            // characters after stripping gives no DataNasc element.
            string Tagdtnasc1 = declarado.Dtnasc.ToString().Replace("/", "").Replace(" ", "");
            if (Tagdtnasc1.Equals("") == false && Tagdtnasc1.Length >= 8) {
                Tagdtnasc1 = "<DataNasc>" + Tagdtnasc1.Substring(4, 4) + "-" + Tagdtnasc1.Substring(2, 2) + "-" + Tagdtnasc1.Substring(0, 2) + "</DataNasc>";
            } else {
                Tagdtnasc1 = "";
            }

            // Residence and nationality fragments also come from blocoDeclaradoFilhos, keyed by
            // the same Id, with null again turned into an empty string.
            string Tagpaisres1 = blocoDeclaradoFilhos.MontarBlocosPaisResid(declarado.Id != null ? declarado.Id.ToString() : "", declarado.Paisres);

            string Tagpaisnac1 = blocoDeclaradoFilhos.MontarBlocosPaisNacionalidade(declarado.Id != null ? declarado.Id.ToString() : "", declarado.Paisnac);

            string Tagpsociet;
            // Trim runs before the empty test, so a whitespace-only value omits tpPartSocietaria
            // instead of writing blanks inside the tag.
            Tagpsociet = declarado.Tppartsoc.ToString().Trim();
            if (Tagpsociet.Equals("") == false) {
                Tagpsociet = "<tpPartSocietaria>" + Tagpsociet + "</tpPartSocietaria>";
            } else {
                Tagpsociet = "";
            }

            string Taginddecpropcrs;
            // Same trim-then-test rule: the indDeclaracaoPropriaCRS element appears only when the
            // value has visible characters.
            Taginddecpropcrs = declarado.Inddecpropcrs.ToString().Trim();
            if (Taginddecpropcrs.Equals("") == false) {
                Taginddecpropcrs = "<indDeclaracaoPropriaCRS>" + Taginddecpropcrs + "</indDeclaracaoPropriaCRS>";
            } else {
                Taginddecpropcrs = "";
            }

            // The same padded LCID is used for the evento id and the evtMovOpFin id; an LCID of
            // "123" gives ID000000000000000123, and an LCID already 18 characters or longer is
            // left unchanged by PadLeft. The ideEvento values are fixed constants for every event.
            // NIDeclarado uses the same stripping rule as the declarant CNPJ. The ideDeclarado
            // element is left open here so the owner blocks can be appended inside it.
            tag =
    "<evento id=" + "\"ID" + LCID1 + "\"" + ">" +
    "<eFinanceira xmlns = \"http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_3_0\">" +
    "<evtMovOpFin id = " + "\"ID" + LCID1 + "\"" + ">" +

    "<ideEvento>" +
    "<indRetificacao >1</indRetificacao>" +
    "<tpAmb>1</tpAmb>" +
    "<aplicEmi>2</aplicEmi>" +
    "<verAplic>00000000000000000002</verAplic>" +
    "</ideEvento>" +

    "<ideDeclarante>" +
    "<cnpjDeclarante>" + this.cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</cnpjDeclarante>" +
    "</ideDeclarante>" +
    "<ideDeclarado>" +
    "<tpNI>" + declarado.Tpni.ToString() + "</tpNI>" +
    Tagtpdeclarado1 +
    Tagpsociet +

    "<NIDeclarado>" + declarado.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</NIDeclarado>" +

    Tagnif +
    Taginddecpropcrs +
    "<NomeDeclarado>" + System.Security.SecurityElement.Escape(declarado.Nome.ToString()) + "</NomeDeclarado>" +

    Tagdtnasc1 +
    "<Endereco><EnderecoLivre>" + System.Security.SecurityElement.Escape(declarado.Endereco.ToString()) + "</EnderecoLivre>" +
    "<Pais>" + declarado.Paisend.ToString() + "</Pais></Endereco>" +

    Tagpaisres1 +

    Tagpaisnac1;


            // bloco proprietarios

            string TagProp;
            string TagTpni_p;
            string TagNif_p;
            string TagNiproprietario_p;
            string TagPaisnif_p;
            string TagMotivonotin_p;

            string TagInddecpropcrs_p;
            string TagTipoproprietario_p;

            string TagNome_p;
            string TagTpnome_p;
            string TagDtnasc_p;
            string TagEnd_p;
            string TagPaisendereco_p;
            string TagPaisres_p;
            string TagPaisnac_p;
            string TagReportavel_p;

            string Tagproprietarios = "";
            // Every owner whose Id_declarado equals the chosen declared person's Id adds one
            // Proprietarios element, in dictionary enumeration order. No match adds nothing, and
            // the declared person is then closed without owners.
            foreach (var kvp in dicionarioProprietarioCompleto) {
                if (kvp.Value.Id_declarado == declarado.Id.ToString()) {
                    TagTpni_p = kvp.Value.Tpni.ToString().Trim();
                    // The owner's NI is stripped of the same punctuation and spaces as the
                    // declared person's NI, so formatted and digits-only values match.
                    TagNiproprietario_p = kvp.Value.Numni.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");

                    TagNif_p = kvp.Value.Numnif.ToString().Trim();
                    TagPaisnif_p = kvp.Value.Paisnif.ToString().Trim();
                    TagNome_p = kvp.Value.Nome.ToString().Trim();

                    // Unlike the declared person's date, only emptiness is tested here, so a
                    // non-empty value is expected to hold at least eight characters in day, month,
                    // year order once slashes and spaces are removed.
                    TagDtnasc_p = kvp.Value.Dtnasc.ToString().Replace("/", "").Replace(" ", "");
                    if (TagDtnasc_p.Equals("")) {
                        TagDtnasc_p = "";
                    } else {
                        TagDtnasc_p = "<DataNasc>" + TagDtnasc_p.Substring(4, 4) + "-" + TagDtnasc_p.Substring(2, 2) + "-" + TagDtnasc_p.Substring(0, 2) + "</DataNasc>";
                    }


                    TagEnd_p = kvp.Value.Endereco.ToString().Trim();
                    TagPaisendereco_p = kvp.Value.Paisend.ToString().Trim();
                    TagPaisres_p = kvp.Value.Paisres.ToString().Trim();
                    TagPaisnac_p = kvp.Value.Paisnac.ToString().Trim();
                    TagReportavel_p = kvp.Value.Reportavel.ToString().Trim();

                    // tpProprietario is optional and is omitted when the trimmed value is empty.
                    TagTipoproprietario_p = kvp.Value.Tpprop.ToString().Trim();
                    if (TagTipoproprietario_p.Equals("") == false) {
                        TagTipoproprietario_p = "<tpProprietario>" + TagTipoproprietario_p + "</tpProprietario>";
                    } else {
                        TagTipoproprietario_p = "";
                    }

                    // The reason code is only ever placed inside the NIF element built below, so
                    // it is dropped when the owner has no NIF number.
                    TagMotivonotin_p = kvp.Value.Motivo.ToString().Trim();
                    if (TagMotivonotin_p.Equals("") == false) {
                        TagMotivonotin_p = "<motivoNoTINReasonB>" + TagMotivonotin_p + "</motivoNoTINReasonB>";
                    } else {
                        TagMotivonotin_p = "";
                    }

                    // The whole NIF block depends on NumeroNIF alone: with a number,
                    // PaisEmissaoNIF is written even if empty; without one, country and reason are
                    // both discarded.
                    TagNif_p = TagNif_p.Equals("") ? "" : "<NIF><NumeroNIF>" + TagNif_p + "</NumeroNIF><PaisEmissaoNIF>" + TagPaisnif_p + "</PaisEmissaoNIF>" + TagMotivonotin_p + "</NIF>";


                    // Optional elements use the same trim-then-test rule: indDeclaracaoPropriaCRS
                    // and tpNome appear only for non-blank values.
                    TagInddecpropcrs_p = kvp.Value.Inddecpropcrs.ToString().Trim();
                    if (TagInddecpropcrs_p.Equals("") == false) {
                        TagInddecpropcrs_p = "<indDeclaracaoPropriaCRS>" + TagInddecpropcrs_p + "</indDeclaracaoPropriaCRS>";
                    } else {
                        TagInddecpropcrs_p = "";
                    }
                    TagTpnome_p = kvp.Value.Tpnome.ToString().Trim();
                    if (TagTpnome_p.Equals("") == false) {
                        TagTpnome_p = "<tpNome>" + TagTpnome_p + "</tpNome>";
                    } else {
                        TagTpnome_p = "";
                    }

                    // Unlike the optional tags, tpNI, NIProprietario, Nome, Endereco, paisResid,
                    // PaisNacionalidade and Reportavel are always written, so empty source values
                    // produce empty elements rather than missing ones.
                    Tagproprietarios = Tagproprietarios +
      "<Proprietarios>" +
      "<tpNI>" + TagTpni_p + "</tpNI>" +
      "<NIProprietario>" + TagNiproprietario_p + "</NIProprietario>" +
      TagTipoproprietario_p +

      TagNif_p +
      TagInddecpropcrs_p +

      "<Nome>" + TagNome_p + "</Nome>" +
      TagTpnome_p +

      "<Endereco><EnderecoLivre>" + TagEnd_p + "</EnderecoLivre>" +
      "<Pais>" + TagPaisendereco_p + "</Pais></Endereco>" +
      "<paisResid><Pais>" + TagPaisres_p + "</Pais></paisResid>" +
      "<PaisNacionalidade><Pais>" + TagPaisnac_p + "</Pais></PaisNacionalidade>" +

      TagDtnasc_p +
      "<Reportavel><Pais>" + TagReportavel_p + "</Pais></Reportavel>" +
      "</Proprietarios>"
     ;
                }

            }//end foreach`proprietario

            // Closing ideDeclarado only after the owners makes each Proprietarios element a child
            // of the declared person.
            tag = tag + Tagproprietarios + "</ideDeclarado>";

            string TagPagtosAcum;
            TagPagtosAcum = "";

            string Tagpgtoacum1;
            Tagpgtoacum1 = "<PgtosAcum>";
            // With a positive accumulated total, tpPgto is the text before the first hyphen of
            // TpPagAcum, so "12 - text" gives "12". A zero or negative total writes 999 instead,
            // regardless of TpPagAcum.
            if (movimento.Totalpagacum > 0) {
                Tagpgtoacum1 = Tagpgtoacum1 + "<tpPgto>" + movimento.TpPagAcum.Split('-')[0].ToString().Trim() + "</tpPgto>";

            } else {
                Tagpgtoacum1 += "<tpPgto>999</tpPgto>";
            }
            // N2 formats with the thread's current culture and then every dot is removed. Under a
            // Brazilian Portuguese culture 1234.5 becomes "1.234,50" and then "1234,50", so the
            // comma survives as the decimal separator; every other amount in both methods uses the
            // same formatting.
            Tagpgtoacum1 = Tagpgtoacum1 + "<totPgtosAcum>" + movimento.Totalpagacum.ToString("N2").Trim().Replace(".", "") + "</totPgtosAcum></PgtosAcum>";


            string TagConta;
            TagConta = "";
            // The Conta block is built only when TemMovimento is true; otherwise movOpFin may
            // carry just the Cambio block, or nothing when both flags are false.
            if (TemMovimento == true) {
                string Tagreportavel;
                string Tagtipoconta;
                string Tagsubtipoconta;
                string Tagtiponumconta;
                string Tagnumeroconta;
                string Tagtiporeldecla;

                string TagIntermediario;
                Tagreportavel = movimento.Reportavel.ToString().Trim();
                Tagtipoconta = movimento.Tipoconta.ToString().Trim();
                Tagsubtipoconta = movimento.Subtipoconta.ToString().Trim();
                Tagtiponumconta = movimento.Tiponumconta.ToString().Trim();
                Tagnumeroconta = movimento.Numeroconta.ToString().Trim();
                Tagtiporeldecla = movimento.Tiporeldecla.ToString().Trim();


                TagIntermediario = "";
                // The Intermediario block is added only for relation type "4". Its GIIN counts as
                // present if anything remains after removing commas and spaces, and commas are
                // then written as dots.
                if (Tagtiporeldecla.Equals("4")) {
                    string tgintem = "";
                    if (movimento.Giinint.ToString().Trim().Replace(",", "").Replace(" ", "").Equals("") == false) {
                        tgintem = "<GIIN>" + movimento.Giinint.ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                    }

                    string Tagtpniint;
                    Tagtpniint = movimento.Tpniint.ToString().Trim();
                    string Tagnumniint;
                    // The intermediary NI is stripped of punctuation and spaces like the other
                    // identification numbers.
                    Tagnumniint = movimento.Numniint.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                    TagIntermediario =
                    "<Intermediario>" +
                    tgintem +
                    "<tpNI>" + Tagtpniint + "</tpNI>" +
                    "<NIIntermediario>" + Tagnumniint + "</NIIntermediario>" +
                    "</Intermediario>";
                }

                string Tagnotitulares;
                Tagnotitulares = movimento.Numtitular.ToString().Trim();

                string TagDtencerramento;
                // The closing date follows the same day, month, year reading as the birth dates:
                // dd/MM/yyyy becomes yyyy-MM-dd. Any non-empty value must have at least eight
                // characters once slashes and spaces are removed.
                TagDtencerramento = movimento.Dtencerramento.ToString().Trim().Replace("/", "").Replace(" ", "");
                if (TagDtencerramento.Equals("")) {
                    TagDtencerramento = "";
                } else {
                    TagDtencerramento = "<dtEncerramentoConta>" + TagDtencerramento.Substring(4, 4) + "-" + TagDtencerramento.Substring(2, 2) + "-" + TagDtencerramento.Substring(0, 2) + "</dtEncerramentoConta>";
                }


                string TagFundo;
                TagFundo = "";
                // A Fundo block with the fund's CNPJ and optional GIIN is added only for account
                // subtypes 301, 302 and 303; every other subtype omits it.
                if (Tagsubtipoconta.Equals("301") == true || Tagsubtipoconta.Equals("302") == true || Tagsubtipoconta.Equals("303") == true) {
                    string TagFundgiin;

                    TagFundgiin = "";
                    if (movimento.Giinpat.ToString().Trim().Replace(",", "").Replace(" ", "").Equals("") == false) {
                        TagFundgiin = "<GIIN>" + movimento.Giinpat.ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                    }

                    string Tagcnpjpat;
                    Tagcnpjpat = movimento.Cnpjpat.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");

                    TagFundo =
                    "<Fundo>" +
                    TagFundgiin +
                    "<CNPJ>" + Tagcnpjpat + "</CNPJ>" +
                    "</Fundo>";
                }

                string Tagtotalcreditoi, Tagtotaldebitoi, Tagtotalcreditomi, Tagtotaldebitomi, Tagvlrultdiai;
                // All five balance amounts use the culture-dependent N2 rule described for
                // totPgtosAcum.
                Tagtotalcreditoi = movimento.Totalcredito.ToString("N2").Trim().Replace(".", "");
                Tagtotaldebitoi = movimento.Totaldebito.ToString("N2").Trim().Replace(".", "");
                Tagtotalcreditomi = movimento.Totalcreditom.ToString("N2").Trim().Replace(".", "");
                Tagtotaldebitomi = movimento.Totaldebitom.ToString("N2").Trim().Replace(".", "");
                Tagvlrultdiai = movimento.Valorultdia.ToString("N2").Trim().Replace(".", "");

                string TagMoeda, Tagmoeda;
                Tagmoeda = movimento.Moeda.ToString().Replace(" ", "").Replace("|", "");
                TagMoeda = Tagmoeda.Equals("") ? "" : "<moeda>" + Tagmoeda + "</moeda>";
                TagMoeda = "";

                // The pieces are concatenated in a fixed order. BalancoConta precedes PgtosAcum,
                // and both sit inside infoConta after the optional intermediary, closing-date and
                // fund blocks.
                TagConta =
                "<Conta>" +
                TagPagtosAcum +
                "<infoConta>" +
                "<Reportavel><Pais>" + Tagreportavel + "</Pais></Reportavel>" +
                "<tpConta>" + Tagtipoconta + "</tpConta>" +
                "<subTpConta>" + Tagsubtipoconta + "</subTpConta>" +
                "<tpNumConta>" + Tagtiponumconta + "</tpNumConta>" +
                "<numConta>" + Tagnumeroconta + "</numConta>" +
                "<tpRelacaoDeclarado>" + Tagtiporeldecla + "</tpRelacaoDeclarado>" +

                TagMoeda +

                TagIntermediario +
                "<NoTitulares>" + Tagnotitulares + "</NoTitulares>" +

                TagDtencerramento +

                TagFundo +
                "<BalancoConta>" +
                "<totCreditos>" + Tagtotalcreditoi + "</totCreditos>" +
                "<totDebitos>" + Tagtotaldebitoi + "</totDebitos>" +
                "<totCreditosMesmaTitularidade>" + Tagtotalcreditomi + "</totCreditosMesmaTitularidade>" +
                "<totDebitosMesmaTitularidade>" + Tagtotaldebitomi + "</totDebitosMesmaTitularidade>" +
                "<vlrUltDia>" + Tagvlrultdiai + "</vlrUltDia>" +
                "</BalancoConta>" +
                Tagpgtoacum1 +

                "</infoConta>" +
                "</Conta>";
            }
            string TagCambio;
            TagCambio = "";
            // The exchange totals come from the last exchange entry copied above; TemCabio alone
            // decides whether the Cambio block is written.
            if (TemCabio == true) {

                TagCambio =
                "<Cambio>" +
                "<totCompras>" + cambio.Totalcompra.ToString("N2").Replace(".", "") + "</totCompras>" +
                "<totVendas>" + cambio.Totalvenda.ToString("N2").Replace(".", "") + "</totVendas>" +
                "<totTransferencias>" + cambio.Totaltransf.ToString("N2").Replace(".", "") + "</totTransferencias>" +
                "</Cambio>";
            }


            // mesCaixa is appended after ideDeclarado and holds the cash month plus the movement
            // and exchange blocks; the remaining close tags finish the event, evento being the
            // outermost.
            tag =
            tag +
            "<mesCaixa><anoMesCaixa>" + this.anomes.Replace("/", "") + "</anoMesCaixa>" +
            "<movOpFin>" + TagConta + TagCambio + "</movOpFin>" +
            "</mesCaixa>" +
            "</evtMovOpFin>" +
            "</eFinanceira>" +
            "</evento>";



            return tag;
        }




        /* PREVIDENCIA */
        public string Previdencia(efinanceira.dto.dto_previdencia previdencia, string LCID, Dictionary<string, efinanceira.dto.dto_declarado> dicionarioDeclarado, Dictionary<string, efinanceira.dto.dto_aplicacao> dicionarioAplicacao, Dictionary<string, efinanceira.dto.dto_resgate> dicionarioResgate, Dictionary<string, efinanceira.dto.dto_beneficio> dicionarioBeneficio, Dictionary<string, efinanceira.dto.dto_portabilidade> dicionarioPortabilidade) {
            // Only the NI, type, name and the other copied fields of the last declared-person
            // entry are kept; the evtMovPP header below uses just tpNI, NI and name.
            efinanceira.dto.dto_declarado declarado = new efinanceira.dto.dto_declarado();
            string tag = "";
            string descricao;
            foreach (var kvp in dicionarioDeclarado) {
                declarado.Tpdeclarado = kvp.Value.Tpdeclarado;
                declarado.Numnif = kvp.Value.Numnif;
                declarado.Dtnasc = kvp.Value.Dtnasc;
                declarado.Paisres = kvp.Value.Paisres;
                declarado.Paisnac = kvp.Value.Paisnac;
                declarado.Paisend = kvp.Value.Paisend;
                declarado.Tpni = kvp.Value.Tpni;
                declarado.Numni = kvp.Value.Numni;
                declarado.Nome = kvp.Value.Nome;
                declarado.Endereco = kvp.Value.Endereco;
                declarado.Id = kvp.Value.Id;
            }

            string cabecalho;
            cabecalho = "";

            string TagAnomes;
            string TagNumprop;
            string TagNumproc;
            string TagTpproduto;
            string TagOpctrib;
            string TagTpplano;

            string TagSalinicio_p;
            string TagSalinicio_r;
            string TagSalfim_p;
            string TagSalfim_r;

            TagAnomes = previdencia.Anomes.ToString().Replace("/", "");
            TagNumprop = previdencia.Num_proposta.ToString();
            TagNumproc = previdencia.Num_processo.ToString();
            // Product, tax option and plan type keep only their leading characters: two, one and
            // two. A value such as "01 - text" yields "01". Each source value must be at least
            // that long, or Substring throws.
            TagTpproduto = previdencia.Tipo_produto.ToString().Substring(0, 2);
            TagOpctrib = previdencia.OpcTributacao.ToString().Substring(0, 1);
            TagTpplano = previdencia.Tipo_plano.ToString().Substring(0, 2);

            // Opening and closing principal and earnings balances use the same culture-dependent
            // N2 formatting as every other amount.
            TagSalinicio_p = previdencia.Sdiniprin.ToString("N2").Replace(".", "");
            TagSalinicio_r = previdencia.Sdiniren.ToString("N2").Replace(".", "");
            TagSalfim_p = previdencia.Sdfimprin.ToString("N2").Replace(".", "");
            TagSalfim_r = previdencia.Sdfimren.ToString("N2").Replace(".", "");

            /* aplicacao */
            string Tagcnpjpart;
            string TotaisAplicacao;
            TotaisAplicacao = "";
            // Each contribution entry adds one aplic element in enumeration order. The contributor
            // CNPJ is stripped of punctuation and written only when something remains.
            foreach (var kvp in dicionarioAplicacao) {
                Tagcnpjpart = kvp.Value.Cnpjpart.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Trim();
                string Tag_cnpjpart;
                Tag_cnpjpart = Tagcnpjpart.Equals("") ? "" : "<cnpj>" + Tagcnpjpart + "</cnpj>";

                TotaisAplicacao = TotaisAplicacao +
"<aplic>" +
"<vlrContribuicao>" + kvp.Value.Valtotcontri.ToString("N2").Replace(".", "") + "</vlrContribuicao>" +
"<vlrCarregamento>" + kvp.Value.Valtotmanu.ToString("N2").Replace(".", "") + "</vlrCarregamento>" +
"<vlrPartPF>" + kvp.Value.Valpartpf.ToString("N2").Replace(".", "") + "</vlrPartPF>" +
"<vlrPartPJ>" + kvp.Value.Valpartpj.ToString("N2").Replace(".", "") + "</vlrPartPJ>" +
Tag_cnpjpart +

"</aplic>";
            }

            /* resgate */
            string TotasResgate;
            TotasResgate = "";
            // Each withdrawal adds one resg element. numAnosCarencia is also N2-formatted, so five
            // years is written as "5,00" under a Brazilian Portuguese culture.
            foreach (var kvp in dicionarioResgate) {
                TotasResgate = TotasResgate +
"<resg>" +
"<vlrAliquotaIRRF>" + kvp.Value.Valaliqirrf.ToString("N2").Replace(".", "") + "</vlrAliquotaIRRF>" +
"<numAnosCarencia>" + kvp.Value.Anoscaren.ToString("N2").Replace(".", "") + "</numAnosCarencia>" +
"<vlrResgatePrincipal>" + kvp.Value.Valprincipal.ToString("N2").Replace(".", "") + "</vlrResgatePrincipal>" +
"<vlrResgateRendimentos>" + kvp.Value.Valredimento.ToString("N2").Replace(".", "") + "</vlrResgateRendimentos>" +
"<vlrIRRF>" + kvp.Value.Valirrf.ToString("N2").Replace(".", "") + "</vlrIRRF>" +
 "</resg>";
            }

            /* beneficio */
            string TotaisBeneficio;
            TotaisBeneficio = "";
            foreach (var kvp in dicionarioBeneficio) {
                // Each benefit adds one benef element with tpNI fixed at 1. CodReceita keeps the
                // first four characters of Codrec, and NIParticipante strips dots, commas, hyphens
                // and slashes but not spaces.
                TotaisBeneficio = TotaisBeneficio +
"<benef>" +
"<tpNI>1</tpNI>" +//fixo
"<NIParticipante>" + kvp.Value.Cpf.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "") + "</NIParticipante>" +
"<CodReceita>" + kvp.Value.Codrec.ToString().Substring(0, 4) + "</CodReceita>" +
"<PrazoVigencia>" + kvp.Value.Prazo.ToString() + "</PrazoVigencia>" +
"<vlrMensalInicial>" + kvp.Value.Valmensalini.ToString("N2").Replace(".", "") + "</vlrMensalInicial>" +
"<vlrBruto>" + kvp.Value.Valbruto.ToString("N2").Replace(".", "") + "</vlrBruto>" +
"<vlrLiquido>" + kvp.Value.Valliqui.ToString("N2").Replace(".", "") + "</vlrLiquido>" +
"<vlrIRRF>" + kvp.Value.Valiirf.ToString("N2").Replace(".", "") + "</vlrIRRF>" +
"<vlrAliquotaIRRF>" + kvp.Value.Aliqirrf.ToString("N2").Replace(".", "") + "</vlrAliquotaIRRF>" +
"<competenciaPgto>" + kvp.Value.Mesparc.ToString() + "</competenciaPgto>" +


"</benef>";

            }

            /* portabilidade */

            string Tagcnpj;
            string TotaisPortab;
            TotaisPortab = "";
            foreach (var kvp in dicionarioPortabilidade) {
                // Each transfer adds one portabilidade element. indPortabilidade keeps the first
                // character of Indicativo, and the CNPJ is stripped of punctuation and trimmed.
                Tagcnpj = kvp.Value.Cnpj.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Trim();
                TotaisPortab = TotaisPortab +
"<portabilidade>" +
"<indPortabilidade>" + kvp.Value.Indicativo.ToString().Substring(0, 1) + "</indPortabilidade>" +
"<CNPJ>" + Tagcnpj + "</CNPJ>" +
"<CNPB_numProcesso>" + kvp.Value.Cnpb.ToString() + "</CNPB_numProcesso>" +
"<vlrPortabilidade>" + kvp.Value.Valor.ToString("N2").Replace(".", "") + "</vlrPortabilidade>" +
"</portabilidade>";

            }


            /* blocoPlano */
            string TagFechado;
            string cnpjplano;
            string tipofechado;

            TagFechado = previdencia.Planofechado.ToString();
            cnpjplano = previdencia.Cnpjplano.ToString();
            tipofechado = previdencia.Tpplanofechado.ToString();

            string BlocoPlano;
            BlocoPlano = "";

            // The plan CNPJ is stripped before the emptiness test, so a value made only of
            // punctuation and spaces counts as empty.
            cnpjplano = cnpjplano.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
            // The Plano block is left out entirely only when the plan type, the closed-plan flag,
            // the plan CNPJ and the closed-plan type are all empty; any one of them being present
            // produces the block.
            if (TagTpplano.Equals("") && TagFechado.Equals("") && cnpjplano.Equals("") && tipofechado.Equals("")) {

            } else {
                TagTpplano = TagTpplano.Equals("") ? "" : ("<tpPlano>" + TagTpplano + "</tpPlano>");
                // An empty closed-plan flag is written as 0; otherwise only its first character is
                // kept.
                TagFechado = TagFechado.Equals("") ? "<planoFechado>0</planoFechado>" : ("<planoFechado>" + TagFechado.Substring(0, 1) + "</planoFechado>");
                cnpjplano = cnpjplano.Equals("") ? "" : ("<cnpjPlano>" + cnpjplano + "</cnpjPlano>");
                tipofechado = tipofechado.Equals("") ? "" : ("<tpPlanoFechado>" + tipofechado.Substring(0, 1) + "</tpPlanoFechado>");

                // Whenever planoFechado ends up as 0, whether defaulted or read from the data, the
                // plan CNPJ and closed-plan type are dropped, so those two only appear alongside a
                // non-zero flag.
                if (TagFechado.Equals("<planoFechado>0</planoFechado>")) {
                    cnpjplano = "";
                    tipofechado = "";
                }

                BlocoPlano =
"<Plano>" +
TagTpplano + TagFechado + cnpjplano + tipofechado +
"</Plano>";

            }

            string TagOpccontr;
            // opcaoTributacao is written only when the one-character option is neither blank nor
            // "0".
            TagOpccontr = !TagOpctrib.Trim().Equals("") && !TagOpctrib.Equals("0") ? "<opcaoTributacao>" + TagOpctrib + "</opcaoTributacao>" : "";

            string EventoPrev;
            // The opPrevPriv content follows a fixed order: opening balance, every aplic, every
            // resg, every benef, every portabilidade, then closing balance. Empty dictionaries
            // simply contribute nothing between the two balances.
            EventoPrev =
"<infoPrevPriv>" +
"<numProposta>" + TagNumprop + "</numProposta>" +
"<numProcesso>" + TagNumproc + "</numProcesso>" +
"<Produto>" +
"<tpProduto>" + TagTpproduto + "</tpProduto>" +
TagOpccontr +
"</Produto>" +
BlocoPlano +
"<opPrevPriv>" +
"<saldoInicial>" + "<vlrPrincipal>" + TagSalinicio_p + "</vlrPrincipal>" + "<vlrRendimentos>" + TagSalinicio_r + "</vlrRendimentos>" + "</saldoInicial>" +
TotaisAplicacao +
TotasResgate +
TotaisBeneficio +
TotaisPortab +
"<saldoFinal>" + "<vlrPrincipal>" + TagSalfim_p + "</vlrPrincipal>" + "<vlrRendimentos>" + TagSalfim_r + "</vlrRendimentos>" + "</saldoFinal>" +
"</opPrevPriv>" +
"</infoPrevPriv>";
            // The evento wrapper and the evtMovPP id use the same zero-padded LCID rule as
            // Movimento. The namespace here is the v1_2_5 movement-of-private-pension schema,
            // while Movimento writes the v1_3_0 financial-operations schema.
            cabecalho = "<evento id=" + "\"ID" + LCID.PadLeft(18, '0') + "\"" + ">";
            descricao = "http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5";

            // o maximo de carateres para o código, conforme Valida-XML (Minuta do XSD) é 18 e pode ser preenchido com zeros a EsquIERDA
            string LCID1 = LCID.PadLeft(18, '0');
            // The ideEvento constants and the declarant CNPJ stripping match Movimento.
            // ideDeclarado here carries only tpNI, NIDeclarado and NomeDeclarado, and the pension
            // data sits inside mesCaixa after the cash month.
            tag =
    cabecalho +
    "<eFinanceira xmlns=" + "\"" + descricao + "\"" + ">" +
    "<evtMovPP id=" + "\"ID" + LCID1 + "\"" + ">" +
    "<ideEvento>" +
        "<indRetificacao >1</indRetificacao>" +
        "<tpAmb>1</tpAmb>" +
        "<aplicEmi>2</aplicEmi>" +
        "<verAplic>00000000000000000002</verAplic>" +
    "</ideEvento>" +

    "<ideDeclarante>" +
    "<cnpjDeclarante>" + this.cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</cnpjDeclarante>" +
    "</ideDeclarante>" +
    "<ideDeclarado>" +
    "<tpNI>" + declarado.Tpni.ToString() + "</tpNI>" +
    "<NIDeclarado>" + declarado.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</NIDeclarado>" +
    "<NomeDeclarado>" + declarado.Nome.ToString() + "</NomeDeclarado>" +
    "</ideDeclarado>" +
    "<mesCaixa><anoMesCaixa>" + this.anomes.Replace("/", "") + "</anoMesCaixa>" +

    EventoPrev +

    "</mesCaixa>" +
    "</evtMovPP>" +
    "</eFinanceira>" +
    "</evento>";

            return tag;
        }
    }
}
