using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using efinanceira.classe;

namespace efinanceira.view
{
    /// <summary>
    /// 10A-Consultar XML(s): for the returns view_transmissao_assincrona saved under retorno_protocolo_assincrono,
    /// fetches each lot's result by its protocol, saves it under recibos and records the protocolo rows.
    /// </summary>
    public partial class view_consulta_assincrona : Form
    {
        public string idUser = "";
        public string id_declarante = "";
        public string cnpj_declarante;
        public X509Certificate2 cert;
        public string pathXMLS = "";

        public view_consulta_assincrona()
        {
            InitializeComponent();
        }

        private void view_consulta_assincrona_Load(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node14"))
            {
                Close();
                return;
            }
            LoadConfigs();
        }

        public bool VerificaPermissao(string idUser, string tag)
        {
            if (idUser.Equals("-1")) return true;

            DataTable permissao = new Conexao().executeQueryParametros("Select " + tag + " from permissao where id_usuario = @id", "@id", idUser);
            string retorno = permissao.Rows.Count > 0 ? permissao.Rows[0][0].ToString() : "";
            if (retorno.Equals("") || retorno.Equals("N"))
            {
                MessageBox.Show("Acesso negado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private void LoadConfigs()
        {
            DataTable configuracoes = new Conexao().executeQueryParametros("Select * from configuracoes where id_declarante = @id", "@id", id_declarante);
            if (configuracoes.Rows.Count > 0)
            {
                pathXMLS = configuracoes.Rows[0][10].ToString();
                DirectoryInfo tdi = new DirectoryInfo(pathXMLS);
                if (!pathXMLS.Equals("") && tdi.Exists)
                {
                    TreeNode tds = new TreeNode(tdi.Name);
                    tds.Tag = tdi;
                    GetDirectories(tdi.GetDirectories(), tds);
                    treeView.Nodes.Add(tds);
                }
            }
        }

        private void GetDirectories(DirectoryInfo[] subDirs, TreeNode nodeToAddTo)
        {
            foreach (DirectoryInfo subDir in subDirs)
            {
                TreeNode aNode = new TreeNode(subDir.Name, 0, 0);
                aNode.Tag = subDir;
                GetDirectories(subDir.GetDirectories(), aNode);
                nodeToAddTo.Nodes.Add(aNode);
            }
        }

        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            int iend = e.Node.FullPath.IndexOf('\\');
            if (iend > 0)
            {
                string s = e.Node.FullPath.Substring(0, iend);
                txtLocal.Text = pathXMLS.Replace(s, "") + e.Node.FullPath;
            }
        }

        private void btnCarregar_Click(object sender, EventArgs e)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Arquivo");
            table.Columns.Add("Protocolo");
            table.Columns.Add("Situação");

            string pasta = txtLocal.Text + "\\retorno_protocolo_assincrono";
            if (!txtLocal.Text.Equals("") && Directory.Exists(pasta))
            {
                foreach (string arquivo in Directory.GetFiles(pasta, "*_ret.xml"))
                {
                    table.Rows.Add(Path.GetFileName(arquivo), Protocolo(arquivo), "");
                }
            }
            gridViewConsulta.DataSource = table;
        }

        /// <summary>The protocoloEnvio of the reception return, or the protocol an MS1197 return names ("" when neither).</summary>
        public static string Protocolo(string arquivo)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(arquivo);
            }
            catch (Exception)
            {
                return "";
            }
            XmlNodeList protocolo = doc.GetElementsByTagName("protocoloEnvio");
            if (protocolo.Count > 0)
            {
                return protocolo[0].InnerText.Trim();
            }
            foreach (XmlNode codigo in doc.GetElementsByTagName("codigo"))
            {
                string descricao = codigo.ParentNode["descricao"]?.InnerText ?? "";
                if (codigo.InnerText.Equals("MS1197") && descricao.Contains(":"))
                {
                    return descricao.Split(':')[1].Trim();
                }
            }
            return "";
        }

        private async void btnConsultar_Click(object sender, EventArgs e)
        {
            if (gridViewConsulta.Rows.Count == 0)
            {
                MessageBox.Show("Não há retornos a serem consultados.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (cert == null)
            {
                certificado certificado = new certificado();
                DataRow configuracoes = new Conexao().executeQueryParametros("Select * from configuracoes where id_declarante = @id", "@id", id_declarante).Rows[0];
                if (certificado.ListaCertificados(configuracoes[2].ToString(), configuracoes[7].ToString(), configuracoes[8].ToString()))
                {
                    cert = certificado.cert;
                }
            }
            if (cert == null) return;

            string ambiente = radioButton1.Checked ? "2" : "1";
            string ambienteProt = radioButton1.Checked ? "HOMOLOGAÇÃO" : "PRODUÇÃO";
            string ws = (ambiente.Equals("1") ? Properties.Settings.Default.UrlEfinanceiraProducao : Properties.Settings.Default.UrlEfinanceiraHomologacao) + "/recepcao/lotes";
            string pastaRecibos = txtLocal.Text + "\\recibos";
            if (!Directory.Exists(pastaRecibos))
            {
                Directory.CreateDirectory(pastaRecibos);
            }

            List<string> ListaRet = new List<string>();
            btnConsultar.Enabled = false;
            HttpClientHandler handler = new HttpClientHandler { SslProtocols = SslProtocols.Tls12, ClientCertificateOptions = ClientCertificateOption.Manual };
            handler.ClientCertificates.Add(cert);
            using (HttpClient client = new HttpClient(handler))
            {
                transmite_assincrono transmite = new transmite_assincrono();
                foreach (DataGridViewRow row in gridViewConsulta.Rows)
                {
                    string protocolo = row.Cells[1].Value.ToString();
                    string recibo = pastaRecibos + "\\" + row.Cells[0].Value.ToString().Replace("_ret.xml", "_recibo.xml");
                    if (File.Exists(recibo))
                    {
                        row.Cells[2].Value = "JÁ CONSULTADO";
                        continue;
                    }
                    if (protocolo.Equals(""))
                    {
                        row.Cells[2].Value = "SEM PROTOCOLO";
                        continue;
                    }
                    lblStatus.Text = "Consultando protocolo " + protocolo + "...";
                    lblStatus.Refresh();
                    try
                    {
                        string retorno = await transmite.ConsultaXMLAsyncGet(protocolo, ws, "LOTE", client);
                        if (retorno.Equals("1"))
                        {
                            row.Cells[2].Value = "EM PROCESSAMENTO";
                            continue;
                        }
                        if (!retorno.StartsWith("<"))
                        {
                            row.Cells[2].Value = retorno.Split('\n')[0];
                            continue;
                        }
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(retorno);
                        string cdResposta = doc.GetElementsByTagName("cdResposta")[0].InnerText;
                        if (cdResposta.Equals("3"))
                        {
                            File.WriteAllText(recibo, retorno);
                            ListaRet.Add(retorno);
                            row.Cells[2].Value = "PROCESSADO";
                        }
                        else
                        {
                            row.Cells[2].Value = "cdResposta " + cdResposta + " : " + doc.GetElementsByTagName("descResposta")[0]?.InnerText;
                        }
                    }
                    catch (Exception ex)
                    {
                        row.Cells[2].Value = "ERRO : " + ex.Message;
                    }
                }
            }

            if (ListaRet.Count > 0)
            {
                using (view_transmitir gravador = new view_transmitir())
                {
                    gravador.id_declarante = id_declarante;
                    gravador.tipoDB = new Conexao().banco;
                    gravador.GravaProtocolos(ListaRet, ambienteProt);
                }
            }
            btnConsultar.Enabled = true;
            lblStatus.Text = "Status : Processo finalizado...";
            MessageBox.Show("Processo finalizado." + Environment.NewLine + "Retornos salvos em : " + pastaRecibos, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
