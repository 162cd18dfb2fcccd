/*
 * Converts the lines of an input file into staging records and e-Financeira event XML for one
 * declarant and one reference month. The record types are declarados, account movements, foreign
 * exchange, and private pension with its aplicação, resgate, benefício, portabilidade and
 * pagamento acumulado sub-records. The constructor stores the writers and last-used counters, then
 * loads the layout row and the lookup dictionaries. Each line goes through validaRegistro, and
 * gravaRegistro splits its pipe-separated result by position. lerArquivoBuffer then merges pension
 * XML per declarado and month and writes out the collected dictionaries. Within a line,
 * dtoDeclaradoAUX, erroDeclarado and nomeDeclarado carry the resolved declarado to the later
 * blocks and both XML builders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace efinanceira.classe
{
    /// <summary>
    /// All per-import state lives in instance fields: counters, writers, the layout row and the
    /// lookup dictionaries. Values left by one line, such as dtoDeclaradoAUX, nomeDeclarado or
    /// erroDeclarado, are still present when the next line starts, until a block replaces them.
    /// </summary>
    public class ImportaCSV
    {
        /// <summary>
        /// Queue of raw lines that lerArquivo fills and processa drains; both touch it only inside
        /// lock(this), because Queue&lt;T&gt; does not synchronize its own members.
        /// </summary>
        public Queue<string> linhas;
        /// <summary>
        /// Path of the protocol file that lerArquivoBuffer reads when rotinaRetifica is true. An
        /// empty path skips loading, which leaves dicListProt empty, so no event gets the
        /// retification change.
        /// </summary>
        public string caminhoProtReti = "";
        /// <summary>
        /// Helper whose RemoveSpecialCharacters and RemoveCaractresEspeciais clean each input line
        /// in lerArquivoBuffer and, again, the declarado name and address in validaRegistro.
        /// </summary>
        public funcoes funn = new funcoes();        
        public string arquivo = "";
        public string id_declarante = "";
        public string nome_declarante = "";
        public string cnpj_declarante = "";
        /// <summary>
        /// Incremented under lock(this) for each line lerArquivo enqueues; countSaida is
        /// incremented once per gravaRegistro call, whatever the result contained.
        /// </summary>
        public long countEntrada = 0;
        public long countSaida = 0;
        public long countThread = 0;
        //*********** Arquivos para escrita *****
        public StreamWriter twDeclarado;
        /// <summary>
        /// Each writer receives one kind of staging line. The declarado, movimento, câmbio and
        /// previdência writers are used only at the end of lerArquivoBuffer. The pagamento
        /// acumulado, aplicação, resgate, benefício and portabilidade writers are fed line by line
        /// from gravaRegistro.
        /// </summary>
        public StreamWriter twMovimento;
        public StreamWriter twPagAcumulado;
        public StreamWriter twCambio;
        public StreamWriter twPrevidencia;
        public StreamWriter twAplicacao;
        public StreamWriter twResgate;
        public StreamWriter twBeneficio;
        public StreamWriter twPortabilidade;
        /// <summary>
        /// Receives one entry per rejected record: the text returned by the validaDados checks, or
        /// a fixed message naming the line number when the declarado is missing or required fields
        /// are empty.
        /// </summary>
        public StreamWriter twLogs;
        /// <summary>
        /// Path of the input file, opened by lerArquivo with a shared FileStream and by
        /// lerArquivoBuffer through File.ReadLines.
        /// </summary>
        public string arquivoLeitura = "";
        /// <summary>
        /// Runs the layout query and the lookup loads; its executeReader variants return ready-made
        /// dictionaries, and executeQuery returns the DataTable kept in dtLayout.
        /// </summary>
        public Conexao conn = new Conexao();
        /// <summary>
        /// Only row 0 is read. In delimited mode a column holds the zero-based field index of a
        /// value, and for optional fields 0 means absent. With banco_original, columns 5 to 27 and
        /// 73 hold one-based start positions, and columns 79 to 101 and 108 hold the matching
        /// lengths. Columns 77 to 79 are also read as field indexes by the delimited previdência
        /// block.
        /// </summary>
        public DataTable dtLayout = new DataTable();
        public string idlayout = "";
        /// <summary>
        /// Reference month of the import, used in the SQL filters and in event ids. The id builders
        /// remove its '/' or take the characters at positions 2–3 and 5–6, which fits a yyyy/MM
        /// value.
        /// </summary>
        public string anomes = "";
        /// <summary>
        /// Last ID and Codigo already used for each record type. They are incremented before a new
        /// record takes them, so after receiving 99 the next record gets 100. Codigo is written
        /// left-padded to nine digits, so 100 becomes 000000100.
        /// </summary>
        public int lastIDDeclarado = -1;
        public int lastCodigoDeclarado = -1;
        /// <summary>
        /// Name of the current line's declarado, set by whichever block resolved it and copied into
        /// the movimento, câmbio and previdência records. Only the declarado block clears it, so a
        /// line whose lookup fails can still see the previous line's name.
        /// </summary>
        public string nomeDeclarado = "";
        public int lastIDMovimento = -1;
        public int lastCodigoMovimento = -1;
        public int lastIDPagAcumulado = -1;
        public int lastCodigoPagAcumulado = -1;
        public int lastIDCambio = -1;
        public int lastCodigoCambio = -1;
        public int lastIDPrevidencia = -1;
        public int lastCodigoPrevidencia = -1;
        public int lastIDAplicacao = -1;
        public int lastCodigoAplicacao = -1;
        public int lastIDResgate = -1;
        public int lastCodigoResgate = -1;
        public int lastIDBeneficio = -1;
        public int lastCodigoBeneficio = -1;
        public int lastIDPortabilidade = -1;
        public int lastCodigoPortabilidade = -1;
        /// <summary>
        /// Event-id counters for SEQUENCIAL mode. Movements and standalone exchange events share
        /// the first counter, and previdência uses the second; each is padded to 18 digits when
        /// used.
        /// </summary>
        public int lastContadorMovimentoXML = -1;
        public int lastContadorPrevidenciaXML = -1;
        /// <summary>
        /// Flags choosing which blocks validaRegistro runs for every line. When blocoDeclarado is
        /// false, the movimento, câmbio and previdência blocks look the declarado up in the
        /// database dictionary instead of reading it from the line.
        /// </summary>
        public bool blocoDeclarado = false;
        public bool blocoMovimento = false;
        public bool blocoPrevidencia = false;
        public bool blocoCambio = false;
        /// <summary>
        /// Set by whichever block resolved the declarado. Later blocks of the same line proceed
        /// when it is false, or when it is true but dtoDeclaradoAUX still carries a non-empty Id.
        /// </summary>
        public bool erroDeclarado = false;
        public string idDeclaradoFind = "";
        /// <summary>
        /// Selects the layouts_original table and fixed-width parsing of the declarado and
        /// movimento fields, instead of splitting the line on ';'.
        /// </summary>
        public bool banco_original = false;
        /// <summary>
        /// When true, lerArquivoBuffer loads the protocol file first and later rewrites matching
        /// events to indRetificacao 2 with the stored receipt number.
        /// </summary>
        public bool rotinaRetifica = false;
        /// <summary>
        /// Applies only to delimited input when importaDataNascimento is true: birth dates in
        /// yyyy-MM-dd order are rearranged to dd/MM/yyyy, and a value that cannot be cut that way
        /// is blanked.
        /// </summary>
        public bool dataAmericana = false;
        public bool importaDataNascimento = false;
        /// <summary>
        /// SEQUENCIAL takes event ids from the counters, and PERSONALIZADO builds them from the
        /// first character of idMisto. Any other value leaves the id empty, so events get the
        /// attribute "ID" alone.
        /// </summary>
        public string tipoGeraXML = "";
        public string idSeq = "";
        /// <summary>
        /// Only its first character is read, choosing one of three id formats (1, 2 or 3). An empty
        /// value makes Substring throw whenever tipoGeraXML is PERSONALIZADO.
        /// </summary>
        public string idMisto = "";
        /// <summary>
        /// Copies every argument into its field. It then loads the layout, loads the lookup
        /// dictionaries and hands anomes to the validator, in that order.
        /// </summary>
        public ImportaCSV(Queue<string> linhas, string arquivoLeitura, StreamWriter twDeclarado, StreamWriter twMovimento, StreamWriter twCambio, StreamWriter twPrevidencia,
            string IDLayout, int lastIDDeclarado, int lastCodigoDeclarado, int lastIDMovimento, int lastCodigoMovimento, int lastIDCambio, int lastCodigoCambio,
            int lastIDPrevidencia, int lastCodigoPrevidencia, bool blocoDeclarado, bool blocoMovimento, bool blocoCambio, bool blocoPrevidencia, int lastIDAplicacao, int lastCodigoAplicacao,
            int lastIDResgate, int lastCodigoResgate, int lastIDBeneficio, int lastCodigoBeneficio, int lastIDPortabilidade, int lastCodigoPortabilidade, StreamWriter twAplicacao,
            StreamWriter twResgate, StreamWriter twBeneficio, StreamWriter twPortabilidade, StreamWriter twLogs, string id_declarante, string anomes, string cnpjDeclarante
            , int lastContadorMovimentoXML, int lastContadorPrevidenciaXML, int lastIDPagAcumulado, int lastCodigoPagAcumulado, StreamWriter twPagAcumulado
            , string tipoGeraXML, string idSeq,string idMisto
            , string _tipoDB
            , bool banco_original, bool dataAmericana, bool importaDataNascimento
            )
        {
            this.banco_original = banco_original;
            this.tipoGeraXML = tipoGeraXML;
            this.idSeq = idSeq;
            this.idMisto = idMisto;
            //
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
            //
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

            this.lastContadorMovimentoXML = lastContadorMovimentoXML;
            this.lastContadorPrevidenciaXML = lastContadorPrevidenciaXML;
            this.tipoDB = _tipoDB;

            this.dataAmericana = dataAmericana;
            this.importaDataNascimento = importaDataNascimento;
            // GetLayout reads banco_original, assigned above, to choose between the two layout
            // tables.
            GetLayout(idlayout);
            // loadTabelasAuxlixares reads tipoDB through textoSQL, id_declarante, anomes and the
            // bloco flags, so all of them must already be assigned at this point.
            loadTabelasAuxlixares();
            validaDados.anoMesSistema = anomes;

            
        }
        
        /// <summary>
        /// Replaces dtLayout with the layout row whose id equals IDLayout. numeroSQL turns a
        /// non-numeric id into NULL, and an equality test against NULL matches no row. dtLayout is
        /// then empty, and the first Rows[0] access in validaRegistro throws.
        /// </summary>
        public void GetLayout(string IDLayout)
        {            
            string sSQL = "";
            if (!banco_original)
            {
                sSQL = "Select * from layouts where id = " + numeroSQL(IDLayout);
            }
            if (banco_original)
            {
                sSQL = "Select * from layouts_original where id = " + numeroSQL(IDLayout);
            }
            dtLayout = conn.executeQuery(sSQL);
        }
        /// <summary>
        /// Runs one input line through the declarado, movimento, câmbio and previdência blocks in
        /// that order and returns their results joined as pipe-terminated segments. Accepted
        /// records go into the dictionaries passed in and advance the counters, while rejected ones
        /// are logged to twLogs. posicaoLinha is used only in messages and in the mode-2 event id.
        /// </summary>
        public string validaRegistro(string linha, int posicaoLinha
            , Dictionary<string, dto.dto_previdencia> dicionarioPrev
            , Dictionary<string, dto.dto_declarado> dicionarioDecl
            , Dictionary<string, dto.dto_declarado> dicionarioDeclBasedados
            , Dictionary<string, dto.dto_movimento> dicionarioMov
            , Dictionary<string, dto.dto_cambio> dicionarioMovCambio
            )
        {
            string retorno = "";
            //
            string mDeclarado = "";
            string mMovimento = "";
            string mCambio = "";
            string mPrev = "";
            string mAplicacao = "";
            string mResgate = "";
            string mBeneficio = "";
            string mPortabilidade = "";
            string mPagAcumulado = "";
            //
            string novalinha = linha.Replace("'", " ");            
            string[] linhasSplit = novalinha.Split(new char[] { ';' });
            #region declarado
            // Builds the declarado from the line and validates it. A new declarado is registered
            // in dicionarioDecl under tpni plus the formatted number, and a repeat takes the entry
            // already stored there.
            if (blocoDeclarado == true)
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
                // Delimited mode: each layout column gives the field index, and a column value of
                // 0 marks the optional field as absent, so field 0 of the line cannot be mapped to
                // these values.
                if (!banco_original)
                {
                    try
                    {
                        tpni = Convert.ToInt16(dtLayout.Rows[0][4].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][4].ToString())] : "";
                        // A type code longer than one character loses every '0', so '01' becomes
                        // '1'; an empty or one-character value passes unchanged.
                        tpni = (tpni.Equals("") || tpni.Length <= 1) ? tpni : tpni.Replace("0", "");
                        numni = Convert.ToInt16(dtLayout.Rows[0][5].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][5].ToString())] : "";
                        tpdeclarado = Convert.ToInt16(dtLayout.Rows[0][6].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][6].ToString())] : "";
                        numnif = Convert.ToInt16(dtLayout.Rows[0][7].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][7].ToString())] : "";
                        paisnif = Convert.ToInt16(dtLayout.Rows[0][8].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][8].ToString())] : "";
                        // The name is cleaned of special characters and cut to 100 characters; the
                        // address below gets the same cleaning, loses any '|' and is cut to 200.
                        nomeDeclarado = Convert.ToInt16(dtLayout.Rows[0][9].ToString()) > 0 ? funn.RemoveSpecialCharacters(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][9].ToString())], true) : "";
                        if (nomeDeclarado.Length > 100)
                        {
                            nomeDeclarado = nomeDeclarado.Substring(0, 100);
                        }
                        if (importaDataNascimento)
                        {
                            dtnasc = Convert.ToInt16(dtLayout.Rows[0][10].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][10].ToString())] : "";
                            if (dataAmericana)
                            {
                                try
                                {
                                    // Rearranges a yyyy-MM-dd value by position: characters 8–9
                                    // become the day, 5–6 the month and 0–3 the year, giving
                                    // dd/MM/yyyy. A value shorter than ten characters throws, and
                                    // the date is blanked.
                                    dtnasc = dtnasc.Substring(8, 2) + "/" + dtnasc.Substring(5, 2) + "/" + dtnasc.Substring(0, 4);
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
                        endereco = Convert.ToInt16(dtLayout.Rows[0][11].ToString()) > 0 ? funn.RemoveSpecialCharacters(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][11].ToString())], true) : "";
                        endereco = endereco.Replace("|", "");
                        if (endereco.Equals(""))
                        {
                            // An empty address is replaced by a fixed text naming the usual
                            // address parts, so the declarado is never stored with an empty
                            // address.
                            endereco = "RUA AVENIDA NUMERO BAIRRO CIDADE CEP";
                        }
                        if (endereco.Length > 200)
                        {
                            endereco = endereco.Substring(0, 200);
                        }
                        // Country fields default to BR when the layout leaves them unmapped.
                        paisend = Convert.ToInt16(dtLayout.Rows[0][12].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][12].ToString())] : "BR";
                        paisres = Convert.ToInt16(dtLayout.Rows[0][13].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][13].ToString())] : "BR";
                        paisnac = Convert.ToInt16(dtLayout.Rows[0][14].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][14].ToString())] : "BR";
                    }
                    catch (Exception)
                    {
                        // Any parsing error only shows a modal dialog, which blocks this thread
                        // until it is closed. The fields filled before the error are kept, the
                        // rest keep their empty starting values, and the record still goes to
                        // validation below.
                        MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);
                        
                    }
                    
                }
                if (banco_original)
                {
                    // Fixed-width mode: the start column is one-based, hence the -1, and column 79
                    // gives the length. For example, start 10 with length 11 reads zero-based
                    // characters 9 to 19.
                    int _d5 = Convert.ToInt16(dtLayout.Rows[0][5].ToString());
                    int _d79 = Convert.ToInt16(dtLayout.Rows[0][79].ToString());
                    numni = linha.Substring(_d5 - 1, _d79).Trim();                                       
                    // The type of number is inferred from its trimmed length: 11 characters give
                    // type 1 and 14 give type 2, and any other length leaves tpni empty, so no
                    // padding or formatting is applied below.
                    if (numni.Length == 11)
                    {
                        tpni = "1";
                    }
                    if (numni.Length == 14)
                    {
                        tpni = "2";
                    }
                    int _d6 = Convert.ToInt16(dtLayout.Rows[0][6].ToString());
                    int _d80 = Convert.ToInt16(dtLayout.Rows[0][80].ToString());
                    tpdeclarado = _d6>0? linha.Substring(_d6 - 1, _d80).Trim():"";

                    int _d7 = Convert.ToInt16(dtLayout.Rows[0][7].ToString());
                    int _d81 = Convert.ToInt16(dtLayout.Rows[0][81].ToString());
                    numnif = _d7>0? linha.Substring(_d7 - 1, _d81).Trim():"";
                    
                    int _d8 = Convert.ToInt16(dtLayout.Rows[0][8].ToString());
                    int _d82 = Convert.ToInt16(dtLayout.Rows[0][82].ToString());
                    paisnif = _d8>0? linha.Substring(_d8 - 1, _d82).Trim():"";

                    int _d9 = Convert.ToInt16(dtLayout.Rows[0][9].ToString());
                    int _d83 = Convert.ToInt16(dtLayout.Rows[0][83].ToString());
                    nomeDeclarado = _d9 > 0 ? linha.Substring(_d9 - 1, _d83).Trim(): "";

                    int _d10 = Convert.ToInt16(dtLayout.Rows[0][10].ToString());
                    int _d84 = Convert.ToInt16(dtLayout.Rows[0][84].ToString());
                    dtnasc = _d10 > 0 ? linha.Substring(_d10 - 1, _d84).Replace(" ", "").Trim() : "";          
                    // A six-character ddMMyy value gets century 19 when its year digits compare
                    // ordinally greater than the current two-digit year, and 20 otherwise. Any
                    // other length blanks the date.
                    if (dtnasc.Length == 6)
                    {
                        dtnasc = dtnasc.Substring(0, 2) + "/" + dtnasc.Substring(2, 2) + "/" + (string.CompareOrdinal(dtnasc.Substring(4, 2), DateTime.Now.ToString("yy")) > 0 ? "19" : "20") + dtnasc.Substring(4, 2);
                    }
                    else
                    {
                        dtnasc = "";
                    }
                    int _d11 = Convert.ToInt16(dtLayout.Rows[0][11].ToString());
                    int _d85 = Convert.ToInt16(dtLayout.Rows[0][85].ToString());
                    endereco = _d11>0? linha.Substring(_d11 - 1, _d85).Trim(): "";

                    int _d12 = Convert.ToInt16(dtLayout.Rows[0][12].ToString());
                    int _d86 = Convert.ToInt16(dtLayout.Rows[0][86].ToString());
                    paisend = _d12 > 0 ? linha.Substring(_d12 - 1, _d86).Trim() : "BR";
                    int _d13 = Convert.ToInt16(dtLayout.Rows[0][13].ToString());
                    int _d87 = Convert.ToInt16(dtLayout.Rows[0][87].ToString());
                    paisres = _d13 > 0 ? linha.Substring(_d13 - 1, _d87).Trim() : "BR";

                    int _d14 = Convert.ToInt16(dtLayout.Rows[0][14].ToString());
                    int _d88 = Convert.ToInt16(dtLayout.Rows[0][88].ToString());
                    paisnac = _d14 > 0 ? linha.Substring(_d14 - 1, _d88).Trim() : "BR";
                    
                }
                
                string numniAux = numni;                
                // Strips punctuation, left-pads with zeros to 11 or 14 digits by type, then
                // inserts separators. For type 1, '1234567890' pads to '01234567890' and is
                // formatted as '012.345.678-90'. An empty type leaves the number only stripped.
                numniAux = numniAux.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                if (tpni.Equals("1"))
                {
                    numniAux = numniAux.PadLeft(11, '0');                    
                }                    
                if (tpni.Equals("2"))
                {
                    numniAux = numniAux.PadLeft(14, '0');
                }
                if (tpni.Equals("1") && numniAux.Length == 11)
                {
                    numniAux = numniAux.Substring(0, 3) + "." + numniAux.Substring(3, 3) + "." + numniAux.Substring(6, 3) + "-" + numniAux.Substring(9, 2);                    
                }                    
                // For type 2, '12345678000199' becomes '12.345.678/0001-99'.
                if (tpni.Equals("2") && numniAux.Length == 14)
                {
                    numniAux = numniAux.Substring(0, 2) + "." + numniAux.Substring(2, 3) + "." + numniAux.Substring(5, 3) + "/" + numniAux.Substring(8, 4) + "-" + numniAux.Substring(12,2);
                }
                // Validation text for validaDados.validaDeclarado, laid out like a staging line
                // with the dots of the number turned into commas. The id and codigo positions
                // carry -1 and nine zeros, because the counters advance only after validation
                // passes.
                mDeclarado = "-1" + ";"
                + "000000000" + ";"
                + id_declarante + ";"
                + nome_declarante + ";"
                + tpni + ";"
                + numniAux.Replace(".", ",") + ";"
                + tpdeclarado + ";"
                + numnif + ";"
                + paisnif + ";"
                + nomeDeclarado + ";"
                + dtnasc + ";"
                + endereco + ";"
                + paisend + ";"
                + paisres + ";"
                + paisnac + "|";
                // The lookup key keeps the dotted form, for example '1012.345.678-90', while the
                // stored Numni uses commas. The other blocks query the database dictionary with
                // the comma form instead.
                string chaveDeclaradoEncontrado = tpni + numniAux;
                dto.dto_declarado dtoDeclaradoEncontrado = new dto.dto_declarado();
                bool declaradoEncontrado = dicionarioDecl.TryGetValue(chaveDeclaradoEncontrado, out dtoDeclaradoEncontrado);
                if (declaradoEncontrado == false)
                {
                    //***** validar registros *************************
                    Tuple<String, dto.dto_declarado> x = validaDados.validaDeclarado(mDeclarado, posicaoLinha.ToString(), dicionarioPais, dicionarioDeclaradoCompleto, dicionarioDeclaradoUpadte);
                    // An empty first item means the declarado passed. The counters advance only
                    // then, so rejected lines consume no ID or Codigo.
                    if (x.Item1.Equals(""))
                    {
                        lastIDDeclarado++;
                        lastCodigoDeclarado++;
                        erroDeclarado = false;
                        dtoDeclaradoAUX = new dto.dto_declarado();
                        dtoDeclaradoAUX.Id = lastIDDeclarado.ToString();
                        dtoDeclaradoAUX.Codigo = lastCodigoDeclarado.ToString().PadLeft(9, '0');
                        dtoDeclaradoAUX.Id_declarante = id_declarante;
                        dtoDeclaradoAUX.Nome_declrante = nome_declarante;
                        dtoDeclaradoAUX.Tpni = tpni;
                        dtoDeclaradoAUX.Numni = numniAux.Replace(".", ",");
                        dtoDeclaradoAUX.Tpdeclarado = tpdeclarado;
                        dtoDeclaradoAUX.Numnif = numnif;
                        dtoDeclaradoAUX.Paisnif = paisnif;
                        dtoDeclaradoAUX.Nome = nomeDeclarado;
                        dtoDeclaradoAUX.Dtnasc = dtnasc;
                        dtoDeclaradoAUX.Endereco = endereco;
                        dtoDeclaradoAUX.Paisend = paisend;
                        dtoDeclaradoAUX.Paisres = paisres;
                        dtoDeclaradoAUX.Paisnac = paisnac;                        
                        // Once stored, later lines with the same key take the reuse branch below,
                        // and the declarado is written only once, at the end of lerArquivoBuffer.
                        dicionarioDecl.Add(chaveDeclaradoEncontrado, dtoDeclaradoAUX);
                        retorno = "OK|";
                    }
                    else
                    {
                        // On failure the message is logged, the segment becomes a lone pipe, and
                        // dtoDeclaradoAUX takes whatever declarado the validator returned. If that
                        // one carries a non-empty Id, the later blocks of this line still proceed
                        // despite erroDeclarado.
                        twLogs.Write(x.Item1.Trim() + Environment.NewLine);                        
                        retorno = "|";
                        erroDeclarado = true;
                        dtoDeclaradoAUX = new dto.dto_declarado();
                        dtoDeclaradoAUX = x.Item2;
                    }
                }
                else
                {
                    // A repeated declarado is accepted without revalidation and becomes the
                    // current declarado for the remaining blocks of this line.
                    retorno = "OK|";
                    dtoDeclaradoAUX = new dto.dto_declarado();
                    dtoDeclaradoAUX = dtoDeclaradoEncontrado;
                    erroDeclarado = false;                    
                }
            }
            #endregion
            #region movimento
            // Movimento block: resolves the declarado when the line has no declarado part and
            // parses and validates the account. It then builds a new event for the declarado's
            // month or appends the account to the existing one.
            if (blocoMovimento == true)
            {
                //******************* Movimento *
                dto.dto_movimento mov = new dto.dto_movimento();
                string tpni = "";                
                
                string numni = "";
                if (!banco_original)
                {
                    // Delimited mode reads type and number without the '> 0' guard used for
                    // optional fields, so these layout columns must always be mapped.
                    tpni = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][15].ToString())];                    
                    numni = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][16].ToString())];
                }
                if (banco_original)
                {
                    int _d16 = Convert.ToInt16(dtLayout.Rows[0][16].ToString());
                    int _d90 = Convert.ToInt16(dtLayout.Rows[0][90].ToString());
                    numni = linha.Substring(_d16 - 1, _d90).Trim();                     
                    if (numni.Length == 11)
                    {
                        tpni = "1";
                    }
                    if (numni.Length == 14)
                    {
                        tpni = "2";
                    }
                }
                
                //*************** Somente entra se nao tiver declarado na planilha
                if (!blocoDeclarado)
                {
                    // Runs only when the line has no declarado part. The number is normalised to
                    // the comma form, so '12345678901' becomes '123,456,789-01', and is looked up
                    // in the database dictionary by type plus number. No zero-padding is done, so
                    // a short number throws inside Substring and shows the dialog.
                    numni = numni.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                    try
                    {
                        if (tpni.Equals("1"))
                        {
                            numni = numni.Substring(0, 3) + "," + numni.Substring(3, 3) + "," + numni.Substring(6, 3) + "-" + numni.Substring(9, 2);
                        }
                        if (tpni.Equals("2"))
                        {
                            numni = numni.Substring(0, 2) + "," + numni.Substring(2, 3) + "," + numni.Substring(5, 3) + "/" + numni.Substring(8, 4) + "-" + numni.Substring(12, 2);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);
                    }                                        
                    string chaveDeclaradoEncontrado = tpni+numni;
                    dto.dto_declarado dtoDeclaradoEncontrado = new dto.dto_declarado();
                    bool declaradoEncontrado = dicionarioDeclBasedados.TryGetValue(chaveDeclaradoEncontrado, out dtoDeclaradoEncontrado);
                    if (declaradoEncontrado)
                    {
                        dtoDeclaradoAUX = new dto.dto_declarado();
                        dtoDeclaradoAUX = dtoDeclaradoEncontrado;                        
                        // A database declarado with an empty address is treated as not found.
                        // dtoDeclaradoAUX is replaced by a blank one with an empty Id, so the
                        // check below logs the movement as having no declarado.
                        if (!dtoDeclaradoAUX.Endereco.Equals(""))
                        {
                            retorno = "OK|";
                            erroDeclarado = false;
                            mov.Nome_declarado = dtoDeclaradoAUX.Nome;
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
                // Proceeds when the declarado is fine, or when it failed validation but still has
                // an Id. A blank Id in the error case goes to the 'declarado não encontrado' log
                // entry.
                if (erroDeclarado == false || (erroDeclarado == true && !dtoDeclaradoAUX.Id.Equals("")))
                {
                    if (!banco_original)
                    {
                        // A yyyyMM value, with or without '/', becomes yyyy/MM; other lengths are
                        // kept as read.
                        mov.Anomes = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][17].ToString())].Replace("/", "");
                        if (mov.Anomes.Length == 6)
                        {
                            mov.Anomes = mov.Anomes.Substring(0, 4) + "/" + mov.Anomes.Substring(4, 2);
                        }
                        mov.Reportavel = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][18].ToString())];
                        mov.Tipoconta = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][19].ToString())];
                        mov.Subtipoconta = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][20].ToString())];
                        mov.Tiponumconta = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][73].ToString())];
                        mov.Numeroconta = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][21].ToString())];
                        mov.Tiporeldecla = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][22].ToString())];
                        mov.Numtitular = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][23].ToString())];
                        // An empty number of holders defaults to 1.
                        mov.Numtitular = mov.Numtitular.Equals("") ? "1" : mov.Numtitular;
                        mov.Dtencerramento = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][24].ToString())];
                        mov.Tpniint = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][25].ToString())];
                        mov.Numniint = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][26].ToString())];
                        mov.Cnpjpat = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][27].ToString())];
                        mov.TpPagAcum = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][76].ToString())];

                        TimeZone localZone = TimeZone.CurrentTimeZone;
                        // Chooses how amounts are read by the region of the UI culture. When its
                        // currency is BRL, '.' and '-' are removed and the text is converted with
                        // the current culture, so '1.234,56' gives 1234.56 and '-10,00' gives 10.
                        RegionInfo reg = new RegionInfo(System.Threading.Thread.CurrentThread.CurrentUICulture.LCID);
                        bool isBrasil = (reg.ISOCurrencySymbol.Equals("BRL")) ? true : false;
                        if (isBrasil)
                        {
                            try
                            {
                                mov.Totalcredito = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][28].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][28].ToString())].Replace(".", "").Replace("-", "")) : 0;
                                mov.Totaldebito = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][29].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][29].ToString())].Replace(".", "").Replace("-", "")) : 0;
                                mov.Totalcreditom = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][30].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][30].ToString())].Replace(".", "").Replace("-", "")) : 0;
                                mov.Totaldebitom = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][31].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][31].ToString())].Replace(".", "").Replace("-", "")) : 0;
                                // Valorultdia is the only amount whose '-' is kept, so a negative
                                // last-day balance stays negative.
                                mov.Valorultdia = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][32].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][32].ToString())].Replace(".", "")) : 0;
                                mov.Totalpagacum = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][33].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][33].ToString())].Replace(".", "").Replace("-", "")) : 0;
                            }
                            catch (Exception)
                            {
                                // A bad amount stops the remaining conversions in this try. The
                                // amounts already converted keep their values, and the rest stay
                                // at their defaults.
                                MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);
                            }                            
                        }
                        else
                        {
                            try
                            {
                                // Outside that region, dots are removed and the comma becomes the
                                // decimal point, so '1.234,56' becomes '1234.56' before conversion
                                // with the current culture.
                                mov.Totalcredito = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][28].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][28].ToString())].Replace(".", "").Replace(",", ".").Replace("-", "")) : 0;
                                mov.Totaldebito = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][29].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][29].ToString())].Replace(".", "").Replace(",", ".").Replace("-", "")) : 0;
                                mov.Totalcreditom = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][30].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][30].ToString())].Replace(".", "").Replace(",", ".").Replace("-", "")) : 0;
                                mov.Totaldebitom = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][31].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][31].ToString())].Replace(".", "").Replace(",", ".").Replace("-", "")) : 0;
                                mov.Valorultdia = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][32].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][32].ToString())].Replace(".", "").Replace(",", ".")) : 0;
                                mov.Totalpagacum = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][33].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][33].ToString())].Replace(".", "").Replace(",", ".").Replace("-", "")) : 0;
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);
                            }                            
                        }                        
                    }
                    if (banco_original)
                    {
                        int _d17 = Convert.ToInt16(dtLayout.Rows[0][17].ToString());
                        int _d91 = Convert.ToInt16(dtLayout.Rows[0][91].ToString());
                        // The fixed-width month is read as MMyyyy and reordered, with characters
                        // 2–5 becoming the year and 0–1 the month. Any other length blanks it.
                        mov.Anomes = linha.Substring(_d17 - 1, _d91).Trim();                        
                        if (mov.Anomes.Length == 6)
                        {
                            mov.Anomes = mov.Anomes.Substring(2, 4) + "/" + mov.Anomes.Substring(0, 2);
                        }
                        else
                        {
                            mov.Anomes = "";
                        }
                        int _d18 = Convert.ToInt16(dtLayout.Rows[0][18].ToString());
                        int _d92 = Convert.ToInt16(dtLayout.Rows[0][92].ToString());
                        // Unmapped fixed-width fields fall back to the defaults written here: BR,
                        // account type 1, subtype 199, the fixed account-number type, relation 1
                        // and one holder.
                        mov.Reportavel = _d18>0? linha.Substring(_d18 - 1, _d92).Trim():"BR";
                        int _d19 = Convert.ToInt16(dtLayout.Rows[0][19].ToString());
                        int _d93 = Convert.ToInt16(dtLayout.Rows[0][93].ToString());
                        mov.Tipoconta = _d19 > 0 ? linha.Substring(_d19 - 1, _d93).Trim() : "1";
                        int _d20 = Convert.ToInt16(dtLayout.Rows[0][20].ToString());
                        int _d94 = Convert.ToInt16(dtLayout.Rows[0][94].ToString());
                        mov.Subtipoconta = _d20>0? linha.Substring(_d20 - 1, _d94).Trim():"199";
                        int _d73 = Convert.ToInt16(dtLayout.Rows[0][73].ToString());
                        int _d108 = Convert.ToInt16(dtLayout.Rows[0][108].ToString());
                        mov.Tiponumconta = _d73>0? linha.Substring(_d73 - 1, _d108).Trim():"OECD605";
                        int _d21 = Convert.ToInt16(dtLayout.Rows[0][21].ToString());
                        int _d95 = Convert.ToInt16(dtLayout.Rows[0][95].ToString());
                        mov.Numeroconta = _d21 > 0 ? linha.Substring(_d21 - 1, _d95).Trim().Replace(" ", "") : "";
                        int _d22 = Convert.ToInt16(dtLayout.Rows[0][22].ToString());
                        int _d96 = Convert.ToInt16(dtLayout.Rows[0][96].ToString());
                        mov.Tiporeldecla = _d22>0? linha.Substring(_d22 - 1, _d96).Trim():"1";
                        int _d23 = Convert.ToInt16(dtLayout.Rows[0][23].ToString());
                        int _d97 = Convert.ToInt16(dtLayout.Rows[0][97].ToString());
                        mov.Numtitular = _d23>0? linha.Substring(_d23 - 1, _d97).Trim():"1";
                        int _d24 = Convert.ToInt16(dtLayout.Rows[0][24].ToString());
                        int _d98 = Convert.ToInt16(dtLayout.Rows[0][98].ToString());
                        mov.Dtencerramento = _d24>0? linha.Substring(_d24 - 1, _d98).Trim():"";

                        int _d26 = Convert.ToInt16(dtLayout.Rows[0][26].ToString());
                        int _d100 = Convert.ToInt16(dtLayout.Rows[0][100].ToString());
                        mov.Numniint = _d26 > 0 ? linha.Substring(_d26 - 1, _d100).Trim() : "";
                        if (mov.Numniint.Length == 11)
                        {
                            mov.Tpniint = "1";
                        }
                        if (mov.Numniint.Length == 14)
                        {
                            mov.Tpniint = "2";
                        }
                        int _d27 = Convert.ToInt16(dtLayout.Rows[0][27].ToString());
                        int _d101 = Convert.ToInt16(dtLayout.Rows[0][101].ToString());
                        mov.Cnpjpat = _d27>0? linha.Substring(_d27 - 1, _d101).Trim():"";

                        // The amount always comes from fixed positions, 17 characters starting at
                        // column 90, converted with the current culture. A one-character flag at
                        // column 107 makes it a credit for C and a debit for D; any other flag
                        // leaves both at zero.
                        String codigo_auxiliar_movimento = linha.Substring(107 - 1, 1).Trim();
                        Double valor_movimento = Convert.ToDouble(linha.Substring(90 - 1, 17));
                        mov.Totalcredito = codigo_auxiliar_movimento.Equals("C") ? valor_movimento : 0;
                        mov.Totaldebito = codigo_auxiliar_movimento.Equals("D") ? valor_movimento : 0;
                        mov.Totalcreditom = 0;
                        mov.Totaldebitom = 0;
                        mov.Valorultdia = 0;
                        mov.Totalpagacum = 0;
                        mov.TpPagAcum = "";
                        
                    }

                    // All six account fields must be non-empty; otherwise the line is logged as
                    // missing required fields and both movement segments become a lone pipe.
                    if (!mov.Tipoconta.Equals("") && !mov.Subtipoconta.Equals("") && !mov.Tiponumconta.Equals("") && !mov.Numeroconta.Equals("") &&
                        !mov.Tiporeldecla.Equals("") && !mov.Numtitular.Equals(""))
                    {
                        dto.dto_intermediario intermediario = new dto.dto_intermediario();
                        // The intermediary and sponsor lookups use keys stripped of punctuation,
                        // the intermediary key prefixed by its type. When found, the stored
                        // record's values replace the line's; when not found, the line's values
                        // stay.
                        string chaveIntermediario = mov.Tpniint + mov.Numniint.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!chaveIntermediario.Replace(" ", "").Equals(""))
                        {
                            bool encontrouIntermediario = dicionarioIntermediario.TryGetValue(chaveIntermediario, out intermediario);
                            if (encontrouIntermediario)
                            {
                                mov.Tpniint = intermediario.Tpni;
                                mov.Numniint = intermediario.Numni;
                                mov.Idint = intermediario.Id;
                                mov.Nomeint = intermediario.Nome;
                                mov.Giinint = intermediario.Giin;
                            }
                        }
                        dto.dto_patrocinado patrocinado = new dto.dto_patrocinado();
                        string chavePatrocinado = mov.Cnpjpat.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (!chavePatrocinado.Replace(" ", "").Equals(""))
                        {
                            bool encontrouPatrocinador = dicionarioPatrocinado.TryGetValue(chavePatrocinado, out patrocinado);
                            if (encontrouPatrocinador)
                            {
                                mov.Idpat = patrocinado.Id;
                                mov.Nomepat = patrocinado.Nome;
                                mov.Giinpat = patrocinado.Giin;
                                mov.Cnpjpat = patrocinado.Cnpj;
                            }
                        }
                        string id_declaradoAux = "";
                        //*** Verificando se teve estrar o declarado
                        id_declaradoAux = dtoDeclaradoAUX.Id.ToString();
                        // Validation text for validaDados.validaMovimento, in the staging-line
                        // order. The empty fields after the month keep the account fields at the
                        // same positions as in the written movement line.
                        string numconta_aux = "-1" + ";"
                        + "000000000" + ";"
                        + id_declaradoAux + ";"
                        + nomeDeclarado + ";"
                        + mov.Anomes + ";"
                        + ";"
                        + ";"
                        + ";"
                        + ";"
                        + ";"
                        + ";"
                        + mov.Reportavel + ";"
                        + mov.Tipoconta + ";"
                        + mov.Subtipoconta + ";"
                        + mov.Tiponumconta + ";"
                        + mov.Numeroconta + ";"
                        + mov.Tiporeldecla + ";"
                        + mov.Idint + ";"
                        + mov.Nomeint + ";"
                        + mov.Giinint + ";"
                        + mov.Tpniint + ";"
                        + mov.Numniint + ";"
                        + mov.Numtitular + ";"
                        + mov.Dtencerramento + ";"
                        + mov.Idpat + ";"
                        + mov.Nomepat + ";"
                        + mov.Giinpat + ";"
                        + mov.Cnpjpat + ";"
                        + mov.Totalcredito + ";"
                        + mov.Totaldebito + ";"
                        + mov.Totalcreditom + ";"
                        + mov.Totaldebitom + ";"
                        + mov.Valorultdia + ";"
                        + mov.Totalpagacum + ";"
                        + id_declarante + ";"
                        + "NAO" + ";"
                        + ";"
                        + mov.TpPagAcum + ";"
                        + "|";
                        string verificaMov = validaDados.validaMovimento(numconta_aux, posicaoLinha.ToString(), dicionarioPais, dicionarioMovimento, dicionarioMovArquivo);
                        // Identifies the account within the file. It goes into
                        // dicionarioMovArquivo, which is also passed to validaMovimento, and a
                        // repeated key makes Add throw, which shows the dialog.
                        string chaveConta = id_declaradoAux + mov.Anomes + mov.Reportavel + mov.Tipoconta + mov.Subtipoconta + mov.Tiponumconta + mov.Numeroconta;                        
                        if (verificaMov.Equals(""))
                        {
                            try
                            {
                                dicionarioMovArquivo.Add(chaveConta, chaveConta);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);
                            }
                        }

                        // A valid movement also advances the pagamento acumulado counters, even
                        // when no accumulated payment is emitted for it.
                        if (verificaMov.Equals(""))
                        {
                            lastIDMovimento++; //**** ID 
                            lastCodigoMovimento++; //****** Codigo
                            //********* Set Id e Codigo do pagamento acumulado ***
                            lastIDPagAcumulado++;
                            lastCodigoPagAcumulado++;
                            string id_seq = "";
                            // SEQUENCIAL takes the next value of the shared movement counter as 18
                            // digits, so 41 becomes '000000000000000041'.
                            if (tipoGeraXML.Equals("SEQUENCIAL"))
                            {
                                lastContadorMovimentoXML++;
                                id_seq = lastContadorMovimentoXML.ToString().PadLeft(18, '0');
                            }                            
                            if (tipoGeraXML.Equals("PERSONALIZADO"))
                            {
                                // PERSONALIZADO mode 1 puts the month first and the document
                                // number after it, 18 characters either way. An 11-digit number
                                // gives '0' + yyyyMM + the digits, and a 14-digit one gives yy +
                                // MM + the digits. Other lengths leave id_seq empty.
                                if (idMisto.Substring(0, 1).Equals("1"))
                                {
                                    string numniAUX = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                    if (numniAUX.Length == 11)
                                    {
                                        id_seq = "0" + anomes.Replace("/", "") + numniAUX;
                                    }
                                    if (numniAUX.Length == 14)
                                    {
                                        id_seq = anomes.Substring(2,2) + anomes.Substring(5, 2) + numniAUX;
                                    }
                                }
                                if (idMisto.Substring(0, 1).Equals("2"))
                                {
                                    // Mode 2 takes the invariant timestamp yyyyMMddHHmm and cuts
                                    // its first two digits to get yyMMddHHmm. It appends the line
                                    // number and left-pads to 18, so lines handled in the same
                                    // minute differ only by line number.
                                    string _id_seq = DateTime.Now.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                                    _id_seq = _id_seq.Replace("-", "").Replace(":", "").Replace(".", "").Replace(" ", "");
                                    _id_seq = _id_seq.Substring(2, 10);
                                    id_seq = _id_seq + posicaoLinha.ToString();
                                    id_seq = id_seq.PadLeft(18, '0');
                                }
                                if (idMisto.Substring(0, 1).Equals("3"))
                                {
                                    // Mode 3 uses the same parts as mode 1 but puts the document
                                    // number first and the month after it.
                                    string numniAUX = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                    if (numniAUX.Length == 11)
                                    {
                                        id_seq = "0" + numniAUX + anomes.Replace("/","");
                                    }
                                    if (numniAUX.Length == 14)
                                    {
                                        id_seq = numniAUX + anomes.Substring(2, 2) + anomes.Substring(5, 2);
                                    }
                                }
                            }

                            // keyChaveXML identifies the account inside dicionarioMov, and
                            // chaveXMLpai groups all accounts of one declarado and month under a
                            // single event.
                            string keyChaveXML = id_declaradoAux + mov.Anomes + mov.Tipoconta + mov.Subtipoconta + mov.Tiponumconta + mov.Numeroconta;
                            string xmlMov = "";
                            string chaveXMLpai = id_declaradoAux + mov.Anomes;
                            string valorChaveXMLPAI = "";                            
                            bool temRow = false;
                            // The first account of a declarado and month builds a full event,
                            // stored as 'account key#XML'. Its Conta ends with an <AUXCONTA>
                            // marker tag, and with blocoCambio the event also holds a <CAMBIO>
                            // marker tag.
                            if (!dicionarioMovimentoPaiXML.TryGetValue(chaveXMLpai, out valorChaveXMLPAI))
                            {
                                xmlMov = MontaXMLMovimento(mov, id_seq, true, blocoCambio, false, anomes);                                
                                dicionarioMovimentoPaiXML.Add(chaveXMLpai, keyChaveXML + "#" + xmlMov);
                                temRow = false;
                            }
                            else
                            {
                                //**** verifica se a tag é unica ****
                                countNumconta++;
                                string pattern = @"<numConta>(.*?)</numConta>";
                                Regex rg = new Regex(pattern, RegexOptions.Singleline);
                                MatchCollection NewLine = rg.Matches(valorChaveXMLPAI);
                                foreach (Match Data in NewLine)
                                {
                                    if (Data.Groups.Count > 1)
                                    {
                                        if (Data.Groups[1].Value.ToString().Equals(mov.Numeroconta))
                                        {
                                            mov.Numeroconta = mov.Numeroconta + "_" + countNumconta.ToString();
                                        }
                                    }
                                }
                                // Only the Conta fragment is built here, and it ends with its own
                                // <AUXCONTA>.
                                xmlMov = MontaXMLMovimento(mov,id_seq,true,blocoCambio, true, anomes);
                                temRow = true;
                            }
                            if (temRow == true)
                            {
                                //**** altera a tag no pai ****
                                valorChaveXMLPAI = valorChaveXMLPAI.Replace("<AUXCONTA>", xmlMov);
                                dicionarioMovimentoPaiXML[chaveXMLpai] = valorChaveXMLPAI;
                                //**** altera XML no grid
                                dto.dto_movimento unico = new dto.dto_movimento();                                
                                // Copies the grown XML back to the first account's dicionarioMov
                                // entry, found by the key stored before '#'. This account keeps an
                                // empty Xml and shares the group's event id, so one event per
                                // group carries all its accounts.
                                if (dicionarioMov.TryGetValue(valorChaveXMLPAI.Split(new char[] { '#' })[0], out unico))
                                {
                                    unico.Xml = valorChaveXMLPAI.Split(new char[] { '#' })[1];
                                    dicionarioMov[valorChaveXMLPAI.Split(new char[] { '#' })[0]] = unico;
                                }
                                mov.Xml = "";                                
                                mov.Idevento = unico.Idevento;
                            }
                            else
                            {
                                mov.Xml = xmlMov;                                
                                mov.Idevento = id_seq;
                            }
                            
                            //********** Gerando as informaçoes
                            mov.Id = lastIDMovimento.ToString();
                            mov.Codigo = lastCodigoMovimento.ToString().PadLeft(9, '0');
                            mov.Id_declarado = id_declaradoAux;
                            mov.Nome_declarado = nomeDeclarado;
                            mov.Id_declarante = id_declarante;
                            mov.GeradoXML = "NAO";
                            dicionarioMov.Add(keyChaveXML, mov);
                            mMovimento = "OK|";
                                                       
                            //************* Pagamento acumulado *************************
                            if (mov.Totalpagacum != 0)
                            {
                                mPagAcumulado = lastIDPagAcumulado + ";"
                                    + lastCodigoPagAcumulado.ToString().PadLeft(9, '0') + ";"
                                    + lastIDMovimento.ToString() + ";"
                                    + anomes + ";"
                                    + mov.TpPagAcum + ";"
                                    + id_declarante
                                    + "|";
                            }
                            else
                            {
                                mPagAcumulado = "|";
                            }
                            
                        }
                        else
                        {
                            twLogs.Write(verificaMov + Environment.NewLine);                            
                            mMovimento = "|";
                            mPagAcumulado = "|";
                        }
                    }
                    else
                    {
                        twLogs.WriteLine("LINHA DO ARQUIVO : " + posicaoLinha.ToString() + " | MOVIMENTO FINANCEIRO ERRO : NÃO VERIFICADA, CAMPOS OBRIGATÓRIOS FALTANDO." + Environment.NewLine);                        
                        mMovimento = "|";
                        mPagAcumulado = "|";
                    }                    
                }
                else
                {
                    twLogs.WriteLine("LINHA DO ARQUIVO : " + posicaoLinha.ToString() + " | MOVIMENTO FINANCEIRO ERRO : NÃO VERIFICADA, DECLARADO NÃO ENCONTRADO CPF/CNPJ : " + numni + Environment.NewLine);                    
                    mMovimento = "|";
                    mPagAcumulado = "|";
                }
                
            }
            else
            {
                mMovimento = "|";
                mPagAcumulado = "|";
            }
            #endregion
            #region cambio
            // Câmbio block: reads type and number without the '> 0' guard and resolves the
            // declarado from the database when needed. It then merges the exchange totals into the
            // movement event or builds a standalone exchange event.
            if (blocoCambio == true)
            {
                //******** CAMBIO *******
                string tpni_cambio = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][34].ToString())];
                string numni_cambio = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][35].ToString())];

                //*** Verificar se tem declarante para esse cambio, caso nao exista, pesquisar na base e tentar linkar ****
                if (!blocoDeclarado)
                {
                    // Same comma formatting as the movement block, also without zero-padding, so a
                    // short number makes Substring throw and shows the dialog.
                    numni_cambio = numni_cambio.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                    try
                    {
                        if (tpni_cambio.Equals("1"))
                        {
                            numni_cambio = numni_cambio.Substring(0, 3) + "," + numni_cambio.Substring(3, 3) + "," + numni_cambio.Substring(6, 3) + "-" + numni_cambio.Substring(9, 2);
                        }
                        if (tpni_cambio.Equals("2"))
                        {
                            numni_cambio = numni_cambio.Substring(0, 2) + "," + numni_cambio.Substring(2, 3) + "," + numni_cambio.Substring(5, 3) + "/" + numni_cambio.Substring(8, 4) + "-" + numni_cambio.Substring(12, 2);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Erro linha : " + linha.ToString() + Environment.NewLine + "Número da linha: " + posicaoLinha.ToString(), "Atenção !!!", MessageBoxButtons.OK);
                    }                    
                    string chaveDeclaradoEncontrado = tpni_cambio + numni_cambio;
                    dto.dto_declarado dtoDeclaradoEncontrado = new dto.dto_declarado();
                    bool declaradoEncontrado = dicionarioDeclBasedados.TryGetValue(chaveDeclaradoEncontrado, out dtoDeclaradoEncontrado);
                    if (declaradoEncontrado)
                    {
                        retorno = "OK|";
                        dtoDeclaradoAUX = new dto.dto_declarado();
                        dtoDeclaradoAUX = dtoDeclaradoEncontrado;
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

                if (erroDeclarado == false || (erroDeclarado == true && !dtoDeclaradoAUX.Id.Equals("")))
                {
                    // The counters advance before the required-field check, so a line missing
                    // type, number or month still consumes an exchange ID and Codigo.
                    lastIDCambio++;
                    lastCodigoCambio++;
                    string anomes_cambio = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][36].ToString())].Replace("/", "");
                    if (anomes_cambio.Length == 6)
                    {
                        anomes_cambio = anomes_cambio.Substring(0, 4) + "/" + anomes_cambio.Substring(4, 2);
                    }
                    // The exchange totals lose their '.' but keep ',', so '1.234,56' becomes
                    // '1234,56' before conversion with the current culture; an empty field counts
                    // as 0.
                    double totcompra = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][37].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][37].ToString())].Replace(".", "")) : 0;
                    double totvenda = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][38].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][38].ToString())].Replace(".", "")) : 0;
                    double tottransf = !linhasSplit[Convert.ToInt16(dtLayout.Rows[0][39].ToString())].Equals("") ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][39].ToString())].Replace(".", "")) : 0;
                    if (!tpni_cambio.Equals("") && !numni_cambio.Equals("") && !anomes_cambio.Equals(""))
                    {
                        string id_declaradoAux = "";
                        id_declaradoAux = dtoDeclaradoAUX.Id.ToString();                        
                        // Amounts are written with N2 and their dots removed, so 1234.5 becomes
                        // '1234,50' under a culture that groups with '.' and uses ',' for
                        // decimals.
                        string cambioXML = "<Cambio><totCompras>" + totcompra.ToString("N2").Replace(".","") + "</totCompras><totVendas>" + totvenda.ToString("N2").Replace(".", "") + "</totVendas><totTransferencias>" + tottransf.ToString("N2").Replace(".", "") + "</totTransferencias></Cambio>";
                        
                        dto.dto_cambio dtoCambio = new dto.dto_cambio();
                        // With movements present, the exchange XML replaces the <CAMBIO> marker in
                        // the movement event for the same declarado and month, and that movement
                        // entry's Xml is refreshed. If no movement event exists for the pair, the
                        // totals go only into the record.
                        if (blocoMovimento)
                        {
                            //******* Apenas pesquisando para juntar xml ****                            
                            string valorMovPai = "";
                            if (dicionarioMovimentoPaiXML.TryGetValue(id_declaradoAux + anomes_cambio, out valorMovPai))
                            {
                                valorMovPai = valorMovPai.Replace("<CAMBIO>", cambioXML);
                                dicionarioMovimentoPaiXML[id_declaradoAux + anomes_cambio] = valorMovPai;
                                dto.dto_movimento movPai = new dto.dto_movimento();
                                if (dicionarioMov.TryGetValue(valorMovPai.Split(new char[] { '#' })[0], out movPai))
                                {
                                    movPai.Xml = valorMovPai.Split(new char[] { '#' })[1];
                                }
                            }
                            dtoCambio.Anomes = anomes_cambio;
                            dtoCambio.Codigo = lastCodigoCambio.ToString().PadLeft(9, '0');
                            dtoCambio.Id = lastIDCambio.ToString();
                            // The event id is the current movement counter padded to 18 digits,
                            // whatever tipoGeraXML is, and no counter is advanced here.
                            dtoCambio.IdEvento = lastContadorMovimentoXML.ToString().PadLeft(18, '0');
                            dtoCambio.Id_declarado = id_declaradoAux;
                            dtoCambio.Id_declarante = id_declarante;
                            dtoCambio.Nome_declarado = nomeDeclarado;
                            dtoCambio.Totalcompra = totcompra;
                            dtoCambio.Totaltransf = tottransf;
                            dtoCambio.Totalvenda = totvenda;
                            dtoCambio.Xml = "";
                            // MySQL lines get '.' as decimal separator by replacing ','. SQL
                            // Server lines keep the text the culture produces. Any other tipoDB
                            // leaves mCambio empty.
                            if (tipoDB.Equals("MYSQL"))
                            {
                                mCambio = lastIDCambio.ToString() + ";"
                                + lastCodigoCambio.ToString().PadLeft(9, '0') + ";"
                                + id_declaradoAux + ";"
                                + nomeDeclarado + ";"
                                + anomes_cambio + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + totcompra.ToString().Replace(",", ".") + ";"
                                + totvenda.ToString().Replace(",", ".") + ";"
                                + tottransf.ToString().Replace(",", ".") + ";"
                                + id_declarante + ";"
                                + "NAO" + ";"
                                + lastContadorMovimentoXML.ToString().PadLeft(18, '0')
                                + "|";
                            }
                            if (tipoDB.Equals("SQL SERVER"))
                            {
                                mCambio = lastIDCambio.ToString() + ";"
                                + lastCodigoCambio.ToString().PadLeft(9, '0') + ";"
                                + id_declaradoAux + ";"
                                + nomeDeclarado + ";"
                                + anomes_cambio + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + totcompra.ToString() + ";"
                                + totvenda.ToString() + ";"
                                + tottransf.ToString() + ";"
                                + id_declarante + ";"
                                + "NAO" + ";"
                                + lastContadorMovimentoXML.ToString().PadLeft(18, '0')
                                + "|";
                            }
                        }
                        else
                        {
                            // Without movements, a standalone event is built. Its id is chosen as
                            // for movements: the shared counter in SEQUENCIAL mode, or the idMisto
                            // formats.
                            dto.dto_movimento novoCambio = new dto.dto_movimento();
                            string id_seq = "";
                            if (tipoGeraXML.Equals("SEQUENCIAL"))
                            {
                                lastContadorMovimentoXML++;
                                id_seq = lastContadorMovimentoXML.ToString().PadLeft(18, '0');
                            }
                            if (tipoGeraXML.Equals("PERSONALIZADO"))
                            {
                                if (idMisto.Substring(0, 1).Equals("1"))
                                {
                                    string numniAUX = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                    if (numniAUX.Length == 11)
                                    {
                                        id_seq = "0" + anomes.Replace("/", "") + numniAUX;
                                    }
                                    if (numniAUX.Length == 14)
                                    {
                                        id_seq = anomes.Substring(2, 2) + anomes.Substring(5, 2) + numniAUX;
                                    }
                                }
                                if (idMisto.Substring(0, 1).Equals("2"))
                                {
                                    string _id_seq = DateTime.Now.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                                    _id_seq = _id_seq.Replace("-", "").Replace(":", "").Replace(".", "").Replace(" ", "");
                                    _id_seq = _id_seq.Substring(2, 10);
                                    id_seq = _id_seq + posicaoLinha.ToString();
                                    id_seq = id_seq.PadLeft(18, '0');
                                }
                                if (idMisto.Substring(0, 1).Equals("3"))
                                {
                                    string numniAUX = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                    if (numniAUX.Length == 11)
                                    {
                                        id_seq = "0" + numniAUX + anomes.Replace("/","");
                                    }
                                    if (numniAUX.Length == 14)
                                    {
                                        id_seq = numniAUX + anomes.Substring(2, 2) + anomes.Substring(5, 2);
                                    }
                                }
                            }
                            // With TemMovimento false the Conta part is left out, so novoCambio
                            // only needs to exist; the event carries the declarado header and the
                            // <CAMBIO> marker.
                            string xmlCambio = MontaXMLMovimento(novoCambio, id_seq, false, true, false, anomes);
                            //********** Arquivo temporario
                            dtoCambio.Anomes = anomes_cambio;
                            dtoCambio.Codigo = lastCodigoCambio.ToString().PadLeft(9, '0');
                            dtoCambio.Codigo_aux = "";
                            dtoCambio.Dtcassacao = "";
                            dtoCambio.Dtconcessao = "";
                            dtoCambio.GeradoXML = "NAO";
                            dtoCambio.Id = lastIDCambio.ToString();
                            dtoCambio.IdEvento = id_seq;
                            dtoCambio.Id_declarado = id_declaradoAux;
                            dtoCambio.Id_declarante = id_declarante;
                            dtoCambio.Nome_declarado = nomeDeclarado;
                            dtoCambio.Numprocjud = "";
                            dtoCambio.Numsecao = "";
                            dtoCambio.Numsubsecao = "";
                            dtoCambio.Numvara = "";
                            dtoCambio.Totalcompra = totcompra;
                            dtoCambio.Totaltransf = tottransf;
                            dtoCambio.Totalvenda = totvenda;
                            if (tipoDB.Equals("MYSQL"))
                            {
                                mCambio = lastIDCambio.ToString() + ";"
                                + lastCodigoCambio.ToString().PadLeft(9, '0') + ";"
                                + id_declaradoAux + ";"
                                + nomeDeclarado + ";"
                                + anomes_cambio + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + totcompra.ToString().Replace(",", ".") + ";"
                                + totvenda.ToString().Replace(",", ".") + ";"
                                + tottransf.ToString().Replace(",", ".") + ";"
                                + id_declarante + ";"
                                + "NAO" + ";"
                                + id_seq + ";"
                                + xmlCambio + "|";
                            }
                            if (tipoDB.Equals("SQL SERVER"))
                            {
                                mCambio = lastIDCambio.ToString() + ";"
                                + lastCodigoCambio.ToString().PadLeft(9, '0') + ";"
                                + id_declaradoAux + ";"
                                + nomeDeclarado + ";"
                                + anomes_cambio + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + ";"
                                + totcompra.ToString() + ";"
                                + totvenda.ToString() + ";"
                                + tottransf.ToString() + ";"
                                + id_declarante + ";"
                                + "NAO" + ";"
                                + id_seq + ";"
                                + xmlCambio + "|";
                            }

                            // The marker is replaced both in the staging line and in the record's
                            // XML.
                            mCambio = mCambio.Replace("<CAMBIO>", cambioXML);
                            dtoCambio.Xml = xmlCambio;
                            dtoCambio.Xml = dtoCambio.Xml.Replace("<CAMBIO>", cambioXML);
                        }

                        //**** Verifica se ja tem cabio *****************
                        string verificaCambio = validaDados.validaCambio(mCambio, posicaoLinha.ToString(), dicionarioMovimentoCambio);
                        if (!verificaCambio.Equals(""))
                        {
                            twLogs.Write(verificaCambio + Environment.NewLine);                            
                            mCambio = "|";
                        }
                        else
                        {
                            string chaveCambioMov = dtoCambio.Anomes + dtoCambio.Id_declarado;
                            dto.dto_cambio duplicadoCambio = new dto.dto_cambio();
                            if (!dicionarioMovCambio.TryGetValue(chaveCambioMov, out duplicadoCambio))
                            {
                                dicionarioMovCambio.Add(chaveCambioMov, dtoCambio);
                            }
                        }
                        
                    }
                    else
                    {
                        twLogs.WriteLine("LINHA DO ARQUIVO : " + posicaoLinha.ToString() + " | MOVIMENTO CAMBIO ERRO : NÃO VERIFICADA, CAMPOS OBRIGATÓRIOS FALTANDO." + Environment.NewLine);                        
                        mCambio = "|";
                    }
                }
                else
                {
                    // Reached when the database lookup failed and left a blank Id.
                    twLogs.WriteLine("LINHA DO ARQUIVO : " + posicaoLinha.ToString() + " | MOVIMENTO CAMBIO ERRO : NÃO VERIFICADA, DECLARADO COM ERRO." + Environment.NewLine);                    
                    mCambio = "|";
                }
            }
            else
            {
                mCambio = "|";
            }
            #endregion
            #region previdencia
            // Previdência block: the whole block sits inside one try, so an unexpected error shows
            // a dialog with the exception message. The previdência segments then keep the values
            // they had when it was thrown.
            if (blocoPrevidencia == true)
            {
                //********** PREVIDENCIA ********
                try
                {
                    // The type code loses every '0', so '01' and '1' both give 1. The number is
                    // then zero-padded to 11 or 14 digits by type and formatted with commas for
                    // the database lookup.
                    string to = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][40].ToString())].Replace("0", "");
                    string numni_prev = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][41].ToString())];
                    //***** carregar dados do declarante, caso ainda nao tenha sido passado ****
                    if (!blocoDeclarado)
                    {
                        numni_prev = numni_prev.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        if (to.Equals("1"))
                        {
                            numni_prev = numni_prev.PadLeft(11, '0');
                            numni_prev = numni_prev.Substring(0, 3) + "," + numni_prev.Substring(3, 3) + "," + numni_prev.Substring(6, 3) + "-" + numni_prev.Substring(9, 2);
                        }
                        if (to.Equals("2"))
                        {
                            numni_prev = numni_prev.PadLeft(14, '0');
                            numni_prev = numni_prev.Substring(0, 2) + "," + numni_prev.Substring(2, 3) + "," + numni_prev.Substring(5, 3) + "/" + numni_prev.Substring(8, 4) + "-" + numni_prev.Substring(12, 2);
                        }
                        string chaveDeclaradoEncontrado = to + numni_prev;
                        dto.dto_declarado dtoDeclaradoEncontrado = new dto.dto_declarado();
                        bool declaradoEncontrado = dicionarioDeclBasedados.TryGetValue(chaveDeclaradoEncontrado, out dtoDeclaradoEncontrado);
                        dtoDeclaradoAUX = new dto.dto_declarado();
                        if (declaradoEncontrado)
                        {
                            retorno = "OK|";
                            dtoDeclaradoAUX = dtoDeclaradoEncontrado;
                            erroDeclarado = false;                            
                            nomeDeclarado = dtoDeclaradoAUX.Nome;
                        }
                        else
                        {
                            erroDeclarado = true;                            
                            dtoDeclaradoAUX.Id = "";                            
                        }
                    }
                    //***** Se declarado sem erro *******
                    if (erroDeclarado == false || (erroDeclarado == true && !dtoDeclaradoAUX.Id.Equals("")))
                    {
                        dto.dto_previdencia previdenciaAUX = new dto.dto_previdencia();
                        bool encontrouPrev = false;
                        string chavePrev = "";
                        // The month is accepted as yyyyMM or yyyy/MM and stored as yyyy/MM.
                        previdenciaAUX.Anomes = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][42].ToString())].Replace("/", "");
                        if (previdenciaAUX.Anomes.Length == 6)
                        {
                            previdenciaAUX.Anomes = previdenciaAUX.Anomes.Substring(0, 4) + "/" + previdenciaAUX.Anomes.Substring(4, 2);
                        }
                        previdenciaAUX.Num_proposta = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][43].ToString())];
                        previdenciaAUX.Num_processo = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][44].ToString())];                        
                        previdenciaAUX.Tipo_produto = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][45].ToString())];
                        previdenciaAUX.OpcTributacao = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][46].ToString())];
                        // A taxation option longer than one character loses its zeros, so '02'
                        // becomes '2'.
                        previdenciaAUX.OpcTributacao = (previdenciaAUX.OpcTributacao.Length > 1 ? previdenciaAUX.OpcTributacao.Replace("0", "") : previdenciaAUX.OpcTributacao);

                        previdenciaAUX.Tipo_plano = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][47].ToString())];
                        previdenciaAUX.Planofechado = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][77].ToString())];
                        previdenciaAUX.Cnpjplano = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][78].ToString())];
                        previdenciaAUX.Tpplanofechado = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][79].ToString())];
                        // Balances lose their '.' thousands separators and keep ',' as decimal
                        // mark; a field that is empty after that counts as 0.
                        previdenciaAUX.Sdiniprin = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][48].ToString())].Replace(".","").Equals("") ? 0 : Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][48].ToString())].Replace(".", ""));
                        previdenciaAUX.Sdiniren = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][49].ToString())].Replace(".","").Equals("") ? 0 : Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][49].ToString())].Replace(".", ""));
                        previdenciaAUX.Sdfimprin = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][50].ToString())].Replace(".","").Equals("") ? 0 : Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][50].ToString())].Replace(".", ""));
                        previdenciaAUX.Sdfimren = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][51].ToString())].Replace(".","").Equals("") ? 0 : Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][51].ToString())].Replace(".", ""));
                        
                        // Single-digit product and plan types get a leading zero, '1' becoming
                        // '01', because MontaXMLPrevidencia takes the first two characters of the
                        // product type.
                        previdenciaAUX.Tipo_produto = previdenciaAUX.Tipo_produto.Length == 1 ? "0" + previdenciaAUX.Tipo_produto : previdenciaAUX.Tipo_produto;
                        previdenciaAUX.Tipo_plano = previdenciaAUX.Tipo_plano.Length == 1 ? "0" + previdenciaAUX.Tipo_plano : previdenciaAUX.Tipo_plano;
                        string id_declaradoAux = "";
                        id_declaradoAux = dtoDeclaradoAUX.Id.ToString();
                        string linhaPrev = "-1" + ";"
                            + "000000000" + ";"
                            + id_declaradoAux + ";"
                            + nomeDeclarado + ";"
                            + previdenciaAUX.Anomes + ";"
                            + previdenciaAUX.Num_proposta + ";"
                            + previdenciaAUX.Num_processo + ";"
                            + previdenciaAUX.Tipo_produto + ";"
                            + previdenciaAUX.Tipo_plano + ";"
                            + previdenciaAUX.Sdiniprin + ";"
                            + previdenciaAUX.Sdiniren + ";"
                            + previdenciaAUX.Sdfimprin + ";"
                            + previdenciaAUX.Sdfimren + ";"
                            + id_declarante + ";"
                            + previdenciaAUX.OpcTributacao + ";"
                            + "NAO" + ";"
                            + ";"
                            + previdenciaAUX.Planofechado + ";"
                            + previdenciaAUX.Cnpjplano + ";"
                            + previdenciaAUX.Tpplanofechado + ";"
                            + "|";
                        //**** validando registro ****
                        Tuple<string, dto.dto_previdencia> validaRetorno = validaDados.validaPrevidencia(linhaPrev, posicaoLinha.ToString(), dicionarioPais, dicionarioPrevidenciaCompleto);
                        // On success, the plan key combines declarado Id, month, proposal,
                        // process, product, plan and taxation option. A line repeating an existing
                        // key creates no new plan and only adds its aplicação, resgate, benefício
                        // and portabilidade to the stored one.
                        if (validaRetorno.Item1.Equals(""))
                        {
                            dto.dto_previdencia pastPrevidencia = new dto.dto_previdencia();
                            chavePrev = id_declaradoAux + previdenciaAUX.Anomes + previdenciaAUX.Num_proposta + previdenciaAUX.Num_processo + previdenciaAUX.Tipo_produto + previdenciaAUX.Tipo_plano + previdenciaAUX.OpcTributacao;                                                       
                            encontrouPrev = dicionarioPrev.TryGetValue(chavePrev,out pastPrevidencia);
                            if (!encontrouPrev)
                            {
                                // The event id is chosen as in the movement block, but SEQUENCIAL
                                // mode draws from the previdência counter.
                                lastIDPrevidencia++;
                                lastCodigoPrevidencia++;
                                string id_seq = "";
                                if (tipoGeraXML.Equals("SEQUENCIAL"))
                                {
                                    lastContadorPrevidenciaXML++;
                                    id_seq = lastContadorPrevidenciaXML.ToString().PadLeft(18, '0');
                                }
                                if (tipoGeraXML.Equals("PERSONALIZADO"))
                                {
                                    if (idMisto.Substring(0, 1).Equals("1"))
                                    {
                                        string numniAUX = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                        if (numniAUX.Length == 11)
                                        {
                                            id_seq = "0" + anomes.Replace("/", "") + numniAUX;
                                        }
                                        if (numniAUX.Length == 14)
                                        {
                                            id_seq = anomes.Substring(2, 2) + anomes.Substring(5, 2) + numniAUX;
                                        }
                                    }
                                    if (idMisto.Substring(0, 1).Equals("2"))
                                    {
                                        string _id_seq = DateTime.Now.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                                        _id_seq = _id_seq.Replace("-", "").Replace(":", "").Replace(".", "").Replace(" ", "");
                                        _id_seq = _id_seq.Substring(2, 10);
                                        id_seq = _id_seq + posicaoLinha.ToString();
                                        id_seq = id_seq.PadLeft(18, '0');
                                    }
                                    if (idMisto.Substring(0, 1).Equals("3"))
                                    {
                                        string numniAUX = dtoDeclaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                        if (numniAUX.Length == 11)
                                        {
                                            id_seq = "0" + numniAUX + anomes.Replace("/", "");
                                        }
                                        if (numniAUX.Length == 14)
                                        {
                                            id_seq = numniAUX + anomes.Substring(2, 2) + anomes.Substring(5, 2);
                                        }
                                    }
                                }
                                // The XML keeps <APLICACAO>, <RESGATE>, <BENEFICIO> and
                                // <PORTABILIDADE> marker tags, which the sections below fill in.
                                previdenciaAUX.Xml = MontaXMLPrevidencia(previdenciaAUX, id_seq, "", dtoDeclaradoAUX, previdenciaAUX.Anomes);
                                previdenciaAUX.Id = lastIDPrevidencia.ToString();
                                previdenciaAUX.Codigo = lastCodigoPrevidencia.ToString().PadLeft(9, '0');
                                previdenciaAUX.Id_declarado = id_declaradoAux;
                                previdenciaAUX.Nome_declarado = nomeDeclarado;
                                previdenciaAUX.Id_declarante = id_declarante;
                                previdenciaAUX.GeradoXML = "NAO";
                                previdenciaAUX.IdEvento = id_seq;
                                mPrev = "OK|";
                                string cnpjAv = cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                                // For three fixed declarant CNPJ values, the stored principal
                                // balances start at zero, and each valid aplicação below adds its
                                // contribution to both. Contributions of 100 and 50 leave initial
                                // and final principal at 150. The XML above was built before this
                                // reset, so its balances keep the line's values.
                                if ((cnpjAv.Equals("11111111000111")) ||(cnpjAv.Equals("22222222000122")) || (cnpjAv.Equals("33333333000133")))
                                {
                                    previdenciaAUX.Sdiniprin = 0;
                                    previdenciaAUX.Sdfimprin = 0;
                                }
                                dicionarioPrev.Add(chavePrev, previdenciaAUX);
                            }
                            else
                            {
                                // A repeated plan: the sub-records below link to the stored plan's
                                // Id, and the stored entry is changed only through their XML.
                                previdenciaAUX.Id = pastPrevidencia.Id;
                                previdenciaAUX.Id_declarante = id_declarante;
                                previdenciaAUX.Anomes = pastPrevidencia.Anomes;
                                mPrev = "OK|";
                            }
                            #region aplicacao
                            String anomes_aplic = "";
                            try
                            {
                                anomes_aplic = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][42].ToString())].Replace("/", "");
                                if (anomes_aplic.Length == 6)
                                {
                                    anomes_aplic = anomes_aplic.Substring(0, 4) + "/" + anomes_aplic.Substring(4, 2);
                                }
                                // Aplicação: an amount is read only when its layout column is
                                // above 0, with '.' removed and an empty result taken as '0'. A
                                // mapped column holding '1.500,00' gives 1500.
                                double vlrtotcontrib = Convert.ToInt16(dtLayout.Rows[0][52].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][52].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][52].ToString())].Replace(".", "")) : 0;
                                double vlrtotcarreg = Convert.ToInt16(dtLayout.Rows[0][53].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][53].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][53].ToString())].Replace(".", "")) : 0;
                                double vlrparticpf = Convert.ToInt16(dtLayout.Rows[0][54].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][54].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][54].ToString())].Replace(".", "")) : 0;
                                double vlrparticpj = Convert.ToInt16(dtLayout.Rows[0][55].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][55].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][55].ToString())].Replace(".", "")) : 0;
                                string vlrnumcnpj = Convert.ToInt16(dtLayout.Rows[0][56].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][56].ToString())] : "";
                                string id_declaranteAplic = previdenciaAUX.Id_declarante;

                                // A CNPJ of '0' or empty is dropped; any other value is
                                // left-padded with zeros to 14 characters.
                                vlrnumcnpj = ((vlrnumcnpj.Equals("0") || vlrnumcnpj.Equals("")) ?"":vlrnumcnpj.PadLeft(14,'0'));

                                // A record is emitted only when some amount is non-zero or a CNPJ
                                // is present; otherwise the segment is a lone pipe and no counter
                                // moves.
                                if (vlrtotcontrib != 0 || vlrtotcarreg != 0 || vlrparticpf != 0 || vlrparticpj != 0 || (!vlrnumcnpj.Equals("")))
                                {
                                    lastIDAplicacao++; //****** ID 
                                    lastCodigoAplicacao++; //****** Codigo
                                    //***** dados para montar no utilitario, nao salvar no BD
                                    if (tipoDB.Equals("MYSQL"))
                                    {
                                        mAplicacao = lastIDAplicacao.ToString() + ";"
                                        + lastCodigoAplicacao.ToString().PadLeft(9, '0') + ";"
                                        + previdenciaAUX.Id + ";"
                                        + vlrtotcontrib.ToString().Replace(",", ".") + ";"
                                        + vlrtotcarreg.ToString().Replace(",", ".") + ";"
                                        + vlrparticpf.ToString().Replace(",", ".") + ";"
                                        + vlrparticpj.ToString().Replace(",", ".") + ";"
                                        + vlrnumcnpj + ";"
                                        + anomes_aplic + ";"
                                        + id_declaranteAplic
                                        + "|";
                                    }
                                    if (tipoDB.Equals("SQL SERVER"))
                                    {
                                        mAplicacao = lastIDAplicacao.ToString() + ";"
                                            + lastCodigoAplicacao.ToString().PadLeft(9, '0') + ";"
                                            + previdenciaAUX.Id + ";"
                                            + vlrtotcontrib.ToString() + ";"
                                            + vlrtotcarreg.ToString() + ";"
                                            + vlrparticpf.ToString() + ";"
                                            + vlrparticpj.ToString() + ";"
                                            + vlrnumcnpj + ";"
                                            + anomes_aplic + ";"
                                            + id_declaranteAplic
                                            + "|";
                                    }

                                    string verificaAplic = validaDados.validaAplicacao(mAplicacao, posicaoLinha.ToString());

                                    
                                    string scnpjaux = vlrnumcnpj.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Trim();
                                    string cnpjaux = scnpjaux.Equals("") ? "" : "<cnpj>" + scnpjaux + "</cnpj>";
                                    // The fragment ends with a new <APLICACAO> marker, so several
                                    // aplicações for the same plan are inserted in line order.
                                    // lerArquivoBuffer removes the marker left at the end.
                                    string xmlAplic = "<aplic><vlrContribuicao>" + vlrtotcontrib.ToString("N2").Replace(".", "")
                                      + "</vlrContribuicao><vlrCarregamento>" + vlrtotcarreg.ToString("N2").Replace(".", "")
                                      + "</vlrCarregamento><vlrPartPF>" + vlrparticpf.ToString("N2").Replace(".", "")
                                      + "</vlrPartPF><vlrPartPJ>" + vlrparticpj.ToString("N2").Replace(".", "") + "</vlrPartPJ>"
                                      + cnpjaux
                                      + "</aplic><APLICACAO>";
                                    if (!verificaAplic.Equals(""))
                                    {
                                        mAplicacao = "|";
                                        twLogs.Write(verificaAplic + Environment.NewLine);                                        
                                    }
                                    else
                                    {
                                        // The stored plan is removed and re-added under the same
                                        // key with the extended XML. A plan key missing from the
                                        // dictionary leaves the fragment unused.
                                        dto.dto_previdencia previdenciaAUX2 = new dto.dto_previdencia();
                                        bool achouPrev = dicionarioPrev.TryGetValue(chavePrev, out previdenciaAUX2);
                                        if (achouPrev)
                                        {
                                            previdenciaAUX2.Xml = previdenciaAUX2.Xml.Replace("<APLICACAO>", xmlAplic);
                                            string okcnpj = cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                                            if ((okcnpj.Equals("11111111000111")) || (okcnpj.Equals("22222222000122")) || (okcnpj.Equals("33333333000133")))
                                            {
                                                previdenciaAUX2.Sdiniprin += vlrtotcontrib;
                                                previdenciaAUX2.Sdfimprin += vlrtotcontrib;
                                            }
                                            dicionarioPrev.Remove(chavePrev);
                                            dicionarioPrev.Add(chavePrev, previdenciaAUX2);
                                        }
                                        
                                    }
                                }
                                else
                                {
                                    mAplicacao = "|";
                                }
                            }
                            catch (Exception)
                            {
                                mAplicacao = "|";
                            }
                            #endregion
                            #region resgate
                            string anomes_resgate = "";
                            try
                            {
                                anomes_resgate = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][42].ToString())].Replace("/", "");
                                if (anomes_resgate.Length == 6)
                                {
                                    anomes_resgate = anomes_resgate.Substring(0, 4) + "/" + anomes_resgate.Substring(4, 2);
                                }
                                double vlraliquotairrf = Convert.ToInt16(dtLayout.Rows[0][57].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][57].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][57].ToString())].Replace(".", "")) : 0;
                                double vlrnumanoscarencia = Convert.ToInt16(dtLayout.Rows[0][58].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][58].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][58].ToString())].Replace(".", "")) : 0;
                                double vlrresprincipal = Convert.ToInt16(dtLayout.Rows[0][59].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][59].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][59].ToString())].Replace(".", "")) : 0;
                                double vlrresrend = Convert.ToInt16(dtLayout.Rows[0][60].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][60].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][60].ToString())].Replace(".", "")) : 0;
                                double vlrirrf = Convert.ToInt16(dtLayout.Rows[0][61].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][61].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][61].ToString())].Replace(".", "")) : 0;
                                string id_declaranteResgate = previdenciaAUX.Id_declarante;

                                // Resgate: emitted only when the redeemed principal is above zero.
                                // Like the aplicação, it is spliced at the stored plan's <RESGATE>
                                // marker, which its fragment re-adds.
                                if (vlrresprincipal > 0)
                                {
                                    lastIDResgate++; //****** ID 
                                    lastCodigoResgate++; //****** Codigo
                                    //***** dados para montar no utilitario, nao salvar no BD
                                    if (tipoDB.Equals("MYSQL"))
                                    {
                                        mResgate = lastIDResgate.ToString() + ";"
                                                          + lastCodigoResgate.ToString().PadLeft(9, '0') + ";"
                                                          + previdenciaAUX.Id + ";"
                                                          + vlraliquotairrf.ToString().Replace(",", ".") + ";"
                                                          + vlrnumanoscarencia.ToString().Replace(",", ".") + ";"
                                                          + vlrresprincipal.ToString().Replace(",", ".") + ";"
                                                          + vlrresrend.ToString().Replace(",", ".") + ";"
                                                          + vlrirrf.ToString().Replace(",", ".") + ";"
                                                          + anomes_resgate + ";"
                                                          + id_declaranteResgate + "|";
                                    }
                                    if (tipoDB.Equals("SQL SERVER"))
                                    {
                                        mResgate = lastIDResgate.ToString() + ";"
                                                         + lastCodigoResgate.ToString().PadLeft(9, '0') + ";"
                                                         + previdenciaAUX.Id + ";"
                                                         + vlraliquotairrf.ToString() + ";"
                                                         + vlrnumanoscarencia.ToString() + ";"
                                                         + vlrresprincipal.ToString() + ";"
                                                         + vlrresrend.ToString() + ";"
                                                         + vlrirrf.ToString() + ";"
                                                         + anomes_resgate + ";"
                                                         + id_declaranteResgate + "|";
                                    }

                                    string xmlResg = "<resg><vlrAliquotaIRRF>" + vlraliquotairrf.ToString("N2").Replace(".","")
                                       + "</vlrAliquotaIRRF><numAnosCarencia>" + vlrnumanoscarencia.ToString("N2").Replace(".", "")
                                       + "</numAnosCarencia><vlrResgatePrincipal>" + vlrresprincipal.ToString("N2").Replace(".", "")
                                       + "</vlrResgatePrincipal><vlrResgateRendimentos>" + vlrresrend.ToString("N2").Replace(".", "")
                                       + "</vlrResgateRendimentos><vlrIRRF>" + vlrirrf.ToString("N2").Replace(".", "") + "</vlrIRRF></resg><RESGATE>";
                                    dto.dto_previdencia previdenciaAUX2 = new dto.dto_previdencia();
                                    bool achouPrev = dicionarioPrev.TryGetValue(chavePrev, out previdenciaAUX2);
                                    if (achouPrev)
                                    {
                                        previdenciaAUX2.Xml = previdenciaAUX2.Xml.Replace("<RESGATE>", xmlResg);
                                        dicionarioPrev.Remove(chavePrev);
                                        dicionarioPrev.Add(chavePrev, previdenciaAUX2);
                                    }
                                    
                                }
                                else
                                {
                                    mResgate = "|";
                                }
                            }
                            catch (Exception)
                            {
                                mResgate = "|";
                            }
                            #endregion

                            #region beneficio
                            string anomes_beneficio = "";
                            try {
                                anomes_beneficio = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][42].ToString())].Replace("/", "");
                                if (anomes_beneficio.Length == 6) {
                                    anomes_beneficio = anomes_beneficio.Substring(0, 4) + "/" + anomes_beneficio.Substring(4, 2);
                                }
                                // Benefício: the participant number is left-padded with zeros to
                                // 11 when given. No amount condition applies, so every line
                                // reaching here consumes a benefit ID and Codigo.
                                string ntpni = Convert.ToInt16(dtLayout.Rows[0][62].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][62].ToString())] : "";
                                ntpni = ntpni != "" ? ntpni.PadLeft(11, '0') : "";
                                string nNIparticipante = Convert.ToInt16(dtLayout.Rows[0][63].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][63].ToString())] : "";
                                string nCodReceita = Convert.ToInt16(dtLayout.Rows[0][64].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][64].ToString())] : "";
                                double nvlrmensalinicial = Convert.ToInt16(dtLayout.Rows[0][65].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][65].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][65].ToString())].Replace(".", "")) : 0;
                                double nvlrbruto = Convert.ToInt16(dtLayout.Rows[0][66].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][66].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][66].ToString())].Replace(".", "")) : 0;
                                double nvlrliquido = Convert.ToInt16(dtLayout.Rows[0][74].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][74].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][74].ToString())].Replace(".", "")) : 0;
                                double nvlrirrf = Convert.ToInt16(dtLayout.Rows[0][67].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][67].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][67].ToString())].Replace(".", "")) : 0;
                                double nvlraliquotairrf = Convert.ToInt16(dtLayout.Rows[0][68].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][68].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][68].ToString())].Replace(".", "")) : 0;
                                string nvlrcompetenciapagto = Convert.ToInt16(dtLayout.Rows[0][75].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][75].ToString())] : "";
                                string id_declaranteBeneficio = previdenciaAUX.Id_declarante;
                                lastIDBeneficio++; //****** ID 
                                lastCodigoBeneficio++; //****** Codigo
                                if (tipoDB.Equals("MYSQL")) {
                                    mBeneficio = lastIDBeneficio.ToString() + ";"
                                           + lastCodigoBeneficio.ToString().PadLeft(9, '0') + ";"
                                           + previdenciaAUX.Id + ";"
                                           + ntpni + ";"
                                           + nNIparticipante + ";"
                                           + nCodReceita + ";"
                                           + nvlrmensalinicial.ToString().Replace(",", ".") + ";"
                                           + nvlrbruto.ToString().Replace(",", ".") + ";"
                                           + nvlrliquido.ToString().Replace(",", ".") + ";"
                                           + nvlrirrf.ToString().Replace(",", ".") + ";"
                                           + nvlraliquotairrf.ToString().Replace(",", ".") + ";"
                                           + nvlrcompetenciapagto + ";"
                                           + anomes_beneficio + ";"
                                           + id_declaranteBeneficio + "|";
                                }
                                if (tipoDB.Equals("SQL SERVER"))
                                {
                                    mBeneficio = lastIDBeneficio.ToString() + ";"
                                          + lastCodigoBeneficio.ToString().PadLeft(9, '0') + ";"
                                          + previdenciaAUX.Id + ";"
                                          + ntpni + ";"
                                          + nNIparticipante + ";"
                                          + nCodReceita + ";"
                                          + nvlrmensalinicial.ToString() + ";"
                                          + nvlrbruto.ToString() + ";"
                                          + nvlrliquido.ToString() + ";"
                                          + nvlrirrf.ToString() + ";"
                                          + nvlraliquotairrf.ToString() + ";"
                                          + nvlrcompetenciapagto + ";"
                                          + anomes_beneficio + ";"
                                          + id_declaranteBeneficio + "|";
                                }

                                //**** validando registro *************
                                string verificaBenef = validaDados.validaBeneficio(mBeneficio, posicaoLinha.ToString());

                                // Substring(0,4) on the value read from column 63 throws when it
                                // is shorter than four characters; the catch then sets the benefit
                                // segment to a lone pipe.
                                string xmlBenef = "<benef><tpNI>1</tpNI><NIParticipante>" + ntpni.ToString().Replace(".","").Replace(",","").Replace("-","").Replace("/","")
                                   + "</NIParticipante><CodReceita>" + nNIparticipante.ToString().Substring(0,4)
                                   + "</CodReceita><PrazoVigencia>" + nCodReceita.ToString()
                                   + "</PrazoVigencia><vlrMensalInicial>" + nvlrmensalinicial.ToString("N2").Replace(".","")
                                   + "</vlrMensalInicial><vlrBruto>" + nvlrbruto.ToString("N2").Replace(".", "")
                                   + "</vlrBruto><vlrLiquido>" + nvlrliquido.ToString("N2").Replace(".", "") + "</vlrLiquido>"
                                   + "<vlrIRRF>" + nvlrirrf.ToString("N2").Replace(".","") + "</vlrIRRF>"
                                   + "<vlrAliquotaIRRF>" + nvlraliquotairrf.ToString("N2").Replace(".", "") + "</vlrAliquotaIRRF>"
                                   + "<competenciaPgto>" + nvlrcompetenciapagto.ToString() + "</competenciaPgto></benef><BENEFICIO>";
                                if (!verificaBenef.Equals(""))
                                {
                                    mBeneficio = "|";
                                    twLogs.Write(verificaBenef + Environment.NewLine);
                                    
                                }
                                else
                                {
                                    dto.dto_previdencia previdenciaAUX2 = new dto.dto_previdencia();
                                    bool achouPrev = dicionarioPrev.TryGetValue(chavePrev, out previdenciaAUX2);
                                    if (achouPrev)
                                    {
                                        previdenciaAUX2.Xml = previdenciaAUX2.Xml.Replace("<BENEFICIO>", xmlBenef);
                                        dicionarioPrev.Remove(chavePrev);
                                        dicionarioPrev.Add(chavePrev, previdenciaAUX2);
                                    }
                                    
                                }
                            }
                            catch (Exception)
                            {
                                mBeneficio = "|";
                            }
                            #endregion
                            #region portabilidade
                            string anomes_port = "";
                            try {
                                anomes_port = linhasSplit[Convert.ToInt16(dtLayout.Rows[0][42].ToString())].Replace("/", "");
                                if (anomes_port.Length == 6)
                                {
                                    anomes_port = anomes_port.Substring(0, 4) + "/" + anomes_port.Substring(4, 2);
                                }
                                string indport = Convert.ToInt16(dtLayout.Rows[0][69].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][69].ToString())] : "";
                                string cnpjplano = Convert.ToInt16(dtLayout.Rows[0][70].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][70].ToString())] : "";
                                string cnpbnumproces = Convert.ToInt16(dtLayout.Rows[0][71].ToString()) > 0 ? linhasSplit[Convert.ToInt16(dtLayout.Rows[0][71].ToString())] : "";
                                double vlrportabilidade = Convert.ToInt16(dtLayout.Rows[0][72].ToString()) > 0 ? Convert.ToDouble(linhasSplit[Convert.ToInt16(dtLayout.Rows[0][72].ToString())].Replace(".", "").Equals("")? "0": linhasSplit[Convert.ToInt16(dtLayout.Rows[0][72].ToString())].Replace(".", "")) : 0;
                                string id_declaranteResgate = previdenciaAUX.Id_declarante;
                                // Portabilidade: emitted only for indicator 1 or 2, with the plan
                                // CNPJ and the process number both present and not '0'.
                                if ((indport.Equals("1") || indport.Equals("2")) && (!cnpjplano.Equals("0") && !cnpjplano.Equals("") && !cnpbnumproces.Equals("") && !cnpbnumproces.Equals("0")))
                                {
                                    lastIDPortabilidade++; //****** ID 
                                    lastCodigoPortabilidade++; //****** Codigo
                                    // This copy always uses '.' as decimal separator, and it is
                                    // the one passed to validation, whatever tipoDB is.
                                    string mPortabilidadeVerifica = lastIDPortabilidade.ToString() + ";"
                                       + lastCodigoPortabilidade.ToString().PadLeft(9, '0') + ";"
                                       + previdenciaAUX.Id + ";"
                                       + indport + ";"
                                       + cnpjplano + ";"
                                       + cnpbnumproces + ";"
                                       + vlrportabilidade.ToString().Replace(",", ".") + ";"
                                       + anomes_port + ";"
                                       + id_declaranteResgate + "|";
                                    
                                    if (tipoDB.Equals("MYSQL")) {
                                        mPortabilidade = lastIDPortabilidade.ToString() + ";"
                                           + lastCodigoPortabilidade.ToString().PadLeft(9, '0') + ";"
                                           + previdenciaAUX.Id + ";"
                                           + indport + ";"
                                           + cnpjplano + ";"
                                           + cnpbnumproces + ";"
                                           + vlrportabilidade.ToString().Replace(",", ".") + ";"
                                           + anomes_port + ";"
                                           + id_declaranteResgate + "|";
                                    }
                                    if (tipoDB.Equals("SQL SERVER"))
                                    {
                                        mPortabilidade = lastIDPortabilidade.ToString() + ";"
                                          + lastCodigoPortabilidade.ToString().PadLeft(9, '0') + ";"
                                          + previdenciaAUX.Id + ";"
                                          + indport + ";"
                                          + cnpjplano + ";"
                                          + cnpbnumproces + ";"
                                          + vlrportabilidade.ToString() + ";"
                                          + anomes_port + ";"
                                          + id_declaranteResgate + "|";
                                    }
                                    string scnpjaux = cnpjplano.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Trim();
                                    
                                    string xmlPort = "<portabilidade><indPortabilidade>" + indport.ToString().Substring(0, 1)
                                        + "</indPortabilidade><CNPJ>" + scnpjaux
                                        + "</CNPJ><CNPB_numProcesso>" + cnpbnumproces.ToString()
                                        + "</CNPB_numProcesso><vlrPortabilidade>" + vlrportabilidade.ToString("N2").Replace(".", "")
                                        + "</vlrPortabilidade></portabilidade><PORTABILIDADE>";
                                    //**** validar registro portablidade ***                                    
                                    string verificaPortab = validaDados.validaPortabilidade(mPortabilidadeVerifica, posicaoLinha.ToString());
                                    if (!verificaPortab.Equals(""))
                                    {
                                        mPortabilidade = "|";
                                        twLogs.Write(verificaPortab + Environment.NewLine);                                        
                                    }
                                    else
                                    {
                                        dto.dto_previdencia previdenciaAUX2 = new dto.dto_previdencia();
                                        bool achouPrev = dicionarioPrev.TryGetValue(chavePrev, out previdenciaAUX2);
                                        if (achouPrev)
                                        {
                                            previdenciaAUX2.Xml = previdenciaAUX2.Xml.Replace("<PORTABILIDADE>", xmlPort);
                                            dicionarioPrev.Remove(chavePrev);
                                            dicionarioPrev.Add(chavePrev, previdenciaAUX2);
                                        }
                                        
                                    }
                                }
                                else
                                {
                                    mPortabilidade = "|";
                                }
                            }
                            catch (Exception)
                            {
                                mPortabilidade = "|";
                            }
                            #endregion
                        }
                        else
                        {
                            #region logs erro
                            // A rejected plan logs the validator's message and skips all four
                            // sub-sections, which keep their initial empty strings.
                            twLogs.Write(validaRetorno.Item1.ToString() + Environment.NewLine);
                            mPrev = "|";
                            #endregion
                        }
                    }
                    else
                    {
                        // For an unresolved declarado every previdência segment is set to a lone
                        // pipe.
                        twLogs.WriteLine("LINHA DO ARQUIVO : " + posicaoLinha.ToString() + " | PREVIDENCIA PRIVADA ERRO : NÃO VERIFICADA, DECLARADO COM ERRO." + Environment.NewLine);                        
                        mPrev = "|";
                        mAplicacao = "|";
                        mResgate = "|";
                        mBeneficio = "|";
                        mPortabilidade = "|";
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("OPS.... estou quebrado :( sorrrryy..." + Environment.NewLine + ex.Message.ToString() + Environment.NewLine + "LINHA DO ARQUIVO : " + posicaoLinha.ToString(), "Atenção !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else
            {            
            mPrev = "|";
            mAplicacao = "|";
            mResgate = "|";
            mBeneficio = "|";
            mPortabilidade = "|";
            }
            #endregion
            // The concatenation order fixes the positions gravaRegistro reads. In order they are
            // declarado 0, movimento 1, câmbio 2, previdência 3, aplicação 4, resgate 5, benefício
            // 6, portabilidade 7 and pagamento acumulado 8. The positions hold only when every
            // segment, including retorno, ends with '|'.
            retorno = retorno + mMovimento + mCambio + mPrev + mAplicacao + mResgate + mBeneficio + mPortabilidade + mPagAcumulado;
            return retorno;
        }
        /// <summary>
        /// Writes the per-line sub-records from a validaRegistro result. The declarado, movimento,
        /// câmbio and previdência lines are written from the dictionaries at the end of
        /// lerArquivoBuffer, not here. A plan's sub-records are written only when segment 3 is
        /// non-empty.
        /// </summary>
        public void gravaRegistro(string registro)
        {
            #region gravando arquivos fisicos 
            //***** Gravando os arquivos
            string retorno = registro;                        
            if (blocoMovimento == true)
            {
                // Segment 8 is empty when validaRegistro closed it with a lone pipe; a result with
                // fewer than nine segments makes this index throw.
                string mPagAcumulado = retorno.Split(new char[] { '|' })[8];
                if (!mPagAcumulado.Equals(""))
                    twPagAcumulado.WriteLine(mPagAcumulado);
            }
            if (blocoPrevidencia == true)
            {
                string mPrev = retorno.Split(new char[] { '|' })[3];
                if (!mPrev.Equals(""))
                {
                    string mAplicacao = retorno.Split(new char[] { '|' })[4];
                    if (!mAplicacao.Equals("")) twAplicacao.WriteLine(mAplicacao);
                    string mResgate = retorno.Split(new char[] { '|' })[5];
                    if (!mResgate.Equals("")) twResgate.WriteLine(mResgate);
                    string mBeneficio = retorno.Split(new char[] { '|' })[6];
                    if (!mBeneficio.Equals("")) twBeneficio.WriteLine(mBeneficio);
                    string mPortabilidade = retorno.Split(new char[] { '|' })[7];
                    if (!mPortabilidade.Equals("")) twPortabilidade.WriteLine(mPortabilidade);
                }
                
            }            
            countSaida++;
            #endregion
        }        
        /// <summary>
        /// Reads every line of arquivoLeitura into the shared queue, counting them in countEntrada.
        /// FileShare.ReadWrite lets it open a file that another process still holds open for
        /// writing.
        /// </summary>
        public void lerArquivo()
        {
            //** Passa linha por linha do arquivo
            string line = "";
            FileStream logFileStream = System.IO.File.Open(arquivoLeitura, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            BufferedStream logBufferredStream = new BufferedStream(logFileStream);
            StreamReader streamReader = new StreamReader(logBufferredStream);            
            while (line != null)
            {
                //***** Carrega os arquivos    
                line = streamReader.ReadLine();
                if (line != null)
                {                    
                    // Uses the same lock as the Dequeue in processa.
                    lock (this)
                    {
                        linhas.Enqueue(line);
                        countEntrada++;
                    }
                }
            }
            // Closing the reader also closes the buffered and file streams beneath it.
            streamReader.Close();
        }
        /// <summary>
        /// Streams the file lazily with File.ReadLines and runs validaRegistro and gravaRegistro on
        /// each non-empty line. Afterwards it groups previdência entries into one event per
        /// declarado and month and writes the four dictionaries. Retification data is applied when
        /// rotinaRetifica is set.
        /// </summary>
        public void lerArquivoBuffer()
        {
            IEnumerable<string> arquivosLeitura = File.ReadLines(arquivoLeitura);
            //
            int posicaoLinha = 0;
            //
            Dictionary<string, dto.dto_previdencia> dicionarioPrev = new Dictionary<string, dto.dto_previdencia>();
            Dictionary<string, dto.dto_movimento> dicionarioMov = new Dictionary<string, dto.dto_movimento>();
            Dictionary<string, dto.dto_cambio> dicionarioMovCambio = new Dictionary<string, dto.dto_cambio>();
            //
            Dictionary<string, dto.dto_declarado> dicionarioDecl = new Dictionary<string, dto.dto_declarado>();
            // The protocol file is read before any input line, so the retification lookups further
            // down can use dicListProt.
            if (rotinaRetifica)
            {
                string c_caminhoProtocolo = caminhoProtReti;
                if (!c_caminhoProtocolo.Equals(""))
                {
                    StreamReader d_arquivoProtReti = new StreamReader(c_caminhoProtocolo, Encoding.Default);
                    try
                    {
                    string line = "";
                    while (line != null)
                    {
                        //***** Carrega os arquivos    
                        line = d_arquivoProtReti.ReadLine();
                        // Lines containing "NADA CONSTA" are ignored. The rest are split on '|',
                        // and field 1 must equal the reference month without '/'. The key is field
                        // 0 plus field 1 with spaces removed, the value is field 2, and the first
                        // line for a key wins.
                        if ((line != null) && (!line.Contains("NADA CONSTA")))
                        {
                            if ((line.Split(new char[] { '|' })[1].ToString().Replace(" ", "")) == anomes.Replace("/", ""))
                            {
                                string keyPortReti = line.Split(new char[] { '|' })[0].ToString().Replace(" ", "") + line.Split(new char[] { '|' })[1].ToString().Replace(" ", "");
                                string aux = "";
                                bool chaveEnocntradaPortRetiPesq = dicListProt.TryGetValue(keyPortReti, out aux);
                                if (!chaveEnocntradaPortRetiPesq)
                                {
                                    string valorPortRetiInsert = line.Split(new char[] { '|' })[2].ToString().Replace(" ", "");
                                    dicListProt.Add(keyPortReti, valorPortRetiInsert);
                                }

                            }
                        }
                    }
                    }
                    finally
                    {
                        d_arquivoProtReti.Close();
                    }
                }
            }
            foreach (string x in arquivosLeitura)
            {
                // A line made only of ';' counts as empty and is skipped without advancing
                // posicaoLinha, so logged line numbers count only non-empty lines.
                if (!x.Replace(";", "").Equals(""))
                {
                    string linha = funn.RemoveSpecialCharacters(funn.RemoveCaractresEspeciais(x), true);
                    //***** Valida registro * retorna uma string com | pesquisar porque esse pipe se nao retornar nao importa corretamente posiçoes
                    gravaRegistro(validaRegistro(linha, posicaoLinha + 1, 
                        dicionarioPrev, 
                        dicionarioDecl, 
                        dicionarioDeclaradoCompleto, 
                        dicionarioMov, 
                        dicionarioMovCambio
                        ));
                    posicaoLinha++;
                }
            }
            
            // Sorting by key places each declarado's plans for one month next to each other,
            // because every key starts with declarado Id plus month. ElementAt then walks this
            // sorted copy by index.
            var orderedDict = dicionarioPrev.OrderBy(x => x.Key);

            Dictionary<string, efinanceira.dto.dto_previdencia> tmpNewDic = orderedDict.ToDictionary(pair => pair.Key, pair => pair.Value);
            bool quebra = false;
            string xmlPaiSoma = "";
            // For each plan, quebra marks the last one of its declarado and month group. It is
            // true when the next item differs in Id_declarado + Anomes, and for the final item.
            for (int i=0; i< dicionarioPrev.Count(); i++ )
            {
                var itemAtual = tmpNewDic.ElementAt(i);
                var dataAtual = itemAtual.Value;
                if (i < dicionarioPrev.Count() - 1)
                {
                    var itemPosterior = tmpNewDic.ElementAt(i + 1);
                    var dataPosterior = itemPosterior.Value;
                    if ((dataAtual.Id_declarado + dataAtual.Anomes) != (dataPosterior.Id_declarado + dataPosterior.Anomes))
                    {
                        quebra = true;
                    }
                    else
                    {
                        quebra = false;
                    }
                }
                else
                {
                    quebra = true;
                }
                // Leftover marker tags would be unclosed elements, which LoadXml rejects, so they
                // are removed before any parsing.
                dataAtual.Xml = dataAtual.Xml.Replace("<APLICACAO>", "");
                dataAtual.Xml = dataAtual.Xml.Replace("<RESGATE>", "");
                dataAtual.Xml = dataAtual.Xml.Replace("<BENEFICIO>", "");
                dataAtual.Xml = dataAtual.Xml.Replace("<PORTABILIDADE>", "");

                string chaveLoopAnomesEncontrado = dataAtual.Anomes;
                string chaveLoopIDEventoEncontrado = dataAtual.IdEvento;
                string novoXML = "";                
                // A plan that is not last in its group adds its infoPrevPriv element to xmlPaiSoma
                // and loses its own XML. OuterXml repeats the evtMovPP default namespace
                // declaration on the copied element, so it is removed before concatenation.
                if (quebra == false)
                {
                    XmlDocument doc = new XmlDocument();
                    dataAtual.Xml = dataAtual.Xml.Replace("<APLICACAO>", "");
                    dataAtual.Xml = dataAtual.Xml.Replace("<RESGATE>", "");
                    dataAtual.Xml = dataAtual.Xml.Replace("<BENEFICIO>", "");
                    dataAtual.Xml = dataAtual.Xml.Replace("<PORTABILIDADE>", "");                    
                    doc.LoadXml(dataAtual.Xml);
                    XmlNodeList first = doc.GetElementsByTagName("infoPrevPriv");                    
                    string removeNS = "xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5\"";
                    foreach (XmlNode node in first) {
                        xmlPaiSoma = xmlPaiSoma + node.OuterXml.ToString().Replace(removeNS, "");
                    }
                    dataAtual.Xml = "";                    
                }
                else
                {                    
                    // The last plan of a group adds its own infoPrevPriv and rebuilds one event
                    // holding all of them, with the declarado header from its XML and its own
                    // event id. With plans A, B and C of one declarado and month, A and B end with
                    // empty XML and C holds a three-block event.
                    XmlDocument doc = new XmlDocument();
                    dataAtual.Xml = dataAtual.Xml.Replace("<APLICACAO>", "");
                    dataAtual.Xml = dataAtual.Xml.Replace("<RESGATE>", "");
                    dataAtual.Xml = dataAtual.Xml.Replace("<BENEFICIO>", "");
                    dataAtual.Xml = dataAtual.Xml.Replace("<PORTABILIDADE>", "");
                    doc.LoadXml(dataAtual.Xml);
                    XmlNodeList first = doc.GetElementsByTagName("ideDeclarado");
                    dto.dto_previdencia previdenciaAUX = new dto.dto_previdencia();
                    dto.dto_declarado declaradoAUX = new dto.dto_declarado();
                    declaradoAUX.Tpni = first[0]["tpNI"].InnerText;
                    declaradoAUX.Numni = first[0]["NIDeclarado"].InnerText;
                    declaradoAUX.Nome = first[0]["NomeDeclarado"].InnerText;
                    XmlNodeList first2 = doc.GetElementsByTagName("infoPrevPriv");
                    string removeNS = "xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5\"";                    
                    foreach (XmlNode node in first2)
                    {
                        xmlPaiSoma = xmlPaiSoma + node.OuterXml.ToString().Replace(removeNS, "");
                    }
                    novoXML = MontaXMLPrevidencia(previdenciaAUX, chaveLoopIDEventoEncontrado,
                        xmlPaiSoma,
                        declaradoAUX, dataAtual.Anomes
                        );
                    //*********** Trecho de protocolo da rotina de retificaçao
                    if (rotinaRetifica)
                    {
                        bool chaveEnocntradaPortReti = false;
                        string valorEnocntradaPortReti = "";
                        string tnpi = declaradoAUX.Numni.Replace(",","").Replace(".","").Replace("/","").Replace("-","").Replace(" ","");
                        string keyPortReti = tnpi + chaveLoopAnomesEncontrado.Replace("/", "");
                        chaveEnocntradaPortReti = dicListProt.TryGetValue(keyPortReti, out valorEnocntradaPortReti);
                        if (chaveEnocntradaPortReti)
                        {
                            novoXML = novoXML.Replace("<indRetificacao>1</indRetificacao>", "<indRetificacao>2</indRetificacao><nrRecibo>" + valorEnocntradaPortReti + "</nrRecibo>");
                        }
                    }
                    dataAtual.Xml = novoXML;
                    // Clearing the accumulator lets the next group start empty.
                    quebra = false;
                    xmlPaiSoma = "";
                }

                string linha = "";
                // Staging line for previdência. MySQL output swaps ',' for '.' in the balances,
                // SQL Server output keeps the culture's text, and any other tipoDB writes an empty
                // line.
                if (tipoDB.Equals("MYSQL"))
                {
                    linha = dataAtual.Id + ";"
                    + dataAtual.Codigo + ";"
                    + dataAtual.Id_declarado + ";"
                    + dataAtual.Nome_declarado + ";"
                    + dataAtual.Anomes + ";"
                    + dataAtual.Num_proposta + ";"
                    + dataAtual.Num_processo + ";"
                    + dataAtual.Tipo_produto + ";"
                    + dataAtual.Tipo_plano + ";"
                    + dataAtual.Sdiniprin.ToString().Replace(",", ".") + ";"
                    + dataAtual.Sdiniren.ToString().Replace(",", ".") + ";"
                    + dataAtual.Sdfimprin.ToString().Replace(",", ".") + ";"
                    + dataAtual.Sdfimren.ToString().Replace(",", ".") + ";"
                    + dataAtual.Id_declarante + ";"
                    + dataAtual.OpcTributacao + ";"
                    + dataAtual.GeradoXML + ";"
                    + dataAtual.IdEvento + ";"
                    + dataAtual.Xml + ";"
                    + dataAtual.Planofechado + ";"
                    + dataAtual.Cnpjplano + ";"
                    + dataAtual.Tpplanofechado;
                }
                if (tipoDB.Equals("SQL SERVER"))
                {
                    linha = dataAtual.Id + ";"
                    + dataAtual.Codigo + ";"
                    + dataAtual.Id_declarado + ";"
                    + dataAtual.Nome_declarado + ";"
                    + dataAtual.Anomes + ";"
                    + dataAtual.Num_proposta + ";"
                    + dataAtual.Num_processo + ";"
                    + dataAtual.Tipo_produto + ";"
                    + dataAtual.Tipo_plano + ";"
                    + dataAtual.Sdiniprin.ToString() + ";"
                    + dataAtual.Sdiniren.ToString() + ";"
                    + dataAtual.Sdfimprin.ToString() + ";"
                    + dataAtual.Sdfimren.ToString() + ";"
                    + dataAtual.Id_declarante + ";"
                    + dataAtual.OpcTributacao + ";"
                    + dataAtual.GeradoXML + ";"
                    + dataAtual.IdEvento + ";"
                    + dataAtual.Xml + ";"
                    + dataAtual.Planofechado + ";"
                    + dataAtual.Cnpjplano + ";"
                    + dataAtual.Tpplanofechado;
                }
                twPrevidencia.WriteLine(linha);
            }
            // dicionarioDecl holds only declarados that passed validation during this run, one per
            // key, so each one is written once.
            foreach (var M in dicionarioDecl)
            {
                string linha = M.Value.Id + ";"
                        + M.Value.Codigo + ";"
                        + M.Value.Id_declarante + ";"
                        + M.Value.Nome_declrante + ";"
                        + M.Value.Tpni + ";"
                        + M.Value.Numni + ";"
                        + M.Value.Tpdeclarado + ";"
                        + M.Value.Numnif + ";"
                        + M.Value.Paisnif + ";"
                        + M.Value.Nome+ ";"
                        + M.Value.Dtnasc + ";"
                        + M.Value.Endereco + ";"
                        + M.Value.Paisend + ";"
                        + M.Value.Paisres + ";"
                        + M.Value.Paisnac
                        ;
                twDeclarado.WriteLine(linha);
            }

            // MySQL path: movements and then exchange records are written, with ',' replaced by
            // '.' in every amount.
            if (tipoDB.Equals("MYSQL"))
            {
                foreach (var M in dicionarioMov)
                {
                    if (rotinaRetifica)
                    {
                        // Only the first account of each group carries XML, so only those are
                        // checked for retification, using the instance month rather than the
                        // record's.
                        if (!M.Value.Xml.Equals(""))
                        {
                            XmlDocument doc = new XmlDocument();                            
                            // The <AUXCONTA> marker tag is removed before parsing because it is
                            // never closed.
                            doc.LoadXml(M.Value.Xml.Replace("<AUXCONTA>",""));
                            XmlNodeList first = doc.GetElementsByTagName("ideDeclarado");
                            dto.dto_declarado declaradoAUX = new dto.dto_declarado();
                            declaradoAUX.Tpni = first[0]["tpNI"].InnerText;
                            declaradoAUX.Numni = first[0]["NIDeclarado"].InnerText;
                            declaradoAUX.Nome = first[0]["NomeDeclarado"].InnerText;
                            bool chaveEnocntradaPortReti = false;
                            string valorEnocntradaPortReti = "";
                            string tnpi = declaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                            string keyPortReti = tnpi + (anomes.Replace("/", ""));
                            chaveEnocntradaPortReti = dicListProt.TryGetValue(keyPortReti, out valorEnocntradaPortReti);
                            if (chaveEnocntradaPortReti)
                            {
                                string novoXML = M.Value.Xml.Replace("<indRetificacao>1</indRetificacao>", "<indRetificacao>2</indRetificacao><nrRecibo>" + valorEnocntradaPortReti + "</nrRecibo>");                                
                                M.Value.Xml = novoXML;
                            }

                        }
                    }
                    // Only the part of Reportavel before the first '|' goes to the staging column,
                    // while MontaXMLMovimento emits one Reportavel element per part.
                    string anomes_array = "";
                    string[] anomes_aux = M.Value.Reportavel.Split(new char[] { '|' });
                    if (anomes_aux.Count() > 0)
                    {
                        anomes_array = anomes_aux[0].ToString();
                    }
                    else
                    {
                        anomes_array = M.Value.Reportavel.ToString();
                    }
                    string linha = M.Value.Id + ";"
                            + M.Value.Codigo + ";"
                            + M.Value.Id_declarado + ";"
                            + M.Value.Nome_declarado + ";"
                            + M.Value.Anomes + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + anomes_array + ";"
                            + M.Value.Tipoconta + ";"
                            + M.Value.Subtipoconta + ";"
                            + M.Value.Tiponumconta + ";"
                            + M.Value.Numeroconta + ";"
                            + M.Value.Tiporeldecla + ";"
                            + M.Value.Idint + ";"
                            + M.Value.Nomeint + ";"
                            + M.Value.Giinint + ";"
                            + M.Value.Tpniint + ";"
                            + M.Value.Numniint + ";"
                            + M.Value.Numtitular + ";"
                            + M.Value.Dtencerramento + ";"
                            + M.Value.Idpat + ";"
                            + M.Value.Nomepat + ";"
                            + M.Value.Giinpat + ";"
                            + M.Value.Cnpjpat + ";"
                            + M.Value.Totalcredito.ToString().Replace(",", ".") + ";"
                            + M.Value.Totaldebito.ToString().Replace(",", ".") + ";"
                            + M.Value.Totalcreditom.ToString().Replace(",", ".") + ";"
                            + M.Value.Totaldebitom.ToString().Replace(",", ".") + ";"
                            + M.Value.Valorultdia.ToString().Replace(",", ".") + ";"
                            + M.Value.Totalpagacum.ToString().Replace(",", ".") + ";"
                            + M.Value.Id_declarante + ";"
                            + M.Value.GeradoXML + ";"
                            + M.Value.Idevento + ";"
                            + M.Value.Xml.Replace("<AUXCONTA>","") + ";"
                            + M.Value.TpPagAcum+";"
                            + "|";
                    twMovimento.WriteLine(linha);
                }
                foreach (var M in dicionarioMovCambio)
                {
                   
                    // Same retification step for exchange records, keyed on the declarado number
                    // from their XML plus the instance month.
                    if (rotinaRetifica)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(M.Value.Xml.Replace("<AUXCONTA>", ""));
                        XmlNodeList first = doc.GetElementsByTagName("ideDeclarado");
                        dto.dto_declarado declaradoAUX = new dto.dto_declarado();
                        declaradoAUX.Tpni = first[0]["tpNI"].InnerText;
                        declaradoAUX.Numni = first[0]["NIDeclarado"].InnerText;
                        declaradoAUX.Nome = first[0]["NomeDeclarado"].InnerText;
                        bool chaveEnocntradaPortReti = false;
                        string valorEnocntradaPortReti = "";
                        string tnpi = declaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                        string keyPortReti = tnpi + (anomes.Replace("/", ""));
                        chaveEnocntradaPortReti = dicListProt.TryGetValue(keyPortReti, out valorEnocntradaPortReti);
                        if (chaveEnocntradaPortReti)
                        {
                            string novoXML = M.Value.Xml.Replace("<indRetificacao>1</indRetificacao>", "<indRetificacao>2</indRetificacao><nrRecibo>" + valorEnocntradaPortReti + "</nrRecibo>");                            
                            M.Value.Xml = novoXML;
                        }
                    }
                    string linha = M.Value.Id + ";"
                            + M.Value.Codigo + ";"
                            + M.Value.Id_declarado + ";"
                            + M.Value.Nome_declarado + ";"
                            + M.Value.Anomes + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + M.Value.Totalcompra.ToString().Replace(",", ".") + ";"
                            + M.Value.Totalvenda.ToString().Replace(",", ".") + ";"
                            + M.Value.Totaltransf.ToString().Replace(",", ".") + ";"
                            + M.Value.Id_declarante + ";"
                            + "NAO" + ";"
                            + M.Value.IdEvento + ";"
                            + M.Value.Xml;
                    twCambio.WriteLine(linha);
                }
            }

            // SQL Server path: the same records with amounts in the culture's own format; the
            // movement line ends with TpPagAcum instead of a trailing ';|'.
            if (tipoDB.Equals("SQL SERVER"))
            {
                foreach (var M in dicionarioMov)
                {
                    if (rotinaRetifica)
                    {
                        if (!M.Value.Xml.Equals(""))
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(M.Value.Xml.Replace("<AUXCONTA>", ""));
                            XmlNodeList first = doc.GetElementsByTagName("ideDeclarado");
                            dto.dto_declarado declaradoAUX = new dto.dto_declarado();
                            declaradoAUX.Tpni = first[0]["tpNI"].InnerText;
                            declaradoAUX.Numni = first[0]["NIDeclarado"].InnerText;
                            declaradoAUX.Nome = first[0]["NomeDeclarado"].InnerText;
                            bool chaveEnocntradaPortReti = false;
                            string valorEnocntradaPortReti = "";
                            string tnpi = declaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                            string keyPortReti = tnpi + (anomes.Replace("/", ""));
                            chaveEnocntradaPortReti = dicListProt.TryGetValue(keyPortReti, out valorEnocntradaPortReti);
                            if (chaveEnocntradaPortReti)
                            {
                                string novoXML = M.Value.Xml.Replace("<indRetificacao>1</indRetificacao>", "<indRetificacao>2</indRetificacao><nrRecibo>" + valorEnocntradaPortReti + "</nrRecibo>");                            
                                M.Value.Xml = novoXML;
                            }
                        }
                    }
                    string anomes_array = "";
                    string[] anomes_aux = M.Value.Reportavel.Split(new char[] { '|' });
                    if (anomes_aux.Count() > 0)
                    {
                        anomes_array = anomes_aux[0].ToString();
                    }
                    else
                    {
                        anomes_array = M.Value.Reportavel.ToString();
                    }
                    string linha = M.Value.Id + ";"
                            + M.Value.Codigo + ";"
                            + M.Value.Id_declarado + ";"
                            + M.Value.Nome_declarado + ";"
                            + M.Value.Anomes + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + anomes_array + ";"
                            + M.Value.Tipoconta + ";"
                            + M.Value.Subtipoconta + ";"
                            + M.Value.Tiponumconta + ";"
                            + M.Value.Numeroconta + ";"
                            + M.Value.Tiporeldecla + ";"
                            + M.Value.Idint + ";"
                            + M.Value.Nomeint + ";"
                            + M.Value.Giinint + ";"
                            + M.Value.Tpniint + ";"
                            + M.Value.Numniint + ";"
                            + M.Value.Numtitular + ";"
                            + M.Value.Dtencerramento + ";"
                            + M.Value.Idpat + ";"
                            + M.Value.Nomepat + ";"
                            + M.Value.Giinpat + ";"
                            + M.Value.Cnpjpat + ";"
                            + M.Value.Totalcredito.ToString() + ";"
                            + M.Value.Totaldebito + ";"
                            + M.Value.Totalcreditom.ToString() + ";"
                            + M.Value.Totaldebitom.ToString() + ";"
                            + M.Value.Valorultdia.ToString() + ";"
                            + M.Value.Totalpagacum.ToString() + ";"
                            + M.Value.Id_declarante + ";"
                            + M.Value.GeradoXML + ";"
                            + M.Value.Idevento + ";"
                            + M.Value.Xml.Replace("<AUXCONTA>", "") + ";"
                            + M.Value.TpPagAcum              
;
                    twMovimento.WriteLine(linha);
                }
                foreach (var M in dicionarioMovCambio)
                {
                    
                    if (rotinaRetifica)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(M.Value.Xml.Replace("<AUXCONTA>", ""));
                        XmlNodeList first = doc.GetElementsByTagName("ideDeclarado");
                        dto.dto_declarado declaradoAUX = new dto.dto_declarado();
                        declaradoAUX.Tpni = first[0]["tpNI"].InnerText;
                        declaradoAUX.Numni = first[0]["NIDeclarado"].InnerText;
                        declaradoAUX.Nome = first[0]["NomeDeclarado"].InnerText;
                        bool chaveEnocntradaPortReti = false;
                        string valorEnocntradaPortReti = "";
                        string tnpi = declaradoAUX.Numni.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                        string keyPortReti = tnpi + (anomes.Replace("/", ""));
                        chaveEnocntradaPortReti = dicListProt.TryGetValue(keyPortReti, out valorEnocntradaPortReti);
                        if (chaveEnocntradaPortReti)
                        {
                            string novoXML = M.Value.Xml.Replace("<indRetificacao>1</indRetificacao>", "<indRetificacao>2</indRetificacao><nrRecibo>" + valorEnocntradaPortReti + "</nrRecibo>");                            
                            M.Value.Xml = novoXML;
                        }
                    }
                    string linha = M.Value.Id + ";"
                            + M.Value.Codigo + ";"
                            + M.Value.Id_declarado + ";"
                            + M.Value.Nome_declarado + ";"
                            + M.Value.Anomes + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + ";"
                            + M.Value.Totalcompra.ToString() + ";"
                            + M.Value.Totalvenda.ToString() + ";"
                            + M.Value.Totaltransf.ToString() + ";"
                            + id_declarante + ";"
                            + "NAO" + ";"
                            + M.Value.IdEvento + ";"
                            + M.Value.Xml;
                    twCambio.WriteLine(linha);
                }
            }
        }
        /// <summary>
        /// Incremented for each account appended to an existing group, across all declarados; its
        /// current value is the suffix given to a repeated account number.
        /// </summary>
        private int countNumconta = 0;
        /// <summary>
        /// Receipt numbers from the protocol file, keyed by document digits plus yyyyMM, filled by
        /// lerArquivoBuffer when rotinaRetifica is true.
        /// </summary>
        private Dictionary<string, string> dicListProt = new Dictionary<string, string>();
        /// <summary>
        /// Queue-driven pass over validaRegistro and gravaRegistro. It reads linhas.Count once at
        /// the start, so only the lines queued by then are handled, numbered from 1. The
        /// dictionaries it creates exist only for this call.
        /// </summary>
        public void processa()
        {
            string retorno = "";
            if (linhas != null)
            {                
                Dictionary<string, dto.dto_previdencia> dicionarioPrev = new Dictionary<string, dto.dto_previdencia>();
                Dictionary<string, dto.dto_declarado> dicionarioDecl = new Dictionary<string, dto.dto_declarado>();
                Dictionary<string, dto.dto_movimento> dicionarioMov = new Dictionary<string, dto.dto_movimento>();
                Dictionary<string, dto.dto_cambio> dicionarioMovCambio = new Dictionary<string, dto.dto_cambio>();
                int total = linhas.Count;
                for (int i = 0; i < total; i++)
                {
                    string aux = "";
                    lock (this)
                    {
                        aux = linhas.Dequeue();
                    }
                    // A null element is skipped but still counted in the line numbering.
                    if (aux != null)
                    {
                        retorno = validaRegistro(aux, i + 1, dicionarioPrev, dicionarioDecl, dicionarioDeclaradoCompleto, dicionarioMov, dicionarioMovCambio);
                        gravaRegistro(retorno);
                    }
                }
            }
        }
        //********** Variaveis para carregar os dados do banco MYSQL
        private ValidaDadosDataLoad validaDados = new ValidaDadosDataLoad();
        private DataTable dtDeclarado = new DataTable();
        private DataTable dtPais = new DataTable();
        private DataTable dtMovimento = new DataTable();
        /// <summary>
        /// Declarados of this declarant loaded from the database. validaDeclarado receives it, and
        /// the other blocks search it with type plus comma-formatted number when the line has no
        /// declarado part.
        /// </summary>
        private Dictionary<string, dto.dto_declarado> dicionarioDeclaradoCompleto = new Dictionary<string, dto.dto_declarado>();
        /// <summary>
        /// Handed to validaDeclarado; UpdateEnderecoDeclarado turns each entry into an address
        /// update, reading the key as the declarado id.
        /// </summary>
        private Dictionary<string, string> dicionarioDeclaradoUpadte = new Dictionary<string, string>();
        /// <summary>
        /// Proprietários of this declarant; MontaXMLMovimento scans all of them for each event and
        /// keeps those linked to the current declarado.
        /// </summary>
        private Dictionary<string, dto.dto_proprietario> dicionarioProprietarioCompleto = new Dictionary<string, dto.dto_proprietario>();
        private Dictionary<string, string> dicionarioPais = new Dictionary<string, string>();
        /// <summary>
        /// Movements already stored for the declarant and month, given to validaMovimento together
        /// with dicionarioMovArquivo, which collects the accounts accepted from this file.
        /// </summary>
        private Dictionary<string, string> dicionarioMovimento = new Dictionary<string, string>();
        private Dictionary<string, string> dicionarioMovArquivo = new Dictionary<string, string>();
        /// <summary>
        /// Exchange records already stored for the declarant and month, used by validaCambio.
        /// </summary>
        private Dictionary<string, string> dicionarioMovimentoCambio = new Dictionary<string, string>();
        private Dictionary<string, string> dicionarioPrevidencia = new Dictionary<string, string>();
        /// <summary>
        /// Full previdência records for the declarant and month, used by validaPrevidencia.
        /// </summary>
        private Dictionary<string, dto.dto_previdencia> dicionarioPrevidenciaCompleto = new Dictionary<string, dto.dto_previdencia>();
        /// <summary>
        /// Intermediaries and sponsors keyed by punctuation-free identifiers; a hit fills the
        /// account's intermediary or fund data.
        /// </summary>
        private Dictionary<string, dto.dto_intermediario> dicionarioIntermediario = new Dictionary<string, dto.dto_intermediario>();
        private Dictionary<string, dto.dto_patrocinado> dicionarioPatrocinado = new Dictionary<string, dto.dto_patrocinado>();
        /// <summary>
        /// Current declarado, replaced by each block that resolves one and read by
        /// MontaXMLMovimento for the event header. It keeps its last value across lines until it is
        /// replaced.
        /// </summary>
        public dto.dto_declarado dtoDeclaradoAUX;
        //****** variavel das contas - juntar em uma só ******
        private Dictionary<string, string> dicionarioMovimentoPaiXML = new Dictionary<string, string>();
        /// <summary>
        /// Compared with MYSQL and SQL SERVER to choose number formatting in staging lines and
        /// backslash escaping in textoSQL; other values produce empty staging lines.
        /// </summary>
        public string tipoDB;
        /// <summary>
        /// Returns the text of a parsed long, or the literal NULL. ' 42 ' gives '42' because
        /// surrounding whitespace is allowed, and '4a' gives NULL.
        /// </summary>
        private static string numeroSQL(string valor)
        {
            long numero;
            return long.TryParse(valor, out numero) ? numero.ToString() : "NULL";
        }
        /// <summary>
        /// Prepares text for a quoted SQL literal. Null becomes empty, and for MYSQL each backslash
        /// is doubled first. Then each apostrophe is doubled, so a value with one apostrophe gets
        /// two.
        /// </summary>
        private string textoSQL(string valor)
        {
            if (valor == null) return "";
            string escapado = valor;
            if (tipoDB != null && tipoDB.Equals("MYSQL")) escapado = escapado.Replace("\\", "\\\\");
            return escapado.Replace("'", "''");
        }
        /// <summary>
        /// Loads the lookup dictionaries for the current declarant, replacing earlier ones.
        /// Declarados and countries always load. Proprietários, movements for the month,
        /// intermediaries and sponsors load only with blocoMovimento, exchange records with
        /// blocoCambio, and previdência records with blocoPrevidencia. Dictionaries not loaded stay
        /// empty.
        /// </summary>
        public void loadTabelasAuxlixares()
        {
            string complemento_SQL = "";            
            dtDeclarado = new DataTable();
            dtPais = new DataTable();
            //********** Carrega apenas os dados do anomes e do declarante selecionados ************
            complemento_SQL = "Select * from declarado where id_declarante = " + numeroSQL(id_declarante);
            dicionarioDeclaradoCompleto = conn.executeReaderDeclarado(complemento_SQL);
            complemento_SQL = "Select codigo,descricao from pais";
            dicionarioPais = conn.executeReader(complemento_SQL, "PAIS");            
            if (blocoMovimento == true)
            {
                complemento_SQL = "Select * from proprietario where id_declarante = " + numeroSQL(id_declarante);
                dicionarioProprietarioCompleto = conn.executeReaderProprietario(complemento_SQL);
                complemento_SQL = "Select id,id_declarante,id_declarado,anomes,tipoconta,subtipoconta,tiponumconta,numeroconta from movimento where id_declarante = " + numeroSQL(id_declarante) + " and anomes = '" + textoSQL(anomes) + "'";
                dicionarioMovimento = conn.executeReader(complemento_SQL,"MOVIMENTO");
                String sql_intermediario = "Select * from intermediario where id_declarante = " + numeroSQL(id_declarante);
                dicionarioIntermediario = conn.executeReaderIntermediario(sql_intermediario);
                String sql_patrocinado = "Select * from patrocinado where id_declarante = " + numeroSQL(id_declarante);
                dicionarioPatrocinado = conn.executeReaderPatrocinado(sql_patrocinado);
            }
            if (blocoCambio == true)
            {
                complemento_SQL = "Select id,id_declarante,id_declarado,anomes from cambio where id_declarante = " + numeroSQL(id_declarante) + " and anomes = '" + textoSQL(anomes) + "'";
                dicionarioMovimentoCambio = conn.executeReader(complemento_SQL,"CAMBIO");
            }
            if (blocoPrevidencia == true)
            {
                complemento_SQL = "Select id,id_declarante,id_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,opc_tributacao from previdencia where id_declarante = " + numeroSQL(id_declarante) + " and anomes = '" + textoSQL(anomes) + "'";
                dicionarioPrevidencia = conn.executeReader(complemento_SQL, "PREVIDENCIA");
                complemento_SQL = "Select * from previdencia where id_declarante = " + numeroSQL(id_declarante) + " and anomes = '" + textoSQL(anomes) + "'";
                dicionarioPrevidenciaCompleto = conn.executeReaderPrevidencia(complemento_SQL);
            }
        }
        //************** Método para retornar XML de gravaçao no BD
        public string MontaXMLMovimento(efinanceira.dto.dto_movimento movimento, String LCID,
            bool TemMovimento,bool TemCabio,bool SomenteTagConta
            , string anomes)
        {
            // Builds a movement event from dtoDeclaradoAUX plus the given account. With
            // SomenteTagConta false it returns a full event whose movOpFin holds the Conta, when
            // TemMovimento is true, followed by a <CAMBIO> marker tag when TemCabio is true. With
            // SomenteTagConta true it returns only the Conta fragment, which is empty when
            // TemMovimento is false. LCID is the event id, written as 'ID' plus its value.
            string xml = "";
            string idEvent = LCID;            
            // Optional header elements are left out when their source value is empty.
            string tpDeclarado = (dtoDeclaradoAUX.Tpdeclarado) == "" ? "" : "<tpDeclarado>" + dtoDeclaradoAUX.Tpdeclarado.ToString() + "</tpDeclarado>";                
            string nif = !dtoDeclaradoAUX.Numnif.Equals("") ? "<NIF><NumeroNIF>" + dtoDeclaradoAUX.Numnif.ToString() + "</NumeroNIF><PaisEmissaoNIF>" + dtoDeclaradoAUX.Paisnif.ToString() + "</PaisEmissaoNIF></NIF>" : "";
                string datanasc_aux = dtoDeclaradoAUX.Dtnasc.ToString().Replace("/", "").Replace(" ","");
                // Dtnasc in dd/MM/yyyy loses its separators to ddMMyyyy and is reordered to
                // yyyy-MM-dd; anything shorter than eight characters leaves DataNasc out.
                datanasc_aux = (datanasc_aux.Equals("") || datanasc_aux.Length < 8) ? "" : "<DataNasc>" + datanasc_aux.Substring(4, 4) + "-" + datanasc_aux.Substring(2, 2) + "-" + datanasc_aux.Substring(0, 2) + "</DataNasc>";
                string paisres = (dtoDeclaradoAUX.Paisres).Trim().Equals("") ? "" : "<paisResid><Pais>" + dtoDeclaradoAUX.Paisres.ToString().Trim() + "</Pais></paisResid>";
                string paisnacao = (dtoDeclaradoAUX.Paisnac.ToString()).Trim().Equals("") ? "" : "<PaisNacionalidade><Pais>" + dtoDeclaradoAUX.Paisnac.ToString().Trim() + "</Pais></PaisNacionalidade>";                
                //********************* montaroXML ********************
                xml = "<evento id=\"ID" + idEvent + "\">"
                    + "<eFinanceira xmlns = \"http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_2_1\">"
                    + "<evtMovOpFin id = \"ID" + idEvent + "\"><ideEvento>"
                    + "<indRetificacao>1</indRetificacao>"
                    + "<tpAmb>1</tpAmb>"
                    + "<aplicEmi>2</aplicEmi>"
                    + "<verAplic>00000000000000000002</verAplic></ideEvento>"
                    + "<ideDeclarante><cnpjDeclarante>" + cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</cnpjDeclarante></ideDeclarante>"
                    + "<ideDeclarado>"
                        + "<tpNI>" + dtoDeclaradoAUX.Tpni.ToString() + "</tpNI>"
                        + tpDeclarado
                        + "<NIDeclarado>" + dtoDeclaradoAUX.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</NIDeclarado>"
                        + nif
                        + "<NomeDeclarado>" + dtoDeclaradoAUX.Nome.ToString() + "</NomeDeclarado>"
                        + datanasc_aux
                        + "<EnderecoLivre>" + dtoDeclaradoAUX.Endereco.ToString() + "</EnderecoLivre>"
                        + "<PaisEndereco><Pais>" + dtoDeclaradoAUX.Paisend.ToString() + "</Pais></PaisEndereco>"
                        + paisres
                        + paisnacao
                        ;
                string proprietario = "";
                // Every proprietário of the declarant whose Id_declarado equals the current
                // declarado's Id is appended inside ideDeclarado. A non-empty birth date must
                // reduce to at least eight characters for the Substring calls.
                foreach (var M in dicionarioProprietarioCompleto)
                {                   
                    if (M.Value.Id_declarado == dtoDeclaradoAUX.Id.ToString())
                    {
                        string proprietario_tpni = M.Value.Tpni.ToString().Trim();
                        string proprietario_numni = M.Value.Numni.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                        string proprietario_numnif = M.Value.Numnif.ToString().Trim();
                        string proprietario_paisnif = M.Value.Paisnif.ToString().Trim();
                        string proprietario_nome = M.Value.Nome.ToString().Trim();
                        string proprietario_dtnasc = M.Value.Dtnasc.ToString().Replace("/", "").Replace(" ", "");
                        proprietario_dtnasc = proprietario_dtnasc.Equals("") ? "" : "<DataNasc>" + proprietario_dtnasc.Substring(4, 4) + "-" + proprietario_dtnasc.Substring(2, 2) + "-" + proprietario_dtnasc.Substring(0, 2) + "</DataNasc>";
                        string proprietario_endereco = M.Value.Endereco.ToString().Trim();
                        string proprietario_paisend = M.Value.Paisend.ToString().Trim();
                        string proprietario_paisres = M.Value.Paisres.ToString().Trim();
                        string proprietario_paisnac = M.Value.Paisnac.ToString().Trim();
                        string proprietario_reportavel = M.Value.Reportavel.ToString().Trim();
                        string nif_aux = ((!proprietario_numnif.Equals("")) ? "<NIF><NumeroNIF>" + proprietario_numnif + "</NumeroNIF><PaisEmissaoNIF>" + proprietario_paisnif + "</PaisEmissaoNIF></NIF>" : "");
                        proprietario = proprietario
                            + "<Proprietarios><tpNI>" + proprietario_tpni + "</tpNI><NIProprietario>" + proprietario_numni + "</NIProprietario>"
                            + nif_aux
                            + "<Nome>" + proprietario_nome + "</Nome><EnderecoLivre>" + proprietario_endereco + "</EnderecoLivre>"
                            + "<PaisEndereco><Pais>" + proprietario_paisend + "</Pais></PaisEndereco>"
                            + "<paisResid><Pais>" + proprietario_paisres + "</Pais></paisResid>"
                            + "<PaisNacionalidade><Pais>" + proprietario_paisnac + "</Pais></PaisNacionalidade>"
                            + proprietario_dtnasc
                            + "<Reportavel><Pais>" + proprietario_reportavel + "</Pais></Reportavel>"
                            + "</Proprietarios>";
                    }                    
                }
            xml = xml + proprietario
                    + "</ideDeclarado>"
                    ;
            //************** Montando o pagamento acumulado *********
            string pagAcumulado = "";
            string pgtosAcum = "<PgtosAcum>";
            // tpPgto comes from the account only when the accumulated total is positive; otherwise
            // it is 999.
            if (movimento.Totalpagacum > 0)
            {
                pgtosAcum = pgtosAcum + "<tpPgto>" + movimento.TpPagAcum.Trim() + "</tpPgto>";
            }
            else
            {
                pgtosAcum = pgtosAcum + "<tpPgto>" + "999" + "</tpPgto>";
            }
            pgtosAcum = pgtosAcum + "<totPgtosAcum>" + movimento.Totalpagacum.ToString("N2").Trim().Replace(".","") + "</totPgtosAcum></PgtosAcum>";
            //************** Montando o movimento ***************************
            string infoConta = "";
            if (TemMovimento == true) { 
                string movimento_reportavel = movimento.Reportavel.ToString().Trim();
                string movimento_tipoconta = movimento.Tipoconta.ToString().Trim();
                string movimento_subtipoconta = movimento.Subtipoconta.ToString().Trim();
                string movimento_tiponumconta = movimento.Tiponumconta.ToString().Trim();
                string movimento_numeroconta = movimento.Numeroconta.ToString().Trim();
                string movimento_tiporeldecla = movimento.Tiporeldecla.ToString().Trim();
                string movimento_intermediario = "";
                // The Intermediario element appears only for relation type 4, and GIIN commas
                // become dots.
                if (movimento_tiporeldecla.Equals("4"))
                {
                    string giin_aux = "";
                    if (!movimento.Giinint.ToString().Trim().Replace(",", "").Replace(" ", "").Equals("")) {
                        giin_aux = "<GIIN>" + movimento.Giinint.ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                    }                        
                    string tpni_aux = movimento.Tpniint.ToString().Trim();
                    string numni_aux = movimento.Numniint.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");                        
                    movimento_intermediario = "<Intermediario>"
                    + giin_aux
                    + "<tpNI>" + tpni_aux + "</tpNI>"
                    + "<NIIntermediario>" + numni_aux + "</NIIntermediario></Intermediario>";
                }
                string movimento_numtitular = movimento.Numtitular.ToString().Trim();
                string movimento_dtencerramento = movimento.Dtencerramento.ToString().Trim().Replace("/","").Replace(" ","");
                // A closing date of '0' counts as absent; otherwise its ddMMyyyy digits are
                // reordered to yyyy-MM-dd.
                movimento_dtencerramento = (movimento_dtencerramento.Equals("0") ? "" : (movimento_dtencerramento));
                movimento_dtencerramento = (movimento_dtencerramento.Equals("") ? "" : "<dtEncerramentoConta>" + movimento_dtencerramento.Substring(4, 4) + "-" + movimento_dtencerramento.Substring(2, 2) + "-" + movimento_dtencerramento.Substring(0, 2) + "</dtEncerramentoConta>");
                string movimento_fundo = "";
                // Subtypes 301, 302 and 303 get a Fundo element with the sponsor's CNPJ and, when
                // present, its GIIN.
                if (        ((movimento_subtipoconta.Equals("301")) || (movimento_subtipoconta.Equals("302")) || (movimento_subtipoconta.Equals("303"))))
                {
                    string giin_aux = "";
                    if ((movimento.Giinpat != null  ) && (!movimento.Giinpat.ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))) {
                        giin_aux = "<GIIN>" + movimento.Giinpat.ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                    }
                    
                    string cnpj_aux = movimento.Cnpjpat.ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                    movimento_fundo = "<Fundo>"                     
                    + giin_aux
                    + "<CNPJ>" + cnpj_aux + "</CNPJ>"
                    + "</Fundo>";
                }
                string movimento_vlrtotcred = "";
                string movimento_vlrtotdeb = "";
                string movimento_vlrtotcredmovitular = "";
                string movimento_vlrtotdebmovitular = "";
                string movimento_vlrultdia = "";
                //Separador decimal de acordo com o idioma
                TimeZone localZone = TimeZone.CurrentTimeZone;                
                RegionInfo reg = new RegionInfo(System.Threading.Thread.CurrentThread.CurrentUICulture.LCID);
                // In the BRL region, N2 output such as '1.234,50' loses its dots to '1234,50';
                // elsewhere each '.' in the N2 text becomes ','.
                bool isBrasil = (reg.ISOCurrencySymbol.Equals("BRL")) ? true : false;
                if (isBrasil)
                {
                    movimento_vlrtotcred = movimento.Totalcredito.ToString("N2").Trim().Replace(".", "");
                    movimento_vlrtotdeb = movimento.Totaldebito.ToString("N2").Trim().Replace(".", "");
                    movimento_vlrtotcredmovitular = movimento.Totalcreditom.ToString("N2").Trim().Replace(".", "");
                    movimento_vlrtotdebmovitular = movimento.Totaldebitom.ToString("N2").Trim().Replace(".", "");
                    movimento_vlrultdia = movimento.Valorultdia.ToString("N2").Trim().Replace(".", "");
                }
                else
                {
                    movimento_vlrtotcred = movimento.Totalcredito.ToString("N2").Trim().Replace(".", ",");
                    movimento_vlrtotdeb = movimento.Totaldebito.ToString("N2").Trim().Replace(".", ",");
                    movimento_vlrtotcredmovitular = movimento.Totalcreditom.ToString("N2").Trim().Replace(".", ",");
                    movimento_vlrtotdebmovitular = movimento.Totaldebitom.ToString("N2").Trim().Replace(".", ",");
                    movimento_vlrultdia = movimento.Valorultdia.ToString("N2").Trim().Replace(".", ",");
                }
                // Each '|'-separated country code becomes its own Reportavel element; Split always
                // returns at least one part.
                string[] anomes_aux = movimento_reportavel.Split(new char[] { '|' });
                string reportavel_aux = "";
                if (anomes_aux.Count() > 0) {
                    for (int i = 0; i < anomes_aux.Count(); i++)
                    {
                        reportavel_aux = reportavel_aux + "<Reportavel><Pais>" + anomes_aux[i].ToString() + "</Pais></Reportavel>";
                    }
                }
                else
                {
                    reportavel_aux = "<Reportavel><Pais>" + movimento_reportavel + "</Pais></Reportavel>";
                }
                // The Conta ends with the <AUXCONTA> marker tag that validaRegistro replaces when
                // later accounts of the same group arrive.
                infoConta = "<Conta>"
                + pagAcumulado
                + "<infoConta>"
                + reportavel_aux
                + "<tpConta>" + movimento_tipoconta + "</tpConta>"
                + "<subTpConta>" + movimento_subtipoconta + "</subTpConta>"
                + "<tpNumConta>" + movimento_tiponumconta + "</tpNumConta>"
                + "<numConta>" + movimento_numeroconta + "</numConta>"
                + "<tpRelacaoDeclarado>" + movimento_tiporeldecla + "</tpRelacaoDeclarado>"
                + movimento_intermediario
                + "<NoTitulares>" + movimento_numtitular + "</NoTitulares>"
                + movimento_dtencerramento
                + movimento_fundo
                + "<BalancoConta>"
                + "<totCreditos>" + movimento_vlrtotcred + "</totCreditos>"
                + "<totDebitos>" + movimento_vlrtotdeb + "</totDebitos>"
                + "<totCreditosMesmaTitularidade>" + movimento_vlrtotcredmovitular + "</totCreditosMesmaTitularidade>"
                + "<totDebitosMesmaTitularidade>" + movimento_vlrtotdebmovitular + "</totDebitosMesmaTitularidade>"
                + "<vlrUltDia>" + movimento_vlrultdia + "</vlrUltDia>"
                + "</BalancoConta>"
                + pgtosAcum
                + "</infoConta></Conta><AUXCONTA>";
            }

            string infoCambio = "";
            if (TemCabio == true)
            {
                infoCambio = "<CAMBIO>";
            }
            if (SomenteTagConta == false)
            {
                xml = xml + "<mesCaixa>"
                    + "<anoMesCaixa>" + anomes.Replace("/", "") + "</anoMesCaixa>"
                    + "<movOpFin>"
                    + infoConta
                    + infoCambio
                    + "</movOpFin>"
                    + "</mesCaixa></evtMovOpFin></eFinanceira></evento>";
            }
            else
            {
                xml = infoConta;
            }
                
            return xml;
        }
         /// <summary>
         /// Builds a pension event for declaradoAUX and the month anomesAUX. With an empty
         /// blocoinfoprevAUX it builds one infoPrevPriv from previdencia, holding the four
         /// sub-record marker tags. Otherwise it wraps the given infoPrevPriv elements and ignores
         /// previdencia.
         /// </summary>
         public string MontaXMLPrevidencia(efinanceira.dto.dto_previdencia previdencia, String LCID, String blocoinfoprevAUX, efinanceira.dto.dto_declarado declaradoAUX, String anomesAUX)
        {
            string xml = "";
            //*** Montando e separando linha do previdencia
            string infoPrev = "";
            if (blocoinfoprevAUX.Equals(""))
            {
                string numProp = previdencia.Num_proposta.ToString();
                string numProc = previdencia.Num_processo.ToString();
                // The product type must have at least two characters, which validaRegistro ensures
                // by padding single digits; the option and the plan are cut to one and two
                // characters.
                string tipProd = previdencia.Tipo_produto.ToString().Substring(0, 2);
                string opTrib = previdencia.OpcTributacao.Length > 0 ? previdencia.OpcTributacao.ToString().Substring(0, 1) : "";
                string tipPlano = previdencia.Tipo_plano.Length > 1 ? previdencia.Tipo_plano.ToString().Substring(0, 2) : "";
                string vlrSdIniPrincipal = previdencia.Sdiniprin.ToString("N2").Replace(".", "");
                string vlrSdIniRend = previdencia.Sdiniren.ToString("N2").Replace(".", "");
                string vlrSdFinalPrincipal = previdencia.Sdfimprin.ToString("N2").Replace(".", "");
                string vlrSdFinalRend = previdencia.Sdfimren.ToString("N2").Replace(".", "");
                string tpPlanoFechado = previdencia.Planofechado.ToString();
                string CNPJplanoFechado = previdencia.Cnpjplano.ToString();
                string tpCNPJPlanoFechado = previdencia.Tpplanofechado.ToString();
                string planoFechado = "";
                CNPJplanoFechado = CNPJplanoFechado.Replace(",","").Replace(".","").Replace("/", "").Replace("-", "").Replace(" ","");
                // Plano appears when plan type, closed-plan flag, CNPJ or closed-plan type is
                // given. A missing flag defaults to 0, and flag 0 drops CNPJ and closed-plan type.
                // A CNPJ alone yields '<Plano><planoFechado>0</planoFechado></Plano>'.
                if ((!tipPlano.Equals("")) || (!tpPlanoFechado.Equals("")) || (!CNPJplanoFechado.Equals("")) || (!tpCNPJPlanoFechado.Equals("")))
                {
                    tipPlano = (!tipPlano.Equals("") ? "<tpPlano>" + tipPlano + "</tpPlano>" : "");
                    tpPlanoFechado = (!tpPlanoFechado.Equals("") ? "<planoFechado>" + tpPlanoFechado.Substring(0, 1) + "</planoFechado>" : "<planoFechado>" + "0" + "</planoFechado>");
                    CNPJplanoFechado = (!CNPJplanoFechado.Equals("") ? "<cnpjPlano>" + CNPJplanoFechado + "</cnpjPlano>" : "");
                    tpCNPJPlanoFechado = (!tpCNPJPlanoFechado.Equals("") ? "<tpPlanoFechado>" + tpCNPJPlanoFechado.Substring(0, 1) + "</tpPlanoFechado>" : "");
                    if (tpPlanoFechado.Equals("<planoFechado>" + "0" + "</planoFechado>"))
                    {
                        CNPJplanoFechado = "";
                        tpCNPJPlanoFechado = "";
                    }
                    planoFechado = "<Plano>" + tipPlano + tpPlanoFechado + CNPJplanoFechado + tpCNPJPlanoFechado + "</Plano>";
                }
                // The taxation option is left out when blank or '0'.
                string opTributacao = ((!opTrib.Trim().Equals("") && !opTrib.Equals("0")) ? "<opcaoTributacao>" + opTrib + "</opcaoTributacao>" : "");
                infoPrev = "<infoPrevPriv>"
                + "<numProposta>" + numProp + "</numProposta>"
                + "<numProcesso>" + numProc + "</numProcesso>"
                + "<Produto><tpProduto>" + tipProd + "</tpProduto>"
                + opTributacao                
                + "</Produto>"
                + planoFechado
                + "<opPrevPriv>"
                + "<saldoInicial><vlrPrincipal>" + vlrSdIniPrincipal + "</vlrPrincipal><vlrRendimentos>" + vlrSdIniRend + "</vlrRendimentos></saldoInicial>"
                + "<APLICACAO>"
                + "<RESGATE>"
                + "<BENEFICIO>"
                + "<PORTABILIDADE>"
                + "<saldoFinal><vlrPrincipal>" + vlrSdFinalPrincipal + "</vlrPrincipal><vlrRendimentos>" + vlrSdFinalRend + "</vlrRendimentos></saldoFinal>"
                + "</opPrevPriv>"
                + "</infoPrevPriv>";
            }
            else
            {
                // The grouped form comes from lerArquivoBuffer with the namespace declarations
                // already removed, so the blocks take the namespace of the event they are placed
                // in.
                infoPrev = blocoinfoprevAUX;
            }
            
            //********************* montaroXML ********************
            xml = "<evento id=\"ID" + LCID + "\">"
                + "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5\">"
                + "<evtMovPP id=\"ID" + LCID + "\"><ideEvento>"
                + "<indRetificacao>1</indRetificacao>"
                + "<tpAmb>1</tpAmb>"
                + "<aplicEmi>2</aplicEmi>"
                + "<verAplic>00000000000000000002</verAplic></ideEvento>"
                + "<ideDeclarante><cnpjDeclarante>" + cnpj_declarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</cnpjDeclarante></ideDeclarante>"
                + "<ideDeclarado>"
                    + "<tpNI>" + declaradoAUX.Tpni.ToString() + "</tpNI>"
                    + "<NIDeclarado>" + declaradoAUX.Numni.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + "</NIDeclarado>"
                    + "<NomeDeclarado>" + declaradoAUX.Nome.ToString() + "</NomeDeclarado>"
                    + "</ideDeclarado>"
                    + "<mesCaixa>"
                        + "<anoMesCaixa>" + anomesAUX.Replace("/", "") + "</anoMesCaixa>"
                        + infoPrev
                        + "</mesCaixa>"
                    + "</evtMovPP>"
                    + "</eFinanceira>"
                    + "</evento>";
            return xml;
        }

        //******* Atualizar o endereço do declarado *************
        public string UpdateEnderecoDeclarado()
        {
            // Returns one update statement per line for each entry of dicionarioDeclaradoUpadte,
            // with the id passed through numeroSQL and the address through textoSQL. Key '7' with
            // 'ABC' gives update declarado set endereco = 'ABC' where id = 7; and no entries give
            // an empty string.
            StringBuilder x = new StringBuilder();
            string fim = ";";
            string linha = "update declarado set endereco = '{0}' where id = {1}{2}";
            foreach (var kvp in dicionarioDeclaradoUpadte)
            {
                string key = numeroSQL(kvp.Key);
                string value = textoSQL(kvp.Value.ToString());                
                x.AppendLine(string.Format(linha,value,key,fim));
            }
            return x.ToString();
        }
    }           
}
