/*
 * Builds e-Financeira event batch XML files for one declarant and a year/month, saving them under
 * the folder in txtLocal and recording each batch per declared person through dal_lote. The Gerar
 * button first stops on a DEMO version and, unless contra_chave is set, on a remote license check,
 * then checks the folder and the masked year/month before calling GeraLotes. GeraLotes packs
 * stored movement and exchange event XML into files of up to 50 events, then runs
 * ProcessaBlocoPrevXML for pension plans and registers the files it leaves behind. Both sections
 * share one batch counter, so pension batch numbers continue after the movement ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using efinanceira.classe;
using efinanceira.dal;
using efinanceira.dto;
using MySql.Data.MySqlClient;

namespace efinanceira.view
{
    public partial class view_geraXmlDataload : Form
    {
        /// <summary>
        /// Declarant context filled in from outside the form; id_declarante filters every query
        /// here, and cnpj_declarante feeds the batch header, the pension process and the license
        /// lookup.
        /// </summary>
        public string idUser = "";
        public string versao_sistema = "";
        public string nome_declarante = "";
        /// <summary>
        /// When true, btnGerar_Click skips VerificaLicenca entirely.
        /// </summary>
        public bool contra_chave = false;
        public string id_declarante = "";
        public string cnpj_declarante = "";

        /// <summary>
        /// One connection and one lote DAL serve every query, update and Registra call of the form.
        /// </summary>
        Conexao conn = new Conexao();
        dal_lote dalLote = new dal_lote();

        public view_geraXmlDataload()
        {
            InitializeComponent();
        }

        private void view_geraXmlDataload_Load(object sender, EventArgs e)
        {
            // Selecting the first item gives every combo text, which GeraLotes needs because it
            // takes cboAplicacao.Text.Substring(0, 1).
            cboTransmissao.SelectedIndex = 0;
            cboAmbiente.SelectedIndex = 0;
            cboAplicacao.SelectedIndex = 0;
            // A null id_declarante is sent as an empty string; the returned text carries '|'
            // characters, removed before it becomes the path.
            string retorno = conn.executeQueryComStringRetornoParametros("Select localgeraxml from configuracoes where id_declarante = @id_declarante", 1, "@id_declarante", id_declarante ?? "");
            txtLocal.Text = retorno.Replace("|", "");
        }

        private void btnLocal_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog pasta = new FolderBrowserDialog();
            if (pasta.ShowDialog() == DialogResult.OK)
                txtLocal.Text = pasta.SelectedPath;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnGerar_Click(object sender, EventArgs e)
        {
            if (versao_sistema.Equals("DEMO"))
            {
                MessageBox.Show($"***VERSÃO DEMONSTRAÇÃO***{Environment.NewLine}{Environment.NewLine}Para adquirir a versão completa entre{Environment.NewLine}em contato por e-mail :{Environment.NewLine}{Environment.NewLine}contato@empresa.example ou pelo WhattsApp (011) 90000-0000{Environment.NewLine}{Environment.NewLine}Especificar o assunto como : ATIVAÇÃO EFINANCEIRA", "VERSÃO DEMO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                bool liberado = true;
                if (!contra_chave)
                {
                    liberado = VerificaLicenca();
                }

                if (liberado)
                {
                    if (txtLocal.Text.Equals(""))
                    {
                        MessageBox.Show("Por favor informe o caminho que será salvo os XMLS.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (!txtAno.MaskCompleted)
                    {
                        MessageBox.Show("Por favor informe o Ano/Mês.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // GeraLotes runs on the UI thread, so the form stops responding until it
                        // returns.
                        MessageBox.Show($"Dependendo a quantidade de registros a serem gerados a aplicação pode{Environment.NewLine}aparacer que está travada ou não respondendo, não feche ou encerre o processo, aguarde o término.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        GeraLotes();
                    }
                }
            }
        }

        /// <summary>Grava os lotes de 50 eventos do DataLoad do Ano/Mês e os registra em loteDeclarado.</summary>
        private void GeraLotes()
        {
            string anomes = txtAno.Text;
            // Leaves only the digits of a formatted CNPJ, e.g. "12.345.678/0001-90" becomes
            // "12345678000190".
            string cnpj = cnpj_declarante.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
            // Shared by every query and update below, so each call must pass both @id_declarante
            // and @anomes.
            string filtro = " where id_declarante = @id_declarante and anomes = @anomes";
            int lotes = 0;

            if (chkMovimento.Checked)
            {
                lblStatus.Text = "Gerando lotes de Movimento Financeiro...";
                lblStatus.Refresh();
                // For a folder "C:\xml" and anomes "YYYY/MM" this gives
                // "C:\xml\movimento_lote\YYYYMM\xml_gerado".
                string local = $@"{txtLocal.Text.Trim()}\movimento_lote\{anomes.Replace("/", "")}\xml_gerado";
                Directory.CreateDirectory(local);

                // Eventos guardados pelo DataLoad: movimento e câmbio sem movimento (contas agrupadas têm o xml vazio)
                DataTable eventos = conn.executeQueryParametros("Select id_declarado,idevento,xml from movimento" + filtro + " and geradoXML = 'NAO' and xml <> ''", "@id_declarante", id_declarante ?? "", "@anomes", anomes);
                // With no primary key on the tables, Merge appends the cambio rows after the
                // movimento rows in the same three columns.
                eventos.Merge(conn.executeQueryParametros("Select id_declarado,idevento,xml from cambio" + filtro + " and geradoXML = 'NAO' and xml <> ''", "@id_declarante", id_declarante ?? "", "@anomes", anomes));

                // Steps 50 rows at a time: 120 events give slices starting at 0, 50 and 100
                // holding 50, 50 and 20 events, and lotes rises by 3.
                for (int inicio = 0; inicio < eventos.Rows.Count; inicio += 50)
                {
                    lotes++;
                    var bloco = eventos.Rows.Cast<DataRow>().Skip(inicio).Take(50).ToList();
                    // The timestamp has one-second resolution, so the batch counter is what keeps
                    // names distinct within a run.
                    string arquivo = $@"{local}\movimento_lote_{anomes.Replace("/", "")}_{lotes}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.xml";
                    XmlDocument doc = new XmlDocument();
                    // Event fragments are concatenated as stored; LoadXml throws if the result is
                    // not well-formed, which ends the run with earlier batches already saved and
                    // flagged.
                    doc.LoadXml("<loteEventosAssincrono><cnpjDeclarante>" + cnpj + "</cnpjDeclarante><eventos>" + string.Concat(bloco.Select(r => r[2].ToString())) + "</eventos></loteEventosAssincrono>");
                    doc.Save(arquivo);

                    foreach (DataRow r in bloco)
                    {
                        Registra(r[0].ToString(), lotes, arquivo, anomes, "MOV_OPER");
                        // The update is run on both tables because the row may have come from
                        // either; flagging 'SIM' keeps a later run from packing the event again.
                        conn.executeCommandParametros("Update movimento set geradoXML = 'SIM'" + filtro + " and idevento = @idevento", "@id_declarante", id_declarante ?? "", "@anomes", anomes, "@idevento", r[1].ToString());
                        conn.executeCommandParametros("Update cambio set geradoXML = 'SIM'" + filtro + " and idevento = @idevento", "@id_declarante", id_declarante ?? "", "@anomes", anomes, "@idevento", r[1].ToString());
                    }
                }
            }

            if (chkPrevidencia.Checked)
            {
                lblStatus.Text = "Gerando lotes de Previdência Privada...";
                lblStatus.Refresh();
                string local = $@"{txtLocal.Text.Trim()}\previdencia\{anomes.Replace("/", "")}\xml_gerado";
                string pasta = local + @"\previdencia";
                // Creating the inner folder also creates local, which is passed to the pension
                // process.
                Directory.CreateDirectory(pasta);

                DataTable planos = conn.executeQueryParametros("Select * from previdencia" + filtro + " and geradoXML = 'NAO'", "@id_declarante", id_declarante ?? "", "@anomes", anomes);
                if (planos.Rows.Count > 0)
                {
                    // Snapshot of files already in the folder, so only files written during this
                    // run are registered below.
                    var antes = new HashSet<string>(Directory.GetFiles(pasta));
                    string controle = conn.executeQueryComStringRetornoParametros("Select previdencia from controle where id_declarante = @id_declarante", 1, "@id_declarante", id_declarante ?? "").Replace("|", "");
                    int idIni;
                    // If the stored value is empty or not numeric, TryParse leaves idIni at 0.
                    int.TryParse(controle, out idIni);

                    new ProcessaBlocoPrevXML(planos, cnpj_declarante, cboAplicacao.Text.Substring(0, 1), id_declarante, anomes, cboTransmissao.Text, cboAmbiente.Text, cboAplicacao.Text, local, idIni).Processa();

                    // O declarado de cada evento gravado vem do idevento que o processo deu às linhas
                    var declarado = new Dictionary<string, string>();
                    // Queried after Processa so its assigned idevento values are visible; there is
                    // no geradoXML filter here.
                    foreach (DataRow r in conn.executeQueryParametros("Select idevento,id_declarado from previdencia" + filtro, "@id_declarante", id_declarante ?? "", "@anomes", anomes).Rows)
                        declarado[r[0].ToString()] = r[1].ToString();

                    // Sorting by name gives a stable batch numbering; each new file counts as one
                    // batch and all its events share that number.
                    foreach (string arquivo in Directory.GetFiles(pasta).Where(f => !antes.Contains(f)).OrderBy(f => f))
                    {
                        lotes++;
                        XmlDocument doc = new XmlDocument();
                        doc.Load(arquivo);
                        foreach (XmlElement evento in doc.GetElementsByTagName("evtMovPP"))
                            Registra(declarado[evento.GetAttribute("id").Substring(2)], lotes, arquivo, anomes, "MOV_PREV");
                    }
                }
            }

            lblStatus.Text = "Processo finalizado. Lotes gerados : " + lotes;
            MessageBox.Show("Processo finalizado." + Environment.NewLine + "Lotes gerados : " + lotes, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Stores one dto_lote per event: the batch number as text and the full file path as
        /// LoteIdentify.
        /// </summary>
        private void Registra(string idDeclarado, int lote, string arquivo, string anomes, string tipo)
        {
            dto_lote dto = new dto_lote();
            dto.IdDeclarante = id_declarante;
            dto.IdDeclarado = idDeclarado;
            dto.LoteCount = lote.ToString();
            dto.LoteIdentify = arquivo;
            dto.AnoMes = anomes;
            dto.Tipo = tipo;
            dalLote.InserirDados(dto);
        }

        /// <summary>
        /// Returns true only when the server answers with this declarant's CNPJ and today falls
        /// within the license period; any request failure opens view_chave with the encrypted
        /// "cnpj|nome" text and returns false.
        /// </summary>
        private bool VerificaLicenca()
        {
            bool continua = false;
            string ret = "";
            try
            {
                MyWebRequest myReq = new MyWebRequest("http://licenca.example/ws_efinanceira/cliente/?cnpj=\"" + cnpj_declarante.Replace(",", ".") + "\"", "GET");
                // Brackets and braces are stripped so the reply can be read by splitting on commas
                // and colons by position.
                ret = myReq.GetResponse().Replace("{", "").Replace("}", "").Replace("[", "").Replace("]", "");
            }
            catch (Exception)
            {
                Crypt c = new Crypt();
                view_chave frm = new view_chave();
                frm.chave = c.Encrypt(cnpj_declarante + "|" + nome_declarante);
                frm.ShowDialog();
                return false;
            }

            if (ret.Contains("cnpj"))
            {
                // Positional reading: the third colon part of the first comma field is the CNPJ,
                // and the second colon parts of the third and fourth fields are the start and end
                // dates.
                string cnpj = ret.Split(',')[0].Split(':')[2].Replace("\"", "");
                string d_inicio = ret.Split(',')[2].Split(':')[1].Replace("\"", "");
                string d_fim = ret.Split(',')[3].Split(':')[1].Replace("\"", "");
                // On a CNPJ mismatch continua stays false and no message is shown.
                if (cnpj_declarante.Replace(",", ".").Equals(cnpj))
                {
                    DateTime dt = DateTime.Now.Date;
                    if (dt < Convert.ToDateTime(d_inicio))
                        MessageBox.Show("Licença fora do período inicial de uso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (dt > Convert.ToDateTime(d_fim))
                        MessageBox.Show("Licença fora do período final de uso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Both bounds are inclusive; Convert.ToDateTime parses the dates with the
                    // current culture.
                    continua = dt >= Convert.ToDateTime(d_inicio) && dt <= Convert.ToDateTime(d_fim);
                }
            }
            else
            {
                MessageBox.Show("Licença não encontrada em nosso servidor." + Environment.NewLine + "Por favor entre em contato com o suporte : contato@suporte.example.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return continua;
        }
    }
}
