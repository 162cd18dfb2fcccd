/*
 * Stand-in for Amazon S3 and AWS STS, which can't be reached here: a small S3-compatible HTTP server
 * on 127.0.0.1 answering what classe/aws_s3.cs calls through the AWS SDK
 *   - STS AssumeRole (POST /, Query protocol): issues new session credentials for the role;
 *   - ListObjectsV2 (GET /<bucket>?list-type=2&prefix=...&continuation-token=...), in pages;
 *   - GetObject (GET /<bucket>/<key>) and PutObject (PUT /<bucket>/<key>, plain or aws-chunked body).
 * Objects are files under <pasta>/<bucket>/<key>; a bucket is a folder of <pasta>. Signatures are not checked.
 * The SDK is pointed at it with AWS_ENDPOINT_URL=http://127.0.0.1:<porta> (the IP, not localhost).
 * Start: mono S3Local.exe <porta> <pasta>
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security;
using System.Text;
using System.Threading;
using System.Web;

namespace S3Local
{
    public class Servidor : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string pasta;
        private readonly int pagina;

        /// <summary>Requests received, one line each ("POST / AssumeRole arn...", "GET /bucket?list-type=2..."), for whoever runs it.</summary>
        public readonly List<string> Pedidos = new List<string>();

        /// <summary>Also prints each request on the console (the console run).</summary>
        public bool Eco;

        public Servidor(int porta, string pasta, int pagina = 1000)
        {
            this.pasta = pasta;
            this.pagina = pagina;
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
        }

        public static void Main(string[] args)
        {
            int porta = args.Length > 0 ? int.Parse(args[0]) : 9000;
            string pasta = Path.GetFullPath(args.Length > 1 ? args[1] : "s3");
            Directory.CreateDirectory(pasta);
            using (var s = new Servidor(porta, pasta) { Eco = true })
            {
                s.Inicia();
                Console.WriteLine("S3/STS em http://127.0.0.1:" + porta + "/ (objetos em " + pasta + ")");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Inicia()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Atende(ctx));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        private void Atende(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var resp = ctx.Response;
            try
            {
                string[] partes = req.RawUrl.Split(new[] { '?' }, 2);
                string caminho = Uri.UnescapeDataString(partes[0]).TrimStart('/');
                var query = HttpUtility.ParseQueryString(partes.Length > 1 ? partes[1] : "");
                int barra = caminho.IndexOf('/');
                string bucket = barra < 0 ? caminho : caminho.Substring(0, barra);
                string key = barra < 0 ? "" : caminho.Substring(barra + 1);

                if (req.HttpMethod == "POST" && bucket == "")
                {
                    AssumeRole(req, resp);
                    return;
                }
                Registra(req.HttpMethod + " " + req.RawUrl);
                string dirBucket = Path.Combine(pasta, bucket);
                if (bucket == "" || !Directory.Exists(dirBucket))
                {
                    Erro(resp, 404, "NoSuchBucket", "The specified bucket does not exist", bucket);
                    return;
                }
                // HEAD, DELETE and multipart requests fall to the 501 branch here, while S3
                // implements HeadObject, DeleteObject and multipart uploads.
                if (req.HttpMethod == "GET" && key == "" && query["list-type"] == "2")
                    Lista(resp, bucket, dirBucket, query["prefix"] ?? "", query["continuation-token"]);
                else if (req.HttpMethod == "GET" && key != "")
                    Baixa(resp, Path.Combine(dirBucket, key), key);
                else if (req.HttpMethod == "PUT" && key != "")
                    Grava(req, resp, Path.Combine(dirBucket, key));
                else
                    Erro(resp, 501, "NotImplemented", "A header you provided implies functionality that is not implemented", caminho);
            }
            catch (Exception ex)
            {
                try { Erro(resp, 500, "InternalError", ex.Message, req.RawUrl); } catch (Exception) { }
            }
        }

        private void Registra(string pedido)
        {
            lock (Pedidos) Pedidos.Add(pedido);
            if (Eco) Console.WriteLine(pedido);
        }

        // ---------------------------------------------------------------- STS
        private void AssumeRole(HttpListenerRequest req, HttpListenerResponse resp)
        {
            string corpo;
            using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) corpo = r.ReadToEnd();
            var form = HttpUtility.ParseQueryString(corpo);
            string arn = form["RoleArn"] ?? "";
            string sessao = form["RoleSessionName"] ?? "";
            Registra("POST / " + form["Action"] + " " + arn + " " + sessao + " token=" + (req.Headers["x-amz-security-token"] ?? ""));
            if (form["Action"] != "AssumeRole")
            {
                ErroSts(resp, 400, "InvalidAction", "Could not find operation " + form["Action"]);
                return;
            }
            // arn:aws:iam::<account>:role/<name>
            string[] p = arn.Split(':');
            if (p.Length != 6 || p[0] != "arn" || p[2] != "iam" || !p[5].StartsWith("role/") || sessao == "")
            {
                ErroSts(resp, 403, "AccessDenied", "User is not authorized to perform: sts:AssumeRole on resource: " + arn);
                return;
            }
            int duracao;
            // Any integer is accepted, while STS rejects DurationSeconds below 900 or above the
            // role's maximum session duration.
            if (!int.TryParse(form["DurationSeconds"], out duracao)) duracao = 3600;
            string xml = "<AssumeRoleResponse xmlns=\"https://sts.amazonaws.com/doc/2011-06-15/\"><AssumeRoleResult><Credentials>" +
                "<AccessKeyId>ASIA" + Aleatorio(8) + "</AccessKeyId><SecretAccessKey>" + Aleatorio(20) + "</SecretAccessKey>" +
                "<SessionToken>" + Aleatorio(48) + "</SessionToken><Expiration>" + DateTime.UtcNow.AddSeconds(duracao).ToString("yyyy-MM-ddTHH:mm:ssZ") + "</Expiration>" +
                "</Credentials><AssumedRoleUser><AssumedRoleId>AROA" + Aleatorio(8) + ":" + Esc(sessao) + "</AssumedRoleId>" +
                "<Arn>arn:aws:sts::" + p[4] + ":assumed-role/" + Esc(p[5].Substring(5)) + "/" + Esc(sessao) + "</Arn></AssumedRoleUser>" +
                "</AssumeRoleResult><ResponseMetadata><RequestId>" + Guid.NewGuid() + "</RequestId></ResponseMetadata></AssumeRoleResponse>";
            Responde(resp, 200, "text/xml", Encoding.UTF8.GetBytes(xml));
        }

        private void ErroSts(HttpListenerResponse resp, int status, string codigo, string msg)
        {
            string xml = "<ErrorResponse xmlns=\"https://sts.amazonaws.com/doc/2011-06-15/\"><Error><Type>Sender</Type><Code>" + codigo +
                "</Code><Message>" + Esc(msg) + "</Message></Error><RequestId>" + Guid.NewGuid() + "</RequestId></ErrorResponse>";
            Responde(resp, status, "text/xml", Encoding.UTF8.GetBytes(xml));
        }

        // ---------------------------------------------------------------- S3
        private void Lista(HttpListenerResponse resp, string bucket, string dirBucket, string prefixo, string continuacao)
        {
            // max-keys, delimiter and start-after are ignored: pages are always pagina keys and no
            // CommonPrefixes are returned, unlike S3, which honors all three.
            var chaves = Directory.GetFiles(dirBucket, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(dirBucket.Length + 1).Replace(Path.DirectorySeparatorChar, '/'))
                .Where(k => k.StartsWith(prefixo, StringComparison.Ordinal))
                .OrderBy(k => k, StringComparer.Ordinal).ToList();
            string depoisDe = continuacao == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(continuacao));
            if (depoisDe != null) chaves = chaves.Where(k => string.CompareOrdinal(k, depoisDe) > 0).ToList();
            bool truncado = chaves.Count > pagina;
            var estas = chaves.Take(pagina).ToList();

            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><ListBucketResult xmlns=\"http://s3.amazonaws.com/doc/2006-03-01/\">");
            sb.Append("<Name>" + Esc(bucket) + "</Name><Prefix>" + Esc(prefixo) + "</Prefix><KeyCount>" + estas.Count + "</KeyCount><MaxKeys>" + pagina + "</MaxKeys>");
            sb.Append("<IsTruncated>" + (truncado ? "true" : "false") + "</IsTruncated>");
            if (continuacao != null) sb.Append("<ContinuationToken>" + Esc(continuacao) + "</ContinuationToken>");
            if (truncado) sb.Append("<NextContinuationToken>" + Convert.ToBase64String(Encoding.UTF8.GetBytes(estas.Last())) + "</NextContinuationToken>");
            foreach (string k in estas)
            {
                var fi = new FileInfo(Path.Combine(dirBucket, k));
                sb.Append("<Contents><Key>" + Esc(k) + "</Key><LastModified>" + fi.LastWriteTimeUtc.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "</LastModified>" +
                          "<ETag>\"" + Md5(fi.FullName) + "\"</ETag><Size>" + fi.Length + "</Size><StorageClass>STANDARD</StorageClass></Contents>");
            }
            sb.Append("</ListBucketResult>");
            Responde(resp, 200, "application/xml", Encoding.UTF8.GetBytes(sb.ToString()));
        }

        private void Baixa(HttpListenerResponse resp, string arquivo, string key)
        {
            if (!File.Exists(arquivo))
            {
                Erro(resp, 404, "NoSuchKey", "The specified key does not exist.", key);
                return;
            }
            resp.Headers["ETag"] = "\"" + Md5(arquivo) + "\"";
            resp.Headers["Last-Modified"] = File.GetLastWriteTimeUtc(arquivo).ToString("R");
            // A Range header is ignored and the whole file is sent with 200, while S3 answers 206
            // with only the requested bytes.
            Responde(resp, 200, "application/octet-stream", File.ReadAllBytes(arquivo));
        }

        private void Grava(HttpListenerRequest req, HttpListenerResponse resp, string arquivo)
        {
            byte[] corpo;
            using (var ms = new MemoryStream())
            {
                req.InputStream.CopyTo(ms);
                corpo = ms.ToArray();
            }
            string sha = req.Headers["x-amz-content-sha256"] ?? "";
            // Content-MD5 and x-amz-checksum values are not compared with the body, while S3
            // rejects a mismatch with an error.
            if ((req.Headers["Content-Encoding"] ?? "").Contains("aws-chunked") || sha.StartsWith("STREAMING-"))
                corpo = DecodificaAwsChunked(corpo);
            Directory.CreateDirectory(Path.GetDirectoryName(arquivo));
            File.WriteAllBytes(arquivo, corpo);
            resp.Headers["ETag"] = "\"" + Md5(arquivo) + "\"";
            Responde(resp, 200, null, new byte[0]);
        }

        /// <summary>aws-chunked: "&lt;hex size&gt;[;chunk-signature=..]\r\n&lt;data&gt;\r\n" ... "0[;..]\r\n" then trailers; returns the data.</summary>
        public static byte[] DecodificaAwsChunked(byte[] corpo)
        {
            var saida = new MemoryStream();
            int pos = 0;
            while (pos < corpo.Length)
            {
                int fim = IndexOfCrLf(corpo, pos);
                string cabeca = Encoding.ASCII.GetString(corpo, pos, fim - pos);
                int tamanho = Convert.ToInt32(cabeca.Split(';')[0].Trim(), 16);
                pos = fim + 2;
                if (tamanho == 0) break;
                saida.Write(corpo, pos, tamanho);
                pos += tamanho + 2;
            }
            return saida.ToArray();
        }

        private static int IndexOfCrLf(byte[] b, int inicio)
        {
            for (int i = inicio; i < b.Length - 1; i++)
                if (b[i] == '\r' && b[i + 1] == '\n') return i;
            return b.Length;
        }

        private void Erro(HttpListenerResponse resp, int status, string codigo, string msg, string recurso)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Error><Code>" + codigo + "</Code><Message>" + Esc(msg) +
                         "</Message><Resource>" + Esc(recurso) + "</Resource><RequestId>" + Aleatorio(8) + "</RequestId></Error>";
            Responde(resp, status, "application/xml", Encoding.UTF8.GetBytes(xml));
        }

        private static void Responde(HttpListenerResponse resp, int status, string tipo, byte[] corpo)
        {
            resp.StatusCode = status;
            if (tipo != null) resp.ContentType = tipo;
            resp.Headers["x-amz-request-id"] = Aleatorio(8);
            resp.ContentLength64 = corpo.Length;
            resp.OutputStream.Write(corpo, 0, corpo.Length);
            resp.Close();
        }

        private static string Md5(string arquivo)
        {
            using (var md5 = MD5.Create())
            using (var f = File.OpenRead(arquivo))
                return BitConverter.ToString(md5.ComputeHash(f)).Replace("-", "").ToLowerInvariant();
        }

        private static string Aleatorio(int bytes)
        {
            var b = new byte[bytes];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(b);
            return BitConverter.ToString(b).Replace("-", "");
        }

        private static string Esc(string s) => SecurityElement.Escape(s);
    }
}
