/*
 * Holds one portability entry as private fields behind get/set properties with no validation, so
 * the strings start null and Valor starts at 0.0. Id_previdencia and Id_declarante are strings
 * this class never checks against any other record, and Anomes is a string whose format is
 * whatever the caller stores.
 */
using System.Web;

namespace efinanceira.dto
{
    public class dto_portabilidade
    {
        string id;
        string codigo_aux;
        string codigo;
        string id_previdencia;
        string anomes;
        string id_declarante;
        string indicativo;
        string cnpj;
        string cnpb;
        double valor;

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
        public string Indicativo
        {
            get => indicativo;
            set => indicativo = value;
        }
        public string Cnpj
        {
            get => cnpj;
            set => cnpj = value;
        }
        public string Cnpb
        {
            get => cnpb;
            set => cnpb = value;
        }
        /// <summary>
        /// Valor is a double, so amounts are binary floating point. A value such as 0.1 is not
        /// stored exactly, which matters when totals are compared or formatted.
        /// </summary>
        public double Valor
        {
            get => valor;
            set => valor = value;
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
