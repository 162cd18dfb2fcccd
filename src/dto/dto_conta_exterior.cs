/*
 * Stores one record that refers to two other records by string ids, each paired with a name copy:
 * Id_declarado with Nome_declarado, and Id_banco with Nome_banco. It also holds an account type,
 * an account number, an amount and a currency. The names are not derived from the ids here, so
 * they keep whatever was last assigned. Valor is a double that starts at 0.0 and is not tied to
 * Moeda in any way.
 */
namespace efinanceira.dto
{
    public class dto_conta_exterior
    {
		private string id;
		private string id_declarante;
		private string codigo;
		private string codigo_aux;
		private string id_declarado;
		private string nome_declarado;
		private string id_banco;
		private string nome_banco;
		private string tipoconta;
		private string numeroconta;
		private double valor;
		private string moeda;

		public string Id { get => id; set => id = value; }
		public string Id_declarante { get => id_declarante; set => id_declarante = value; }
		public string Codigo { get => codigo; set => codigo = value; }
		public string Codigo_aux { get => codigo_aux; set => codigo_aux = value; }
		public string Id_declarado { get => id_declarado; set => id_declarado = value; }
		public string Nome_declarado { get => nome_declarado; set => nome_declarado = value; }
		public string Id_banco { get => id_banco; set => id_banco = value; }
		public string Nome_banco { get => nome_banco; set => nome_banco = value; }
		public string Tipoconta { get => tipoconta; set => tipoconta = value; }
		public string Numeroconta { get => numeroconta; set => numeroconta = value; }
		public double Valor { get => valor; set => valor = value; }
		public string Moeda { get => moeda; set => moeda = value; }
	}
}
