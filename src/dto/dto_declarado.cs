/*
 * Defines a main record of string values plus three small detail types, and gives the main record
 * one list for each detail type. The scalar properties are pass-throughs with null defaults. The
 * list properties create an empty list the first time they are read, so callers can add entries
 * without allocating a list first. The single NIF and country fields on the main record are stored
 * separately from the list entries, and this code never keeps them in step.
 */
using System;
using System.Collections.Generic;

namespace efinanceira.dto
{
    public class dto_declarado
    {
		private string id;
		private string codigo_aux;
		private string codigo;
		private string id_declarante;
		private string nome_declrante;
		/// <summary>
		/// Tpni, Numni, Numnif, Paisnif and Tpnif are all free text. Nothing checks that a type
		/// value matches its number or that a country value has a given form.
		/// </summary>
		private string tpni;
		private string numni;
		private string tpdeclarado;
		private string numnif;
		private string paisnif;
		private string nome;
		/// <summary>
		/// Dtnasc is a string, so its format is whatever the caller stores, and it is never parsed
		/// or range-checked here.
		/// </summary>
		private string dtnasc;
		private string endereco;
		private string paisend;
		private string paisres;
		private string paisnac;
		private string tppartsoc;
		private string tpnif;
		private string motivonotin;
		private string inddecpropcrs;
		private string tpnome;
		public String Id {
			get {
				return id;
			}

			set {
				id = value;
			}
		}
		public String Codigo_aux {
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
		public String Tpni
		{
			get
			{
				return tpni;
			}

			set
			{
				tpni = value;
			}
		}
		public String Numni
		{
			get
			{
				return numni;
			}

			set
			{
				numni = value;
			}
		}
		public String Tpdeclarado
		{
			get
			{
				return tpdeclarado;
			}

			set
			{
				tpdeclarado = value;
			}
		}
		public String Numnif
		{
			get
			{
				return numnif;
			}

			set
			{
				numnif = value;
			}
		}
		public String Paisnif
		{
			get
			{
				return paisnif;
			}

			set
			{
				paisnif = value;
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
		public String Dtnasc
		{
			get
			{
				return dtnasc;
			}

			set
			{
				dtnasc = value;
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
		public String Paisend
		{
			get
			{
				return paisend;
			}

			set
			{
				paisend = value;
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
		public String Paisnac
		{
			get
			{
				return paisnac;
			}

			set
			{
				paisnac = value;
			}
		}

		public string Tppartsoc { get => tppartsoc; set => tppartsoc = value; }
		public string Tpnif { get => tpnif; set => tpnif = value; }
		public string Motivonotin { get => motivonotin; set => motivonotin = value; }
		public string Inddecpropcrs { get => inddecpropcrs; set => inddecpropcrs = value; }
		public string Tpnome { get => tpnome; set => tpnome = value; }

		//lista detalhes

		private List<dto_nif> _nifList;
		/// <summary>
		/// The getter allocates on first read, so NifList never returns null. Even after NifList =
		/// null, the next read creates and returns a fresh empty list, and the entries held before
		/// are no longer reachable through this property.
		/// </summary>
		public List<dto_nif> NifList { 
			get 
			{
				if (_nifList == null) _nifList = new List<dto_nif>();
				return _nifList; 
			}
			// The setter stores the caller's list reference itself. Later changes made through
			// that reference show up here, and changes made here show up there.
			set { 
				_nifList = value; 
			}
		}

		private List<dto_paisresid> _paisResidList;
		/// <summary>
		/// This list uses the same lazy pattern, so a Count of 0 means no entries were added, not
		/// that the list is missing.
		/// </summary>
		public List<dto_paisresid> PaisResidList { 
			get 
			{
				if (_paisResidList == null) _paisResidList = new List<dto_paisresid>();
				return _paisResidList; 
			}
			set { 
				_paisResidList = value; 
			}
		}

		private List<dto_paisnacionalidade> _paisNacionalidadeList;
		public List<dto_paisnacionalidade> PaisNacionalidadeList {
			get 
			{
				if (_paisNacionalidadeList == null) _paisNacionalidadeList = new List<dto_paisnacionalidade>();
				return _paisNacionalidadeList; 
			}
			set { _paisNacionalidadeList = value; }
		}
	}

	/// <summary>
	/// Id_declarado is a plain string. Nothing in these classes ties it to the Id of the
	/// dto_declarado whose list holds the entry, so keeping the two equal is left to whoever fills
	/// the list.
	/// </summary>
	public class dto_nif
    {
		private string id;
		private string id_declarado;
		private string numeronif;
		private string paisnif;
		private string tpnif;
		private string motivonotinreasonb;
		public string Id {
			get {
				return id;
			}

			set {
				id = value;
			}
		}
		public string Id_declarado {
			get {
				return id_declarado;
			}
			set {
				id_declarado = value;
			}
		}
		public string Numeronif {
			get {
				return numeronif;
			}
			set {
				numeronif = value;
			}
		}
		public string Paisnif {
			get {
				return paisnif;
			}
			set {
				paisnif = value;
			}
		}
		public string Tpnif {
			get {
				return tpnif;
			}
			set {
				tpnif = value;
			}
		}
		public string Motivonotinreasonb {
			get {
				return motivonotinreasonb;
			}
			set {
				motivonotinreasonb = value;
			}
		}
	}

	/// <summary>
	/// Each entry holds one country value. List does not filter duplicates, so the same country can
	/// appear more than once in PaisNacionalidadeList.
	/// </summary>
	public class dto_paisnacionalidade
    {
		private string id;
		private string id_declarado;
		private string pais;
		public string Id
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
		public string Id_declarado {
			get {
				return id_declarado;
			}

			set {
				id_declarado = value;
			}
		}
		public string Pais {
			get {
				return pais;
			}
			set {
				pais = value;
			}
		}
	}
	/// <summary>
	/// This type has the same fields as dto_paisnacionalidade but is a distinct type, so its
	/// entries cannot be added to the other type's list.
	/// </summary>
	public class dto_paisresid
    {
		private string id;
		private string id_declarado;
		private string pais;
        public string Id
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
        public string Id_declarado {
			get {
				return id_declarado;
			}

			set {
				id_declarado = value;
			}
		}
		public string Pais {
			get {
				return pais;
			}
			set {
				pais = value;
			}
		}
	}
}
