/*
 * Scans folders of XML files in parallel and builds a dictionary keyed by each evento element's id
 * attribute. The recibos methods read return-status data (cdRetorno, descRetorno, numeroRecibo
 * and, in the streaming version, error details) only from files whose folder path contains
 * "recibos". The lote methods read the declared person's tpNI, NIDeclarado, NomeDeclarado and
 * anoMesCaixa from the other files. The streaming versions open each file with an XmlReader and
 * pass each evento to a Parse helper that consumes exactly that element, while the XDocument
 * versions load whole files. All file workers share one ConcurrentDictionary, and TryAdd keeps the
 * first entry stored for an id.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace efinanceira.ProcessadorXml
{
    public class ExtratorXml
    {

        /// <summary>
        /// Loads every .xml file under the folder, recursively, into a full XDocument. It records
        /// status and receipt data for every evento with a non-blank id, whatever its descRetorno.
        /// </summary>
        public ConcurrentDictionary<string, DadosEvento> ExtrairEventosOLD(string caminhoPasta)
        {
            // Dicionário seguro para uso com Parallel.ForEach
            ConcurrentDictionary<string, DadosEvento> dicionarioEventos = new ConcurrentDictionary<string, DadosEvento>();

            // GetFiles builds the full list before any parsing starts, so a missing folder throws
            // here, outside the per-file try, and escapes the method.
            string[] arquivosXml = Directory.GetFiles(caminhoPasta, "*.xml", SearchOption.AllDirectories);

            // Files run on several threads against the one shared dictionary. When the same id
            // appears in two files, which file's data is kept depends on which thread adds it
            // first.
            Parallel.ForEach(arquivosXml, arquivo =>
            {
                try
                {
                    // Carregar o arquivo XML
                    XDocument xmlDoc = XDocument.Load(arquivo);

                    // Navegar até os IDs dos eventos
                    var eventos = xmlDoc.Descendants().Where(x => x.Name.LocalName == "evento");

                    // Descendants matches evento at any depth, so nested evento elements are also
                    // visited, and each needs its own id.
                    foreach (var evento in eventos)
                    {
                        // Extrair o valor do atributo "id"
                        string? id = evento.Attribute("id")?.Value;

                        // Ignorar eventos sem ID (opcional)
                        if (string.IsNullOrWhiteSpace(id))
                            continue;
                        // status is the first status element anywhere below the event, but
                        // cdRetorno and descRetorno are read only as its direct children. Any
                        // missing piece stays null; the event is still stored.
                        XElement? status = evento.Descendants().FirstOrDefault(x => x.Name.LocalName == "status");
                        string? cdRetorno = status?.Elements().FirstOrDefault(x => x.Name.LocalName == "cdRetorno")?.Value;
                        string? descRetorno = status?.Elements().FirstOrDefault(x => x.Name.LocalName == "descRetorno")?.Value;

                        // Recuperar dados do nó <dadosReciboEntrega>
                        XElement? reciboEntrega = evento.Descendants().FirstOrDefault(x => x.Name.LocalName == "dadosReciboEntrega");
                        string? numeroRecibo = reciboEntrega?.Elements().FirstOrDefault(x => x.Name.LocalName == "numeroRecibo")?.Value;


                        // Criar o objeto DadosEvento
                        var dadosEvento = new DadosEvento

                        {
                            CdRetorno = cdRetorno,
                            DescRetorno = descRetorno,
                            NumeroRecibo= numeroRecibo
                        };

                        // Armazenar os dados no dicionário
                        dicionarioEventos.TryAdd(id, dadosEvento);
                    }
                }
                catch (Exception ex)
                {
                    // XDocument.Load parses the whole file before any event is read, so a
                    // malformed file contributes no events. The error is only written to the
                    // console and the other files continue.
                    Console.WriteLine($"Erro ao processar o arquivo {arquivo}: {ex.Message}");
                }
            });

            return dicionarioEventos;
        }


        /// <summary>
        /// Same extraction as the method above, but only for files inside a folder whose path
        /// contains "recibos".
        /// </summary>
        public ConcurrentDictionary<string, DadosEvento> ExtrairEventosOLD2(string caminhoPasta)
        {
            // Dicionário seguro para uso com Parallel.ForEach
            ConcurrentDictionary<string, DadosEvento> dicionarioEventos = new();

            // Only the directory part is tested, ignoring case: C:\dados\Recibos\lote1\a.xml is
            // kept, while C:\dados\recibos.xml is dropped because its folder is C:\dados. Files
            // are enumerated lazily as the parallel loop pulls them.
            IEnumerable<string> arquivosXml = Directory
                .EnumerateFiles(caminhoPasta, "*.xml", SearchOption.AllDirectories)
                .Where(arquivo => (Path.GetDirectoryName(arquivo) ?? "").IndexOf(
                    "recibos",
                    StringComparison.OrdinalIgnoreCase) >= 0);

            Parallel.ForEach(arquivosXml, arquivo =>
            {
                try
                {
                    // Carregar o arquivo XML
                    XDocument xmlDoc = XDocument.Load(arquivo);

                    // Navegar até os IDs dos eventos
                    var eventos = xmlDoc.Descendants().Where(x => x.Name.LocalName == "evento");

                    foreach (var evento in eventos)
                    {
                        // Extrair o valor do atributo "id"
                        string? id = evento.Attribute("id")?.Value;

                        // Ignorar eventos sem ID (opcional)
                        if (string.IsNullOrWhiteSpace(id))
                            continue;
                        XElement? status = evento.Descendants().FirstOrDefault(x => x.Name.LocalName == "status");
                        string? cdRetorno = status?.Elements().FirstOrDefault(x => x.Name.LocalName == "cdRetorno")?.Value;
                        string? descRetorno = status?.Elements().FirstOrDefault(x => x.Name.LocalName == "descRetorno")?.Value;

                        // Recuperar dados do nó <dadosReciboEntrega>
                        XElement? reciboEntrega = evento.Descendants().FirstOrDefault(x => x.Name.LocalName == "dadosReciboEntrega");
                        string? numeroRecibo = reciboEntrega?.Elements().FirstOrDefault(x => x.Name.LocalName == "numeroRecibo")?.Value;


                        // Criar o objeto DadosEvento
                        var dadosEvento = new DadosEvento

                        {
                            CdRetorno = cdRetorno,
                            DescRetorno = descRetorno,
                            NumeroRecibo = numeroRecibo
                        };

                        // Armazenar os dados no dicionário
                        dicionarioEventos.TryAdd(id, dadosEvento);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Erro ao processar o arquivo {arquivo}: {ex.Message}");
                }
            });

            return dicionarioEventos;
        }

        /// <summary>
        /// Keeps only events whose descRetorno equals "SUCESSO", ignoring case. Other events, and
        /// events with no status, are left out of the result entirely.
        /// </summary>
        public ConcurrentDictionary<string, DadosEvento> ExtrairEventos(string caminhoPasta)
        {
            // Dicionário seguro para uso com Parallel.ForEach
            ConcurrentDictionary<string, DadosEvento> dicionarioEventos = new();

            // Because enumeration is lazy, a missing folder throws once Parallel.ForEach starts
            // pulling paths. That is outside the per-file try, so the exception escapes the
            // method.
            IEnumerable<string> arquivosXml = Directory
                .EnumerateFiles(caminhoPasta, "*.xml", SearchOption.AllDirectories)
                .Where(arquivo => (Path.GetDirectoryName(arquivo) ?? "").IndexOf(
                    "recibos",
                    StringComparison.OrdinalIgnoreCase) >= 0);


            Parallel.ForEach(arquivosXml, arquivo =>
            {
                try
                {
                    XDocument xmlDoc = XDocument.Load(arquivo);

                    var eventos = xmlDoc.Descendants()
                                        .Where(x => x.Name.LocalName == "evento");

                    foreach (var evento in eventos)
                    {
                        string? id = evento.Attribute("id")?.Value;
                        if (string.IsNullOrWhiteSpace(id)) continue;

                        var status = evento.Descendants()
                                           .FirstOrDefault(x => x.Name.LocalName == "status");

                        // descRetorno is read first so that rejected events are dropped before the
                        // other lookups run. status? keeps a missing status element from throwing;
                        // descRetorno stays null and the event is rejected.
                        string? descRetorno = status?
                            .Elements()
                            .FirstOrDefault(x => x.Name.LocalName == "descRetorno")?
                            .Value;

                        // Só prossegue quando descRetorno == "SUCESSO"
                        if (!string.Equals(descRetorno, "SUCESSO", StringComparison.OrdinalIgnoreCase))
                            continue;

                        string? cdRetorno = status?
                            .Elements()
                            .FirstOrDefault(x => x.Name.LocalName == "cdRetorno")?
                            .Value;

                        var reciboEntrega = evento.Descendants()
                                                  .FirstOrDefault(x => x.Name.LocalName == "dadosReciboEntrega");

                        string? numeroRecibo = reciboEntrega?
                            .Elements()
                            .FirstOrDefault(x => x.Name.LocalName == "numeroRecibo")?
                            .Value;

                        var dadosEvento = new DadosEvento
                        {
                            CdRetorno = cdRetorno,
                            DescRetorno = descRetorno,
                            NumeroRecibo = numeroRecibo
                        };

                        // TryAdd never overwrites, so a repeated id keeps whichever successful
                        // event was stored first.
                        dicionarioEventos.TryAdd(id, dadosEvento);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Erro ao processar o arquivo {arquivo}: {ex.Message}");
                }
            });

            return dicionarioEventos;
        }

        /// <summary>
        /// Streams each file with XmlReader instead of loading it whole. It keeps events whose
        /// descRetorno matches opcao, or every event when opcao is "AMBOS", and also collects error
        /// details from ocorrencias.
        /// </summary>
        public ConcurrentDictionary<string, DadosEvento> ExtrairEventos(string caminhoPasta, string opcao)
        {
            var dicionarioEventos = new ConcurrentDictionary<string, DadosEvento>();

            // Besides the recibos folder test, files ending in _crypt.xml are excluded, ignoring
            // case.
            var arquivosXml = Directory
                .EnumerateFiles(caminhoPasta, "*.xml", SearchOption.AllDirectories)
                .Where(arquivo => (Path.GetDirectoryName(arquivo) ?? "").IndexOf("recibos", StringComparison.OrdinalIgnoreCase) >= 0 && !arquivo.EndsWith("_crypt.xml", StringComparison.OrdinalIgnoreCase));

            // Computed once, so each event only needs a bool test when opcao asks for everything.
            bool ambos = string.Equals(opcao, "AMBOS", StringComparison.OrdinalIgnoreCase);

            // Caps the worker count at the number of logical processors.
            var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount };
            // Whitespace and comment nodes are not produced, so the parse loops meet fewer
            // non-element nodes. A DOCTYPE is ignored instead of causing the read to fail.
            var settings = new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true, DtdProcessing = DtdProcessing.Ignore };

            Parallel.ForEach(arquivosXml, parallelOptions, arquivo =>
            {
                try
                {
                    // Each worker opens its own reader, since an XmlReader is forward-only and
                    // tied to one stream.
                    using var reader = XmlReader.Create(arquivo, settings);
                    // ParseEventoRecibo consumes the whole evento and leaves the reader on the
                    // node after it. The loop must not call Read in that branch, or a following
                    // sibling evento would be skipped.
                    while (!reader.EOF)
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "evento")
                            ParseEventoRecibo(reader, opcao, ambos, dicionarioEventos);
                        else if (!reader.Read())
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the XDocument versions, events parsed before a malformed point in the
                    // file are already in the dictionary when this catch runs.
                    Console.WriteLine($"Erro ao processar o arquivo {arquivo}: {ex.Message}");
                }
            });

            return dicionarioEventos;
        }

        /// <summary>
        /// Called with the reader on an evento start tag. It reads forward to that element's
        /// matching end tag, gathering fields from any depth inside it, and then applies the opcao
        /// filter.
        /// </summary>
        private static void ParseEventoRecibo(XmlReader reader, string opcao, bool ambos, ConcurrentDictionary<string, DadosEvento> dic)
        {
            string? id = reader.GetAttribute("id");
            // A self-closing evento has no end tag, so the depth loop below would run on into the
            // following siblings; Skip moves past it instead. Events without an id are skipped
            // whole for the same reason.
            if (string.IsNullOrWhiteSpace(id) || reader.IsEmptyElement) { reader.Skip(); return; }

            string? descRetorno = null, cdRetorno = null, numeroRecibo = null;
            string? tipoErro = null, cdErro = null, localizErro = null, descErro = null;

            // The start tag's depth identifies its own end tag, since nested elements end at
            // greater depths.
            int depth = reader.Depth;
            reader.Read();
            while (!reader.EOF && !(reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth))
            {
                // Text nodes and the end tags of nested wrappers are stepped over. If the stream
                // ends here, the event is abandoned without being added.
                if (reader.NodeType != XmlNodeType.Element) { if (!reader.Read()) return; continue; }
                // The default branch's Read steps into any other element, so wrappers such as
                // status or dadosReciboEntrega are entered and their fields matched wherever they
                // sit. A field appearing twice keeps the last value read.
                switch (reader.LocalName)
                {
                    // ReadElementContentAsString already moves past the field's end tag, so no
                    // extra Read is needed after it.
                    case "descRetorno": descRetorno = reader.ReadElementContentAsString(); break;
                    case "cdRetorno": cdRetorno = reader.ReadElementContentAsString(); break;
                    case "numeroRecibo": numeroRecibo = reader.ReadElementContentAsString(); break;
                    // Signature subtrees are skipped whole, so their contents are never scanned.
                    case "Signature": reader.Skip(); break;
                    case "ocorrencias": ParseOcorrencia(reader, ref tipoErro, ref cdErro, ref localizErro, ref descErro); break;
                    default: reader.Read(); break;
                }
            }
            // Steps past the evento end tag so the caller's loop resumes at the next node.
            if (!reader.EOF) reader.Read();

            // Example: opcao "SUCESSO" keeps an event with descRetorno "sucesso". An event with no
            // descRetorno is kept only when ambos is true.
            if (!ambos && !string.Equals(descRetorno, opcao, StringComparison.OrdinalIgnoreCase)) return;

            dic.TryAdd(id, new DadosEvento
            {
                CdRetorno = cdRetorno,
                DescRetorno = descRetorno,
                NumeroRecibo = numeroRecibo,
                TipoErro = tipoErro,
                CdErro = cdErro,
                LocalizacaoErro = localizErro,
                DescErro = descErro
            });
        }

        /// <summary>
        /// Reader counterpart of ParseEventoRecibo for declaration files. It gathers the declared
        /// person's identification and anoMesCaixa from anywhere inside the evento and always adds
        /// the result, with no status filter.
        /// </summary>
        private static void ParseEventoLote(XmlReader reader, ConcurrentDictionary<string, DadosEventoXML> dic)
        {
            string? id = reader.GetAttribute("id");
            if (string.IsNullOrWhiteSpace(id) || reader.IsEmptyElement) { reader.Skip(); return; }

            string? tpNI = null, niDeclarado = null, nomeDeclarado = null, anoMesCaixa = null;

            int depth = reader.Depth;
            reader.Read();
            while (!reader.EOF && !(reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth))
            {
                if (reader.NodeType != XmlNodeType.Element) { if (!reader.Read()) return; continue; }
                switch (reader.LocalName)
                {
                    case "tpNI": tpNI = reader.ReadElementContentAsString(); break;
                    case "NIDeclarado": niDeclarado = reader.ReadElementContentAsString(); break;
                    case "NomeDeclarado": nomeDeclarado = reader.ReadElementContentAsString(); break;
                    case "anoMesCaixa": anoMesCaixa = reader.ReadElementContentAsString(); break;
                    // The movement and Signature blocks are skipped whole. This saves scanning
                    // them, and it means a tpNI or NomeDeclarado inside one of them is never read.
                    case "Signature":
                    case "movOpFin":
                    case "movPrevPriv":
                    case "aplicacao":
                    case "resgate":
                    case "beneficio":
                    case "portabilidade": reader.Skip(); break;
                    default: reader.Read(); break;
                }
            }
            if (!reader.EOF) reader.Read();

            dic.TryAdd(id, new DadosEventoXML { TpNI = tpNI, NiDeclarado = niDeclarado, NomeDeclarado = nomeDeclarado, AnoMesCaixa = anoMesCaixa });
        }

        /// <summary>
        /// Reads one ocorrencias element and appends its tipo, codigo, localizacaoErroAviso and
        /// descricao to the values already gathered for the event. Several ocorrencias blocks in
        /// one evento therefore accumulate.
        /// </summary>
        private static void ParseOcorrencia(XmlReader reader, ref string? tipoErro, ref string? cdErro, ref string? localizErro, ref string? descErro)
        {
            // A self-closing ocorrencias has no fields and no end tag. Skip steps past it and
            // leaves the accumulated values as they were.
            if (reader.IsEmptyElement) { reader.Skip(); return; }

            int depth = reader.Depth;
            reader.Read();

            string? tipo = null, codigo = null, localiz = null, desc = null;
            while (!reader.EOF)
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth)
                    break;

                if (reader.NodeType != XmlNodeType.Element)
                {
                    if (!reader.Read()) break;
                    continue;
                }

                switch (reader.LocalName)
                {
                    case "tipo": tipo = reader.ReadElementContentAsString(); break;
                    case "codigo": codigo = reader.ReadElementContentAsString(); break;
                    case "localizacaoErroAviso": localiz = reader.ReadElementContentAsString(); break;
                    case "descricao": desc = reader.ReadElementContentAsString(); break;
                    // Any other element is skipped whole, so the four fields count only as direct
                    // children of ocorrencias. A repeated field keeps its last value.
                    default: reader.Skip(); break;
                }
            }
            if (!reader.EOF) reader.Read();

            // Example: an earlier block gave codigo "A" and this one gives "B", so cdErro becomes
            // "A | B". Empty values are not joined, so the four lists can differ in length when a
            // block lacks a field.
            tipoErro = Combine(tipoErro, tipo);
            cdErro = Combine(cdErro, codigo);
            localizErro = Combine(localizErro, localiz);
            descErro = Combine(descErro, desc);
        }

        /// <summary>
        /// Joins the values with " | ". An empty or null incoming value leaves existing unchanged,
        /// and an empty existing value is replaced by incoming, so no leading separator appears.
        /// </summary>
        private static string? Combine(string? existing, string? incoming)
        {
            if (string.IsNullOrEmpty(incoming)) return existing;
            if (string.IsNullOrEmpty(existing)) return incoming;
            return existing + " | " + incoming;
        }


        /// <summary>
        /// XDocument version of the declaration extraction. It picks one folder family by opcao and
        /// reads the person data only from the first element under each evento.
        /// </summary>
        public ConcurrentDictionary<string, DadosEventoXML> ExtraiEventoXMLOLD(string caminhoPasta, string opcao)
        {
            // Dicionário seguro para uso com Parallel.ForEach
            ConcurrentDictionary<string, DadosEventoXML> dicionarioEventos = new ConcurrentDictionary<string, DadosEventoXML>();

            // The comparison with "SUCESSO" is exact and case-sensitive, so any other opcao,
            // including "sucesso", selects folders containing xml_ocorrencia.
            IEnumerable<string> arquivosXml = Directory
                .EnumerateFiles(caminhoPasta, "*.xml", SearchOption.AllDirectories)
                .Where(arquivo => (Path.GetDirectoryName(arquivo) ?? "").IndexOf(
                    opcao.Equals("SUCESSO") ? "xml_sucesso" : "xml_ocorrencia",
                    StringComparison.OrdinalIgnoreCase) >= 0);

            Parallel.ForEach(arquivosXml, arquivo =>
            {
                try
                {
                    // Carregar o arquivo XML
                    XDocument xmlDoc = XDocument.Load(arquivo);

                    // Navegar até os IDs dos eventos
                    var eventos = xmlDoc.Descendants().Where(x => x.Name.LocalName == "evento");

                    foreach (var evento in eventos)
                    {
                        // Extrair o valor do atributo "id"
                        string? id = evento.Attribute("id")?.Value;

                        // Ignorar eventos sem ID (opcional)
                        if (string.IsNullOrWhiteSpace(id))
                            continue;

                        // The first descendant in document order is the evento's first child
                        // element. Events with no child element are skipped.
                        XElement? tot = evento.Descendants().FirstOrDefault();

                        if (tot is null) { continue; }


                        // Only direct children of that first child are read, so data placed deeper
                        // or under a later sibling stays null.
                        string? tpNI = tot.Elements().FirstOrDefault(x => x.Name.LocalName == "tpNI")?.Value;
                        string? niDeclarado = tot.Elements().FirstOrDefault(x => x.Name.LocalName == "NIDeclarado")?.Value;
                        string? nomeDeclarado = tot.Elements().FirstOrDefault(x => x.Name.LocalName == "NomeDeclarado")?.Value;

                        // Criar o objeto DadosEvento
                        var dadosEvento = new DadosEventoXML
                        {
                            TpNI = tpNI,
                            NiDeclarado = niDeclarado,
                            NomeDeclarado = nomeDeclarado
                        };

                        // Armazenar os dados no dicionário
                        dicionarioEventos.TryAdd(id, dadosEvento);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Erro ao processar o arquivo {arquivo}: {ex.Message}");
                }
            });

            return dicionarioEventos;
        }

        /// <summary>
        /// Single-folder form that delegates to the multi-folder overload.
        /// </summary>
        public ConcurrentDictionary<string, DadosEventoXML> ExtraiEventoXML(string caminhoPasta, string opcao)
        {
            return ExtraiEventoXML(new[] { caminhoPasta }, opcao);
        }

        /// <summary>
        /// Reads declaration events from every given folder. It takes every .xml file except
        /// encrypted copies and files in recibos folders, which are the set the recibos methods
        /// read, and parses each evento with ParseEventoLote.
        /// </summary>
        public ConcurrentDictionary<string, DadosEventoXML> ExtraiEventoXML(IEnumerable<string> caminhosPasta, string opcao)
        {
            var dicionarioEventos = new ConcurrentDictionary<string, DadosEventoXML>();

            // Null, blank and missing paths are dropped, so none of them throws. Overlapping
            // folders yield the same file twice; its events are parsed again, but TryAdd keeps the
            // first copy.
            var arquivosXml = caminhosPasta
                .Where(p => !string.IsNullOrWhiteSpace(p) && Directory.Exists(p))
                .SelectMany(p => Directory.EnumerateFiles(p, "*.xml", SearchOption.AllDirectories))
                .Where(arquivo =>
                {
                    if (arquivo.EndsWith("_crypt.xml", StringComparison.OrdinalIgnoreCase)) return false;
                    string dir = Path.GetDirectoryName(arquivo) ?? "";
                    if (dir.IndexOf("recibos", StringComparison.OrdinalIgnoreCase) >= 0) return false;
                    return true;
                });

            var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount };
            var settings = new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true, DtdProcessing = DtdProcessing.Ignore };

            Parallel.ForEach(arquivosXml, parallelOptions, arquivo =>
            {
                try
                {
                    using var reader = XmlReader.Create(arquivo, settings);
                    while (!reader.EOF)
                    {
                        // As in ExtrairEventos, ParseEventoLote leaves the reader past the evento,
                        // so Read is called only when no event was handled.
                        if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "evento")
                            ParseEventoLote(reader, dicionarioEventos);
                        else if (!reader.Read())
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Erro ao processar o arquivo {arquivo}: {ex.Message}");
                }
            });

            return dicionarioEventos;
        }

    }
}
