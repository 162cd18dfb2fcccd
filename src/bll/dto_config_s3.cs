/*
 * Holds one set of cloud storage settings per declarant: credentials, two role ARNs, region,
 * bucket, download and upload prefixes, and a local folder, as plain properties with no logic.
 */
using MySql.Data.MySqlClient;
using efinanceira.classe;

namespace efinanceira.bll
{
    public class dto_config_s3
    {
        public int Id { get; set; }
        public int IdDeclarante { get; set; }
        public string AccessKey { get; set; }
        public string SecretKey { get; set; }
        public string RoleArnCyrerix { get; set; }
        public string RoleArnCliente { get; set; }
        public string Region { get; set; }
        public string BucketName { get; set; }
        public string PrefixoDownload { get; set; }
        public string PrefixoUpload { get; set; }
        public string PastaLocal { get; set; }
    }
}
