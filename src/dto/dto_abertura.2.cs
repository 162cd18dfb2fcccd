/*
 * Holds one record's worth of text values in a flat property bag. Every member is a private string
 * field paired with a public property that returns it and stores whatever is assigned, unchanged.
 * No constructor, validation, trimming or formatting happens here, so readers get exactly what
 * callers set, including null or an empty string. Every property reads as null until assigned. The
 * fields fall into groups by name: unsuffixed contact and address fields, a parallel set ending in
 * R, and a longer set ending in respfin, each stored on its own.
 */
namespace efinanceira.dto
{
    /// <summary>
    /// The class only stores values, so any rule about which properties must be filled, or in what
    /// format, has to be enforced by the code that fills or reads an instance.
    /// </summary>
    public class dto_abertura
    {
        /// <summary>
        /// Id, Codigo_aux and Codigo are three separate strings; setting one never changes the
        /// others, so callers must keep them consistent themselves.
        /// </summary>
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        private string codigo_aux;

        public string Codigo_aux
        {
            get { return codigo_aux; }
            set { codigo_aux = value; }
        }


        private string codigo;

        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }

        /// <summary>
        /// Id_declarante and Nome_declrante are independent; nothing ties a name to the identifier
        /// stored with it.
        /// </summary>
        private string id_declarante;

        public string Id_declarante
        {
            get { return id_declarante; }
            set { id_declarante = value; }
        }
        private string nome_declrante;

        public string Nome_declrante
        {
            get { return nome_declrante; }
            set { nome_declrante = value; }
        }
      
        /// <summary>
        /// Semestre and Ano are kept as text, so a value such as "2" or "2015" is never parsed or
        /// range-checked; comparing instances by these properties compares strings, where "10"
        /// sorts before "9".
        /// </summary>
        private string semestre;

        public string Semestre
        {
            get { return semestre; }
            set { semestre = value; }
        }

        private string ano;

        public string Ano
        {
            get { return ano; }
            set { ano = value; }
        }

        /// <summary>
        /// Cpf is stored exactly as given, so a value with punctuation and one without are
        /// different strings to any comparison.
        /// </summary>
        private string cpf;

        public string Cpf
        {
            get { return cpf; }
            set { cpf = value; }
        }
        private string nome;

        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        private string setor;

        public string Setor
        {
            get { return setor; }
            set { setor = value; }
        }
        /// <summary>
        /// Ddd, Telefone and Ramal are three separate pieces; this class never joins them into one
        /// number.
        /// </summary>
        private string ddd;

        public string Ddd
        {
            get { return ddd; }
            set { ddd = value; }
        }
        private string telefone;

        public string Telefone
        {
            get { return telefone; }
            set { telefone = value; }
        }
        private string ramal;

        public string Ramal
        {
            get { return ramal; }
            set { ramal = value; }
        }
        private string logradouro;

        public string Logradouro
        {
            get { return logradouro; }
            set { logradouro = value; }
        }
        private string numero;

        public string Numero
        {
            get { return numero; }
            set { numero = value; }
        }
        private string complemento;

        public string Complemento
        {
            get { return complemento; }
            set { complemento = value; }
        }

        private string bairro;

        public string Bairro
        {
            get { return bairro; }
            set { bairro = value; }
        }
        private string cep;

        public string Cep
        {
            get { return cep; }
            set { cep = value; }
        }
        private string municipio;

        public string Municipio
        {
            get { return municipio; }
            set { municipio = value; }
        }
        private string uf;

        public string Uf
        {
            get { return uf; }
            set { uf = value; }
        }
        /// <summary>
        /// The R-suffixed properties mirror Cpf, Setor, Ddd, Telefone and Ramal with their own
        /// backing fields, so assigning one group leaves the other untouched.
        /// </summary>
        private string cpfR;

        public string CpfR
        {
            get { return cpfR; }
            set { cpfR = value; }
        }
        private string setorR;

        public string SetorR
        {
            get { return setorR; }
            set { setorR = value; }
        }
        private string dddR;

        public string DddR
        {
            get { return dddR; }
            set { dddR = value; }
        }
        private string telefoneR;

        public string TelefoneR
        {
            get { return telefoneR; }
            set { telefoneR = value; }
        }

        private string ramalR;

        public string RamalR
        {
            get { return ramalR; }
            set { ramalR = value; }
        }
      
        /// <summary>
        /// The respfin properties are another independent set covering identity, phone, address and
        /// mail; unlike the unsuffixed address, this group has no complement or extension field.
        /// </summary>
        private string cpfrespfin;

        public string Cpfrespfin
        {
            get { return cpfrespfin; }
            set { cpfrespfin = value; }
        }
      
        private string nomerespfin;

        public string Nomerespfin
        {
            get { return nomerespfin; }
            set { nomerespfin = value; }
        }
       
        private string setorrespfin;

        public string Setorrespfin
        {
            get { return setorrespfin; }
            set { setorrespfin = value; }
        }
      
        private string dddrespfin;

        public string Dddrespfin
        {
            get { return dddrespfin; }
            set { dddrespfin = value; }
        }
      
        private string telerespfin;

        public string Telerespfin
        {
            get { return telerespfin; }
            set { telerespfin = value; }
        }
      
        private string logradrespfin;

        public string Logradrespfin
        {
            get { return logradrespfin; }
            set { logradrespfin = value; }
        }
      
        private string numrespfin;

        public string Numrespfin
        {
            get { return numrespfin; }
            set { numrespfin = value; }
        }
       
        private string bairrorespfin;

        public string Bairrorespfin
        {
            get { return bairrorespfin; }
            set { bairrorespfin = value; }
        }

       
        private string ceprespfin;

        public string Ceprespfin
        {
            get { return ceprespfin; }
            set { ceprespfin = value; }
        }

        private string ufrespfin;

        public string Ufrespfin
        {
            get { return ufrespfin; }
            set { ufrespfin = value; }
        }
       
        private string municirespfin;

        public string Municirespfin
        {
            get { return municirespfin; }
            set { municirespfin = value; }
        }
       
        private string mailrespfin;

        public string Mailrespfin
        {
            get { return mailrespfin; }
            set { mailrespfin = value; }
        }

        /// <summary>
        /// Previdencia and TipoPrevidencia are plain strings; the class does not restrict them to
        /// any set of values.
        /// </summary>
        private string previdencia;

        public string Previdencia
        {
            get { return previdencia; }
            set { previdencia = value; }
        }

        private string tipoPrevidencia;

        public string TipoPrevidencia
        {
            get { return tipoPrevidencia; }
            set { tipoPrevidencia = value; }
        }

        /// <summary>
        /// Cnpj is separate from Cpf and CpfR, and nothing here requires that only one of them be
        /// set.
        /// </summary>
        private string cnpj;

        public string Cnpj
        {
            get { return cnpj; }
            set { cnpj = value; }
        }




    }
}
