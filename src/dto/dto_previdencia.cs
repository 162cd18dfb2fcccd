/*
 * Holds one previdência record for a declared party in a year-month: identifiers and names,
 * process and proposal numbers, product and plan types, four balance amounts, a taxation option, a
 * generated XML string with its flag and event id, and closed-plan details. All members are
 * private fields behind get/set properties that store values unchanged. The strings start null and
 * the four doubles start at 0.0.
 */
using System.Web;

namespace efinanceira.dto
{
    public class dto_previdencia
    {
        string id;
        string codigo_aux;
        string codigo;
        string id_declarado;
        string nome_declarado;
        string anomes;
        string id_declarante;
        string num_processo;
        string num_proposta;
        string tipo_produto;
        string tipo_plano;
        double sdiniprin;
        double sdiniren;
        double sdfimprin;
        double sdfimren;
        string opcTributacao;
        string geradoXML;
        string xml;
        string idEvento;
        string num_plbnf;
        string num_patroc;
        string planofechado;
        string cnpjplano;
        string tpplanofechado;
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
        /// <summary>
        /// Nome_declarado is kept beside Id_declarado rather than looked up from it. The two can
        /// disagree if only one is updated.
        /// </summary>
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
        public string Anomes
        {
            get { return anomes; }
            set { anomes = value; }
        }
        public string Id_declarante
        {
            get { return id_declarante; }
            set { id_declarante = value; }
        }
        public string Num_processo
        {
            get { return num_processo; }
            set { num_processo = value; }
        }
        public string Num_proposta
        {
            get { return num_proposta; }
            set { num_proposta = value; }
        }
        public string Tipo_produto
        {
            get { return tipo_produto; }
            set { tipo_produto = value; }
        }
        public string Tipo_plano
        {
            get { return tipo_plano; }
            set { tipo_plano = value; }
        }
        /// <summary>
        /// Sdiniprin, Sdiniren, Sdfimprin and Sdfimren are independent doubles. The class derives
        /// none of them from the others and keeps no totals, so callers must set each one.
        /// </summary>
        public double Sdiniprin
        {
            get { return sdiniprin; }
            set { sdiniprin = value; }
        }
        public double Sdiniren
        {
            get { return sdiniren; }
            set { sdiniren = value; }
        }
        public double Sdfimprin
        {
            get { return sdfimprin; }
            set { sdfimprin = value; }
        }
        public double Sdfimren
        {
            get { return sdfimren; }
            set { sdfimren = value; }
        }
        public string OpcTributacao
        {
            get { return opcTributacao; }
            set { opcTributacao = value; }
        }
        /// <summary>
        /// GeradoXML is a string rather than a bool, and nothing here ties it to Xml or IdEvento.
        /// Setting Xml leaves the flag and the event id as they were, so code that stores a
        /// generated document must update all three.
        /// </summary>
        public string GeradoXML
        {
            get => geradoXML;
            set => geradoXML = value;
        }
        public string Xml
        {
            get => xml;
            set => xml = value;
        }
        public string IdEvento
        {
            get => idEvento;
            set => idEvento = value;
        }
        public string Num_plbnf
        {
            get => num_plbnf;
            set => num_plbnf = value;
        }
        public string Num_patroc
        {
            get => num_patroc;
            set => num_patroc = value;
        }
        /// <summary>
        /// Planofechado, Cnpjplano and Tpplanofechado are stored independently. Changing
        /// Planofechado does not clear or reset the other two.
        /// </summary>
        public string Planofechado
        {
            get => planofechado;
            set => planofechado = value;
        }
        public string Cnpjplano
        {
            get => cnpjplano;
            set => cnpjplano = value;
        }
        public string Tpplanofechado
        {
            get => tpplanofechado;
            set => tpplanofechado = value;
        }
    }
}
