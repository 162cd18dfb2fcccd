/*
 * Holds one record of text keys, dates held as strings, three double totals and two XML-related
 * strings, all as plain pass-through properties. Both a declarado id and name pair and an
 * Id_declarante are stored, as independent values.
 */
namespace efinanceira.dto
{
    public class dto_cambio
    {

        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string codigo_aux;

        public string Codigo_aux
        {
            get { return codigo_aux; }
            set { codigo_aux = value; }
        }

       
        private string codigo;

        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }
        private string id_declarado;

        public string Id_declarado
        {
            get { return id_declarado; }
            set { id_declarado = value; }
        }
        private string nome_declarado;

        public string Nome_declarado
        {
            get { return nome_declarado; }
            set { nome_declarado = value; }
        }
        private string anomes;

        public string Anomes
        {
            get { return anomes; }
            set { anomes = value; }
        }
        /// <summary>
        /// Numprocjud, Numvara, Numsecao and Numsubsecao are kept as text, so leading zeros such as
        /// "007" survive where a numeric type would drop them.
        /// </summary>
        private string numprocjud;

        public string Numprocjud
        {
            get { return numprocjud; }
            set { numprocjud = value; }
        }
        private string numvara;

        public string Numvara
        {
            get { return numvara; }
            set { numvara = value; }
        }
        private string numsecao;

        public string Numsecao
        {
            get { return numsecao; }
            set { numsecao = value; }
        }
        private string numsubsecao;

        public string Numsubsecao
        {
            get { return numsubsecao; }
            set { numsubsecao = value; }
        }
        /// <summary>
        /// Dtconcessao and Dtcassacao are strings, so no date parsing or ordering check happens
        /// here; "31/12" and "12/31" are both accepted, and comparing them sorts by characters, not
        /// by date.
        /// </summary>
        private string dtconcessao;

        public string Dtconcessao
        {
            get { return dtconcessao; }
            set { dtconcessao = value; }
        }
        private string dtcassacao;

        public string Dtcassacao
        {
            get { return dtcassacao; }
            set { dtcassacao = value; }
        }
        /// <summary>
        /// The three totals default to 0 and are set independently; none is summed from the others.
        /// </summary>
        private double totalcompra;

        public double Totalcompra
        {
            get { return totalcompra; }
            set { totalcompra = value; }
        }

        private double  totalvenda;

        public double Totalvenda
        {
            get { return totalvenda; }
            set { totalvenda = value; }
        }

        private double totaltransf  ;

        public double Totaltransf
        {
            get { return totaltransf; }
            set { totaltransf = value; }
        }
        private string id_declarante;

        public string Id_declarante
        {
            get { return id_declarante; }
            set { id_declarante = value; }
        }
        /// <summary>
        /// GeradoXML is a string, not a bool, so whatever flag value a caller uses is compared as
        /// text.
        /// </summary>
        private string geradoXML;

        public string GeradoXML
        {
            get { return geradoXML; }
            set { geradoXML = value; }
        }

        /// <summary>
        /// Xml holds whatever text is assigned, with no parsing or size limit; IdEvento is stored
        /// separately and is not read from it.
        /// </summary>
        private string xml;

        public string Xml
        {
            get { return xml; }
            set { xml = value; }
        }

        private string idEvento;

        public string IdEvento
        {
            get { return idEvento; }
            set { idEvento = value; }
        }


    }
}
