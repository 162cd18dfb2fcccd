using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Xml;
using System.Threading;
using efinanceira.ProcessadorXml;

namespace efinanceira.classe
{

    /// <summary>
    /// Holds the state of one import run. Apart from the per-thread current holder and the
    /// per-thread XML builder, everything lives in plain instance fields: the ID and code counters
    /// that each accepted line advances, the lookup dictionaries, and flags such as erroDeclarado
    /// and nomeDeclarado, which one block of validaRegistro sets and the next block reads.
    /// </summary>
    public class ImportaCSV
    {
 
        /// <summary>
        /// Every lastID/lastCodigo argument is the highest value already used: each new row first
        /// adds one, so passing 10 makes the next ID 11. The four bloco flags choose which parts of
        /// a line are read and which lookup tables get loaded. When pularLoadAux is true, neither
        /// the layout nor the lookups are read here. The instance then has an empty layout until
        /// CopyAuxFrom fills it in from an instance that did load.
        /// </summary>
        public ImportaCSV(Queue<string> linhas, string arquivoLeitura,StreamWriter twDeclarado,StreamWriter twMovimento,StreamWriter twCambio,StreamWriter twPrevidencia,string IDLayout,int lastIDDeclarado,int lastCodigoDeclarado,int lastIDMovimento,int lastCodigoMovimento,
                   int lastIDCambio,int lastCodigoCambio,int lastIDPrevidencia,int lastCodigoPrevidencia,bool blocoDeclarado,bool blocoMovimento,bool blocoCambio,bool blocoPrevidencia,
                   int lastIDAplicacao,int lastCodigoAplicacao,int lastIDResgate,int lastCodigoResgate,int lastIDBeneficio,int lastCodigoBeneficio,int lastIDPortabilidade,int lastCodigoPortabilidade,
                   StreamWriter twAplicacao,StreamWriter twResgate,StreamWriter twBeneficio,StreamWriter twPortabilidade,StreamWriter twLogs,string id_declarante,string anomes, string cnpjDeclarante,
                   int lastContadorMovimentoXML,int lastContadorPrevidenciaXML,int lastIDPagAcumulado,int lastCodigoPagAcumulado,StreamWriter twPagAcumulado,string tipoGeraXML,
                   string idSeq, string idMisto, string _tipoDB,bool banco_original, bool dataAmericana, bool importaDataNascimento,
                   ConcurrentDictionary<string, DadosEvento> dicRecibosAUX, bool retificacaoAUX, Dictionary<string, string> dicListaExclusaoDeclaradosAUX, bool pularLoadAux = false)
        {
            // The receipt dictionary is kept by reference. When retificacao is true, both XML
            // builders look up "ID" plus a stored event id in it to fetch the receipt number of
            // the event being corrected.
            dicRecibos = dicRecibosAUX;
            retificacao = retificacaoAUX;

            // Keys are a holder-type code followed by the holder number, exactly as read from the
            // line with no masking. validaRegistro returns an empty result for any line whose
            // holder, movement, exchange or pension holder matches, so the whole line is dropped.
            dicListaExclusaoDeclarados = dicListaExclusaoDeclaradosAUX;

            this.banco_original = banco_original;

            // tipoGeraXML picks how event ids are made: "SEQUENCIAL" draws from a counter, and
            // "PERSONALIZADO" uses the first character of idMisto ("1", "2" or "3") to choose a
            // layout of period, holder number or timestamp. Any other value leaves the id empty.
            this.tipoGeraXML = tipoGeraXML;
            this.idSeq = idSeq;
            this.idMisto = idMisto;

            this.linhas = linhas;
            this.twDeclarado = twDeclarado;
            this.twMovimento = twMovimento;
            this.twCambio = twCambio;
            this.twPrevidencia = twPrevidencia;

            this.twAplicacao = twAplicacao;
            this.twResgate = twResgate;
            this.twBeneficio = twBeneficio;
            this.twPortabilidade = twPortabilidade;

            this.twLogs = twLogs;
            this.twPagAcumulado = twPagAcumulado;

            this.arquivoLeitura = arquivoLeitura;

            this.idlayout = IDLayout;

            this.lastIDDeclarado = lastIDDeclarado;
            this.lastCodigoDeclarado = lastCodigoDeclarado;

            this.lastIDMovimento = lastIDMovimento;
            this.lastCodigoMovimento = lastCodigoMovimento;
            this.lastIDPrevidencia = lastIDPrevidencia;
            this.lastCodigoPrevidencia = lastCodigoPrevidencia;
            this.lastIDCambio = lastIDCambio;
            this.lastCodigoCambio = lastCodigoCambio;

            this.lastIDPagAcumulado = lastIDPagAcumulado;
            this.lastCodigoPagAcumulado = lastCodigoPagAcumulado;

            this.lastIDAplicacao = lastIDAplicacao;
            this.lastCodigoAplicacao = lastCodigoAplicacao;
            this.lastIDResgate = lastIDResgate;
            this.lastCodigoResgate = lastCodigoResgate;
            this.lastIDBeneficio = lastIDBeneficio;
            this.lastCodigoBeneficio = lastCodigoBeneficio;
            this.lastIDPortabilidade = lastIDPortabilidade;
            this.lastCodigoPortabilidade = lastCodigoPortabilidade;

            this.blocoDeclarado = blocoDeclarado;
            this.blocoMovimento = blocoMovimento;
            this.blocoPrevidencia = blocoPrevidencia;
            this.blocoCambio = blocoCambio;

            this.id_declarante = id_declarante;
            this.anomes = anomes;
            this.cnpj_declarante = cnpjDeclarante;

            // These two counters feed the SEQUENCIAL event ids. Movement and standalone exchange
            // events share the first one, and pension events use the second.
            this.lastContadorMovimentoXML = lastContadorMovimentoXML;
            this.lastContadorPrevidenciaXML = lastContadorPrevidenciaXML;

            this.tipoDB = _tipoDB;
            this.dataAmericana = dataAmericana;
            this.importaDataNascimento = importaDataNascimento;

            // GetLayout must run before loadTabelasAuxlixares only in the sense that both are
            // needed before validaRegistro. Every column read in validaRegistro goes through
            // idxLayout, and a lookup table left unloaded behaves as empty.
            if (!pularLoadAux)
            {
                GetLayout(idlayout);
                loadTabelasAuxlixares();
            }

            // The validator gets the run's year-month after the field assignments, so it sees the
            // value passed in, not the field's empty default.
            validaDados.anoMesSistema = this.anomes;

        } // end function...

        #region VARIAVEIS PRIVADAS
        /// <summary>
        /// All field-level checks are delegated to this object. Its methods return an empty string,
        /// or a tuple whose first item is empty, when a record passes; otherwise they return the
        /// log text that is written to twLogs.
        /// </summary>
        private ValidaDadosDataLoad validaDados = new ValidaDadosDataLoad();

        // DADOS AUX CSV ORIGEM
        private DataTable dtDeclarado = new DataTable();
        private DataTable dtPais = new DataTable();
        private DataTable dtMovimento = new DataTable();

        /// <summary>
        /// Each thread has its own current holder. No factory is given, so a thread that has not
        /// yet assigned it reads null.
        /// </summary>
        private ThreadLocal<dto.dto_declarado> _tlDtoDeclaradoAUX =
            new ThreadLocal<dto.dto_declarado>();

        /// <summary>
        /// validaRegistro assigns this in every block before any XML is built, and
        /// MontaXMLMovimento reads it to fill ideDeclarado and the owners. Setting it on one thread
        /// and building on another would emit the wrong holder, or fail on null.
        /// </summary>
        public dto.dto_declarado dtoDeclaradoAUX
        {
            get => _tlDtoDeclaradoAUX.Value;
            set => _tlDtoDeclaradoAUX.Value = value;
        }

        /// <summary>
        /// Holders already stored for this declarant, loaded by loadTabelasAuxlixares. When the
        /// holder block is off, validaRegistro receives this as dicionarioDeclBasedados and finds
        /// each movement, exchange or pension holder in it by type code plus comma-masked number.
        /// The NIF, residence and nationality lists are attached to these same objects.
        /// </summary>
        private Dictionary<String, dto.dto_declarado> dicionarioDeclaradoCompleto = new Dictionary<String, dto.dto_declarado>();


        /// <summary>
        /// Passed to validaDeclarado and later turned by UpdateEnderecoDeclarado into one UPDATE
        /// per entry, with the key as holder id and the value as the new address.
        /// </summary>
        private Dictionary<string, string> dicionarioDeclaradoUpadte = new Dictionary<string, string>();

        /// <summary>
        /// Owners of this declarant's entities, loaded only when the movement block is on. They are
        /// also regrouped by holder id into _idxPropPorDeclarado, which is what the XML builder
        /// reads.
        /// </summary>
        private Dictionary<string, dto.dto_proprietario> dicionarioProprietarioCompleto = new Dictionary<string, dto.dto_proprietario>();

        /// <summary>
        /// Maps a holder Id to all of its owners, using an ordinal comparer for exact matching.
        /// MontaXMLMovimento emits one Proprietarios element per list entry, in list order.
        /// </summary>
        private Dictionary<string, List<dto.dto_proprietario>> _idxPropPorDeclarado =
            new Dictionary<string, List<dto.dto_proprietario>>(StringComparer.Ordinal);
        /// <summary>
        /// Country code to description, loaded from the pais table and handed to every validator.
        /// </summary>
        private Dictionary<string, string> dicionarioPais = new Dictionary<string, string>();
        /// <summary>
        /// Movement rows already stored for this declarant and period, handed to validaMovimento.
        /// CopyAuxFrom gives each instance its own copy of this dictionary.
        /// </summary>
        private Dictionary<string, string> dicionarioMovimento = new Dictionary<string, string>();
        /// <summary>
        /// Read in correction runs: MontaXMLMovimento looks it up by the holder's digits-only
        /// number to get the stored event id, then looks up that id in dicRecibos.
        /// </summary>
        private Dictionary<string, string> dicionarioMovimentoIDEvento = new Dictionary<string, string>();
        /// <summary>
        /// Account keys accepted so far from this file. Dictionary.Add throws on a repeated key, so
        /// the catch in validaRegistro shows a second line for the same account in a message box.
        /// </summary>
        private Dictionary<string, string> dicionarioMovArquivo = new Dictionary<string, string>();

        /// <summary>
        /// Exchange rows already stored for this declarant and period, handed to validaCambio.
        /// </summary>
        private Dictionary<string, string> dicionarioMovimentoCambio = new Dictionary<string, string>();
        private Dictionary<string, string> dicionarioPrevidencia = new Dictionary<string, string>();
        /// <summary>
        /// Pension counterpart of dicionarioMovimentoIDEvento, read by MontaXMLPrevidencia in
        /// correction runs.
        /// </summary>
        private Dictionary<string, string> dicionarioPrevidenciaIDEvento = new Dictionary<string, string>();

        /// <summary>
        /// Every pension column for this declarant and period, handed to validaPrevidencia.
        /// </summary>
        private Dictionary<string, dto.dto_previdencia> dicionarioPrevidenciaCompleto = new Dictionary<string, dto.dto_previdencia>();
        /// <summary>
        /// Intermediaries and sponsored entities, looked up by type plus digits and by digits only,
        /// respectively. A match replaces what the line gave with the stored ID, name, GIIN and
        /// number.
        /// </summary>
        private Dictionary<string, dto.dto_intermediario> dicionarioIntermediario = new Dictionary<string, dto.dto_intermediario>();
        private Dictionary<string, dto.dto_patrocinado> dicionarioPatrocinado = new Dictionary<string, dto.dto_patrocinado>();

        /// <summary>
        /// Constructor-supplied exclusion list. An empty list skips all four exclusion checks.
        /// </summary>
        private Dictionary<string, string> dicListaExclusaoDeclarados = new Dictionary<string, string>();

        /// <summary>
        /// One entry per holder Id plus period. The value is the first movement's dictionary key, a
        /// '#', and that movement's event XML. Later accounts for the same pair are spliced into
        /// this XML instead of getting their own event.
        /// </summary>
        private Dictionary<string, string> dicionarioMovimentoPaiXML = new Dictionary<string, string>();
        /// <summary>
        /// Grows by one on every merge into an existing holder-month event during the run, not only
        /// when an account number repeats. Its current value becomes the suffix that makes a
        /// repeated numConta unique.
        /// </summary>
        int countNumconta = 0;

        /// <summary>
        /// Receipt numbers read from the correction file: key is holder number plus yyyyMM with
        /// spaces removed, and value is the receipt. The first occurrence of a key wins.
        /// </summary>
        private Dictionary<string, string> dicListProt = new Dictionary<string, string>();
        #endregion

        #region VARIAVEIS GLOBAIS
        public string tipoGeraXML = "";
        public string idSeq = "";
        public string idMisto = "";

        #endregion
        /// <summary>
        /// Replaced by the constructor's argument; this empty instance only serves until then.
        /// </summary>
        ConcurrentDictionary<string, DadosEvento> dicRecibos = new ConcurrentDictionary<string, DadosEvento>();

        public funcoes funn = new funcoes();

        /// <summary>
        /// When true, every event carries indRetificacao 2 with a receipt number from dicRecibos,
        /// validators are told so, and movement rows get "S" instead of "N" in the output.
        /// </summary>
        bool retificacao = false;

        public string arquivo = "";
        public string id_declarante = "";
        public string nome_declarante = "";
        public string cnpj_declarante = "";

        /// <summary>
        /// countEntrada counts lines queued by lerArquivo. countSaida counts every gravaRegistro
        /// call, including those given an empty result for an excluded line.
        /// </summary>
        public long countEntrada = 0;
        public long countSaida = 0;
        public long countThread = 0;

        public StreamWriter twDeclarado;
        public StreamWriter twMovimento;
        public StreamWriter twPagAcumulado;
        public StreamWriter twCambio;
        public StreamWriter twPrevidencia;

        public StreamWriter twAplicacao;
        public StreamWriter twResgate;
        public StreamWriter twBeneficio;
        public StreamWriter twPortabilidade;

        public StreamWriter twLogs;

        /// <summary>
        /// Not set by the constructor. NIF, residence and nationality rows are written only if a
        /// caller assigns these writers before lerArquivoBuffer runs.
        /// </summary>
        public StreamWriter twNif;
        public StreamWriter twPaisResid;
        public StreamWriter twPaisNacionalidade;

        public string tipoDB;

        public Queue<string> linhas = new Queue<string>();
        public string arquivoLeitura = "";

        public Conexao conn = new Conexao();

        /// <summary>
        /// One row of the layouts table. idxLayout holds each of its columns as an integer, and 0
        /// means the field is absent from the file.
        /// </summary>
        public DataTable dtLayout = new DataTable();
        private int[] idxLayout = new int[0];
        public string idlayout = "";
        /// <summary>
        /// Expected as yyyy/MM: the event-id code strips the '/' or takes characters 2–3 and 5–6,
        /// and the lookup queries compare stored periods with it.
        /// </summary>
        public string anomes = "";
        //DECLARADO
        public int lastIDDeclarado = -1;
        /// <summary>
        /// Starts at -1 if the caller has nothing stored, so the first new holder gets ID 0 and
        /// code "000000000".
        /// </summary>
        public int lastCodigoDeclarado = -1;
        private readonly object _lockTwLogs = new object();

        /// <summary>
        /// Holds the name of the holder last handled on this instance. The holder block sets it
        /// from the file, and the other blocks set it from the stored holder before it goes into
        /// their rows.
        /// </summary>
        public string nomeDeclarado = "";
        //MOVIMENTO
        public int lastIDMovimento = -1;
        /// <summary>
        /// Movement and accumulated-payment counters advance together, one step each for every
        /// accepted account, even when the account has no accumulated payments.
        /// </summary>
        public int lastCodigoMovimento = -1;
        private readonly object _lockTwPagAcumulado = new object();
        public int lastIDPagAcumulado = -1;
        public int lastCodigoPagAcumulado = -1;
        public int lastIDCambio = -1;
        public int lastCodigoCambio = -1;
        //PEVIDENCIA
        public int lastIDPrevidencia = -1;
        public int lastCodigoPrevidencia = -1;
        //VARIAVEIS TABELA APLICACAO
        public int lastIDAplicacao = -1;
        public int lastCodigoAplicacao = -1;
        private readonly object _lockTwAplicacao = new object();

        //VARIAVEIS TABELA RESGATE
        public int lastIDResgate = -1;
        public int lastCodigoResgate = -1;
        private readonly object _lockTwResgate= new object();

        //VARIAVEIS TABELA BENEFICIO
        public int lastIDBeneficio = -1;
        public int lastCodigoBeneficio = -1;
        private readonly object _lockTwBeneficio = new object();

        //VARIAVEIS TABELA PORTABILIDADE
        public int lastIDPortabilidade = -1;
        public int lastCodigoPortabilidade = -1;
        private readonly object _lockTwPortabilidade = new object();

        public int lastContadorMovimentoXML = -1;
        /// <summary>
        /// Separate from the movement counter, so pension events are numbered on their own in
        /// SEQUENCIAL mode.
        /// </summary>
        public int lastContadorPrevidenciaXML = -1;
        private readonly object _lockTwDeclarado = new object();
        private readonly object _lockTwMovimento = new object();
        private readonly object _lockTwCambio = new object();
        private readonly object _lockTwPrevidencia = new object();



        //NIF NACIONALIDADES - nif/paisresid/paisnac
        public int lastIDNif = -1;
        /// <summary>
        /// These three start at -1 and are not constructor arguments. Unless a caller sets them,
        /// the first NIF, residence and nationality rows written get ID 0, and each later row gets
        /// the next number across the whole run.
        /// </summary>
        public int lastIDPaisResid = -1;
        public int lastIDPaisNacionalidade = -1;

        /// <summary>
        /// One reusable builder per thread, starting at 8192 characters. MontaXMLMovimento clears
        /// it on entry and returns its text, so the result must be copied out, as ToString does,
        /// before the next call on the same thread.
        /// </summary>
        private ThreadLocal<StringBuilder> _tlSbMontaXml =
           new ThreadLocal<StringBuilder>(() => new StringBuilder(8192));

        /// <summary>
        /// Each flag enables one part of a line in validaRegistro and one set of lookups in
        /// loadTabelasAuxlixares. With the holder block off, the other blocks look their holder up
        /// in the database dictionary instead of reading it from the line.
        /// </summary>
        public bool blocoDeclarado = false;
        public bool blocoMovimento = false;
        public bool blocoPrevidencia = false;
        public bool blocoCambio = false;

        /// <summary>
        /// Set by whichever block last resolved the holder. The later blocks combine it with
        /// dtoDeclaradoAUX.Id to decide whether to go on.
        /// </summary>
        public bool erroDeclarado = false;
        public string idDeclaradoFind = "";

        /// <summary>
        /// Selects fixed-width reading: idxLayout entries become 1-based start positions, and a
        /// second group of entries holds the field lengths. The layout row then comes from
        /// layouts_original instead of layouts.
        /// </summary>
        public bool banco_original = false;
        /// <summary>
        /// When rotinaRetifica is set and caminhoProtReti names a file, lerArquivoBuffer loads
        /// receipts from it. Stored events then get indRetificacao 2 with those receipts as they
        /// are written.
        /// </summary>
        public bool rotinaRetifica = false;
        public string caminhoProtReti = "";

        /// <summary>
        /// dataAmericana makes a delimited birth date be read as yyyy-MM-dd and turned into
        /// dd/MM/yyyy. importaDataNascimento off leaves birth dates empty on delimited files.
        /// </summary>
        public bool dataAmericana = false;
        public bool importaDataNascimento = false;

        /// <summary>
        /// Filled by lerArquivoBuffer with one elapsed time per phase, named with the prefixes A_,
        /// B_ and C_ in run order. It is cleared at the start of each run.
        /// </summary>
        public List<KeyValuePair<string, TimeSpan>> Telemetria = new List<KeyValuePair<string, TimeSpan>>();

        /// <summary>
        /// Pads to at least minLen digits and keeps only the last maxLen characters. For example,
        /// 42 with 9 and 15 gives "000000042". An int has at most 10 digits, so with maxLen 15 the
        /// cut never applies to the non-negative counters used here.
        /// </summary>
        private static string FormatCodigo(int v, int minLen, int maxLen)
        {
            var s = v.ToString();
            if (s.Length > maxLen) s = s.Substring(s.Length - maxLen);
            if (s.Length < minLen) s = s.PadLeft(minLen, '0');
            return s;
        }

        /// <summary>
        /// Trims, then parses as a long. Anything that is not a whole number, including null,
        /// becomes "0", so the value always lands in the SQL as a bare number. For example, " 17 "
        /// gives "17" and "17a" gives "0".
        /// </summary>
        private static string SqlNumero(string valor)
        {
            long numero;
            return long.TryParse((valor ?? "").Trim(), out numero) ? numero.ToString() : "0";
        }

        /// <summary>
        /// Doubles each apostrophe so the text stays inside a single-quoted SQL literal. For
        /// example, A'B becomes A''B, and null becomes "".
        /// </summary>
        private static string SqlTexto(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }



        /// <summary>
        /// When set, entry n is the line number reported for the n-th line read, counting blank
        /// lines too, so messages can cite positions in a larger original file.
        /// </summary>
        public IReadOnlyList<int> NumerosLinhaOriginais = null;

        /// <summary>
        /// Replaces reading arquivoLeitura as the line source. The file named there is still
        /// measured to size the dictionaries, and a failure there falls back to the default size.
        /// </summary>
        public IEnumerable<string> LinhasOverride = null;


        /// <summary>
        /// Lets an instance built with pularLoadAux skip the database. The layout and most lookups
        /// are shared by reference, so additions made through either instance, such as NIF entries
        /// appended to a shared holder, are seen by both. The movement, exchange and pension
        /// dictionaries that the validators receive are copied instead, so each instance starts
        /// from the master's contents but keeps its own additions.
        /// </summary>
        public void CopyAuxFrom(ImportaCSV master)
        {
            if (master == null) throw new ArgumentNullException(nameof(master));

            dtLayout = master.dtLayout;
            idxLayout = master.idxLayout;

            dicionarioDeclaradoCompleto = master.dicionarioDeclaradoCompleto;
            dicionarioPais = master.dicionarioPais;

            dicionarioProprietarioCompleto = master.dicionarioProprietarioCompleto;

            dicionarioMovimentoIDEvento = master.dicionarioMovimentoIDEvento;
            dicionarioPrevidenciaIDEvento = master.dicionarioPrevidenciaIDEvento;

            dicionarioPrevidenciaCompleto = master.dicionarioPrevidenciaCompleto;
            dicionarioIntermediario = master.dicionarioIntermediario;
            dicionarioPatrocinado = master.dicionarioPatrocinado;
            _idxPropPorDeclarado = master._idxPropPorDeclarado;

            // Shallow copies: the dictionaries are new, but their string values are the same
            // objects.
            dicionarioMovimento = new Dictionary<string, string>(master.dicionarioMovimento);
            dicionarioMovimentoCambio = new Dictionary<string, string>(master.dicionarioMovimentoCambio);
            dicionarioPrevidencia = new Dictionary<string, string>(master.dicionarioPrevidencia);
        }

        /// <summary>
        /// Adds a NIF to a holder's list unless nothing is given or the number-country pair is
        /// already there. The holder's Id is taken at call time, so new holders must already have
        /// their final Id, as validaRegistro ensures.
        /// </summary>
        public void AppendNifSePresente(dto.dto_declarado d, string numero, string pais, string tp, string motivo)
        {

            if (d == null) return;

            string n = (numero ?? "").Trim();
            string p = (pais ?? "").Trim();
            string m = (motivo ?? "").Trim();
            string t = (tp ?? "").Trim();

            // A row with no number but with a reason is still kept. Only when both number and
            // reason are blank is nothing added.
            if (n.Equals("") && m.Equals("")) return;

            // New values are trimmed but stored ones are compared as they are, and the first entry
            // wins. A later line repeating a number and country with a different type or reason
            // changes nothing.
            var list = d.NifList;

            // evita duplicar o mesmo NIF/pais
            for (int i = 0; i < list.Count; i++)
            {
                var x = list[i];
                string nx = x.Numeronif ?? "";
                string px = x.Paisnif ?? "";
                if (nx == n && px == p) return;
            }

            // The entry's own Id stays unset. lerArquivoBuffer gives it the next NIF ID when
            // writing.
            list.Add(new dto.dto_nif
            {
                Id_declarado = d.Id,
                Numeronif = n,
                Paisnif = p,
                Tpnif = t,
                Motivonotinreasonb = m
            });
        }

        /// <summary>
        /// Same rule as for NIFs, keyed on the trimmed country alone: blank countries are ignored
        /// and a repeated country is not added twice.
        /// </summary>
        public void AppendPaisResidSePresente(dto.dto_declarado d, string pais)
        {
            if (d == null) return;
            string p = (pais ?? "").Trim();
            if (p.Equals("")) return;

            var list = d.PaisResidList;
            for (int i = 0; i < list.Count; i++)
            {
                if ((list[i].Pais ?? "") == p) return;
            }

            list.Add(new dto.dto_paisresid
            {
                Id_declarado = d.Id,
                Pais = p
            });
        }

        /// <summary>
        /// Nationality counterpart of AppendPaisResidSePresente, with the same blank and duplicate
        /// rules.
        /// </summary>
        public void AppendPaisNacSePresente(dto.dto_declarado d, string pais)
        {
            if (d == null) return;
            string p = (pais ?? "").Trim();
            if (p.Equals("")) return;

            var list = d.PaisNacionalidadeList;
            for (int i = 0; i < list.Count; i++)
            {
                if ((list[i].Pais ?? "") == p) return;
            }

            list.Add(new dto.dto_paisnacionalidade
            {
                Id_declarado = d.Id,
                Pais = p
            });
        }

        /// <summary>
        /// Loads layout row IDLayout and turns each column into an integer slot of idxLayout. For
        /// delimited files, slot n is the index of field n in the split line. For fixed-width
        /// files, it is a 1-based start position, and another slot holds the length.
        /// </summary>
        public void GetLayout(string IDLayout)
        {
            String sql = "";

            // The layout table depends on banco_original; both queries embed the ID through
            // SqlNumero.
            if (!banco_original)
            {
                sql = @"Select * from layouts where id = " + SqlNumero(IDLayout);
            }
            if (banco_original)
            {
                sql = @"Select * from layouts_original where id = " + SqlNumero(IDLayout);
            }

            // executeQuery's result is checked for null below, so a missing table or row just
            // leaves an empty layout.
            dtLayout = conn.executeQuery(sql);

            if (dtLayout != null && dtLayout.Rows.Count > 0 && dtLayout.Columns.Count > 0)
            {
                var row = dtLayout.Rows[0];
                int cols = dtLayout.Columns.Count;
                idxLayout = new int[cols];

                // Column i of the first row becomes slot i. Only the first row counts, even if the
                // query returns several.
                for (int i = 0; i < cols; i++)
                {
                    var obj = row[i];
                    // Values that are null, non-numeric or beyond the short range become 0. Every
                    // slot read with a "> 0" check then counts as absent, so index 0 of a split
                    // line can never be mapped that way.
                    if (obj != null && obj != DBNull.Value && short.TryParse(obj.ToString(), out short v))
                        idxLayout[i] = v;
                    else
                        idxLayout[i] = 0;
                }
            }
            else
            {
                // With no layout, any later idxLayout[n] read throws IndexOutOfRange, which the
                // catches in validaRegistro report or absorb per block.
                idxLayout = new int[0];
            }
        }

        /// <summary>
        /// Validates one cleaned line for every enabled block and returns nine '|'-terminated
        /// segments in a fixed order, or an empty string when the line's holder is excluded. When
        /// the holder block is on, its result (dtoDeclaradoAUX, erroDeclarado, nomeDeclarado) is
        /// reused by the movement, exchange and pension blocks. When it is off, each block finds
        /// its holder in dicionarioDeclBasedados. Accepted holders, movements, exchange rows and
        /// plans are added to the dictionaries passed in, for lerArquivoBuffer to write after the
        /// last line.
        /// </summary>
        public string validaRegistro(string linha, int posicaoLinha,
                                     Dictionary<String, dto.dto_previdencia> dicionarioPrev,
                                    Dictionary<String, dto.dto_declarado> dicionarioDecl,
                                    Dictionary<String, dto.dto_declarado> dicionarioDeclBasedados,
                                    Dictionary<String, dto.dto_movimento> dicionarioMov,
                                    Dictionary<String, dto.dto_cambio> dicionarioMovCambio)
        {
            /* 
                RESULTADOS 
                
                a[0] = DECLARADO
                a[1] = MOVIMENTO
                a[2] = CAMBIO
                a[3] = PREVIDENCIA
                a[4] = APLICACAO
                a[5] = RESGATE
                a[6] = BENEFICIO
                a[7] = PORTABILIDADE
                a[8] = PAGOS ACUMULADOS

            */
            string a = "";
            // The variables are named out of order: a is segment 0, b 1, d 2, e 3, i 4, k 5, l 6,
            // p 7, and c 8. Each stays "" or becomes "|" unless its block fills it.
            string b = "";
            string c = "";
            string d = "";
            string e = "";
            string i = "";
            string k = "";
            string l = "";
            string p = "";

            // Apostrophes become spaces only in the copy that is split into fields. Using a space
            // keeps every position unchanged. The fixed-width branches cut from the original
            // linha, so quotes survive there.
            string novoDocAux = linha.Replace("'", " ");


            string[] arLinha;

            // Delimited fields are located by idxLayout slot values used as indexes into this
            // array. A slot pointing past the last field throws.
            arLinha = novoDocAux.Split(';');

            if (blocoDeclarado)
            {
                string tpni = "";
                string numni = "";
                string tpdeclarado = "";
                string numnif = "";
                string paisnif = "";
                nomeDeclarado = "";
                string dtnasc = "";
                string endereco = "";
                string paisend = "";
                string paisres = "";
                string paisnac = "";
                string partsoc = "";
                string tpnome = "";
                string tpnif = "";
                string inddecpropcrs = "";
                string motivonotin = "";

                // Delimited holder fields. A bad slot anywhere in this try stops reading at that
                // field; the message box names the line, and the holder is then built from
                // whatever was read.
                if (!banco_original)
                {
                    try
                    {
                        tpni = idxLayout[4] > 0 ? arLinha[idxLayout[4]] : "";
                        // For values longer than one character, all zeros are removed: "01"
                        // becomes "1" (and "10" would also become "1"). A single character is left
                        // as it is.
                        tpni = !tpni.Equals("") && tpni.Length > 1 ? tpni.Replace("0", "") : tpni;

                        numni = idxLayout[5] > 0 ? arLinha[idxLayout[5]] : "";
                        tpdeclarado = idxLayout[6] > 0 ? arLinha[idxLayout[6]] : "";
                        numnif = idxLayout[7] > 0 ? arLinha[idxLayout[7]] : "";
                        paisnif = idxLayout[8] > 0 ? arLinha[idxLayout[8]] : "";
                        // Slot 0 means the column is absent and the field stays empty; the name is
                        // cleaned of special characters before the length cut below.
                        nomeDeclarado = idxLayout[9] > 0 ? funn.RemoveSpecialCharacters(arLinha[idxLayout[9]], true) : "";

                        // For delimited files, slots 80–84 locate these optional columns. The
                        // fixed-width branch reads field lengths from the same slots, so one
                        // layout row cannot serve both formats.
                        partsoc = idxLayout[80] > 0 ? arLinha[idxLayout[80]] : "";
                        tpnome = idxLayout[81] > 0 ? arLinha[idxLayout[81]] : "";
                        tpnif = idxLayout[82] > 0 ? arLinha[idxLayout[82]] : "";
                        inddecpropcrs = idxLayout[83] > 0 ? arLinha[idxLayout[83]] : "";
                        motivonotin = idxLayout[84] > 0 ? funn.RemoveSpecialCharacters(arLinha[idxLayout[84]], true) : "";


                        // Checked before any validation, so an excluded holder's line uses up no
                        // IDs. The key is the stripped type code plus the number as typed in the
                        // file.
                        if (dicListaExclusaoDeclarados.Count > 0)
                        {
                            string ufExclusao = tpni + numni;
                            string codigoUF = "";
                            bool existeUF = dicListaExclusaoDeclarados.TryGetValue(ufExclusao, out codigoUF);

                            if (existeUF)
                            {
                                return "";
                            }
                        }

                        // Names longer than 100 characters keep their first 100.
                        if (nomeDeclarado.Length > 100)
                        {
                            nomeDeclarado = nomeDeclarado.Substring(0, 100);
                        }



                        // A birth date is read only when importaDataNascimento is on; otherwise it
                        // is blanked even if the column exists.
                        if (importaDataNascimento)
                        {
                            dtnasc = idxLayout[10] > 0 ? arLinha[idxLayout[10]] : "";

                            if (dataAmericana)
                            {
                                try
                                {
                                    // yyyy-MM-dd becomes dd/MM/yyyy by taking characters 8–9, 5–6
                                    // and 0–3. Any value shorter than 10 characters throws, and
                                    // the catch leaves the date empty.
                                    dtnasc = dtnasc.Substring(8, 2) + '/' + dtnasc.Substring(5, 2) + '/' + dtnasc.Substring(0, 4);
                                }
                                catch (Exception)
                                {
                                    dtnasc = "";
                                }
                            }
                        }
                        else
                        {
                            dtnasc = "";
                        }

                        endereco = idxLayout[11] > 0 ? funn.RemoveSpecialCharacters(arLinha[idxLayout[11]], true) : "";

                        // The record handed to validaDeclarado ends with '|', so a '|' inside the
                        // address would add a field break.
                        endereco = endereco.Replace("|", "");

                        // A missing address gets this fixed placeholder text, so the holder is not
                        // rejected for an empty address, and the exchange and pension lookups,
                        // which require one, still match later.
                        if (endereco.Equals(""))
                        {
                            endereco = "RUA AVENIDA NUMERO BAIRRO CIDADE CEP";
                        }

                        // Addresses longer than 200 characters keep their first 200.
                        if (endereco.Length > 200)
                        {
                            endereco = endereco.Substring(0, 200);
                        }


                        // A country falls back to "BR" only when its slot is 0; a present but
                        // blank column stays blank.
                        paisend = idxLayout[12] > 0 ? arLinha[idxLayout[12]] : "BR";
                        paisres = idxLayout[13] > 0 ? arLinha[idxLayout[13]] : "BR";
                        paisnac = idxLayout[14] > 0 ? arLinha[idxLayout[14]] : "BR";
                    }
                    catch (Exception)
                    {
                        // Processing continues after the dialog, which blocks this thread until
                        // the user closes it.
                        MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);
                    }
                }

                // Fixed-width holder fields: slots 5–14 are 1-based start positions, and slots
                // 79–88 are lengths. For example, start 20 and length 11 give linha.Substring(19,
                // 11), trimmed.
                if (banco_original)
                {
                    // The number field is read without a "> 0" check, so a layout without it makes
                    // Substring throw out of this method.
                    int posicaoInicial = idxLayout[5];
                    int quantidade = idxLayout[79];
                    numni = linha.Substring(posicaoInicial - 1, quantidade).Trim();

                    // The holder type comes from the trimmed length: 11 characters gives "1", 14
                    // gives "2", and any other length leaves it empty.
                    if (numni.Length == 11)
                    {
                        tpni = "1";
                    }
                    if (numni.Length == 14)
                    {
                        tpni = "2";
                    }


                    posicaoInicial = idxLayout[6];
                    quantidade = idxLayout[80];
                    tpdeclarado = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "";

                    posicaoInicial = idxLayout[7];
                    quantidade = idxLayout[81];
                    numnif = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "";

                    posicaoInicial = idxLayout[8];
                    quantidade = idxLayout[82];
                    paisnif = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "";

                    posicaoInicial = idxLayout[9];
                    quantidade = idxLayout[83];
                    nomeDeclarado = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "";

                    posicaoInicial = idxLayout[10];
                    quantidade = idxLayout[84];
                    // Spaces are removed first. Six digits ddMMyy become dd/MM/19yy, or dd/MM/20yy
                    // when yy is not after the current year; any other length clears the date.
                    dtnasc = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Replace(" ", "").Trim() : "";
                    if (dtnasc.Length == 6)
                    {
                        dtnasc = dtnasc.Substring(0, 2) + '/' + dtnasc.Substring(2, 2) + '/' + (string.CompareOrdinal(dtnasc.Substring(4, 2), DateTime.Now.ToString("yy")) > 0 ? "19" : "20") + dtnasc.Substring(4, 2);
                    }
                    else
                    {
                        dtnasc = "";
                    }

                    posicaoInicial = idxLayout[11];
                    quantidade = idxLayout[85];
                    endereco = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "";

                    posicaoInicial = idxLayout[12];
                    quantidade = idxLayout[86];
                    paisend = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "BR";

                    posicaoInicial = idxLayout[13];
                    quantidade = idxLayout[87];
                    paisres = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "BR";

                    posicaoInicial = idxLayout[14];
                    quantidade = idxLayout[88];
                    paisnac = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "BR";

                    // Fixed-width files carry none of these five fields, so they are left empty.
                    tpnif = "";
                    inddecpropcrs = "";
                    partsoc = "";
                    tpnome = "";
                    motivonotin = "";


                }

                // Only digits and letters are kept from the separators removed here. Padding then
                // restores leading zeros that were lost, for example when a spreadsheet dropped
                // them.
                string numniAUX = numni;
                numniAUX = numniAUX.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();

                if (tpni.Equals("1"))
                {
                    numniAUX = numniAUX.PadLeft(11, '0');
                }
                if (tpni.Equals("2"))
                {
                    numniAUX = numniAUX.PadLeft(14, '0');
                }

                // The mask is applied only at the exact length. For example, "12345678901" with
                // type "1" becomes "123.456.789-01", and a 14-digit number with type "2" becomes
                // "12.345.678/0001-23"-style. Any other type leaves the digits unmasked.
                if (tpni.Equals("1") && numniAUX.Length == 11)
                {
                    numniAUX = numniAUX.Substring(0, 3) + '.' + numniAUX.Substring(3, 3) + '.' + numniAUX.Substring(6, 3) + '-' + numniAUX.Substring(9, 2);
                }
                if (tpni.Equals("2") && numniAUX.Length == 14)
                {
                    numniAUX = numniAUX.Substring(0, 2) + '.' + numniAUX.Substring(2, 3) + '.' + numniAUX.Substring(5, 3) + '/' + numniAUX.Substring(8, 4) + '-' + numniAUX.Substring(12, 2);
                }

                //DECLARADO
                string linhaDeclarado = "-1;" +
                                        "000000000;" +
                                        id_declarante + ";" +
                                        nome_declarante + ";" +
                                        tpni + ";" + //tp ni
                                        numniAUX.Replace(".", ",") + ";" + //num ni
                                        tpdeclarado + ";" + //tpdeclarado
                                        numnif + ";" + //numnif
                                        paisnif + ";" + //paisnif
                                        nomeDeclarado + ";" + //nome
                                        dtnasc + ";" + //dtnasc
                                        endereco + ";" + //endereco
                                        paisend + ";" + //paisend
                                        paisres + ";" + //paisres
                                        paisnac + ";" + //paisnac
                                        partsoc + ";" + //partsoc
                                        tpnome + ";" + //tpnome
                                        tpnif + ";" + //tpnif
                                        inddecpropcrs + ";" + //inddecpropcrs
                                        motivonotin + "|" //motivoNoTINReasonB
                ;


                // The record validated above uses -1 and nine zeros as ID and code, because real
                // values are drawn only after it passes, so a rejected holder uses up no ID. The
                // key is the type code plus the dotted mask, for example "1" + "123.456.789-01".
                string keyvalueDeclarado = tpni + numniAUX;

                dto.dto_declarado retDeclarado = new dto.dto_declarado();
                // dicionarioDecl holds only holders added earlier in this run, so the first line
                // for a person is validated and any later line reuses that result.
                Boolean loadDeclarado = dicionarioDecl.TryGetValue(keyvalueDeclarado, out retDeclarado);

                if (!loadDeclarado)
                {
                    // The validator also receives the stored holders and the address-update
                    // dictionary. Its tuple carries an error text, empty on success, and a holder
                    // object.
                    Tuple<String, dto.dto_declarado> tuple = validaDados.validaDeclarado(linhaDeclarado, posicaoLinha.ToString(), dicionarioPais, dicionarioDeclaradoCompleto, dicionarioDeclaradoUpadte);

                    if (tuple.Item1.Equals(""))
                    {
                        //ATUALIZO EM MEMORIA O DICIONARIO
                        lastIDDeclarado = lastIDDeclarado + 1;
                        // For example, 41 becomes 42, and its code becomes "000000042".
                        lastCodigoDeclarado = lastCodigoDeclarado + 1;


                        linhaDeclarado = lastIDDeclarado.ToString() + ";" +
                                        lastCodigoDeclarado.ToString().PadLeft(9, '0') + ";" +
                                        id_declarante + ";" +
                                        nome_declarante + ";" +
                                        tpni + ";" + //tp ni
                                        numniAUX.Replace(".", ",") + ";" + //num ni
                                        tpdeclarado + ";" + //tpdeclarado
                                        numnif + ";" + //numnif
                                        paisnif + ";" + //paisnif
                                        nomeDeclarado + ";" + //nome
                                        dtnasc + ";" + //dtnasc
                                        endereco + ";" + //endereco
                                        paisend + ";" + //paisend
                                        paisres + ";" + //paisres
                                        paisnac + ";" + //paisnac
                                        partsoc + ";" + //partsoc
                                        tpnome + ";" + //tpnome
                                        tpnif + ";" + //tpnif
                                        inddecpropcrs + ";" + //inddecpropcrs
                                        motivonotin + "|"; //motivoNoTINReasonB


                        erroDeclarado = false;
                        // A new object is needed because the entry added below must not be shared
                        // with the previous line's holder.
                        dtoDeclaradoAUX = new dto.dto_declarado();

                        dtoDeclaradoAUX.Id = lastIDDeclarado.ToString();
                        dtoDeclaradoAUX.Codigo = lastCodigoDeclarado.ToString().PadLeft(9, '0');
                        dtoDeclaradoAUX.Id_declarante = id_declarante;
                        dtoDeclaradoAUX.Nome_declrante = nome_declarante;
                        dtoDeclaradoAUX.Tpni = tpni;
                        // The number is kept with commas instead of dots, for example
                        // "123,456,789-01", which is the form written to the holder file.
                        dtoDeclaradoAUX.Numni = numniAUX.Replace(".", ",");
                        dtoDeclaradoAUX.Tpdeclarado = tpdeclarado;
                        dtoDeclaradoAUX.Numnif = numnif;
                        dtoDeclaradoAUX.Paisnif = paisnif;
                        dtoDeclaradoAUX.Nome = nomeDeclarado;
                        dtoDeclaradoAUX.Dtnasc = dtnasc;
                        dtoDeclaradoAUX.Endereco = endereco;
                        dtoDeclaradoAUX.Paisend = paisend;
                        dtoDeclaradoAUX.Paisres = paisres;
                        dtoDeclaradoAUX.Paisnac = paisnac;
                        dtoDeclaradoAUX.Tppartsoc = partsoc;
                        dtoDeclaradoAUX.Tpnome = tpnome.Replace(" ", "");
                        dtoDeclaradoAUX.Tpnif = tpnif;
                        dtoDeclaradoAUX.Inddecpropcrs = inddecpropcrs;
                        dtoDeclaradoAUX.Motivonotin = motivonotin;

                        // Added under the dotted key, so any later line for the same type and
                        // number takes the "already loaded" branch.
                        dicionarioDecl.Add(keyvalueDeclarado, dtoDeclaradoAUX);

                        a = "OK|";
                        
                        // The NIF and countries on this first line seed the holder's lists. Later
                        // lines for the same holder can add more through the branch below.
                        AppendNifSePresente(dtoDeclaradoAUX, numnif, paisnif, tpnif, motivonotin);
                        AppendPaisResidSePresente(dtoDeclaradoAUX, paisres);
                        AppendPaisNacSePresente(dtoDeclaradoAUX, paisnac);


                    }
                    else
                    {
                        //ERRO VALIDACAO DECLARADO
                        twLogs.Write(tuple.Item1.Trim() + Environment.NewLine);

                        // A failed holder keeps the validator's object. If that object has a
                        // non-empty Id, the movement, exchange and pension checks below still let
                        // this line through.
                        a = "|";
                        erroDeclarado = true;
                        dtoDeclaradoAUX = new dto.dto_declarado();
                        dtoDeclaradoAUX = tuple.Item2;
                    }
                }
                else
                {
                    //JA EXISTE, ESTÁ OK
                    a = "OK|";

                    // The same object that sits in dicionarioDecl is reused, so NIFs and countries
                    // appended here go into the row written at the end.
                    dtoDeclaradoAUX = new dto.dto_declarado();
                    dtoDeclaradoAUX = retDeclarado;
                    erroDeclarado = false;

                    AppendNifSePresente(dtoDeclaradoAUX, numnif, paisnif, tpnif, motivonotin);
                    AppendPaisResidSePresente(dtoDeclaradoAUX, paisres);
                    AppendPaisNacSePresente(dtoDeclaradoAUX, paisnac);
                }

                //END VALIDA DECLARANTE
            }

            // Movement block: resolves the holder, reads the account fields, validates them, and
            // then either starts a new holder-month event or splices this account into the
            // existing one.
            if (blocoMovimento)
            {
                dto.dto_movimento movimento = new dto.dto_movimento();

                String numniMovimento = "";
                String tipoPessoaMovimento = "";

                if (!banco_original)
                {
                    // Read without a "> 0" check, so a layout lacking either slot throws out of
                    // validaRegistro here.
                    tipoPessoaMovimento = arLinha[idxLayout[15]];
                    numniMovimento = arLinha[idxLayout[16]];
                }

                // Fixed-width files reach this check with both parts still empty, since they are
                // read only below, so an exclusion entry can only match there through an empty
                // key.
                if (dicListaExclusaoDeclarados.Count > 0)
                {
                    string ufExclusao = tipoPessoaMovimento + numniMovimento;
                    string codigoUF = "";
                    bool existeUF = dicListaExclusaoDeclarados.TryGetValue(ufExclusao, out codigoUF);

                    if (existeUF)
                    {
                        return "";
                    }
                }

                if (banco_original)
                {
                    int posicaoInicial = idxLayout[16];
                    int quantidade = idxLayout[90];
                    // Read by 1-based start (slot 16) and length (slot 90); the type is again
                    // inferred from 11 or 14 characters.
                    numniMovimento = linha.Substring(posicaoInicial - 1, quantidade).Trim();

                    if (numniMovimento.Length == 11)
                    {
                        tipoPessoaMovimento = "1";
                    }
                    if (numniMovimento.Length == 14)
                    {
                        tipoPessoaMovimento = "2";
                    }
                }

                if (!blocoDeclarado)
                {
                    // All separators and spaces are removed before the comma mask used by
                    // dicionarioDeclBasedados keys is rebuilt.
                    numniMovimento = numniMovimento.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");

                    try
                    {
                        if (tipoPessoaMovimento.Equals("1"))
                        {
                            // For example, "12345678901" becomes "123,456,789-01". Nothing pads
                            // first, so a shorter number makes Substring throw; the catch shows
                            // the line, and the lookup goes on with the unmasked digits, which
                            // then fail to match.
                            numniMovimento = numniMovimento.Substring(0, 3) + ',' + numniMovimento.Substring(3, 3) + ',' + numniMovimento.Substring(6, 3) + '-' + numniMovimento.Substring(9, 2);
                        }
                        if (tipoPessoaMovimento.Equals("2"))
                        {
                            numniMovimento = numniMovimento.Substring(0, 2) + ',' + numniMovimento.Substring(2, 3) + ',' + numniMovimento.Substring(5, 3) + '/' + numniMovimento.Substring(8, 4) + '-' + numniMovimento.Substring(12, 2);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);
                    }


                    string keyvalueMovimento = tipoPessoaMovimento + numniMovimento;
                    dto.dto_declarado movDeclarado = new dto.dto_declarado();
                    // The lookup key is the type code plus the comma mask, for example
                    // "1123,456,789-01".
                    Boolean loadMovDeclarado = dicionarioDeclBasedados.TryGetValue(keyvalueMovimento, out movDeclarado);

                    //LOG MOVIMENTO FINANCEIRO
                    if (loadMovDeclarado)
                    {
                        dtoDeclaradoAUX = new dto.dto_declarado();
                        dtoDeclaradoAUX = movDeclarado;

                        // A stored holder with an empty address is treated as not found, and the
                        // movement is logged as holder not found.
                        if (!dtoDeclaradoAUX.Endereco.Equals(""))
                        {
                            a = "OK|";
                            erroDeclarado = false;
                            movimento.Nome_declarado = dtoDeclaradoAUX.Nome;
                            nomeDeclarado = dtoDeclaradoAUX.Nome;
                        }
                        else
                        {
                            dtoDeclaradoAUX = new dto.dto_declarado();
                            erroDeclarado = true;
                            dtoDeclaradoAUX.Id = "";
                        }

                    }
                    else
                    {
                        dtoDeclaradoAUX = new dto.dto_declarado();
                        erroDeclarado = true;
                        dtoDeclaradoAUX.Id = "";
                    }
                }

                // Goes on when the holder is fine, or when it failed but still has an Id. A holder
                // not found has Id "" and falls to the log below.
                if (!erroDeclarado ||
                    (erroDeclarado && !dtoDeclaradoAUX.Id.Equals("")))
                {
                    if (!banco_original)
                    {
                        // Slashes are stripped, then six characters yyyyMM become yyyy/MM. Any
                        // other length passes through unchanged for the validator to judge.
                        movimento.Anomes = arLinha[idxLayout[17]].Replace("/", "");
                        if (movimento.Anomes.Length == 6)
                        {
                            movimento.Anomes = movimento.Anomes.Substring(0, 4) + '/' + movimento.Anomes.Substring(4, 2);
                        }

                        movimento.Reportavel = idxLayout[18] > 0 ? arLinha[idxLayout[18]] : "";
                        movimento.Tipoconta = idxLayout[19] > 0 ? arLinha[idxLayout[19]] : "";
                        movimento.Subtipoconta = idxLayout[20] > 0 ? arLinha[idxLayout[20]] : "";
                        movimento.Tiponumconta = idxLayout[73] > 0 ? arLinha[idxLayout[73]] : "";
                        movimento.Numeroconta = idxLayout[21] > 0 ? arLinha[idxLayout[21]] : "";
                        movimento.Moeda = "";
                        movimento.DataAbertura = idxLayout[85] > 0 ? arLinha[idxLayout[85]] : "";
                        movimento.FormaAbertura = idxLayout[86] > 0 ? arLinha[idxLayout[86]] : "";
                        movimento.Celular = idxLayout[87] > 0 ? arLinha[idxLayout[87]] : "";
                        movimento.Macadress = idxLayout[88] > 0 ? arLinha[idxLayout[88]] : "";
                        movimento.Inatividade = idxLayout[89] > 0 ? arLinha[idxLayout[89]] : "";
                        movimento.NaoDocumentada = idxLayout[90] > 0 ? arLinha[idxLayout[90]] : "";
                        movimento.Tiporeldecla = idxLayout[22] > 0 ? arLinha[idxLayout[22]] : "";
                        movimento.Numtitular = idxLayout[23] > 0 ? arLinha[idxLayout[23]] : "";
                        // An absent or blank holder count defaults to "1".
                        movimento.Numtitular = movimento.Numtitular.Equals("") ? "1" : movimento.Numtitular;
                        movimento.Dtencerramento = idxLayout[24] > 0 ? arLinha[idxLayout[24]] : "";

                        if (!movimento.Dtencerramento.Equals(""))
                        {
                            // Only a non-empty closing date is passed to ValidaDataEncerramento,
                            // and whatever it returns replaces the value.
                            movimento.Dtencerramento = funn.ValidaDataEncerramento(movimento.Dtencerramento);    
                        }

                        movimento.Tpniint = idxLayout[25] > 0 ? arLinha[idxLayout[25]] : "";
                        movimento.Numniint = idxLayout[26] > 0 ? arLinha[idxLayout[26]] : "";
                        movimento.Cnpjpat = idxLayout[27] > 0 ? arLinha[idxLayout[27]] : "";

                        movimento.TpPagAcum = idxLayout[76] > 0 ? arLinha[idxLayout[76]] : "";

                        var localizacaoServidor = new RegionInfo(Thread.CurrentThread.CurrentUICulture.LCID);

                        if (localizacaoServidor.ISOCurrencySymbol.Equals("BRL"))
                        {
                            try
                            {
                                // In a BRL region, the thousand dots and minus signs are removed
                                // and the comma is left for the culture to parse. For example,
                                // "-1.234,56" becomes 1234.56. Any bad value aborts the remaining
                                // amounts, which stay at their defaults.
                                movimento.Totalcredito = !arLinha[idxLayout[28]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[28]].Replace(".", "").Replace("-", "")) : 0;
                                movimento.Totaldebito = !arLinha[idxLayout[29]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[29]].Replace(".", "").Replace("-", "")) : 0;
                                movimento.Totalcreditom = !arLinha[idxLayout[30]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[30]].Replace(".", "").Replace("-", "")) : 0;
                                movimento.Totaldebitom = !arLinha[idxLayout[31]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[31]].Replace(".", "").Replace("-", "")) : 0;
                                // Only the last-day balance keeps its minus sign; credits, debits
                                // and accumulated payments are always made non-negative.
                                movimento.Valorultdia = !arLinha[idxLayout[32]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[32]].Replace(".", "")) : 0;
                                movimento.Totalpagacum = !arLinha[idxLayout[33]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[33]].Replace(".", "").Replace("-", "")) : 0;

                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);
                            }


                        }
                        else
                        {

                            try
                            {
                                // Outside BRL, the dots are removed and the comma becomes the
                                // decimal point. For example, "1.234,56" becomes "1234.56" before
                                // parsing.
                                movimento.Totalcredito = !arLinha[idxLayout[28]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[28]].Replace(".", "").Replace(",", ".").Replace("-", "")) : 0;
                                movimento.Totaldebito = !arLinha[idxLayout[29]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[29]].Replace(".", "").Replace(",", ".").Replace("-", "")) : 0;
                                movimento.Totalcreditom = !arLinha[idxLayout[30]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[30]].Replace(".", "").Replace(",", ".").Replace("-", "")) : 0;
                                movimento.Totaldebitom = !arLinha[idxLayout[31]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[31]].Replace(".", "").Replace(",", ".").Replace("-", "")) : 0;
                                movimento.Valorultdia = !arLinha[idxLayout[32]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[32]].Replace(".", "").Replace(",", ".")) : 0;
                                movimento.Totalpagacum = !arLinha[idxLayout[33]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[33]].Replace(".", "").Replace(",", ".").Replace("-", "")) : 0;
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);
                            }
                        }

                    }

                    if (banco_original)
                    {
                        int posicaoInicial = idxLayout[17];
                        int quantidade = idxLayout[91];
                        // Fixed-width periods are MMyyyy: characters 2–5 then 0–1 give yyyy/MM.
                        // Any length other than 6 clears the period, which validation then
                        // rejects.
                        movimento.Anomes = linha.Substring(posicaoInicial - 1, quantidade).Trim();

                        if (movimento.Anomes.Length == 6)
                        {
                            movimento.Anomes = movimento.Anomes.Substring(2, 4) + '/' + movimento.Anomes.Substring(0, 2);
                        }
                        else
                        {
                            movimento.Anomes = "";
                        }


                        posicaoInicial = idxLayout[18];
                        quantidade = idxLayout[92];

                        // When a slot is 0, the literal shown after the colon is used instead of a
                        // column; these fallbacks differ from the delimited branch, which uses
                        // empty strings.
                        movimento.Reportavel = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "BR";
                        

                        posicaoInicial = idxLayout[19];
                        quantidade = idxLayout[93];
                        movimento.Tipoconta = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "1";

                        posicaoInicial = idxLayout[20];
                        quantidade = idxLayout[94];
                        movimento.Subtipoconta = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "199";

                        posicaoInicial = idxLayout[73];
                        quantidade = idxLayout[108];
                        movimento.Tiponumconta = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "OECD605";

                        posicaoInicial = idxLayout[21];
                        quantidade = idxLayout[95];
                        // Inner spaces are removed from fixed-width account numbers, not just
                        // trimmed.
                        movimento.Numeroconta = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim().Replace(" ", "") : "";

                        posicaoInicial = idxLayout[22];
                        quantidade = idxLayout[96];
                        movimento.Tiporeldecla = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "1";

                        posicaoInicial = idxLayout[23];
                        quantidade = idxLayout[97];
                        movimento.Numtitular = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "1";

                        posicaoInicial = idxLayout[24];
                        quantidade = idxLayout[98];
                        movimento.Dtencerramento = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "";

                        posicaoInicial = idxLayout[26];
                        quantidade = idxLayout[100];
                        movimento.Numniint = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "";

                        // The intermediary type is inferred from 11 or 14 characters, as for the
                        // holder.
                        if (movimento.Numniint.Length == 11)
                        {
                            movimento.Tpniint = "1";
                        }
                        if (movimento.Numniint.Length == 14)
                        {
                            movimento.Tpniint = "2";
                        }

                        posicaoInicial = idxLayout[27];
                        quantidade = idxLayout[101];
                        movimento.Cnpjpat = posicaoInicial > 0 ? linha.Substring(posicaoInicial - 1, quantidade).Trim() : "";

                        // The nature and amount sit at fixed character positions whatever the
                        // layout says: index 106 holds C or D, and the 17 characters from index 89
                        // hold the amount. The amount goes to credit for C, to debit for D, and to
                        // neither for anything else.
                        var natureza = linha.Substring(106, 1).Trim();  // C ou D
                        var valor = Convert.ToDouble(linha.Substring(89, 17));
                        movimento.Totalcredito = natureza.Equals("C") ? valor : 0;
                        movimento.Totaldebito = natureza.Equals("D") ? valor : 0;

                        // The other fixed-width balances, the accumulated payments and their type
                        // are not read; they are set to zero or empty.
                        movimento.Totalcreditom = 0;
                        movimento.Totaldebitom = 0;
                        movimento.Valorultdia = 0;
                        movimento.Totalpagacum = 0;
                        movimento.TpPagAcum = "";


                    }

                    // All six account fields must be non-empty before any lookup or validation;
                    // otherwise the line is logged as missing required fields and uses up no IDs.
                    if (!movimento.Tipoconta.Equals("") &&
                    !movimento.Subtipoconta.Equals("") &&
                    !movimento.Tiponumconta.Equals("") &&
                    !movimento.Numeroconta.Equals("") &&
                    !movimento.Tiporeldecla.Equals("") &&
                    !movimento.Numtitular.Equals(""))
                    {
                        dto.dto_intermediario intermediario = new dto.dto_intermediario();

                        // The key is the intermediary type plus digits only. When both are empty,
                        // no lookup happens and the file's values stay.
                        string keyIntermediario = movimento.Tpniint + movimento.Numniint.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!keyIntermediario.Replace(" ", "").Equals(""))
                        {
                            Boolean loadIntermediario = dicionarioIntermediario.TryGetValue(keyIntermediario, out intermediario);

                            if (loadIntermediario)
                            {
                                movimento.Tpniint = intermediario.Tpni;
                                movimento.Numniint = intermediario.Numni;
                                movimento.Idint = intermediario.Id;
                                movimento.Nomeint = intermediario.Nome;
                                movimento.Giinint = intermediario.Giin;
                            }
                        }

                        dto.dto_patrocinado patrocinado = new dto.dto_patrocinado();

                        // Sponsors are looked up by the digits of the CNPJ; a match overwrites the
                        // CNPJ with the stored form.
                        string keyPatrocinado = movimento.Cnpjpat.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!keyPatrocinado.Replace(" ", "").Equals(""))
                        {


                            Boolean loadPatrocinado = dicionarioPatrocinado.TryGetValue(keyPatrocinado, out patrocinado);

                            if (loadPatrocinado)
                            {
                                movimento.Idpat = patrocinado.Id;
                                movimento.Nomepat = patrocinado.Nome;
                                movimento.Giinpat = patrocinado.Giin;
                                movimento.Cnpjpat = patrocinado.Cnpj;
                            }

                        }


                        //ID DECLARADO MOVIMENTO
                        var idDeclaradoMovimento = "";

                        // On the "failed but has Id" path this is the validator's Id; otherwise it
                        // is the accepted or stored holder's Id.
                        idDeclaradoMovimento = dtoDeclaradoAUX.Id.ToString();

                        //MONTO O REGISTRO PARA VALIDAÇÃO
                        var linhaMovimento = "-1;" +
                                                "000000000;" +
                                                idDeclaradoMovimento + ";" +
                                                nomeDeclarado + ";" +
                                                movimento.Anomes + ";" +
                                                ";" +
                                                ";" +
                                                ";" +
                                                ";" +
                                                ";" +
                                                ";" +
                                                movimento.Reportavel + ";" +
                                                movimento.Tipoconta + ";" +
                                                movimento.Subtipoconta + ";" +
                                                movimento.Tiponumconta + ";" +
                                                movimento.Numeroconta + ";" +
                                                movimento.Tiporeldecla + ";" +
                                                movimento.Idint + ";" +
                                                movimento.Nomeint + ";" +
                                                movimento.Giinint + ";" +
                                                movimento.Tpniint + ";" +
                                                movimento.Numniint + ";" +
                                                movimento.Numtitular + ";" +
                                                movimento.Dtencerramento + ";" +
                                                movimento.Idpat + ";" +
                                                movimento.Nomepat + ";" +
                                                movimento.Giinpat + ";" +
                                                movimento.Cnpjpat + ";" +
                                                (movimento.Totalcredito) + ";" +
                                                (movimento.Totaldebito) + ";" +
                                                (movimento.Totalcreditom) + ";" +
                                                (movimento.Totaldebitom) + ";" +
                                                (movimento.Valorultdia) + ";" +
                                                (movimento.Totalpagacum) + ";" +
                                                id_declarante + ";NAO;" + ";" +
                                                movimento.TpPagAcum + ";" +
                                                movimento.DataAbertura + ";" +
                                                movimento.FormaAbertura + ";" +
                                                movimento.Celular + ";" +
                                                movimento.Macadress + ";" +
                                                movimento.Inatividade + ";" +
                                                movimento.NaoDocumentada + "|"
                                                ;


                        // The validator gets placeholder ID and code, the stored movements, the
                        // accounts accepted so far from the file, and the correction flag. An
                        // empty answer means accepted.
                        String messageLog = validaDados.validaMovimento(linhaMovimento, posicaoLinha.ToString(), dicionarioPais, dicionarioMovimento, dicionarioMovArquivo, retificacao);

                        // This account key includes the reportable country, as the dictionary key
                        // built later does.
                        String newConta = idDeclaradoMovimento + movimento.Anomes + movimento.Reportavel + movimento.Tipoconta + movimento.Subtipoconta + movimento.Tiponumconta + movimento.Numeroconta;

                        if (messageLog.Equals(""))
                        {

                            try
                            {
                                // A repeated key makes Add throw. The catch shows the line, and
                                // the line is still accepted below because messageLog was already
                                // empty.
                                dicionarioMovArquivo.Add(newConta, newConta);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);
                            }

                        }


                        if (messageLog.Equals(""))
                        {
                            // IDs are drawn only after validation, so rejected accounts leave no
                            // gaps.
                            lastIDMovimento = lastIDMovimento + 1;
                            lastCodigoMovimento = lastCodigoMovimento + 1;

                            lastIDPagAcumulado = lastIDPagAcumulado + 1;
                            lastCodigoPagAcumulado = lastCodigoPagAcumulado + 1;

                            string anomesAUX = "";

                            // SEQUENCIAL: the shared counter advances, then is left-padded to 18
                            // digits. For example, 41 becomes 42, which becomes 16 zeros followed
                            // by "42".
                            if (tipoGeraXML.Equals("SEQUENCIAL"))
                            {
                                lastContadorMovimentoXML = lastContadorMovimentoXML + 1;
                                anomesAUX = lastContadorMovimentoXML.ToString().PadLeft(18, '0');
                            }

                            if (tipoGeraXML.Equals("PERSONALIZADO"))
                            {
                                // Mode "1" puts the period before the holder's digits. For an
                                // 11-digit number: "0" + the 6 yyyyMM digits + 11 digits = 18. For
                                // 14 digits: yy + MM + 14 digits = 18. Any other length leaves the
                                // id empty.
                                if (idMisto.Substring(0, 1).Equals("1"))
                                {
                                    var numAux = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                    if (numAux.Length == 11)
                                    {
                                        anomesAUX = "0" + anomes.Replace("/", "") + numAux;
                                    }
                                    if (numAux.Length == 14)
                                    {
                                        anomesAUX = anomes.Substring(2, 2) + anomes.Substring(5, 2) + numAux;
                                    }
                                }
                                // Mode "2" uses the current time as ten digits yyMMddHHmm followed
                                // by the line number, left-padded with zeros to 18. Two lines
                                // seconds apart share the time part and differ only by line
                                // number.
                                if (idMisto.Substring(0, 1).Equals("2"))
                                {
                                    var dat = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                                    dat = dat.Replace("-", "").Replace(":", "").Replace(".", "").Replace(" ", "");
                                    dat = dat.Substring(2, 10);

                                    anomesAUX = dat + posicaoLinha.ToString();
                                    anomesAUX = anomesAUX.PadLeft(18, '0');
                                }

                                // Mode "3" puts the same parts in the other order: digits first,
                                // then the period, still 18 characters.
                                if (idMisto.Substring(0, 1).Equals("3"))
                                {
                                    var numAux = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                    if (numAux.Length == 11)
                                    {
                                        anomesAUX = "0" + numAux + anomes.Replace("/", "");
                                    }
                                    if (numAux.Length == 14)
                                    {
                                        anomesAUX = numAux + anomes.Substring(2, 2) + anomes.Substring(5, 2);
                                    }
                                }



                            }

                            // The dictionary key is the holder Id, period, reportable country, account
                            // type, subtype, number type and number, as the in-file check above, so
                            // the same account reported for two countries gets two rows.
                            String key = idDeclaradoMovimento + movimento.Anomes + movimento.Reportavel + movimento.Tipoconta + movimento.Subtipoconta + movimento.Tiponumconta + movimento.Numeroconta;

                            string xmlCompleto = "";

                            // Every account of one holder in one period goes into a single event,
                            // keyed by this pair.
                            string paiKey = idDeclaradoMovimento + movimento.Anomes;
                            string xmlAtual = "";
                            bool atualizaExistente = false;

                            if (!dicionarioMovimentoPaiXML.TryGetValue(paiKey, out xmlAtual))
                            {
                                // The first account for the pair gets a full event whose account
                                // list ends with the <AUXCONTA> placeholder. The exchange
                                // placeholder is included when the exchange block is on.
                                xmlCompleto = MontaXMLMovimento(movimento, anomesAUX, true, blocoCambio, false, anomes);
                                // The stored value is "key#xml", so later merges can find the
                                // movement that owns the event.
                                dicionarioMovimentoPaiXML.Add(paiKey, key + "#" + xmlCompleto);

                                atualizaExistente = false;
                            }
                            else
                            {

                                // Counts merges across the whole run, so the second account of any
                                // holder might get suffix "_7" if six merges happened before.
                                countNumconta = countNumconta + 1;
                                // Singleline lets '.' cross line breaks, and the lazy group stops
                                // at the first closing tag, so each match is one account number
                                // already in the event.
                                string padraoNumconta = "<numConta>(.*?)</numConta>";
                                Regex regexNumconta = new Regex(padraoNumconta, RegexOptions.Singleline);
                                MatchCollection matchesNumconta = regexNumconta.Matches(xmlAtual);

                                foreach (Match m in matchesNumconta)
                                {
                                    if (m.Groups.Count > 1)
                                    {
                                        if (m.Groups[1].Value.ToString().Equals(movimento.Numeroconta))
                                        {
                                            // An account number already present gets "_" plus the
                                            // merge count appended, for example "12345" becomes
                                            // "12345_3", so the event never lists the same
                                            // numConta twice.
                                            movimento.Numeroconta = movimento.Numeroconta + "_" + countNumconta.ToString();
                                        }
                                    }
                                }

                                // SomenteTagConta makes the builder return only this account's
                                // <Conta> block, again ending with <AUXCONTA>.
                                xmlCompleto = MontaXMLMovimento(movimento, anomesAUX, true, blocoCambio, true, anomes);
                                atualizaExistente = true;
                            }


                            if (atualizaExistente)
                            {
                                // Replacing the placeholder with a fragment that ends in a new
                                // placeholder keeps the chain open, so accounts appear in the
                                // order their lines were read.
                                xmlAtual = xmlAtual.Replace("<AUXCONTA>", xmlCompleto);
                                // Remove-then-Add overwrites the stored "key#xml" for the pair.
                                dicionarioMovimentoPaiXML.Remove(paiKey);
                                dicionarioMovimentoPaiXML.Add(paiKey, xmlAtual);

                                dto.dto_movimento movPai = new dto.dto_movimento();
                                // The parent movement, the first account of the pair, now carries
                                // the merged event as its own Xml, without the "key#" prefix.
                                if (dicionarioMov.TryGetValue(xmlAtual.Split('#')[0], out movPai))
                                {
                                    movPai.Xml = xmlAtual.Split('#')[1];
                                    String ccAux = xmlAtual.Split('#')[0];
                                    dicionarioMov.Remove(ccAux);
                                    dicionarioMov.Add(ccAux, movPai);
                                }

                                // Merged accounts keep no XML of their own and share the parent's
                                // event id, so only the parent row holds the event when written.
                                movimento.Xml = "";
                                movimento.Idevento = movPai.Idevento;
                            }
                            else
                            {
                                // A first account owns its event, with the id computed above.
                                movimento.Xml = xmlCompleto;
                                movimento.Idevento = anomesAUX;

                            }

                            movimento.Id = lastIDMovimento.ToString();
                            // The code has at least 9 digits; see FormatCodigo.
                            movimento.Codigo =  FormatCodigo(lastCodigoMovimento, 9, 15);
                            movimento.Id_declarado = idDeclaradoMovimento;
                            movimento.Nome_declarado = nomeDeclarado;
                            movimento.Id_declarante = id_declarante;
                            movimento.GeradoXML = "NAO";

                            // Every accepted account gets its own row, even when its XML lives in
                            // the parent.
                            dicionarioMov.Add(key, movimento);

                            b = "OK|";

                            // A row is linked to the movement just created only when accumulated
                            // payments are non-zero. It carries the run's period, the payment type
                            // and the declarant, and gravaRegistro writes it from segment 8.
                            if (!movimento.Totalpagacum.Equals(0))
                            {
                                c = lastIDPagAcumulado + ";" +
                                                lastCodigoPagAcumulado.ToString().PadLeft(9, '0') + ";" +
                                                "" + lastIDMovimento.ToString() + ";" +
                                                "" + anomes + ";" +
                                                "" + movimento.TpPagAcum + ";" +
                                                "" + id_declarante +
                                                "|";
                            }
                            else
                            {
                                c = "|";
                            }



                        }
                        else
                        {
                            // A rejected account writes the validator's text to the log and leaves
                            // segment 1 empty.
                            twLogs.Write(messageLog + Environment.NewLine);
                            b = "|";
                            c = "|";

                        }
                    }
                    else
                    {
                        // Missing required fields: the movement and accumulated-payment segments
                        // become "|".
                        twLogs.WriteLine("LINHA DO ARQUIVO : " + posicaoLinha.ToString() + " | MOVIMENTO FINANCEIRO ERRO : NÃO VERIFICADA, CAMPOS OBRIGATÓRIOS FALTANDO." + Environment.NewLine);
                        b = "|";
                        c = "|";

                    }

                }
                else
                {
                    // The logged number is the masked form used for the failed lookup.
                    twLogs.WriteLine("LINHA DO ARQUIVO : " + posicaoLinha.ToString() + " | MOVIMENTO FINANCEIRO ERRO : NÃO VERIFICADA, DECLARADO NÃO ENCONTRADO CPF/CNPJ : " + numniMovimento + Environment.NewLine);
                    b = "|";
                    c = "|";
                }


            }
            else
            {
                // With the movement block off, both movement-related segments are set so the
                // segment count stays at nine.
                b = "|";
                c = "|";

            }

            // Exchange block: one row per holder and period, with purchase, sale and transfer
            // totals. It has its own event only when the movement block is off.
            if (blocoCambio)
            {

                // Read without a "> 0" check, so a layout lacking slots 34 or 35 throws out of
                // validaRegistro.
                string tipoPessoaCambio = arLinha[idxLayout[34]];
                string numeroCambio = arLinha[idxLayout[35]];

                if (dicListaExclusaoDeclarados.Count > 0)
                {
                    string ufExclusao = tipoPessoaCambio + numeroCambio;
                    string codigoUF = "";
                    bool existeUF = dicListaExclusaoDeclarados.TryGetValue(ufExclusao, out codigoUF);

                    if (existeUF)
                    {
                        return "";
                    }
                }

                if (!blocoDeclarado)
                {
                    // Same masking as the movement block: no padding, and a shorter number throws
                    // into the catch below.
                    numeroCambio = numeroCambio.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");

                    try
                    {
                        if (tipoPessoaCambio.Equals("1"))
                        {
                            numeroCambio = numeroCambio.Substring(0, 3) + ',' + numeroCambio.Substring(3, 3) + ',' + numeroCambio.Substring(6, 3) + '-' + numeroCambio.Substring(9, 2);
                        }
                        if (tipoPessoaCambio.Equals("2"))
                        {
                            numeroCambio = numeroCambio.Substring(0, 2) + ',' + numeroCambio.Substring(2, 3) + ',' + numeroCambio.Substring(5, 3) + '/' + numeroCambio.Substring(8, 4) + '-' + numeroCambio.Substring(12, 2);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);

                    }

                    // The lookup key is the type plus the comma mask. Unlike the movement block, a
                    // stored holder with an empty address is accepted.
                    var keyvalueCambio = tipoPessoaCambio + numeroCambio;

                    dto.dto_declarado cambioDeclarado = new dto.dto_declarado();
                    Boolean loadCambioDeclarado = dicionarioDeclBasedados.TryGetValue(keyvalueCambio, out cambioDeclarado);

                    if (loadCambioDeclarado)
                    {
                        a = "OK|";
                        dtoDeclaradoAUX = new dto.dto_declarado();
                        dtoDeclaradoAUX = cambioDeclarado;
                        erroDeclarado = false;
                        nomeDeclarado = dtoDeclaradoAUX.Nome;
                    }
                    else
                    {
                        dtoDeclaradoAUX = new dto.dto_declarado();
                        erroDeclarado = true;
                        dtoDeclaradoAUX.Id = "";
                    }
                }

                // Same gate as for movements: a holder that failed validation still passes when it
                // carries an Id.
                if (!erroDeclarado ||
                                    (erroDeclarado && !dtoDeclaradoAUX.Id.Equals("")))
                {
                    //MONTO A ANOMES
                    lastIDCambio = lastIDCambio + 1;
                    // The counters advance before the required-field check and validation, so a
                    // rejected exchange line still uses up an ID and a code.
                    lastCodigoCambio = lastCodigoCambio + 1;

                    // yyyyMM becomes yyyy/MM; any other length passes through unchanged.
                    var anoMes = arLinha[idxLayout[36]].Replace("/", "");
                    if (anoMes.Length == 6)
                    {
                        anoMes = anoMes.Substring(0, 4) + '/' + anoMes.Substring(4, 2);
                    }

                    // Only the dots are removed, and the current culture parses the rest. There is
                    // no "> 0" check and no try here, so an unparseable total goes to the caller
                    // as an exception.
                    var totCompras = !arLinha[idxLayout[37]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[37]].Replace(".", "")) : 0;
                    var totVendas = !arLinha[idxLayout[38]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[38]].Replace(".", "")) : 0;
                    var totTransferencias = !arLinha[idxLayout[39]].Equals("") ? Convert.ToDouble(arLinha[idxLayout[39]].Replace(".", "")) : 0;

                    if (!tipoPessoaCambio.Equals("") &&
                    !numeroCambio.Equals("") &&
                    !anoMes.Equals(""))
                    {
                        //ID DECLARADO CAMBIO
                        var idDeclaradoCambio = "";

                        // The XML totals use N2. In a culture that groups with '.' and separates
                        // decimals with ',', 1234.5 formats as "1.234,50", which becomes "1234,50"
                        // once the dots are removed.
                        idDeclaradoCambio = dtoDeclaradoAUX.Id.ToString();

                        var xml = "<Cambio>" +
                                  "<totCompras>" +
                                  totCompras.ToString("N2").Replace(".", "") +
                                  "</totCompras>" +
                                  "<totVendas>" +
                                  totVendas.ToString("N2").Replace(".", "") +
                                  "</totVendas>" +
                                  "<totTransferencias>" +
                                  totTransferencias.ToString("N2").Replace(".", "") +
                                  "</totTransferencias>" +
                                  "</Cambio>"
                                  ;

                        dto.dto_cambio cambio = new dto.dto_cambio();
                        cambio.Anomes = anoMes;
                        cambio.Codigo = FormatCodigo(lastCodigoCambio, 9, 15);
                        cambio.Codigo_aux = "";
                        cambio.Dtcassacao = "";
                        cambio.Dtconcessao = "";
                        cambio.GeradoXML = "NAO";
                        cambio.Id = lastIDCambio.ToString();
                        cambio.Id_declarado = idDeclaradoCambio;
                        cambio.Id_declarante = id_declarante;
                        cambio.Nome_declarado = nomeDeclarado;
                        cambio.Numprocjud = "";
                        cambio.Numsecao = "";
                        cambio.Numsubsecao = "";
                        cambio.Numvara = "";
                        cambio.Totalcompra = totCompras;
                        cambio.Totaltransf = totTransferencias;
                        cambio.Totalvenda = totVendas;

                        // With movements on, the row does not build its own event. Its event-id
                        // column holds the current movement counter value, which is the id the
                        // movement on this line took in SEQUENCIAL mode.
                        if (blocoMovimento)
                        {
                            // MYSQL rows get '.' decimals; SQL SERVER rows keep whatever the
                            // culture prints.
                            if (tipoDB.Equals("MYSQL"))
                            {
                                d = lastIDCambio + ";" +
                                    lastCodigoCambio.ToString().PadLeft(9, '0') + ";" +
                                    idDeclaradoCambio + ";" +
                                    nomeDeclarado + ";" +
                                    anoMes + ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    totCompras.ToString().Replace(",", ".") + ";" +
                                    totVendas.ToString().Replace(",", ".") + ";" +
                                    totTransferencias.ToString().Replace(",", ".") + ";" + id_declarante + ";NAO;" + lastContadorMovimentoXML.ToString().PadLeft(18, '0') + "|";

                            }
                            if (tipoDB.Equals("SQL SERVER"))
                            {
                                d = lastIDCambio + ";" +
                                    lastCodigoCambio.ToString().PadLeft(9, '0') + ";" +
                                    idDeclaradoCambio + ";" +
                                    nomeDeclarado + ";" +
                                    anoMes + ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    totCompras + ";" +
                                    totVendas + ";" +
                                    totTransferencias + ";" + id_declarante + ";NAO;" + lastContadorMovimentoXML.ToString().PadLeft(18, '0') + "|";

                            }
                        }
                        else
                        {

                            // With movements off, exchange gets a standalone event. movimentoAux
                            // is empty and only serves as the movement argument.
                            dto.dto_movimento movimentoAux = new dto.dto_movimento();

                            string anomesAUX = "";

                            // Same event-id rules as for movements; in SEQUENCIAL mode it draws
                            // from the shared movement counter.
                            if (tipoGeraXML.Equals("SEQUENCIAL"))
                            {
                                lastContadorMovimentoXML = lastContadorMovimentoXML + 1;
                                anomesAUX = lastContadorMovimentoXML.ToString().PadLeft(18, '0');
                            }

                            if (tipoGeraXML.Equals("PERSONALIZADO"))
                            {
                                if (idMisto.Substring(0, 1).Equals("1"))
                                {
                                    var numAux = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                    if (numAux.Length == 11)
                                    {
                                        anomesAUX = "0" + anomes.Replace("/", "") + numAux;
                                    }
                                    if (numAux.Length == 14)
                                    {
                                        anomesAUX = anomes.Substring(2, 2) + anomes.Substring(5, 2) + numAux;
                                    }
                                }
                                if (idMisto.Substring(0, 1).Equals("2"))
                                {
                                    var dat = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                                    dat = dat.Replace("-", "").Replace(":", "").Replace(".", "").Replace(" ", "");
                                    dat = dat.Substring(2, 10);

                                    anomesAUX = dat + posicaoLinha.ToString();
                                    anomesAUX = anomesAUX.PadLeft(18, '0');
                                }

                                if (idMisto.Substring(0, 1).Equals("3"))
                                {
                                    var numAux = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                    if (numAux.Length == 11)
                                    {
                                        anomesAUX = "0" + numAux + anomes.Replace("/", "");
                                    }
                                    if (numAux.Length == 14)
                                    {
                                        anomesAUX = numAux + anomes.Substring(2, 2) + anomes.Substring(5, 2);
                                    }
                                }



                            }


                            // TemMovimento false and TemCabio true give an event whose movOpFin
                            // holds only the <CAMBIO> placeholder. It uses the holder in
                            // dtoDeclaradoAUX, which the lookup above has set.
                            var xmlMovimentoCompleto = MontaXMLMovimento(movimentoAux, anomesAUX, false, true,false, anomes);

                            cambio.IdEvento = anomesAUX;

                            if (tipoDB.Equals("MYSQL"))
                            {
                                d = lastIDCambio + ";" +
                                    lastCodigoCambio.ToString().PadLeft(9, '0') + ";" +
                                    idDeclaradoCambio + ";" +
                                    nomeDeclarado + ";" +
                                    anoMes + ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    totCompras.ToString().Replace(",", ".") + ";" +
                                    totVendas.ToString().Replace(",", ".") + ";" +
                                    totTransferencias.ToString().Replace(",", ".") + ";" + id_declarante + ";NAO;" + anomesAUX + ";" + xmlMovimentoCompleto + "|";

                            }
                            if (tipoDB.Equals("SQL SERVER"))
                            {
                                d = lastIDCambio + ";" +
                                    lastCodigoCambio.ToString().PadLeft(9, '0') + ";" +
                                    idDeclaradoCambio + ";" +
                                    nomeDeclarado + ";" +
                                    anoMes + ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    ";" +
                                    totCompras + ";" +
                                    totVendas + ";" +
                                    totTransferencias + ";" + id_declarante + ";NAO;" + anomesAUX + ";" + xmlMovimentoCompleto + "|";

                            }


                            // The placeholder is replaced in both the validation row and the
                            // stored object, so each carries the full event with the totals.
                            d = d.Replace("<CAMBIO>", xml);
                            cambio.Xml = xmlMovimentoCompleto;
                            cambio.Xml = cambio.Xml.Replace("<CAMBIO>", xml);
                        }

                        // The validator gets the stored exchange rows for the period; an empty
                        // answer means accepted.
                        String messageLogCambio = validaDados.validaCambio(d, posicaoLinha.ToString(), dicionarioMovimentoCambio);

                        if (!messageLogCambio.Equals(""))
                        {
                            twLogs.Write(messageLogCambio + Environment.NewLine);
                            d = "|";
                        }
                        else
                        {
                            //OK INSERI MOVIMENTO CAMBIO
                            String keyMovcambio = cambio.Anomes + cambio.Id_declarado;
                            dto.dto_cambio movcambio = new dto.dto_cambio();
                            // The key is period plus holder Id, so a second exchange line for the
                            // same holder and period passes validation but is not kept; the first
                            // stays.
                            Boolean loadMovcambio = dicionarioMovCambio.TryGetValue(keyMovcambio, out movcambio);

                            if (!loadMovcambio)
                            {
                                dicionarioMovCambio.Add(keyMovcambio, cambio);

                                // With movements on, the totals go into the holder-month movement event.
                                string pai = "";
                                if (blocoMovimento && dicionarioMovimentoPaiXML.TryGetValue(cambio.Id_declarado + cambio.Anomes, out pai))
                                {
                                    dto.dto_movimento movPai = dicionarioMov[pai.Split('#')[0]];
                                    dicionarioMovimentoPaiXML[cambio.Id_declarado + cambio.Anomes] = pai.Replace("<CAMBIO>", xml);
                                    movPai.Xml = movPai.Xml.Replace("<CAMBIO>", xml);
                                    cambio.IdEvento = movPai.Idevento;
                                }
                            }
                        }
                    }
                    else
                    {
                        twLogs.WriteLine("LINHA DO ARQUIVO : " + posicaoLinha.ToString() + " | MOVIMENTO CAMBIO ERRO : NÃO VERIFICADA, CAMPOS OBRIGATÓRIOS FALTANDO." + Environment.NewLine);
                        d = "|";
                    }
                }
                else
                {
                    //SE O MOVIMENTO DO CAMBIO ESTÁ COM ERRO QUE DECLARADO VAI MARCAR NA LINHA
                    twLogs.WriteLine("LINHA DO ARQUIVO : " + posicaoLinha.ToString() + " | MOVIMENTO CAMBIO ERRO : NÃO VERIFICADA, DECLARADO COM ERRO." + Environment.NewLine);
                    // A failed holder without an Id leaves segment 2 empty.
                    d = "|";
                }
            }
            else
            {
                // With exchange off, segment 2 is set to "|" so the later segments keep their
                // positions.
                d = "|";
                b.Replace("<CAMBIO>", "");
            }

            // Pension block: validates the plan, keeps one object per plan key, and splices
            // application, redemption, benefit and portability fragments into that plan's XML. Any
            // unexpected exception inside shows a dialog naming the line.
            if (blocoPrevidencia)
            {
                try
                {
                    // All zeros are stripped from the type, so "01" and "1" are the same. A type
                    // of "0" becomes empty.
                    string tipoPessoaPrevidencia = arLinha[idxLayout[40]].Replace("0", "");
                    string numeroPrevidencia = arLinha[idxLayout[41]];



                    if (dicListaExclusaoDeclarados.Count > 0)
                    {
                        string ufExclusao = tipoPessoaPrevidencia + numeroPrevidencia;
                        string codigoUF = "";
                        bool existeUF = dicListaExclusaoDeclarados.TryGetValue(ufExclusao, out codigoUF);

                        if (existeUF)
                        {
                            return "";
                        }
                    }


                    if (!blocoDeclarado)
                    {
                        // Unlike the movement and exchange blocks, this one pads before masking,
                        // so a number missing leading zeros still matches. For example,
                        // "123456789" as type "1" becomes "00123456789", then "001,234,567-89".
                        numeroPrevidencia = numeroPrevidencia.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");

                        if (tipoPessoaPrevidencia.Equals("1"))
                        {
                            numeroPrevidencia = numeroPrevidencia.PadLeft(11, '0');
                            numeroPrevidencia = numeroPrevidencia.Substring(0, 3) + ',' + numeroPrevidencia.Substring(3, 3) + ',' + numeroPrevidencia.Substring(6, 3) + '-' + numeroPrevidencia.Substring(9, 2);
                        }
                        if (tipoPessoaPrevidencia.Equals("2"))
                        {
                            numeroPrevidencia = numeroPrevidencia.PadLeft(14, '0');
                            numeroPrevidencia = numeroPrevidencia.Substring(0, 2) + ',' + numeroPrevidencia.Substring(2, 3) + ',' + numeroPrevidencia.Substring(5, 3) + '/' + numeroPrevidencia.Substring(8, 4) + '-' + numeroPrevidencia.Substring(12, 2);
                        }

                        var keyvalueDeclarado = tipoPessoaPrevidencia + numeroPrevidencia;
                        dto.dto_declarado retDeclarado = new dto.dto_declarado();
                        Boolean loadPrevDeclarado = dicionarioDeclBasedados.TryGetValue(keyvalueDeclarado, out retDeclarado);
                        dtoDeclaradoAUX = new dto.dto_declarado();

                        if (loadPrevDeclarado)
                        {
                            a = "OK|";
                            dtoDeclaradoAUX = retDeclarado;
                            erroDeclarado = false;
                            nomeDeclarado = dtoDeclaradoAUX.Nome;
                        }
                        else
                        {
                            erroDeclarado = true;
                            dtoDeclaradoAUX.Id = "";
                        }
                    }

                    // Same gate as the other blocks: an accepted holder, or a failed one that
                    // still carries an Id.
                    if (!erroDeclarado ||
                    (erroDeclarado && !dtoDeclaradoAUX.Id.Equals("")))
                    {

                        dto.dto_previdencia previdencia = new dto.dto_previdencia();

                        // yyyyMM becomes yyyy/MM; any other length passes through unchanged.
                        previdencia.Anomes = arLinha[idxLayout[42]].Replace("/", "");
                        if (previdencia.Anomes.Length == 6)
                        {
                            previdencia.Anomes = previdencia.Anomes.Substring(0, 4) + '/' + previdencia.Anomes.Substring(4, 2);
                        }

                        // These columns are read without "> 0" checks, so a missing slot ends in
                        // the block's catch-all dialog.
                        previdencia.Num_proposta = arLinha[idxLayout[43]];
                        previdencia.Num_processo = arLinha[idxLayout[44]];
                        previdencia.Tipo_produto = arLinha[idxLayout[45]];
                        previdencia.OpcTributacao = arLinha[idxLayout[46]];
                        // Zeros are removed only from values longer than one character: "01"
                        // becomes "1", while "0" stays "0".
                        previdencia.OpcTributacao = previdencia.OpcTributacao.Length > 1 ? previdencia.OpcTributacao.Replace("0", "") : previdencia.OpcTributacao;
                        previdencia.Tipo_plano = arLinha[idxLayout[47]];

                        previdencia.Planofechado = arLinha[idxLayout[77]];
                        previdencia.Cnpjplano = arLinha[idxLayout[78]];
                        previdencia.Tpplanofechado = arLinha[idxLayout[79]];



                        // Dots are removed and the current culture parses the rest; an empty field
                        // counts as 0.
                        previdencia.Sdiniprin = arLinha[idxLayout[48]].Replace(".", "").Equals("") ? 0 :Convert.ToDouble(arLinha[idxLayout[48]].Replace(".", ""));
                        previdencia.Sdiniren = arLinha[idxLayout[49]].Replace(".", "").Equals("") ? 0 :Convert.ToDouble(arLinha[idxLayout[49]].Replace(".", ""));
                        previdencia.Sdfimprin = arLinha[idxLayout[50]].Replace(".", "").Equals("") ? 0 :Convert.ToDouble(arLinha[idxLayout[50]].Replace(".", ""));
                        previdencia.Sdfimren = arLinha[idxLayout[51]].Replace(".", "").Equals("") ? 0 :Convert.ToDouble(arLinha[idxLayout[51]].Replace(".", ""));

                        // Single-character product and plan types get a leading zero, so "5"
                        // becomes "05". MontaXMLPrevidencia then always has two characters to
                        // take.
                        previdencia.Tipo_produto = previdencia.Tipo_produto.Length == 1 ? '0' + previdencia.Tipo_produto : previdencia.Tipo_produto;
                        previdencia.Tipo_plano = previdencia.Tipo_plano.Length == 1 ? '0' + previdencia.Tipo_plano : previdencia.Tipo_plano;


                        //ID DECLARADO PREVIDENCIA
                        var idDeclaradoPrevidencia = "";

                        idDeclaradoPrevidencia = dtoDeclaradoAUX.Id.ToString();

                        //MONTO O REGISTRO PARA VALIDAÇÃO
                        var linhaPrevidencia = "-1;" +
                                                "000000000;" +
                                                idDeclaradoPrevidencia + ";" +
                                                (nomeDeclarado) + ";" +
                                                previdencia.Anomes + ";" +
                                                previdencia.Num_proposta + ";" +
                                                previdencia.Num_processo + ";" +
                                                previdencia.Tipo_produto + ";" +
                                                previdencia.Tipo_plano + ";" +
                                                (previdencia.Sdiniprin) + ";" +
                                                (previdencia.Sdiniren) + ";" +
                                                (previdencia.Sdfimprin) + ";" +
                                                (previdencia.Sdfimren) + ";" +
                                                id_declarante + ";" +
                                                previdencia.OpcTributacao + ";NAO;" + ";"
                                                + previdencia.Planofechado + ";"
                                                + previdencia.Cnpjplano + ";"
                                                + previdencia.Tpplanofechado + ";" + "|";

                        // The validator receives the stored plans and the correction flag and
                        // returns a log text (empty when accepted) plus an object that goes unused
                        // here.
                        Tuple<String, dto.dto_previdencia> tuplePrev = validaDados.validaPrevidencia(linhaPrevidencia, posicaoLinha.ToString(), dicionarioPais, dicionarioPrevidenciaCompleto, retificacao);

                        if (tuplePrev.Item1.Equals(""))
                        {


                            dto.dto_previdencia retPrev = new dto.dto_previdencia();

                            // The plan key is holder Id + period + proposal + process + product +
                            // plan + tax option. Because it starts with holder and period, sorting
                            // by it later groups each holder's plans for one period together.
                            String keyvaluePrev2 = idDeclaradoPrevidencia + previdencia.Anomes + previdencia.Num_proposta + previdencia.Num_processo + previdencia.Tipo_produto + previdencia.Tipo_plano + previdencia.OpcTributacao;

                            bool isPrev = dicionarioPrev.TryGetValue(keyvaluePrev2, out retPrev);

                            // Only the first line for a plan key creates the plan; later lines
                            // with the same key add only their movements.
                            if (!isPrev)
                            {

                                //PREVIDENCIA

                                lastIDPrevidencia = lastIDPrevidencia + 1;
                                lastCodigoPrevidencia = lastCodigoPrevidencia + 1;

                                string idEvento = "";

                                if (tipoGeraXML.Equals("SEQUENCIAL"))
                                {
                                    // SEQUENCIAL pension ids use their own counter, padded to 18
                                    // digits.
                                    lastContadorPrevidenciaXML = lastContadorPrevidenciaXML + 1;
                                    idEvento = lastContadorPrevidenciaXML.ToString().PadLeft(18, '0');
                                }

                                if (tipoGeraXML.Equals("PERSONALIZADO"))
                                {
                                    // Same three PERSONALIZADO layouts as for movements, built
                                    // from the holder's digits and the run's period.
                                    if (idMisto.Substring(0, 1).Equals("1"))
                                    {
                                        var numAux = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                        if (numAux.Length == 11)
                                        {
                                            idEvento = "0" + anomes.Replace("/", "") + numAux;
                                        }
                                        if (numAux.Length == 14)
                                        {
                                            idEvento = anomes.Substring(2, 2) + anomes.Substring(5, 2) + numAux;
                                        }
                                    }
                                    if (idMisto.Substring(0, 1).Equals("2"))
                                    {
                                        var dat = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                                        dat = dat.Replace("-", "").Replace(":", "").Replace(".", "").Replace(" ", "");
                                        dat = dat.Substring(2, 10);

                                        idEvento = dat + posicaoLinha.ToString();
                                        idEvento = idEvento.PadLeft(18, '0');
                                    }

                                    if (idMisto.Substring(0, 1).Equals("3"))
                                    {
                                        var numAux = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                        if (numAux.Length == 11)
                                        {
                                            idEvento = "0" + numAux + anomes.Replace("/", "");
                                        }
                                        if (numAux.Length == 14)
                                        {
                                            idEvento = numAux + anomes.Substring(2, 2) + anomes.Substring(5, 2);
                                        }
                                    }
                                }

                                //MONTA XML PREVIDENCIA

                                dto.dto_declarado dec = new dto.dto_declarado();
                                // The event header needs only type, number and name, so just those
                                // three are copied.
                                dec.Tpni = dtoDeclaradoAUX.Tpni;
                                dec.Numni = dtoDeclaradoAUX.Numni;
                                dec.Nome = dtoDeclaradoAUX.Nome;



                                // The plan XML leaves <APLICACAO>, <RESGATE>, <BENEFICIO> and
                                // <PORTABILIDADE> placeholders that the sections below fill in.
                                string xmlPrevidencia = MontaXMLPrevidencia(previdencia, idEvento, "", dec, previdencia.Anomes);


                                previdencia.Xml = xmlPrevidencia;

                                previdencia.Id = lastIDPrevidencia.ToString();
                                previdencia.Codigo = FormatCodigo(lastCodigoPrevidencia, 9, 15);
                                previdencia.Id_declarado = idDeclaradoPrevidencia;
                                previdencia.Nome_declarado = nomeDeclarado;
                                previdencia.Id_declarante = id_declarante;
                                previdencia.GeradoXML = "NAO";
                                previdencia.IdEvento = idEvento;

                                linhaPrevidencia = previdencia.Id + ";" +
                                                    previdencia.Codigo + ";" +
                                                    previdencia.Id_declarado + ";" +
                                                    previdencia.Nome_declarado + ";" +
                                                    previdencia.Anomes + ";" +
                                                    previdencia.Num_proposta + ";" +
                                                    previdencia.Num_processo + ";" +
                                                    previdencia.Tipo_produto + ";" +
                                                    previdencia.Tipo_plano + ";" +
                                                    previdencia.Sdiniprin + ";" +
                                                    previdencia.Sdiniren + ";" +
                                                    previdencia.Sdfimprin + ";" +
                                                    previdencia.Sdfimren + ";" +
                                                    previdencia.Id_declarante + ";" +
                                                    previdencia.OpcTributacao + ";" +
                                                    previdencia.GeradoXML + ";" +
                                                    previdencia.IdEvento + ";" +
                                                    previdencia.Xml + ";" +
                                                    previdencia.Planofechado + ";" +
                                                    previdencia.Cnpjplano + ";" +
                                                    previdencia.Tpplanofechado +
                                                    "|";

                                // Marks segment 3 as filled, which is what makes gravaRegistro
                                // write the four sub-table segments.
                                e = "OK|";

                                // For the three declarant CNPJs listed, the principal balances are
                                // zeroed after the XML was built. The XML keeps the file's values,
                                // while the row written later holds the sum of this plan's
                                // application contributions added below.
                                String testeCNPJAUX = cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");

                                if (testeCNPJAUX.Equals("11111111000111") ||
                                    testeCNPJAUX.Equals("22222222000122") ||
                                    testeCNPJAUX.Equals("33333333000133"))
                                {
                                    previdencia.Sdiniprin = 0;
                                    previdencia.Sdfimprin = 0;
                                }

                                // Added only here; later lines with the same plan key find it
                                // through keyvaluePrev2.
                                dicionarioPrev.Add(keyvaluePrev2, previdencia);
                            }
                            else
                            {

                                // A repeated plan line only borrows the stored plan's Id and
                                // period. The sub-records below reference that Id and update the
                                // stored plan's XML.
                                previdencia.Id = retPrev.Id;
                                previdencia.Id_declarante = id_declarante;
                                previdencia.Anomes = retPrev.Anomes;
                                e = "OK|"; //MARCA COMO JÁ EXISTENTE
                            }



                            // #########    A P L I C A C A O           #########
                            try
                            {

                                // Application, redemption, benefit and portability rows all take
                                // the period from the pension period column, in yyyy/MM form.
                                var aplicacaoAnomes = arLinha[idxLayout[42]].Replace("/", "");
                                if (aplicacaoAnomes.Length == 6)
                                {
                                    aplicacaoAnomes = aplicacaoAnomes.Substring(0, 4) + '/' + aplicacaoAnomes.Substring(4, 2);
                                }


                                // A slot of 0 gives 0, and an empty field also gives 0; otherwise
                                // the dots are removed and the current culture parses the value.
                                var aplicacaoOperacao = idxLayout[52] > 0 ? Convert.ToDouble(arLinha[idxLayout[52]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[52]].Replace(".", "")) : 0;
                                var aplicacaoCarregamento = idxLayout[53] > 0 ? Convert.ToDouble(arLinha[idxLayout[53]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[53]].Replace(".", "")) : 0;
                                var aplicacaoParticipante = idxLayout[54] > 0 ? Convert.ToDouble(arLinha[idxLayout[54]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[54]].Replace(".", "")) : 0;
                                var aplicacaoEmpregador = idxLayout[55] > 0 ? Convert.ToDouble(arLinha[idxLayout[55]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[55]].Replace(".", "")) : 0;
                                var aplicacaoCpf = idxLayout[56] > 0 ? arLinha[idxLayout[56]] : "";

                                var aplicacaoIdDeclarante = previdencia.Id_declarante;

                                // A CNPJ other than empty or "0" is padded to 14 digits, so one
                                // that lost its leading zeros in the file is restored.
                                aplicacaoCpf = aplicacaoCpf.Length != 0 && !aplicacaoCpf.Equals("0") ? aplicacaoCpf.PadLeft(14, '0') : "";

                                // A row is created only when some amount is non-zero or a CNPJ is
                                // present; otherwise segment 4 stays "|".
                                if (aplicacaoOperacao != 0 ||
                                    aplicacaoCarregamento != 0 ||
                                    aplicacaoParticipante != 0 ||
                                    aplicacaoEmpregador != 0 ||
                                    aplicacaoCpf != "")
                                {
                                    // The counters advance before validation, so a rejected
                                    // application still uses up its ID and code.
                                    lastIDAplicacao = lastIDAplicacao + 1;
                                    lastCodigoAplicacao = lastCodigoAplicacao + 1;

                                    if (tipoDB.Equals("MYSQL"))
                                    {
                                        i = lastIDAplicacao.ToString() + ";" +
                                                        lastCodigoAplicacao.ToString().PadLeft(9, '0') + ";" +
                                                        previdencia.Id + ";" +
                                                        (aplicacaoOperacao).ToString().Replace(",", ".") + ";" +
                                                        (aplicacaoCarregamento).ToString().Replace(",", ".") + ";" +
                                                        (aplicacaoParticipante).ToString().Replace(",", ".") + ";" +
                                                        (aplicacaoEmpregador).ToString().Replace(",", ".") + ";" +
                                                        (aplicacaoCpf) + ";" +
                                                        aplicacaoAnomes + ";" +
                                                        aplicacaoIdDeclarante + "|";
                                    }
                                    if (tipoDB.Equals("SQL SERVER"))
                                    {
                                        i = lastIDAplicacao.ToString() + ";" +
                                                        lastCodigoAplicacao.ToString().PadLeft(9, '0') + ";" +
                                                        previdencia.Id + ";" +
                                                        (aplicacaoOperacao).ToString() + ";" +
                                                        (aplicacaoCarregamento).ToString() + ";" +
                                                        (aplicacaoParticipante).ToString() + ";" +
                                                        (aplicacaoEmpregador).ToString() + ";" +
                                                        (aplicacaoCpf) + ";" +
                                                        aplicacaoAnomes + ";" +
                                                        aplicacaoIdDeclarante + "|";
                                    }

                                    // The application row is validated on its own, without the
                                    // stored plans.
                                    String messageLogAplicacao = validaDados.validaAplicacao(i, posicaoLinha.ToString());

                                    String cnpjAUX = aplicacaoCpf.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Trim();

                                    // The cnpj element appears only when a CNPJ remains after
                                    // removing separators.
                                    String cnpjAUX2 = cnpjAUX.Equals("") ? "" : "<cnpj>" + cnpjAUX + "</cnpj>";
                                    // The fragment ends with a fresh <APLICACAO>, so further lines
                                    // for the same plan add their <aplic> elements after this one,
                                    // in file order.
                                    String xmlAplicLocal = "<aplic>" +
                                                        "<vlrContribuicao>" + aplicacaoOperacao.ToString("N2").Replace(".", "") + "</vlrContribuicao>" +
                                                        "<vlrCarregamento>" + aplicacaoCarregamento.ToString("N2").Replace(".", "") + "</vlrCarregamento>" +
                                                        "<vlrPartPF>" + aplicacaoParticipante.ToString("N2").Replace(".", "") + "</vlrPartPF>" +
                                                        "<vlrPartPJ>" + aplicacaoEmpregador.ToString("N2").Replace(".", "") + "</vlrPartPJ>" +
                                                        cnpjAUX2 +
                                                        "</aplic>" +
                                                        "<APLICACAO>";

                                    if (!messageLogAplicacao.Equals(""))
                                    {
                                        i = "|";
                                        twLogs.Write(messageLogAplicacao + Environment.NewLine);
                                    }
                                    else
                                    {
                                        dto.dto_previdencia retPrev2 = new dto.dto_previdencia();

                                        // The fragment goes into the plan's XML only after
                                        // validation passes. A rejected row writes nothing to the
                                        // XML.
                                        if (dicionarioPrev.TryGetValue(keyvaluePrev2, out retPrev2))
                                        {
                                            retPrev2.Xml = retPrev2.Xml.Replace("<APLICACAO>", xmlAplicLocal);

                                            String cnpjAF = cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                                            if (cnpjAF.Equals("11111111000111") ||
                                                cnpjAF.Equals("22222222000122") ||
                                                cnpjAF.Equals("33333333000133"))
                                            {
                                                // For the three listed declarants, each contribution
                                                // is added to both principal balances, which were
                                                // zeroed when the plan was created. Two lines with
                                                // 100 and 50 end with 150 in each.
                                                retPrev2.Sdiniprin = retPrev2.Sdiniprin + aplicacaoOperacao;
                                                retPrev2.Sdfimprin = retPrev2.Sdfimprin + aplicacaoOperacao;
                                            }


                                            // Removing and re-adding stores the same object under
                                            // the same key; the changes above are already on it.
                                            dicionarioPrev.Remove(keyvaluePrev2);
                                            dicionarioPrev.Add(keyvaluePrev2, retPrev2);
                                        }
                                    }

                                }
                                else
                                {
                                    i = "|";
                                }
                            }
                            catch (Exception)
                            {
                                // Any parse or index failure only empties segment 4; the
                                // redemption section still runs.
                                i = "|";
                            }
                            // #########    R E S G A T E           #########
                            try
                            {
                                var aplicacaoAnomes = arLinha[idxLayout[42]].Replace("/", "");
                                if (aplicacaoAnomes.Length == 6)
                                {
                                    aplicacaoAnomes = aplicacaoAnomes.Substring(0, 4) + '/' + aplicacaoAnomes.Substring(4, 2);
                                }

                                // The same parse rule as for applications applies to the five
                                // redemption amounts.
                                var resgateAliquota = idxLayout[57] > 0 ? Convert.ToDouble(arLinha[idxLayout[57]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[57]].Replace(".", "")) : 0;
                                var resgateCarencia = idxLayout[58] > 0 ? Convert.ToDouble(arLinha[idxLayout[58]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[58]].Replace(".", "")) : 0;
                                var resgatePrincipal = idxLayout[59] > 0 ? Convert.ToDouble(arLinha[idxLayout[59]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[59]].Replace(".", "")) : 0;
                                var resgateRendimentos = idxLayout[60] > 0 ? Convert.ToDouble(arLinha[idxLayout[60]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[60]].Replace(".", "")) : 0;
                                var resgateValorImposto = idxLayout[61] > 0 ? Convert.ToDouble(arLinha[idxLayout[61]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[61]].Replace(".", "")) : 0;

                                var resgateIdDeclarante = previdencia.Id_declarante;




                                // A redemption is recorded only when the principal is positive;
                                // the other amounts alone do not create one.
                                if (resgatePrincipal > 0)
                                {
                                    lastIDResgate = lastIDResgate + 1;
                                    lastCodigoResgate = lastCodigoResgate + 1;


                                    // Redemption rows are not passed to the validator, unlike the
                                    // other three sub-records.
                                    if (tipoDB.Equals("MYSQL"))
                                    {
                                        k = lastIDResgate.ToString() + ";"
                                                    + lastCodigoResgate.ToString().PadLeft(9, '0') + ";"
                                                    + previdencia.Id + ";"
                                                    + resgateAliquota.ToString().Replace(",", ".") + ";"
                                                    + resgateCarencia.ToString().Replace(",", ".") + ";"
                                                    + resgatePrincipal.ToString().Replace(",", ".") + ";"
                                                    + resgateRendimentos.ToString().Replace(",", ".") + ";"
                                                    + resgateValorImposto.ToString().Replace(",", ".") + ";"
                                                    + aplicacaoAnomes + ";"
                                                    + resgateIdDeclarante + "|";
                                    }
                                    if (tipoDB.Equals("SQL SERVER"))
                                    {
                                        k = lastIDResgate.ToString() + ";"
                                                    + lastCodigoResgate.ToString().PadLeft(9, '0') + ";"
                                                    + previdencia.Id + ";"
                                                    + resgateAliquota.ToString() + ";"
                                                    + resgateCarencia.ToString() + ";"
                                                    + resgatePrincipal.ToString() + ";"
                                                    + resgateRendimentos.ToString() + ";"
                                                    + resgateValorImposto.ToString() + ";"
                                                    + aplicacaoAnomes + ";"
                                                    + resgateIdDeclarante + "|";
                                    }

                                    // Ends with a new <RESGATE> placeholder so later redemptions
                                    // of the plan follow in order.
                                    String xmlResgate = "<resg>" +
                                                        "<vlrAliquotaIRRF>" + resgateAliquota.ToString("N2").Replace(".", "") + "</vlrAliquotaIRRF>" +
                                                        "<numAnosCarencia>" + resgateCarencia.ToString("N2").Replace(".", "") + "</numAnosCarencia>" +
                                                        "<vlrResgatePrincipal>" + resgatePrincipal.ToString("N2").Replace(".", "") + "</vlrResgatePrincipal>" +
                                                        "<vlrResgateRendimentos>" + resgateRendimentos.ToString("N2").Replace(".", "") + "</vlrResgateRendimentos>" +
                                                        "<vlrIRRF>" + resgateValorImposto.ToString("N2").Replace(".", "") + "</vlrIRRF>" +
                                                        "</resg>" +
                                                        "<RESGATE>";


                                    dto.dto_previdencia prevAUX = new dto.dto_previdencia();
                                    if (dicionarioPrev.TryGetValue(keyvaluePrev2, out prevAUX))
                                    {
                                        prevAUX.Xml = prevAUX.Xml.Replace("<RESGATE>", xmlResgate);

                                        dicionarioPrev.Remove(keyvaluePrev2);
                                        dicionarioPrev.Add(keyvaluePrev2, prevAUX);
                                    }

                                }
                                else
                                {
                                    // No positive principal: segment 5 stays "|" and no IDs are
                                    // used.
                                    k = "|";
                                }

                            }
                            catch (Exception)
                            {
                                k = "|";
                            }

                            //// #########    B E N E F I C I O           #########
                            try
                            {

                                var beneficioAnomes = arLinha[idxLayout[42]].Replace("/", "");
                                if (beneficioAnomes.Length == 6)
                                {
                                    beneficioAnomes = beneficioAnomes.Substring(0, 4) + '/' + beneficioAnomes.Substring(4, 2);
                                }

                                var beneficioCpf = idxLayout[62] > 0 ? arLinha[idxLayout[62]] : "";

                                //DATA.TABLE NAO ACEITA CAMPOS COM 0 A ESQUERDA, DESSA MANEIRA SCRIPT PREENCHE O CAMPO CORRETAMENTE ANTES DE GRAVAR
                                beneficioCpf = beneficioCpf != "" ? beneficioCpf.PadLeft(11, '0') : "";
                                // The revenue code is taken as text; the XML below uses only its
                                // first four characters.
                                var beneficioCodigoReceita = idxLayout[63] > 0 ? arLinha[idxLayout[63]] : "";
                                var beneficioPrazoVigencia = idxLayout[64] > 0 ? arLinha[idxLayout[64]] : "";
                                // The same parse rule as for the other sub-records; the net value
                                // comes from slot 74, between the gross and tax slots.
                                var beneficioValorMensalInicial = idxLayout[65] > 0 ? Convert.ToDouble(arLinha[idxLayout[65]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[65]].Replace(".", "")) : 0;
                                var beneficioValorBruto = idxLayout[66] > 0 ? Convert.ToDouble(arLinha[idxLayout[66]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[66]].Replace(".", "")) : 0;
                                var beneficioValorLiquido = idxLayout[74] > 0 ? Convert.ToDouble(arLinha[idxLayout[74]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[74]].Replace(".", "")) : 0;
                                var beneficioValorIrrf = idxLayout[67] > 0 ? Convert.ToDouble(arLinha[idxLayout[67]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[67]].Replace(".", "")) : 0;
                                var beneficioValorAliquotaIrrf = idxLayout[68] > 0 ? Convert.ToDouble(arLinha[idxLayout[68]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[68]].Replace(".", "")) : 0;
                                var beneficioCompetencia = idxLayout[75] > 0 ? arLinha[idxLayout[75]] : "";

                                var beneficioIdDeclarante = previdencia.Id_declarante;

                                // Benefit counters advance on every pension line that reaches
                                // here, even one with no benefit data.
                                lastIDBeneficio = lastIDBeneficio + 1;
                                lastCodigoBeneficio = lastCodigoBeneficio + 1;

                                if (tipoDB.Equals("MYSQL"))
                                {
                                    l = lastIDBeneficio.ToString() + ";"
                                                + lastCodigoBeneficio.ToString().PadLeft(9, '0') + ";"
                                                + previdencia.Id + ";"
                                                + beneficioCpf + ";"
                                                + beneficioCodigoReceita + ";"
                                                + beneficioPrazoVigencia + ";"
                                                + beneficioValorMensalInicial.ToString().Replace(",", ".") + ";"
                                                + beneficioValorBruto.ToString().Replace(",", ".") + ";"
                                                + beneficioValorLiquido.ToString().Replace(",", ".") + ";"
                                                + beneficioValorIrrf.ToString().Replace(",", ".") + ";"
                                                + beneficioValorAliquotaIrrf.ToString().Replace(",", ".") + ";"
                                                + beneficioCompetencia + ";"
                                                + beneficioAnomes + ";"
                                                + beneficioIdDeclarante + "|";


                                }
                                if (tipoDB.Equals("SQL SERVER"))
                                {
                                    l = lastIDBeneficio.ToString() + ";"
                                                + lastCodigoBeneficio.ToString().PadLeft(9, '0') + ";"
                                                + previdencia.Id + ";"
                                                + beneficioCpf + ";"
                                                + beneficioCodigoReceita + ";"
                                                + beneficioPrazoVigencia + ";"
                                                + beneficioValorMensalInicial.ToString() + ";"
                                                + beneficioValorBruto.ToString() + ";"
                                                + beneficioValorLiquido.ToString() + ";"
                                                + beneficioValorIrrf.ToString() + ";"
                                                + beneficioValorAliquotaIrrf.ToString() + ";"
                                                + beneficioCompetencia + ";"
                                                + beneficioAnomes + ";"
                                                + beneficioIdDeclarante + "|";
                                }

                                // The benefit row is validated on its own; on failure, segment 6
                                // is cleared and the message is logged.
                                String messageLogBeneficio = validaDados.validaBeneficio(l, posicaoLinha.ToString());

                                // tpNI is always "1" and the participant number keeps only digits.
                                // A revenue code shorter than four characters makes Substring
                                // throw, and the catch below clears segment 6.
                                String xmlBeneficio = "<benef>" +
                                                    "<tpNI>1</tpNI>" +
                                                    "<NIParticipante>" + beneficioCpf.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "") + "</NIParticipante>" +
                                                    "<CodReceita>" + beneficioCodigoReceita.ToString().Substring(0, 4) + "</CodReceita>" +
                                                    "<PrazoVigencia>" + beneficioPrazoVigencia.ToString() + "</PrazoVigencia>" +
                                                    "<vlrMensalInicial>" + beneficioValorMensalInicial.ToString("N2").Replace(".", "") + "</vlrMensalInicial>" +
                                                    "<vlrBruto>" + beneficioValorBruto.ToString("N2").Replace(".", "") + "</vlrBruto>" +
                                                    "<vlrLiquido>" + beneficioValorLiquido.ToString("N2").Replace(".", "") + "</vlrLiquido>" +
                                                    "<vlrIRRF>" + beneficioValorIrrf.ToString("N2").Replace(".", "") + "</vlrIRRF>" +
                                                    "<vlrAliquotaIRRF>" + beneficioValorAliquotaIrrf.ToString("N2").Replace(".", "") + "</vlrAliquotaIRRF>" +
                                                    "<competenciaPgto>" + beneficioCompetencia.ToString() + "</competenciaPgto>" +
                                                    "</benef>" +
                                                    "<BENEFICIO>";

                                if (!messageLogBeneficio.Equals(""))
                                {
                                    l = "|";
                                    twLogs.Write(messageLogBeneficio + Environment.NewLine);
                                }
                                else
                                {


                                    dto.dto_previdencia prevAUX = new dto.dto_previdencia();
                                    // The fragment ends with <BENEFICIO>, so later lines for the
                                    // plan chain after it.
                                    if (dicionarioPrev.TryGetValue(keyvaluePrev2, out prevAUX))
                                    {
                                        prevAUX.Xml = prevAUX.Xml.Replace("<BENEFICIO>", xmlBeneficio);

                                        dicionarioPrev.Remove(keyvaluePrev2);
                                        dicionarioPrev.Add(keyvaluePrev2, prevAUX);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                l = "|";
                            }

                            //// #########    P O R T A B I L I D A D E           #########
                            try
                            {
                                var portabilidadeAnomes = arLinha[idxLayout[42]].Replace("/", "");
                                if (portabilidadeAnomes.Length == 6)
                                {
                                    portabilidadeAnomes = portabilidadeAnomes.Substring(0, 4) + '/' + portabilidadeAnomes.Substring(4, 2);
                                }

                                var portabilidadeIndicador = idxLayout[69] > 0 ? arLinha[idxLayout[69]] : "";
                                var portabilidadeCnpj = idxLayout[70] > 0 ? arLinha[idxLayout[70]] : "";
                                var portabilidadeCampo = idxLayout[71] > 0 ? arLinha[idxLayout[71]] : "";
                                var portabilidadeValor = idxLayout[72] > 0 ? Convert.ToDouble(arLinha[idxLayout[72]].Replace(".", "").Equals("") ? "0" : arLinha[idxLayout[72]].Replace(".", "")) : 0;
                                var portabilidadeIdDeclarante = previdencia.Id_declarante;

                                // A portability row needs an indicator of "1" or "2" and a CNPJ
                                // and plan field that are neither empty nor "0".
                                if ((portabilidadeIndicador.Equals("1") || portabilidadeIndicador.Equals("2")) &&
                                    (!portabilidadeCnpj.Equals("0") && !portabilidadeCnpj.Equals("") &&
                                    !portabilidadeCampo.Equals("") && !portabilidadeCampo.Equals("0")) && (!portabilidadeValor.Equals("")))
                                {
                                    lastIDPortabilidade = lastIDPortabilidade + 1;
                                    lastCodigoPortabilidade = lastCodigoPortabilidade + 1;

                                    // The validation row always uses '.' decimals, whichever
                                    // database format p takes below.
                                    string linhaValidaPortabilidade = (lastIDPortabilidade).ToString() + ";"
                                                    + lastCodigoPortabilidade.ToString().PadLeft(9, '0') + ";"
                                                    + previdencia.Id + ";"
                                                    + portabilidadeIndicador + ";"
                                                    + portabilidadeCnpj + ";"
                                                    + portabilidadeCampo + ";"
                                                    + portabilidadeValor.ToString().Replace(",", ".") + ";"
                                                    + portabilidadeAnomes + ";"
                                                    + portabilidadeIdDeclarante + "|"
                                                    ;

                                    if (tipoDB.Equals("MYSQL"))
                                    {
                                        p = (lastIDPortabilidade).ToString() + ";"
                                                        + lastCodigoPortabilidade.ToString().PadLeft(9, '0') + ";"
                                                        + previdencia.Id + ";"
                                                        + portabilidadeIndicador + ";"
                                                        + portabilidadeCnpj + ";"
                                                        + portabilidadeCampo + ";"
                                                        + portabilidadeValor.ToString().Replace(",", ".") + ";"
                                                        + portabilidadeAnomes + ";"
                                                        + portabilidadeIdDeclarante + "|"
                                                        ;
                                    }
                                    if (tipoDB.Equals("SQL SERVER"))
                                    {
                                        p = (lastIDPortabilidade).ToString() + ";"
                                                        + lastCodigoPortabilidade.ToString().PadLeft(9, '0') + ";"
                                                        + previdencia.Id + ";"
                                                        + portabilidadeIndicador + ";"
                                                        + portabilidadeCnpj + ";"
                                                        + portabilidadeCampo + ";"
                                                        + portabilidadeValor.ToString() + ";"
                                                        + portabilidadeAnomes + ";"
                                                        + portabilidadeIdDeclarante + "|"
                                                        ;
                                    }
                                    String cnpjAUX = portabilidadeCnpj.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Trim();

                                    // Only the indicator's first character is used, and the CNPJ
                                    // goes in with its separators removed.
                                    String xmlPortabilidade = "<portabilidade>" +
                                                            "<indPortabilidade>" + portabilidadeIndicador.ToString().Substring(0, 1) + "</indPortabilidade><CNPJ>" + cnpjAUX + "</CNPJ>" +
                                                            "<CNPB_numProcesso>" + portabilidadeCampo.ToString() + "</CNPB_numProcesso>" +
                                                            "<vlrPortabilidade>" + portabilidadeValor.ToString("N2").Replace(".", "") + "</vlrPortabilidade>" +
                                                            "</portabilidade>" +
                                                            "<PORTABILIDADE>";

                                    String messageLogPortabilidade = validaDados.validaPortabilidade(linhaValidaPortabilidade, posicaoLinha.ToString());

                                    if (!messageLogPortabilidade.Equals(""))
                                    {
                                        p = "|";
                                        twLogs.Write(messageLogPortabilidade + Environment.NewLine);
                                    }
                                    else
                                    {
                                        dto.dto_previdencia prevAUX = new dto.dto_previdencia();
                                        if (dicionarioPrev.TryGetValue(keyvaluePrev2, out prevAUX))
                                        {
                                            // The fragment ends with <PORTABILIDADE> so any later
                                            // portability for the plan follows it.
                                            prevAUX.Xml = prevAUX.Xml.Replace("<PORTABILIDADE>", xmlPortabilidade);

                                            dicionarioPrev.Remove(keyvaluePrev2);
                                            dicionarioPrev.Add(keyvaluePrev2, prevAUX);
                                        }
                                    }
                                }
                                else
                                {
                                    // Missing conditions leave segment 7 as "|" and use up no IDs.
                                    p = "|";
                                }
                            }
                            catch (Exception)
                            {
                                p = "|";
                            }

                        }
                        else
                        {
                            //ERRO VALIDACAO PREVIDENCIA
                            twLogs.Write(tuplePrev.Item1.ToString() + Environment.NewLine);

                            // A rejected plan logs the validator's text and leaves segment 3
                            // empty, which stops gravaRegistro from writing any of its sub-table
                            // segments.
                            e = i = k = l = p = "|";
                        }
                    }
                    else
                    {
                        twLogs.WriteLine("LINHA DO ARQUIVO : " + posicaoLinha.ToString() + " | PREVIDENCIA PRIVADA ERRO : NÃO VERIFICADA, DECLARADO COM ERRO." + Environment.NewLine);
                        e = i = k = l = p = "|";
                    }
                }
                catch (Exception ec)
                {
                    // The dialog shows the exception text and line number; the segments filled
                    // before the failure are still returned.
                    MessageBox.Show("OPS.... estou quebrado :( sorrrryy..." +
                        Environment.NewLine +
                        ec.Message.ToString() +
                        Environment.NewLine +
                        "LINHA DO ARQUIVO : " + posicaoLinha.ToString(), "Atenção !", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }


                //END VALIDACAO PREVIDENCIA

            }
            else
            {
                // With pension off, all five related segments are set so that accumulated payments
                // stay at index 8.
                e = "|";
                i = "|";
                k = "|";
                l = "|";
                p = "|";
            }
            // Each filled segment is a ';'-separated row ending in '|', so rows must not contain
            // '|'. For example, with only movement on, an accepted account without accumulated
            // payments and a stored holder returns "OK|OK|||||||", which splits into nine fields
            // (plus a trailing empty one) with index 8 empty.
            return a + b + d + e + i + k + l + p + c;
        } // end function...

        /// <summary>
        /// Writes only the rows that can go out one line at a time: accumulated payments and the
        /// four pension sub-tables. Holders, movements, exchange rows and plans are written by
        /// lerArquivoBuffer from its dictionaries once the whole file has been read.
        /// </summary>
        public void gravaRegistro(string registro)
        {
            //DECLARADO
            if (blocoDeclarado && !registro.Equals(""))
            {
                string auxRegistro = registro.Split('|')[0];
            }

            //MOVIMENTO
            if (blocoMovimento && !registro.Equals(""))
            {
                // Segment 8 is the accumulated-payment row; it is written only when the movement
                // block is on and the segment is non-empty.
                string auxRegistro = registro.Split('|')[1];

                //PAGAMENTOS ACUMULADOS
                string auxRegistroPagAcumulado = registro.Split('|')[8];
                if (!auxRegistroPagAcumulado.Equals(""))
                    twPagAcumulado.WriteLine(auxRegistroPagAcumulado);
            }

            //CAMBIO
            if (blocoCambio && !registro.Equals(""))
            {
                string auxRegistro = registro.Split('|')[2];
            }

            //PREVIDENCIA
            if (blocoPrevidencia && !registro.Equals(""))
            {
                string auxRegistro = registro.Split('|')[3];

                // The sub-table segments are written only when segment 3 is non-empty, meaning the
                // plan passed validation on this line, whether new or repeated.
                if (!auxRegistro.Equals(""))
                {
                    //APLICACAO
                    string auxAplicacao = registro.Split('|')[4];
                    if (!auxAplicacao.Equals(""))
                        twAplicacao.WriteLine(auxAplicacao);

                    //RESGATE
                    string auxResgate = registro.Split('|')[5];
                    if (!auxResgate.Equals(""))
                        twResgate.WriteLine(auxResgate);

                    //BENEFICIO
                    string auxBeneficio = registro.Split('|')[6];
                    if (!auxBeneficio.Equals(""))
                        twBeneficio.WriteLine(auxBeneficio);

                    //PORTABILIDADE
                    string auxPortabilidade = registro.Split('|')[7];
                    if (!auxPortabilidade.Equals(""))
                        twPortabilidade.WriteLine(auxPortabilidade);
                }
            }

            // Counted on every call, including excluded lines, since the empty check only guards
            // the writes.
            countSaida = countSaida + 1;

        } // end function...

        /// <summary>
        /// Queues every line of arquivoLeitura, counting each in countEntrada; it uses lock(this)
        /// for each enqueue, so another thread dequeuing under the same lock sees a consistent
        /// queue.
        /// </summary>
        public void lerArquivo()
        {

            // The ReadWrite share mode lets the file be opened even while another process has it
            // open for writing.
            FileStream fileStream = File.Open(arquivoLeitura, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            BufferedStream bufferedStream = new BufferedStream(fileStream);
            StreamReader sr = new StreamReader(bufferedStream);

            string line;
            while ((line = sr.ReadLine()) != null)
            {
                lock (this)
                {
                    linhas.Enqueue(line);
                    countEntrada = countEntrada + 1;
                }
            }
            // Closing the reader also closes the buffered and file streams beneath it.
            sr.Close();
        }
        /// <summary>
        /// Runs the whole import in three timed phases. Phase A validates each line and fills the
        /// run's dictionaries. Phase B sorts the pension plans, merges each holder-month into one
        /// event and writes them. Phase C writes holders, their NIFs and countries, movements and
        /// exchange rows. Correction receipts are loaded first so phases B and C can tag stored
        /// events.
        /// </summary>
        public void lerArquivoBuffer()
        {
            // LinhasOverride wins over the file; File.ReadLines streams lazily, so only one line
            // is held at a time.
            IEnumerable<string> origem =
                LinhasOverride ?? File.ReadLines(arquivoLeitura);

            int countLines = 0;


            int qtd;
            try
            {
                // Dictionary capacity is about one entry per 250 bytes, kept between 4096 and
                // 8,000,000. A 50,000,000-byte file gives 200,000; a 500,000-byte file gives
                // 2,000, raised to 4096.
                long bytes = new FileInfo(arquivoLeitura).Length;

                long est = bytes / 250;

                if (est < 4096) est = 4096;
                if (est > 8000000) est = 8000000;

                qtd = (int)est;
            }
            catch
            {
                // Any failure to measure, such as a missing file when LinhasOverride is used,
                // falls back to 65536.
                qtd = 65536;
            }


            // Ordinal comparers make the string keys match character by character, with no culture
            // rules.
            var dicionarioPrev = new Dictionary<string, dto.dto_previdencia>(qtd, StringComparer.Ordinal);
            var dicionarioMov = new Dictionary<string, dto.dto_movimento>(qtd, StringComparer.Ordinal);
            var dicionarioMovCambio = new Dictionary<string, dto.dto_cambio>(qtd, StringComparer.Ordinal);
            var dicionarioDecl = new Dictionary<string, dto.dto_declarado>(qtd, StringComparer.Ordinal);
            // One builder is reused for every movement row in phase C, cleared before each.
            var _xmlBuilder = new System.Text.StringBuilder(4096);

            Telemetria.Clear();

            var sw = Stopwatch.StartNew();

            //GERA LISTA PARA EXCLUSÃO
            if (rotinaRetifica)
            {
                // Caminho do arquivo
                string caminho = caminhoProtReti;


                // An empty path skips loading, so no event gets a receipt from the file.
                if (!caminho.Equals(""))
                {

                    // Lê o conteúdo do arquivo
                    using (StreamReader reader = new StreamReader(caminho, Encoding.Default))
                    {
                    string line = "";
                    while (line != null)
                    {
                        line = reader.ReadLine();

                        if (line != null)
                        {
                            // Lines containing "NADA CONSTA" are skipped. Every other line needs
                            // at least three '|'-separated fields (number, period, receipt), or
                            // Split's index throws.
                            if (!line.Contains("NADA CONSTA"))
                            {
                                // Only receipts for this run's period are kept: the second field
                                // without spaces must equal anomes without its slash.
                                if (line.Split('|')[1].ToString().Replace(" ", "") == anomes.Replace("/", ""))
                                {

                                    // The key is number plus period with spaces removed. It must
                                    // match the digits-only holder number plus yyyyMM that phases
                                    // B and C build.
                                    String chave = line.Split('|')[0].ToString().Replace(" ", "") + line.Split('|')[1].ToString().Replace(" ", "");
                                    String codigo = "";
                                    Boolean loadListaProt = dicListProt.TryGetValue(chave, out codigo);

                                    // The first receipt for a key wins; later lines with the same
                                    // key are ignored.
                                    if (!loadListaProt)
                                    {
                                        string protaux = line.Split('|')[2].ToString().Replace(" ", "");
                                        dicListProt.Add(chave, protaux);

                                    }
                                }
                            }
                        }
                    }
                    reader.Close();
                    }
                }
            }

            int countLinhasLidas = 0;
            foreach (var line in origem)
            {
                    // Lines that are empty or hold only separators are skipped and do not count as
                    // processed lines.
                    if (!line.Replace(";", "").Equals(""))
                    {
                        // RemoveCaractresEspeciais runs first, then RemoveSpecialCharacters with
                        // true, the same cleanup applied to names and addresses.
                        var linha = funn.RemoveSpecialCharacters(funn.RemoveCaractresEspeciais(line), true);

                        // The reported line number is the original number for this position when
                        // one is supplied. Otherwise it is the count of non-blank lines so far, so
                        // blank lines do not advance it.
                        int posicaoLinha = (NumerosLinhaOriginais != null && countLinhasLidas < NumerosLinhaOriginais.Count)
                            ? NumerosLinhaOriginais[countLinhasLidas]
                            : countLines + 1;

                        // The stored-holder dictionary is passed as dicionarioDeclBasedados, and
                        // dicionarioDecl collects holders that are new in this run.
                        gravaRegistro(validaRegistro(linha, posicaoLinha, dicionarioPrev, dicionarioDecl, dicionarioDeclaradoCompleto, dicionarioMov, dicionarioMovCambio));
                        countLines++;
                    }

                    // Counts every line, blank or not, so it indexes NumerosLinhaOriginais by
                    // position in the source.
                    countLinhasLidas++;

            }
            sw.Stop();
            // The entry name records how many non-blank lines were processed.
            Telemetria.Add(new KeyValuePair<string, TimeSpan>(
                $"A_Ler+Validar+MontarXML ({countLines} linhas)", sw.Elapsed));


            var sw2 = Stopwatch.StartNew();

            // Escrever Previdencia em ordem alfabetica
            var dicionarioPrevOrdenado = dicionarioPrev.OrderBy(x => x.Key);
            // Sorting by plan key puts all plans of one holder and period next to each other,
            // since the key starts with holder Id and period.
            Dictionary<string, dto.dto_previdencia> sortedDictionaryAUXPrev = dicionarioPrevOrdenado.ToDictionary(pair => pair.Key, pair => pair.Value);
            bool atualizaMasterPrev = false;    
            string xmlPrevAgrupado = "";

            // Each plan is compared with the next one to decide whether it closes a holder-month
            // group.
            for (int i2 = 0; i2 < sortedDictionaryAUXPrev.Count(); i2++)
            {
                var keyValuePair = sortedDictionaryAUXPrev.ElementAt(i2);

                dto.dto_previdencia previdencia = keyValuePair.Value;



                // The group flag is true when the next plan has a different holder Id or period,
                // or when this is the last plan. For example, plans A1, A2 of one holder-month and
                // then B1 give false, true, true.
                if ((i2) < sortedDictionaryAUXPrev.Count() - 1)
                {
                    var keyValuePair1 = sortedDictionaryAUXPrev.ElementAt(i2 + 1);

                    dto.dto_previdencia previdencia1 = keyValuePair1.Value;

                    if (previdencia.Id_declarado + previdencia.Anomes != previdencia1.Id_declarado + previdencia1.Anomes)
                    {
                        atualizaMasterPrev = true;
                    }
                    else
                    {
                        atualizaMasterPrev = false;
                    }
                }
                else
                {
                    atualizaMasterPrev = true;
                }

                // Leftover placeholders are removed so a plan with no sub-records of some kind
                // parses as XML.
                previdencia.Xml = previdencia.Xml.Replace("<APLICACAO>", "");
                previdencia.Xml = previdencia.Xml.Replace("<RESGATE>", "");
                previdencia.Xml = previdencia.Xml.Replace("<BENEFICIO>", "");
                previdencia.Xml = previdencia.Xml.Replace("<PORTABILIDADE>", "");


                string anomesAUX, ideventoAUX;

                anomesAUX = previdencia.Anomes;
                ideventoAUX = previdencia.IdEvento;




                // Not the last plan of its group: its infoPrevPriv is appended to the group
                // buffer, and its own XML is emptied so no second event is written for it.
                if (!atualizaMasterPrev)
                {
                    //EXTRAIR O INFOPREVPRIV DO XML
                    
                    XmlDocument doc = new XmlDocument();

                    previdencia.Xml = previdencia.Xml.Replace("<APLICACAO>", "");
                    previdencia.Xml = previdencia.Xml.Replace("<RESGATE>", "");
                    previdencia.Xml = previdencia.Xml.Replace("<BENEFICIO>", "");
                    previdencia.Xml = previdencia.Xml.Replace("<PORTABILIDADE>", "");

                    doc.LoadXml(previdencia.Xml);

                    XmlNodeList infoPrevPrivNodeList = doc.GetElementsByTagName("infoPrevPriv");

                    // OuterXml of a node in the event's default namespace carries the xmlns
                    // declaration. Removing it lets the fragment take the namespace of the event
                    // it is pasted into.
                    string xmlnsValuePF = "xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5\"";

                    foreach (XmlNode node in infoPrevPrivNodeList)
                    {
                        xmlPrevAgrupado = xmlPrevAgrupado + node.OuterXml.ToString().Replace(xmlnsValuePF, "");
                    }
                    // The row is still written below, but with an empty XML column.
                    previdencia.Xml = "";
                }
                else
                {
                    // The last plan of a group builds the one event for the whole group, using
                    // this plan's header and event id and every buffered infoPrevPriv plus its
                    // own.
                    XmlDocument doc = new XmlDocument();

                    previdencia.Xml = previdencia.Xml.Replace("<APLICACAO>", "");
                    previdencia.Xml = previdencia.Xml.Replace("<RESGATE>", "");
                    previdencia.Xml = previdencia.Xml.Replace("<BENEFICIO>", "");
                    previdencia.Xml = previdencia.Xml.Replace("<PORTABILIDADE>", "");
                    doc.LoadXml(previdencia.Xml);


                    XmlNodeList DeclaradoList = doc.GetElementsByTagName("ideDeclarado");
                    dto.dto_previdencia infoPrevPrivAUX = new dto.dto_previdencia();
                    dto.dto_declarado declaradoAUX = new dto.dto_declarado();

                    // The holder type, number and name for the new event are read back from this
                    // plan's XML, so they match what was built during validation.
                    declaradoAUX.Tpni = DeclaradoList[0]["tpNI"].InnerText;
                    declaradoAUX.Numni = DeclaradoList[0]["NIDeclarado"].InnerText;
                    declaradoAUX.Nome = DeclaradoList[0]["NomeDeclarado"].InnerText;

                    XmlNodeList infoPrevPrivNodeList = doc.GetElementsByTagName("infoPrevPriv");

                    string xmlnsValuePF = "xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5\"";
                    foreach (XmlNode node in infoPrevPrivNodeList)
                    {
                        xmlPrevAgrupado = xmlPrevAgrupado + node.OuterXml.ToString().Replace(xmlnsValuePF, "");
                    }


                    // Because the buffer is never empty here, the empty plan object is not read,
                    // and the buffered block is wrapped in the event as it is.
                    string xmlPessoaFisica = MontaXMLPrevidencia(infoPrevPrivAUX, ideventoAUX, xmlPrevAgrupado, declaradoAUX, previdencia.Anomes);

                    if (rotinaRetifica)
                    {
                        bool checkRetificacao = false;

                        string reciboRetificacao = "";
                        string auxcnpjRetificacao = declaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");

                        // The correction key is the holder's digits plus yyyyMM, matching the keys
                        // loaded from the receipt file.
                        String chave = auxcnpjRetificacao +
                        anomesAUX.Replace("/", "");

                        checkRetificacao = dicListProt.TryGetValue(chave, out reciboRetificacao);
                        if (checkRetificacao)
                        {
                            // A receipt found turns indRetificacao 1 into 2 and adds nrRecibo
                            // right after it; an event already at 2 from the correction flag is
                            // left alone.
                            xmlPessoaFisica = xmlPessoaFisica.Replace("<indRetificacao>1</indRetificacao>", "<indRetificacao>2</indRetificacao>" + "<nrRecibo>" + reciboRetificacao + "</nrRecibo>");

                        }
                    }


                    //defino o xml pronto
                    previdencia.Xml = xmlPessoaFisica;

                    atualizaMasterPrev = false;
                    // The buffer is cleared so the next group starts empty.
                    xmlPrevAgrupado = "";
                }

                string registro2 = "";

                // Both formats write the same 21 columns. MYSQL turns decimal commas into dots,
                // while SQL SERVER keeps what the culture prints.
                if (tipoDB.Equals("MYSQL"))
                {
                    registro2 = previdencia.Id + ";" +
                                previdencia.Codigo + ";" +
                                previdencia.Id_declarado + ";" +
                                (previdencia.Nome_declarado) + ";" +
                                previdencia.Anomes + ";" +
                                previdencia.Num_proposta + ";" +
                                previdencia.Num_processo + ";" +
                                previdencia.Tipo_produto + ";" +
                                previdencia.Tipo_plano + ";" +
                                previdencia.Sdiniprin.ToString().Replace(",", ".") + ";" +
                                previdencia.Sdiniren.ToString().Replace(",", ".") + ";" +
                                previdencia.Sdfimprin.ToString().Replace(",", ".") + ";" +
                                previdencia.Sdfimren.ToString().Replace(",", ".") + ";" +
                                previdencia.Id_declarante + ";" +
                                previdencia.OpcTributacao + ";" +
                                previdencia.GeradoXML + ";" +
                                previdencia.IdEvento + ";" +
                                previdencia.Xml + ";" +
                                previdencia.Planofechado + ";" +
                                previdencia.Cnpjplano + ";" +
                                previdencia.Tpplanofechado;

                }
                if (tipoDB.Equals("SQL SERVER"))
                {
                    registro2 = previdencia.Id + ";" +
                                previdencia.Codigo + ";" +
                                previdencia.Id_declarado + ";" +
                                (previdencia.Nome_declarado) + ";" +
                                previdencia.Anomes + ";" +
                                previdencia.Num_proposta + ";" +
                                previdencia.Num_processo + ";" +
                                previdencia.Tipo_produto + ";" +
                                previdencia.Tipo_plano + ";" +
                                previdencia.Sdiniprin + ";" +
                                previdencia.Sdiniren + ";" +
                                previdencia.Sdfimprin + ";" +
                                previdencia.Sdfimren + ";" +
                                previdencia.Id_declarante + ";" +
                                previdencia.OpcTributacao + ";" +
                                previdencia.GeradoXML + ";" +
                                previdencia.IdEvento + ";" +
                                previdencia.Xml + ";" +
                                previdencia.Planofechado + ";" +
                                previdencia.Cnpjplano + ";" +
                                previdencia.Tpplanofechado;
                }

                // Every plan gets a row. Only the last plan of each group carries the merged
                // event; the others have an empty XML column.
                twPrevidencia.WriteLine(registro2);

            }
            sw2.Stop();
            Telemetria.Add(new KeyValuePair<string, TimeSpan>(
               "B_Previdencia (ordenar+escrever)", sw2.Elapsed));



            // Phase C: the dictionaries are written in their enumeration order. Only holders
            // created in this run are in dicionarioDecl, and stored holders are not rewritten.
            var sw3 = Stopwatch.StartNew();
            //Escrever Mov, cambio e declarado /nif/paisres/paisnac
            foreach (var keyValuePair in dicionarioDecl)
            {
                dto.dto_declarado linhaDeclAUX = keyValuePair.Value;

                // The column order here differs from the order of the validation record: after the
                // social-participation type come NIF type, reason, CRS declaration indicator, then
                // name type with spaces removed.
                String registroAUX = linhaDeclAUX.Id + ";" +
                                linhaDeclAUX.Codigo + ";" +
                                linhaDeclAUX.Id_declarante + ";" +
                                linhaDeclAUX.Nome_declrante + ";" +
                                linhaDeclAUX.Tpni + ";" +
                                linhaDeclAUX.Numni + ";" +
                                linhaDeclAUX.Tpdeclarado + ";" +
                                linhaDeclAUX.Numnif + ";" +
                                linhaDeclAUX.Paisnif + ";" +
                                linhaDeclAUX.Nome + ";" +
                                linhaDeclAUX.Dtnasc + ";" +
                                linhaDeclAUX.Endereco + ";" +
                                linhaDeclAUX.Paisend + ";" +
                                linhaDeclAUX.Paisres + ";" +
                                linhaDeclAUX.Paisnac + ";" +
                                linhaDeclAUX.Tppartsoc + ";" +
                                linhaDeclAUX.Tpnif + ";" +
                                linhaDeclAUX.Motivonotin + ";" +
                                linhaDeclAUX.Inddecpropcrs + ";" +
                                linhaDeclAUX.Tpnome.Replace(" ", "");



                twDeclarado.WriteLine(registroAUX);


                // Grava NIFs sempre que o declarado tiver NifList (suporta 0..N)
                if (twNif != null && linhaDeclAUX.NifList != null && linhaDeclAUX.NifList.Count > 0)
                {
                    // Each NIF of the holder gets the next run-wide NIF ID and is linked by
                    // Id_declarado, which for a new holder is its freshly assigned Id.
                    for (int n = 0; n < linhaDeclAUX.NifList.Count; n++)
                    {
                        var nf = linhaDeclAUX.NifList[n];
                        lastIDNif = lastIDNif + 1;

                        string nifLine =
                            lastIDNif.ToString() + ";" +
                            nf.Id_declarado + ";" +
                            nf.Numeronif + ";" +
                            nf.Paisnif + ";" +
                            nf.Tpnif + ";" +
                            nf.Motivonotinreasonb;

                        twNif.WriteLine(nifLine);
                    }
                }

                if (twPaisResid != null && linhaDeclAUX.PaisResidList != null && linhaDeclAUX.PaisResidList.Count > 0)
                {
                    // Residence and nationality rows follow the same pattern: a run-wide counter,
                    // holder Id and country code, written only when the writer was assigned.
                    for (int p = 0; p < linhaDeclAUX.PaisResidList.Count; p++)
                    {
                        var pr = linhaDeclAUX.PaisResidList[p];
                        lastIDPaisResid = lastIDPaisResid + 1;

                        string line = lastIDPaisResid.ToString() + ";" + pr.Id_declarado + ";" + pr.Pais;
                        twPaisResid.WriteLine(line);
                    }
                }

                if (twPaisNacionalidade != null && linhaDeclAUX.PaisNacionalidadeList != null && linhaDeclAUX.PaisNacionalidadeList.Count > 0)
                {
                    for (int q = 0; q < linhaDeclAUX.PaisNacionalidadeList.Count; q++)
                    {
                        var pn = linhaDeclAUX.PaisNacionalidadeList[q];
                        lastIDPaisNacionalidade = lastIDPaisNacionalidade + 1;

                        string line = lastIDPaisNacionalidade.ToString() + ";" + pn.Id_declarado + ";" + pn.Pais;
                        twPaisNacionalidade.WriteLine(line);
                    }
                }

            }


            // MYSQL and SQL SERVER write the same columns; they differ only in how decimals are
            // written and in where the exchange declarant Id comes from.
            if (tipoDB.Equals("MYSQL"))
            {
                foreach (var keyValuePair in dicionarioMov)
                {
                    dto.dto_movimento linhaMovAUX = keyValuePair.Value;

                    String[] ar;

                    // Only the first reportable country goes into the row, while the XML lists
                    // them all.
                    ar = linhaMovAUX.Reportavel.Split('|');

                    String paisAux = "";
                    if (ar.Count() > 0)
                    {
                        paisAux = ar[0].ToString();
                    }
                    else
                    {
                        paisAux = linhaMovAUX.Reportavel;
                    }

                    if (rotinaRetifica)
                    {
                        // Merged accounts have an empty XML, so only rows that own an event are
                        // parsed and tagged.
                        if (!linhaMovAUX.Xml.Equals(""))
                        {


                            XmlDocument doc = new XmlDocument();

                            // The placeholder must go before parsing, because <AUXCONTA> has no
                            // closing tag and would make the document invalid.
                            doc.LoadXml(linhaMovAUX.Xml.Replace("<AUXCONTA>", ""));


                            XmlNodeList DeclaradoList = doc.GetElementsByTagName("ideDeclarado");
                            dto.dto_declarado declaradoAUX = new dto.dto_declarado();

                            declaradoAUX.Tpni = DeclaradoList[0]["tpNI"].InnerText;
                            declaradoAUX.Numni = DeclaradoList[0]["NIDeclarado"].InnerText;
                            declaradoAUX.Nome = DeclaradoList[0]["NomeDeclarado"].InnerText;

                            // Pega protocolo
                            string reciboRetificacao = "";
                            bool checkRetificacao = false;
                            string auxcnpjRetificacao = declaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");

                            // The key uses the run's period, not the row's, so every event of a
                            // holder gets the same receipt.
                            String chave = auxcnpjRetificacao + anomes.Replace("/", "");

                            checkRetificacao = dicListProt.TryGetValue(chave, out reciboRetificacao);
                            if (checkRetificacao)
                            {

                                // The tag is applied to the stored XML that still contains
                                // <AUXCONTA>, which is removed when the row is built below.
                                String xmlNovo = linhaMovAUX.Xml.Replace("<indRetificacao>1</indRetificacao>", "<indRetificacao>2</indRetificacao>" + "<nrRecibo>" + reciboRetificacao + "</nrRecibo>");
                                linhaMovAUX.Xml = xmlNovo;
                            }
                        }
                    }


                    StringBuilder sb = _xmlBuilder;
                    sb.Length = 0;

                    // "S" marks every movement row of a correction run, "N" every other.
                    string ret = retificacao ? "S" : "N";
                    sb.Append(linhaMovAUX.Id).Append(';');
                    sb.Append(linhaMovAUX.Codigo).Append(';');
                    sb.Append(linhaMovAUX.Id_declarado).Append(';');
                    sb.Append(linhaMovAUX.Nome_declarado).Append(';');
                    sb.Append(linhaMovAUX.Anomes).Append(';');
                    // Six empty columns stand where the validation record also had six empty
                    // fields after the period.
                    sb.Append(';').Append(';').Append(';').Append(';').Append(';').Append(';');
                    sb.Append(paisAux).Append(';');
                    sb.Append(linhaMovAUX.Tipoconta).Append(';');
                    sb.Append(linhaMovAUX.Subtipoconta).Append(';');
                    sb.Append(linhaMovAUX.Tiponumconta).Append(';');
                    sb.Append(linhaMovAUX.Numeroconta).Append(';');
                    sb.Append(linhaMovAUX.Tiporeldecla).Append(';');
                    sb.Append(linhaMovAUX.Idint).Append(';');
                    sb.Append(linhaMovAUX.Nomeint).Append(';');
                    sb.Append(linhaMovAUX.Giinint).Append(';');
                    sb.Append(linhaMovAUX.Tpniint).Append(';');
                    sb.Append(linhaMovAUX.Numniint).Append(';');
                    sb.Append(linhaMovAUX.Numtitular).Append(';');
                    sb.Append(linhaMovAUX.Dtencerramento).Append(';');
                    sb.Append(linhaMovAUX.Idpat).Append(';');
                    sb.Append(linhaMovAUX.Nomepat).Append(';');
                    sb.Append(linhaMovAUX.Giinpat).Append(';');
                    sb.Append(linhaMovAUX.Cnpjpat).Append(';');
                    // Decimal commas become dots, so MYSQL receives culture-independent numbers.
                    sb.Append(linhaMovAUX.Totalcredito.ToString().Replace(",", ".")).Append(';');
                    sb.Append(linhaMovAUX.Totaldebito.ToString().Replace(",", ".")).Append(';');
                    sb.Append(linhaMovAUX.Totalcreditom.ToString().Replace(",", ".")).Append(';');
                    sb.Append(linhaMovAUX.Totaldebitom.ToString().Replace(",", ".")).Append(';');
                    sb.Append(linhaMovAUX.Valorultdia.ToString().Replace(",", ".")).Append(';');
                    sb.Append(linhaMovAUX.Totalpagacum.ToString().Replace(",", ".")).Append(';');
                    sb.Append(linhaMovAUX.Id_declarante).Append(';');
                    sb.Append(linhaMovAUX.GeradoXML).Append(';');
                    sb.Append(linhaMovAUX.Idevento).Append(';');
                    // Any trailing <AUXCONTA> left by the merging is dropped from the written XML.
                    sb.Append(linhaMovAUX.Xml.Replace("<AUXCONTA>", "")).Append(';');
                    sb.Append(linhaMovAUX.TpPagAcum).Append(';');
                    sb.Append(';');                                       // idxml (vazio)
                    sb.Append(ret).Append(';');
                    sb.Append(linhaMovAUX.DataAbertura).Append(';');
                    sb.Append(linhaMovAUX.FormaAbertura).Append(';');
                    sb.Append(linhaMovAUX.Celular).Append(';');
                    sb.Append(linhaMovAUX.Macadress).Append(';');
                    sb.Append(linhaMovAUX.Inatividade).Append(';');
                    sb.Append(linhaMovAUX.NaoDocumentada);

                    twMovimento.WriteLine(sb.ToString());

                }

                foreach (var keyValuePair in dicionarioMovCambio)
                {
                    dto.dto_cambio linhaCambAUX = keyValuePair.Value;

                    // Exchange rows are always parsed here when correcting. Each must carry an
                    // event XML with an ideDeclarado, as the standalone exchange rows do.
                    if (rotinaRetifica)
                    {
                            XmlDocument doc = new XmlDocument();

                            doc.LoadXml(linhaCambAUX.Xml.Replace("<AUXCONTA>", ""));


                            XmlNodeList DeclaradoList = doc.GetElementsByTagName("ideDeclarado");
                            dto.dto_declarado declaradoAUX = new dto.dto_declarado();

                            declaradoAUX.Tpni = DeclaradoList[0]["tpNI"].InnerText;
                            declaradoAUX.Numni = DeclaradoList[0]["NIDeclarado"].InnerText;
                            declaradoAUX.Nome = DeclaradoList[0]["NomeDeclarado"].InnerText;

                            // Pega protocolo
                            string reciboRetificacao = "";
                            bool checkRetificacao = false;
                            string auxcnpjRetificacao = declaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");

                            String chave = auxcnpjRetificacao + anomes.Replace("/", "");

                            checkRetificacao = dicListProt.TryGetValue(chave, out reciboRetificacao);
                            if (checkRetificacao)
                            {

                                String xmlNovo = linhaCambAUX.Xml.Replace("<indRetificacao>1</indRetificacao>", "<indRetificacao>2</indRetificacao>" + "<nrRecibo>" + reciboRetificacao + "</nrRecibo>");
                                linhaCambAUX.Xml = xmlNovo;
                            }
                    }


                    // The exchange row ends with the event id and the full XML, after the three
                    // totals with '.' decimals.
                    string registroCambioAUX = linhaCambAUX.Id + ";" +
                                               linhaCambAUX.Codigo + ";" +
                                               linhaCambAUX.Id_declarado + ";" +
                                               linhaCambAUX.Nome_declarado + ";" +
                                               linhaCambAUX.Anomes + ";" +
                                               ";" +
                                               ";" +
                                               ";" +
                                               ";" +
                                               ";" +
                                               ";" +
                                               linhaCambAUX.Totalcompra.ToString().Replace(",", ".") + ";" +
                                               linhaCambAUX.Totalvenda.ToString().Replace(",", ".") + ";" +
                                               linhaCambAUX.Totaltransf.ToString().Replace(",", ".") + ";" +
                                               linhaCambAUX.Id_declarante + ";NAO;" +
                                               linhaCambAUX.IdEvento + ";" +
                                               linhaCambAUX.Xml;
                    twCambio.WriteLine(registroCambioAUX);
                }
            }

            // SQL SERVER rows are built like the MYSQL ones but with the culture's decimal format.
            if (tipoDB.Equals("SQL SERVER"))
            {
                foreach (var keyValuePair in dicionarioMov)
                {
                    dto.dto_movimento linhaMovAUX = keyValuePair.Value;

                    String[] ar;

                    ar = linhaMovAUX.Reportavel.Split('|');

                    String paisAux = "";
                    if (ar.Count() > 0)
                    {
                        paisAux = ar[0].ToString();
                    }
                    else
                    {
                        paisAux = linhaMovAUX.Reportavel;
                    }
                    // As in the MYSQL branch, merged accounts have an empty XML and are not parsed.
                    if (rotinaRetifica && !linhaMovAUX.Xml.Equals(""))
                    {
                        XmlDocument doc = new XmlDocument();

                        doc.LoadXml(linhaMovAUX.Xml.Replace("<AUXCONTA>", ""));


                        XmlNodeList DeclaradoList = doc.GetElementsByTagName("ideDeclarado");
                        dto.dto_declarado declaradoAUX = new dto.dto_declarado();

                        declaradoAUX.Tpni = DeclaradoList[0]["tpNI"].InnerText;
                        declaradoAUX.Numni = DeclaradoList[0]["NIDeclarado"].InnerText;
                        declaradoAUX.Nome = DeclaradoList[0]["NomeDeclarado"].InnerText;

                        // Pega protocolo
                        string reciboRetificacao = "";
                        bool checkRetificacao = false;
                        string auxcnpjRetificacao = declaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");

                        String chave = auxcnpjRetificacao + anomes.Replace("/", "");

                        checkRetificacao = dicListProt.TryGetValue(chave, out reciboRetificacao);
                        if (checkRetificacao)
                        {

                            String xmlNovo = linhaMovAUX.Xml.Replace("<indRetificacao>1</indRetificacao>", "<indRetificacao>2</indRetificacao>" + "<nrRecibo>" + reciboRetificacao + "</nrRecibo>");
                            linhaMovAUX.Xml = xmlNovo;
                        }
                    }


                    StringBuilder sb = _xmlBuilder;
                    sb.Length = 0;

                    string ret = retificacao ? "S" : "N";
                    sb.Append(linhaMovAUX.Id).Append(';');
                    sb.Append(linhaMovAUX.Codigo).Append(';');
                    sb.Append(linhaMovAUX.Id_declarado).Append(';');
                    sb.Append(linhaMovAUX.Nome_declarado).Append(';');
                    sb.Append(linhaMovAUX.Anomes).Append(';');
                    sb.Append(';').Append(';').Append(';').Append(';').Append(';').Append(';');
                    sb.Append(paisAux).Append(';');
                    sb.Append(linhaMovAUX.Tipoconta).Append(';');
                    sb.Append(linhaMovAUX.Subtipoconta).Append(';');
                    sb.Append(linhaMovAUX.Tiponumconta).Append(';');
                    sb.Append(linhaMovAUX.Numeroconta).Append(';');
                    sb.Append(linhaMovAUX.Tiporeldecla).Append(';');
                    sb.Append(linhaMovAUX.Idint).Append(';');
                    sb.Append(linhaMovAUX.Nomeint).Append(';');
                    sb.Append(linhaMovAUX.Giinint).Append(';');
                    sb.Append(linhaMovAUX.Tpniint).Append(';');
                    sb.Append(linhaMovAUX.Numniint).Append(';');
                    sb.Append(linhaMovAUX.Numtitular).Append(';');
                    sb.Append(linhaMovAUX.Dtencerramento).Append(';');
                    sb.Append(linhaMovAUX.Idpat).Append(';');
                    sb.Append(linhaMovAUX.Nomepat).Append(';');
                    sb.Append(linhaMovAUX.Giinpat).Append(';');
                    sb.Append(linhaMovAUX.Cnpjpat).Append(';');
                    // Doubles are appended with the current culture's formatting, for example
                    // "1234,5" in a comma-decimal culture.
                    sb.Append(linhaMovAUX.Totalcredito).Append(';');
                    sb.Append(linhaMovAUX.Totaldebito).Append(';');
                    sb.Append(linhaMovAUX.Totalcreditom).Append(';');
                    sb.Append(linhaMovAUX.Totaldebitom).Append(';');
                    sb.Append(linhaMovAUX.Valorultdia).Append(';');
                    sb.Append(linhaMovAUX.Totalpagacum).Append(';');
                    sb.Append(linhaMovAUX.Id_declarante).Append(';');
                    sb.Append(linhaMovAUX.GeradoXML).Append(';');
                    sb.Append(linhaMovAUX.Idevento).Append(';');
                    sb.Append(linhaMovAUX.Xml.Replace("<AUXCONTA>", "")).Append(';');
                    sb.Append(linhaMovAUX.TpPagAcum).Append(';');
                    sb.Append(';');                                       // idxml (vazio)
                    sb.Append(ret).Append(';');
                    sb.Append(linhaMovAUX.DataAbertura).Append(';');
                    sb.Append(linhaMovAUX.FormaAbertura).Append(';');
                    sb.Append(linhaMovAUX.Celular).Append(';');
                    sb.Append(linhaMovAUX.Macadress).Append(';');
                    sb.Append(linhaMovAUX.Inatividade).Append(';');
                    sb.Append(linhaMovAUX.NaoDocumentada);

                    twMovimento.WriteLine(sb.ToString());
                }

                foreach (var keyValuePair in dicionarioMovCambio)
                {
                    dto.dto_cambio linhaCambAUX = keyValuePair.Value;
                    if (rotinaRetifica)
                    {
                        XmlDocument doc = new XmlDocument();

                        doc.LoadXml(linhaCambAUX.Xml.Replace("<AUXCONTA>", ""));


                        XmlNodeList DeclaradoList = doc.GetElementsByTagName("ideDeclarado");
                        dto.dto_declarado declaradoAUX = new dto.dto_declarado();

                        declaradoAUX.Tpni = DeclaradoList[0]["tpNI"].InnerText;
                        declaradoAUX.Numni = DeclaradoList[0]["NIDeclarado"].InnerText;
                        declaradoAUX.Nome = DeclaradoList[0]["NomeDeclarado"].InnerText;

                        // Pega protocolo
                        string reciboRetificacao = "";
                        bool checkRetificacao = false;
                        string auxcnpjRetificacao = declaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");

                        String chave = auxcnpjRetificacao + anomes.Replace("/", "");

                        checkRetificacao = dicListProt.TryGetValue(chave, out reciboRetificacao);
                        if (checkRetificacao)
                        {

                            String xmlNovo = linhaCambAUX.Xml.Replace("<indRetificacao>1</indRetificacao>", "<indRetificacao>2</indRetificacao>" + "<nrRecibo>" + reciboRetificacao + "</nrRecibo>");
                            linhaCambAUX.Xml = xmlNovo;
                        }
                    }


                    // The declarant column takes the run's id_declarante instead of the row's
                    // field.
                    string registroCambioAUX = linhaCambAUX.Id + ";" +
                                               linhaCambAUX.Codigo + ";" +
                                               linhaCambAUX.Id_declarado + ";" +
                                               linhaCambAUX.Nome_declarado + ";" +
                                               linhaCambAUX.Anomes + ";" +
                                               ";" +
                                               ";" +
                                               ";" +
                                               ";" +
                                               ";" +
                                               ";" +
                                               linhaCambAUX.Totalcompra.ToString() + ";" +
                                               linhaCambAUX.Totalvenda.ToString() + ";" +
                                               linhaCambAUX.Totaltransf.ToString() + ";" +
                                               id_declarante + ";NAO;" +
                                               linhaCambAUX.IdEvento + ";" +
                                               linhaCambAUX.Xml;


                    twCambio.WriteLine(registroCambioAUX);
                }
            }
            // The timing of phase C covers holders, NIF and country rows, movements and exchange
            // rows.
            sw3.Stop();
            Telemetria.Add(new KeyValuePair<string, TimeSpan>(
                   "C_Movimento+Cambio+Declarado (escrever CSV intermediario)", sw3.Elapsed));


        } // end function...

        public void processa()
        {
            string a = "";

            if (linhas != null)
            {
                for (int i = 0; i < linhas.Count; i++)
                {
                    string linha = "";
                    lock (this)
                    {
                        linha = linhas.Dequeue();
                    }

                    if (linha != null)
                    {
                        gravaRegistro(a);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the lookup tables for id_declarante and anomes. The holders are always loaded,
        /// together with their NIF, residence and nationality lists. Movement, exchange and pension
        /// tables are loaded only for the enabled blocks, so a disabled block's dictionaries stay
        /// as initialized.
        /// </summary>
        public void loadTabelasAuxlixares()
        {
            String sql = "";

            dtDeclarado = new DataTable();
            dtPais = new DataTable();

            sql = @"Select * from declarado where id_declarante = " + SqlNumero(id_declarante);
            // executeReaderDeclarado decides the keys; validaRegistro looks holders up by type
            // plus comma-masked number.
            dicionarioDeclaradoCompleto = conn.executeReaderDeclarado(sql);

            // Índice por Id para preencher listas relacionadas por Id_declarado
            var dicById = new Dictionary<string, dto.dto_declarado>(StringComparer.Ordinal);
            // Indexes holders by Id so child rows can find their holder. Holders without an Id are
            // skipped, and if two keys lead to the same Id, only the first object gets the lists.
            foreach (var kv in dicionarioDeclaradoCompleto)
            {
                var d = kv.Value;
                var id = d.Id;
                if (string.IsNullOrEmpty(id)) continue;
                if (!dicById.ContainsKey(id)) dicById[id] = d; // garante 1 ponteiro
            }


            // ===== 1) NIF =====
            try
            {
                // All NIF rows are read, with no declarant filter; the Id index then keeps only
                // those belonging to this declarant's holders. A missing table or column falls to
                // the empty catch, and the lists stay as they were.
                DataTable tNif = conn.executeQuery("Select id, id_declarado, numeronif, paisnif, tpnif, motivonotinreasonb from nif");
                for (int i = 0; i < tNif.Rows.Count; i++)
                {
                    string did = tNif.Rows[i]["id_declarado"].ToString();
                    dto.dto_declarado d;
                    if (dicById.TryGetValue(did, out d))
                    {
                        d.NifList.Add(new dto.dto_nif
                        {
                            Id = tNif.Rows[i]["id"].ToString(),
                            Id_declarado = did,
                            Numeronif = tNif.Rows[i]["numeronif"].ToString(),
                            Paisnif = tNif.Rows[i]["paisnif"].ToString(),
                            Tpnif = tNif.Rows[i]["tpnif"].ToString(),
                            Motivonotinreasonb = tNif.Rows[i]["motivonotinreasonb"].ToString()
                        });
                    }
                }
            }
            catch
            {
                // sem a tabela nif, ignora
            }

            // ===== 2) Paises Residência =====
            try
            {
                // Same pattern for residence countries; any failure leaves the lists as they were.
                DataTable tPR = conn.executeQuery("Select id, id_declarado, pais from paisresid");
                for (int i = 0; i < tPR.Rows.Count; i++)
                {
                    string did = tPR.Rows[i]["id_declarado"].ToString();
                    dto.dto_declarado d;
                    if (dicById.TryGetValue(did, out d))
                    {
                        d.PaisResidList.Add(new dto.dto_paisresid
                        {
                            Id = tPR.Rows[i]["id"].ToString(),
                            Id_declarado = did,
                            Pais = tPR.Rows[i]["pais"].ToString()
                        });
                    }
                }
            }
            catch { }

            // ===== 3) Nacionalidades =====
            try
            {
                // Same pattern for nationalities.
                DataTable tPN = conn.executeQuery("Select id, id_declarado, pais from paisnacionalidade");
                for (int i = 0; i < tPN.Rows.Count; i++)
                {
                    string did = tPN.Rows[i]["id_declarado"].ToString();
                    dto.dto_declarado d;
                    if (dicById.TryGetValue(did, out d))
                    {
                        d.PaisNacionalidadeList.Add(new dto.dto_paisnacionalidade
                        {
                            Id = tPN.Rows[i]["id"].ToString(),
                            Id_declarado = did,
                            Pais = tPN.Rows[i]["pais"].ToString()
                        });
                    }
                }
            }
            catch { }

            sql = @"Select codigo,descricao from pais";
            // The "PAIS" mode of executeReader builds the code-to-description dictionary handed to
            // the validators.
            dicionarioPais = conn.executeReader(sql, "PAIS");




            if (blocoMovimento)
            {
                sql = @"Select * from proprietario where id_declarante = " + SqlNumero(id_declarante);
                // Owners are loaded and regrouped only with the movement block on, since only
                // movement events list them.
                dicionarioProprietarioCompleto = conn.executeReaderProprietario(sql);
                // ===== Índice: Id_declarado -> lista de proprietários =====
                _idxPropPorDeclarado.Clear();

                // Groups owners by holder Id, keeping the reader's order; owners with a null
                // holder Id are skipped. Clear() above stops a second load from adding duplicates.
                foreach (var kv in dicionarioProprietarioCompleto)
                {
                    var prop = kv.Value;
                    var did = prop.Id_declarado;
                    if (did == null) continue;

                    List<dto.dto_proprietario> lst;
                    if (!_idxPropPorDeclarado.TryGetValue(did, out lst))
                    {
                        lst = new List<dto.dto_proprietario>(2);
                        _idxPropPorDeclarado[did] = lst;
                    }
                    lst.Add(prop);
                }

                // Stored accounts for this declarant and period; the period text goes through
                // SqlTexto and the ID through SqlNumero.
                sql = @"Select id,id_declarante,id_declarado,anomes,tipoconta,subtipoconta,tiponumconta,numeroconta from movimento where id_declarante = " + SqlNumero(id_declarante) + @" and anomes = '" + SqlTexto(anomes) + "'";
                dicionarioMovimento = conn.executeReader(sql,"MOVIMENTO");

                // The left join brings in each movement's holder number, so the correction lookup
                // can be keyed by number.
                sql = @"select a.id_declarado,a.nome_declarado,a.idevento,b.numni,a.id from movimento as a left join declarado as b on b.id = a.id_declarado where a.id_declarante = " + SqlNumero(id_declarante) + @" and a.anomes = '" + SqlTexto(anomes) + "'";
                dicionarioMovimentoIDEvento = conn.executeReader(sql, "MOVIMENTO_IDXML");

                sql = @"Select * from intermediario where id_declarante = " + SqlNumero(id_declarante);
                dicionarioIntermediario = conn.executeReaderIntermediario(sql);
                sql = @"Select * from patrocinado where id_declarante = " + SqlNumero(id_declarante);
                dicionarioPatrocinado = conn.executeReaderPatrocinado(sql);
            }

            if (blocoCambio)
            {
                // Stored exchange rows for the period, handed to validaCambio.
                sql = @"Select id,id_declarante,id_declarado,anomes from cambio where id_declarante = " + SqlNumero(id_declarante) + @" and anomes = '" + SqlTexto(anomes) + "'";
                dicionarioMovimentoCambio = conn.executeReader(sql,"CAMBIO");

            }

            if (blocoPrevidencia)
            {
                // Three views of the stored plans for the period: the key columns, the full rows
                // for validaPrevidencia, and number-to-event pairs for corrections.
                sql = @"Select id,id_declarante,id_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,opc_tributacao from previdencia where id_declarante = " + SqlNumero(id_declarante) + @" and anomes = '" + SqlTexto(anomes) + "'";
                dicionarioPrevidencia = conn.executeReader(sql, "PREVIDENCIA");

                sql = @"Select * from previdencia where id_declarante = " + SqlNumero(id_declarante) + @" and anomes = '" + SqlTexto(anomes) + "'";
                dicionarioPrevidenciaCompleto = conn.executeReaderPrevidencia(sql);

                sql = @"select a.id_declarado,a.nome_declarado,a.idevento,b.numni,a.id from previdencia as a left join declarado as b on b.id = a.id_declarado where a.id_declarante = " + SqlNumero(id_declarante) + @" and a.anomes = '" + SqlTexto(anomes) + "'";
                dicionarioPrevidenciaIDEvento = conn.executeReader(sql, "PREVIDENCIA_IDXML");
            }

        } // end function...

        /// <summary>
        /// Builds a movement event for the holder in this thread's dtoDeclaradoAUX. LCID is the
        /// event id, not a culture. TemMovimento adds the account block, TemCabio adds the
        /// &lt;CAMBIO&gt; placeholder, and SomenteTagConta returns just the account block for
        /// splicing into an existing event. The holder and owner parts are built even when they are
        /// thrown away.
        /// </summary>
        public string MontaXMLMovimento(dto.dto_movimento movimento, string LCID, bool TemMovimento, bool TemCabio, bool SomenteTagConta, string anomes)
        {
           
            // The builder is shared by every call on this thread and is cleared here, so the
            // previous result must already have been copied out.
            StringBuilder sb = _tlSbMontaXml.Value;
            sb.Length = 0;
            var localSort = LCID;

            // Optional holder elements become empty strings when their value is empty, so they are
            // left out of the XML instead of written as empty tags.
            var declaradoTpDeclarado = dtoDeclaradoAUX.Tpdeclarado.ToString().Equals("") ? "" : "<tpDeclarado>" + dtoDeclaradoAUX.Tpdeclarado.ToString() + "</tpDeclarado>";
            var declaradoTpNif = dtoDeclaradoAUX.Tpnif.ToString();
            declaradoTpNif = declaradoTpNif.Equals("") ? "" : "<tpNIF>" + declaradoTpNif + "</tpNIF>";
            var declaradoMotivoNoTin = dtoDeclaradoAUX.Motivonotin.ToString();
            declaradoMotivoNoTin = declaradoMotivoNoTin.Equals("") ? "" : "<motivoNoTINReasonB>" + declaradoMotivoNoTin + "</motivoNoTINReasonB>";

            // Montagem do(s) NIF(s): suporta 0..N <NIF>
            string declaradoNIF = "";
            // With a NIF list, one NIF element is written per entry with a non-blank number, and
            // the holder's own NIF fields are ignored. Without a list, the single NIF comes from
            // those fields.
            if (dtoDeclaradoAUX.NifList != null && dtoDeclaradoAUX.NifList.Count > 0)
            {
                StringBuilder sbNif = new StringBuilder(256);

                for (int v = 0; v < dtoDeclaradoAUX.NifList.Count; v++)
                {
                    var nf = dtoDeclaradoAUX.NifList[v];

                    string nifValue = (nf.Numeronif ?? "").Trim();
                    string nifPais = (nf.Paisnif ?? "").Trim();
                    string nifTpNif = (nf.Tpnif ?? "").Trim();
                    string nifMotivo = (nf.Motivonotinreasonb ?? "").Trim();

                    if (nifValue.Equals(""))
                        continue;

                    sbNif.Append("<NIF><NumeroNIF>").Append(nifValue).Append("</NumeroNIF><PaisEmissaoNIF>").Append(nifPais).Append("</PaisEmissaoNIF>");
                    if (!nifTpNif.Equals(""))
                        sbNif.Append("<tpNIF>").Append(nifTpNif).Append("</tpNIF>");
                    if (!nifMotivo.Equals(""))
                        sbNif.Append("<motivoNoTINReasonB>").Append(nifMotivo).Append("</motivoNoTINReasonB>");
                    sbNif.Append("</NIF>");
                }

                declaradoNIF = sbNif.ToString();
            }
            else
            {
                // sem lista, usa os campos do proprio declarado
                declaradoNIF = dtoDeclaradoAUX.Numnif.Equals("") ? "" : "<NIF><NumeroNIF>" + dtoDeclaradoAUX.Numnif.ToString() + "</NumeroNIF><PaisEmissaoNIF>" + dtoDeclaradoAUX.Paisnif.ToString() + "</PaisEmissaoNIF>" + declaradoTpNif + declaradoMotivoNoTin + "</NIF>";
            }
            // Slashes and spaces are removed, then dd/MM/yyyy, now eight digits, becomes
            // yyyy-MM-dd. Anything shorter than eight characters leaves DataNasc out.
            var declaradoDtnasc = dtoDeclaradoAUX.Dtnasc.ToString().Replace("/", "").Replace(" ", "");
            declaradoDtnasc = declaradoDtnasc.Equals("") || declaradoDtnasc.Length < 8 ? "" : "<DataNasc>" + declaradoDtnasc.Substring(4, 4) + "-" + declaradoDtnasc.Substring(2, 2) + "-" + declaradoDtnasc.Substring(0, 2) + "</DataNasc>";

            // Monta vários <paisResid> (elemento repetível no schema)
            string declaradoPaisRes;
            // Residence and nationality follow the NIF rule: the list, skipping blank countries,
            // when it has entries; otherwise the holder's own single field.
            if (dtoDeclaradoAUX.PaisResidList != null && dtoDeclaradoAUX.PaisResidList.Count > 0)
            {
                StringBuilder sbPaisRes = new StringBuilder(128);

                for (int v = 0; v < dtoDeclaradoAUX.PaisResidList.Count; v++)
                {
                    var pr = dtoDeclaradoAUX.PaisResidList[v];
                    string prPais = (pr.Pais ?? "").Trim();
                    if (prPais.Equals(""))
                        continue;

                    sbPaisRes.Append("<paisResid><Pais>").Append(prPais).Append("</Pais></paisResid>");
                }

                declaradoPaisRes = sbPaisRes.ToString();
            }
            else
            {
                // sem lista, usa o campo do proprio declarado
                declaradoPaisRes = dtoDeclaradoAUX.Paisres.ToString().Trim().Equals("") ? "" : "<paisResid><Pais>" + dtoDeclaradoAUX.Paisres.ToString().Trim() + "</Pais></paisResid>";
            }

            // Monta vários <PaisNacionalidade> (elemento repetível no schema)
            string declaradoPaisNac;
            if (dtoDeclaradoAUX.PaisNacionalidadeList != null && dtoDeclaradoAUX.PaisNacionalidadeList.Count > 0)
            {
                StringBuilder sbPaisNac = new StringBuilder(128);

                for (int v = 0; v < dtoDeclaradoAUX.PaisNacionalidadeList.Count; v++)
                {
                    var pn = dtoDeclaradoAUX.PaisNacionalidadeList[v];
                    string pnPais = (pn.Pais ?? "").Trim();
                    if (pnPais.Equals(""))
                        continue;

                    sbPaisNac.Append("<PaisNacionalidade><Pais>").Append(pnPais).Append("</Pais></PaisNacionalidade>");
                }

                declaradoPaisNac = sbPaisNac.ToString();
            }
            else
            {
                // sem lista, usa o campo do proprio declarado
                declaradoPaisNac = dtoDeclaradoAUX.Paisnac.ToString().Trim().Equals("") ? "" : "<PaisNacionalidade><Pais>" + dtoDeclaradoAUX.Paisnac.ToString().Trim() + "</Pais></PaisNacionalidade>";
            }
            // Spaces and carriage returns are removed from these three codes, which can carry a
            // trailing '\r' from the last column of a line.
            var declaradoPartSocietaria = dtoDeclaradoAUX.Tppartsoc.ToString().Replace(" ", "").Replace("\r", "");
            declaradoPartSocietaria = declaradoPartSocietaria.Equals("") ? "" : "<tpPartSocietaria>" + declaradoPartSocietaria + "</tpPartSocietaria>";

            var declaradoInddecpropcrs = dtoDeclaradoAUX.Inddecpropcrs.ToString().Replace(" ", "").Replace("\r", "");
            declaradoInddecpropcrs = declaradoInddecpropcrs.Equals("") ? "" : "<inDeclaracaoPropriaCRS>" + declaradoInddecpropcrs + "</inDeclaracaoPropriaCRS>";

            var declaradoTpnome = dtoDeclaradoAUX.Tpnome.ToString().Replace(" ", "").Replace("\r", "");
            declaradoTpnome = declaradoTpnome.Equals("") ? "" : "<tpNomeDeclarado>" + declaradoTpnome + "</tpNomeDeclarado>";

            // Without correction, every event is an original, with indicator 1.
            var ideEvento = "<indRetificacao>1</indRetificacao>";

            if (retificacao)
            {


                // The holder's digits-only number finds the stored event id, and "ID" plus that id
                // finds the receipt in dicRecibos.
                var cnpjRetificacao = dtoDeclaradoAUX.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                bool isProt = false;
                bool isReciboEvento = false;
                string reciboMov = "";
                DadosEvento dadosEvento = new DadosEvento();

                isProt = dicionarioMovimentoIDEvento.TryGetValue(cnpjRetificacao, out reciboMov);
                isReciboEvento = isProt && dicRecibos.TryGetValue("ID" + reciboMov, out dadosEvento);
                if (isReciboEvento)
                {
                    ideEvento = "<indRetificacao>2</indRetificacao>" + "<nrRecibo>" + dadosEvento.NumeroRecibo + "</nrRecibo>";

                    // An empty receipt number is logged but still written, giving an empty
                    // nrRecibo.
                    if (dadosEvento.NumeroRecibo.Equals(""))
                    {
                        string mess = "ERRO RETIFICAÇÃO | DECLARADO NUMERO DE RECIBO VAZIO: " + dtoDeclaradoAUX.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + " - " + dtoDeclaradoAUX.Nome.ToString();
                        twLogs.Write(mess + Environment.NewLine);
                    }
                }
                else
                {
                    // A holder with no stored event, or whose event has no receipt among the
                    // returns, is logged, and the event stays an original.
                    string mess = "ERRO RETIFICAÇÃO | DECLARADO NAO CONTEM NUMERO RECIBO: " + dtoDeclaradoAUX.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + " - " + dtoDeclaradoAUX.Nome.ToString();
                    twLogs.Write(mess + Environment.NewLine);
                }
            }

            // The header literals tpAmb, aplicEmi and verAplic are fixed for every event, and the
            // declarant CNPJ is written as digits only.
            sb.Append("<evento id=\"ID").Append(localSort).Append("\">").Append("<eFinanceira xmlns = \"http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_3_0\">")
            .Append("<evtMovOpFin id = \"ID").Append(localSort).Append("\">")
            .Append("<ideEvento>").Append(ideEvento).Append("<tpAmb>1</tpAmb>").Append("<aplicEmi>2</aplicEmi>").Append("<verAplic>00000000000000000002</verAplic>").Append("</ideEvento>")
                .Append("<ideDeclarante>").Append("<cnpjDeclarante>").Append(cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "")).Append("</cnpjDeclarante>").Append("</ideDeclarante>")
                .Append("<ideDeclarado>")
                    .Append("<tpNI>").Append(dtoDeclaradoAUX.Tpni.ToString()).Append("</tpNI>")
                    .Append(declaradoTpDeclarado)
                    .Append(declaradoPartSocietaria)
                    .Append("<NIDeclarado>").Append(dtoDeclaradoAUX.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "")).Append("</NIDeclarado>")
                    .Append(declaradoNIF)
                    .Append(declaradoInddecpropcrs)
                    .Append("<NomeDeclarado>").Append(dtoDeclaradoAUX.Nome.ToString()).Append("</NomeDeclarado>")
                    .Append(declaradoTpnome.Replace(" ", ""))
                    .Append(declaradoDtnasc)
                    .Append("<Endereco>")
                        .Append("<EnderecoLivre>").Append(dtoDeclaradoAUX.Endereco.ToString()).Append("</EnderecoLivre>")
                        .Append("<Pais>").Append(dtoDeclaradoAUX.Paisend.ToString()).Append("</Pais>")
                    .Append("</Endereco>")
                    .Append(declaradoPaisRes)
                    .Append(declaradoPaisNac);

            // localizar proprietários já pré-agrupados por Id_declarado
            string didKey = dtoDeclaradoAUX.Id.ToString();
            // Owners come from the index built in loadTabelasAuxlixares, keyed by the holder's Id;
            // a holder with none gets no Proprietarios element.
            List<dto.dto_proprietario> listProp;
            if (_idxPropPorDeclarado.TryGetValue(didKey, out listProp))
            {
                for (int pj = 0; pj < listProp.Count; pj++)
                {
                    var linhaPropAUX = listProp[pj];

                    var propTpni = linhaPropAUX.Tpni.ToString().Trim();
                    var propNumni = linhaPropAUX.Numni.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                    var propNumnif = linhaPropAUX.Numnif.ToString().Trim();
                    var propPaisnif = linhaPropAUX.Paisnif.ToString().Trim();

                    var propNome = linhaPropAUX.Nome.ToString().Trim();
                    var propDtnasc = linhaPropAUX.Dtnasc.ToString().Replace("/", "").Replace(" ", "");
                    // Owner birth dates are converted the same way as the holder's, from ddMMyyyy
                    // digits to yyyy-MM-dd, but only an empty date is left out.
                    propDtnasc = propDtnasc.Equals("") ? "" : "<DataNasc>" + propDtnasc.Substring(4, 4) + "-" + propDtnasc.Substring(2, 2) + "-" + propDtnasc.Substring(0, 2) + "</DataNasc>";
                    var propEndereco = linhaPropAUX.Endereco.ToString().Trim();
                    var propPaisend = linhaPropAUX.Paisend.ToString().Trim();
                    var propPaisres = linhaPropAUX.Paisres.ToString().Trim();
                    var propPaisnac = linhaPropAUX.Paisnac.ToString().Trim();
                    var propReportavel = linhaPropAUX.Reportavel.ToString().Trim();
                    var propMotivo = linhaPropAUX.Motivo.ToString().Trim();
                    propMotivo = !propMotivo.Equals("") ? "<motivoNoTINReasonB>" + propMotivo + "</motivoNoTINReasonB>" : "";
                    // An owner NIF element is written only when the NIF number is present, and the
                    // reason goes inside it.
                    var propNIF = !propNumnif.Equals("") ? "<NIF><NumeroNIF>" + propNumnif + "</NumeroNIF><PaisEmissaoNIF>" + propPaisnif + "</PaisEmissaoNIF>" + propMotivo + "</NIF>" : "";

                    var propTpprop = linhaPropAUX.Tpprop.ToString().Trim();
                    propTpprop = !propTpprop.Equals("") ? "<tpProprietario>" + propTpprop + "</tpProprietario>" : "";
                    var propInddecpropcrs = linhaPropAUX.Inddecpropcrs.ToString().Trim();
                    propInddecpropcrs = !propInddecpropcrs.Equals("") ? "<inDeclaracaoPropriaCRS>" + propInddecpropcrs + "</inDeclaracaoPropriaCRS>" : "";
                    var propTpnome = linhaPropAUX.Tpnome.ToString().Trim();
                    propTpnome = !propTpnome.Equals("") ? "<tpNome>" + propTpnome + "</tpNome>" : "";

                    // Owner address, residence, nationality and reportable country are always
                    // written, even if empty.
                    sb
                        .Append("<Proprietarios>")
                            .Append("<tpNI>").Append(propTpni).Append("</tpNI>")
                            .Append("<NIProprietario>").Append(propNumni).Append("</NIProprietario>")
                            .Append(propTpprop)
                            .Append(propNIF)
                            .Append(propInddecpropcrs)
                            .Append("<Nome>").Append(propNome).Append("</Nome>")
                            .Append(propTpnome)
                            .Append("<Endereco>")
                                .Append("<EnderecoLivre>").Append(propEndereco).Append("</EnderecoLivre>")
                                .Append("<Pais>").Append(propPaisend).Append("</Pais>")
                            .Append("</Endereco>")
                            .Append("<paisResid>")
                                .Append("<Pais>").Append(propPaisres).Append("</Pais>")
                            .Append("</paisResid>")
                            .Append("<PaisNacionalidade>")
                                .Append("<Pais>").Append(propPaisnac).Append("</Pais>")
                            .Append("</PaisNacionalidade>")
                            .Append(propDtnasc)
                            .Append("<Reportavel>")
                                .Append("<Pais>").Append(propReportavel).Append("</Pais>")
                            .Append("</Reportavel>")
                        .Append("</Proprietarios>");
                }
            }

            // Owners close the ideDeclarado element, so they follow the holder's own fields.
            sb.Append("</ideDeclarado>");

            //pagamentos acumulados
            string pgtosAcum = "";
            string tpPagAcum = "<PgtosAcum>";

            // With no positive accumulated payments, tpPgto gets the literal 999 and the total is
            // formatted as zero.
            if (movimento.Totalpagacum > 0)
            {
                tpPagAcum = tpPagAcum + "<tpPgto>" + movimento.TpPagAcum.Trim() + "</tpPgto>";
            }
            else
            {
                tpPagAcum = tpPagAcum + "<tpPgto>" + "999" + "</tpPgto>";
            }

            // N2 with the dots removed, as for the other XML amounts.
            tpPagAcum = tpPagAcum + "<totPgtosAcum>" + movimento.Totalpagacum.ToString("N2").Trim().Replace(".", "") + "</totPgtosAcum>" + "</PgtosAcum>";

            string MOVIMENTO = "";
            if (TemMovimento)
            {
                String movReportavel = movimento.Reportavel.ToString().Trim();
                String movTipoconta = movimento.Tipoconta.ToString().Trim();
                String movSubtipoconta = movimento.Subtipoconta.ToString().Trim();
                String movTiponumconta = movimento.Tiponumconta.ToString().Trim();
                String movNumeroconta = movimento.Numeroconta.ToString().Trim();

                String movDataAberturaConta = movimento.DataAbertura.ToString().Trim();
                String movFormaAberturaConta = movimento.FormaAbertura.ToString().Trim();
                String movCelularAberturaConta = movimento.Celular.ToString().Trim();
                String movMacAberturaConta = movimento.Macadress.ToString().Trim();

                String movTiporeldecla = movimento.Tiporeldecla.ToString().Trim();
                String movMoeda = movimento.Moeda.ToString().Trim();

                String MovIntermediario = "";

                // The Intermediario element appears only for relation type "4"; commas in the GIIN
                // become dots.
                if (movTiporeldecla.Equals("4"))
                {
                    string movGiinint = "";
                    if (!movimento.Giinint.ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                    {
                        movGiinint = "<GIIN>" + movimento.Giinint.ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                    }
                    String movTpniint = movimento.Tpniint.ToString().Trim();
                    String movNumniint = movimento.Numniint.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");

                    MovIntermediario = "<Intermediario>" + movGiinint + "<tpNI>" + movTpniint + "</tpNI><NIIntermediario>" + movNumniint + "</NIIntermediario></Intermediario>";

                }

                String movNotitulares = movimento.Numtitular.ToString().Trim();
                String movInatividade = movimento.Inatividade.ToString();
                // Only the first character of the inactivity and undocumented flags is used, and
                // an empty flag leaves its element out.
                movInatividade = !movInatividade.Equals("") ? "<IndInatividade>" + movInatividade.Substring(0, 1) + "</IndInatividade>" : "";
                String movndoc = movimento.NaoDocumentada.ToString();
                movndoc = !movndoc.Equals("") ? "<IndNDoc>" + movndoc.Substring(0, 1) + "</IndNDoc>" : "";

                var movDtencerr = movimento.Dtencerramento.ToString().Trim().Replace("/", "").Replace(" ", "");
                // A closing date of "0" means none. Otherwise ddMMyyyy digits become yyyy-MM-dd.
                movDtencerr = movDtencerr == "0" ? "" : movDtencerr;
                movDtencerr = movDtencerr.Equals("") ? "" : "<dtEncerramentoConta>" + movDtencerr.Substring(4, 4) + "-" + movDtencerr.Substring(2, 2) + "-" + movDtencerr.Substring(0, 2) + "</dtEncerramentoConta>";

                String movFundo = "";
                // A Fundo element with the sponsor's GIIN and CNPJ is written only for subtypes
                // 301, 302 and 303.
                if (movSubtipoconta.Equals("301") || movSubtipoconta.Equals("302") || movSubtipoconta.Equals("303"))
                {
                    String movGiinpat = "";
                    if (movimento.Giinpat != null)
                    {
                        if (!movimento.Giinpat.ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                        {
                            movGiinpat = "<GIIN>" + movimento.Giinpat.ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                        }
                    }

                    String movCnpjpat = movimento.Cnpjpat.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                    movFundo = "<Fundo>" + movGiinpat + "<CNPJ>" + movCnpjpat + "</CNPJ></Fundo>";
                }

                String movtotcred = "";
                String movtotdeb = "";
                String movtotcreddm = "";
                String movtotdebdm = "";
                String movvlrultdia = "";

                // The same region test as when parsing. In a BRL region N2 gives "1.234,50", and
                // removing the dots leaves "1234,50".
                var localizacaoServidor = new RegionInfo(Thread.CurrentThread.CurrentUICulture.LCID);

                if (localizacaoServidor.ISOCurrencySymbol.Equals("BRL"))
                {
                    movtotcred = movimento.Totalcredito.ToString("N2").Trim().Replace(".", "");
                    movtotdeb = movimento.Totaldebito.ToString("N2").Trim().Replace(".", "");
                    movtotcreddm = movimento.Totalcreditom.ToString("N2").Trim().Replace(".", "");
                    movtotdebdm = movimento.Totaldebitom.ToString("N2").Trim().Replace(".", "");
                    movvlrultdia = movimento.Valorultdia.ToString("N2").Trim().Replace(".", "");
                }
                else
                {
                    movtotcred = movimento.Totalcredito.ToString("N2").Trim().Replace(".", ",");
                    movtotdeb = movimento.Totaldebito.ToString("N2").Trim().Replace(".", ",");
                    movtotcreddm = movimento.Totalcreditom.ToString("N2").Trim().Replace(".", ",");
                    movtotdebdm = movimento.Totaldebitom.ToString("N2").Trim().Replace(".", ",");
                    movvlrultdia = movimento.Valorultdia.ToString("N2").Trim().Replace(".", ",");
                }

                string[] ar;
                string paisTemp = "";
                // Reportable countries are '|'-separated inside the field, and each becomes its
                // own Reportavel element.
                ar = movReportavel.Split('|');
                if (ar.Count() > 0)
                {
                    for (int di = 0; di < ar.Count(); di++)
                    {
                        paisTemp = paisTemp + "<Reportavel>" + "<Pais>" + ar[di].ToString() + "</Pais></Reportavel>";
                    }
                }
                else
                {
                    paisTemp = "<Reportavel>" + "<Pais>" + movReportavel + "</Pais></Reportavel>";
                }


                // The opening date must be in dd/MM/yyyy form, since characters 6–9, 3–4 and 0–1
                // are taken to give yyyy-MM-dd.
                movDataAberturaConta = movDataAberturaConta.Substring(6, 4) + '-' + movDataAberturaConta.Substring(3, 2) + '-' + movDataAberturaConta.Substring(0, 2);

                if (!movCelularAberturaConta.Equals(""))
                {
                    movCelularAberturaConta = "<celularAberturaConta>" + movCelularAberturaConta + "</celularAberturaConta>";
                }

                if (!movMacAberturaConta.Equals(""))
                {
                    movMacAberturaConta = "<MACAddressAberturaConta>" + movMacAberturaConta + "</MACAddressAberturaConta>";
                }

                if (!movMoeda.Equals(""))
                {
                    movMoeda = "<moeda>" + movMoeda + "</moeda>";
                }

                // The account block keeps the schema order the code sets: countries, types and
                // number, opening data, relation, optional intermediary, holders, closing, flags,
                // fund, balances and accumulated payments. It ends with <AUXCONTA> so more
                // accounts can follow it.
                MOVIMENTO = "<Conta>" + pgtosAcum + "<infoConta>" + paisTemp + "<tpConta>" + movTipoconta + "</tpConta>" +
                                                    "<subTpConta>" + movSubtipoconta + "</subTpConta>" +
                                                    "<tpNumConta>" + movTiponumconta + "</tpNumConta>" +
                                                    "<numConta>" + movNumeroconta + "</numConta>" +
                                                    "<dtAberturaConta>" + movDataAberturaConta + "</dtAberturaConta>" +
                                                    "<formaAberturaConta>" + movFormaAberturaConta.Substring(0, 1) + "</formaAberturaConta>" +
                                                    movCelularAberturaConta +
                                                    movMacAberturaConta +
                                                    "<tpRelacaoDeclarado>" + movTiporeldecla + "</tpRelacaoDeclarado>" +
                                                    movMoeda +
                                                    MovIntermediario +
                                                    "<NoTitulares>" + movNotitulares + "</NoTitulares>" +
                                                    movDtencerr +
                                                    movInatividade +
                                                    movndoc +
                                                    movFundo +
                                                    "<BalancoConta>" +
                                                    ("<totCreditos>" + movtotcred + "</totCreditos>") +
                                                    ("<totDebitos>" + movtotdeb + "</totDebitos>") +
                                                    ("<totCreditosMesmaTitularidade>" + movtotcreddm + "</totCreditosMesmaTitularidade>") +
                                                    ("<totDebitosMesmaTitularidade>" + movtotdebdm + "</totDebitosMesmaTitularidade>") +
                                                    ("<vlrUltDia>" + movvlrultdia + "</vlrUltDia>") +
                                                    "</BalancoConta>" +
                                                    tpPagAcum +
                                                    "</infoConta>" + "</Conta>" +
                                                    "<AUXCONTA>"
                ;
            }

            var cabio = "";
            if (TemCabio)
            {
                // The exchange placeholder is filled with the exchange totals in the standalone
                // exchange case.
                cabio = "<CAMBIO>";
            }


            if (!SomenteTagConta)
            {
                // The full event closes movOpFin, mesCaixa and the envelope, with the period
                // written without its slash.
                sb.Append(
                "<mesCaixa>" +
                    "<anoMesCaixa>").Append(anomes.Replace("/", "")).Append("</anoMesCaixa>")
                    .Append("<movOpFin>")
                    .Append(MOVIMENTO)
                    .Append(cabio)
                    .Append("</movOpFin>")
                .Append("</mesCaixa>")
            .Append("</evtMovOpFin>")
            .Append("</eFinanceira>")
            .Append("</evento>");
            }
            else
            {
                // Only the account block is returned, discarding the header already built in sb.
                sb.Length = 0;
                sb.Append(MOVIMENTO);
            }
            return sb.ToString();
        } // end function...

        /// <summary>
        /// Builds a pension event. With an empty blocoinfoprevAUX, it builds one infoPrevPriv from
        /// the plan, with placeholders for its sub-records. With a given block, as lerArquivoBuffer
        /// passes when merging a holder-month, that block is used unchanged and the plan argument
        /// is not read.
        /// </summary>
        public string MontaXMLPrevidencia(dto.dto_previdencia previdencia, string LCID, string blocoinfoprevAUX, dto.dto_declarado declaradoAUX, string anomesAUX)
        {

            string blocoInfoPrev = "";

            if (blocoinfoprevAUX.Equals(""))
            {
                var previdenciaAnomes = previdencia.Anomes.ToString().Replace("/", "");
                var previdenciaNumProposta = previdencia.Num_proposta.ToString();
                var previdenciaNumProcesso = previdencia.Num_processo.ToString();
                // Product and plan types are cut to two characters; validaRegistro pads
                // one-character values so that two always exist.
                var previdenciaTipoProduto = previdencia.Tipo_produto.ToString().Substring(0, 2);
                var previdenciaOptTributacao = previdencia.OpcTributacao.Length > 0 ? previdencia.OpcTributacao.ToString().Substring(0, 1) : "";
                var previdenciaTipoPlano = previdencia.Tipo_plano.ToString().Substring(0, 2);
                var previdenciaSdiniprin = previdencia.Sdiniprin.ToString("N2").Replace(".", "");
                var previdenciaSdiniren = previdencia.Sdiniren.ToString("N2").Replace(".", "");
                var previdenciaSdfimprin = previdencia.Sdfimprin.ToString("N2").Replace(".", "");
                var previdenciaSdfimren = previdencia.Sdfimren.ToString("N2").Replace(".", "");
                var previdenciaPlanofechado = previdencia.Planofechado.ToString();
                var previdenciaCnpjplano = previdencia.Cnpjplano.ToString();
                var previdenciaTpplanofechado = previdencia.Tpplanofechado.ToString();

                var previdenciaPlano = "";

                // The plan CNPJ keeps only digits before the empty checks.
                previdenciaCnpjplano = previdenciaCnpjplano.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");

                // A Plano element is built when any plan field is present. A missing planoFechado
                // defaults to 0, and then the CNPJ and closed-plan type are dropped.
                if (!previdenciaTipoPlano.Equals("") || !previdenciaPlanofechado.Equals("") || !previdenciaCnpjplano.Equals("") || !previdenciaTpplanofechado.Equals(""))
                {
                    previdenciaTipoPlano = !previdenciaTipoPlano.Equals("") ? "<tpPlano>" + previdenciaTipoPlano + "</tpPlano>" : "";
                    previdenciaPlanofechado = !previdenciaPlanofechado.Equals("") ? "<planoFechado>" + previdenciaPlanofechado.Substring(0, 1) + "</planoFechado>" : "<planoFechado>0</planoFechado>";
                    previdenciaCnpjplano = !previdenciaCnpjplano.Equals("") ? "<cnpjPlano>" + previdenciaCnpjplano + "</cnpjPlano>" : "";
                    previdenciaTpplanofechado = !previdenciaTpplanofechado.Equals("") ? "<tpPlanoFechado>" + previdenciaTpplanofechado.Substring(0, 1) + "</tpPlanoFechado>" : "";

                    if (previdenciaPlanofechado.Equals("<planoFechado>0</planoFechado>"))
                    {
                        previdenciaCnpjplano = "";
                        previdenciaTpplanofechado = "";
                    }

                    previdenciaPlano = "<Plano>" + previdenciaTipoPlano + previdenciaPlanofechado + previdenciaCnpjplano + previdenciaTpplanofechado + "</Plano>";
                }



                // A tax option that is empty or "0" leaves the element out.
                var previdenciaOpcTributacao = previdenciaOptTributacao.Trim().Equals("") || previdenciaOptTributacao.Equals("0") ? "" : "<opcaoTributacao>" + previdenciaOptTributacao + "</opcaoTributacao>";



                // The four placeholders sit between the initial and final balances, in the order
                // application, redemption, benefit, portability, so the spliced fragments keep
                // that order in the XML.
                blocoInfoPrev = "<infoPrevPriv>" +
                                "<numProposta>" + previdenciaNumProposta + "</numProposta>" +
                                "<numProcesso>" + previdenciaNumProcesso + "</numProcesso>" +
                                "<Produto>" +
                                "<tpProduto>" + previdenciaTipoProduto + "</tpProduto>" +
                                previdenciaOpcTributacao +
                                "</Produto>" +
                                previdenciaPlano +
                                "<opPrevPriv>" +
                                "<saldoInicial>" +
                                "<vlrPrincipal>" + previdenciaSdiniprin + "</vlrPrincipal>" +
                                "<vlrRendimentos>" + previdenciaSdiniren + "</vlrRendimentos>" +
                                "</saldoInicial>" +
                                "<APLICACAO>" +
                                "<RESGATE>" +
                                "<BENEFICIO>" +
                                "<PORTABILIDADE>" +
                                "<saldoFinal>" +
                                "<vlrPrincipal>" + previdenciaSdfimprin + "</vlrPrincipal>" +
                                "<vlrRendimentos>" + previdenciaSdfimren + "</vlrRendimentos>" +
                                "</saldoFinal>" +
                                "</opPrevPriv>" +
                                "</infoPrevPriv>";
            }
            else
            {
                blocoInfoPrev = blocoinfoprevAUX;
            }


            var ideEvento = "<indRetificacao>1</indRetificacao>";

            // In correction runs, a stored event found for the holder number turns the event into
            // a correction with its receipt; an unknown holder stays an original, with nothing
            // logged.
            if (retificacao)
            {


                var cnpjRetificacao = declaradoAUX.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                bool isProt = false;
                bool isReciboEvento = false;
                string reciboPrev = "";
                DadosEvento dadosEvento = new DadosEvento();

                isProt = dicionarioPrevidenciaIDEvento.TryGetValue(cnpjRetificacao, out reciboPrev);
                isReciboEvento = isProt && dicRecibos.TryGetValue("ID" + reciboPrev, out dadosEvento);
                if (isReciboEvento)
                {
                    ideEvento = "<indRetificacao>2</indRetificacao>" + "<nrRecibo>" + dadosEvento.NumeroRecibo + "</nrRecibo>";
                }
            }


            // The envelope uses the pension event schema. The holder is reduced to type,
            // digits-only number and name, and the period is written without its slash.
            var xml = "<evento id=\"ID" + LCID + "\"><eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5\"><evtMovPP id=\"ID" + LCID + "\"><ideEvento>" + ideEvento + "<tpAmb>1</tpAmb><aplicEmi>2</aplicEmi><verAplic>00000000000000000002</verAplic></ideEvento><ideDeclarante><cnpjDeclarante>" + cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</cnpjDeclarante></ideDeclarante><ideDeclarado><tpNI>" + declaradoAUX.Tpni.ToString() + "</tpNI><NIDeclarado>" + declaradoAUX.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</NIDeclarado><NomeDeclarado>" + declaradoAUX.Nome.ToString() + "</NomeDeclarado></ideDeclarado><mesCaixa><anoMesCaixa>" + anomesAUX.Replace("/", "") + "</anoMesCaixa>" + blocoInfoPrev + "</mesCaixa></evtMovPP></eFinanceira></evento>";

            return xml;

        } // end function...

        /// <summary>
        /// Builds one UPDATE statement per line for the addresses collected in
        /// dicionarioDeclaradoUpadte, each ending in ';'. For example, key 42 and value A'B give:
        /// update declarado set endereco = 'A''B' where id = 42;
        /// </summary>
        public string UpdateEnderecoDeclarado()
        {
            StringBuilder xmlSQLBuilder;
            xmlSQLBuilder = new StringBuilder();
            string fimLinha = ";";
            string strSQLInsert = @"update declarado set endereco = '{0}' where id = {1}{2}";

            foreach (var keyValuePair in dicionarioDeclaradoUpadte)
            {
                string id = keyValuePair.Key;
                // Only the address is escaped; the key goes into the statement as it is.
                string valor = SqlTexto(keyValuePair.Value.ToString());

                xmlSQLBuilder.AppendLine(string.Format(strSQLInsert, valor, id, fimLinha));
            }

            return xmlSQLBuilder.ToString();
        }

    }
} // end namespace...
