/*
 * Parses a SOAP reply from the financial-reporting lookup, pulls out the result XML it carries as
 * escaped text, and renders that result as a fixed-width plain-text report. Formatar is the single
 * entry point: it loads the envelope, builds the status header from it, extracts and loads the
 * inner XML, then dispatches on the query-type string to one section formatter. Each section
 * formatter writes the declaring-company block and then numbered records. All field lookups go
 * through Inner and Primeiro, which search by tag name anywhere under a node, so moderate changes
 * in nesting still produce output. The public static NomeDeclarante is the only shared state, and
 * a failure at any parse step yields an error line plus the raw text instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace efinanceira.classe
{
    /// <summary>
    /// Transforma o XML bruto da Consulta REST (SOAP envelope) em texto legivel,
    /// com mensagens amigaveis e dados decodificados a nivel de auditores
    /// fiscais (sem termos tecnicos como cdResposta/NI/tpNI; tipos de pessoa,
    /// situacao e movimento em portugues).
    ///
    /// Se NomeDeclarante vier vazio, o cabecalho omite o nome.
    /// </summary>
    public static class consulta_rest_parser
    {
        /// <summary>
        /// Column width that Linha pads labels to, so values line up: "CNPJ" becomes four letters
        /// plus 14 spaces before ": ". Labels of 18 characters or more are left as they are and
        /// push their value further right.
        /// </summary>
        private const int LARGURA_LABEL = 18;

        /// <summary>
        /// Shared by every call and read by EmitirHeaderDeclarante at format time, so it must hold
        /// the right company name before Formatar runs; a value left from an earlier call appears
        /// in later reports. Null or empty drops the Nome line.
        /// </summary>
        public static string NomeDeclarante;

        // TpMovimentoOperacaoFinanceira
        private static readonly Dictionary<string, string> _tpMov = new Dictionary<string, string>
        {
            { "1", "Op. Financeira" },
            { "2", "Previdencia Privada" },
            { "3", "Op. Financeira Anual" }
        };

        // TpNI
        private static readonly Dictionary<string, string> _tpNI = new Dictionary<string, string>
        {
            { "1", "CPF" },
            { "2", "CNPJ" },
            { "3", "NIF PF" },
            { "4", "NIF PJ" },
            { "5", "Passaporte" },
            { "6", "PIS" },
            { "7", "Identidade Mercosul" },
            { "99", "Sem NI" }
        };

        // Situacao do evento de movimento, lida como veio no XML devolvido.
        private static readonly Dictionary<string, string> _situacaoMov = new Dictionary<string, string>
        {
            { "1", "ATIVO" },
            { "2", "RETIFICADO" },
            { "3", "EXCLUIDO" }
        };

        // SituacaoeFinanceira da lista
        private static readonly Dictionary<string, string> _situacaoLista = new Dictionary<string, string>
        {
            { "1", "Em Andamento" },
            { "2", "Ativa" },
            { "3", "Retificada" },
            { "4", "Excluida" }
        };

        /// <summary>
        /// tipoConsulta picks both the header title and the body formatter, and xmlBruto is the
        /// whole SOAP reply. Bad input never escapes as an exception: each of the two parse steps
        /// returns early with a message and the text that failed, and an unknown query type still
        /// gets the header followed by the inner XML pretty-printed.
        /// </summary>
        public static string Formatar(string tipoConsulta, string xmlBruto)
        {
            // Null and empty replies return before any parsing, so no header is built for them.
            if (string.IsNullOrEmpty(xmlBruto)) return "(resposta vazia)";

            XmlDocument envelope;
            // On an envelope parse failure the parser's message is followed by the full raw reply,
            // so the reader still sees what came back.
            try
            {
                envelope = new XmlDocument();
                envelope.LoadXml(xmlBruto);
            }
            catch (Exception ex)
            {
                return "ERRO ao parsear envelope: " + ex.Message + Environment.NewLine + xmlBruto;
            }

            // The header is built from the envelope before the inner XML is examined, so every
            // later outcome, including both failure paths below, still starts with status,
            // protocol and processing time.
            string cabec = MontarCabecalho(tipoConsulta, envelope);
            // Null here means the result element is missing or its text does not start with "<",
            // as when the service sends only a status.
            string xmlInterno = ExtrairXmlResultado(envelope);

            // With no inner result the whole envelope is shown pretty-printed under the header, so
            // any error details the service put there remain visible.
            if (string.IsNullOrEmpty(xmlInterno))
            {
                return cabec + Environment.NewLine + Environment.NewLine
                    + "Sem resultado de consulta retornado." + Environment.NewLine + Environment.NewLine
                    + "XML bruto:" + Environment.NewLine + IndentXml(xmlBruto);
            }

            XmlDocument inner;
            // A second, independent parse: the inner text becomes its own document, so the section
            // formatters search only the result and never pick up envelope fields.
            try
            {
                inner = new XmlDocument();
                inner.LoadXml(xmlInterno);
            }
            catch (Exception ex)
            {
                return cabec + Environment.NewLine + Environment.NewLine
                    + "ERRO ao parsear XML interno: " + ex.Message + Environment.NewLine + xmlInterno;
            }

            string corpo;
            // The three movement queries share one formatter and differ only in the wording used
            // when nothing is found; these case strings must match those in TipoConsultaLabel.
            switch (tipoConsulta)
            {
                case "informacoes_cadastrais":
                    corpo = FormatarCadastrais(inner);
                    break;
                case "lista_efinanceira":
                    corpo = FormatarLista(inner);
                    break;
                case "informacoes_mov_op_fin":
                    corpo = FormatarMovimento(inner, "Op. Financeira");
                    break;
                case "informacoes_mov_op_fin_anual":
                    corpo = FormatarMovimento(inner, "Op. Financeira Anual");
                    break;
                case "informacoes_mov_pp":
                    corpo = FormatarMovimento(inner, "Previdencia Privada");
                    break;
                case "informacoes_intermediario":
                    corpo = FormatarIntermediario(inner);
                    break;
                case "informacoes_patrocinado":
                    corpo = FormatarPatrocinado(inner);
                    break;
                case "informacoes_rerct":
                    corpo = FormatarRerct(inner);
                    break;
                // Unknown query types fall back to the pretty-printed inner XML so nothing
                // returned is lost.
                default:
                    corpo = IndentXml(xmlInterno);
                    break;
            }

            // Header and body are separated by one blank line, because the header ends without a
            // newline while the section formatters end with one from AppendLine.
            return cabec + Environment.NewLine + Environment.NewLine + corpo;
        }

        // ============================================================
        // CABECALHO COMUM
        // ============================================================
        private static string MontarCabecalho(string tipoConsulta, XmlDocument envelope)
        {
            string label = TipoConsultaLabel(tipoConsulta);
            // Inner on a document returns the text of the first matching element anywhere in the
            // envelope, or an empty string when absent, so missing fields just drop their optional
            // lines below.
            string cdResp = Inner(envelope, "cdResposta");
            string descRet = Inner(envelope, "descRetorno");
            string protoc = Inner(envelope, "protocoloConsulta");
            string dhProc = Inner(envelope, "dhProcessamento");
            // Two element names are accepted for the processing time; the first non-empty one
            // wins.
            if (string.IsNullOrEmpty(dhProc)) dhProc = Inner(envelope, "dataHoraProcessamento");

            var sb = new StringBuilder();
            sb.AppendLine("====================================================================");
            sb.AppendLine("  CONSULTA: " + label);
            sb.AppendLine("====================================================================");
            // The status line is always written, even when cdResposta is missing, in which case it
            // reads "cdResposta=?". With code "3" and a description "ok" it reads "PROCESSADA -
            // ok".
            sb.AppendLine(Linha("Status", DescreverCdResposta(cdResp)
                + (string.IsNullOrEmpty(descRet) ? "" : " - " + descRet)));
            if (!string.IsNullOrEmpty(protoc)) sb.AppendLine(Linha("Protocolo", protoc));
            if (!string.IsNullOrEmpty(dhProc)) sb.AppendLine(Linha("Processamento", FormatarDataHora(dhProc)));
            // Append rather than AppendLine: the closing rule has no trailing newline, and
            // Formatar adds the blank line that follows.
            sb.Append("--------------------------------------------------------------------");
            return sb.ToString();
        }

        /// <summary>
        /// cdResposta em portugues (nao em codigo). Codigo desconhecido cai
        /// no texto generico.
        /// </summary>
        private static string DescreverCdResposta(string cd)
        {
            // Values arrive already trimmed by Inner; any code outside this list is shown raw
            // after "cdResposta=", and an empty one as "?".
            switch (cd)
            {
                case "1": return "EM PROCESSAMENTO";
                case "2": return "CONSULTA INVALIDA";
                case "3": return "PROCESSADA";
                case "4": return "OCORRENCIAS NA CONSULTA";
                case "5": return "LOTE NAO ENCONTRADO";
                case "9": return "ERRO INTERNO";
                default: return "cdResposta=" + (string.IsNullOrEmpty(cd) ? "?" : cd);
            }
        }

        private static string TipoConsultaLabel(string tipo)
        {
            // Unknown types fall back to the raw query-type string as the title; a null type
            // yields an empty title after "CONSULTA: ".
            switch (tipo)
            {
                case "informacoes_cadastrais": return "Informacoes Cadastrais";
                case "lista_efinanceira": return "Lista e-Financeira";
                case "informacoes_mov_op_fin": return "Mov. Operacao Financeira";
                case "informacoes_mov_op_fin_anual": return "Mov. Operacao Financeira Anual";
                case "informacoes_mov_pp": return "Mov. Previdencia Privada";
                case "informacoes_intermediario": return "Intermediario";
                case "informacoes_patrocinado": return "Patrocinado";
                case "informacoes_rerct": return "RERCT";
                default: return tipo;
            }
        }

        /// <summary>
        /// Uses the text of the first xmlResultadoConsulta element only when, after leading
        /// whitespace, it starts like markup; InnerText has already unescaped the entities, so the
        /// result can go straight to LoadXml. Any exception is swallowed and reported as null,
        /// which Formatar treats as no result.
        /// </summary>
        private static string ExtrairXmlResultado(XmlDocument envelope)
        {
            try
            {
                XmlNodeList nodes = envelope.GetElementsByTagName("xmlResultadoConsulta");
                if (nodes.Count > 0)
                {
                    string txt = nodes[0].InnerText;
                    if (!string.IsNullOrEmpty(txt) && txt.TrimStart().StartsWith("<"))
                        return txt;
                }
            }
            catch { }
            return null;
        }

        // ============================================================
        // CADASTRAIS — resultado em <informacoesCadastrais>
        // ============================================================
        private static string FormatarCadastrais(XmlDocument doc)
        {
            // The declaring company's CNPJ is searched across the whole result, independent of the
            // informacoesCadastrais block.
            string cnpjDecl = Inner(doc, "cnpjEmpresaDeclarante");
            XmlNode info = Primeiro(doc, "informacoesCadastrais");
            // numeroRecibo and id are taken as the first such elements anywhere in the document,
            // whichever block they sit in.
            string numRecibo = Inner(doc, "numeroRecibo");
            string id = Inner(doc, "id");

            var sb = new StringBuilder();
            EmitirHeaderDeclarante(sb, cnpjDecl);

            // Without the block a placeholder line is written instead, but the event section below
            // still prints, with "-" for missing values.
            if (info != null)
            {
                sb.AppendLine("--- Dados Cadastrais ---");
                // Inner on a node checks direct children first and then any descendant, so these
                // fields are found even if nested one level deeper.
                sb.AppendLine(Linha("CNPJ", FormatarCnpj(Inner(info, "cnpj"))));
                string giin = Inner(info, "giin");
                // GIIN is optional and its line is omitted when empty; the other fields always
                // print, showing "-" when absent.
                if (!string.IsNullOrEmpty(giin)) sb.AppendLine(Linha("GIIN", giin));
                sb.AppendLine(Linha("Nome", Inner(info, "nome")));
                sb.AppendLine(Linha("Endereco", Inner(info, "endereco")));
                sb.AppendLine(Linha("Municipio", Inner(info, "municipio")));
                sb.AppendLine(Linha("UF", Inner(info, "uf")));
                sb.AppendLine();
            }
            else
            {
                sb.AppendLine("(sem dados cadastrais retornados)");
                sb.AppendLine();
            }

            sb.AppendLine("--- Evento de Cadastro ---");
            sb.AppendLine(Linha("Numero Recibo", numRecibo));
            sb.AppendLine(Linha("ID Evento", id));
            return sb.ToString();
        }

        // ============================================================
        // LISTA E-FINANCEIRA — cada <informacoesEFinanceira> traz ID de
        // Abertura e ID de Fechamento
        // ============================================================
        private static string FormatarLista(XmlDocument doc)
        {
            string cnpjDecl = Inner(doc, "cnpjEmpresaDeclarante");
            // GetElementsByTagName returns every match at any depth in document order, and its
            // count goes into the section title.
            XmlNodeList items = doc.GetElementsByTagName("informacoesEFinanceira");

            var sb = new StringBuilder();
            EmitirHeaderDeclarante(sb, cnpjDecl);
            sb.AppendLine("--- e-Financeiras (" + items.Count + ") ---");

            // An empty list returns early with the declaring-company block, a zero count and a
            // notice.
            if (items.Count == 0)
            {
                sb.AppendLine("(nenhuma encontrada para os filtros informados)");
                return sb.ToString();
            }

            // Items are numbered from 1 for display; each item's fields are read with Inner on
            // that item, so they come from its own subtree and never from a sibling.
            for (int i = 0; i < items.Count; i++)
            {
                XmlNode e = items[i];
                sb.AppendLine();
                // Both period bounds go through FormatarDataHora; a value that does not parse is
                // printed as received.
                sb.AppendLine("[" + (i + 1) + "] Periodo: " + FormatarDataHora(Inner(e, "dhInicial"))
                    + "  ate  " + FormatarDataHora(Inner(e, "dhFinal")));
                sb.AppendLine(Linha("Situacao", TraduzirSituacaoLista(Inner(e, "situacaoEFinanceira"))));
                // Receipt number and event ID share one value, which is therefore never empty: an
                // empty receipt leaves just "(ID: ...)" and an empty ID leaves "(ID: )", because
                // Linha substitutes "-" only for a wholly empty value.
                sb.AppendLine(Linha("Abertura", Inner(e, "numeroReciboAbertura")
                    + "  (ID: " + Inner(e, "idAbertura") + ")"));
                sb.AppendLine(Linha("Fechamento", Inner(e, "numeroReciboFechamento")
                    + "  (ID: " + Inner(e, "idFechamento") + ")"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Trims the code, then shows a known code with its label and the code itself, so "2" gives
        /// "Ativa (2)"; an unknown code is shown as is and an empty one as "-".
        /// </summary>
        private static string TraduzirSituacaoLista(string codigo)
        {
            string c = (codigo ?? "").Trim();
            string label;
            if (_situacaoLista.TryGetValue(c, out label))
                return label + " (" + c + ")";
            return string.IsNullOrEmpty(c) ? "-" : c;
        }

        // ============================================================
        // MOVIMENTO OP FIN / OP FIN ANUAL / PP
        // ============================================================
        private static string FormatarMovimento(XmlDocument doc, string tipoEsperado)
        {
            // tipoEsperado is used only in the empty-list message; the items are not filtered by
            // movement type, so every informacoesMovimento element returned is listed.
            string cnpjDecl = Inner(doc, "cnpjEmpresaDeclarante");
            XmlNodeList items = doc.GetElementsByTagName("informacoesMovimento");

            var sb = new StringBuilder();
            EmitirHeaderDeclarante(sb, cnpjDecl);
            sb.AppendLine("--- Movimentos (" + items.Count + ") ---");

            if (items.Count == 0)
            {
                sb.AppendLine("(nenhum movimento de " + tipoEsperado + " encontrado para os filtros)");
                return sb.ToString();
            }

            for (int i = 0; i < items.Count; i++)
            {
                XmlNode mov = items[i];
                // Every field is read relative to the current movement, with empty strings for
                // missing elements, which the helpers below turn into "-".
                string tpMov = Inner(mov, "tipoMovimento");
                string tpNI = Inner(mov, "tipoNI");
                string ni = Inner(mov, "NI");
                string anoMes = Inner(mov, "anoMesCaixa");
                string sit = Inner(mov, "situacao");
                string recibo = Inner(mov, "numeroRecibo");
                string id = Inner(mov, "id");

                sb.AppendLine();
                // The title line joins the cash month and the event status: a six-character
                // anoMesCaixa in yyyyMM form with situacao "1" gives "[1] yyyy/MM  -  ATIVO".
                sb.AppendLine("[" + (i + 1) + "] " + FormatarAnoMes(anoMes) + "  -  " + TraduzirSituacaoMov(sit));
                sb.AppendLine(Linha("Tipo Mov.", TraduzirTipoMov(tpMov)));
                // The ID type code both labels the number and chooses its mask: type "1" is masked
                // as a CPF, "2" as a CNPJ, and any other type is printed raw.
                sb.AppendLine(Linha("Declarado", TraduzirTipoNI(tpNI) + ": " + FormatarNI(tpNI, ni)));
                sb.AppendLine(Linha("Recibo", recibo));
                sb.AppendLine(Linha("ID Evento", id));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Status labels are shown without the code; unknown codes pass through unchanged and empty
        /// ones become "-". RERCT events reuse this translation.
        /// </summary>
        private static string TraduzirSituacaoMov(string codigo)
        {
            string c = (codigo ?? "").Trim();
            string label;
            if (_situacaoMov.TryGetValue(c, out label))
                return label;
            return string.IsNullOrEmpty(c) ? "-" : c;
        }

        /// <summary>
        /// Known movement types show label and code, so "2" gives "Previdencia Privada (2)".
        /// </summary>
        private static string TraduzirTipoMov(string codigo)
        {
            string c = (codigo ?? "").Trim();
            string label;
            if (_tpMov.TryGetValue(c, out label))
                return label + " (" + c + ")";
            return string.IsNullOrEmpty(c) ? "-" : c;
        }

        /// <summary>
        /// Unlike the other translators, an empty code becomes the generic "NI" and an unknown one
        /// "Tipo " plus the code, since the result is always followed by ": " and a number.
        /// </summary>
        private static string TraduzirTipoNI(string codigo)
        {
            string c = (codigo ?? "").Trim();
            string label;
            if (_tpNI.TryGetValue(c, out label))
                return label;
            return string.IsNullOrEmpty(c) ? "NI" : ("Tipo " + c);
        }

        // ============================================================
        // INTERMEDIARIO — identificacaoIntermediario/{GIIN, tpNI,
        //   NIIntermediario, numeroRecibo, id}
        // ============================================================
        private static string FormatarIntermediario(XmlDocument doc)
        {
            string cnpjDecl = Inner(doc, "cnpjEmpresaDeclarante");
            // Each identificacaoIntermediario element is one record; here the ID type comes from
            // an element named tpNI, not tipoNI as in movements.
            XmlNodeList items = doc.GetElementsByTagName("identificacaoIntermediario");

            var sb = new StringBuilder();
            EmitirHeaderDeclarante(sb, cnpjDecl);
            sb.AppendLine("--- Intermediarios (" + items.Count + ") ---");

            if (items.Count == 0)
            {
                sb.AppendLine("(nenhum intermediario encontrado para os filtros)");
                return sb.ToString();
            }

            for (int i = 0; i < items.Count; i++)
            {
                XmlNode intermed = items[i];
                string giin = Inner(intermed, "GIIN");
                string tpNI = Inner(intermed, "tpNI");
                string ni = Inner(intermed, "NIIntermediario");
                string recibo = Inner(intermed, "numeroRecibo");
                string id = Inner(intermed, "id");

                sb.AppendLine();
                // GIIN heads each record and is always printed, as "-" when empty.
                sb.AppendLine("[" + (i + 1) + "] GIIN: " + (string.IsNullOrEmpty(giin) ? "-" : giin));
                // The identification line appears only when the type or the number is present, and
                // the number is printed raw, without the CPF/CNPJ mask applied to movements.
                if (!string.IsNullOrEmpty(tpNI) || !string.IsNullOrEmpty(ni))
                    sb.AppendLine(Linha("Identificacao", TraduzirTipoNI(tpNI) + ": "
                        + (string.IsNullOrEmpty(ni) ? "-" : ni)));
                sb.AppendLine(Linha("Recibo", recibo));
                sb.AppendLine(Linha("ID Evento", id));
            }
            return sb.ToString();
        }

        // ============================================================
        // PATROCINADO — identificacaoPatrocinado/{GIIN, CNPJ,
        // numeroRecibo, id} + identificacaoEmpresaDeclarante/GIIN
        // ============================================================
        private static string FormatarPatrocinado(XmlDocument doc)
        {
            string cnpjDecl = Inner(doc, "cnpjEmpresaDeclarante");
            string giinDecl = "";
            // The declaring company's GIIN is read only inside identificacaoEmpresaDeclarante; a
            // document-wide search for GIIN could instead return one belonging to a sponsored
            // record.
            XmlNode idDecl = Primeiro(doc, "identificacaoEmpresaDeclarante");
            if (idDecl != null) giinDecl = Inner(idDecl, "GIIN");

            XmlNodeList items = doc.GetElementsByTagName("identificacaoPatrocinado");

            var sb = new StringBuilder();
            // Passing the GIIN makes the header add a GIIN line, which is skipped when the value
            // is empty.
            EmitirHeaderDeclarante(sb, cnpjDecl, giinDecl);
            sb.AppendLine("--- Patrocinados (" + items.Count + ") ---");

            if (items.Count == 0)
            {
                sb.AppendLine("(nenhum patrocinado encontrado para os filtros)");
                return sb.ToString();
            }

            for (int i = 0; i < items.Count; i++)
            {
                XmlNode pat = items[i];
                string giin = Inner(pat, "GIIN");
                string cnpj = Inner(pat, "CNPJ");
                string recibo = Inner(pat, "numeroRecibo");
                string id = Inner(pat, "id");

                sb.AppendLine();
                // CNPJ heads each record and is masked only when it has exactly 14 characters.
                sb.AppendLine("[" + (i + 1) + "] CNPJ: " + FormatarCnpj(cnpj));
                if (!string.IsNullOrEmpty(giin))
                    sb.AppendLine(Linha("GIIN", giin));
                sb.AppendLine(Linha("Recibo", recibo));
                sb.AppendLine(Linha("ID Evento", id));
            }
            return sb.ToString();
        }

        // ============================================================
        // RERCT — listagem defensiva por elemento-evento com os campos
        // conhecidos que estiverem presentes
        // ============================================================
        private static string FormatarRerct(XmlDocument doc)
        {
            string cnpjDecl = Inner(doc, "cnpjEmpresaDeclarante");
            // The event element name is tried in three spellings in turn, and the first that
            // yields any element is used. The last fallback, "evento", is generic, so when neither
            // specific name is present every element of that name is listed as a RERCT event.
            XmlNodeList items = doc.GetElementsByTagName("informacoesRerct");
            if (items.Count == 0) items = doc.GetElementsByTagName("informacoesRERCT");
            if (items.Count == 0) items = doc.GetElementsByTagName("evento");

            var sb = new StringBuilder();
            EmitirHeaderDeclarante(sb, cnpjDecl);
            sb.AppendLine("--- Eventos RERCT (" + items.Count + ") ---");

            if (items.Count == 0)
            {
                sb.AppendLine("(nenhum evento RERCT encontrado para os filtros)");
                return sb.ToString();
            }

            for (int i = 0; i < items.Count; i++)
            {
                XmlNode evt = items[i];
                sb.AppendLine();
                // Only the index is written as a title; the fields below are optional and
                // AddSeTiver skips empty ones, so a record may show little more than its number.
                sb.AppendLine("[" + (i + 1) + "]");
                AddSeTiver(sb, "ideEvento", Inner(evt, "ideEventoRerct"));
                // TraduzirSituacaoMov returns "-" for an empty status, which AddSeTiver counts as
                // a value, so the Situacao line always appears.
                AddSeTiver(sb, "Situacao", TraduzirSituacaoMov(Inner(evt, "situacao")));
                AddSeTiver(sb, "Recibo", Inner(evt, "numeroRecibo"));
                AddSeTiver(sb, "ID Evento", Inner(evt, "id"));

                string tpDecl = Inner(evt, "tipoInscricaoDeclarado");
                string niDecl = Inner(evt, "numeroInscricaoDeclarado");
                // Printed when either part is present, with the number raw; if only the type is
                // present the line ends in ": " with nothing after it, because the concatenated
                // value is never empty and Linha's "-" substitution does not apply.
                if (!string.IsNullOrEmpty(tpDecl) || !string.IsNullOrEmpty(niDecl))
                    sb.AppendLine(Linha("Declarado", TraduzirTipoNI(tpDecl) + ": " + niDecl));

                string tpTit = Inner(evt, "tipoInscricaoTitular");
                string niTit = Inner(evt, "numeroInscricaoTitular");
                if (!string.IsNullOrEmpty(tpTit) || !string.IsNullOrEmpty(niTit))
                    sb.AppendLine(Linha("Titular", TraduzirTipoNI(tpTit) + ": " + niTit));

                string cpfBF = Inner(evt, "cpfBeneficiarioFinal");
                // The beneficiary CPF gets the 11-character mask; other lengths print as received.
                if (!string.IsNullOrEmpty(cpfBF))
                    sb.AppendLine(Linha("Beneficiario", FormatarCpf(cpfBF)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes a padded line only for a non-empty value, where Linha alone would print "-".
        /// </summary>
        private static void AddSeTiver(StringBuilder sb, string label, string valor)
        {
            if (!string.IsNullOrEmpty(valor))
                sb.AppendLine(Linha(label, valor));
        }

        // ============================================================
        // COMUM
        // ============================================================

        /// <summary>
        /// Bloco "Empresa Declarante" em todo resultado.
        /// Se NomeDeclarante estiver vazio, o Nome e omitido.
        /// </summary>
        private static void EmitirHeaderDeclarante(StringBuilder sb, string cnpj, string giin = null)
        {
            // Common opening block of every section. The CNPJ line always prints, as "-" when the
            // company CNPJ is missing; Nome comes from the shared NomeDeclarante and GIIN only
            // from the caller.
            sb.AppendLine("--- Empresa Declarante ---");
            sb.AppendLine(Linha("CNPJ", FormatarCnpj(cnpj)));
            if (!string.IsNullOrEmpty(NomeDeclarante))
                sb.AppendLine(Linha("Nome", NomeDeclarante));
            if (!string.IsNullOrEmpty(giin))
                sb.AppendLine(Linha("GIIN", giin));
            // The trailing blank line separates this block from the section title that follows.
            sb.AppendLine();
        }

        private static string Linha(string label, string valor)
        {
            // Pads the label to LARGURA_LABEL and joins it to the value with ": ", substituting
            // "-" for a null or empty value: ("UF", "") gives "UF" plus 16 spaces, then ": -". A
            // null label becomes an all-space label field.
            string l = label ?? "";
            if (l.Length < LARGURA_LABEL) l = l.PadRight(LARGURA_LABEL);
            return l + ": " + (string.IsNullOrEmpty(valor) ? "-" : valor);
        }

        /// <summary>
        /// Primeiro elemento com esse nome; num no que nao e o documento,
        /// so entre os descendentes dele.
        /// </summary>
        private static XmlNode Primeiro(XmlNode raiz, string nome)
        {
            // On a document the search covers the whole tree and returns the first match in
            // document order.
            XmlDocument doc = raiz as XmlDocument;
            if (doc != null)
            {
                XmlNodeList all = doc.GetElementsByTagName(nome);
                return all.Count > 0 ? all[0] : null;
            }
            // For any other node, all matching elements of the owner document are scanned and the
            // first lying below raiz is returned; raiz itself never matches, since EhDescendente
            // starts from the candidate's parent. A null node, or one without an owner document,
            // gives null.
            XmlDocument owner = raiz != null ? raiz.OwnerDocument : null;
            if (owner != null)
            {
                XmlNodeList all = owner.GetElementsByTagName(nome);
                for (int i = 0; i < all.Count; i++)
                {
                    if (EhDescendente(all[i], raiz))
                        return all[i];
                }
            }
            return null;
        }

        private static string Inner(XmlNode raiz, string nome)
        {
            XmlNode n;
            // Unlike Primeiro, a non-document root prefers a direct child, and only when none
            // matches falls back to the first descendant in document order.
            XmlDocument doc = raiz as XmlDocument;
            if (doc != null)
            {
                XmlNodeList all = doc.GetElementsByTagName(nome);
                n = all.Count > 0 ? all[0] : null;
            }
            else
            {
                // FilhoDireto also matches on local name, so a prefixed child such as "ns:id" is
                // found by "id", while the descendant fallback uses GetElementsByTagName, which
                // compares the qualified name.
                n = FilhoDireto(raiz, nome);
                if (n == null && raiz != null && raiz.OwnerDocument != null)
                {
                    XmlNodeList all = raiz.OwnerDocument.GetElementsByTagName(nome);
                    for (int i = 0; i < all.Count; i++)
                    {
                        if (EhDescendente(all[i], raiz)) { n = all[i]; break; }
                    }
                }
            }
            // Returns the trimmed text of the match, including the text of all its descendants, or
            // an empty string when nothing matches; callers rely on never receiving null.
            return n != null ? n.InnerText?.Trim() ?? "" : "";
        }

        private static XmlNode FilhoDireto(XmlNode pai, string nome)
        {
            if (pai == null) return null;
            foreach (XmlNode child in pai.ChildNodes)
            {
                // Checking both LocalName and Name lets an unprefixed name match a child with or
                // without a namespace prefix; text and comment children never match because their
                // names start with "#".
                if (child.LocalName == nome || child.Name == nome)
                    return child;
            }
            return null;
        }

        private static bool EhDescendente(XmlNode candidato, XmlNode ancestral)
        {
            // Walks up from the candidate's parent to the root, so a node is never its own
            // descendant, and a null candidate gives false.
            for (XmlNode p = candidato != null ? candidato.ParentNode : null; p != null; p = p.ParentNode)
            {
                if (p == ancestral) return true;
            }
            return false;
        }

        private static string FormatarCnpj(string cnpj)
        {
            if (string.IsNullOrEmpty(cnpj)) return "-";
            string s = cnpj.Trim();
            // Only exactly 14 characters after trimming are masked, so "AABBBCCCDDDDEE" becomes
            // "AA.BBB.CCC/DDDD-EE"; anything else, including text already punctuated, is returned
            // trimmed.
            if (s.Length != 14) return s;
            return s.Substring(0, 2) + "." + s.Substring(2, 3) + "." + s.Substring(5, 3)
                + "/" + s.Substring(8, 4) + "-" + s.Substring(12, 2);
        }

        private static string FormatarCpf(string cpf)
        {
            if (string.IsNullOrEmpty(cpf)) return "-";
            string s = cpf.Trim();
            // Only exactly 11 characters after trimming are masked, so "AAABBBCCCDD" becomes
            // "AAA.BBB.CCC-DD"; other lengths are returned trimmed.
            if (s.Length != 11) return s;
            return s.Substring(0, 3) + "." + s.Substring(3, 3) + "." + s.Substring(6, 3)
                + "-" + s.Substring(9, 2);
        }

        private static string FormatarNI(string tpNI, string ni)
        {
            if (string.IsNullOrEmpty(ni)) return "-";
            // The type is compared exactly, without trimming; values read through Inner are
            // already trimmed.
            if (tpNI == "1") return FormatarCpf(ni);
            if (tpNI == "2") return FormatarCnpj(ni);
            return ni;
        }

        private static string FormatarAnoMes(string anoMes)
        {
            if (string.IsNullOrEmpty(anoMes)) return "-";
            string s = anoMes.Trim();
            // Six characters are split four plus two with a slash, so "yyyyMM" becomes "yyyy/MM";
            // other lengths are returned trimmed.
            if (s.Length == 6) return s.Substring(0, 4) + "/" + s.Substring(4, 2);
            return s;
        }

        private static string FormatarDataHora(string s)
        {
            if (string.IsNullOrEmpty(s)) return "-";
            DateTime dt;
            // Parsed with the invariant culture so ISO-style timestamps read the same under any
            // regional settings, then shown day-first on a 24-hour clock. With DateTimeStyles.None
            // a value carrying a UTC marker or offset is converted to the machine's local time
            // before display.
            if (DateTime.TryParse(s,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out dt))
                return dt.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            // Text that does not parse is returned unchanged instead of failing.
            return s;
        }

        private static string IndentXml(string xml)
        {
            try
            {
                // XDocument.ToString re-serialises with indentation and leaves out the XML
                // declaration; on a parse failure the input is returned as is, so bad markup never
                // raises an exception here.
                return XDocument.Parse(xml).ToString();
            }
            catch
            {
                return xml;
            }
        }
    }
}
