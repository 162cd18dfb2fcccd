/*
 * Holds eighteen string fields behind pass-through properties that start as null, plus four
 * auto-properties that start as an empty string. Nothing is validated or converted, so values such
 * as Cnpj, Cep and Numnif have whatever format the caller assigns.
 */
namespace efinanceira.dto
{
    public class dto_patrocinado
    {
        private string id;
        private string codigo_aux;
        private string codigo;
        /// <summary>
        /// Id_declarante and Nome_declrante are plain strings set by the caller, not a link to a
        /// dto_declarante object.
        /// </summary>
        private string id_declarante;
        private string nome_declrante;
        private string cnpj;
        private string giin;
        private string nome;
        private string endereco;
        private string municipio;
        private string uf;
        private string pais;
        private string paisres;
        private string cep;
        /// <summary>
        /// The field list matches dto_declarante except for the added Id_declarante and
        /// Nome_declrante, and for Categoria and Tiponif, where dto_declarante uses Categotia and
        /// Tpnif. Name-based copying between the two classes will miss those two.
        /// </summary>
        private string categoria;
        private string numnif;
        private string paisnif;
        private string tiponif;

        public string Id { get => id; set => id = value; }
        public string Codigo_aux { get => codigo_aux; set => codigo_aux = value; }
        public string Codigo { get => codigo; set => codigo = value; }
        public string Id_declarante { get => id_declarante; set => id_declarante = value; }
        public string Nome_declrante { get => nome_declrante; set => nome_declrante = value; }
        public string Cnpj { get => cnpj; set => cnpj = value; }
        public string Giin { get => giin; set => giin = value; }
        public string Nome { get => nome; set => nome = value; }
        public string Endereco { get => endereco; set => endereco = value; }
        public string Municipio { get => municipio; set => municipio = value; }
        public string Uf { get => uf; set => uf = value; }
        public string Pais { get => pais; set => pais = value; }
        public string Paisres { get => paisres; set => paisres = value; }
        public string Cep { get => cep; set => cep = value; }
        public string Categoria { get => categoria; set => categoria = value; }
        public string Numnif { get => numnif; set => numnif = value; }
        public string Paisnif { get => paisnif; set => paisnif = value; }
        public string Tiponif { get => tiponif; set => tiponif = value; }
    
        /// <summary>
        /// Reportarcrs and Reportarfatca have the same names and empty-string default as on
        /// dto_fechamento.
        /// </summary>
        public string Reportarcrs { get; set; } = "";
        public string Reportarfatca { get; set; } = "";
        public string Tiponome { get; set; } = "";
        public string Tipoendereco { get; set; } = "";
    }
}
