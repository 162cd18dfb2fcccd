/*
 * Holds one record of text keys and codes plus five double amounts, all exposed through
 * pass-through properties that do no calculation.
 */
namespace efinanceira.dto
{
    public class dto_beneficio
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
        private string id_previdencia;

        public string Id_previdencia
        {
            get { return id_previdencia; }
            set { id_previdencia = value; }
        }
        private string cpf;

        public string Cpf
        {
            get { return cpf; }
            set { cpf = value; }
        }

        private string codrec;

        public string Codrec
        {
            get { return codrec; }
            set { codrec = value; }
        }

        private double valmensalini;

        public double Valmensalini
        {
            get { return valmensalini; }
            set { valmensalini = value; }
        }
        /// <summary>
        /// Valbruto, Valliqui and Valiirf are stored independently; no property is computed from
        /// the others, so any arithmetic relation among them is only as true as the values
        /// assigned.
        /// </summary>
        private double valbruto;

        public double Valbruto
        {
            get { return valbruto; }
            set { valbruto = value; }
        }
        private double valliqui;

        public double Valliqui
        {
            get { return valliqui; }
            set { valliqui = value; }
        }
        private double valiirf;

        public double Valiirf
        {
            get { return valiirf; }
            set { valiirf = value; }
        }

        /// <summary>
        /// Aliqirrf, like the other amounts, accepts any double, including negatives, and reads 0
        /// until assigned.
        /// </summary>
        private double aliqirrf;

        public double Aliqirrf
        {
            get { return aliqirrf; }
            set { aliqirrf = value; }
        }

        /// <summary>
        /// mesparc and prazo have no access modifier, which in C# makes them private, so they
        /// behave like the other backing fields.
        /// </summary>
        string mesparc;

        public string Mesparc
        {
            get { return mesparc; }
            set { mesparc = value; }
        }
        string prazo;

        public string Prazo
        {
            get { return prazo; }
            set { prazo = value; }
        }
        /// <summary>
        /// Anomes is text and is not checked against Mesparc or Prazo.
        /// </summary>
        private string anomes;

        public string Anomes
        {
            get { return anomes; }
            set { anomes = value; }
        }
        private string id_declarante;

        public string Id_declarante
        {
            get { return id_declarante; }
            set { id_declarante = value; }
        }

    }
}
