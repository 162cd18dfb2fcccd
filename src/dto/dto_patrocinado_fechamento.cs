/*
 * Holds seven string values behind pass-through properties, all null until set. IdFechmaneto is a
 * string held on this record, not a reference to a dto_fechamento object.
 */
namespace efinanceira.dto
{
    public class dto_patrocinado_fechamento
    {
        private string id;
        private string idFechmaneto;
        private string giin;
        private string cnpj;
        /// <summary>
        /// ContasAReportar has the same name and string type as on dto_fechamento. PatEncerrado and
        /// GiinEncerrado are also strings, so whatever they hold is interpreted by the caller.
        /// </summary>
        private string contasAReportar;
        private string patEncerrado;
        private string giinEncerrado;

        public string IdFechmaneto { get => idFechmaneto; set => idFechmaneto = value; }
        public string Giin { get => giin; set => giin = value; }
        public string Cnpj { get => cnpj; set => cnpj = value; }
        public string ContasAReportar { get => contasAReportar; set => contasAReportar = value; }
        public string PatEncerrado { get => patEncerrado; set => patEncerrado = value; }
        public string GiinEncerrado { get => giinEncerrado; set => giinEncerrado = value; }
        public string Id { get => id; set => id = value; }
    }
}
