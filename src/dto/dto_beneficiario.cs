/*
 * Keeps one record of seven strings behind public properties. Cpf and Nif are separate values,
 * nothing requires either one to be set, and an unset one reads back as null.
 */
namespace efinanceira.dto
{
    public class dto_beneficiario
    {
		private string id;
		private string id_declarante;
		private string codigo;
		private string codigo_aux;
		private string nome;
		private string cpf;
		private string nif;

		public string Id { get => id; set => id = value; }
		public string Id_declarante { get => id_declarante; set => id_declarante = value; }
		public string Codigo { get => codigo; set => codigo = value; }
		public string Codigo_aux { get => codigo_aux; set => codigo_aux = value; }
		public string Nome { get => nome; set => nome = value; }
		public string Cpf { get => cpf; set => cpf = value; }
		public string Nif { get => nif; set => nif = value; }
	}
}
