/*
 * Holds a named entry with two identifier strings, Cpf and Nif, alongside the same Id,
 * Id_declarante, Codigo and Codigo_aux properties found in the other classes here.
 */
namespace efinanceira.dto
{
    public class dto_beneficiario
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




        private string nome;

        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        private string cpf;

        public string Cpf
        {
            get { return cpf; }
            set { cpf = value; }
        }

        /// <summary>
        /// Cpf and Nif are independent; both, one or neither may be set, since no rule here links
        /// them.
        /// </summary>
        private string nif;

        public string Nif
        {
            get { return nif; }
            set { nif = value; }
        }
    }
}
