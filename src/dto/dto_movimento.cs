/*
 * Holds one record of forty-one private fields, thirty-five strings and six doubles, plus six
 * string auto-properties. The explicit properties pass straight to their fields, so the strings
 * start as null and the doubles start as 0. The auto-properties at the end start as an empty
 * string. No member validates, converts or links values, so any rule between them is kept by the
 * code that fills the object.
 */
namespace efinanceira.dto
{
    public class dto_movimento
    {
        private string id;
        private string codigo_aux;
        private string codigo;
        /// <summary>
        /// Id_declarado and Nome_declarado are copied in by the caller. Id_declarante, further
        /// down, is a separate field, so a record carries both ids as independent strings.
        /// </summary>
        private string id_declarado;
        private string nome_declarado;
        private string anomes;
        /// <summary>
        /// Numprocjud, Numvara, Numsecao and Numsubsecao are strings, so their digits and
        /// punctuation are kept exactly as assigned.
        /// </summary>
        private string numprocjud;
        private string numvara;
        private string numsecao;
        private string numsubsecao;
        private string dtconcessao;
        private string dtcassacao;
        private string reportavel;
        private string tipoconta;
        private string subtipoconta;
        private string tiponumconta;
        private string numeroconta;
        private string tiporeldecla;
        /// <summary>
        /// The int and pat groups hold names, Giin values and ids as strings on this record, not as
        /// references to any other object. Changing another object leaves them as they were.
        /// </summary>
        private string idint;
        private string nomeint;
        private string giinint;
        private string tpniint;
        private string numniint;
        private string numtitular;
        private string dtencerramento;
        private string idpat;
        private string nomepat;
        private string giinpat;
        private string cnpjpat;
        /// <summary>
        /// The six amounts are doubles. An unset amount reads as 0, so zero and never-assigned look
        /// the same. They are stored as binary floating point, so a value such as 0.1 is held only
        /// approximately.
        /// </summary>
        private double totalcredito;
        private double totaldebito;
        private double totalcreditom;
        private double totaldebitom;
        private double valorultdia;
        private double totalpagacum;
        private string id_declarante;
        /// <summary>
        /// GeradoXML and Xml are plain strings, and setting one leaves the other untouched.
        /// </summary>
        private string geradoXML;
        private string xml;
        private string tpPagAcum;
        private string idevento;
        private string moeda;

        public string Id { get => id; set => id = value; }
        public string Codigo_aux { get => codigo_aux; set => codigo_aux = value; }
        public string Codigo { get => codigo; set => codigo = value; }
        public string Id_declarado { get => id_declarado; set => id_declarado = value; }
        public string Nome_declarado { get => nome_declarado; set => nome_declarado = value; }
        public string Anomes { get => anomes; set => anomes = value; }
        public string Numprocjud { get => numprocjud; set => numprocjud = value; }
        public string Numvara { get => numvara; set => numvara = value; }
        public string Numsecao { get => numsecao; set => numsecao = value; }
        public string Numsubsecao { get => numsubsecao; set => numsubsecao = value; }
        public string Dtconcessao { get => dtconcessao; set => dtconcessao = value; }
        public string Dtcassacao { get => dtcassacao; set => dtcassacao = value; }
        public string Reportavel { get => reportavel; set => reportavel = value; }
        public string Tipoconta { get => tipoconta; set => tipoconta = value; }
        public string Subtipoconta { get => subtipoconta; set => subtipoconta = value; }
        public string Tiponumconta { get => tiponumconta; set => tiponumconta = value; }
        public string Numeroconta { get => numeroconta; set => numeroconta = value; }
        public string Tiporeldecla { get => tiporeldecla; set => tiporeldecla = value; }
        public string Idint { get => idint; set => idint = value; }
        public string Nomeint { get => nomeint; set => nomeint = value; }
        public string Giinint { get => giinint; set => giinint = value; }
        public string Tpniint { get => tpniint; set => tpniint = value; }
        public string Numniint { get => numniint; set => numniint = value; }
        public string Numtitular { get => numtitular; set => numtitular = value; }
        public string Dtencerramento { get => dtencerramento; set => dtencerramento = value; }
        public string Idpat { get => idpat; set => idpat = value; }
        public string Nomepat { get => nomepat; set => nomepat = value; }
        public string Giinpat { get => giinpat; set => giinpat = value; }
        public string Cnpjpat { get => cnpjpat; set => cnpjpat = value; }
        public double Totalcredito { get => totalcredito; set => totalcredito = value; }
        public double Totaldebito { get => totaldebito; set => totaldebito = value; }
        public double Totalcreditom { get => totalcreditom; set => totalcreditom = value; }
        public double Totaldebitom { get => totaldebitom; set => totaldebitom = value; }
        public double Valorultdia { get => valorultdia; set => valorultdia = value; }
        public double Totalpagacum { get => totalpagacum; set => totalpagacum = value; }
        public string Id_declarante { get => id_declarante; set => id_declarante = value; }
        public string GeradoXML { get => geradoXML; set => geradoXML = value; }
        public string Xml { get => xml; set => xml = value; }
        public string TpPagAcum { get => tpPagAcum; set => tpPagAcum = value; }
        public string Idevento { get => idevento; set => idevento = value; }
        public string Moeda { get => moeda; set => moeda = value; }
    
        /// <summary>
        /// These six auto-properties default to an empty string, not null. Until a caller assigns
        /// null, they can be concatenated or compared without a null check.
        /// </summary>
        public string DataAbertura { get; set; } = "";
        public string FormaAbertura { get; set; } = "";
        public string Celular { get; set; } = "";
        public string Macadress { get; set; } = "";
        public string Inatividade { get; set; } = "";
        public string NaoDocumentada { get; set; } = "";
    }
}
