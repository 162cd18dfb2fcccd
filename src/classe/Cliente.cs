/*
 * Plain data object for a client, with CNPJ, name and start and end values, all kept as strings
 * and mapped to lowercase JSON keys.
 */
using Newtonsoft.Json;

namespace efinanceira.classe
{
    public class Cliente
    {
        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }
        [JsonProperty("nome")]
        public string Nome { get; set; }
        [JsonProperty("datini")]
        public string Datini { get; set; }
        [JsonProperty("datfim")]
        public string Datfim { get; set; }


    }
}
