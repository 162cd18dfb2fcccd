/*
 * Holds one record combining declarante and declarado keys, a bank reference, account details and
 * one double amount with its currency, all as pass-through properties.
 */
namespace efinanceira.dto
{
    public class dto_conta_exterior
    {
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string id_declarante;

        public string Id_declarante
        {
            get { return id_declarante; }
            set { id_declarante = value; }
        }
        private string codigo;

        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }
        private string codigo_aux;

        public string Codigo_aux
        {
            get { return codigo_aux; }
            set { codigo_aux = value; }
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

        // conta_exterior
        private string id_banco;

        /// <summary>
        /// Id_banco and Nome_banco are stored side by side with no lookup, so changing one leaves
        /// the other as it was and the two can disagree.
        /// </summary>
        public string Id_banco
        {
            get { return id_banco; }
            set { id_banco = value; }
        }

        private string nome_banco;

        public string Nome_banco
        {
            get { return nome_banco; }
            set { nome_banco = value; }
        }
        private string tipoconta;

        public string Tipoconta
        {
            get { return tipoconta; }
            set { tipoconta = value; }
        }
        /// <summary>
        /// Numeroconta is text, so leading zeros and separators are kept exactly.
        /// </summary>
        private string numeroconta;

        public string Numeroconta
        {
            get { return numeroconta; }
            set { numeroconta = value; }
        }

        /// <summary>
        /// Valor defaults to 0 and carries no currency of its own; Moeda must be read with it, and
        /// nothing checks that Moeda is set when Valor is.
        /// </summary>
        private double valor;

        public double Valor
        {
            get { return valor; }
            set { valor = value; }
        }

        private string moeda;

        public string Moeda
        {
            get { return moeda; }
            set { moeda = value; }
        }
    }
}
