/*
 * Holds one record of string identifiers and codes plus five double amounts, each behind a
 * pass-through property. Strings start null and doubles start at 0.0, and nothing here validates,
 * rounds or derives any value.
 */
using System;

namespace efinanceira.dto
{
    public class dto_beneficio
    {
		private string id;
		private string codigo_aux;
		private string codigo;
		private string id_previdencia;
		private string cpf;
		private string codrec;
		/// <summary>
		/// The amounts are stored separately and never derived from one another. For example, if a
		/// caller sets Valbruto to 100 and Valiirf to 15 but never sets Valliqui, Valliqui still
		/// reads 0.
		/// </summary>
		private double valmensalini;
		private double valbruto;
		private double valliqui;
		private double valiirf;
		private double aliqirrf;
		/// <summary>
		/// Mesparc and Prazo are strings, so values that look numeric are never checked to be
		/// numbers or to be positive.
		/// </summary>
		private string mesparc;
		private string prazo;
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

		public String Cpf
		{
			get
			{
				return cpf;
			}

			set
			{
				cpf = value;
			}
		}

		public String Codrec
		{
			get
			{
				return codrec;
			}

			set
			{
				codrec = value;
			}
		}

		public Double Valmensalini
		{
			get
			{
				return valmensalini;
			}

			set
			{
				valmensalini = value;
			}
		}

		public Double Valbruto
		{
			get
			{
				return valbruto;
			}

			set
			{
				valbruto = value;
			}
		}

		public Double Valliqui
		{
			get
			{
				return valliqui;
			}

			set
			{
				valliqui = value;
			}
		}

		public Double Valiirf
		{
			get
			{
				return valiirf;
			}

			set
			{
				valiirf = value;
			}
		}

		public Double Aliqirrf
		{
			get
			{
				return aliqirrf;
			}

			set
			{
				aliqirrf = value;
			}
		}

		public String Mesparc
		{
			get
			{
				return mesparc;
			}

			set
			{
				mesparc = value;
			}
		}

		public String Prazo
		{
			get
			{
				return prazo;
			}

			set
			{
				prazo = value;
			}
		}

		public string Anomes { get => anomes; set => anomes = value; }
		public string Id_declarante { get => id_declarante; set => id_declarante = value; }
	}
}
