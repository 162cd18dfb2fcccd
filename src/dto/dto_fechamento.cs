/*
 * Holds one record that mixes string values with fourteen double amounts, all exposed through
 * pass-through properties. String fields start as null and doubles start as 0. The two
 * auto-properties at the end start as an empty string, so those two read as null only if a caller
 * assigns null.
 */
namespace efinanceira.dto
{
    public class dto_fechamento
    {
        private string id;
        private string codigo_aux;
        private string codigo;
        private string id_declarante;
        private string nome_declrante;
        private string semestre;
        private string ano;
        private string situacao;
        private string reportavel;

        /// <summary>
        /// Mes1 to Mes6 and Anual are doubles. An unset amount reads as 0, so a stored zero and a
        /// value never assigned look the same.
        /// </summary>
        private double mes1;
        private double mes2;
        private double mes3;
        private double mes4;
        private double mes5;
        private double mes6;
        private double anual;

        /// <summary>
        /// The pp group also has seven doubles, Mes1pp to Mes6pp plus Mes13pp, with the same zero
        /// default as the group above.
        /// </summary>
        private double mes1pp;
        private double mes2pp;
        private double mes3pp;
        private double mes4pp;
        private double mes5pp;
        private double mes6pp;
        private double mes13pp;
        /// <summary>
        /// ContasAReportar is a string, so whatever it holds must be parsed, if at all, by the
        /// caller.
        /// </summary>
        private string contasAReportar;

        public string Id { get => id; set => id = value; }
        public string Codigo_aux { get => codigo_aux; set => codigo_aux = value; }
        public string Codigo { get => codigo; set => codigo = value; }
        public string Id_declarante { get => id_declarante; set => id_declarante = value; }
        public string Nome_declrante { get => nome_declrante; set => nome_declrante = value; }
        public string Semestre { get => semestre; set => semestre = value; }
        public string Ano { get => ano; set => ano = value; }
        public string Situacao { get => situacao; set => situacao = value; }
        public string Reportavel { get => reportavel; set => reportavel = value; }
        public double Mes1 { get => mes1; set => mes1 = value; }
        public double Mes2 { get => mes2; set => mes2 = value; }
        public double Mes3 { get => mes3; set => mes3 = value; }
        public double Mes4 { get => mes4; set => mes4 = value; }
        public double Mes5 { get => mes5; set => mes5 = value; }
        public double Mes6 { get => mes6; set => mes6 = value; }
        public double Anual { get => anual; set => anual = value; }
        public double Mes1pp { get => mes1pp; set => mes1pp = value; }
        public double Mes2pp { get => mes2pp; set => mes2pp = value; }
        public double Mes3pp { get => mes3pp; set => mes3pp = value; }
        public double Mes4pp { get => mes4pp; set => mes4pp = value; }
        public double Mes5pp { get => mes5pp; set => mes5pp = value; }
        public double Mes6pp { get => mes6pp; set => mes6pp = value; }
        public double Mes13pp { get => mes13pp; set => mes13pp = value; }
        public string ContasAReportar { get => contasAReportar; set => contasAReportar = value; }
    
        /// <summary>
        /// These two auto-properties start as an empty string instead of null. Unless a caller
        /// assigns null, they can be compared or concatenated without a null check.
        /// </summary>
        public string Reportarcrs { get; set; } = "";
        public string Reportarfatca { get; set; } = "";
    }
}
