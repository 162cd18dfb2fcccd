/*
 * Holds one record of twenty string values behind pass-through properties with no logic:
 * identifiers, a name, an address group, a single NIF set, and several indicator and type values.
 * Every value starts null and is stored exactly as given.
 */
using System;

namespace efinanceira.dto
{
    public class dto_declarante
    {
		private string id;
		private string codigo_aux;
		private string codigo;
		private string cnpj;
		private string giin;
		private string nome;
		private string endereco;
		private string municipio;
		private string uf;
		private string pais;
		/// <summary>
		/// Pais and Paisres are kept apart and never compared. Unlike dto_declarado, this class has
		/// no list form for Numnif, Paisnif and Tpnif, so each record holds only one such set.
		/// </summary>
		private string paisres;
		private string cep;
		private string categotia;
		private string numnif;
		private string paisnif;
		private string tpnif;
		/// <summary>
		/// IndicativoCRS and IndicativoFATCA are strings rather than booleans, so any text is
		/// accepted and an unset indicator reads null, not false. Code that tests them must handle
		/// null and whatever spellings the stored values use.
		/// </summary>
		private string indicativoCRS;
		private string indicativoFATCA;
		private string tipoEntidade;
		private string tipoEndereco;
		public String Id {
			get {
				return id;
			}

			set {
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

		public String Cnpj
		{
			get
			{
				return cnpj;
			}

			set
			{
				cnpj = value;
			}
		}

		public String Giin
		{
			get
			{
				return giin;
			}

			set
			{
				giin = value;
			}
		}

		public String Nome
		{
			get
			{
				return nome;
			}

			set
			{
				nome = value;
			}
		}

		public String Endereco
		{
			get
			{
				return endereco;
			}

			set
			{
				endereco = value;
			}
		}

		public String Municipio
		{
			get
			{
				return municipio;
			}

			set
			{
				municipio = value;
			}
		}

		public String Uf
		{
			get
			{
				return uf;
			}

			set
			{
				uf = value;
			}
		}

		public String Pais
		{
			get
			{
				return pais;
			}

			set
			{
				pais = value;
			}
		}

		public String Paisres
		{
			get
			{
				return paisres;
			}

			set
			{
				paisres = value;
			}
		}

		public String Cep
		{
			get
			{
				return cep;
			}

			set
			{
				cep = value;
			}
		}

		public string Categotia { get => categotia; set => categotia = value; }
		public string Numnif { get => numnif; set => numnif = value; }
		public string Paisnif { get => paisnif; set => paisnif = value; }
		public string Tpnif { get => tpnif; set => tpnif = value; }
		public string IndicativoCRS { get => indicativoCRS; set => indicativoCRS = value; }
		public string IndicativoFATCA { get => indicativoFATCA; set => indicativoFATCA = value; }
		public string TipoEntidade { get => tipoEntidade; set => tipoEntidade = value; }
		public string TipoEndereco { get => tipoEndereco; set => tipoEndereco = value; }
	}
}
