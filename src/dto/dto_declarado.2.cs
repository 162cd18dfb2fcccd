/*
 * Holds one record of sixteen string values, each behind a property that reads and writes its
 * private field directly, with no validation, trimming or conversion. No constructor or
 * initializer sets anything, so every property is null until a caller assigns it.
 */
namespace efinanceira.dto
{
    public class dto_declarado
    {
        private string id;
        private string codigo_aux;
        private string codigo;
        /// <summary>
        /// Id_declarante and Nome_declrante are plain strings stored next to this record's own Id.
        /// The class does not check that they agree with any other object.
        /// </summary>
        private string id_declarante;
        private string nome_declrante;
        private string tpni;
        private string numni;
        private string tpdeclarado;
        private string numnif;
        private string paisnif;
        private string nome;
        /// <summary>
        /// Dtnasc is kept as a string, so its format is whatever the caller writes, and no date
        /// parsing happens here.
        /// </summary>
        private string dtnasc;
        private string endereco;
        private string paisend;
        private string paisres;
        private string paisnac;

        public string Id { get => id; set => id = value; }
        public string Codigo_aux { get => codigo_aux; set => codigo_aux = value; }
        public string Codigo { get => codigo; set => codigo = value; }
        public string Id_declarante { get => id_declarante; set => id_declarante = value; }
        public string Nome_declrante { get => nome_declrante; set => nome_declrante = value; }
        public string Tpni { get => tpni; set => tpni = value; }
        public string Numni { get => numni; set => numni = value; }
        public string Tpdeclarado { get => tpdeclarado; set => tpdeclarado = value; }
        public string Numnif { get => numnif; set => numnif = value; }
        public string Paisnif { get => paisnif; set => paisnif = value; }
        public string Nome { get => nome; set => nome = value; }
        public string Dtnasc { get => dtnasc; set => dtnasc = value; }
        public string Endereco { get => endereco; set => endereco = value; }
        public string Paisend { get => paisend; set => paisend = value; }
        public string Paisres { get => paisres; set => paisres = value; }
        public string Paisnac { get => paisnac; set => paisnac = value; }
    }
}
