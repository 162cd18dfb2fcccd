/*
 * Carries one entry of text keys and four double amounts as plain get/set pairs with no logic, so
 * assigned values come back unchanged.
 */
namespace efinanceira.dto
{
    public class dto_aplicacao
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

        /// <summary>
        /// The four amounts are doubles that start at 0, so an amount never assigned reads the same
        /// as one set to zero.
        /// </summary>
        private double valtotcontri;

        public double Valtotcontri
        {
            get { return valtotcontri; }
            set { valtotcontri = value; }
        }
        private double valtotmanu;

        public double Valtotmanu
        {
            get { return valtotmanu; }
            set { valtotmanu = value; }
        }


        private double valpartpf;

        public double Valpartpf
        {
            get { return valpartpf; }
            set { valpartpf = value; }
        }
        private double valpartpj;

        public double Valpartpj
        {
            get { return valpartpj; }
            set { valpartpj = value; }
        }
        private string cnpjpart;

        public string Cnpjpart
        {
            get { return cnpjpart; }
            set { cnpjpart = value; }
        }
        /// <summary>
        /// Anomes is text, so whatever year-month layout a caller chooses is kept as is; nothing
        /// splits or validates it.
        /// </summary>
        private string anomes;

        public string Anomes
        {
            get { return anomes; }
            set { anomes = value; }
        }

        /// <summary>
        /// Id_declarante and Id_previdencia are distinct strings, each null until assigned.
        /// </summary>
        private string id_declarante;
        public string Id_declarante
        {
            get { return id_declarante; }
            set { id_declarante = value; }
        }


    }
}
