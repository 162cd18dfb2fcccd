/*
 * Business object of the cloud storage screen (view_s3): reads and writes one declarant's settings
 * in CONFIG_S3, with the access and secret keys stored encrypted by crypto_s3, and runs the bucket
 * operations of aws_s3 with those settings.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Threading.Tasks;
using efinanceira.classe;

namespace efinanceira.bll
{
    /// <summary>
    /// Each database method opens and disposes its own connection. No state is kept between calls
    /// beyond the two helper objects.
    /// </summary>
    public class bll_s3
    {
        /// <summary>
        /// Only its banco value and its two open methods are used, through AbrirConexao.
        /// </summary>
        private readonly Conexao conn = new Conexao();
        /// <summary>
        /// Salvar encrypts the two key columns with it and CarregarPorDeclarante decrypts them, so
        /// those columns hold bytes, not text.
        /// </summary>
        private readonly crypto_s3 crypto = new crypto_s3();

        /// <summary>The declarant's settings with the keys decrypted, or null when none is saved.</summary>
        public dto_config_s3 CarregarPorDeclarante(int idDeclarante)
        {
            // The connection is disposed on leaving the using block, and also after the early
            // return of null.
            using (DbConnection c = AbrirConexao())
            {
                DbCommand cmd = Comando(c, "SELECT ID, ID_DECLARANTE, ACCESS_KEY, SECRET_KEY, ROLE_ARN_CYRERIX, ROLE_ARN_CLIENTE, REGION, " +
                                           "BUCKET_NAME, PREFIXO_DOWNLOAD, PREFIXO_UPLOAD, PASTA_LOCAL FROM CONFIG_S3 WHERE ID_DECLARANTE = @id",
                                        "@id", idDeclarante);
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    // Only the first row is read; if several rows share ID_DECLARANTE, the rest
                    // are ignored.
                    if (!r.Read())
                        return null;

                    // For DBNull columns, "as byte[]" and "as string" give null, so an empty
                    // column becomes a null property and a null array is what Decrypt receives.
                    // Convert.ToInt32 on ID and ID_DECLARANTE expects them filled.
                    return new dto_config_s3
                    {
                        Id = Convert.ToInt32(r["ID"]),
                        IdDeclarante = Convert.ToInt32(r["ID_DECLARANTE"]),
                        AccessKey = crypto.Decrypt(r["ACCESS_KEY"] as byte[]),
                        SecretKey = crypto.Decrypt(r["SECRET_KEY"] as byte[]),
                        RoleArnCyrerix = r["ROLE_ARN_CYRERIX"] as string,
                        RoleArnCliente = r["ROLE_ARN_CLIENTE"] as string,
                        Region = r["REGION"] as string,
                        BucketName = r["BUCKET_NAME"] as string,
                        PrefixoDownload = r["PREFIXO_DOWNLOAD"] as string,
                        PrefixoUpload = r["PREFIXO_UPLOAD"] as string,
                        PastaLocal = r["PASTA_LOCAL"] as string
                    };
                }
            }
        }

        /// <summary>Updates the declarant's row, or inserts it when there is none.</summary>
        public void Salvar(dto_config_s3 cfg)
        {
            using (DbConnection c = AbrirConexao())
            {
                // One name/value list serves both statements. DTALTERACAO on update and DTINCLUSAO
                // on insert take the same @dt, and the keys are encrypted once even when the
                // insert runs.
                object[] valores =
                {
                    "@id", cfg.IdDeclarante,
                    "@ak", crypto.Encrypt(cfg.AccessKey),
                    "@sk", crypto.Encrypt(cfg.SecretKey),
                    "@rcy", cfg.RoleArnCyrerix,
                    "@rcl", cfg.RoleArnCliente,
                    "@reg", cfg.Region,
                    "@bkt", cfg.BucketName,
                    "@pdw", cfg.PrefixoDownload,
                    "@pup", cfg.PrefixoUpload,
                    "@pst", cfg.PastaLocal,
                    "@dt", DateTime.Now
                };

                DbCommand upd = Comando(c, "UPDATE CONFIG_S3 SET ACCESS_KEY = @ak, SECRET_KEY = @sk, ROLE_ARN_CYRERIX = @rcy, ROLE_ARN_CLIENTE = @rcl, " +
                                           "REGION = @reg, BUCKET_NAME = @bkt, PREFIXO_DOWNLOAD = @pdw, PREFIXO_UPLOAD = @pup, PASTA_LOCAL = @pst, " +
                                           "DTALTERACAO = @dt WHERE ID_DECLARANTE = @id", valores);
                // A positive count means a row existed and was rewritten. Zero means none exists
                // yet, so the insert follows.
                if (upd.ExecuteNonQuery() > 0)
                    return;

                // It uses the same eleven parameters as the update. The row's ID is not set by
                // this statement.
                Comando(c, "INSERT INTO CONFIG_S3 (ID_DECLARANTE, ACCESS_KEY, SECRET_KEY, ROLE_ARN_CYRERIX, ROLE_ARN_CLIENTE, REGION, BUCKET_NAME, " +
                           "PREFIXO_DOWNLOAD, PREFIXO_UPLOAD, PASTA_LOCAL, DTINCLUSAO) VALUES (@id, @ak, @sk, @rcy, @rcl, @reg, @bkt, @pdw, @pup, @pst, @dt)",
                        valores).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The two listings differ only in the prefix passed; each call builds a new client from
        /// the dto.
        /// </summary>
        public Task<List<s3_arquivo>> ListarArquivosDownloadAsync(dto_config_s3 dto)
        {
            return Cliente(dto).ListarArquivosAsync(dto.PrefixoDownload);
        }

        public Task<List<s3_arquivo>> ListarArquivosUploadAsync(dto_config_s3 dto)
        {
            return Cliente(dto).ListarArquivosAsync(dto.PrefixoUpload);
        }

        /// <summary>Downloads the files one by one into PastaLocal, telling progresso (name, position, total) before each.</summary>
        public async Task BaixarSelecionadosAsync(dto_config_s3 dto, List<s3_arquivo> arquivos, Action<string, int, int> progresso)
        {
            // One client serves the whole loop.
            aws_s3 aws = Cliente(dto);
            for (int i = 0; i < arquivos.Count; i++)
            {
                // Positions are 1-based: for three files, progresso sees (name,1,3), (name,2,3)
                // and (name,3,3), each before that file's download starts. A null progresso is
                // skipped.
                progresso?.Invoke(arquivos[i].Nome, i + 1, arquivos.Count);
                // Downloads run one after another, and an exception leaves the later files not
                // downloaded. The remote object is chosen by Key, the local file named by Nome.
                await aws.BaixarArquivoAsync(arquivos[i].Key, Path.Combine(dto.PastaLocal, arquivos[i].Nome));
            }
        }

        public Task EnviarArquivoAsync(dto_config_s3 dto, string caminhoLocal)
        {
            // Uploads go under PrefixoUpload, the same prefix the upload listing reads.
            return Cliente(dto).EnviarArquivoAsync(caminhoLocal, dto.PrefixoUpload);
        }

        private static aws_s3 Cliente(dto_config_s3 dto)
        {
            // Keys are passed as they are in the dto; after CarregarPorDeclarante they hold the
            // decrypted values.
            return new aws_s3(dto.AccessKey, dto.SecretKey, dto.RoleArnCyrerix, dto.RoleArnCliente, dto.Region, dto.BucketName);
        }

        private DbConnection AbrirConexao()
        {
            // The match on SQL SERVER is exact and case-sensitive; any other value, empty
            // included, opens MySQL.
            if (conn.banco.Equals("SQL SERVER"))
                return conn.AbriConexaoSqlServer();
            return conn.AbriConexaoMySql();
        }

        /// <summary>A command on c with its values as parameters (name, value, name, value...).</summary>
        private static DbCommand Comando(DbConnection c, string sql, params object[] parametros)
        {
            DbCommand cmd = c.CreateCommand();
            cmd.CommandText = sql;
            // Walks the array two at a time: the even index is the name, the next one its value.
            // An odd-length array throws IndexOutOfRangeException on the last name.
            for (int i = 0; i < parametros.Length; i += 2)
            {
                DbParameter p = cmd.CreateParameter();
                // The cast requires every even position to be a string.
                p.ParameterName = (string)parametros[i];
                // A null value becomes DBNull.Value, so for example a null cfg.Region is stored as
                // REGION NULL.
                p.Value = parametros[i + 1] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
    }
}
