/*
 * Holds one resgate record linked by Id_previdencia, with five doubles (Valaliqirrf, Anoscaren,
 * Valprincipal, Valredimento, Valirrf), a year-month string and the declarant id. All are private
 * fields behind get/set properties that store values unchanged and do no checks.
 */
using System.Web;

namespace efinanceira.dto
{
    public class dto_resgate
    {
        string id;
        string codigo_aux;
        string codigo;
        string id_previdencia;
        double valaliqirrf;
        double anoscaren;
        double valprincipal;
        double valredimento;
        double valirrf;
        string anomes;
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
        public string Id_previdencia
        {
            get { return id_previdencia; }
            set { id_previdencia = value; }
        }
        public double Valaliqirrf
        {
            get { return valaliqirrf; }
            set { valaliqirrf = value; }
        }
        /// <summary>
        /// Anoscaren is a double like the other four numbers, so fractional and negative values are
        /// accepted. Nothing here rounds it or limits its range.
        /// </summary>
        public double Anoscaren
        {
            get { return anoscaren; }
            set { anoscaren = value; }
        }
        public double Valprincipal
        {
            get { return valprincipal; }
            set { valprincipal = value; }
        }
        public double Valredimento
        {
            get { return valredimento; }
            set { valredimento = value; }
        }
        /// <summary>
        /// Valirrf is stored as given and is not computed from Valaliqirrf or the other amounts.
        /// The class therefore cannot detect when they disagree.
        /// </summary>
        public double Valirrf
        {
            get { return valirrf; }
            set { valirrf = value; }
        }

        public string Anomes
        {
            get => anomes;
            set => anomes = value;
        }
        public string Id_declarante
        {
            get => id_declarante;
            set => id_declarante = value;
        }
    }
}
