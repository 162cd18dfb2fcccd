/*
 * Holds one proprietário record tied to a declared party and a declarant. It carries identity
 * numbers with their country and type, name, birth date, address, the countries of address,
 * residence and nationality, a reportable marker, and the declared party's ids and name. The
 * members backed by private fields start null. The four auto-properties at the end start as empty
 * strings instead.
 */
using System.Web;

namespace efinanceira.dto
{
    public class dto_proprietario
    {
        string id;
        string codigo_aux;
        string codigo;
        string numnif;
        string paisnif;
        string tpni;
        string numni;
        string nome;
        string dtnasc;
        string endereco;
        string paisend;
        string paisres;
        string paisnac;
        string reportavel;
        string id_declarado;
        string nome_declarado;
        string id_declarante;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Codigo_aux
        {
            get { return codigo_aux; }
            set { codigo_aux = value; }
        }
        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }
        public string Numnif
        {
            get { return numnif; }
            set { numnif = value; }
        }
        public string Paisnif
        {
            get { return paisnif; }
            set { paisnif = value; }
        }
        public string Tpni
        {
            get { return tpni; }
            set { tpni = value; }
        }
        public string Numni
        {
            get { return numni; }
            set { numni = value; }
        }
        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        /// <summary>
        /// Dtnasc is a string, not a DateTime, so no parsing or range check happens here. Its
        /// format is whatever the caller stores.
        /// </summary>
        public string Dtnasc
        {
            get { return dtnasc; }
            set { dtnasc = value; }
        }
        public string Endereco
        {
            get { return endereco; }
            set { endereco = value; }
        }
        public string Paisend
        {
            get { return paisend; }
            set { paisend = value; }
        }
        public string Paisres
        {
            get { return paisres; }
            set { paisres = value; }
        }
        public string Paisnac
        {
            get { return paisnac; }
            set { paisnac = value; }
        }
        public string Reportavel
        {
            get { return reportavel; }
            set { reportavel = value; }
        }
        public string Id_declarado
        {
            get { return id_declarado; }
            set { id_declarado = value; }
        }
        public string Nome_declarado
        {
            get { return nome_declarado; }
            set { nome_declarado = value; }
        }
        public string Id_declarante
        {
            get { return id_declarante; }
            set { id_declarante = value; }
        }
    
        /// <summary>
        /// Tpprop, Motivo, Tpnome and Inddecpropcrs are initialised to empty strings, so unlike the
        /// properties above they are not null on a new instance. Code testing for a missing value
        /// has to check for empty here and for null above.
        /// </summary>
        public string Tpprop { get; set; } = "";
        public string Motivo { get; set; } = "";
        public string Tpnome { get; set; } = "";
        public string Inddecpropcrs { get; set; } = "";
    }
}
