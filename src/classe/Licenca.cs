/*
 * JSON data for a license, holding CNPJ, name and period strings plus acquired and transmitted
 * counts stored as short, so each count must fit within 32767.
 */
using Newtonsoft.Json;

namespace efinanceira.classe
{
    public class Licenca
    {
        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }
        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("periodo")]
        public string Periodo { get; set; }

        [JsonProperty("qtd_adquirido")]
        public short Qtd_adquirido { get; set; }

        [JsonProperty("qtd_transmitida")]
        public short Qtd_transmitida { get; set; }
    }
}
