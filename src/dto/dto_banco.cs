/*
 * Stores seven string values for one record through expression-bodied properties over private
 * fields, with no behaviour. Each value starts null, and Id_declarante is only a stored string
 * that is not checked against any other record.
 */
namespace efinanceira.dto
{
    public class dto_banco
    {
		private string id;
		private string id_declarante;
		private string codigo;
		private string codigo_aux;
		private string nomeBanco;
		private string paisOrigem;
		private string bicBanco;

		public string Id { get => id; set => id = value; }
		public string Id_declarante { get => id_declarante; set => id_declarante = value; }
		public string Codigo { get => codigo; set => codigo = value; }
		public string Codigo_aux { get => codigo_aux; set => codigo_aux = value; }
		public string NomeBanco { get => nomeBanco; set => nomeBanco = value; }
		public string PaisOrigem { get => paisOrigem; set => paisOrigem = value; }
		public string BicBanco { get => bicBanco; set => bicBanco = value; }
	}
}
