/*
 * Windows Forms screen that queries e-Financeira web services for five things: a declarant's
 * registration data, its e-Financeira list, intermediary and sponsored-entity registrations, and
 * financial-movement records. It also turns query results into exclusion-event XML batches and
 * protocol rows. Each query handler first makes sure the shared X509 certificate field is loaded,
 * reading the declarant's pipe-separated configuration row when it is still null. It then calls
 * the homologation or the production client, as chosen by that tab's radio buttons. Synchronous
 * handlers save the response under appPath\CONSULTA_XML and render it as text, while the async
 * handlers post through transmite_assincrono and branch on a cdResposta status. The movement query
 * fills receipt lists and a protocol dictionary that the exclusion and protocol-recording buttons
 * read later, so those buttons only have data after a query has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using efinanceira.classe;
using efinanceira.datasets;
using efinanceira.dto;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using efinanceira.entidades;

namespace efinanceira.view
{
	/// <summary>
	/// One form with five tabs, one per query kind. Handlers share state through fields: the cached
	/// certificate, appPath set on Load, the receipt lists and dicProtocolos filled by the movement
	/// query, and the caller-supplied user and declarant identifiers.
	/// </summary>
	public class view_consulta : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Client certificate attached to every web-service call. It stays null until the first
		/// handler that needs it loads it from configuration, and every later click then reuses it.
		/// A changed certificate setting is therefore not picked up while this form instance stays
		/// open.
		/// </summary>
		public X509Certificate2 cert;

		public string SchemaLocation;

		/// <summary>
		/// Declarant key used in the WHERE clauses on configuracoes and controle. It is
		/// concatenated without quotes, so it must be a bare numeric literal for those statements
		/// to be valid SQL.
		/// </summary>
		public string id_declarante;

		private TabControl tabControl2;

		private TabPage tabPage5;

		private Label label30;

		private RadioButton rbProd1;

		private RadioButton rbHomo1;

		private TextBox txtRetDeclarante;

		private MaskedTextBox txtCNPJDecla;

		private Label label6;

		private Button btnConsultaDecla;

		private TabPage tabPage6;

		private Label label31;

		private RadioButton rbProd2;

		private RadioButton rbHomo2;

		private Label label10;

		private MaskedTextBox txtDtFim;

		private MaskedTextBox txtDtIni;

		private Label label9;

		private ComboBox cboSituacao;

		private Label label8;

		private TextBox txtRetListaEFinanc;

		private MaskedTextBox txtCNPJLIsta;

		private Label label7;

		private Button btnListaEFinanc;

		private TabPage tabPage7;

		private Label label32;

		private RadioButton rbProd3;

		private RadioButton rbHomo3;

		private Label label14;

		private TextBox txtIdentificacao;

		private TextBox txtGIIN;

		private Label label13;

		private ComboBox cboNI;

		private Label label11;

		private TextBox txtRetConsulInter;

		private MaskedTextBox txtCNPJINfInter;

		private Label label12;

		private Button btnConsulInter;

		private TabPage tabPage8;

		private Label label33;

		private RadioButton rbProd4;

		private RadioButton rbHomo4;

		private MaskedTextBox txtCNPJPat;

		private Label label17;

		private TextBox txtGiinPat;

		private Label label15;

		private TextBox txtRetPat;

		private MaskedTextBox txtCNPJEmpPat;

		private Label label16;

		private Button btnConsulPat;

		private TabPage tabPage9;

		private Label label34;

		private RadioButton rbProd5;

		private RadioButton rbHomo5;

		private Label label23;

		private TextBox txtIdentDeclaOPer;

		private Label cboMovimento;

		private ComboBox cboTpMov;

		private ComboBox cboNIOper;

		private Label label22;

		private Label label21;

		private Label label20;

		private MaskedTextBox txtFim;

		private MaskedTextBox txtIni;

		private ComboBox cboSitOper;

		private Label label18;

		private TextBox txtRetOper;

		private MaskedTextBox txtCNPJOper;

		private Label label19;

		private Button btnConsulOper;

		/// <summary>
		/// Root folder for saved responses and exclusion batches. It stays empty until
		/// SetLocalXMLRetXML copies the configured XML path into it during Load.
		/// </summary>
		private string appPath = "";

		/// <summary>
		/// Receipt numbers of records the movement query reported as active. In single mode "Em
		/// Andamento" records are added here as well. btnGerarXMLExclusao reads this list when
		/// cboSitRet index 0 is selected.
		/// </summary>
		private ArrayList arrIDSAtivo = new ArrayList();

		/// <summary>
		/// Receipt numbers with situation "Em Andamento". Only list mode of btnConsulOper fills it,
		/// and btnGerarXMLExclusao reads it for cboSitRet index 1.
		/// </summary>
		private ArrayList arrIDSEmAndamento = new ArrayList();

		/// <summary>
		/// Receipt numbers whose situation is neither active nor in progress. Only list mode of
		/// btnConsulOper fills it.
		/// </summary>
		private ArrayList arrIDSDemaisSitucao = new ArrayList();

		private Label label1;

		private Button btnBusca;

		private TextBox txtArquivo;

		private ComboBox cboAplicacao;

		private Label label3;

		private ComboBox cboAmbiente;

		private Label label2;

		private Button btnGerarXMLExclusao;

		private Button btnInfoLay;

		private ComboBox cboSitRet;

		private Label label4;

		private Button btnImprimiDeclarante;

		private Button btnImprimirLista;

		private Button btnImprimirIntermediario;

		private Button btnImprimirPatrocinado;

		private Button btnImprimir;

		private Button btnGravaProtocolo;

		/// <summary>
		/// Protocol rows keyed by event id, so an id repeated in one response yields a single
		/// entry. btnConsulOper clears it on every run and fills it only in single mode;
		/// btnGravaProtocolo writes its contents to the database.
		/// </summary>
		private Dictionary<string, dto_protocolo> dicProtocolos = new Dictionary<string, dto_protocolo>();

		private Button btnInfoList;

		private Button btnBuscaLista;

		private TextBox txtArquivoProt;

		private Label label5;

		private Button button1;

		/// <summary>
		/// Shared connection used for the permission lookup, the controle counter and protocol
		/// inserts. Handlers that read configuracoes create their own Conexao instead.
		/// </summary>
		private Conexao conn = new Conexao();

		/// <summary>
		/// Logged-in user id set by the caller. The value "-1" skips the permission query entirely.
		/// </summary>
		public string idUser = "";

		/// <summary>
		/// Declarant CNPJ set by the caller. Load copies it into the five CNPJ boxes, and the async
		/// requests and printed reports read this field directly, not the text boxes.
		/// </summary>
		public string cnpjDeclarante = "";

		/// <summary>
		/// Only the value "S" lets btnGravaProtocolo insert protocol rows.
		/// </summary>
		public string adm_user = "";

		private Button bntBuscaCNPJPatrocinado;

		private TextBox txtCNPJPatrocinado;

		private Label label24;

		private Button btnConsultaAssinc;

		private Button btnConsultaListaAssinc;

		private Button btnConsulInterAssinc;

		private Button btnConsulPatAssinc;

		/// <summary>
		/// Container disposed together with the form when it is not null.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Only builds the controls. idUser, cnpjDeclarante and id_declarante must be assigned
		/// before the form is shown, because the Load handler reads them.
		/// </summary>
		public view_consulta()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Prepares a value for a single-quoted SQL literal, doubling backslashes first and single
		/// quotes second. For example, ab'c\d becomes ab''c\\d. A null value becomes an empty
		/// string. Callers add the surrounding quotes themselves.
		/// </summary>
		private static string EscapaSql(string valor)
		{
			if (valor == null)
			{
				return "";
			}
			return valor.Replace("\\", "\\\\").Replace("'", "''");
		}

		/// <summary>
		/// Synchronous registration query for one CNPJ. It validates input, ensures the
		/// certificate, calls the selected environment, saves the raw XML and formats the return
		/// code 0 or 1 into txtRetDeclarante. Its button is created hidden and disabled in
		/// InitializeComponent.
		/// </summary>
		private void btnConsultaDecla_Click(object sender, EventArgs e)
		{
			txtRetDeclarante.Text = "";
			// In a MaskedTextBox mask the dot is the culture's decimal-separator placeholder, so
			// the text can contain commas where the mask shows dots. Removing commas, spaces,
			// hyphens and slashes leaves the digits. An untouched mask then ends up empty and
			// triggers the message below.
			string cnpj = txtCNPJDecla.Text.Replace(",", "").Replace(" ", "").Replace("-", "").Replace("/", "");
			ConsultaWsConsulta.WsConsulta wsConsulta = new ConsultaWsConsulta.WsConsulta();
			preConsultaWsConsulta.WsConsulta wsPreConsulta = new preConsultaWsConsulta.WsConsulta();
			if (cnpj.Equals(""))
			{
				MessageBox.Show("Por favor informe o CNPJ da Empresa.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// Lazy certificate load. Fields 3, 8 and 9 of the pipe-separated configuration row go
			// to ListaCertificados, and the certificate is cached only when that call returns
			// true. A short row makes Split(...)[9] throw before the try block is reached.
			if (cert == null)
			{
				certificado certificado = new certificado();
				Conexao conexao = new Conexao();
				string command = "Select * from configuracoes where id_declarante = " + id_declarante;
				string configuracao = conexao.executeQueryComStringRetorno(command, 9);
				if (certificado.ListaCertificados(configuracao.Split('|')[3].ToString(), configuracao.Split('|')[8].ToString(), configuracao.Split('|')[9].ToString()))
				{
					cert = certificado.cert;
				}
			}
			// If no certificate could be loaded, the handler ends without a message and the result
			// box stays empty.
			if (cert == null)
			{
				return;
			}
			try
			{
				XmlNode xmlNode;
				// rbHomo1 selects the homologation client; anything else, including the default
				// rbProd1, goes to production. Both clients expose the same operation names.
				if (rbHomo1.Checked)
				{
					wsPreConsulta.ClientCertificates.Add(cert);
					xmlNode = wsPreConsulta.ConsultarInformacoesCadastrais(cnpj);
				}
				else
				{
					wsConsulta.ClientCertificates.Add(cert);
					xmlNode = wsConsulta.ConsultarInformacoesCadastrais(cnpj);
				}
				XmlDocument xmlDocument = new XmlDocument();
				// The response is copied into a standalone XmlDocument so that tag searches cover
				// the whole reply and the document can be saved as-is.
				xmlDocument.LoadXml(xmlNode.OuterXml);
				// One folder per CNPJ. The fixed file name means each query of this kind
				// overwrites the previous response for that company.
				string pasta = appPath + "\\CONSULTA_XML\\" + cnpj;
				if (Directory.Exists(pasta))
				{
					xmlDocument.Save(pasta + "\\consulta_info_cad_decla.xml");
				}
				else
				{
					Directory.CreateDirectory(pasta);
					xmlDocument.Save(pasta + "\\consulta_info_cad_decla.xml");
				}
				XmlNodeList status = xmlDocument.GetElementsByTagName("status");
				XmlNodeList dataHora = xmlDocument.GetElementsByTagName("dataHoraProcessamento");
				// cdRetorno 0 is the success path. Each lookup takes index [0] and child elements
				// by name, so a missing element throws a NullReferenceException, which the catch
				// shows as an ERRO line.
				if (status[0]["cdRetorno"].InnerText.Trim().Equals("0"))
				{
					XmlNodeList declarante = xmlDocument.GetElementsByTagName("identificacaoEmpresaDeclarante");
					XmlNodeList informacoes = xmlDocument.GetElementsByTagName("informacoesCadastrais");
					XmlNodeList recibo = xmlDocument.GetElementsByTagName("numeroRecibo");
					XmlNodeList id = xmlDocument.GetElementsByTagName("id");
					txtRetDeclarante.Text = "Data/Hora Processamento" + Environment.NewLine + dataHora[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "CNPJ Declarante: " + declarante[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "Informações Cadastrais" + Environment.NewLine + "----------------------------------------" + Environment.NewLine + Environment.NewLine + "CNPJ : " + informacoes[0]["cnpj"].InnerText.Trim() + Environment.NewLine + "Nome : " + informacoes[0]["nome"].InnerText.Trim() + Environment.NewLine + "Endereço : " + informacoes[0]["endereco"].InnerText.Trim() + Environment.NewLine + "Municipio : " + informacoes[0]["municipio"].InnerText.Trim() + Environment.NewLine + "UF : " + informacoes[0]["uf"].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "Número do Recibo : " + recibo[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "ID : " + id[0].InnerText.Trim();
				}
				// cdRetorno 1 lists every ocorrencia as a code and description pair. Any other
				// code writes nothing, leaving the box blank because it was cleared at the top.
				if (status[0]["cdRetorno"].InnerText.Trim().Equals("1"))
				{
					XmlNodeList ocorrencias = xmlDocument.GetElementsByTagName("ocorrencias");
					XmlNodeList declarante = xmlDocument.GetElementsByTagName("identificacaoEmpresaDeclarante");
					txtRetDeclarante.Text = "Data/Hora Processamento" + Environment.NewLine + dataHora[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "Descrição do Retorno : " + status[0]["descRetorno"].InnerText.Trim() + Environment.NewLine;
					string texto = "";
					for (int i = 0; i < ocorrencias.Count; i++)
					{
						texto = texto + "Código : " + ocorrencias[i]["codigo"].InnerText.Trim() + Environment.NewLine + "Descrição : " + ocorrencias[i]["descricao"].InnerText.Trim() + Environment.NewLine + Environment.NewLine;
					}
					txtRetDeclarante.Text = txtRetDeclarante.Text + texto + "Identificação da Empresa Declarante : " + declarante[0].InnerText.Trim();
				}
			}
			catch (Exception ex)
			{
				// Any failure, from network to parsing to disk, ends up as a single message in the
				// result box instead of a dialog.
				txtRetDeclarante.Text = "ERRO :" + ex.Message;
			}
		}

		/// <summary>
		/// Synchronous e-Financeira list query by CNPJ, situation and date range. It follows the
		/// same certificate, environment, save and render steps as the registration query. Its
		/// button is hidden and disabled.
		/// </summary>
		private void btnListaEFinanc_Click(object sender, EventArgs e)
		{
			ConsultaWsConsulta.WsConsulta wsConsulta = new ConsultaWsConsulta.WsConsulta();
			preConsultaWsConsulta.WsConsulta wsPreConsulta = new preConsultaWsConsulta.WsConsulta();
			txtRetListaEFinanc.Text = "";
			string cnpj = txtCNPJLIsta.Text.Replace(",", "").Replace(" ", "").Replace("-", "").Replace("/", "");
			int tipoSituacaoEFi = -1;
			DateTime dataInicioCaixa = default(DateTime);
			DateTime dataFimCaixa = default(DateTime);
			// The situation code is the first character of the combo item, so "2 - Ativa" gives 2
			// and "0 - Todas" gives 0. The value -1 marks "not chosen".
			if (!cboSituacao.Text.Equals(""))
			{
				tipoSituacaoEFi = Convert.ToInt16(cboSituacao.Text.Substring(0, 1));
			}
			// The masked text is tested with separators removed to detect an empty field, then
			// parsed with the current culture. A blank field leaves the DateTime at its default.
			if (!txtDtIni.Text.Replace("/", "").Replace(",", "").Replace(" ", "").Equals(""))
			{
				dataInicioCaixa = Convert.ToDateTime(txtDtIni.Text);
			}
			if (!txtDtFim.Text.Replace("/", "").Replace(",", "").Replace(" ", "").Equals(""))
			{
				dataFimCaixa = Convert.ToDateTime(txtDtFim.Text);
			}
			// An unset date keeps DateTime's default value, and the check compares the first ten
			// characters of its text form to 01/01/0001 to spot that.
			if (cnpj.Equals("") || tipoSituacaoEFi == -1 || dataInicioCaixa.ToString().Substring(0, 10).Equals("01/01/0001") || dataFimCaixa.ToString().Substring(0, 10).Equals("01/01/0001"))
			{
				MessageBox.Show("Campos obrigatórios : " + Environment.NewLine + Environment.NewLine + " - CNPJ da Empresa" + Environment.NewLine + " - Situação" + Environment.NewLine + " - Data Início" + Environment.NewLine + " - Data Fim", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (cert == null)
			{
				certificado certificado = new certificado();
				Conexao conexao = new Conexao();
				string command = "Select * from configuracoes where id_declarante = " + id_declarante;
				string configuracao = conexao.executeQueryComStringRetorno(command, 9);
				if (certificado.ListaCertificados(configuracao.Split('|')[3].ToString(), configuracao.Split('|')[8].ToString(), configuracao.Split('|')[9].ToString()))
				{
					cert = certificado.cert;
				}
			}
			if (cert == null)
			{
				return;
			}
			try
			{
				XmlNode xmlNode;
				if (rbHomo2.Checked)
				{
					wsPreConsulta.ClientCertificates.Add(cert);
					xmlNode = wsPreConsulta.ConsultarListaEFinanceira(cnpj, tipoSituacaoEFi, dataInicioCaixa, dataFimCaixa);
				}
				else
				{
					wsConsulta.ClientCertificates.Add(cert);
					xmlNode = wsConsulta.ConsultarListaEFinanceira(cnpj, tipoSituacaoEFi, dataInicioCaixa, dataFimCaixa);
				}
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml(xmlNode.OuterXml);
				string pasta = appPath + "\\CONSULTA_XML\\" + cnpj;
				if (Directory.Exists(pasta))
				{
					xmlDocument.Save(pasta + "\\consulta_lista_e-financeira.xml");
				}
				else
				{
					Directory.CreateDirectory(pasta);
					xmlDocument.Save(pasta + "\\consulta_lista_e-financeira.xml");
				}
				XmlNodeList status = xmlDocument.GetElementsByTagName("status");
				// This operation tags its processing time as dhProcessamento, unlike the
				// registration query's dataHoraProcessamento.
				XmlNodeList dataHora = xmlDocument.GetElementsByTagName("dhProcessamento");
				if (status[0]["cdRetorno"].InnerText.Trim().Equals("0"))
				{
					XmlNodeList declarante = xmlDocument.GetElementsByTagName("identificacaoEmpresaDeclarante");
					XmlNodeList informacoes = xmlDocument.GetElementsByTagName("informacoesEFinanceira");
					txtRetListaEFinanc.Text = "Data/Hora Processamento" + Environment.NewLine + dataHora[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "CNPJ Declarante: " + declarante[0]["cnpjEmpresaDeclarante"].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "Informações e-Financeira" + Environment.NewLine + "--------------------------------------------------" + Environment.NewLine;
					string texto = "";
					// One text block per informacoesEFinanceira element. Each block lists the
					// opening and closing receipt numbers and ids for one period.
					for (int i = 0; i < informacoes.Count; i++)
					{
						texto = texto + "Data/Hona Inicial : " + informacoes[i]["dhInicial"].InnerText.Trim() + Environment.NewLine + "Data/Hona Final : " + informacoes[i]["dhFinal"].InnerText.Trim() + Environment.NewLine + "Situação e-Financeira : " + informacoes[i]["situacaoEFinanceira"].InnerText.Trim() + Environment.NewLine + "Número Recibo de Abertura : " + informacoes[i]["numeroReciboAbertura"].InnerText.Trim() + Environment.NewLine + "ID de Abertura : " + informacoes[i]["idAbertura"].InnerText.Trim() + Environment.NewLine + "Número Recibo de Fechamento : " + informacoes[i]["numeroReciboFechamento"].InnerText.Trim() + Environment.NewLine + "ID de Fechamento : " + informacoes[i]["idFechamento"].InnerText.Trim() + Environment.NewLine + Environment.NewLine;
					}
					txtRetListaEFinanc.Text = txtRetListaEFinanc.Text + texto;
				}
				if (status[0]["cdRetorno"].InnerText.Trim().Equals("1"))
				{
					XmlNodeList ocorrencias = xmlDocument.GetElementsByTagName("ocorrencias");
					XmlNodeList declarante = xmlDocument.GetElementsByTagName("identificacaoEmpresaDeclarante");
					txtRetListaEFinanc.Text = "Data/Hora Processamento" + Environment.NewLine + dataHora[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "Descrição do Retorno : " + status[0]["descRetorno"].InnerText.Trim() + Environment.NewLine;
					string texto = "";
					for (int j = 0; j < ocorrencias.Count; j++)
					{
						texto = texto + "Código : " + ocorrencias[j]["codigo"].InnerText.Trim() + Environment.NewLine + "Descrição : " + ocorrencias[j]["descricao"].InnerText.Trim() + Environment.NewLine + Environment.NewLine;
					}
					txtRetListaEFinanc.Text = txtRetListaEFinanc.Text + texto + "Identificação da Empresa Declarante : " + declarante[0].InnerText.Trim();
				}
			}
			catch (Exception ex)
			{
				txtRetListaEFinanc.Text = "ERRO :" + ex.Message;
			}
		}

		/// <summary>
		/// Synchronous intermediary query. All four fields are required. Instead of parsing fields,
		/// it saves the response, offers to open the file and shows the reply as indented XML. Its
		/// button is hidden and disabled.
		/// </summary>
		private void btnConsulInter_Click(object sender, EventArgs e)
		{
			ConsultaWsConsulta.WsConsulta wsConsulta = new ConsultaWsConsulta.WsConsulta();
			preConsultaWsConsulta.WsConsulta wsPreConsulta = new preConsultaWsConsulta.WsConsulta();
			txtRetConsulInter.Text = "";
			string cnpj = txtCNPJINfInter.Text.Replace(",", "").Replace(" ", "").Replace("-", "").Replace("/", "");
			string giin = txtGIIN.Text;
			string tipoNI = "";
			string identificacao = txtIdentificacao.Text;
			if (!cboNI.Text.Equals(""))
			{
				// The NI type is the first character of the combo item, for example "2 - CNPJ"
				// gives "2".
				tipoNI = cboNI.Text.Substring(0, 1);
			}
			if (cnpj.Equals("") || giin.Equals("") || tipoNI.Equals("") || identificacao.Equals(""))
			{
				MessageBox.Show("Campos obrigatórios : " + Environment.NewLine + Environment.NewLine + " - CNPJ da Empresa" + Environment.NewLine + " - GIIN" + Environment.NewLine + " - Tipo NI" + Environment.NewLine + " - Identificação", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (cert == null)
			{
				certificado certificado = new certificado();
				Conexao conexao = new Conexao();
				string command = "Select * from configuracoes where id_declarante = " + id_declarante;
				string configuracao = conexao.executeQueryComStringRetorno(command, 9);
				if (certificado.ListaCertificados(configuracao.Split('|')[3].ToString(), configuracao.Split('|')[8].ToString(), configuracao.Split('|')[9].ToString()))
				{
					cert = certificado.cert;
				}
			}
			if (cert == null)
			{
				return;
			}
			try
			{
				XmlNode xmlNode;
				if (rbHomo3.Checked)
				{
					wsPreConsulta.ClientCertificates.Add(cert);
					xmlNode = wsPreConsulta.ConsultarInformacoesIntermediario(cnpj, giin, tipoNI, identificacao);
				}
				else
				{
					wsConsulta.ClientCertificates.Add(cert);
					xmlNode = wsConsulta.ConsultarInformacoesIntermediario(cnpj, giin, tipoNI, identificacao);
				}
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml(xmlNode.OuterXml);
				// The folder name joins CNPJ, NI type and identification with no separator, so
				// each identification queried gets its own folder.
				string pasta = appPath + "\\CONSULTA_XML\\" + cnpj + tipoNI.Trim() + identificacao.Trim();
				if (Directory.Exists(pasta))
				{
					xmlDocument.Save(pasta + "\\consulta_indo_cad_intermed.xml");
				}
				else
				{
					Directory.CreateDirectory(pasta);
					xmlDocument.Save(pasta + "\\consulta_indo_cad_intermed.xml");
				}
				// The document was just built and cannot be null here, so the dialog answer alone
				// decides whether an external process is started on the saved file.
				if (xmlDocument != null && MessageBox.Show("Consulta efetuada com sucesso." + Environment.NewLine + "XML de retorno salvo em : " + Environment.NewLine + Environment.NewLine + pasta + "\\consulta_indo_cad_intermed.xml" + Environment.NewLine + Environment.NewLine + "Deseja abrir o arquivo XML de retorno?", "XML de Retorno", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Process.Start("IExplore.exe", pasta + "\\consulta_indo_cad_intermed.xml");
				}
				// XDocument.Parse needs the node's inner XML to have exactly one root element.
				// Otherwise it throws and the catch shows the error text.
				txtRetConsulInter.Text = XDocument.Parse(xmlNode.InnerXml).ToString();
			}
			catch (Exception ex)
			{
				txtRetConsulInter.Text = "ERRO :" + ex.Message;
			}
		}

		/// <summary>
		/// Sponsored-entity query with two modes. With no list file selected it queries one CNPJ
		/// pair and shows the XML. With a file it queries each CNPJ line and writes one result line
		/// per entry. Its button is hidden and disabled.
		/// </summary>
		private void btnConsulPat_Click(object sender, EventArgs e)
		{
			ConsultaWsConsulta.WsConsulta wsConsulta = new ConsultaWsConsulta.WsConsulta();
			preConsultaWsConsulta.WsConsulta wsPreConsulta = new preConsultaWsConsulta.WsConsulta();
			txtRetPat.Text = "";
			string cnpj = txtCNPJEmpPat.Text.Replace(",", "").Replace(" ", "").Replace("-", "").Replace("/", "");
			string cnpjPatrocinado = txtCNPJPat.Text.Replace(",", "").Replace(" ", "").Replace("-", "").Replace("/", "");
			string giinPatrocinado = txtGiinPat.Text;
			string arquivoLista = txtCNPJPatrocinado.Text;
			// txtCNPJPatrocinado holds a file path chosen through bntBuscaCNPJPatrocinado. It is
			// disabled, so it stays empty unless a CSV was picked.
			if (arquivoLista.Equals(""))
			{
				if (cnpj.Equals("") || cnpjPatrocinado.Equals(""))
				{
					MessageBox.Show("Campos obrigatórios : " + Environment.NewLine + Environment.NewLine + " - CNPJ da Empresa" + Environment.NewLine + " - CNPJ do Patrocinado", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (cert == null)
				{
					certificado certificado = new certificado();
					Conexao conexao = new Conexao();
					string command = "Select * from configuracoes where id_declarante = " + id_declarante;
					string configuracao = conexao.executeQueryComStringRetorno(command, 9);
					if (certificado.ListaCertificados(configuracao.Split('|')[3].ToString(), configuracao.Split('|')[8].ToString(), configuracao.Split('|')[9].ToString()))
					{
						cert = certificado.cert;
					}
				}
				if (cert == null)
				{
					return;
				}
				try
				{
					XmlNode xmlNode;
					if (rbHomo4.Checked)
					{
						wsPreConsulta.ClientCertificates.Add(cert);
						xmlNode = wsPreConsulta.ConsultarInformacoesPatrocinado(cnpj, giinPatrocinado, cnpjPatrocinado);
					}
					else
					{
						wsConsulta.ClientCertificates.Add(cert);
						xmlNode = wsConsulta.ConsultarInformacoesPatrocinado(cnpj, giinPatrocinado, cnpjPatrocinado);
					}
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.LoadXml(xmlNode.OuterXml);
					// The folder is named after both CNPJs concatenated, so each pair keeps its
					// own saved response.
					string pasta = appPath + "\\CONSULTA_XML\\" + cnpj + cnpjPatrocinado;
					if (Directory.Exists(pasta))
					{
						xmlDocument.Save(pasta + "\\consulta_indo_cad_patrocinado.xml");
					}
					else
					{
						Directory.CreateDirectory(pasta);
						xmlDocument.Save(pasta + "\\consulta_indo_cad_patrocinado.xml");
					}
					if (xmlDocument != null && MessageBox.Show("Consulta efetuada com sucesso." + Environment.NewLine + "XML de retorno salvo em : " + Environment.NewLine + Environment.NewLine + pasta + "\\consulta_indo_cad_patrocinado.xml" + Environment.NewLine + Environment.NewLine + "Deseja abrir o arquivo XML de retorno?", "XML de Retorno", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						Process.Start("IExplore.exe", pasta + "\\consulta_indo_cad_patrocinado.xml");
					}
					txtRetPat.Text = XDocument.Parse(xmlNode.InnerXml).ToString();
				}
				catch (Exception ex)
				{
					txtRetPat.Text = "ERRO :" + ex.Message;
				}
				return;
			}
			if (cert == null)
			{
				certificado certificado = new certificado();
				Conexao conexao = new Conexao();
				string command = "Select * from configuracoes where id_declarante = " + id_declarante;
				string configuracao = conexao.executeQueryComStringRetorno(command, 9);
				if (certificado.ListaCertificados(configuracao.Split('|')[3].ToString(), configuracao.Split('|')[8].ToString(), configuracao.Split('|')[9].ToString()))
				{
					cert = certificado.cert;
				}
			}
			if (cert == null)
			{
				return;
			}
			// List mode reads the whole file into memory first with the system default encoding.
			// The file is closed before any web call is made.
			StreamReader streamReader = new StreamReader(arquivoLista, Encoding.Default);
			string linha = "";
			ArrayList linhas = new ArrayList();
			while (linha != null)
			{
				linha = streamReader.ReadLine();
				if (linha != null)
				{
					linhas.Add(linha);
				}
			}
			streamReader.Close();
			string resultado = "";
			foreach (string item in linhas)
			{
				// Blank lines are skipped. Each line is sent as the sponsored CNPJ with an empty
				// GIIN, after removing commas, spaces, hyphens and slashes.
				if (!item.Equals(""))
				{
					string cnpjLinha = item;
					cnpjLinha = cnpjLinha.Replace(",", "").Replace(" ", "").Replace("-", "").Replace("/", "");
					XmlNode retornoLinha;
					if (rbHomo4.Checked)
					{
						wsPreConsulta.ClientCertificates.Add(cert);
						retornoLinha = wsPreConsulta.ConsultarInformacoesPatrocinado(cnpj, "", cnpjLinha);
					}
					else
					{
						wsConsulta.ClientCertificates.Add(cert);
						retornoLinha = wsConsulta.ConsultarInformacoesPatrocinado(cnpj, "", cnpjLinha);
					}
					XmlDocument xmlLinha = new XmlDocument();
					xmlLinha.LoadXml(retornoLinha.OuterXml);
					XmlNodeList status = xmlLinha.GetElementsByTagName("status");
					string cdRetorno = status[0]["cdRetorno"].InnerText.Trim();
					// A return code of 0 adds a "cnpj;GIIN" line taken from
					// identificacaoPatrocinado. Every other code adds "cnpj;NAO ENCONTRADO". The
					// result is a semicolon-separated list with one line per queried CNPJ.
					if (cdRetorno.Equals("0"))
					{
						XmlNodeList patrocinado = xmlLinha.GetElementsByTagName("identificacaoPatrocinado");
						string giin = patrocinado[0]["GIIN"].InnerText.Trim();
						resultado = resultado + cnpjLinha + ";" + giin + Environment.NewLine;
					}
					else
					{
						resultado = resultado + cnpjLinha + ";NAO ENCONTRADO" + Environment.NewLine;
					}
				}
			}
			txtRetPat.Text = resultado;
			MessageBox.Show("Processo fianlizado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Movement query with two modes. Without a list file it runs one query, renders every
		/// movement and fills arrIDSAtivo and dicProtocolos. With a CSV from btnBusca it queries
		/// each NI line and tabulates the rows into three receipt lists. It always clears
		/// dicProtocolos first.
		/// </summary>
		private void btnConsulOper_Click(object sender, EventArgs e)
		{
			ConsultaWsConsulta.WsConsulta wsConsulta = new ConsultaWsConsulta.WsConsulta();
			preConsultaWsConsulta.WsConsulta wsPreConsulta = new preConsultaWsConsulta.WsConsulta();
			// This clear runs in both modes, but only single mode refills the dictionary. After a
			// list query, btnGravaProtocolo reports that there is nothing to record.
			dicProtocolos.Clear();
			if (txtArquivo.Text.Equals(""))
			{
				txtRetOper.Text = "";
				string cnpj = txtCNPJOper.Text.Replace(",", "").Replace(" ", "").Replace("-", "").Replace("/", "");
				string tipoSituacao = "";
				// The year/month masks "9999/99" lose their slash, so YYYY/MM is sent as YYYYMM.
				string anoMesInicio = txtIni.Text.Replace("/", "");
				string anoMesFim = txtFim.Text.Replace("/", "");
				string tipoMovimento = "";
				string tipoNI = "";
				// Unlike the CNPJ, the declared-person identification also loses its dots, so a
				// CPF typed with punctuation reaches the service as digits only.
				string identificacao = txtIdentDeclaOPer.Text.Replace(",", "").Replace(" ", "").Replace("-", "").Replace("/", "")
					.Replace(".", "");
				if (!cboSitOper.Text.Equals(""))
				{
					tipoSituacao = cboSitOper.Text.Substring(0, 1);
				}
				if (!cboTpMov.Text.Equals(""))
				{
					tipoMovimento = cboTpMov.Text.Substring(0, 1);
				}
				if (!cboNIOper.Text.Equals(""))
				{
					tipoNI = cboNIOper.Text.Substring(0, 1);
				}
				// The NI type and identification are optional here, so a query can cover every
				// declared person of the company.
				if (cnpj.Equals("") || tipoSituacao.Equals("") || anoMesInicio.Replace("/", "").Replace(" ", "").Equals("") || anoMesFim.Replace("/", "").Replace(" ", "").Equals("") || tipoMovimento.Equals(""))
				{
					MessageBox.Show("Campos obrigatórios : " + Environment.NewLine + Environment.NewLine + " - CNPJ da Empresa" + Environment.NewLine + " - Situação" + Environment.NewLine + " - Ano/Mês Início" + Environment.NewLine + " - Ano/Mês Fim" + Environment.NewLine + " - Tipo Movimento" + Environment.NewLine, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// arrIDSAtivo is cleared only after validation passes. A rejected input keeps the
				// previous query's receipts available for exclusion.
				arrIDSAtivo.Clear();
				if (cert == null)
				{
					certificado certificado = new certificado();
					Conexao conexao = new Conexao();
					string command = "Select * from configuracoes where id_declarante = " + id_declarante;
					string configuracao = conexao.executeQueryComStringRetorno(command, 9);
					if (certificado.ListaCertificados(configuracao.Split('|')[3].ToString(), configuracao.Split('|')[8].ToString(), configuracao.Split('|')[9].ToString()))
					{
						cert = certificado.cert;
					}
				}
				if (cert == null)
				{
					return;
				}
				try
				{
					XmlNode xmlNode;
					if (rbHomo5.Checked)
					{
						wsPreConsulta.ClientCertificates.Add(cert);
						xmlNode = wsPreConsulta.ConsultarInformacoesMovimento(cnpj, tipoSituacao, anoMesInicio, anoMesFim, tipoMovimento, tipoNI, identificacao);
					}
					else
					{
						wsConsulta.ClientCertificates.Add(cert);
						xmlNode = wsConsulta.ConsultarInformacoesMovimento(cnpj, tipoSituacao, anoMesInicio, anoMesFim, tipoMovimento, tipoNI, identificacao);
					}
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.LoadXml(xmlNode.OuterXml);
					string pasta = appPath + "\\CONSULTA_XML\\" + cnpj;
					if (Directory.Exists(pasta))
					{
						xmlDocument.Save(pasta + "\\consulta_mov_financeira.xml");
					}
					else
					{
						Directory.CreateDirectory(pasta);
						xmlDocument.Save(pasta + "\\consulta_mov_financeira.xml");
					}
					XmlNodeList status = xmlDocument.GetElementsByTagName("status");
					XmlNodeList dataHora = xmlDocument.GetElementsByTagName("dataHoraProcessamento");
					if (status[0]["cdRetorno"].InnerText.Trim().Equals("0"))
					{
						XmlNodeList declarante = xmlDocument.GetElementsByTagName("identificacaoEmpresaDeclarante");
						XmlNodeList movimentos = xmlDocument.GetElementsByTagName("informacoesMovimento");
						txtRetOper.Text = "Data/Hora Processamento" + Environment.NewLine + dataHora[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "CNPJ Declarante: " + declarante[0]["cnpjEmpresaDeclarante"].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "Informações Movimento" + Environment.NewLine + "--------------------------------------------------" + Environment.NewLine;
						string texto = "";
						for (int i = 0; i < movimentos.Count; i++)
						{
							texto = texto + "Tipo de Movimento : " + movimentos[i]["tipoMovimento"].InnerText.Trim() + Environment.NewLine + "Tipo de NI : " + movimentos[i]["tipoNI"].InnerText.Trim() + Environment.NewLine + "NI : " + movimentos[i]["NI"].InnerText.Trim() + Environment.NewLine + "Ano Mês Caixa : " + movimentos[i]["anoMesCaixa"].InnerText.Trim() + Environment.NewLine + "Situação: " + movimentos[i]["situacao"].InnerText.Trim() + Environment.NewLine + "Número Recibo : " + movimentos[i]["numeroRecibo"].InnerText.Trim() + Environment.NewLine + "ID : " + movimentos[i]["id"].InnerText.Trim() + Environment.NewLine + Environment.NewLine;
							// Active ("Ativo" or "Ativa") and in-progress receipts all go to
							// arrIDSAtivo in this mode. Exclusion option index 0 therefore covers
							// both situations after a single query.
							if (movimentos[i]["situacao"].InnerText.Trim().Equals("Ativo") || movimentos[i]["situacao"].InnerText.Trim().Equals("Ativa") || movimentos[i]["situacao"].InnerText.Trim().Equals("Em Andamento"))
							{
								arrIDSAtivo.Add(movimentos[i]["numeroRecibo"].InnerText.Trim());
							}
							// Only the exact text "Ativo" produces a protocol entry; "Ativa" and
							// "Em Andamento" do not.
							if (movimentos[i]["situacao"].InnerText.Trim().Equals("Ativo"))
							{
								string idEvento = movimentos[i]["id"].InnerText.Trim();
								string ideve = movimentos[i]["id"].InnerText.Trim();
								string cnpjEvento = cnpj;
								// The event type code comes from the first character of cboTpMov:
								// "1" gives "004", "2" gives "003", "3" gives "011", and anything
								// else gives an empty string.
								string tpeve = ((!cboTpMov.Text.Substring(0, 1).Equals("1")) ? (cboTpMov.Text.Substring(0, 1).Equals("2") ? "003" : (cboTpMov.Text.Substring(0, 1).Equals("3") ? "011" : "")) : "004");
								string numrec = movimentos[i]["numeroRecibo"].InnerText.Trim();
								string ambiente = (rbHomo5.Checked ? "HOMOLOGAÇÃO" : "PRODUÇÃO");
								dto_protocolo value;
								// The first occurrence of an event id wins. Later movements with
								// the same id do not replace the stored protocol.
								bool existe = dicProtocolos.TryGetValue(idEvento, out value);
								if (!existe)
								{
									dicProtocolos.Add(idEvento, new dto_protocolo
									{
										Id_declarante = id_declarante,
										Ideve = ideve,
										Cnpj = cnpjEvento,
										Tpeve = tpeve,
										Numrec = numrec,
										Ambiente = ambiente
									});
								}
							}
						}
						txtRetOper.Text = txtRetOper.Text + texto;
					}
					// Return code 1 lists the occurrences as in the other queries. Any other code
					// shows only what was written above.
					if (status[0]["cdRetorno"].InnerText.Trim().Equals("1"))
					{
						XmlNodeList ocorrencias = xmlDocument.GetElementsByTagName("ocorrencias");
						XmlNodeList declarante = xmlDocument.GetElementsByTagName("identificacaoEmpresaDeclarante");
						txtRetOper.Text = "Data/Hora Processamento" + Environment.NewLine + dataHora[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "Descrição do Retorno : " + status[0]["descRetorno"].InnerText.Trim() + Environment.NewLine;
						string texto = "";
						for (int j = 0; j < ocorrencias.Count; j++)
						{
							texto = texto + "Código : " + ocorrencias[j]["codigo"].InnerText.Trim() + Environment.NewLine + "Descrição : " + ocorrencias[j]["descricao"].InnerText.Trim() + Environment.NewLine + Environment.NewLine;
						}
						txtRetOper.Text = txtRetOper.Text + texto + "Identificação da Empresa Declarante : " + declarante[0].InnerText.Trim();
					}
				}
				catch (Exception ex)
				{
					txtRetOper.Text = "ERRO :" + ex.Message;
				}
				return;
			}
			// List mode. The NI type and identification come from each CSV line instead of
			// cboNIOper and txtIdentDeclaOPer.
			txtRetOper.Text = "";
			string cnpjOper = txtCNPJOper.Text.Replace(",", "").Replace(" ", "").Replace("-", "").Replace("/", "");
			string situacaoOper = "";
			string inicioOper = txtIni.Text.Replace("/", "");
			string fimOper = txtFim.Text.Replace("/", "");
			string movimentoOper = "";
			if (!cboSitOper.Text.Equals(""))
			{
				situacaoOper = cboSitOper.Text.Substring(0, 1);
			}
			if (!cboTpMov.Text.Equals(""))
			{
				movimentoOper = cboTpMov.Text.Substring(0, 1);
			}
			if (cnpjOper.Equals("") || situacaoOper.Equals("") || inicioOper.Replace("/", "").Replace(" ", "").Equals("") || fimOper.Replace("/", "").Replace(" ", "").Equals("") || movimentoOper.Equals(""))
			{
				MessageBox.Show("Campos obrigatórios : " + Environment.NewLine + Environment.NewLine + " - CNPJ da Empresa" + Environment.NewLine + " - Situação" + Environment.NewLine + " - Ano/Mês Início" + Environment.NewLine + " - Ano/Mês Fim" + Environment.NewLine + " - Tipo Movimento" + Environment.NewLine, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// All three receipt lists are reset, so exclusions afterwards reflect only this file's
			// results.
			arrIDSAtivo.Clear();
			arrIDSEmAndamento.Clear();
			arrIDSDemaisSitucao.Clear();
			StreamReader streamReader = new StreamReader(txtArquivo.Text, Encoding.Default);
			string linha = "";
			ArrayList linhas = new ArrayList();
			while (linha != null)
			{
				linha = streamReader.ReadLine();
				if (linha != null)
				{
					linhas.Add(linha);
				}
			}
			streamReader.Close();
			string resultado = "Identificação | Ano/Mês | Número Recbibo | ID do Evento | Situação" + Environment.NewLine + Environment.NewLine;
			// The configuration row is read once before the loop and reused if the certificate
			// still has to be loaded inside it.
			Conexao conexaoLista = new Conexao();
			string commandLista = "Select * from configuracoes where id_declarante = " + id_declarante;
			string configuracaoLista = conexaoLista.executeQueryComStringRetorno(commandLista, 9);
			foreach (string item in linhas)
			{
				if (item.Equals(""))
				{
					continue;
				}
				// Expected line layout is "type;identification", as shown by btnInfoLay. For
				// example, "1;999.999.999-99" gives type "1" and identification "99999999999". A
				// line without a semicolon makes campos[1] throw outside the try block.
				string[] campos = item.Split(';');
				string tipoNILinha = campos[0];
				string identificacaoLinha = campos[1].Replace(".", "").Replace("/", "").Replace("-", "")
					.Replace(" ", "");
				// After the first successful load, the certificate check costs nothing on later
				// lines. If loading fails, the whole loop stops and nothing is shown.
				if (cert == null)
				{
					certificado certificadoLista = new certificado();
					if (certificadoLista.ListaCertificados(configuracaoLista.Split('|')[3].ToString(), configuracaoLista.Split('|')[8].ToString(), configuracaoLista.Split('|')[9].ToString()))
					{
						cert = certificadoLista.cert;
					}
				}
				if (cert == null)
				{
					return;
				}
				try
				{
					XmlNode retornoLinha;
					if (rbHomo5.Checked)
					{
						wsPreConsulta.ClientCertificates.Add(cert);
						retornoLinha = wsPreConsulta.ConsultarInformacoesMovimento(cnpjOper, situacaoOper, inicioOper, fimOper, movimentoOper, tipoNILinha, identificacaoLinha);
					}
					else
					{
						wsConsulta.ClientCertificates.Add(cert);
						retornoLinha = wsConsulta.ConsultarInformacoesMovimento(cnpjOper, situacaoOper, inicioOper, fimOper, movimentoOper, tipoNILinha, identificacaoLinha);
					}
					XmlDocument xmlLinha = new XmlDocument();
					xmlLinha.LoadXml(retornoLinha.OuterXml);
					string pastaLinha = appPath + "\\CONSULTA_XML\\" + cnpjOper;
					if (!Directory.Exists(pastaLinha))
					{
						Directory.CreateDirectory(pastaLinha);
					}
					if (xmlLinha != null)
					{
						XmlNodeList movimentosLinha = xmlLinha.GetElementsByTagName("informacoesMovimento");
						if (movimentosLinha.Count > 0)
						{
							for (int k = 0; k < movimentosLinha.Count; k++)
							{
								// Fields are read by child position, not by name: index 2 is the
								// identification, 3 the year/month, 4 the situation, 5 the receipt
								// and 6 the event id. This depends on the service keeping that
								// element order.
								string situacao = movimentosLinha[k].ChildNodes[4].InnerText;
								string anoMes = movimentosLinha[k].ChildNodes[3].InnerText;
								string identificacaoRet = movimentosLinha[k].ChildNodes[2].InnerText;
								string numeroRecibo = movimentosLinha[k].ChildNodes[5].InnerText;
								string idEventoLinha = movimentosLinha[k].ChildNodes[6].InnerText;
								// Each movement goes into exactly one of the three lists, and
								// every one adds an "ident | yyyymm | receipt | id|situation" row
								// to the result text. That row layout is what button1_Click later
								// splits on '|'.
								if (situacao.Trim().Equals("Ativa") || situacao.Trim().Equals("Ativo"))
								{
									resultado = resultado + identificacaoRet + " | " + anoMes + " | " + numeroRecibo + " | " + idEventoLinha + "|" + situacao.Trim() + Environment.NewLine;
									arrIDSAtivo.Add(numeroRecibo);
								}
								if (situacao.Trim().Equals("Em Andamento"))
								{
									resultado = resultado + identificacaoRet + " | " + anoMes + " | " + numeroRecibo + " | " + idEventoLinha + "|" + situacao.Trim() + Environment.NewLine;
									arrIDSEmAndamento.Add(numeroRecibo);
								}
								if (!situacao.Trim().Equals("Em Andamento") && !situacao.Trim().Equals("Ativo") && !situacao.Trim().Equals("Ativa"))
								{
									resultado = resultado + identificacaoRet + " | " + anoMes + " | " + numeroRecibo + " | " + idEventoLinha + "|" + situacao.Trim() + Environment.NewLine;
									arrIDSDemaisSitucao.Add(numeroRecibo);
									bool encontrado = false;
									// Situations not already listed are added to cboSitRet so the
									// user sees them. However, btnGerarXMLExclusao only builds
									// events for indexes 0 and 1.
									for (int l = 0; l < cboSitRet.Items.Count; l++)
									{
										if (cboSitRet.Items[l].ToString().Trim() == situacao.Trim())
										{
											encontrado = true;
										}
									}
									if (!encontrado)
									{
										cboSitRet.Items.Add(situacao.Trim());
									}
									encontrado = false;
								}
							}
						}
						else
						{
							// An identification with no movements gets a "NADA CONSTA" line so the
							// output keeps one entry per input line.
							resultado = resultado + identificacaoLinha + " - NADA CONSTA" + Environment.NewLine;
						}
					}
				}
				catch (Exception)
				{
					// A failed line adds only "ERRO" and the loop goes on with the next
					// identification.
					resultado = resultado + "ERRO" + Environment.NewLine;
				}
			}
			txtRetOper.Text = resultado;
		}

		/// <summary>
		/// Picks the CSV for movement list mode. The dialog filter alone does not stop other files,
		/// hence the extension check. txtArquivo is disabled, so once filled it stays set until a
		/// non-CSV pick clears it.
		/// </summary>
		private void btnBusca_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "CSV Files (*.csv)|*.csv";
			openFileDialog.FilterIndex = 0;
			openFileDialog.DefaultExt = "csv";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (!string.Equals(Path.GetExtension(openFileDialog.FileName), ".csv", StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show("O tipo de arquivo selecionado não é suportado. Você deve selecionar um CSV.", "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtArquivo.Text = "";
				}
				else
				{
					txtArquivo.Text = openFileDialog.FileName;
				}
			}
		}

		/// <summary>
		/// Builds exclusion events for the receipts stored by the last movement query and writes
		/// them in files of up to 100 events under appPath\&lt;cnpj&gt;\exclusao. Each event gets a
		/// fresh sequential id from the controle table.
		/// </summary>
		private void btnGerarXMLExclusao_Click(object sender, EventArgs e)
		{
			string pasta = "";
			// This folder sits directly under appPath, not under CONSULTA_XML. Only commas,
			// hyphens and slashes are removed from the masked CNPJ here.
			string pastaCnpj = appPath + "\\" + txtCNPJOper.Text.Replace(",", "").Replace("-", "").Replace("/", "");
			pasta = pastaCnpj;
			Directory.CreateDirectory(pasta + "\\exclusao");
			MessageBox.Show("Serão gerados arquivos de exclusão somente dos" + Environment.NewLine + "itens pesquisados e que contenha ID do Evento.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			// These guards compare the combo text. Generation below keys on SelectedIndex, so a
			// situation added by list mode passes the guards but builds nothing.
			if (cboSitRet.Text.Equals("Ativo") && !(arrIDSAtivo.Count > 0))
			{
				MessageBox.Show("Não existem IDs de Evento a serem excluídas.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (cboSitRet.Text.Equals("Em Andamento") && !(arrIDSEmAndamento.Count > 0))
			{
				MessageBox.Show("Não existem IDs de Evento a serem excluídas.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// Both counts are announced whenever their lists are non-empty, regardless of which
			// situation is selected.
			if (arrIDSAtivo.Count > 0)
			{
				MessageBox.Show("Serão gerados " + arrIDSAtivo.Count.ToString().Trim() + " protocolos para exclusão", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			if (arrIDSEmAndamento.Count > 0)
			{
				MessageBox.Show("Serão gerados " + arrIDSEmAndamento.Count.ToString().Trim() + " protocolos para exclusão", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			Directory.CreateDirectory(pasta + "\\exclusao");
			// Index 0 ("Ativo") uses arrIDSAtivo.
			if (cboSitRet.SelectedIndex == 0)
			{
				int qtdLote = 0;
				int qtdTotal = 0;
				int numLote = 0;
				string eventos = "";
				for (int i = 0; i < arrIDSAtivo.Count; i++)
				{
					string idEvento = "";
					string evento = "";
					string cnpj = txtCNPJOper.Text;
					cnpj = cnpj.Trim().Replace(",", "").Replace(".", "")
						.Replace("-", "")
						.Replace("/", "")
						.Replace(" ", "");
					string verAplic = "";
					// The verAplic element depends only on the first character of cboAplicacao:
					// "1" picks one fixed value and any other item picks the other.
					verAplic = ((!cboAplicacao.Text.Substring(0, 1).Equals("1")) ? "<verAplic>00000000000000000002</verAplic>" : "<verAplic>00000000000000000001</verAplic>");
					// BuscaControle returns the stored counter plus one, and the UPDATE below
					// stores that value. This keeps the next call unique, so both steps must run
					// for every event.
					idEvento = BuscaControle("Exclusao");
					qtdLote++;
					qtdTotal++;
					evento = "<evento id=\"ID" + idEvento + "\"><eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtExclusao/v1_2_0\"><evtExclusao id=\"ID" + idEvento + "\"><ideEvento><tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb><aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" + verAplic + "</ideEvento><ideDeclarante><cnpjDeclarante>" + cnpj + "</cnpjDeclarante></ideDeclarante><infoExclusao><nrReciboEvento>" + (string)arrIDSAtivo[i] + "</nrReciboEvento></infoExclusao></evtExclusao></eFinanceira></evento>";
					string command = "Update controle set Exclusao = " + idEvento + " where id_declarante = " + id_declarante;
					conn.executeCommand(command);
					eventos += evento;
					// 100 events per file. Example: 250 receipts give file 1 with 100 events, file
					// 2 with 100, and file 3 with 50 written when qtdTotal reaches 250. The file
					// name ends with the current time with slashes and colons removed.
					if (qtdLote == 100)
					{
						numLote++;
						XmlDocument xmlLote = new XmlDocument();
						xmlLote.LoadXml("<loteEventos>" + eventos + "</loteEventos>");
						xmlLote.Save(pasta + "\\exclusao\\exclusao_lote_" + numLote + "_" + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
						qtdLote = 0;
						eventos = "";
					}
					else if (qtdTotal == arrIDSAtivo.Count)
					{
						numLote++;
						XmlDocument xmlLote = new XmlDocument();
						xmlLote.LoadXml("<loteEventos>" + eventos + "</loteEventos>");
						xmlLote.Save(pasta + "\\exclusao\\exclusao_lote_" + numLote + "_" + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
						qtdLote = 0;
						eventos = "";
					}
				}
			}
			// Index 1 ("Em Andamento") uses arrIDSEmAndamento with the same batching. Here the
			// counter update runs after the batch step, which is still before the next
			// BuscaControle call.
			if (cboSitRet.SelectedIndex == 1)
			{
				int qtdLote = 0;
				int qtdTotal = 0;
				int numLote = 0;
				string eventos = "";
				for (int j = 0; j < arrIDSEmAndamento.Count; j++)
				{
					string idEvento = "";
					string evento = "";
					string cnpj = txtCNPJOper.Text;
					cnpj = cnpj.Trim().Replace(",", "").Replace(".", "")
						.Replace("-", "")
						.Replace("/", "")
						.Replace(" ", "");
					string verAplic = "";
					verAplic = ((!cboAplicacao.Text.Substring(0, 1).Equals("1")) ? "<verAplic>00000000000000000002</verAplic>" : "<verAplic>00000000000000000001</verAplic>");
					idEvento = BuscaControle("Exclusao");
					qtdLote++;
					qtdTotal++;
					evento = "<evento id=\"ID" + idEvento + "\"><eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtExclusao/v1_2_0\"><evtExclusao id=\"ID" + idEvento + "\"><ideEvento><tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb><aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" + verAplic + "</ideEvento><ideDeclarante><cnpjDeclarante>" + cnpj + "</cnpjDeclarante></ideDeclarante><infoExclusao><nrReciboEvento>" + (string)arrIDSEmAndamento[j] + "</nrReciboEvento></infoExclusao></evtExclusao></eFinanceira></evento>";
					eventos += evento;
					if (qtdLote == 100)
					{
						numLote++;
						XmlDocument xmlLote = new XmlDocument();
						xmlLote.LoadXml("<loteEventos>" + eventos + "</loteEventos>");
						xmlLote.Save(pasta + "\\exclusao\\exclusao_lote_" + numLote + "_" + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
						qtdLote = 0;
						eventos = "";
					}
					else if (qtdTotal == arrIDSEmAndamento.Count)
					{
						numLote++;
						XmlDocument xmlLote = new XmlDocument();
						xmlLote.LoadXml("<loteEventos>" + eventos + "</loteEventos>");
						xmlLote.Save(pasta + "\\exclusao\\exclusao_lote_" + numLote + "_" + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
						qtdLote = 0;
						eventos = "";
					}
					string command = "Update controle set Exclusao = " + idEvento + " where id_declarante = " + id_declarante;
					conn.executeCommand(command);
				}
			}
			MessageBox.Show("Processo finalizado, arquivos salvos em : " + Environment.NewLine + pasta + "\\exclusao\\" + Environment.NewLine, "Atenção!!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Reads the named column of this declarant's controle row, adds one and left-pads the
		/// result to 18 digits. Example: a stored 41 gives "000000000000000042". The value is not
		/// written back here; callers do that.
		/// </summary>
		private string BuscaControle(string campo)
		{
			string result = "";
			string command = "Select " + campo + " From controle where id_declarante = " + id_declarante;
			long proximo = Convert.ToInt64(conn.executeQueryComStringRetorno(command)) + 1;
			result = proximo.ToString().PadLeft(18, '0');
			return result;
		}

		/// <summary>
		/// Shows the CSV layout that movement list mode parses: NI type, then identification,
		/// separated by ';'.
		/// </summary>
		private void btnInfoLay_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Layout do arquivo .CSV (separado por ;) para consulta em massa." + Environment.NewLine + Environment.NewLine + "Campo 1 - Tipo NI | Campo 2 - Identificação NI" + Environment.NewLine + Environment.NewLine + "Tipos de NI " + Environment.NewLine + "1 - CPF" + Environment.NewLine + "2 - CNPJ" + Environment.NewLine + "3 - NIF Pessoa Física" + Environment.NewLine + "4 - NIF Pessoa Juridica" + Environment.NewLine + "5 - Passaporte" + Environment.NewLine + Environment.NewLine + "Exemplo : " + Environment.NewLine + "1;999.999.999-99" + Environment.NewLine + "2;99.999.999/9999-99", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Runs the permission check, then prefills inputs. The default dates are 1 January to 31
		/// December of the current year, in day/month and year/month forms. SetLocalXMLRetXML can
		/// still close the form when no path is configured.
		/// </summary>
		private void view_consulta_Load(object sender, EventArgs e)
		{
			// When permission fails, the form closes before any field is filled.
			if (!VerificaPermissao(idUser, "node14"))
			{
				Close();
				return;
			}
			txtCNPJDecla.Text = cnpjDeclarante;
			txtCNPJEmpPat.Text = cnpjDeclarante;
			txtCNPJINfInter.Text = cnpjDeclarante;
			txtCNPJLIsta.Text = cnpjDeclarante;
			txtCNPJOper.Text = cnpjDeclarante;
			cboAmbiente.SelectedIndex = 0;
			cboAplicacao.SelectedIndex = 0;
			cboSitRet.SelectedIndex = 0;
			cboSitOper.SelectedIndex = 0;
			cboTpMov.SelectedIndex = 0;
			cboNIOper.SelectedIndex = 0;
			cboSituacao.SelectedIndex = 0;
			txtDtIni.Text = "01/01/" + DateTime.Now.Year;
			txtDtFim.Text = "31/12/" + DateTime.Now.Year;
			txtIni.Text = DateTime.Now.Year + "/01";
			txtFim.Text = DateTime.Now.Year + "/12";
			SetLocalXMLRetXML();
		}

		/// <summary>
		/// Reads the permission column named by tag for the user. An empty result or "N" denies
		/// access and shows a message; any other value grants it. The tag is concatenated as a
		/// column name, so it must be a valid column.
		/// </summary>
		public bool VerificaPermissao(string idUser, string tag)
		{
			if (idUser.Equals("-1"))
			{
				return true;
			}
			string command = "Select " + tag + " from permissao where id_usuario = '" + EscapaSql(idUser) + "'";
			string permissao = conn.executeQueryComStringRetorno(command);
			if (permissao.Equals("") || permissao.Equals("N"))
			{
				MessageBox.Show("Acesso negado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Loads the declarant's configuration row. Field 11 becomes appPath, and field 10 is only
		/// checked to be non-empty. If the row or either field is empty, the form warns and closes.
		/// </summary>
		public void SetLocalXMLRetXML()
		{
			Conexao conexao = new Conexao();
			string command = "Select * from configuracoes where id_declarante = " + id_declarante;
			string configuracao = conexao.executeQueryComStringRetorno(command, 11);
			string caminhoXml = "";
			string caminhoRetorno = "";
			if (!configuracao.Equals(""))
			{
				caminhoXml = configuracao.Split('|')[11].ToString();
				caminhoRetorno = configuracao.Split('|')[10].ToString();
				if (caminhoXml.Equals("") || caminhoRetorno.Equals(""))
				{
					MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					Close();
				}
				else
				{
					appPath = caminhoXml;
				}
			}
			else
			{
				MessageBox.Show("Caminho default de geração/retorno dos XMLs não encontrado." + Environment.NewLine + "Acesse o menu Configurações e informe o caminho.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Close();
			}
		}

		/// <summary>
		/// Each print button builds a one-row protocoloConsulta table holding the time, CNPJ, a
		/// fixed title and the current result text. It shows the table modally in the report viewer
		/// under the PROTOCOLOCONSULTA layout.
		/// </summary>
		private void btnImprimiDeclarante_Click(object sender, EventArgs e)
		{
			protocoloConsulta protocolo = new protocoloConsulta();
			protocolo.DataTable.Clear();
			DataRow dataRow = null;
			dataRow = protocolo.DataTable.NewRow();
			dataRow["datahora"] = DateTime.Now;
			// Commas in the declarant CNPJ become dots for display in the report.
			dataRow["cnpj"] = cnpjDeclarante.Replace(",", ".");
			dataRow["tipo"] = "INFORMAÇÕES CADASTRAIS DECLARANTE";
			dataRow["info"] = txtRetDeclarante.Text;
			protocolo.DataTable.Rows.Add(dataRow);
			view_visualizador_relatorio visualizador = new view_visualizador_relatorio();
			visualizador.tipo_rel = "PROTOCOLOCONSULTA";
			visualizador.dados = protocolo.DataTable;
			visualizador.ShowDialog();
		}

		/// <summary>
		/// Prints the e-Financeira list tab's result text.
		/// </summary>
		private void btnImprimirLista_Click(object sender, EventArgs e)
		{
			protocoloConsulta protocolo = new protocoloConsulta();
			protocolo.DataTable.Clear();
			DataRow dataRow = null;
			dataRow = protocolo.DataTable.NewRow();
			dataRow["datahora"] = DateTime.Now;
			dataRow["cnpj"] = cnpjDeclarante.Replace(",", ".");
			dataRow["tipo"] = "INFORMAÇÕES LISTA E-FINANCEIRA";
			dataRow["info"] = txtRetListaEFinanc.Text;
			protocolo.DataTable.Rows.Add(dataRow);
			view_visualizador_relatorio visualizador = new view_visualizador_relatorio();
			visualizador.tipo_rel = "PROTOCOLOCONSULTA";
			visualizador.dados = protocolo.DataTable;
			visualizador.ShowDialog();
		}

		/// <summary>
		/// Prints the intermediary tab's result text.
		/// </summary>
		private void btnImprimirIntermediario_Click(object sender, EventArgs e)
		{
			protocoloConsulta protocolo = new protocoloConsulta();
			protocolo.DataTable.Clear();
			DataRow dataRow = null;
			dataRow = protocolo.DataTable.NewRow();
			dataRow["datahora"] = DateTime.Now;
			dataRow["cnpj"] = cnpjDeclarante.Replace(",", ".");
			dataRow["tipo"] = "INFORMAÇÕES CADASTRO DE INTERMEDIÁRIOS ";
			dataRow["info"] = txtRetConsulInter.Text;
			protocolo.DataTable.Rows.Add(dataRow);
			view_visualizador_relatorio visualizador = new view_visualizador_relatorio();
			visualizador.tipo_rel = "PROTOCOLOCONSULTA";
			visualizador.dados = protocolo.DataTable;
			visualizador.ShowDialog();
		}

		/// <summary>
		/// Prints the sponsored-entity tab's result text, including the semicolon list from list
		/// mode.
		/// </summary>
		private void btnImprimirPatrocinado_Click(object sender, EventArgs e)
		{
			protocoloConsulta protocolo = new protocoloConsulta();
			protocolo.DataTable.Clear();
			DataRow dataRow = null;
			dataRow = protocolo.DataTable.NewRow();
			dataRow["datahora"] = DateTime.Now;
			dataRow["cnpj"] = cnpjDeclarante.Replace(",", ".");
			dataRow["tipo"] = "INFORMAÇÕES CADASTRO DE PATROCINADOS ";
			dataRow["info"] = txtRetPat.Text;
			protocolo.DataTable.Rows.Add(dataRow);
			view_visualizador_relatorio visualizador = new view_visualizador_relatorio();
			visualizador.tipo_rel = "PROTOCOLOCONSULTA";
			visualizador.dados = protocolo.DataTable;
			visualizador.ShowDialog();
		}

		/// <summary>
		/// Prints the movement tab's result text.
		/// </summary>
		private void btnImprimir_Click(object sender, EventArgs e)
		{
			protocoloConsulta protocolo = new protocoloConsulta();
			protocolo.DataTable.Clear();
			DataRow dataRow = null;
			dataRow = protocolo.DataTable.NewRow();
			dataRow["datahora"] = DateTime.Now;
			dataRow["cnpj"] = cnpjDeclarante.Replace(",", ".");
			dataRow["tipo"] = "INFORMAÇÕES MOVIMENTAÇÕES FINANCEIRAS";
			dataRow["info"] = txtRetOper.Text;
			protocolo.DataTable.Rows.Add(dataRow);
			view_visualizador_relatorio visualizador = new view_visualizador_relatorio();
			visualizador.tipo_rel = "PROTOCOLOCONSULTA";
			visualizador.dados = protocolo.DataTable;
			visualizador.ShowDialog();
		}

		/// <summary>
		/// Inserts one protocol row per dicProtocolos entry, marked 'SUCESSO', and sends the
		/// statements in groups of up to 100. The dictionary is only filled by single-mode movement
		/// queries.
		/// </summary>
		private void btnGravaProtocolo_Click(object sender, EventArgs e)
		{
			if (!adm_user.Equals("S"))
			{
				MessageBox.Show("Usuário não possui privilégio de Administrador.", "Usuários!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			string insert = "";
			string lote = "";
			int qtdLote = 0;
			int qtdTotal = 0;
			if (dicProtocolos.Count > 0)
			{
				foreach (KeyValuePair<string, dto_protocolo> protocolo in dicProtocolos)
				{
					// Placeholders are replaced textually in order, @a through @n. Each value gets
					// quotes added here after escaping by EscapaSql.
					insert = "insert into protocolo (id_declarante,ideve,cnpj,tpeve,numrec,ambiente,dhproc,hash,cdret,descret,ocortp,ocorcod,ocordesc,localizacaoErroAviso) Values (@a,@b,@c,@d,@e,@f,@g,@h,@i,@j,@k,@l,@m,@n)";
					insert = insert.Replace("@a", "'" + EscapaSql(protocolo.Value.Id_declarante) + "'");
					insert = insert.Replace("@b", "'" + EscapaSql(protocolo.Value.Ideve) + "'");
					insert = insert.Replace("@c", "'" + EscapaSql(protocolo.Value.Cnpj) + "'");
					insert = insert.Replace("@d", "'" + EscapaSql(protocolo.Value.Tpeve) + "'");
					insert = insert.Replace("@e", "'" + EscapaSql(protocolo.Value.Numrec) + "'");
					insert = insert.Replace("@f", "'" + EscapaSql(protocolo.Value.Ambiente) + "'");
					// The processing time, hash, return code, occurrence fields and error location
					// have no value from the query, so they are stored as empty strings.
					insert = insert.Replace("@g", "''");
					insert = insert.Replace("@h", "''");
					insert = insert.Replace("@i", "''");
					insert = insert.Replace("@j", "'SUCESSO'");
					insert = insert.Replace("@k", "''");
					insert = insert.Replace("@l", "''");
					insert = insert.Replace("@m", "''");
					insert = insert.Replace("@n", "''");
					lote = lote + insert + ";" + Environment.NewLine;
					qtdLote++;
					qtdTotal++;
					// Statements are joined with ";" and sent as one command per group. Example:
					// 230 entries go out as 100, 100 and then 30 when qtdTotal reaches 230.
					if (qtdLote == 100)
					{
						conn.executeCommand(lote);
						lote = "";
						qtdLote = 0;
					}
					if (qtdTotal == dicProtocolos.Count)
					{
						conn.executeCommand(lote);
						lote = "";
						qtdLote = 0;
						qtdTotal = 0;
					}
				}
				MessageBox.Show("Processo finalizado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				MessageBox.Show("Não há dados a serem gerados.", "Atenção !!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Picks the protocol list CSV that button1_Click reads, with the same extension check as
		/// btnBusca.
		/// </summary>
		private void btnBuscaLista_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "CSV Files (*.csv)|*.csv";
			openFileDialog.FilterIndex = 0;
			openFileDialog.DefaultExt = "csv";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (!string.Equals(Path.GetExtension(openFileDialog.FileName), ".csv", StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show("O tipo de arquivo selecionado não é suportado. Você deve selecionar um CSV.", "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtArquivoProt.Text = "";
				}
				else
				{
					txtArquivoProt.Text = openFileDialog.FileName;
				}
			}
		}

		/// <summary>
		/// Builds exclusion events from a protocol list file, 50 per asynchronous-lot file, under
		/// appPath\&lt;cnpj&gt;\exclusao. Each event takes the next controle counter, which is
		/// written back before the next line.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			string pasta = "";
			string pastaCnpj = appPath + "\\" + txtCNPJOper.Text.Replace(",", "").Replace("-", "").Replace("/", "");
			pasta = pastaCnpj;
			Directory.CreateDirectory(pasta + "\\exclusao");
			int qtdLote = 0;
			int qtdTotal = 0;
			int numLote = 0;
			string eventos = "";
			StreamReader streamReader = new StreamReader(txtArquivoProt.Text, Encoding.Default);
			string linha = "";
			ArrayList linhas = new ArrayList();
			while (linha != null)
			{
				linha = streamReader.ReadLine();
				// Blank lines are dropped while reading, so linhas.Count equals the number of
				// events. The final partial lot depends on that to be written.
				if (linha != null && !linha.Equals(""))
				{
					linhas.Add(linha);
				}
			}
			streamReader.Close();
			foreach (string item in linhas)
			{
				if (item.Equals(""))
				{
					continue;
				}
				// Lines are split on '|' and field 2 is taken as the receipt number. This matches
				// the rows list mode of btnConsulOper writes, such as "ident | yyyymm | receipt |
				// id|situation".
				string[] campos = item.Split('|');
				string idEvento = "";
				string evento = "";
				string cnpj = txtCNPJOper.Text;
				cnpj = cnpj.Trim().Replace(",", "").Replace(".", "")
					.Replace("-", "")
					.Replace("/", "")
					.Replace(" ", "");
				string verAplic = "";
				verAplic = ((!cboAplicacao.Text.Substring(0, 1).Equals("1")) ? "<verAplic>00000000000000000002</verAplic>" : "<verAplic>00000000000000000001</verAplic>");
				idEvento = BuscaControle("Exclusao");
				qtdLote++;
				qtdTotal++;
				evento = "<evento id=\"ID" + idEvento + "\"><eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtExclusao/v1_2_0\"><evtExclusao id=\"ID" + idEvento + "\"><ideEvento><tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb><aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" + verAplic + "</ideEvento><ideDeclarante><cnpjDeclarante>" + cnpj + "</cnpjDeclarante></ideDeclarante><infoExclusao><nrReciboEvento>" + campos[2].ToString().Trim() + "</nrReciboEvento></infoExclusao></evtExclusao></eFinanceira></evento>";
				string command = "Update controle set Exclusao = " + idEvento + " where id_declarante = " + id_declarante;
				conn.executeCommand(command);
				eventos += evento;
				// Each lot is wrapped with the declarant CNPJ and an eventos element. Example: 120
				// lines give lots of 50, 50 and 20.
				if (qtdLote == 50)
				{
					numLote++;
					XmlDocument xmlLote = new XmlDocument();
					xmlLote.LoadXml("<loteEventosAssincrono><cnpjDeclarante>" + cnpj + "</cnpjDeclarante><eventos>" + eventos + "</eventos></loteEventosAssincrono>");
					xmlLote.Save(pasta + "\\exclusao\\exclusao_lote_" + numLote + "_" + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
					qtdLote = 0;
					eventos = "";
				}
				else if (qtdTotal == linhas.Count)
				{
					numLote++;
					XmlDocument xmlLote = new XmlDocument();
					xmlLote.LoadXml("<loteEventosAssincrono><cnpjDeclarante>" + cnpj + "</cnpjDeclarante><eventos>" + eventos + "</eventos></loteEventosAssincrono>");
					xmlLote.Save(pasta + "\\exclusao\\exclusao_lote_" + numLote + "_" + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
					qtdLote = 0;
					eventos = "";
				}
			}
			MessageBox.Show("Processo finalizado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Picks the sponsored-CNPJ list file. A path here switches both sponsored-query handlers
		/// into list mode.
		/// </summary>
		private void bntBuscaCNPJPatrocinado_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "CSV Files (*.csv)|*.csv";
			openFileDialog.FilterIndex = 0;
			openFileDialog.DefaultExt = "csv";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (!string.Equals(Path.GetExtension(openFileDialog.FileName), ".csv", StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show("O tipo de arquivo selecionado não é suportado. Você deve selecionar um CSV.", "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					txtCNPJPatrocinado.Text = "";
				}
				else
				{
					txtCNPJPatrocinado.Text = openFileDialog.FileName;
				}
			}
		}

		/// <summary>
		/// Asynchronous registration query. It always queries cnpjDeclarante, not the text box. If
		/// the certificate cannot be loaded the handler does nothing.
		/// </summary>
		private async void btnConsultaAssinc_Click(object sender, EventArgs e)
		{
			if (cert == null)
			{
				certificado certificado = new certificado();
				Conexao conexao = new Conexao();
				string command = "Select * from configuracoes where id_declarante = " + id_declarante;
				string ret = conexao.executeQueryComStringRetorno(command, 9);
				if (certificado.ListaCertificados(ret.Split('|')[3].ToString(), ret.Split('|')[8].ToString(), ret.Split('|')[9].ToString()))
				{
					cert = certificado.cert;
				}
			}
			if (cert != null)
			{
				string ambiente = "";
				// The service expects "2" for homologation and "1" for production, the same codes
				// as the cboAmbiente items.
				ambiente = (rbHomo1.Checked ? "2" : "1");
				List<consulta> lista = new List<consulta>();
				consulta dados = new consulta();
				dados.Cnpj = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "")
					.Replace("-", "")
					.Replace("/", "")
					.Replace(" ", "");
				lista.Add(dados);
				transmite_assincrono transmissor = new transmite_assincrono();
				txtRetDeclarante.Text = "Aguarde processando consulta...";
				// Refresh paints the waiting message right away, before the await hands control
				// back to the message loop.
				txtRetDeclarante.Refresh();
				// The await resumes on the UI thread, so the text box updates below are made from
				// the thread that owns the controls.
				string retorno = await transmissor.ConsultaXMLAsyncPost("INFORMACOES_CADASTRAIS", cert, ambiente, lista);
				try
				{
					XmlDocument xmlRetorno = new XmlDocument();
					xmlRetorno.LoadXml(retorno);
					XmlNodeList status = xmlRetorno.GetElementsByTagName("status");
					// cdResposta 3 means the result is ready. The reply carries the real answer as
					// an XML string inside xmlResultadoConsulta.
					if (status[0]["cdResposta"].InnerText.Trim().Equals("3"))
					{
						XmlNodeList resultado = xmlRetorno.GetElementsByTagName("xmlResultadoConsulta");
						// The first child's Value is the text or CDATA content holding the
						// embedded document, which is then parsed a second time.
						string valor = resultado[0].ChildNodes[0].Value;
						XmlDocument doc = new XmlDocument();
						doc.LoadXml(valor);
						XmlNodeList dataHora = doc.GetElementsByTagName("dataHoraProcessamento");
						XmlNodeList declarante = doc.GetElementsByTagName("identificacaoEmpresaDeclarante");
						XmlNodeList informacoes = doc.GetElementsByTagName("informacoesCadastrais");
						XmlNodeList recibo = doc.GetElementsByTagName("numeroRecibo");
						XmlNodeList id = doc.GetElementsByTagName("id");
						txtRetDeclarante.Text = "Data/Hora Processamento" + Environment.NewLine + dataHora[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "CNPJ Declarante: " + declarante[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "Informações Cadastrais" + Environment.NewLine + "----------------------------------------" + Environment.NewLine + Environment.NewLine + "CNPJ : " + informacoes[0]["cnpj"].InnerText.Trim() + Environment.NewLine + "Nome : " + informacoes[0]["nome"].InnerText.Trim() + Environment.NewLine + "Endereço : " + informacoes[0]["endereco"].InnerText.Trim() + Environment.NewLine + "Municipio : " + informacoes[0]["municipio"].InnerText.Trim() + Environment.NewLine + "UF : " + informacoes[0]["uf"].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "Número do Recibo : " + recibo[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "ID : " + id[0].InnerText.Trim();
					}
					// Code 2 shows the whole raw reply, code 1 means the query is still being
					// processed, and any other code gives a generic error message.
					if (status[0]["cdResposta"].InnerText.Trim().Equals("2"))
					{
						txtRetDeclarante.Text = "ATENÇÃO !!!" + Environment.NewLine + Environment.NewLine + xmlRetorno.InnerXml.ToString();
					}
					if (status[0]["cdResposta"].InnerText.Trim().Equals("1"))
					{
						txtRetDeclarante.Text = "ATENÇÃO !!!" + Environment.NewLine + Environment.NewLine + "Consulta ainda em processamento, tente mais tarde.";
					}
					if (!status[0]["cdResposta"].InnerText.Trim().Equals("2") && !status[0]["cdResposta"].InnerText.Trim().Equals("3") && !status[0]["cdResposta"].InnerText.Trim().Equals("1"))
					{
						txtRetDeclarante.Text = "Erro na consulta, tente mais tarde...";
					}
				}
				catch (Exception)
				{
					// A reply that is not XML, or lacks the expected elements, is shown verbatim
					// so the service's message is visible.
					txtRetDeclarante.Text = retorno;
				}
			}
		}

		/// <summary>
		/// Asynchronous e-Financeira list query. The text box CNPJ and the parsed dates only gate
		/// the required-field check. The request itself sends cnpjDeclarante and the raw date
		/// texts.
		/// </summary>
		private async void btnConsultaListaAssinc_Click(object sender, EventArgs e)
		{
			txtRetListaEFinanc.Text = "";
			string cnpj = txtCNPJLIsta.Text.Replace(",", "").Replace(" ", "").Replace("-", "")
				.Replace("/", "");
			int situacao = -1;
			DateTime dtINI = default(DateTime);
			DateTime dtFIM = default(DateTime);
			if (!cboSituacao.Text.Equals(""))
			{
				situacao = Convert.ToInt16(cboSituacao.Text.Substring(0, 1));
			}
			if (!txtDtIni.Text.Replace("/", "").Replace(",", "").Replace(" ", "").Equals(""))
			{
				dtINI = Convert.ToDateTime(txtDtIni.Text);
			}
			if (!txtDtFim.Text.Replace("/", "").Replace(",", "").Replace(" ", "").Equals(""))
			{
				dtFIM = Convert.ToDateTime(txtDtFim.Text);
			}
			if (cnpj.Equals("") || situacao == -1 || dtINI.ToString().Substring(0, 10).Equals("01/01/0001") || dtFIM.ToString().Substring(0, 10).Equals("01/01/0001"))
			{
				MessageBox.Show("Campos obrigatórios : " + Environment.NewLine + Environment.NewLine + " - CNPJ da Empresa" + Environment.NewLine + " - Situação" + Environment.NewLine + " - Data Início" + Environment.NewLine + " - Data Fim", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				if (cert == null)
				{
					certificado certificado = new certificado();
					Conexao conexao = new Conexao();
					string command = "Select * from configuracoes where id_declarante = " + id_declarante;
					string ret = conexao.executeQueryComStringRetorno(command, 9);
					if (certificado.ListaCertificados(ret.Split('|')[3].ToString(), ret.Split('|')[8].ToString(), ret.Split('|')[9].ToString()))
					{
						cert = certificado.cert;
					}
				}
				if (cert == null)
				{
					return;
				}
				string ambiente = "";
				ambiente = (rbHomo2.Checked ? "2" : "1");
				List<consulta> lista = new List<consulta>();
				consulta dados = new consulta();
				dados.Cnpj = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "")
					.Replace("-", "")
					.Replace("/", "")
					.Replace(" ", "");
				// The dates go as typed in the dd/MM/yyyy mask, and the situation as its first
				// character. Any conversion is left to transmite_assincrono.
				dados.Situacao = cboSituacao.Text.Substring(0, 1);
				dados.DataInicio = txtDtIni.Text;
				dados.DataFim = txtDtFim.Text;
				lista.Add(dados);
				transmite_assincrono transmissor = new transmite_assincrono();
				txtRetListaEFinanc.Text = "Aguarde processando consulta...";
				txtRetListaEFinanc.Refresh();
				string retorno = await transmissor.ConsultaXMLAsyncPost("INFORMACOES_LISTA", cert, ambiente, lista);
				try
				{
					XmlDocument xmlRetorno = new XmlDocument();
					xmlRetorno.LoadXml(retorno);
					XmlNodeList status = xmlRetorno.GetElementsByTagName("status");
					// Only the informacoesEFinanceira blocks are rendered. Unlike the synchronous
					// version, no header with processing time or declarant is added.
					if (status[0]["cdResposta"].InnerText.Trim().Equals("3"))
					{
						XmlNodeList resultado = xmlRetorno.GetElementsByTagName("xmlResultadoConsulta");
						string valor = resultado[0].ChildNodes[0].Value;
						XmlDocument doc = new XmlDocument();
						doc.LoadXml(valor);
						XmlNodeList informacoes = doc.GetElementsByTagName("informacoesEFinanceira");
						string texto = "";
						for (int i = 0; i < informacoes.Count; i++)
						{
							texto = texto + "Data/Hona Inicial : " + informacoes[i]["dhInicial"].InnerText.Trim() + Environment.NewLine + "Data/Hona Final : " + informacoes[i]["dhFinal"].InnerText.Trim() + Environment.NewLine + "Situação e-Financeira : " + informacoes[i]["situacaoEFinanceira"].InnerText.Trim() + Environment.NewLine + "Número Recibo de Abertura : " + informacoes[i]["numeroReciboAbertura"].InnerText.Trim() + Environment.NewLine + "ID de Abertura : " + informacoes[i]["idAbertura"].InnerText.Trim() + Environment.NewLine + "Número Recibo de Fechamento : " + informacoes[i]["numeroReciboFechamento"].InnerText.Trim() + Environment.NewLine + "ID de Fechamento : " + informacoes[i]["idFechamento"].InnerText.Trim() + Environment.NewLine + Environment.NewLine;
						}
						txtRetListaEFinanc.Text = texto;
					}
					if (status[0]["cdResposta"].InnerText.Trim().Equals("2"))
					{
						txtRetListaEFinanc.Text = "ATENÇÃO !!!" + Environment.NewLine + Environment.NewLine + xmlRetorno.InnerXml.ToString();
					}
					if (status[0]["cdResposta"].InnerText.Trim().Equals("1"))
					{
						txtRetListaEFinanc.Text = "ATENÇÃO !!!" + Environment.NewLine + Environment.NewLine + "Consulta ainda em processamento, tente mais tarde.";
					}
					if (!status[0]["cdResposta"].InnerText.Trim().Equals("2") && !status[0]["cdResposta"].InnerText.Trim().Equals("3") && !status[0]["cdResposta"].InnerText.Trim().Equals("1"))
					{
						txtRetListaEFinanc.Text = "Erro na consulta, tente mais tarde...";
					}
				}
				catch (Exception)
				{
					txtRetListaEFinanc.Text = retorno;
				}
			}
		}

		/// <summary>
		/// Asynchronous intermediary query. GIIN is not required here, unlike the synchronous
		/// version, and is sent as typed. The identification is sent without punctuation removal.
		/// </summary>
		private async void btnConsulInterAssinc_Click(object sender, EventArgs e)
		{
			txtRetConsulInter.Text = "";
			string cnpj = txtCNPJINfInter.Text.Replace(",", "").Replace(" ", "").Replace("-", "")
				.Replace("/", "");
			string tipoNI = "";
			string identificacao = txtIdentificacao.Text;
			if (!cboNI.Text.Equals(""))
			{
				tipoNI = cboNI.Text.Substring(0, 1);
			}
			if (cnpj.Equals("") || identificacao.Equals("") || tipoNI.Equals(""))
			{
				MessageBox.Show("Campos obrigatórios : " + Environment.NewLine + Environment.NewLine + " - CNPJ da Empresa" + Environment.NewLine + " - Tipo NI" + Environment.NewLine + " - Identificação", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				if (cert == null)
				{
					certificado certificado = new certificado();
					Conexao conexao = new Conexao();
					string command = "Select * from configuracoes where id_declarante = " + id_declarante;
					string ret = conexao.executeQueryComStringRetorno(command, 9);
					if (certificado.ListaCertificados(ret.Split('|')[3].ToString(), ret.Split('|')[8].ToString(), ret.Split('|')[9].ToString()))
					{
						cert = certificado.cert;
					}
				}
				if (cert == null)
				{
					return;
				}
				string ambiente = "";
				ambiente = (rbHomo3.Checked ? "2" : "1");
				List<consulta> lista = new List<consulta>();
				consulta dados = new consulta();
				dados.Cnpj = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "")
					.Replace("-", "")
					.Replace("/", "")
					.Replace(" ", "");
				dados.Giin = txtGIIN.Text;
				dados.TipoNI = tipoNI;
				dados.NumeroIdentificacao = txtIdentificacao.Text;
				lista.Add(dados);
				transmite_assincrono transmissor = new transmite_assincrono();
				txtRetConsulInter.Text = "Aguarde processando consulta...";
				txtRetConsulInter.Refresh();
				string retorno = await transmissor.ConsultaXMLAsyncPost("INFORMACOES_INTERMEDIARIO", cert, ambiente, lista);
				try
				{
					XmlDocument xmlRetorno = new XmlDocument();
					xmlRetorno.LoadXml(retorno);
					XmlNodeList status = xmlRetorno.GetElementsByTagName("status");
					if (status[0]["cdResposta"].InnerText.Trim().Equals("3"))
					{
						XmlNodeList resultado = xmlRetorno.GetElementsByTagName("xmlResultadoConsulta");
						string valor = resultado[0].ChildNodes[0].Value;
						XmlDocument doc = new XmlDocument();
						doc.LoadXml(valor);
						XmlNodeList dataHora = doc.GetElementsByTagName("dataHoraProcessamento");
						XmlNodeList declarante = doc.GetElementsByTagName("identificacaoEmpresaDeclarante");
						XmlNodeList intermediario = doc.GetElementsByTagName("NIIntermediario");
						XmlNodeList recibo = doc.GetElementsByTagName("numeroRecibo");
						// Only the first NIIntermediario and numeroRecibo of the embedded result
						// are shown.
						txtRetConsulInter.Text = "Data/Hora Processamento" + Environment.NewLine + dataHora[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "CNPJ Declarante: " + declarante[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "Identificação do Intermediário" + Environment.NewLine + "----------------------------------------" + Environment.NewLine + Environment.NewLine + "NI Intermediário : " + intermediario[0].InnerText.Trim() + Environment.NewLine + "Número do Recibo : " + recibo[0].InnerText.Trim() + Environment.NewLine;
					}
					if (status[0]["cdResposta"].InnerText.Trim().Equals("2"))
					{
						txtRetConsulInter.Text = "ATENÇÃO !!!" + Environment.NewLine + Environment.NewLine + xmlRetorno.InnerXml.ToString();
					}
					if (status[0]["cdResposta"].InnerText.Trim().Equals("1"))
					{
						txtRetConsulInter.Text = "ATENÇÃO !!!" + Environment.NewLine + Environment.NewLine + "Consulta ainda em processamento, tente mais tarde.";
					}
					if (!status[0]["cdResposta"].InnerText.Trim().Equals("2") && !status[0]["cdResposta"].InnerText.Trim().Equals("3") && !status[0]["cdResposta"].InnerText.Trim().Equals("1"))
					{
						txtRetConsulInter.Text = "Erro na consulta, tente mais tarde...";
					}
				}
				catch (Exception)
				{
					txtRetConsulInter.Text = retorno;
				}
			}
		}

		/// <summary>
		/// Asynchronous sponsored-entity query. With no list file it sends one entry and renders
		/// the result. With a file it sends every line in one request and shows the raw reply.
		/// </summary>
		private async void btnConsulPatAssinc_Click(object sender, EventArgs e)
		{
			txtRetPat.Text = "";
			string cnpj = txtCNPJEmpPat.Text.Replace(",", "").Replace(" ", "").Replace("-", "")
				.Replace("/", "");
			string cnpjPat = txtCNPJPat.Text.Replace(",", "").Replace(" ", "").Replace("-", "")
				.Replace("/", "");
			string listaCNPJPat = txtCNPJPatrocinado.Text;
			if (listaCNPJPat.Equals(""))
			{
				if (cnpj.Equals("") || cnpjPat.Equals(""))
				{
					MessageBox.Show("Campos obrigatórios : " + Environment.NewLine + Environment.NewLine + " - CNPJ da Empresa" + Environment.NewLine + " - CNPJ do Patrocinado", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (cert == null)
				{
					certificado certificado = new certificado();
					Conexao conexao = new Conexao();
					string command = "Select * from configuracoes where id_declarante = " + id_declarante;
					string ret = conexao.executeQueryComStringRetorno(command, 9);
					if (certificado.ListaCertificados(ret.Split('|')[3].ToString(), ret.Split('|')[8].ToString(), ret.Split('|')[9].ToString()))
					{
						cert = certificado.cert;
					}
				}
				if (cert == null)
				{
					return;
				}
				string ambiente = "";
				ambiente = (rbHomo4.Checked ? "2" : "1");
				List<consulta> lista = new List<consulta>();
				consulta dados = new consulta();
				dados.Cnpj = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "")
					.Replace("-", "")
					.Replace("/", "")
					.Replace(" ", "");
				dados.Giin = txtGiinPat.Text;
				// The sponsored CNPJ is cleaned from the text box, including dots, while the
				// declarant side always uses cnpjDeclarante.
				dados.CnpjPatrocinado = txtCNPJPat.Text.Trim().Replace(",", "").Replace(".", "")
					.Replace("-", "")
					.Replace("/", "")
					.Replace(" ", "");
				lista.Add(dados);
				transmite_assincrono transmissor = new transmite_assincrono();
				txtRetPat.Text = "Aguarde processando consulta...";
				txtRetPat.Refresh();
				string retorno = await transmissor.ConsultaXMLAsyncPost("INFORMACOES_PATROCINADO", cert, ambiente, lista);
				try
				{
					XmlDocument xmlRetorno = new XmlDocument();
					xmlRetorno.LoadXml(retorno);
					XmlNodeList status = xmlRetorno.GetElementsByTagName("status");
					if (status[0]["cdResposta"].InnerText.Trim().Equals("3"))
					{
						XmlNodeList resultado = xmlRetorno.GetElementsByTagName("xmlResultadoConsulta");
						string valor = resultado[0].ChildNodes[0].Value;
						XmlDocument doc = new XmlDocument();
						doc.LoadXml(valor);
						XmlNodeList dataHora = doc.GetElementsByTagName("dataHoraProcessamento");
						XmlNodeList declarante = doc.GetElementsByTagName("identificacaoEmpresaDeclarante");
						XmlNodeList patrocinado = doc.GetElementsByTagName("identificacaoPatrocinado");
						// The sponsored-entity fields are read by position, indexes 0 through 6,
						// so the labels are correct only if the service keeps that child order.
						txtRetPat.Text = "Data/Hora Processamento" + Environment.NewLine + dataHora[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "CNPJ Declarante: " + declarante[0].InnerText.Trim() + Environment.NewLine + Environment.NewLine + "Identificação do Patrocinado" + Environment.NewLine + "----------------------------------------" + Environment.NewLine + Environment.NewLine + "GIIN : " + patrocinado[0].ChildNodes[0].InnerText.Trim() + Environment.NewLine + "CNPJ : " + patrocinado[0].ChildNodes[1].InnerText.Trim() + Environment.NewLine + "Número do Recibo : " + patrocinado[0].ChildNodes[2].InnerText.Trim() + Environment.NewLine + "ID : " + patrocinado[0].ChildNodes[3].InnerText.Trim() + Environment.NewLine + "Cadastro Patrocinado Encerrado : " + patrocinado[0].ChildNodes[4].InnerText.Trim() + Environment.NewLine + "Número Recibo Evento Fechamento : " + patrocinado[0].ChildNodes[5].InnerText.Trim() + Environment.NewLine + "Data Encerramento Funco : " + patrocinado[0].ChildNodes[6].InnerText.Trim() + Environment.NewLine;
					}
					if (status[0]["cdResposta"].InnerText.Trim().Equals("2"))
					{
						txtRetPat.Text = "ATENÇÃO !!!" + Environment.NewLine + Environment.NewLine + xmlRetorno.InnerXml.ToString();
					}
					if (status[0]["cdResposta"].InnerText.Trim().Equals("1"))
					{
						txtRetPat.Text = "ATENÇÃO !!!" + Environment.NewLine + Environment.NewLine + "Consulta ainda em processamento, tente mais tarde.";
					}
					if (!status[0]["cdResposta"].InnerText.Trim().Equals("2") && !status[0]["cdResposta"].InnerText.Trim().Equals("3") && !status[0]["cdResposta"].InnerText.Trim().Equals("1"))
					{
						txtRetPat.Text = "Erro na consulta, tente mais tarde...";
					}
				}
				catch (Exception)
				{
					txtRetPat.Text = retorno;
				}
				return;
			}
			if (cert == null)
			{
				certificado certificado = new certificado();
				Conexao conexao = new Conexao();
				string command = "Select * from configuracoes where id_declarante = " + id_declarante;
				string ret = conexao.executeQueryComStringRetorno(command, 9);
				if (certificado.ListaCertificados(ret.Split('|')[3].ToString(), ret.Split('|')[8].ToString(), ret.Split('|')[9].ToString()))
				{
					cert = certificado.cert;
				}
			}
			if (cert == null)
			{
				return;
			}
			string ambienteLista = "";
			ambienteLista = (rbHomo4.Checked ? "2" : "1");
			// Unlike the synchronous list mode, blank lines are not skipped here, so each one
			// becomes an entry with an empty sponsored CNPJ.
			StreamReader streamReader = new StreamReader(listaCNPJPat, Encoding.Default);
			string linha = "";
			ArrayList linhas = new ArrayList();
			while (linha != null)
			{
				linha = streamReader.ReadLine();
				if (linha != null)
				{
					linhas.Add(linha);
				}
			}
			streamReader.Close();
			List<consulta> listaPatrocinados = new List<consulta>();
			foreach (string item in linhas)
			{
				string cnpjConsulta = item;
				consulta dadosLinha = new consulta();
				dadosLinha.Cnpj = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "")
					.Replace("-", "")
					.Replace("/", "")
					.Replace(" ", "");
				dadosLinha.Giin = "";
				dadosLinha.CnpjPatrocinado = cnpjConsulta.Trim().Replace(",", "").Replace(".", "")
					.Replace("-", "")
					.Replace("/", "")
					.Replace(" ", "");
				listaPatrocinados.Add(dadosLinha);
			}
			transmite_assincrono transmissorLista = new transmite_assincrono();
			txtRetPat.Text = "Aguarde processando consulta...";
			txtRetPat.Refresh();
			// All entries go out in a single post and the raw reply is shown unparsed.
			string retornoLista = await transmissorLista.ConsultaXMLAsyncPost("INFORMACOES_PATROCINADO", cert, ambienteLista, listaPatrocinados);
			txtRetPat.Text = retornoLista;
		}

		/// <summary>
		/// Standard designer disposal: it releases the component container when disposing, then the
		/// base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout with five tab pages. The synchronous query buttons on the first four
		/// tabs are created hidden and disabled, so the visible "Consultar" buttons there run the
		/// async handlers. cboSitRet starts with "Ativo" and "Em Andamento", matching indexes 0 and
		/// 1 in btnGerarXMLExclusao. The intermediary and sponsored tabs default to homologation;
		/// the other three default to production.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(efinanceira.view.view_consulta));
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.btnConsultaAssinc = new System.Windows.Forms.Button();
			this.btnImprimiDeclarante = new System.Windows.Forms.Button();
			this.label30 = new System.Windows.Forms.Label();
			this.rbProd1 = new System.Windows.Forms.RadioButton();
			this.rbHomo1 = new System.Windows.Forms.RadioButton();
			this.txtRetDeclarante = new System.Windows.Forms.TextBox();
			this.txtCNPJDecla = new System.Windows.Forms.MaskedTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.btnConsultaDecla = new System.Windows.Forms.Button();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.btnConsultaListaAssinc = new System.Windows.Forms.Button();
			this.btnImprimirLista = new System.Windows.Forms.Button();
			this.label31 = new System.Windows.Forms.Label();
			this.rbProd2 = new System.Windows.Forms.RadioButton();
			this.rbHomo2 = new System.Windows.Forms.RadioButton();
			this.label10 = new System.Windows.Forms.Label();
			this.txtDtFim = new System.Windows.Forms.MaskedTextBox();
			this.txtDtIni = new System.Windows.Forms.MaskedTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cboSituacao = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtRetListaEFinanc = new System.Windows.Forms.TextBox();
			this.txtCNPJLIsta = new System.Windows.Forms.MaskedTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.btnListaEFinanc = new System.Windows.Forms.Button();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.btnConsulInterAssinc = new System.Windows.Forms.Button();
			this.btnImprimirIntermediario = new System.Windows.Forms.Button();
			this.label32 = new System.Windows.Forms.Label();
			this.rbProd3 = new System.Windows.Forms.RadioButton();
			this.rbHomo3 = new System.Windows.Forms.RadioButton();
			this.label14 = new System.Windows.Forms.Label();
			this.txtIdentificacao = new System.Windows.Forms.TextBox();
			this.txtGIIN = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cboNI = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtRetConsulInter = new System.Windows.Forms.TextBox();
			this.txtCNPJINfInter = new System.Windows.Forms.MaskedTextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.btnConsulInter = new System.Windows.Forms.Button();
			this.tabPage8 = new System.Windows.Forms.TabPage();
			this.btnConsulPatAssinc = new System.Windows.Forms.Button();
			this.bntBuscaCNPJPatrocinado = new System.Windows.Forms.Button();
			this.txtCNPJPatrocinado = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.btnImprimirPatrocinado = new System.Windows.Forms.Button();
			this.label33 = new System.Windows.Forms.Label();
			this.rbProd4 = new System.Windows.Forms.RadioButton();
			this.rbHomo4 = new System.Windows.Forms.RadioButton();
			this.txtCNPJPat = new System.Windows.Forms.MaskedTextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtGiinPat = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtRetPat = new System.Windows.Forms.TextBox();
			this.txtCNPJEmpPat = new System.Windows.Forms.MaskedTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.btnConsulPat = new System.Windows.Forms.Button();
			this.tabPage9 = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.btnInfoList = new System.Windows.Forms.Button();
			this.btnBuscaLista = new System.Windows.Forms.Button();
			this.txtArquivoProt = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btnGravaProtocolo = new System.Windows.Forms.Button();
			this.btnImprimir = new System.Windows.Forms.Button();
			this.cboSitRet = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnInfoLay = new System.Windows.Forms.Button();
			this.cboAplicacao = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cboAmbiente = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnGerarXMLExclusao = new System.Windows.Forms.Button();
			this.btnBusca = new System.Windows.Forms.Button();
			this.txtArquivo = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.rbProd5 = new System.Windows.Forms.RadioButton();
			this.rbHomo5 = new System.Windows.Forms.RadioButton();
			this.label23 = new System.Windows.Forms.Label();
			this.txtIdentDeclaOPer = new System.Windows.Forms.TextBox();
			this.cboMovimento = new System.Windows.Forms.Label();
			this.cboTpMov = new System.Windows.Forms.ComboBox();
			this.cboNIOper = new System.Windows.Forms.ComboBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.txtFim = new System.Windows.Forms.MaskedTextBox();
			this.txtIni = new System.Windows.Forms.MaskedTextBox();
			this.cboSitOper = new System.Windows.Forms.ComboBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtRetOper = new System.Windows.Forms.TextBox();
			this.txtCNPJOper = new System.Windows.Forms.MaskedTextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.btnConsulOper = new System.Windows.Forms.Button();
			this.tabControl2.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.tabPage8.SuspendLayout();
			this.tabPage9.SuspendLayout();
			base.SuspendLayout();
			this.tabControl2.Controls.Add(this.tabPage5);
			this.tabControl2.Controls.Add(this.tabPage6);
			this.tabControl2.Controls.Add(this.tabPage7);
			this.tabControl2.Controls.Add(this.tabPage8);
			this.tabControl2.Controls.Add(this.tabPage9);
			this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl2.Location = new System.Drawing.Point(0, 0);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(1019, 614);
			this.tabControl2.TabIndex = 1;
			this.tabPage5.Controls.Add(this.btnConsultaAssinc);
			this.tabPage5.Controls.Add(this.btnImprimiDeclarante);
			this.tabPage5.Controls.Add(this.label30);
			this.tabPage5.Controls.Add(this.rbProd1);
			this.tabPage5.Controls.Add(this.rbHomo1);
			this.tabPage5.Controls.Add(this.txtRetDeclarante);
			this.tabPage5.Controls.Add(this.txtCNPJDecla);
			this.tabPage5.Controls.Add(this.label6);
			this.tabPage5.Controls.Add(this.btnConsultaDecla);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage5.Size = new System.Drawing.Size(1011, 588);
			this.tabPage5.TabIndex = 0;
			this.tabPage5.Text = "Informações Cadastrais do Declarante";
			this.tabPage5.UseVisualStyleBackColor = true;
			this.btnConsultaAssinc.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
			this.btnConsultaAssinc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConsultaAssinc.ForeColor = System.Drawing.Color.White;
			this.btnConsultaAssinc.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConsultaAssinc.Location = new System.Drawing.Point(295, 28);
			this.btnConsultaAssinc.Name = "btnConsultaAssinc";
			this.btnConsultaAssinc.Size = new System.Drawing.Size(96, 23);
			this.btnConsultaAssinc.TabIndex = 7;
			this.btnConsultaAssinc.Text = "  Consultar";
			this.btnConsultaAssinc.UseVisualStyleBackColor = false;
			this.btnConsultaAssinc.Click += new System.EventHandler(this.btnConsultaAssinc_Click);
			this.btnImprimiDeclarante.BackColor = System.Drawing.Color.SandyBrown;
			this.btnImprimiDeclarante.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImprimiDeclarante.ForeColor = System.Drawing.Color.White;
			this.btnImprimiDeclarante.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImprimiDeclarante.Location = new System.Drawing.Point(395, 28);
			this.btnImprimiDeclarante.Name = "btnImprimiDeclarante";
			this.btnImprimiDeclarante.Size = new System.Drawing.Size(96, 23);
			this.btnImprimiDeclarante.TabIndex = 6;
			this.btnImprimiDeclarante.Text = "Imprimir";
			this.btnImprimiDeclarante.UseVisualStyleBackColor = false;
			this.btnImprimiDeclarante.Click += new System.EventHandler(this.btnImprimiDeclarante_Click);
			this.label30.AutoSize = true;
			this.label30.ForeColor = System.Drawing.Color.Black;
			this.label30.Location = new System.Drawing.Point(125, 13);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(51, 13);
			this.label30.TabIndex = 5;
			this.label30.Text = "Ambiente";
			this.rbProd1.AutoSize = true;
			this.rbProd1.Checked = true;
			this.rbProd1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rbProd1.Location = new System.Drawing.Point(219, 31);
			this.rbProd1.Name = "rbProd1";
			this.rbProd1.Size = new System.Drawing.Size(70, 17);
			this.rbProd1.TabIndex = 4;
			this.rbProd1.TabStop = true;
			this.rbProd1.Text = "Produção";
			this.rbProd1.UseVisualStyleBackColor = true;
			this.rbHomo1.AutoSize = true;
			this.rbHomo1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rbHomo1.Location = new System.Drawing.Point(128, 31);
			this.rbHomo1.Name = "rbHomo1";
			this.rbHomo1.Size = new System.Drawing.Size(90, 17);
			this.rbHomo1.TabIndex = 3;
			this.rbHomo1.Text = "Homologação";
			this.rbHomo1.UseVisualStyleBackColor = true;
			this.txtRetDeclarante.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtRetDeclarante.Font = new System.Drawing.Font("Arial", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtRetDeclarante.Location = new System.Drawing.Point(10, 55);
			this.txtRetDeclarante.Multiline = true;
			this.txtRetDeclarante.Name = "txtRetDeclarante";
			this.txtRetDeclarante.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtRetDeclarante.Size = new System.Drawing.Size(995, 527);
			this.txtRetDeclarante.TabIndex = 2;
			this.txtCNPJDecla.Location = new System.Drawing.Point(10, 29);
			this.txtCNPJDecla.Mask = "99.999.999/9999-99";
			this.txtCNPJDecla.Name = "txtCNPJDecla";
			this.txtCNPJDecla.Size = new System.Drawing.Size(112, 20);
			this.txtCNPJDecla.TabIndex = 0;
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(6, 13);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(93, 13);
			this.label6.TabIndex = 1;
			this.label6.Text = "CNPJ da Empresa";
			this.btnConsultaDecla.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
			this.btnConsultaDecla.Enabled = false;
			this.btnConsultaDecla.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConsultaDecla.ForeColor = System.Drawing.Color.White;
			this.btnConsultaDecla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConsultaDecla.Location = new System.Drawing.Point(907, 25);
			this.btnConsultaDecla.Name = "btnConsultaDecla";
			this.btnConsultaDecla.Size = new System.Drawing.Size(96, 23);
			this.btnConsultaDecla.TabIndex = 1;
			this.btnConsultaDecla.Text = "  Consultar";
			this.btnConsultaDecla.UseVisualStyleBackColor = false;
			this.btnConsultaDecla.Visible = false;
			this.btnConsultaDecla.Click += new System.EventHandler(this.btnConsultaDecla_Click);
			this.tabPage6.Controls.Add(this.btnConsultaListaAssinc);
			this.tabPage6.Controls.Add(this.btnImprimirLista);
			this.tabPage6.Controls.Add(this.label31);
			this.tabPage6.Controls.Add(this.rbProd2);
			this.tabPage6.Controls.Add(this.rbHomo2);
			this.tabPage6.Controls.Add(this.label10);
			this.tabPage6.Controls.Add(this.txtDtFim);
			this.tabPage6.Controls.Add(this.txtDtIni);
			this.tabPage6.Controls.Add(this.label9);
			this.tabPage6.Controls.Add(this.cboSituacao);
			this.tabPage6.Controls.Add(this.label8);
			this.tabPage6.Controls.Add(this.txtRetListaEFinanc);
			this.tabPage6.Controls.Add(this.txtCNPJLIsta);
			this.tabPage6.Controls.Add(this.label7);
			this.tabPage6.Controls.Add(this.btnListaEFinanc);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage6.Size = new System.Drawing.Size(1011, 588);
			this.tabPage6.TabIndex = 1;
			this.tabPage6.Text = "Lista de e-Financeira";
			this.tabPage6.UseVisualStyleBackColor = true;
			this.btnConsultaListaAssinc.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
			this.btnConsultaListaAssinc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConsultaListaAssinc.ForeColor = System.Drawing.Color.White;
			this.btnConsultaListaAssinc.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConsultaListaAssinc.Location = new System.Drawing.Point(577, 27);
			this.btnConsultaListaAssinc.Name = "btnConsultaListaAssinc";
			this.btnConsultaListaAssinc.Size = new System.Drawing.Size(94, 23);
			this.btnConsultaListaAssinc.TabIndex = 28;
			this.btnConsultaListaAssinc.Text = "  Consultar";
			this.btnConsultaListaAssinc.UseVisualStyleBackColor = false;
			this.btnConsultaListaAssinc.Click += new System.EventHandler(this.btnConsultaListaAssinc_Click);
			this.btnImprimirLista.BackColor = System.Drawing.Color.SandyBrown;
			this.btnImprimirLista.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImprimirLista.ForeColor = System.Drawing.Color.White;
			this.btnImprimirLista.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImprimirLista.Location = new System.Drawing.Point(677, 27);
			this.btnImprimirLista.Name = "btnImprimirLista";
			this.btnImprimirLista.Size = new System.Drawing.Size(96, 23);
			this.btnImprimirLista.TabIndex = 27;
			this.btnImprimirLista.Text = "Imprimir";
			this.btnImprimirLista.UseVisualStyleBackColor = false;
			this.btnImprimirLista.Click += new System.EventHandler(this.btnImprimirLista_Click);
			this.label31.AutoSize = true;
			this.label31.ForeColor = System.Drawing.Color.Black;
			this.label31.Location = new System.Drawing.Point(406, 15);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(51, 13);
			this.label31.TabIndex = 26;
			this.label31.Text = "Ambiente";
			this.rbProd2.AutoSize = true;
			this.rbProd2.Checked = true;
			this.rbProd2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rbProd2.Location = new System.Drawing.Point(500, 33);
			this.rbProd2.Name = "rbProd2";
			this.rbProd2.Size = new System.Drawing.Size(70, 17);
			this.rbProd2.TabIndex = 25;
			this.rbProd2.TabStop = true;
			this.rbProd2.Text = "Produção";
			this.rbProd2.UseVisualStyleBackColor = true;
			this.rbHomo2.AutoSize = true;
			this.rbHomo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rbHomo2.Location = new System.Drawing.Point(409, 33);
			this.rbHomo2.Name = "rbHomo2";
			this.rbHomo2.Size = new System.Drawing.Size(90, 17);
			this.rbHomo2.TabIndex = 24;
			this.rbHomo2.Text = "Homologação";
			this.rbHomo2.UseVisualStyleBackColor = true;
			this.label10.AutoSize = true;
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(329, 13);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(49, 13);
			this.label10.TabIndex = 23;
			this.label10.Text = "Data Fim";
			this.txtDtFim.Location = new System.Drawing.Point(332, 29);
			this.txtDtFim.Mask = "99/99/9999";
			this.txtDtFim.Name = "txtDtFim";
			this.txtDtFim.Size = new System.Drawing.Size(71, 20);
			this.txtDtFim.TabIndex = 3;
			this.txtDtIni.Location = new System.Drawing.Point(255, 29);
			this.txtDtIni.Mask = "99/99/9999";
			this.txtDtIni.Name = "txtDtIni";
			this.txtDtIni.Size = new System.Drawing.Size(71, 20);
			this.txtDtIni.TabIndex = 2;
			this.label9.AutoSize = true;
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.Location = new System.Drawing.Point(255, 13);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(60, 13);
			this.label9.TabIndex = 20;
			this.label9.Text = "Data Início";
			this.cboSituacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSituacao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboSituacao.FormattingEnabled = true;
			this.cboSituacao.Items.AddRange(new object[]
			{
				"0 - Todas",
				"1 - Em Andamento",
				"2 - Ativa",
				"3 - Retifica",
				"4 - Excluída"
			});
			this.cboSituacao.Location = new System.Drawing.Point(128, 29);
			this.cboSituacao.Name = "cboSituacao";
			this.cboSituacao.Size = new System.Drawing.Size(121, 21);
			this.cboSituacao.TabIndex = 1;
			this.label8.AutoSize = true;
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(125, 13);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(49, 13);
			this.label8.TabIndex = 18;
			this.label8.Text = "Situação";
			this.txtRetListaEFinanc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtRetListaEFinanc.Font = new System.Drawing.Font("Arial", 10f);
			this.txtRetListaEFinanc.Location = new System.Drawing.Point(10, 55);
			this.txtRetListaEFinanc.Multiline = true;
			this.txtRetListaEFinanc.Name = "txtRetListaEFinanc";
			this.txtRetListaEFinanc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtRetListaEFinanc.Size = new System.Drawing.Size(995, 526);
			this.txtRetListaEFinanc.TabIndex = 17;
			this.txtCNPJLIsta.Location = new System.Drawing.Point(10, 29);
			this.txtCNPJLIsta.Mask = "99.999.999/9999-99";
			this.txtCNPJLIsta.Name = "txtCNPJLIsta";
			this.txtCNPJLIsta.Size = new System.Drawing.Size(112, 20);
			this.txtCNPJLIsta.TabIndex = 0;
			this.label7.AutoSize = true;
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(6, 13);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(93, 13);
			this.label7.TabIndex = 15;
			this.label7.Text = "CNPJ da Empresa";
			this.btnListaEFinanc.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
			this.btnListaEFinanc.Enabled = false;
			this.btnListaEFinanc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnListaEFinanc.ForeColor = System.Drawing.Color.White;
			this.btnListaEFinanc.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnListaEFinanc.Location = new System.Drawing.Point(909, 26);
			this.btnListaEFinanc.Name = "btnListaEFinanc";
			this.btnListaEFinanc.Size = new System.Drawing.Size(94, 23);
			this.btnListaEFinanc.TabIndex = 4;
			this.btnListaEFinanc.Text = "  Consultar";
			this.btnListaEFinanc.UseVisualStyleBackColor = false;
			this.btnListaEFinanc.Visible = false;
			this.btnListaEFinanc.Click += new System.EventHandler(this.btnListaEFinanc_Click);
			this.tabPage7.Controls.Add(this.btnConsulInterAssinc);
			this.tabPage7.Controls.Add(this.btnImprimirIntermediario);
			this.tabPage7.Controls.Add(this.label32);
			this.tabPage7.Controls.Add(this.rbProd3);
			this.tabPage7.Controls.Add(this.rbHomo3);
			this.tabPage7.Controls.Add(this.label14);
			this.tabPage7.Controls.Add(this.txtIdentificacao);
			this.tabPage7.Controls.Add(this.txtGIIN);
			this.tabPage7.Controls.Add(this.label13);
			this.tabPage7.Controls.Add(this.cboNI);
			this.tabPage7.Controls.Add(this.label11);
			this.tabPage7.Controls.Add(this.txtRetConsulInter);
			this.tabPage7.Controls.Add(this.txtCNPJINfInter);
			this.tabPage7.Controls.Add(this.label12);
			this.tabPage7.Controls.Add(this.btnConsulInter);
			this.tabPage7.Location = new System.Drawing.Point(4, 22);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(1011, 588);
			this.tabPage7.TabIndex = 2;
			this.tabPage7.Text = "Informações de Cadastro de Intermediário";
			this.tabPage7.UseVisualStyleBackColor = true;
			this.btnImprimirIntermediario.BackColor = System.Drawing.Color.SandyBrown;
			this.btnImprimirIntermediario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImprimirIntermediario.ForeColor = System.Drawing.Color.White;
			this.btnImprimirIntermediario.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImprimirIntermediario.Location = new System.Drawing.Point(790, 27);
			this.btnImprimirIntermediario.Name = "btnImprimirIntermediario";
			this.btnImprimirIntermediario.Size = new System.Drawing.Size(96, 23);
			this.btnImprimirIntermediario.TabIndex = 33;
			this.btnImprimirIntermediario.Text = "Imprimir";
			this.btnImprimirIntermediario.UseVisualStyleBackColor = false;
			this.btnImprimirIntermediario.Click += new System.EventHandler(this.btnImprimirIntermediario_Click);
			this.label32.AutoSize = true;
			this.label32.ForeColor = System.Drawing.Color.Black;
			this.label32.Location = new System.Drawing.Point(526, 15);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(51, 13);
			this.label32.TabIndex = 32;
			this.label32.Text = "Ambiente";
			this.rbProd3.AutoSize = true;
			this.rbProd3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rbProd3.Location = new System.Drawing.Point(620, 33);
			this.rbProd3.Name = "rbProd3";
			this.rbProd3.Size = new System.Drawing.Size(70, 17);
			this.rbProd3.TabIndex = 31;
			this.rbProd3.Text = "Produção";
			this.rbProd3.UseVisualStyleBackColor = true;
			this.rbHomo3.AutoSize = true;
			this.rbHomo3.Checked = true;
			this.rbHomo3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rbHomo3.Location = new System.Drawing.Point(529, 33);
			this.rbHomo3.Name = "rbHomo3";
			this.rbHomo3.Size = new System.Drawing.Size(90, 17);
			this.rbHomo3.TabIndex = 30;
			this.rbHomo3.TabStop = true;
			this.rbHomo3.Text = "Homologação";
			this.rbHomo3.UseVisualStyleBackColor = true;
			this.label14.AutoSize = true;
			this.label14.ForeColor = System.Drawing.Color.Black;
			this.label14.Location = new System.Drawing.Point(389, 13);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(68, 13);
			this.label14.TabIndex = 29;
			this.label14.Text = "Identificação";
			this.txtIdentificacao.Location = new System.Drawing.Point(392, 29);
			this.txtIdentificacao.Name = "txtIdentificacao";
			this.txtIdentificacao.Size = new System.Drawing.Size(131, 20);
			this.txtIdentificacao.TabIndex = 3;
			this.txtGIIN.Location = new System.Drawing.Point(128, 29);
			this.txtGIIN.Name = "txtGIIN";
			this.txtGIIN.Size = new System.Drawing.Size(131, 20);
			this.txtGIIN.TabIndex = 1;
			this.label13.AutoSize = true;
			this.label13.ForeColor = System.Drawing.Color.Black;
			this.label13.Location = new System.Drawing.Point(128, 13);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(29, 13);
			this.label13.TabIndex = 26;
			this.label13.Text = "GIIN";
			this.cboNI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboNI.FormattingEnabled = true;
			this.cboNI.Items.AddRange(new object[]
			{
				"1 - CPF",
				"2 - CNPJ",
				"3 - NIF Pessoa Física",
				"4 - NIF Pessoa Jurídica"
			});
			this.cboNI.Location = new System.Drawing.Point(265, 29);
			this.cboNI.Name = "cboNI";
			this.cboNI.Size = new System.Drawing.Size(121, 21);
			this.cboNI.TabIndex = 2;
			this.label11.AutoSize = true;
			this.label11.ForeColor = System.Drawing.Color.Black;
			this.label11.Location = new System.Drawing.Point(262, 13);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(42, 13);
			this.label11.TabIndex = 24;
			this.label11.Text = "Tipo NI";
			this.txtRetConsulInter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtRetConsulInter.Font = new System.Drawing.Font("Arial", 10f);
			this.txtRetConsulInter.Location = new System.Drawing.Point(10, 55);
			this.txtRetConsulInter.Multiline = true;
			this.txtRetConsulInter.Name = "txtRetConsulInter";
			this.txtRetConsulInter.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtRetConsulInter.Size = new System.Drawing.Size(996, 526);
			this.txtRetConsulInter.TabIndex = 23;
			this.txtCNPJINfInter.Location = new System.Drawing.Point(10, 29);
			this.txtCNPJINfInter.Mask = "99.999.999/9999-99";
			this.txtCNPJINfInter.Name = "txtCNPJINfInter";
			this.txtCNPJINfInter.Size = new System.Drawing.Size(112, 20);
			this.txtCNPJINfInter.TabIndex = 0;
			this.label12.AutoSize = true;
			this.label12.ForeColor = System.Drawing.Color.Black;
			this.label12.Location = new System.Drawing.Point(6, 13);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(93, 13);
			this.label12.TabIndex = 21;
			this.label12.Text = "CNPJ da Empresa";
			this.btnConsulInter.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
			this.btnConsulInter.Enabled = false;
			this.btnConsulInter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConsulInter.ForeColor = System.Drawing.Color.White;
			this.btnConsulInter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConsulInter.Location = new System.Drawing.Point(892, 27);
			this.btnConsulInter.Name = "btnConsulInter";
			this.btnConsulInter.Size = new System.Drawing.Size(90, 23);
			this.btnConsulInter.TabIndex = 4;
			this.btnConsulInter.Text = "  Consultar";
			this.btnConsulInter.UseVisualStyleBackColor = false;
			this.btnConsulInter.Visible = false;
			this.btnConsulInter.Click += new System.EventHandler(this.btnConsulInter_Click);
			this.tabPage8.Controls.Add(this.btnConsulPatAssinc);
			this.tabPage8.Controls.Add(this.bntBuscaCNPJPatrocinado);
			this.tabPage8.Controls.Add(this.txtCNPJPatrocinado);
			this.tabPage8.Controls.Add(this.label24);
			this.tabPage8.Controls.Add(this.btnImprimirPatrocinado);
			this.tabPage8.Controls.Add(this.label33);
			this.tabPage8.Controls.Add(this.rbProd4);
			this.tabPage8.Controls.Add(this.rbHomo4);
			this.tabPage8.Controls.Add(this.txtCNPJPat);
			this.tabPage8.Controls.Add(this.label17);
			this.tabPage8.Controls.Add(this.txtGiinPat);
			this.tabPage8.Controls.Add(this.label15);
			this.tabPage8.Controls.Add(this.txtRetPat);
			this.tabPage8.Controls.Add(this.txtCNPJEmpPat);
			this.tabPage8.Controls.Add(this.label16);
			this.tabPage8.Controls.Add(this.btnConsulPat);
			this.tabPage8.Location = new System.Drawing.Point(4, 22);
			this.tabPage8.Name = "tabPage8";
			this.tabPage8.Size = new System.Drawing.Size(1011, 588);
			this.tabPage8.TabIndex = 3;
			this.tabPage8.Text = "Informações de Cadastro do Patrocinado";
			this.tabPage8.UseVisualStyleBackColor = true;
			this.bntBuscaCNPJPatrocinado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bntBuscaCNPJPatrocinado.Image = (System.Drawing.Image)componentResourceManager.GetObject("bntBuscaCNPJPatrocinado.Image");
			this.bntBuscaCNPJPatrocinado.Location = new System.Drawing.Point(367, 71);
			this.bntBuscaCNPJPatrocinado.Name = "bntBuscaCNPJPatrocinado";
			this.bntBuscaCNPJPatrocinado.Size = new System.Drawing.Size(36, 23);
			this.bntBuscaCNPJPatrocinado.TabIndex = 46;
			this.bntBuscaCNPJPatrocinado.UseVisualStyleBackColor = true;
			this.bntBuscaCNPJPatrocinado.Click += new System.EventHandler(this.bntBuscaCNPJPatrocinado_Click);
			this.txtCNPJPatrocinado.Enabled = false;
			this.txtCNPJPatrocinado.Location = new System.Drawing.Point(8, 73);
			this.txtCNPJPatrocinado.Name = "txtCNPJPatrocinado";
			this.txtCNPJPatrocinado.Size = new System.Drawing.Size(353, 20);
			this.txtCNPJPatrocinado.TabIndex = 45;
			this.label24.AutoSize = true;
			this.label24.ForeColor = System.Drawing.Color.Black;
			this.label24.Location = new System.Drawing.Point(5, 57);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(121, 13);
			this.label24.TabIndex = 44;
			this.label24.Text = "Consulta por Lista CNPJ";
			this.btnImprimirPatrocinado.BackColor = System.Drawing.Color.SandyBrown;
			this.btnImprimirPatrocinado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImprimirPatrocinado.ForeColor = System.Drawing.Color.White;
			this.btnImprimirPatrocinado.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImprimirPatrocinado.Location = new System.Drawing.Point(648, 27);
			this.btnImprimirPatrocinado.Name = "btnImprimirPatrocinado";
			this.btnImprimirPatrocinado.Size = new System.Drawing.Size(96, 23);
			this.btnImprimirPatrocinado.TabIndex = 38;
			this.btnImprimirPatrocinado.Text = "Imprimir";
			this.btnImprimirPatrocinado.UseVisualStyleBackColor = false;
			this.btnImprimirPatrocinado.Click += new System.EventHandler(this.btnImprimirPatrocinado_Click);
			this.label33.AutoSize = true;
			this.label33.ForeColor = System.Drawing.Color.Black;
			this.label33.Location = new System.Drawing.Point(378, 14);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(51, 13);
			this.label33.TabIndex = 37;
			this.label33.Text = "Ambiente";
			this.rbProd4.AutoSize = true;
			this.rbProd4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rbProd4.Location = new System.Drawing.Point(472, 32);
			this.rbProd4.Name = "rbProd4";
			this.rbProd4.Size = new System.Drawing.Size(70, 17);
			this.rbProd4.TabIndex = 36;
			this.rbProd4.Text = "Produção";
			this.rbProd4.UseVisualStyleBackColor = true;
			this.rbHomo4.AutoSize = true;
			this.rbHomo4.Checked = true;
			this.rbHomo4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rbHomo4.Location = new System.Drawing.Point(381, 32);
			this.rbHomo4.Name = "rbHomo4";
			this.rbHomo4.Size = new System.Drawing.Size(90, 17);
			this.rbHomo4.TabIndex = 35;
			this.rbHomo4.TabStop = true;
			this.rbHomo4.Text = "Homologação";
			this.rbHomo4.UseVisualStyleBackColor = true;
			this.txtCNPJPat.Location = new System.Drawing.Point(126, 29);
			this.txtCNPJPat.Mask = "99.999.999/9999-99";
			this.txtCNPJPat.Name = "txtCNPJPat";
			this.txtCNPJPat.Size = new System.Drawing.Size(112, 20);
			this.txtCNPJPat.TabIndex = 1;
			this.label17.AutoSize = true;
			this.label17.ForeColor = System.Drawing.Color.Black;
			this.label17.Location = new System.Drawing.Point(122, 13);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(109, 13);
			this.label17.TabIndex = 34;
			this.label17.Text = "CNPJ do Patrocinado";
			this.txtGiinPat.Location = new System.Drawing.Point(244, 29);
			this.txtGiinPat.Name = "txtGiinPat";
			this.txtGiinPat.Size = new System.Drawing.Size(131, 20);
			this.txtGiinPat.TabIndex = 2;
			this.label15.AutoSize = true;
			this.label15.ForeColor = System.Drawing.Color.Black;
			this.label15.Location = new System.Drawing.Point(244, 13);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(104, 13);
			this.label15.TabIndex = 32;
			this.label15.Text = "GIIN do Patrocinado";
			this.txtRetPat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtRetPat.Font = new System.Drawing.Font("Arial", 10f);
			this.txtRetPat.Location = new System.Drawing.Point(8, 111);
			this.txtRetPat.Multiline = true;
			this.txtRetPat.Name = "txtRetPat";
			this.txtRetPat.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtRetPat.Size = new System.Drawing.Size(994, 468);
			this.txtRetPat.TabIndex = 31;
			this.txtCNPJEmpPat.Location = new System.Drawing.Point(8, 29);
			this.txtCNPJEmpPat.Mask = "99.999.999/9999-99";
			this.txtCNPJEmpPat.Name = "txtCNPJEmpPat";
			this.txtCNPJEmpPat.Size = new System.Drawing.Size(112, 20);
			this.txtCNPJEmpPat.TabIndex = 0;
			this.label16.AutoSize = true;
			this.label16.ForeColor = System.Drawing.Color.Black;
			this.label16.Location = new System.Drawing.Point(4, 13);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(93, 13);
			this.label16.TabIndex = 30;
			this.label16.Text = "CNPJ da Empresa";
			this.btnConsulPat.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
			this.btnConsulPat.Enabled = false;
			this.btnConsulPat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConsulPat.ForeColor = System.Drawing.Color.White;
			this.btnConsulPat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConsulPat.Location = new System.Drawing.Point(750, 27);
			this.btnConsulPat.Name = "btnConsulPat";
			this.btnConsulPat.Size = new System.Drawing.Size(93, 23);
			this.btnConsulPat.TabIndex = 3;
			this.btnConsulPat.Text = "  Consultar";
			this.btnConsulPat.UseVisualStyleBackColor = false;
			this.btnConsulPat.Visible = false;
			this.btnConsulPat.Click += new System.EventHandler(this.btnConsulPat_Click);
			this.tabPage9.Controls.Add(this.button1);
			this.tabPage9.Controls.Add(this.btnInfoList);
			this.tabPage9.Controls.Add(this.btnBuscaLista);
			this.tabPage9.Controls.Add(this.txtArquivoProt);
			this.tabPage9.Controls.Add(this.label5);
			this.tabPage9.Controls.Add(this.btnGravaProtocolo);
			this.tabPage9.Controls.Add(this.btnImprimir);
			this.tabPage9.Controls.Add(this.cboSitRet);
			this.tabPage9.Controls.Add(this.label4);
			this.tabPage9.Controls.Add(this.btnInfoLay);
			this.tabPage9.Controls.Add(this.cboAplicacao);
			this.tabPage9.Controls.Add(this.label3);
			this.tabPage9.Controls.Add(this.cboAmbiente);
			this.tabPage9.Controls.Add(this.label2);
			this.tabPage9.Controls.Add(this.btnGerarXMLExclusao);
			this.tabPage9.Controls.Add(this.btnBusca);
			this.tabPage9.Controls.Add(this.txtArquivo);
			this.tabPage9.Controls.Add(this.label1);
			this.tabPage9.Controls.Add(this.label34);
			this.tabPage9.Controls.Add(this.rbProd5);
			this.tabPage9.Controls.Add(this.rbHomo5);
			this.tabPage9.Controls.Add(this.label23);
			this.tabPage9.Controls.Add(this.txtIdentDeclaOPer);
			this.tabPage9.Controls.Add(this.cboMovimento);
			this.tabPage9.Controls.Add(this.cboTpMov);
			this.tabPage9.Controls.Add(this.cboNIOper);
			this.tabPage9.Controls.Add(this.label22);
			this.tabPage9.Controls.Add(this.label21);
			this.tabPage9.Controls.Add(this.label20);
			this.tabPage9.Controls.Add(this.txtFim);
			this.tabPage9.Controls.Add(this.txtIni);
			this.tabPage9.Controls.Add(this.cboSitOper);
			this.tabPage9.Controls.Add(this.label18);
			this.tabPage9.Controls.Add(this.txtRetOper);
			this.tabPage9.Controls.Add(this.txtCNPJOper);
			this.tabPage9.Controls.Add(this.label19);
			this.tabPage9.Controls.Add(this.btnConsulOper);
			this.tabPage9.Location = new System.Drawing.Point(4, 22);
			this.tabPage9.Name = "tabPage9";
			this.tabPage9.Size = new System.Drawing.Size(1011, 588);
			this.tabPage9.TabIndex = 4;
			this.tabPage9.Text = "Informações de Movimento de Operações Financeiras";
			this.tabPage9.UseVisualStyleBackColor = true;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.ForeColor = System.Drawing.Color.Black;
			this.button1.Image = efinanceira.Properties.Resources.analisar16x16;
			this.button1.Location = new System.Drawing.Point(450, 112);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(224, 27);
			this.button1.TabIndex = 422;
			this.button1.Text = " &Gerar Evento de Exclusão Lista";
			this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.btnInfoList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnInfoList.Image = efinanceira.Properties.Resources.info16x16;
			this.btnInfoList.Location = new System.Drawing.Point(410, 114);
			this.btnInfoList.Name = "btnInfoList";
			this.btnInfoList.Size = new System.Drawing.Size(36, 23);
			this.btnInfoList.TabIndex = 421;
			this.btnInfoList.UseVisualStyleBackColor = true;
			this.btnBuscaLista.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBuscaLista.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnBuscaLista.Image");
			this.btnBuscaLista.Location = new System.Drawing.Point(370, 114);
			this.btnBuscaLista.Name = "btnBuscaLista";
			this.btnBuscaLista.Size = new System.Drawing.Size(36, 23);
			this.btnBuscaLista.TabIndex = 420;
			this.btnBuscaLista.UseVisualStyleBackColor = true;
			this.btnBuscaLista.Click += new System.EventHandler(this.btnBuscaLista_Click);
			this.txtArquivoProt.Enabled = false;
			this.txtArquivoProt.Location = new System.Drawing.Point(11, 116);
			this.txtArquivoProt.Name = "txtArquivoProt";
			this.txtArquivoProt.Size = new System.Drawing.Size(353, 20);
			this.txtArquivoProt.TabIndex = 419;
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(8, 100);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(97, 13);
			this.label5.TabIndex = 418;
			this.label5.Text = "Lista de Protocolos";
			this.btnGravaProtocolo.BackColor = System.Drawing.Color.CornflowerBlue;
			this.btnGravaProtocolo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnGravaProtocolo.ForeColor = System.Drawing.Color.White;
			this.btnGravaProtocolo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnGravaProtocolo.Location = new System.Drawing.Point(680, 115);
			this.btnGravaProtocolo.Name = "btnGravaProtocolo";
			this.btnGravaProtocolo.Size = new System.Drawing.Size(164, 23);
			this.btnGravaProtocolo.TabIndex = 417;
			this.btnGravaProtocolo.Text = "Gerar Protocolos da Consulta";
			this.btnGravaProtocolo.UseVisualStyleBackColor = false;
			this.btnGravaProtocolo.Click += new System.EventHandler(this.btnGravaProtocolo_Click);
			this.btnImprimir.BackColor = System.Drawing.Color.SandyBrown;
			this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImprimir.ForeColor = System.Drawing.Color.White;
			this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImprimir.Location = new System.Drawing.Point(848, 115);
			this.btnImprimir.Name = "btnImprimir";
			this.btnImprimir.Size = new System.Drawing.Size(67, 23);
			this.btnImprimir.TabIndex = 416;
			this.btnImprimir.Text = "Imprimir";
			this.btnImprimir.UseVisualStyleBackColor = false;
			this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
			this.cboSitRet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSitRet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboSitRet.FormattingEnabled = true;
			this.cboSitRet.Items.AddRange(new object[]
			{
				"Ativo",
				"Em Andamento"
			});
			this.cboSitRet.Location = new System.Drawing.Point(732, 71);
			this.cboSitRet.Name = "cboSitRet";
			this.cboSitRet.Size = new System.Drawing.Size(104, 21);
			this.cboSitRet.TabIndex = 414;
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(729, 54);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 13);
			this.label4.TabIndex = 415;
			this.label4.Text = "Situação Ret.";
			this.btnInfoLay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnInfoLay.Image = efinanceira.Properties.Resources.info16x16;
			this.btnInfoLay.Location = new System.Drawing.Point(410, 70);
			this.btnInfoLay.Name = "btnInfoLay";
			this.btnInfoLay.Size = new System.Drawing.Size(36, 23);
			this.btnInfoLay.TabIndex = 413;
			this.btnInfoLay.UseVisualStyleBackColor = true;
			this.btnInfoLay.Click += new System.EventHandler(this.btnInfoLay_Click);
			this.cboAplicacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAplicacao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboAplicacao.FormattingEnabled = true;
			this.cboAplicacao.Items.AddRange(new object[]
			{
				"1 - Aplicativo da Empresa",
				"2 - Outros"
			});
			this.cboAplicacao.Location = new System.Drawing.Point(565, 71);
			this.cboAplicacao.Name = "cboAplicacao";
			this.cboAplicacao.Size = new System.Drawing.Size(161, 21);
			this.cboAplicacao.TabIndex = 412;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(562, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 13);
			this.label3.TabIndex = 411;
			this.label3.Text = "Aplicação / Emissão";
			this.cboAmbiente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAmbiente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboAmbiente.FormattingEnabled = true;
			this.cboAmbiente.Items.AddRange(new object[]
			{
				"1 - Produção",
				"2 - Homologação"
			});
			this.cboAmbiente.Location = new System.Drawing.Point(450, 71);
			this.cboAmbiente.Name = "cboAmbiente";
			this.cboAmbiente.Size = new System.Drawing.Size(109, 21);
			this.cboAmbiente.TabIndex = 410;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(447, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 13);
			this.label2.TabIndex = 409;
			this.label2.Text = "Tipo de Ambiente";
			this.btnGerarXMLExclusao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnGerarXMLExclusao.ForeColor = System.Drawing.Color.Black;
			this.btnGerarXMLExclusao.Image = efinanceira.Properties.Resources.analisar16x16;
			this.btnGerarXMLExclusao.Location = new System.Drawing.Point(842, 60);
			this.btnGerarXMLExclusao.Name = "btnGerarXMLExclusao";
			this.btnGerarXMLExclusao.Size = new System.Drawing.Size(156, 43);
			this.btnGerarXMLExclusao.TabIndex = 408;
			this.btnGerarXMLExclusao.Text = " &Gerar Evento de Exclusão Pesquisados";
			this.btnGerarXMLExclusao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnGerarXMLExclusao.UseVisualStyleBackColor = true;
			this.btnGerarXMLExclusao.Click += new System.EventHandler(this.btnGerarXMLExclusao_Click);
			this.btnBusca.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBusca.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnBusca.Image");
			this.btnBusca.Location = new System.Drawing.Point(370, 70);
			this.btnBusca.Name = "btnBusca";
			this.btnBusca.Size = new System.Drawing.Size(36, 23);
			this.btnBusca.TabIndex = 43;
			this.btnBusca.UseVisualStyleBackColor = true;
			this.btnBusca.Click += new System.EventHandler(this.btnBusca_Click);
			this.txtArquivo.Enabled = false;
			this.txtArquivo.Location = new System.Drawing.Point(11, 72);
			this.txtArquivo.Name = "txtArquivo";
			this.txtArquivo.Size = new System.Drawing.Size(353, 20);
			this.txtArquivo.TabIndex = 42;
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(8, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(161, 13);
			this.label1.TabIndex = 41;
			this.label1.Text = "Consulta por Lista  de Declarado";
			this.label34.AutoSize = true;
			this.label34.ForeColor = System.Drawing.Color.Black;
			this.label34.Location = new System.Drawing.Point(834, 15);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(51, 13);
			this.label34.TabIndex = 40;
			this.label34.Text = "Ambiente";
			this.rbProd5.AutoSize = true;
			this.rbProd5.Checked = true;
			this.rbProd5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rbProd5.Location = new System.Drawing.Point(928, 33);
			this.rbProd5.Name = "rbProd5";
			this.rbProd5.Size = new System.Drawing.Size(70, 17);
			this.rbProd5.TabIndex = 39;
			this.rbProd5.TabStop = true;
			this.rbProd5.Text = "Produção";
			this.rbProd5.UseVisualStyleBackColor = true;
			this.rbHomo5.AutoSize = true;
			this.rbHomo5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rbHomo5.Location = new System.Drawing.Point(837, 33);
			this.rbHomo5.Name = "rbHomo5";
			this.rbHomo5.Size = new System.Drawing.Size(90, 17);
			this.rbHomo5.TabIndex = 38;
			this.rbHomo5.Text = "Homologação";
			this.rbHomo5.UseVisualStyleBackColor = true;
			this.label23.AutoSize = true;
			this.label23.ForeColor = System.Drawing.Color.Black;
			this.label23.Location = new System.Drawing.Point(697, 14);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(135, 13);
			this.label23.TabIndex = 34;
			this.label23.Text = "Identificação do Declarado";
			this.txtIdentDeclaOPer.Location = new System.Drawing.Point(700, 30);
			this.txtIdentDeclaOPer.Name = "txtIdentDeclaOPer";
			this.txtIdentDeclaOPer.Size = new System.Drawing.Size(131, 20);
			this.txtIdentDeclaOPer.TabIndex = 6;
			this.cboMovimento.AutoSize = true;
			this.cboMovimento.ForeColor = System.Drawing.Color.Black;
			this.cboMovimento.Location = new System.Drawing.Point(404, 13);
			this.cboMovimento.Name = "cboMovimento";
			this.cboMovimento.Size = new System.Drawing.Size(83, 13);
			this.cboMovimento.TabIndex = 32;
			this.cboMovimento.Text = "Tipo Movimento";
			this.cboTpMov.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTpMov.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboTpMov.FormattingEnabled = true;
			this.cboTpMov.Items.AddRange(new object[]
			{
				"1 - Previdência Privada",
				"2 - Operações Financeiras",
				"3 - Operações Financeiras Anual"
			});
			this.cboTpMov.Location = new System.Drawing.Point(404, 29);
			this.cboTpMov.Name = "cboTpMov";
			this.cboTpMov.Size = new System.Drawing.Size(164, 21);
			this.cboTpMov.TabIndex = 4;
			this.cboNIOper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNIOper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboNIOper.FormattingEnabled = true;
			this.cboNIOper.Items.AddRange(new object[]
			{
				"1 - CPF",
				"2 - CNPJ",
				"3 - NIF Pessoa Física",
				"4 - NIF Pessoa Jurídica",
				"5 - Passaporte"
			});
			this.cboNIOper.Location = new System.Drawing.Point(574, 29);
			this.cboNIOper.Name = "cboNIOper";
			this.cboNIOper.Size = new System.Drawing.Size(121, 21);
			this.cboNIOper.TabIndex = 5;
			this.label22.AutoSize = true;
			this.label22.ForeColor = System.Drawing.Color.Black;
			this.label22.Location = new System.Drawing.Point(571, 13);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(42, 13);
			this.label22.TabIndex = 30;
			this.label22.Text = "Tipo NI";
			this.label21.AutoSize = true;
			this.label21.ForeColor = System.Drawing.Color.Black;
			this.label21.Location = new System.Drawing.Point(328, 13);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(70, 13);
			this.label21.TabIndex = 28;
			this.label21.Text = "Ano/Mês Fim";
			this.label20.AutoSize = true;
			this.label20.ForeColor = System.Drawing.Color.Black;
			this.label20.Location = new System.Drawing.Point(254, 13);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(68, 13);
			this.label20.TabIndex = 27;
			this.label20.Text = "Ano/Mês Ini.";
			this.txtFim.Location = new System.Drawing.Point(328, 29);
			this.txtFim.Mask = "9999/99";
			this.txtFim.Name = "txtFim";
			this.txtFim.Size = new System.Drawing.Size(70, 20);
			this.txtFim.TabIndex = 3;
			this.txtIni.Location = new System.Drawing.Point(254, 29);
			this.txtIni.Mask = "9999/99";
			this.txtIni.Name = "txtIni";
			this.txtIni.Size = new System.Drawing.Size(68, 20);
			this.txtIni.TabIndex = 2;
			this.cboSitOper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSitOper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboSitOper.FormattingEnabled = true;
			this.cboSitOper.Items.AddRange(new object[]
			{
				"0 - Todas",
				"1 - Ativa",
				"2 - Retificada",
				"3 - Excluída"
			});
			this.cboSitOper.Location = new System.Drawing.Point(127, 29);
			this.cboSitOper.Name = "cboSitOper";
			this.cboSitOper.Size = new System.Drawing.Size(121, 21);
			this.cboSitOper.TabIndex = 1;
			this.label18.AutoSize = true;
			this.label18.ForeColor = System.Drawing.Color.Black;
			this.label18.Location = new System.Drawing.Point(124, 13);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(49, 13);
			this.label18.TabIndex = 24;
			this.label18.Text = "Situação";
			this.txtRetOper.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtRetOper.Font = new System.Drawing.Font("Arial", 10f);
			this.txtRetOper.Location = new System.Drawing.Point(9, 151);
			this.txtRetOper.Multiline = true;
			this.txtRetOper.Name = "txtRetOper";
			this.txtRetOper.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtRetOper.Size = new System.Drawing.Size(992, 429);
			this.txtRetOper.TabIndex = 23;
			this.txtCNPJOper.Location = new System.Drawing.Point(9, 29);
			this.txtCNPJOper.Mask = "99.999.999/9999-99";
			this.txtCNPJOper.Name = "txtCNPJOper";
			this.txtCNPJOper.Size = new System.Drawing.Size(112, 20);
			this.txtCNPJOper.TabIndex = 0;
			this.label19.AutoSize = true;
			this.label19.ForeColor = System.Drawing.Color.Black;
			this.label19.Location = new System.Drawing.Point(5, 13);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(93, 13);
			this.label19.TabIndex = 22;
			this.label19.Text = "CNPJ da Empresa";
			this.btnConsulOper.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
			this.btnConsulOper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConsulOper.ForeColor = System.Drawing.Color.White;
			this.btnConsulOper.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConsulOper.Location = new System.Drawing.Point(923, 114);
			this.btnConsulOper.Name = "btnConsulOper";
			this.btnConsulOper.Size = new System.Drawing.Size(75, 23);
			this.btnConsulOper.TabIndex = 7;
			this.btnConsulOper.Text = "  Consultar";
			this.btnConsulOper.UseVisualStyleBackColor = false;
			this.btnConsulOper.Click += new System.EventHandler(this.btnConsulOper_Click);
			this.btnConsulInterAssinc.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
			this.btnConsulInterAssinc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConsulInterAssinc.ForeColor = System.Drawing.Color.White;
			this.btnConsulInterAssinc.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConsulInterAssinc.Location = new System.Drawing.Point(696, 27);
			this.btnConsulInterAssinc.Name = "btnConsulInterAssinc";
			this.btnConsulInterAssinc.Size = new System.Drawing.Size(90, 23);
			this.btnConsulInterAssinc.TabIndex = 34;
			this.btnConsulInterAssinc.Text = "  Consultar";
			this.btnConsulInterAssinc.UseVisualStyleBackColor = false;
			this.btnConsulInterAssinc.Click += new System.EventHandler(this.btnConsulInterAssinc_Click);
			this.btnConsulPatAssinc.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
			this.btnConsulPatAssinc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConsulPatAssinc.ForeColor = System.Drawing.Color.White;
			this.btnConsulPatAssinc.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConsulPatAssinc.Location = new System.Drawing.Point(549, 27);
			this.btnConsulPatAssinc.Name = "btnConsulPatAssinc";
			this.btnConsulPatAssinc.Size = new System.Drawing.Size(93, 23);
			this.btnConsulPatAssinc.TabIndex = 47;
			this.btnConsulPatAssinc.Text = "  Consultar";
			this.btnConsulPatAssinc.UseVisualStyleBackColor = false;
			this.btnConsulPatAssinc.Click += new System.EventHandler(this.btnConsulPatAssinc_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(1019, 614);
			base.Controls.Add(this.tabControl2);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "view_consulta";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Consulta XMLs";
			base.Load += new System.EventHandler(this.view_consulta_Load);
			this.tabControl2.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			this.tabPage7.ResumeLayout(false);
			this.tabPage7.PerformLayout();
			this.tabPage8.ResumeLayout(false);
			this.tabPage8.PerformLayout();
			this.tabPage9.ResumeLayout(false);
			this.tabPage9.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
