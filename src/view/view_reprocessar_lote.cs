/*
 * Reprocessar Lote: takes the events of a lot file that was not accepted (e.g. from
 * xml_nao_transmitidos) and writes them again as new lot files of at most 50 events, without their
 * signatures, in the xml_gerado folder beside the file's folder, ready to be signed again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace efinanceira.view
{
    public partial class view_reprocessar_lote : Form
    {
        public view_reprocessar_lote()
        {
            InitializeComponent();
        }

        private void btnBusca_Click(object sender, EventArgs e)
        {
            OpenFileDialog arquivo = new OpenFileDialog();
            arquivo.Filter = "Arquivos XML (*.xml)|*.xml";
            arquivo.FilterIndex = 0;
            if (arquivo.ShowDialog() == DialogResult.OK)
            {
                txtArquivo.Text = arquivo.FileName;
            }
        }

        private void btnReprocessar_Click(object sender, EventArgs e)
        {
            if (txtArquivo.Text.Equals(""))
            {
                MessageBox.Show("Por favor informe o arquivo do lote.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            List<string> gerados = Reprocessa(txtArquivo.Text);
            if (gerados.Count == 0)
            {
                MessageBox.Show("Nenhum evento encontrado no arquivo.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show($"Processo finalizado.{Environment.NewLine}{gerados.Count} arquivo(s) gerado(s) em :{Environment.NewLine}{Path.GetDirectoryName(gerados[0])}", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private List<string> Reprocessa(string arquivo)
        {
            List<string> gerados = new List<string>();
            XmlDocument origem = new XmlDocument();
            origem.Load(arquivo);
            XmlNodeList eventos = origem.GetElementsByTagName("evento");
            if (eventos.Count == 0)
            {
                return gerados;
            }
            string cnpjDeclarante = origem.GetElementsByTagName("cnpjDeclarante")[0].InnerText;
            string pasta = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(arquivo))), "xml_gerado");
            Directory.CreateDirectory(pasta);
            string nome = Path.GetFileNameWithoutExtension(arquivo);

            XmlDocument lote = null;
            for (int i = 0; i < eventos.Count; i++)
            {
                if (i % 50 == 0)
                {
                    lote = new XmlDocument();
                    lote.LoadXml($"<loteEventosAssincrono><cnpjDeclarante>{cnpjDeclarante}</cnpjDeclarante><eventos></eventos></loteEventosAssincrono>");
                }
                XmlElement evento = lote.CreateElement("evento");
                evento.SetAttribute("id", ((XmlElement)eventos[i]).GetAttribute("id"));
                foreach (XmlNode filho in eventos[i].ChildNodes)
                {
                    evento.AppendChild(lote.ImportNode(filho, true));
                }
                XmlNodeList assinaturas = evento.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#");
                for (int j = assinaturas.Count - 1; j >= 0; j--)
                {
                    assinaturas[j].ParentNode.RemoveChild(assinaturas[j]);
                }
                lote.DocumentElement["eventos"].AppendChild(evento);

                if ((i % 50 == 49) || (i == eventos.Count - 1))
                {
                    string destino = Path.Combine(pasta, $"{nome}_reprocessado_{(i / 50) + 1}_{DateTime.Now.ToString().Replace("/", "").Replace(":", "")}.xml");
                    lote.Save(destino);
                    gerados.Add(destino);
                }
            }
            return gerados;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
