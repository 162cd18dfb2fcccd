/*
 * Holds one query result as eight string properties with plain get and set, and none of them is
 * parsed.
 */
namespace efinanceira.entidades
{
    public class consulta
    {
        private string cnpj;

        public string Cnpj
        {
            get { return cnpj; }
            set { cnpj = value; }
        }
        private string situacao;

        public string Situacao
        {
            get { return situacao; }
            set { situacao = value; }
        }
        /// <summary>
        /// DataInicio and DataFim are strings, so nothing checks that either is a valid date or
        /// that the start comes before the end.
        /// </summary>
        private string dataInicio;

        public string DataInicio
        {
            get { return dataInicio; }
            set { dataInicio = value; }
        }
        private string dataFim;

        public string DataFim
        {
            get { return dataFim; }
            set { dataFim = value; }
        }
        private string giin;

        public string Giin
        {
            get { return giin; }
            set { giin = value; }
        }
        /// <summary>
        /// TipoNI and NumeroIdentificacao are independent; the type is not used to validate the
        /// number.
        /// </summary>
        private string tipoNI;

        public string TipoNI
        {
            get { return tipoNI; }
            set { tipoNI = value; }
        }
        private string numeroIdentificacao;

        public string NumeroIdentificacao
        {
            get { return numeroIdentificacao; }
            set { numeroIdentificacao = value; }
        }
        /// <summary>
        /// CnpjPatrocinado is separate from Cnpj and may stay null while Cnpj is set.
        /// </summary>
        private string cnpjPatrocinado;

        public string CnpjPatrocinado
        {
            get { return cnpjPatrocinado; }
            set { cnpjPatrocinado = value; }
        }

      
    }
}
