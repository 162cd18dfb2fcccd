/*
 * Holds seven string values through properties that read and write their private fields unchanged.
 * All of them start as null.
 */
namespace efinanceira.dto
{
    public class dto_lote
    {
        private string id;
        /// <summary>
        /// IdDeclarante uses camel case where the other classes use Id_declarante, so code that
        /// matches properties by name will not pair them.
        /// </summary>
        private string idDeclarante;
        private string idDeclarado;
        /// <summary>
        /// LoteCount is a string, so any arithmetic on it needs the caller to parse it and write
        /// the result back.
        /// </summary>
        private string loteCount;
        private string loteIdentify;
        private string anoMes;
        private string tipo;
        public string Id { get => id; set => id = value; }
        public string IdDeclarante { get => idDeclarante; set => idDeclarante = value; }
        public string IdDeclarado { get => idDeclarado; set => idDeclarado = value; }
        public string LoteCount { get => loteCount; set => loteCount = value; }
        public string LoteIdentify { get => loteIdentify; set => loteIdentify = value; }
        public string AnoMes { get => anoMes; set => anoMes = value; }
        public string Tipo { get => tipo; set => tipo = value; }
    }
}
