/*
 * Holds one titular record: its id, declarant id, two codes, name, a CPF or CNPJ in one string,
 * and a Nif. Each is a private field behind a get/set property that stores values unchanged and
 * starts null.
 */
namespace efinanceira.dto
{
    using System.Web;

    /// <summary>
    /// Define a classe dto_titular
    /// </summary>
    public class dto_titular
    {
        string id;
        string id_declarante;
        string codigo;
        string codigo_aux;
        string nome;
        string cpfCnpj;
        string nif;
        public string Id
        {
            get => id;
            set => id = value;
        }
        public string Id_declarante
        {
            get => id_declarante;
            set => id_declarante = value;
        }
        public string Codigo
        {
            get => codigo;
            set => codigo = value;
        }
        public string Codigo_aux
        {
            get => codigo_aux;
            set => codigo_aux = value;
        }
        public string Nome
        {
            get => nome;
            set => nome = value;
        }
        /// <summary>
        /// CpfCnpj holds either kind of number in a single string. Nothing here records which kind
        /// it is or checks its length or digits.
        /// </summary>
        public string CpfCnpj
        {
            get => cpfCnpj;
            set => cpfCnpj = value;
        }
        public string Nif
        {
            get => nif;
            set => nif = value;
        }
    }
}
