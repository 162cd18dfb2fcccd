/*
 * Wraps S3 access for one bucket: it lists the objects under a required folder prefix, downloads
 * an object to a local file and uploads a local file under a prefix. Each operation first gets
 * credentials by chaining two STS AssumeRole calls. The long-lived access key assumes the first
 * role, and that role's session then assumes the client role. A fresh S3 client is built from the
 * result for every operation. The final session credentials are cached per instance with their
 * expiry and renewed five minutes early, and a semaphore lets only one caller renew at a time.
 * Prefixes are normalised to a no-leading-slash, trailing-slash form before use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon.SecurityToken;
using Amazon.SecurityToken.Model;

namespace efinanceira.classe
{
    public class aws_s3
    {
        /// <summary>
        /// The long-lived key pair is used only as the starting identity for the first AssumeRole;
        /// S3 requests are signed with the chained session instead.
        /// </summary>
        private readonly string _accessKey;
        private readonly string _secretKey;
        private readonly string _roleArnCyrerix;
        private readonly string _roleArnCliente;
        private readonly RegionEndpoint _region;
        private readonly string _bucket;

        // Cache de credenciais assumindo roles.
        // Renova preventivamente 5 minutos antes da expiracao da credencial final.
        // Usa SemaphoreSlim para evitar refresh duplicado em chamadas concorrentes.
        private SessionAWSCredentials _cachedCreds = null;
        /// <summary>
        /// Requested lifetime of each assumed-role session, in seconds (one hour).
        /// </summary>
        private const int SESSION_DURATION_SECONDS = 3600;
        private static readonly TimeSpan REFRESH_MARGIN = TimeSpan.FromMinutes(5);
        /// <summary>
        /// MinValue together with a null _cachedCreds means nothing is cached yet, so the first
        /// call always goes through renewal.
        /// </summary>
        private DateTime _cachedCredsExpiration = DateTime.MinValue;
        /// <summary>
        /// An initial and maximum count of 1 makes this a mutex that can be held across await,
        /// which a lock statement cannot do.
        /// </summary>
        private readonly SemaphoreSlim _credsLock = new SemaphoreSlim(1, 1);

        public aws_s3(string accessKey, string secretKey, string roleArnCyrerix, string roleArnCliente, string region, string bucket)
        {
            this._accessKey = accessKey;
            this._secretKey = secretKey;
            this._roleArnCyrerix = roleArnCyrerix;
            this._roleArnCliente = roleArnCliente;
            // A null or empty region falls back to sa-east-1, and the bucket is used as given in
            // every request.
            this._region = RegionEndpoint.GetBySystemName(string.IsNullOrEmpty(region) ? "sa-east-1" : region);
            this._bucket = bucket;
        }

        /// <summary>
        /// Listar arquivos no bucket.
        /// 
        /// <paramref name="prefixo"/> eh OBRIGATORIO: o usuario S3 nao tem permissao
        /// sobre a raiz do bucket, entao restringir a um prefixo eh necessario pra
        /// nao gerar AccessDenied. Todos os arquivos da rotina (entrada, resposta e
        /// recibo) vivem na mesma subpasta cadastrada no cliente.
        /// </summary>
        public async Task<List<s3_arquivo>> ListarArquivosAsync(string prefixo)
        {
            // Validation runs before any client or credential is created, so a missing prefix
            // fails without any STS call.
            var prefixoNormalizado = NormalizarPrefixo(prefixo, "prefixo");
            var lista = new List<s3_arquivo>();
            using (var s3 = await CriarS3ClientAsync().ConfigureAwait(false))
            {
                // ListObjectsV2 returns results in pages; the loop repeats with the returned
                // continuation token until a response is no longer truncated.
                string continuation = null;
                do
                {
                    var req = new ListObjectsV2Request
                    {
                        BucketName = _bucket,
                        Prefix = prefixoNormalizado,
                        ContinuationToken = continuation
                    };
                    var resp = await s3.ListObjectsV2Async(req).ConfigureAwait(false);
                    if (resp.S3Objects != null)
                    {
                        foreach (var obj in resp.S3Objects)
                        {
                            // Pula o proprio objeto-pasta (key terminando em "/" com size 0)
                            if (obj.Key.EndsWith("/") && (obj.Size ?? 0) == 0)
                                continue;

                            // Nome is the key relative to the prefix; for example, prefix
                            // 'entrada/' and key 'entrada/sub/a.xml' give 'sub/a.xml', so objects
                            // in deeper folders keep their subfolder part.
                            string nome = obj.Key;
                            if (nome.StartsWith(prefixoNormalizado))
                                nome = nome.Substring(prefixoNormalizado.Length);

                            // A missing size or date from the SDK becomes 0 or DateTime.MinValue;
                            // Tipo is the extension including its dot, or empty when the name has
                            // none.
                            lista.Add(new s3_arquivo
                            {
                                Key = obj.Key,
                                Nome = nome,
                                Tamanho = obj.Size ?? 0,
                                DataModificacao = obj.LastModified ?? DateTime.MinValue,
                                Tipo = Path.GetExtension(nome)
                            });
                        }
                    }
                    // A null IsTruncated counts as the last page and ends the loop.
                    continuation = (resp.IsTruncated ?? false) ? resp.NextContinuationToken : null;
                }
                while (continuation != null);
            }
            return lista;
        }

        /// <summary>Download de um arquivo do S3.</summary>
        public async Task BaixarArquivoAsync(string key, string caminhoLocal)
        {
            // Cria diretorio de destino caso nao exista (evita DirectoryNotFoundException silencioso)
            var dir = Path.GetDirectoryName(caminhoLocal);
            // A bare file name has an empty directory part, so nothing is created and the file
            // goes to the current directory.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            using (var s3 = await CriarS3ClientAsync().ConfigureAwait(false))
            {
                var req = new GetObjectRequest { BucketName = _bucket, Key = key };
                // FileMode.Create overwrites an existing local file, and the response body is
                // streamed straight into it.
                using (var resp = await s3.GetObjectAsync(req).ConfigureAwait(false))
                using (var fs = new FileStream(caminhoLocal, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    await resp.ResponseStream.CopyToAsync(fs).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Upload de uma resposta do Portal (.zip, .rec, .xml) para o bucket.
        /// <paramref name="prefixoUpload"/> eh OBRIGATORIO - mesma subpasta de
        /// download. Usuario nao pode gravar na raiz.
        /// </summary>
        public async Task EnviarArquivoAsync(string caminhoLocal, string prefixoUpload)
        {
            // The local file is checked before credentials are fetched, so a bad path costs no STS
            // calls.
            if (!File.Exists(caminhoLocal))
                throw new FileNotFoundException("Arquivo nao encontrado.", caminhoLocal);

            var prefixoNormalizado = NormalizarPrefixo(prefixoUpload, "prefixoUpload");
            string nome = Path.GetFileName(caminhoLocal);
            // The object key is the normalised prefix plus the bare file name; for example, prefix
            // '/saida' and path 'C:\tmp\r.zip' give 'saida/r.zip', and an object already under
            // that key is replaced.
            string key = prefixoNormalizado + nome;

            using (var s3 = await CriarS3ClientAsync().ConfigureAwait(false))
            {
                var req = new PutObjectRequest
                {
                    BucketName = _bucket,
                    Key = key,
                    FilePath = caminhoLocal,
                };
                await s3.PutObjectAsync(req).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Normaliza prefixo para a API S3: remove "/" inicial, garante "/" final.
        /// Lanca ArgumentException se prefixo for null/vazio - toda operacao
        /// DEVE ter pasta definida (usuario nao tem permissao na raiz do bucket).
        /// </summary>
        private static string NormalizarPrefixo(string prefixo, string paramName)
        {
            if (string.IsNullOrWhiteSpace(prefixo))
                throw new ArgumentException(
                    "O prefixo (pasta do bucket) e obrigatorio. " +
                    "O usuario nao tem permissao para operar na raiz do bucket.",
                    paramName);
            // For example, '/entrada' and ' entrada/ ' both become 'entrada/': outer whitespace is
            // trimmed first, then leading slashes, and inner slashes are kept.
            string p = prefixo.Trim().TrimStart('/');
            if (!p.EndsWith("/")) p += "/";
            return p;
        }

        // ------------------------------------------------------------------
        // Credenciais via AssumeRole encadeado (CYRERIX -> Cliente)
        // Cacheia e renova 5 minutos antes da expiracao para nao assumir a
        // role a cada chamada e evitar falhas em meio a uma operacao longa.
        // ------------------------------------------------------------------
        private async Task<AmazonS3Client> CriarS3ClientAsync()
        {
            var creds = await ObterCredenciaisAsync().ConfigureAwait(false);
            // Each operation builds its own client, disposed by the caller's using block; the
            // ten-minute timeout applies to each request.
            var cfg = new AmazonS3Config { RegionEndpoint = _region, Timeout = TimeSpan.FromMinutes(10) };
            return new AmazonS3Client(creds, cfg);
        }

        private async Task<SessionAWSCredentials> ObterCredenciaisAsync()
        {
            // This unlocked fast path reuses cached credentials while more than five minutes
            // remain. For example, with an expiry of 14:00 UTC they are reused until 13:55, and
            // every call from then on renews them.
            if (_cachedCreds != null && DateTime.UtcNow < (_cachedCredsExpiration - REFRESH_MARGIN))
                return _cachedCreds;

            await _credsLock.WaitAsync().ConfigureAwait(false);
            try
            {
                // Double-check dentro do lock: outra thread pode ter renovado enquanto esperavamos
                if (_cachedCreds != null && DateTime.UtcNow < (_cachedCredsExpiration - REFRESH_MARGIN))
                    return _cachedCreds;

                // Renewal always restarts from the long-lived keys, because the first role's
                // session is not kept once the chain is built.
                var baseCreds = new BasicAWSCredentials(_accessKey, _secretKey);
                var stsCfg = new AmazonSecurityTokenServiceConfig { RegionEndpoint = _region };

                // 1o: AssumeRole CYRERIX
                Credentials creds1;
                using (var sts1 = new AmazonSecurityTokenServiceClient(baseCreds, stsCfg))
                {
                    var resp1 = await sts1.AssumeRoleAsync(new AssumeRoleRequest
                    {
                        RoleArn = _roleArnCyrerix,
                        RoleSessionName = MontarSessionName("cyrerix"),
                        DurationSeconds = SESSION_DURATION_SECONDS,
                    }).ConfigureAwait(false);
                    // Only the first session's key, secret and token are carried forward, and they
                    // serve solely to sign the second AssumeRole.
                    creds1 = resp1.Credentials;
                }

                // 2o: AssumeRole Cliente (usando creds da role CYRERIX)
                var chainCreds = new SessionAWSCredentials(creds1.AccessKeyId, creds1.SecretAccessKey, creds1.SessionToken);
                Credentials creds2;
                // This call is signed with the first role's session, so the client role is assumed
                // by that role and not by the base user.
                using (var sts2 = new AmazonSecurityTokenServiceClient(chainCreds, stsCfg))
                {
                    var resp2 = await sts2.AssumeRoleAsync(new AssumeRoleRequest
                    {
                        RoleArn = _roleArnCliente,
                        RoleSessionName = MontarSessionName("cliente"),
                        DurationSeconds = SESSION_DURATION_SECONDS,
                    }).ConfigureAwait(false);
                    creds2 = resp2.Credentials;
                }

                // Only the final client-role credentials are cached and handed to S3 clients.
                _cachedCreds = new SessionAWSCredentials(creds2.AccessKeyId, creds2.SecretAccessKey, creds2.SessionToken);
                // Usa a expiracao real retornada para a credencial final (Cliente); sem ela, assume 1 hora.
                DateTime exp = (creds2.Expiration ?? DateTime.UtcNow.AddHours(1));
                // Stored in UTC because the cache checks compare it with DateTime.UtcNow.
                _cachedCredsExpiration = exp.ToUniversalTime();
                return _cachedCreds;
            }
            finally
            {
                // Released in finally, so a failed AssumeRole doesn't leave later callers waiting;
                // the error reaches the caller, and the next call tries to renew again.
                _credsLock.Release();
            }
        }

        /// <summary>
        /// Builds a fixed prefix, the stage name and a 14-digit UTC timestamp down to the second.
        /// The two sessions of one renewal differ by stage, and separate renewals differ by time.
        /// </summary>
        private static string MontarSessionName(string etapa)
        {
            // Session name identificavel no CloudTrail para auditoria
            string ts = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
            return $"cyrerix-efinanceira-{etapa}-{ts}";
        }
    }
}
