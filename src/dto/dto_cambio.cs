/*
 * Carries one record of strings and three double totals, with GeradoXML, Xml and IdEvento kept
 * alongside the data fields. Every property is a pass-through, so the class does not build, parse
 * or check the Xml text. GeradoXML is a string whose values are not limited to any set here.
 */
using System;

namespace efinanceira.dto
{
    public class dto_cambio
    {
		private string id;
		private string codigo_aux;
		private string codigo;
		private string id_declarado;
		private string nome_declarado;
		private string anomes;
		private string numprocjud;
		private string numvara;
		private string numsecao;
		private string numsubsecao;
		/// <summary>
		/// Dtconcessao and Dtcassacao are text, so their format is whatever the caller stores.
		/// Nothing here checks that one falls before the other or that either is present.
		/// </summary>
		private string dtconcessao;
		private string dtcassacao;
		/// <summary>
		/// The totals default to 0.0 and are never summed or cross-checked, so an unset purchase
		/// total cannot be told apart from a real zero using this object alone.
		/// </summary>
		private double totalcompra;
		private double totalvenda;
		private double totaltransf;
		private string id_declarante;
		private string geradoXML;
		private string xml;
		private string idEvento;

		public string Id {
			get {
				return id;
			}
			set {
				id = value;
			}
		}
		public string Codigo_aux {
			get {
				return codigo_aux;
			}
			set {
				codigo_aux = value;
			}
		}
		public string Codigo
		{
			get {
				return codigo;
			}
			set {
				codigo = value;
			}
		}
		public string Id_declarado
		{
			get {
				return id_declarado;
			}
			set {
				id_declarado = value;
			}
		}
		public string Nome_declarado
		{
			get {
				return nome_declarado;
			}
			set {
				nome_declarado = value;
			}
		}
		public string Anomes
		{
			get {
				return anomes;
			}
			set {
				anomes = value;
			}
		}
		public string Numprocjud
		{
			get {
				return numprocjud;
			}
			set {
				numprocjud = value;
			}
		}
		public string Numvara
		{
			get {
				return numvara;
			}
			set {
				numvara = value;
			}
		}
		public string Numsecao
		{
			get {
				return numsecao;
			}
			set {
				numsecao = value;
			}
		}
		public string Numsubsecao
		{
			get {
				return numsubsecao;
			}
			set {
				numsubsecao = value;
			}
		}
		public string Dtconcessao
		{
			get {
				return dtconcessao;
			}
			set {
				dtconcessao = value;
			}
		}
		public string Dtcassacao
		{
			get {
				return dtcassacao;
			}
			set {
				dtcassacao = value;
			}
		}
		public Double Totalcompra
		{
			get {
				return totalcompra;
			}
			set {
				totalcompra = value;
			}
		}
		public Double Totalvenda
		{
			get {
				return totalvenda;
			}
			set {
				totalvenda = value;
			}
		}
		public Double Totaltransf
		{
			get {
				return totaltransf;
			}
			set {
				totaltransf = value;
			}
		}
		public string Id_declarante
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
		public string GeradoXML { get => geradoXML; set => geradoXML = value; }
		public string Xml { get => xml; set => xml = value; }
		public string IdEvento { get => idEvento; set => idEvento = value; }
	}
}
