/*
 * Holds one record of mixed values, with string identifiers and a year-month string alongside four
 * double amounts, each behind a public property with no logic. The doubles start at 0.0, so an
 * amount that was never set reads back the same as one explicitly set to zero.
 */
using System;

namespace efinanceira.dto
{
    public class dto_aplicacao
    {
		private string id;
		private string codigo_aux;
		private string codigo;
		private string id_previdencia;
		/// <summary>
		/// The four amounts are independent. Nothing here checks that Valpartpf and Valpartpj add
		/// up to Valtotcontri or to any other total, so any such rule has to be applied by the
		/// caller.
		/// </summary>
		private double valtotcontri;
		private double valtotmanu;
		private double valpartpf;
		private double valpartpj;
		private string cnpjpart;
		private string anomes;
		private string id_declarante;

		public String Id
		{
			get
			{
				return id;
			}

			set
			{
				id = value;
			}
		}
		public String Codigo_aux
		{
			get
			{
				return codigo_aux;
			}

			set
			{
				codigo_aux = value;
			}
		}
		public String Codigo
		{
			get
			{
				return codigo;
			}

			set
			{
				codigo = value;
			}
		}
		public String Id_previdencia
		{
			get
			{
				return id_previdencia;
			}

			set
			{
				id_previdencia = value;
			}
		}
		public Double Valtotcontri
		{
			get
			{
				return valtotcontri;
			}

			set
			{
				valtotcontri = value;
			}
		}
		public Double Valtotmanu
		{
			get
			{
				return valtotmanu;
			}

			set
			{
				valtotmanu = value;
			}
		}
		public Double Valpartpf
		{
			get
			{
				return valpartpf;
			}

			set
			{
				valpartpf = value;
			}
		}
		public Double Valpartpj
		{
			get
			{
				return valpartpj;
			}

			set
			{
				valpartpj = value;
			}
		}
		public String Cnpjpart
		{
			get
			{
				return cnpjpart;
			}

			set
			{
				cnpjpart = value;
			}
		}

		public string Anomes { get => anomes; set => anomes = value; }
		public string Id_declarante { get => id_declarante; set => id_declarante = value; }
	}
}
