/*
 * Holds one protocolo record as plain strings. It covers declarant, event id and type, CNPJ,
 * processing time, hash, receipt number, return code and description, one occurrence's type, code,
 * description and location, and the environment. Each is a private field behind a get/set property
 * that stores values unchanged and starts null.
 */
using System.Web;

namespace efinanceira.dto
{
    /// <summary>
    /// Only one occurrence fits per instance, since Ocortp, Ocorcod, Ocordesc and
    /// LocalizacaoErroAviso are single strings. Several occurrences for the same event need several
    /// instances.
    /// </summary>
    public class dto_protocolo
    {
        string id;
        string id_declarante;
        string ideve;
        string cnpj;
        string dhproc;
        string tpeve;
        string hash;
        string numrec;
        string cdret;
        string descret;
        string ocortp;
        string ocorcod;
        string ocordesc;
        string localizacaoErroAviso;
        string ambiente;

        public string Id
        {
            get => id;
            set => id = value;
        }
        public string Id_declarante
        {
            get => id_declarante;
            set => id_declarante = value;
        }
        public string Ideve
        {
            get => ideve;
            set => ideve = value;
        }
        public string Cnpj
        {
            get => cnpj;
            set => cnpj = value;
        }
        /// <summary>
        /// Dhproc is kept as a string, so the processing time is never parsed, validated or
        /// normalised here.
        /// </summary>
        public string Dhproc
        {
            get => dhproc;
            set => dhproc = value;
        }
        public string Tpeve
        {
            get => tpeve;
            set => tpeve = value;
        }
        public string Hash
        {
            get => hash;
            set => hash = value;
        }
        public string Numrec
        {
            get => numrec;
            set => numrec = value;
        }
        public string Cdret
        {
            get => cdret;
            set => cdret = value;
        }
        public string Descret
        {
            get => descret;
            set => descret = value;
        }
        public string Ocortp
        {
            get => ocortp;
            set => ocortp = value;
        }
        public string Ocorcod
        {
            get => ocorcod;
            set => ocorcod = value;
        }
        public string Ocordesc
        {
            get => ocordesc;
            set => ocordesc = value;
        }
        public string LocalizacaoErroAviso
        {
            get => localizacaoErroAviso;
            set => localizacaoErroAviso = value;
        }
        public string Ambiente
        {
            get => ambiente;
            set => ambiente = value;
        }
    }
}
