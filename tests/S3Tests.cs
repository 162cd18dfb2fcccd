/*
 * Tests the cloud-folder settings screen and bll_s3's bucket operations against a local
 * S3-compatible server. Each test starts that server on a free port over a new temporary folder,
 * where a bucket is a subfolder and a key is a file path. The constructor sets AWS_ENDPOINT_URL
 * before any client is built, and Dispose stops the server and deletes the folder. Asynchronous
 * calls finish through Espera, which keeps form-thread messages running.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using efinanceira.bll;
using efinanceira.view;
using Xunit;

namespace efinanceira.Tests
{
    /// <summary>Cloud folder: CONFIG_S3 through view_s3, and the bucket jobs of bll_s3/aws_s3 against the stand-in (stubs/S3).</summary>
    public class S3Tests : IDisposable
    {
        private readonly string pasta = Path.Combine(Path.GetTempPath(), "s3teste-" + Guid.NewGuid().ToString("N"));
        private readonly S3Local.Servidor servidor;

        public S3Tests()
        {
            Ambiente.Prepara();
            Directory.CreateDirectory(pasta);
            int porta = ReceitaStandIn.Servidor.PortaLivre();
            Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL", "http://127.0.0.1:" + porta);
            // pagina: 2 splits the three-key listing below into two pages.
            servidor = new S3Local.Servidor(porta, pasta, pagina: 2);
            servidor.Inicia();
        }

        public void Dispose()
        {
            servidor.Dispose();
            Directory.Delete(pasta, true);
        }

        /// <summary>Waits for a task while the form thread's messages run, as on screen (bll_s3 resumes on that thread).</summary>
        private static T Espera<T>(Task<T> t) { Espera((Task)t); return t.Result; }

        private static void Espera(Task t)
        {
            // Waits with a limit of 60 while messages run. GetResult then rethrows the task's own
            // exception rather than an AggregateException.
            Ambiente.Espera(() => t.IsCompleted, 60);
            t.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Matches what the screen test saves for declarant 71. Downloads land in pastaLocal.
        /// </summary>
        private static dto_config_s3 Config(string pastaLocal) => new dto_config_s3
        {
            IdDeclarante = 71, AccessKey = "AKIATESTE", SecretKey = "segredo/123", RoleArnCyrerix = "arn:aws:iam::111111111111:role/cyrerix",
            RoleArnCliente = "arn:aws:iam::222222222222:role/cliente", Region = "sa-east-1", BucketName = "bucket-teste",
            PrefixoDownload = "outbound/", PrefixoUpload = "inbound/", PastaLocal = pastaLocal
        };

        [Fact]
        public void Config_SalvaPelaTelaECarrega_ChavesCifradas()
        {
            // An empty save must name ACCESS_KEY and write no row. A second save with another
            // bucket updates that row, leaving one.
            Ambiente.Valor("delete from CONFIG_S3");
            using (var f = new view_s3 { id_declarante = "71" })
            {
                Mensagens.Captura(() => Ambiente.Invoca(f, "view_s3_Load", f, EventArgs.Empty));
                var msgs = Mensagens.Captura(() => Ambiente.Invoca(f, "btnSalvar_Click", f, EventArgs.Empty));
                Assert.Contains("ACCESS_KEY", msgs.Single());
                Assert.Equal(0L, Convert.ToInt64(Ambiente.Valor("select count(*) from CONFIG_S3")));
                Ambiente.Campo<TextBox>(f, "txtAccessKey").Text = "AKIATESTE";
                Ambiente.Campo<TextBox>(f, "txtSecretKey").Text = "segredo/123";
                Ambiente.Campo<TextBox>(f, "txtRoleCyrerix").Text = "arn:aws:iam::111111111111:role/cyrerix";
                Ambiente.Campo<TextBox>(f, "txtRoleCliente").Text = "arn:aws:iam::222222222222:role/cliente";
                Ambiente.Campo<TextBox>(f, "txtBucket").Text = "bucket-teste";
                Mensagens.Captura(() => Ambiente.Invoca(f, "btnSalvar_Click", f, EventArgs.Empty));
                Ambiente.Campo<TextBox>(f, "txtBucket").Text = "outro-bucket";
                Assert.Equal("Configuração salva com sucesso.", Mensagens.Captura(() => Ambiente.Invoca(f, "btnSalvar_Click", f, EventArgs.Empty)).Single());
            }
            Assert.Equal(1L, Convert.ToInt64(Ambiente.Valor("select count(*) from CONFIG_S3")));
            // The stored secret bytes must not contain the plain text. CarregarPorDeclarante
            // returns it readable, and returns null for a declarant with no row.
            var cifrada = (byte[])Ambiente.Valor("select SECRET_KEY from CONFIG_S3");
            Assert.DoesNotContain("segredo", System.Text.Encoding.UTF8.GetString(cifrada));

            var cfg = new bll_s3().CarregarPorDeclarante(71);
            Assert.Equal(new[] { "AKIATESTE", "segredo/123", "outro-bucket", "sa-east-1", "outbound/", "inbound/" },
                         new[] { cfg.AccessKey, cfg.SecretKey, cfg.BucketName, cfg.Region, cfg.PrefixoDownload, cfg.PrefixoUpload });
            Assert.Null(new bll_s3().CarregarPorDeclarante(72));
        }

        [Fact]
        public void Bucket_ListaBaixaEEnvia()
        {
            // Objects are created by writing files straight into the server's folder: three keys
            // under outbound/, one of them in sub.
            string bucket = Path.Combine(pasta, "bucket-teste");
            Directory.CreateDirectory(Path.Combine(bucket, "outbound", "sub"));
            Directory.CreateDirectory(Path.Combine(bucket, "inbound"));
            File.WriteAllText(Path.Combine(bucket, "outbound", "a.xml"), "<a/>");
            File.WriteAllText(Path.Combine(bucket, "outbound", "b.zip"), "zip");
            File.WriteAllText(Path.Combine(bucket, "outbound", "sub", "c.xml"), "<c/>");
            string local = Path.Combine(pasta, "local");
            var cfg = Config(local);
            var bll = new bll_s3();

            // Names drop the download prefix and Tipo is the extension. Both pages are read, and
            // two roles are assumed, the second signed with the first session's token.
            var lista = Espera(bll.ListarArquivosDownloadAsync(cfg));
            Assert.Equal(new[] { "a.xml", "b.zip", "sub/c.xml" }, lista.Select(a => a.Nome));
            Assert.Equal(new[] { ".xml", ".zip", ".xml" }, lista.Select(a => a.Tipo));
            Assert.Equal(2, servidor.Pedidos.Count(p => p.Contains("list-type=2")));   // two pages
            var sts = servidor.Pedidos.Where(p => p.Contains("AssumeRole")).ToList();
            Assert.Equal(2, sts.Count);
            Assert.Contains("role/cyrerix cyrerix-efinanceira-cyrerix-", sts[0]);
            Assert.Contains("role/cliente cyrerix-efinanceira-cliente-", sts[1]);
            Assert.Matches("token=[0-9A-F]+", sts[1]);   // the 2nd is signed with the 1st session

            var progresso = new System.Collections.Generic.List<string>();
            // Progress gives index/total and name per file, so skipping b.zip yields 1/2 and 2/2.
            // The nested key becomes a local subfolder.
            Espera(bll.BaixarSelecionadosAsync(cfg, lista.Where(a => a.Nome != "b.zip").ToList(), (n, i, t) => progresso.Add(i + "/" + t + " " + n)));
            Assert.Equal(new[] { "1/2 a.xml", "2/2 sub/c.xml" }, progresso);
            Assert.Equal("<c/>", File.ReadAllText(Path.Combine(local, "sub", "c.xml")));
            Assert.False(File.Exists(Path.Combine(local, "b.zip")));

            string envio = Path.Combine(pasta, "retorno.rec");
            File.WriteAllText(envio, "recibo 123");
            // The file lands under inbound/ by its file name, and the upload listing shows only
            // that name.
            Espera(bll.EnviarArquivoAsync(cfg, envio));
            Assert.Equal("recibo 123", File.ReadAllText(Path.Combine(bucket, "inbound", "retorno.rec")));
            Assert.Equal("retorno.rec", Espera(bll.ListarArquivosUploadAsync(cfg)).Single().Nome);
        }
    }
}
