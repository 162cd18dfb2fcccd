/*
 * Stores four key strings and three descriptive strings as pass-through properties with no
 * validation and no default other than null.
 */
namespace efinanceira.dto
{
    public class dto_banco
    {
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string id_declarante;

        public string Id_declarante
        {
            get { return id_declarante; }
            set { id_declarante = value; }
        }
        private string codigo;

        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }
        private string codigo_aux;

        public string Codigo_aux
        {
            get { return codigo_aux; }
            set { codigo_aux = value; }
        }



        /// <summary>
        /// NomeBanco, PaisOrigem and BicBanco are kept exactly as assigned; nothing normalises case
        /// or length, so two spellings of the same value stay different strings.
        /// </summary>
        private string nomeBanco;

        public string NomeBanco
        {
            get { return nomeBanco; }
            set { nomeBanco = value; }
        }
        private string paisOrigem;

        public string PaisOrigem
        {
            get { return paisOrigem; }
            set { paisOrigem = value; }
        }

        private string bicBanco;

        public string BicBanco
        {
            get { return bicBanco; }
            set { bicBanco = value; }
        }
    }
}
