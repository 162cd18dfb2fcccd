/*
 * Holds eighteen string values, each in a private field behind a public get/set property, with no
 * constructor, checks or behaviour of its own. Every value is plain text, including the ones whose
 * names suggest dates or year-month periods, so nothing here parses, trims or validates it, and
 * whatever a caller stores is read back unchanged. An instance starts with every value null, and
 * no member depends on another, so they can be set in any order.
 */
namespace efinanceira.entidades
{
    public class consulta
    {
        /// <summary>
        /// Each backing field starts as null, so a caller that reads a property it never set gets
        /// null rather than an empty string and must check for null before calling string methods
        /// on it.
        /// </summary>
        private string cnpj;
        private string situacao;
        private string dataInicio;
        private string dataFim;
        private string giin;
        private string tipoNI;
        private string numeroIdentificacao;
        private string cnpjPatrocinado;
        private string tipoConsulta;
        private string anoMesInicioVigencia;
        private string anoMesTerminoVigencia;
        private string identificacaoEventoRerct;
        private string numeroRecibo;
        private string tipoInscricaoDeclarado;
        private string numeroInscricaoDeclarado;
        private string tipoInscricaoTitular;
        private string numeroInscricaoTitular;
        private string cpfBeneficiarioFinal;

        /// <summary>
        /// The expression-bodied accessors store and return the field directly. A value set to an
        /// empty string or to whitespace stays that way, and nothing strips separators from values
        /// such as Cnpj or CnpjPatrocinado before they are kept.
        /// </summary>
        public string Cnpj { get => cnpj; set => cnpj = value; }
        public string Situacao { get => situacao; set => situacao = value; }
        public string DataInicio { get => dataInicio; set => dataInicio = value; }
        public string DataFim { get => dataFim; set => dataFim = value; }
        public string Giin { get => giin; set => giin = value; }
        public string TipoNI { get => tipoNI; set => tipoNI = value; }
        public string NumeroIdentificacao { get => numeroIdentificacao; set => numeroIdentificacao = value; }
        public string CnpjPatrocinado { get => cnpjPatrocinado; set => cnpjPatrocinado = value; }
        public string TipoConsulta { get => tipoConsulta; set => tipoConsulta = value; }
        /// <summary>
        /// AnoMesInicioVigencia and AnoMesTerminoVigencia are independent strings, so nothing here
        /// checks that one comes before the other or that either has a particular layout.
        /// </summary>
        public string AnoMesInicioVigencia { get => anoMesInicioVigencia; set => anoMesInicioVigencia = value; }
        public string AnoMesTerminoVigencia { get => anoMesTerminoVigencia; set => anoMesTerminoVigencia = value; }
        public string IdentificacaoEventoRerct { get => identificacaoEventoRerct; set => identificacaoEventoRerct = value; }
        public string NumeroRecibo { get => numeroRecibo; set => numeroRecibo = value; }
        public string TipoInscricaoDeclarado { get => tipoInscricaoDeclarado; set => tipoInscricaoDeclarado = value; }
        public string NumeroInscricaoDeclarado { get => numeroInscricaoDeclarado; set => numeroInscricaoDeclarado = value; }
        public string TipoInscricaoTitular { get => tipoInscricaoTitular; set => tipoInscricaoTitular = value; }
        public string NumeroInscricaoTitular { get => numeroInscricaoTitular; set => numeroInscricaoTitular = value; }
        public string CpfBeneficiarioFinal { get => cpfBeneficiarioFinal; set => cpfBeneficiarioFinal = value; }
    }
}
