/*
 * Carries one flat record of string values through public properties, each backed by its own
 * private field, with no constructor and no logic. The values fall into groups: an identity and
 * code pair, a declarant reference with a name, a period, and three contact sets, one unsuffixed,
 * one marked by an R suffix and one by a respfin suffix. Nothing links the groups, so setting one
 * never changes another, and every value starts as null until a caller assigns it.
 */
using System;

namespace efinanceira.dto
{
    public class dto_abertura
    {
		/// <summary>
		/// Id, Codigo and Codigo_aux are separate strings. Nothing here derives one from another or
		/// keeps them in step, so a caller that changes one must update the others itself.
		/// </summary>
		private string id;
		private string codigo_aux;
		private string codigo;
		/// <summary>
		/// Nome_declrante is not looked up from Id_declarante here, so it holds whatever text was
		/// last assigned, even if that no longer matches the record the id refers to.
		/// </summary>
		private string id_declarante;
		private string nome_declrante;
		/// <summary>
		/// Semestre and Ano are text rather than numbers, so any value is accepted, numeric or not,
		/// and nothing rejects a semester outside its usual range.
		/// </summary>
		private string semestre;
		private string ano;
		private string cpf;
		private string nome;
		private string setor;
		/// <summary>
		/// Ddd, Telefone and Ramal are kept as strings, so leading zeros survive; converting them
		/// to a numeric type would drop them.
		/// </summary>
		private string ddd;
		private string telefone;
		private string ramal;
		private string logradouro;
		private string numero;
		private string complemento;
		private string bairro;
		private string cep;
		private string municipio;
		private string uf;
		/// <summary>
		/// The R-suffixed fields repeat only part of the contact set (Cpf, Setor, Ddd, Telefone,
		/// Ramal) and have no name or address of their own. They are filled and read independently
		/// of the unsuffixed ones.
		/// </summary>
		private string cpfR;
		private string setorR;
		private string dddR;
		private string telefoneR;
		private string ramalR;
		/// <summary>
		/// The respfin group repeats a full contact and address set and adds a mail value, but it
		/// has no complement field. Code that copies the first address group into this one has
		/// nothing to map Complemento to.
		/// </summary>
		private string cpfrespfin;
		private string nomerespfin;
		private string setorrespfin;
		private string dddrespfin;
		private string telerespfin;
		private string logradrespfin;
		private string numrespfin;
		private string bairrorespfin;
		private string ceprespfin;
		private string ufrespfin;
		private string municirespfin;
		private string mailrespfin;
		/// <summary>
		/// Previdencia and TipoPrevidencia are free text as well. No value in this class is
		/// restricted to a fixed set, so any flag or code convention is not enforced here.
		/// </summary>
		private string previdencia;
		private string tipoPrevidencia;
		/// <summary>
		/// Every property below is a plain pass-through: the getter returns the field and the
		/// setter stores the value unchanged, including null and empty strings.
		/// </summary>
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
		public String Id_declarante
		{
			get
			{
				return id_declarante;
			}

			set
			{
				id_declarante = value;
			}
		}
		public String Nome_declrante
		{
			get
			{
				return nome_declrante;
			}

			set
			{
				nome_declrante = value;
			}
		}
		public String Semestre
		{
			get
			{
				return semestre;
			}

			set
			{
				semestre = value;
			}
		}
		public String Ano
		{
			get
			{
				return ano;
			}

			set
			{
				ano = value;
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
		public String Setor
		{
			get
			{
				return setor;
			}

			set
			{
				setor = value;
			}
		}
		public String Ddd
		{
			get
			{
				return ddd;
			}

			set
			{
				ddd = value;
			}
		}
		public String Telefone
		{
			get
			{
				return telefone;
			}

			set
			{
				telefone = value;
			}
		}
		public String Ramal
		{
			get
			{
				return ramal;
			}

			set
			{
				ramal = value;
			}
		}
		public String Logradouro
		{
			get
			{
				return logradouro;
			}

			set
			{
				logradouro = value;
			}
		}
		public String Numero
		{
			get
			{
				return numero;
			}

			set
			{
				numero = value;
			}
		}
		public String Complemento
		{
			get
			{
				return complemento;
			}

			set
			{
				complemento = value;
			}
		}
		public String Bairro
		{
			get
			{
				return bairro;
			}

			set
			{
				bairro = value;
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
		public String CpfR
		{
			get
			{
				return cpfR;
			}

			set
			{
				cpfR = value;
			}
		}
		public String SetorR
		{
			get
			{
				return setorR;
			}

			set
			{
				setorR = value;
			}
		}
		public String DddR
		{
			get
			{
				return dddR;
			}

			set
			{
				dddR = value;
			}
		}
		public String TelefoneR
		{
			get
			{
				return telefoneR;
			}

			set
			{
				telefoneR = value;
			}
		}
		public String RamalR
		{
			get
			{
				return ramalR;
			}

			set
			{
				ramalR = value;
			}
		}
		public String Cpfrespfin
		{
			get
			{
				return cpfrespfin;
			}

			set
			{
				cpfrespfin = value;
			}
		}
		public String Nomerespfin
		{
			get
			{
				return nomerespfin;
			}

			set
			{
				nomerespfin = value;
			}
		}
		public String Setorrespfin
		{
			get
			{
				return setorrespfin;
			}

			set
			{
				setorrespfin = value;
			}
		}
		public String Dddrespfin
		{
			get
			{
				return dddrespfin;
			}

			set
			{
				dddrespfin = value;
			}
		}
		public String Telerespfin
		{
			get
			{
				return telerespfin;
			}

			set
			{
				telerespfin = value;
			}
		}
		public String Logradrespfin
		{
			get
			{
				return logradrespfin;
			}

			set
			{
				logradrespfin = value;
			}
		}
		public String Numrespfin
		{
			get
			{
				return numrespfin;
			}

			set
			{
				numrespfin = value;
			}
		}
		public String Bairrorespfin
		{
			get
			{
				return bairrorespfin;
			}

			set
			{
				bairrorespfin = value;
			}
		}
		public String Ceprespfin
		{
			get
			{
				return ceprespfin;
			}

			set
			{
				ceprespfin = value;
			}
		}
		public String Ufrespfin
		{
			get
			{
				return ufrespfin;
			}

			set
			{
				ufrespfin = value;
			}
		}
		public String Municirespfin
		{
			get
			{
				return municirespfin;
			}

			set
			{
				municirespfin = value;
			}
		}
		public String Mailrespfin
		{
			get
			{
				return mailrespfin;
			}

			set
			{
				mailrespfin = value;
			}
		}
		public String Previdencia
		{
			get
			{
				return previdencia;
			}

			set
			{
				previdencia = value;
			}
		}
		public String TipoPrevidencia
		{
			get
			{
				return tipoPrevidencia;
			}

			set
			{
				tipoPrevidencia = value;
			}
		}
		/// <summary>
		/// The cnpj field is declared after the properties, which C# allows. It starts null like
		/// the rest and is reached only through Cnpj.
		/// </summary>
		private string cnpj;
		public string Cnpj { get => cnpj; set => cnpj = value; }

	}
}
