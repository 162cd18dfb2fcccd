/*
 * Lets the user pick an XML file from a configured folder and load one kind of e-Financeira event
 * from it into MySQL tables. On Load, LoadConfigs reads the folder from the configuracoes row for
 * id_declarante and lists its .xml files as checkable tree nodes, and treeView_NodeMouseClick
 * clears the other nodes whenever one is clicked. btnImportar_Click loads the checked file and
 * branches on the selected radio button. Each branch reads fields through XmlDocument tag and
 * child lookups, then builds SELECT and INSERT text by swapping placeholder tokens for
 * Esc-escaped, single-quoted values. Most branches first resolve the declarante by its formatted
 * CNPJ and stop with a message when it is missing, or when the record or period is already there.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
//chamar o banco de dados.
using MySql.Data.MySqlClient;

namespace efinanceira.view
{
	/// <summary>
	/// Descrição resumida de view_importar_xml.
	/// </summary>
	/// 
	public class view_importar_xml : System.Windows.Forms.Form
	{
		/// <summary>
		/// Browse button. The designer creates it disabled and hidden, so its Click handler only
		/// fires once it is made visible and enabled.
		/// </summary>
		private System.Windows.Forms.Button btnBusca;
		/// <summary>
		/// Holds a path chosen through btnBusca. btnImportar_Click falls back to it when no tree
		/// node is checked. It is also created hidden and disabled.
		/// </summary>
		private System.Windows.Forms.TextBox txtArquivo;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Radio buttons 1 to 7 pick the event type btnImportar_Click imports: Declarante,
		/// Abertura, Fechamento, Patrocinado, Intermediário, Movimentação Financeira and
		/// Previdência Privada, per their designer Text. All seven have the form as parent, so
		/// checking one unchecks the others.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.RadioButton radioButton5;
		private System.Windows.Forms.RadioButton radioButton6;
		public System.Windows.Forms.Button btnImportar;
		public System.Windows.Forms.Button btnSair;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Reset at the start of each import and advanced once per event in the looping branches.
		/// The designer starts it with Maximum 0.
		/// </summary>
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.RadioButton radioButton7;
		/// <summary>
		/// Shows the .xml files of pathImport as nodes with checkboxes. The import uses the first
		/// checked node.
		/// </summary>
		private System.Windows.Forms.TreeView treeView;

		/////////////////////////////////////////////////////
		public string id_declarante="";
		/// <summary>
		/// Import folder taken from configuracoes by LoadConfigs and joined with a node's text to
		/// form the file path. Empty means no folder was found. id_declarante above must be set
		/// before the form loads, because the Load event passes it to LoadConfigs.
		/// </summary>
		public string pathImport="";
		/////////////////////////////////////////////////////

		/// <summary>
		/// Variável de designer necessária.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only builds the controls. Configuration and the file list come later from the Load
		/// event, so a caller can still assign id_declarante between construction and showing the
		/// form.
		/// </summary>
		public view_importar_xml()
		{
			//
			// Necessário para o suporte ao Windows Form Designer
			//
			InitializeComponent();

		}

		/// <summary>
		/// Closes the form. Nothing is written here.
		/// </summary>
		private void btnSair_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Shows an XML file dialog and copies the chosen path into txtArquivo, where
		/// btnImportar_Click reads it when no tree node is checked.
		/// </summary>
		private void btnBusca_Click(object sender, System.EventArgs e)
		{
			
			OpenFileDialog abreArquivo = new OpenFileDialog();
			// The filter only limits the listing, and a user can still type any name. That is why
			// the extension is checked again after the dialog closes.
			abreArquivo.Filter = "XML Files (*.xml)|*.xml";
			abreArquivo.FilterIndex = 0;
			abreArquivo.DefaultExt = "xml";

			if(abreArquivo.ShowDialog() == DialogResult.OK)
			{
				// The comparison ignores case, so a name ending in .XML passes. Any other
				// extension clears txtArquivo so that an older path is not imported by mistake.
				if(!string.Equals(Path.GetExtension(abreArquivo.FileName), ".xml", StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show("O tipo de arquivo selecionado não é suportado. Você deve selecionar um XML.", "Tipo inválido de arquivo.",  MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.txtArquivo.Text = "";
				}
				else
				{
					txtArquivo.Text = abreArquivo.FileName;
				}
			}
		}

		/// <summary>
		/// Runs one import for the selected event type. The file is the first checked tree node
		/// under pathImport, or txtArquivo's text when no node is checked. Lookups go through
		/// executeQueryComStringRetorno, whose empty result is read as not found, and writes go
		/// through executeCommand. A message followed by return ends the handler, so the closing
		/// 'Processo finalizado' box appears only when no branch stopped early. Required XML
		/// children are read without null checks, so a missing one raises NullReferenceException.
		/// </summary>
		private void btnImportar_Click(object sender, System.EventArgs e)
		{
			// Starts from the hidden text box so a path chosen with btnBusca is used when no node
			// is checked.
			string caminho = txtArquivo.Text;

			// One Conexao and one funcoes instance serve every query and every NewCod call in this
			// import.
			classe.Conexao conMD = new efinanceira.classe.Conexao();
			classe.funcoes fn = new classe.funcoes();
			/////

			this.progressBar.Value = 0;
			// Value 0 is valid whatever Minimum and Maximum are. Each looping branch sets Maximum
			// before it moves Value.
			this.progressBar.Minimum = 0;
			// Refresh repaints immediately. The import runs on the UI thread, so the bar would
			// otherwise not update until the handler returns.
			this.progressBar.Refresh();

			

			// Takes the first checked node. The folder and file name are joined with '/', which
			// Windows file APIs accept as a separator.
			for (int i = 0; i < treeView.Nodes.Count;i++)
			{
				if (treeView.Nodes[i].Checked)
				{
					caminho = pathImport + "/" + treeView.Nodes[i].Text;
					break;
				}
			}
			

			// Empty only when no node is checked and txtArquivo is empty too.
			if (caminho.Equals(""))
			{
				MessageBox.Show("Por favor informe o arquivo a ser importado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			////// aqui Declarante
			if (radioButton1.Checked == true)
			{
				// Declarante branch. It registers the declarante once per formatted CNPJ and
				// creates a folder for it.
				XmlDocument doc = new XmlDocument();
				// With no resolver, loading does not fetch external DTDs or entities referenced by
				// the file.
				doc.XmlResolver = null;
				// Load throws on a missing file or malformed XML. Nothing in this handler catches
				// it.
				doc.Load(caminho);

				// Matches elements by name anywhere in the document. At least one evtCadDeclarante
				// must exist before any field is read.
				XmlNodeList lstEvtCadDeclarante = doc.GetElementsByTagName("evtCadDeclarante");
				if (lstEvtCadDeclarante.Count < 1)
				{
					MessageBox.Show("Este XML não contém informações sobre o Declarante.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				//// listas para o Declarante
				XmlNodeList lstcnpjDeclarante = doc.GetElementsByTagName("cnpjDeclarante");
				// Each list covers the whole document and only its first match is used. A file
				// with several declarante events therefore imports just the first values found for
				// each tag.
				XmlNodeList lstGIIN = doc.GetElementsByTagName("GIIN");
				XmlNodeList lstnome = doc.GetElementsByTagName("nome");
				XmlNodeList lstenderecoLivre = doc.GetElementsByTagName("enderecoLivre");
				XmlNodeList lstmunicipio = doc.GetElementsByTagName("municipio");
				XmlNodeList lstUF = doc.GetElementsByTagName("UF");
				XmlNodeList lstPais = doc.GetElementsByTagName("Pais");
				XmlNodeList lstPaisResidencia = doc.GetElementsByTagName("paisResid");

				//// atribui aos campos
				string cnpjDeclarante = (lstcnpjDeclarante.Count < 1) ? "" : lstcnpjDeclarante[0].InnerText.ToString();
				// A missing tag gives an empty string instead of an exception, so every declarante
				// field is optional in this branch.
				string GIIN = (lstGIIN.Count < 1) ? "" : lstGIIN[0].InnerText.ToString();
				string nome = (lstnome.Count < 1) ? "" : lstnome[0].InnerText.ToString();
				string enderecoLivre = (lstenderecoLivre.Count < 1) ? "" : lstenderecoLivre[0].InnerText.ToString();
				string municipio = (lstmunicipio.Count < 1) ? "" : lstmunicipio[0].InnerText.ToString();
				string UF = (lstUF.Count < 1) ? "" : lstUF[0].InnerText.ToString();
				string Pais = (lstPais.Count < 1) ? "" : lstPais[0].InnerText.ToString();
				string PaisResidencia = (lstPaisResidencia.Count < 1) ? "" : lstPaisResidencia[0].InnerText.ToString();
				
				//formatação CNPJ
				if (!cnpjDeclarante.Equals("") && cnpjDeclarante.Length == 14)
				{
					// Applies the standard CNPJ mask to 14 characters: 12345678000190 becomes
					// 12.345.678/0001-90. Values of any other length stay as read.
					cnpjDeclarante = cnpjDeclarante.Substring(0, 2) + "." + cnpjDeclarante.Substring(2, 3) + "." + cnpjDeclarante.Substring(5, 3) + "/" + cnpjDeclarante.Substring(8, 4) + "-" + cnpjDeclarante.Substring(12, 2);
				}

				
				//// grava o declarante no banco de dados.
				string verifica = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".",","))  + "'");
				// The cnpj column is compared with dots turned into commas, which is the same form
				// the INSERT stores, for example 12,345,678/0001-90. A non-empty id means the
				// declarante exists, and the import stops with a message.
				if (verifica.Equals(""))
				{
					// The placeholders are plain tokens replaced one at a time. None of them
					// occurs in the column list, and each value is passed through Esc and wrapped
					// in single quotes.
					string command = "INSERT into declarante (codigo,cnpj,giin,nome,endereco,municipio,uf,pais,paisres) VALUES (p_codigo,p_cnpj,p_giin,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden)";
					// NewCod receives the table name, and its result goes into the text without
					// Esc.
					command = command.Replace("p_codigo", "'"+ fn.NewCod("declarante") +"'");
					command = command.Replace("p_cnpj", "'" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
					command = command.Replace("p_giin", "'" + Esc(GIIN) + "'");
					command = command.Replace("p_nom", "'" + Esc(nome) + "'");
					command = command.Replace("p_end", "'" + Esc(enderecoLivre) + "'");
					command = command.Replace("p_muni", "'" + Esc(municipio) + "'");
					command = command.Replace("p_uf", "'" + Esc(UF) + "'");
					command = command.Replace("p_pais", "'" + Esc(Pais) + "'");
					command = command.Replace("p_presiden", "'" + Esc(PaisResidencia) + "'");
					// A positive count is treated as success, and only then is the declarante's
					// folder created.
					int retorno = conMD.executeCommand(command);
					if (retorno > 0)
					{
						//// criando o respositório para upload do XML.
						string root = Application.StartupPath;
						// The folder name is the CNPJ with commas, dashes, slashes and dots
						// removed. For example, 12.345.678/0001-90 gives a folder 12345678000190
						// under Application.StartupPath.
						string path = root + "\\" + cnpjDeclarante.Replace(",", "").Replace("-", "").Replace("/", "").Replace(".", "");
						// CreateDirectory would also succeed on an existing folder. The check only
						// skips that call.
						if (!System.IO.Directory.Exists(path))
						{
							System.IO.Directory.CreateDirectory(path);
						}
						/// fim directory
					}
				}
				else
				{
					// Reached when the lookup returned an id. Nothing is written, and the handler
					// returns without the final message.
					MessageBox.Show("O Declarante não pode ser importado, " + Environment.NewLine + "pois já encontra na base de dados." + Environment.NewLine + Environment.NewLine + "CNPJ : " + cnpjDeclarante + Environment.NewLine + "NOME : " + nome.Trim(), "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

			}



			////// aqui Abertura
			if (radioButton2.Checked == true)
			{
				// Abertura branch. It records one opening period per declarante, semester and
				// year, and requires the declarante to be registered already.
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(caminho);

				// The variable keeps the declarante branch's name but holds evtAberturaeFinanceira
				// elements.
				XmlNodeList lstEvtCadDeclarante = doc.GetElementsByTagName("evtAberturaeFinanceira");
				if (lstEvtCadDeclarante.Count < 1)
				{
					MessageBox.Show("Este XML não contém informações sobre a Abertura e-Financeira.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}



				//// listas para o Declarante
				XmlNodeList lstcnpjDeclarante = doc.GetElementsByTagName("cnpjDeclarante");
				XmlNodeList lstDtInicio = doc.GetElementsByTagName("dtInicio");
				XmlNodeList lstDtFim = doc.GetElementsByTagName("dtFim");
				// Only the first ResponsavelRMF and the first RepresLegal are read. Their children
				// are reached directly, so a present block that lacks a required child throws.
				XmlNodeList lstResponsavelRMF = doc.GetElementsByTagName("ResponsavelRMF");
				XmlNodeList lstRepreLegal = doc.GetElementsByTagName("RepresLegal");

				//// atribui aos campos
				string cnpjDeclarante = (lstcnpjDeclarante.Count < 1) ? "" : lstcnpjDeclarante[0].InnerText.ToString();
				// Filled only after the declarante lookup succeeds.
				string IdDeclarante = "";
				string declarante = "";

				//formatação CNPJ
				if (!cnpjDeclarante.Equals("") && cnpjDeclarante.Length == 14)
				{
					// Same 14-character CNPJ mask as the declarante branch. It is needed so the
					// lookup text matches the stored form.
					cnpjDeclarante = cnpjDeclarante.Substring(0, 2) + "." + cnpjDeclarante.Substring(2, 3) + "." + cnpjDeclarante.Substring(5, 3) + "/" + cnpjDeclarante.Substring(8, 4) + "-" + cnpjDeclarante.Substring(12, 2);
				}

				string dtInicio = (lstDtInicio.Count < 1) ? "" : lstDtInicio[0].InnerText.ToString();
				// A second copy of dtInicio, which is overwritten right away with the semester
				// number.
				string dtInicioSem = (lstDtInicio.Count < 1) ? "" : lstDtInicio[0].InnerText.ToString();

				// Characters 5 and 6 of dtInicio are the month. '01' gives semester '1' and any
				// other month gives '2'. An empty dtInicio makes Substring throw
				// ArgumentOutOfRangeException, so in practice dtInicio is required.
				dtInicioSem = (dtInicioSem.Substring(5, 2).Equals("01")) ? "1" : "2";

				// The year is the first four characters of dtInicio.
				string Ano = (!dtInicio.Equals("")) ? dtInicio.Substring(0, 4) : "";
		
				
				// When ResponsavelRMF is absent, these fields are empty. Inside a present block,
				// CPF, Nome, Setor, Telefone and Endereco are required, and only Ramal and
				// Complemento are optional.
				string CPF = (lstResponsavelRMF.Count > 0) ? lstResponsavelRMF[0]["CPF"].InnerText : "";
				
				//formatação CPF
				if (CPF.Length == 11)
				{
					// Applies the CPF mask to 11 characters: 12345678901 becomes 123.456.789-01.
					CPF = CPF.Substring(0, 3) + "." + CPF.Substring(3, 3) + "." + CPF.Substring(6, 3) + "-" + CPF.Substring(9, 2);
				}

				string nome = (lstResponsavelRMF.Count > 0) ? lstResponsavelRMF[0]["Nome"].InnerText : "";
				string setor = (lstResponsavelRMF.Count > 0) ? lstResponsavelRMF[0]["Setor"].InnerText : "";
				string ddd = (lstResponsavelRMF.Count > 0) ? lstResponsavelRMF[0]["Telefone"]["DDD"].InnerText : "";
				string telefone = (lstResponsavelRMF.Count > 0) ? lstResponsavelRMF[0]["Telefone"]["Numero"].InnerText : "";
				string ramal = (lstResponsavelRMF.Count > 0 && lstResponsavelRMF[0]["Telefone"]["Ramal"] != null) ? lstResponsavelRMF[0]["Telefone"]["Ramal"].InnerText : "";
				string Logradouro = (lstResponsavelRMF.Count > 0) ? lstResponsavelRMF[0]["Endereco"]["Logradouro"].InnerText : "";
				string numero = (lstResponsavelRMF.Count > 0) ? lstResponsavelRMF[0]["Endereco"]["Numero"].InnerText : "";
				string bairro = (lstResponsavelRMF.Count > 0) ? lstResponsavelRMF[0]["Endereco"]["Bairro"].InnerText : "";
				string CEP = (lstResponsavelRMF.Count > 0) ? lstResponsavelRMF[0]["Endereco"]["CEP"].InnerText : "";
				string municipio = (lstResponsavelRMF.Count > 0) ? lstResponsavelRMF[0]["Endereco"]["Municipio"].InnerText : "";
				string UF = (lstResponsavelRMF.Count > 0) ? lstResponsavelRMF[0]["Endereco"]["UF"].InnerText : "";
				string complemento = (lstResponsavelRMF.Count > 0 && lstResponsavelRMF[0]["Endereco"]["Complemento"] != null) ? lstResponsavelRMF[0]["Endereco"]["Complemento"].InnerText : "";

				// RepresLegal is read the same way. Only its CPF, Setor and Telefone are taken.
				string RepreCPF = (lstRepreLegal.Count > 0) ? lstRepreLegal[0]["CPF"].InnerText : "";

				//formatação CPF
				if (RepreCPF.Length == 11)
				{
					// Same CPF mask as for the responsible person.
					RepreCPF = RepreCPF.Substring(0, 3) + "." + RepreCPF.Substring(3, 3) + "." + RepreCPF.Substring(6, 3) + "-" + RepreCPF.Substring(9, 2);
				}

				string RepreSetor = (lstRepreLegal.Count > 0) ? lstRepreLegal[0]["Setor"].InnerText : "";
				string RepreDdd = (lstRepreLegal.Count > 0) ? lstRepreLegal[0]["Telefone"]["DDD"].InnerText : "";
				string RepreTelefone = (lstRepreLegal.Count > 0) ? lstRepreLegal[0]["Telefone"]["Numero"].InnerText : "";
				string RepreRamal = (lstRepreLegal.Count > 0 && lstRepreLegal[0]["Telefone"]["Ramal"] != null) ? lstRepreLegal[0]["Telefone"]["Ramal"].InnerText : "";


				/// busca o declarante na base
				string consulta = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
				// Unlike the declarante branch, a missing declarante stops the import here.
				if (consulta.Equals(""))
				{
					MessageBox.Show("Declarante não cadastrado." + Environment.NewLine + Environment.NewLine + "CNPJ : " + cnpjDeclarante, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				else
				{
					// Repeats the lookup to get the id, then fetches the stored nome so it can be
					// copied into nome_declarante.
					IdDeclarante = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
					declarante = conMD.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
				}

				// verifica se o período já foi lançado na Abertura e-Financeira.
				string sqlConsulta = "";
				// The placeholders are replaced as text before the query runs.
				sqlConsulta = "SELECT id from abertura WHERE id_declarante = p_iddecla and semestre = p_sem and ano = p_ano";
				sqlConsulta = sqlConsulta.Replace("p_iddecla", "'" + Esc(IdDeclarante) + "'");
				// The semester goes in unquoted and without Esc. At this point it can only be '1'
				// or '2'.
				sqlConsulta = sqlConsulta.Replace("p_sem", dtInicioSem);
				sqlConsulta = sqlConsulta.Replace("p_ano", "'" + Esc(Ano) + "'");
				string iden = conMD.executeQueryComStringRetorno(sqlConsulta);
				// Any id means this declarante already has an abertura for that semester and year,
				// so nothing is inserted.
				if (iden != "")
				{
					MessageBox.Show("Período de Abertura já cadastrado." + Environment.NewLine + "Semestre : " + dtInicioSem + Environment.NewLine + "Ano : " + Ano, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				else
				{
					// p_nomdecl is replaced before p_nom, and the order matters. p_nom is a prefix
					// of p_nomdecl, so replacing p_nom first would corrupt the longer token.
					sqlConsulta = "INSERT into abertura (codigo,id_declarante,nome_declarante,semestre,ano,cpf,nome,setor,ddd,telefone,ramal,logradouro,numero,complemento,bairro,cep,municipio,uf,cpfR,setorR,dddR,telefoneR,ramalR) VALUES (p_codigo,p_iddecl,p_nomdecl,p_sem,p_ano,p_cpf,p_nom,p_set,p_dd,p_tel,p_ram,p_log,p_num,p_comp,p_bai,p_cep,p_muni,p_uf,p_REPcpf,p_REPset,p_REPdd,p_REPtel,p_REPram)";

					sqlConsulta = sqlConsulta.Replace("p_codigo", "'" + fn.NewCod("abertura") + "'");
					sqlConsulta = sqlConsulta.Replace("p_iddecl", "'" + Esc(IdDeclarante) + "'");
					sqlConsulta = sqlConsulta.Replace("p_nomdecl", "'" + Esc(declarante) + "'");

					sqlConsulta = sqlConsulta.Replace("p_sem", "'" + dtInicioSem + "'");
					sqlConsulta = sqlConsulta.Replace("p_ano", "'" + Esc(Ano) + "'");
					// The CPF is stored with dots turned into commas, like the CNPJ. RepreCPF is
					// stored with its dots.
					sqlConsulta = sqlConsulta.Replace("p_cpf", "'" + Esc(CPF.Replace(".",",")) + "'");
					sqlConsulta = sqlConsulta.Replace("p_nom", "'" + Esc(nome) + "'");
					sqlConsulta = sqlConsulta.Replace("p_set", "'" + Esc(setor) + "'");
					sqlConsulta = sqlConsulta.Replace("p_dd", "'" + Esc(ddd) + "'");
					sqlConsulta = sqlConsulta.Replace("p_tel", "'" + Esc(telefone) + "'");
					sqlConsulta = sqlConsulta.Replace("p_ram", "'" + Esc(ramal) + "'");
					sqlConsulta = sqlConsulta.Replace("p_log", "'" + Esc(Logradouro) + "'");
					sqlConsulta = sqlConsulta.Replace("p_num", "'" + Esc(numero) + "'");
					sqlConsulta = sqlConsulta.Replace("p_comp", "'" + Esc(complemento) + "'");
					sqlConsulta = sqlConsulta.Replace("p_bai", "'" + Esc(bairro) + "'");
					sqlConsulta = sqlConsulta.Replace("p_cep", "'" + Esc(CEP) + "'");
					sqlConsulta = sqlConsulta.Replace("p_muni", "'" + Esc(municipio) + "'");
					sqlConsulta = sqlConsulta.Replace("p_uf", "'" + Esc(UF) + "'");

					sqlConsulta = sqlConsulta.Replace("p_REPcpf", "'" + Esc(RepreCPF) + "'");
					sqlConsulta = sqlConsulta.Replace("p_REPset", "'" + Esc(RepreSetor) + "'");
					sqlConsulta = sqlConsulta.Replace("p_REPdd", "'" + Esc(RepreDdd) + "'");
					sqlConsulta = sqlConsulta.Replace("p_REPtel", "'" + Esc(RepreTelefone) + "'");
					sqlConsulta = sqlConsulta.Replace("p_REPram", "'" + Esc(RepreRamal) + "'");

					// The returned count is kept in a variable, and the handler goes on to the
					// final message whatever it is.
					int retorno = conMD.executeCommand(sqlConsulta);

				}

			}


			 ////// aqui Fechamento
			if (radioButton3.Checked == true)
			{
				// Fechamento branch. It applies the same declarante and period checks as Abertura,
				// this time against the fechamento table.
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(caminho);

				XmlNodeList lstEvtCadDeclarante = doc.GetElementsByTagName("evtFechamentoeFinanceira");
				if (lstEvtCadDeclarante.Count < 1)
				{
					MessageBox.Show("Este XML não contém informações sobre o Fechamento e-Financeira.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				//// listas para o Declarante
				XmlNodeList lstcnpjDeclarante = doc.GetElementsByTagName("cnpjDeclarante");
				XmlNodeList lstDtInicio = doc.GetElementsByTagName("dtInicio");
				XmlNodeList lstDtFim = doc.GetElementsByTagName("dtFim");
				// Tag names are case-sensitive. This reads lowercase 'pais', not the 'Pais' used
				// in the declarante branch.
				XmlNodeList lstPais = doc.GetElementsByTagName("pais");
				XmlNodeList lstReportavel = doc.GetElementsByTagName("reportavel");
				XmlNodeList lstSitEspecial = doc.GetElementsByTagName("sitEspecial");
				// Monthly entries. Six of them are read by index when the row is built.
				XmlNodeList lstFechamentoMes = doc.GetElementsByTagName("FechamentoMes");

				//// atribui aos campos
				string cnpjDeclarante = (lstcnpjDeclarante.Count < 1) ? "" : lstcnpjDeclarante[0].InnerText.ToString();
				string IdDeclarante = "";
				string declarante = "";

				//formatação CNPJ
				if (!cnpjDeclarante.Equals("") && cnpjDeclarante.Length == 14)
				{
					cnpjDeclarante = cnpjDeclarante.Substring(0, 2) + "." + cnpjDeclarante.Substring(2, 3) + "." + cnpjDeclarante.Substring(5, 3) + "/" + cnpjDeclarante.Substring(8, 4) + "-" + cnpjDeclarante.Substring(12, 2);
				}

				string dtInicio = (lstDtInicio.Count < 1) ? "" : lstDtInicio[0].InnerText.ToString();
				string dtInicioSem = (lstDtInicio.Count < 1) ? "" : lstDtInicio[0].InnerText.ToString();

				// Same semester rule as Abertura: month '01' gives '1' and anything else gives
				// '2'. An empty dtInicio throws.
				dtInicioSem = (dtInicioSem.Substring(5, 2).Equals("01")) ? "1" : "2";

				string Ano = (!dtInicio.Equals("")) ? dtInicio.Substring(0, 4) : "";

				string pais = (lstPais.Count < 1) ? "" : lstPais[0].InnerText.ToString();
				string reportavel = (lstReportavel.Count < 1) ? "" : lstReportavel[0].InnerText.ToString();
				// sitEspecial becomes the situacao column. pais and reportavel are read as well.
				string sitespecial = (lstSitEspecial.Count < 1) ? "" : lstSitEspecial[0].InnerText.ToString();
				
				
				/// busca o declarante na base
				string consulta = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
				// A missing declarante stops the import with a message.
				if (consulta.Equals(""))
				{
					MessageBox.Show("Declarante não cadastrado." + Environment.NewLine + Environment.NewLine + "CNPJ : " + cnpjDeclarante, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				else
				{
					IdDeclarante = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
					declarante = conMD.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
				}

				// verifica se o período já foi lançado no Fechamento e-Financeira.
				string sqlConsulta = "";
				// Checks for an existing fechamento for the same declarante, semester and year.
				sqlConsulta = "SELECT id from fechamento WHERE id_declarante = p_iddecla and semestre = p_sem and ano = p_ano";
				sqlConsulta = sqlConsulta.Replace("p_iddecla", "'" + Esc(IdDeclarante) + "'");
				sqlConsulta = sqlConsulta.Replace("p_sem", dtInicioSem);
				sqlConsulta = sqlConsulta.Replace("p_ano", "'" + Esc(Ano) + "'");
				string iden = conMD.executeQueryComStringRetorno(sqlConsulta);
				// A found id stops the import, so each period is recorded at most once.
				if (iden != "")
				{
					MessageBox.Show("Período de Fechamento já cadastrado." + Environment.NewLine + "Semestre : " + dtInicioSem + Environment.NewLine + "Ano : " + Ano, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				else
				{
					// The columns written are codigo, the declarante id and name, semester, year
					// and situacao.
					sqlConsulta = "INSERT into fechamento (codigo,id_declarante,nome_declarante,semestre,ano,situacao) VALUES (p_codigo,p_iddecl,p_nomdecl,p_sem,p_ano,p_sit)";

					sqlConsulta = sqlConsulta.Replace("p_codigo", "'" + fn.NewCod("fechamento") + "'");
					sqlConsulta = sqlConsulta.Replace("p_iddecl", "'" + Esc(IdDeclarante) + "'");
					sqlConsulta = sqlConsulta.Replace("p_nomdecl", "'" + Esc(declarante) + "'");

					sqlConsulta = sqlConsulta.Replace("p_sem", "'" + dtInicioSem + "'");
					sqlConsulta = sqlConsulta.Replace("p_ano", "'" + Esc(Ano) + "'");
					sqlConsulta = sqlConsulta.Replace("p_sit", "'" + Esc(sitespecial) + "'");
					sqlConsulta = sqlConsulta.Replace("p_rep", "'" + Esc(pais) + "'");

					// Reads FechamentoMes indexes 0 to 5. The XmlNodeList indexer returns null
					// past the end, so a file with fewer than six entries, or an entry without
					// quantArqTrans, throws NullReferenceException before the insert runs.
					sqlConsulta = sqlConsulta.Replace("p_m1", "'" + Esc(lstFechamentoMes[0]["quantArqTrans"].InnerText) + "'");
					sqlConsulta = sqlConsulta.Replace("p_m2", "'" + Esc(lstFechamentoMes[1]["quantArqTrans"].InnerText) + "'");
					sqlConsulta = sqlConsulta.Replace("p_m3", "'" + Esc(lstFechamentoMes[2]["quantArqTrans"].InnerText) + "'");
					sqlConsulta = sqlConsulta.Replace("p_m4", "'" + Esc(lstFechamentoMes[3]["quantArqTrans"].InnerText) + "'");
					sqlConsulta = sqlConsulta.Replace("p_m5", "'" + Esc(lstFechamentoMes[4]["quantArqTrans"].InnerText) + "'");
					sqlConsulta = sqlConsulta.Replace("p_m6", "'" + Esc(lstFechamentoMes[5]["quantArqTrans"].InnerText) + "'");
	
					int retorno = conMD.executeCommand(sqlConsulta);
				}
						
			}

			
			 ////// aqui Patrocinado
			if (radioButton4.Checked == true)
			{
				// Patrocinado branch. Every evtCadPatrocinado in the file is processed in order.
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(caminho);

				// At least one event is required, otherwise the import stops with a message.
				XmlNodeList lstEvtCadPatrocinado = doc.GetElementsByTagName("evtCadPatrocinado");
				if (lstEvtCadPatrocinado.Count < 1)
				{
					MessageBox.Show("Este XML não contém informações sobre o Patrocinado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// One progress step per event. Value runs from 1 to Count.
				progressBar.Maximum = lstEvtCadPatrocinado.Count;
				
                // Each event carries its own declarante CNPJ, so the declarante is looked up for
                // every event. A missing one stops the import partway through, leaving later
                // events unread.
                for (int i = 0; i < lstEvtCadPatrocinado.Count; i++)
				{
					progressBar.Value = i + 1;
					progressBar.Refresh();

					// ideDeclarante and most infoPatrocinado children are required. GIIN is the
					// only optional one.
					string cnpjDeclarante = lstEvtCadPatrocinado[i]["ideDeclarante"]["cnpjDeclarante"].InnerText;
					string GIIN = (lstEvtCadPatrocinado[i]["infoPatrocinado"]["GIIN"] != null) ? lstEvtCadPatrocinado[i]["infoPatrocinado"]["GIIN"].InnerText : "";
					string CNPJ = lstEvtCadPatrocinado[i]["infoPatrocinado"]["CNPJ"].InnerText;
					string nomePatrocinado = lstEvtCadPatrocinado[i]["infoPatrocinado"]["nomePatrocinado"].InnerText;
					string enderecoLivre = lstEvtCadPatrocinado[i]["infoPatrocinado"]["endereco"]["enderecoLivre"].InnerText;
					string municipio = lstEvtCadPatrocinado[i]["infoPatrocinado"]["endereco"]["municipio"].InnerText;
					string Pais = lstEvtCadPatrocinado[i]["infoPatrocinado"]["endereco"]["pais"].InnerText;
					// The country of residence is read from the Pais child of paisResid.
					string PaisResidencia = lstEvtCadPatrocinado[i]["infoPatrocinado"]["paisResid"]["Pais"].InnerText;

					//formatação CNPJ
					if (!cnpjDeclarante.Equals("") && cnpjDeclarante.Length == 14)
					{
						cnpjDeclarante = cnpjDeclarante.Substring(0, 2) + "." + cnpjDeclarante.Substring(2, 3) + "." + cnpjDeclarante.Substring(5, 3) + "/" + cnpjDeclarante.Substring(8, 4) + "-" + cnpjDeclarante.Substring(12, 2);
					}

					//formatação CNPJ do patrocinado
					if (!CNPJ.Equals("") && CNPJ.Length == 14)
					{
						// The sponsored entity's CNPJ gets the same mask, so it matches the stored
						// comma form in the lookup and the insert.
						CNPJ = CNPJ.Substring(0, 2) + "." + CNPJ.Substring(2, 3) + "." + CNPJ.Substring(5, 3) + "/" + CNPJ.Substring(8, 4) + "-" + CNPJ.Substring(12, 2);
					}


					/////////// busca o declarante
					string IDdeclarante = "";
					string nomedecla = "";
					
					// Declarante lookup by the masked CNPJ, with dots turned into commas.
					string consulta = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) +"'");
					if (consulta.Equals(""))
					{
						MessageBox.Show("Declarante não cadastrado." + Environment.NewLine + Environment.NewLine + "CNPJ : " + cnpjDeclarante, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					else
					{
						IDdeclarante = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) +"'");
						nomedecla = conMD.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
					}


					
					//// verifica se já o cadastro do patrocinado
					string consulta2 = conMD.executeQueryComStringRetorno("select id from patrocinado where cnpj = '" + Esc(CNPJ.Replace(".", ",")) + "'");
					// The lookup matches on CNPJ alone, across all declarantes. An existing match
					// is skipped silently and the loop moves on.
					if (consulta2.Equals(""))
					{
						// Placeholder tokens are replaced in order. None of them occurs in the
						// column list.
						string command = "INSERT into patrocinado (codigo,id_declarante,nome_declarante,cnpj,giin,nome,endereco,municipio,uf,pais,paisres) VALUES (p_codigo,p_iddec,p_decnom,p_cnpj,p_giin,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden)";
						command = command.Replace("p_codigo", "'"+ fn.NewCod("patrocinado") +"'");
						command = command.Replace("p_iddec", "'" + Esc(IDdeclarante) + "'");
						command = command.Replace("p_decnom", "'" + Esc(nomedecla) + "'");

						command = command.Replace("p_cnpj", "'" + Esc(CNPJ.Replace(".", ",")) + "'");
						command = command.Replace("p_giin", "'" + Esc(GIIN) + "'");
						command = command.Replace("p_nom", "'" + Esc(nomePatrocinado) + "'");
						command = command.Replace("p_end", "'" + Esc(enderecoLivre) + "'");
						command = command.Replace("p_muni", "'" + Esc(municipio) + "'");
						// The uf column is always written as an empty string for patrocinado rows.
						command = command.Replace("p_uf", "''");
						command = command.Replace("p_pais", "'" + Esc(Pais) + "'");
						command = command.Replace("p_presiden", "'" + Esc(PaisResidencia) + "'");
						// The count is not checked, and the loop continues with the next event.
						int retorno = conMD.executeCommand(command);
					}
				}
			}

			 ////// aqui Intermediario
			if (radioButton5.Checked == true)
			{
				// Intermediário branch. Every evtCadIntermediario in the file is processed in
				// order.
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(caminho);

				XmlNodeList lstEvtCadIntermediario = doc.GetElementsByTagName("evtCadIntermediario");
				if (lstEvtCadIntermediario.Count < 1)
				{
					MessageBox.Show("Este XML não contém informações sobre o Intermediário.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// One progress step per intermediário event.
				progressBar.Maximum = lstEvtCadIntermediario.Count;
				for (int i = 0; i < lstEvtCadIntermediario.Count; i++)
				{
					progressBar.Value = i + 1;
					progressBar.Refresh();

					// The XML children are required except GIIN, which is null-checked.
					string cnpjDeclarante = lstEvtCadIntermediario[i]["ideDeclarante"]["cnpjDeclarante"].InnerText;
					string GIIN = (lstEvtCadIntermediario[i]["infoIntermediario"]["GIIN"] != null) ? lstEvtCadIntermediario[i]["infoIntermediario"]["GIIN"].InnerText : "";
					string tpNI = lstEvtCadIntermediario[i]["infoIntermediario"]["tpNI"].InnerText;
					string NIIntermediario = lstEvtCadIntermediario[i]["infoIntermediario"]["NIIntermediario"].InnerText;
					string nomeIntermediario = lstEvtCadIntermediario[i]["infoIntermediario"]["nomeIntermediario"].InnerText;
					string enderecoLivre = lstEvtCadIntermediario[i]["infoIntermediario"]["endereco"]["enderecoLivre"].InnerText;
					string municipio = lstEvtCadIntermediario[i]["infoIntermediario"]["endereco"]["municipio"].InnerText;
					string Pais = lstEvtCadIntermediario[i]["infoIntermediario"]["endereco"]["pais"].InnerText;
					// Read as a plain element here, unlike the paisResid/Pais pair in the
					// Patrocinado branch.
					string PaisResidencia = lstEvtCadIntermediario[i]["infoIntermediario"]["paisResidencia"].InnerText;

					//formatação CNPJ
					if (!cnpjDeclarante.Equals("") && cnpjDeclarante.Length == 14)
					{
						cnpjDeclarante = cnpjDeclarante.Substring(0, 2) + "." + cnpjDeclarante.Substring(2, 3) + "." + cnpjDeclarante.Substring(5, 3) + "/" + cnpjDeclarante.Substring(8, 4) + "-" + cnpjDeclarante.Substring(12, 2);
					}
					
					//formatação CNPJ do Intermediário
					if (!NIIntermediario.Equals("") && NIIntermediario.Length == 14)
					{
						// A 14-character NI is masked as a CNPJ. The CPF check that follows then
						// sees 18 characters, so at most one mask ever applies. An 11-character NI
						// gets the CPF mask.
						NIIntermediario = NIIntermediario.Substring(0, 2) + "." + NIIntermediario.Substring(2, 3) + "." + NIIntermediario.Substring(5, 3) + "/" + NIIntermediario.Substring(8, 4) + "-" + NIIntermediario.Substring(12, 2);
					}

					//formatação CPF do Intermediário
					if (NIIntermediario.Length == 11)
					{
						NIIntermediario = NIIntermediario.Substring(0, 3) + "." + NIIntermediario.Substring(3, 3) + "." + NIIntermediario.Substring(6, 3) + "-" + NIIntermediario.Substring(9, 2);
					}


					/////////// busca o declarante
					string IDdeclarante = "";
					string nomedecla = "";

					// Declarante lookup per event, which stops the import when the declarante is
					// missing.
					string consulta = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) +"'");
					if (consulta.Equals(""))
					{
						MessageBox.Show("Declarante não cadastrado." + Environment.NewLine + Environment.NewLine + "CNPJ : " + cnpjDeclarante, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					else
					{
						IDdeclarante = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) +"'");
						nomedecla = conMD.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
					}

					
					/// verifica se o registro já existe.
					string consulta2 = conMD.executeQueryComStringRetorno("select id from intermediario where tpni = '" + Esc(tpNI) + "' and numni = '" + Esc(NIIntermediario.Replace(".", ",")) + "'");
					// A duplicate is judged by tpni plus the masked NI with commas, across all
					// declarantes. An existing match is skipped silently.
					if (consulta2.Equals(""))
					{
						// Placeholder tokens are replaced in order. uf is always written empty.
						string command = "INSERT into intermediario (codigo,id_declarante,nome_declarante,giin,tpni,numni,nome,endereco,municipio,uf,pais,paisres) VALUES (p_codigo,p_iddec,p_decnom,p_giin,p_tp,p_ni,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden)";
						command = command.Replace("p_codigo", "'"+ fn.NewCod("intermediario") +"'");
						 command = command.Replace("p_iddec", "'" + Esc(IDdeclarante) + "'");
						command = command.Replace("p_decnom", "'" + Esc(nomedecla) + "'");

						command = command.Replace("p_giin", "'" + Esc(GIIN) + "'");
						command = command.Replace("p_tp", "'" + Esc(tpNI) + "'");
						command = command.Replace("p_ni", "'" + Esc(NIIntermediario.Replace(".", ",")) + "'");
						command = command.Replace("p_nom", "'" + Esc(nomeIntermediario) + "'");
						command = command.Replace("p_end", "'" + Esc(enderecoLivre) + "'");
						command = command.Replace("p_muni", "'" + Esc(municipio) + "'");
						command = command.Replace("p_uf", "''");
						command = command.Replace("p_pais", "'" + Esc(Pais) + "'");
						command = command.Replace("p_presiden", "'" + Esc(PaisResidencia) + "'");
						int retorno = conMD.executeCommand(command);
					}

				}
			}

			 ////// aqui Movimento Conta
			if (radioButton6.Checked == true)
			{
				// Movimento branch. For each evtMovOpFin it resolves the declarante, and adds the
				// declarado and its proprietarios when they are new. It then writes one movimento
				// row per Conta with its pagacumulado rows, plus one cambio row when the month has
				// Cambio data.
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(caminho);

				XmlNodeList lstEvtCadMovOpFin = doc.GetElementsByTagName("evtMovOpFin");
				if (lstEvtCadMovOpFin.Count < 1)
				{
					MessageBox.Show("Este XML não contém informações sobre o Movimento.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// One progress step per evtMovOpFin.
				progressBar.Maximum = lstEvtCadMovOpFin.Count;
				for (int i = 0; i < lstEvtCadMovOpFin.Count; i++)
				{
					progressBar.Value = i + 1;
					progressBar.Refresh();

					// ideDeclarante/cnpjDeclarante is required in every event.
					string cnpjDeclarante = lstEvtCadMovOpFin[i]["ideDeclarante"]["cnpjDeclarante"].InnerText;


					//formatação CNPJ do declarante
					if (!cnpjDeclarante.Equals("") && cnpjDeclarante.Length == 14)
					{
						// Mask applied so the lookup matches the stored comma form.
						cnpjDeclarante = cnpjDeclarante.Substring(0, 2) + "." + cnpjDeclarante.Substring(2, 3) + "." + cnpjDeclarante.Substring(5, 3) + "/" + cnpjDeclarante.Substring(8, 4) + "-" + cnpjDeclarante.Substring(12, 2);
					}

					/////////// busca o declarante
					string IDdeclarante = "";
					string nomedecla = "";
					// A missing declarante stops the import, and later events are left unread.
					string consulta = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
					if (consulta.Equals(""))
					{
						MessageBox.Show("Declarante não cadastrado." + Environment.NewLine + Environment.NewLine + "CNPJ : " + cnpjDeclarante, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					else
					{
						IDdeclarante = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
						nomedecla = conMD.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
					}
					//// fim


					////// declarado.
					string tpNI = lstEvtCadMovOpFin[i]["ideDeclarado"]["tpNI"].InnerText;
					// tpNI, NIDeclarado and NomeDeclarado are required.
					string NIDeclarado = lstEvtCadMovOpFin[i]["ideDeclarado"]["NIDeclarado"].InnerText;
					// tpDeclarado, NIF and DataNasc are optional. When NIF exists, both NumeroNIF
					// and PaisEmissaoNIF are required.
					string fatca = (lstEvtCadMovOpFin[i]["ideDeclarado"]["tpDeclarado"] != null) ? lstEvtCadMovOpFin[i]["ideDeclarado"]["tpDeclarado"].InnerText : "";
					string NumeroNIF = (lstEvtCadMovOpFin[i]["ideDeclarado"]["NIF"] != null) ? lstEvtCadMovOpFin[i]["ideDeclarado"]["NIF"]["NumeroNIF"].InnerText : "";
					string PaisEmissaoNIF = (lstEvtCadMovOpFin[i]["ideDeclarado"]["NIF"] != null) ? lstEvtCadMovOpFin[i]["ideDeclarado"]["NIF"]["PaisEmissaoNIF"].InnerText : "";
					string NomeDeclarado = lstEvtCadMovOpFin[i]["ideDeclarado"]["NomeDeclarado"].InnerText;
					string DataNasc = (lstEvtCadMovOpFin[i]["ideDeclarado"]["DataNasc"] != null) ? lstEvtCadMovOpFin[i]["ideDeclarado"]["DataNasc"].InnerText : "";
					// Turns the year-month-day date into day/month/year text, so AAAA-MM-DD
					// becomes DD/MM/AAAA. A value shorter than 10 characters makes Substring
					// throw.
					DataNasc = (!DataNasc.Equals("")) ? DataNasc.Substring(8, 2) + "/" + DataNasc.Substring(5, 2) + "/" + DataNasc.Substring(0, 4) : "";


					// The free-text address may sit directly under ideDeclarado or inside
					// Endereco. The null-conditional chain gives an empty string when neither
					// exists.
					string EnderecoLivre = (lstEvtCadMovOpFin[i]["ideDeclarado"]["EnderecoLivre"] ?? lstEvtCadMovOpFin[i]["ideDeclarado"]["Endereco"]?["EnderecoLivre"])?.InnerText ?? "";
					// The country comes from PaisEndereco, or from Endereco when PaisEndereco is
					// absent. If both are missing, indexing the null result throws.
					string PaisEndereco = (lstEvtCadMovOpFin[i]["ideDeclarado"]["PaisEndereco"] ?? lstEvtCadMovOpFin[i]["ideDeclarado"]["Endereco"])["Pais"].InnerText;
					string Paisres = (lstEvtCadMovOpFin[i]["ideDeclarado"]["paisResid"] != null) ? lstEvtCadMovOpFin[i]["ideDeclarado"]["paisResid"]["Pais"].InnerText : "";
					// paisResid and PaisNacionalidade are optional, and each gives an empty string
					// when absent.
					string paisnac = (lstEvtCadMovOpFin[i]["ideDeclarado"]["PaisNacionalidade"] != null) ? lstEvtCadMovOpFin[i]["ideDeclarado"]["PaisNacionalidade"]["Pais"].InnerText : "";

					
					/// verifica se o Declarado já está cadastrado.
					string consulta2 = conMD.executeQueryComStringRetorno("Select id from declarado where tpni = '" + Esc(tpNI) + "' and replace(replace(replace(replace(numni,',',''),'.',''),'-',''),'/','') = '" + Esc(NIDeclarado) + "' and id_declarante = '" + Esc(IDdeclarante) + "'");
					// The lookup strips commas, dots, dashes and slashes from the stored numni and
					// compares the result with the raw NI from the XML, within this declarante. A
					// stored 123,456,789-01 matches 12345678901. The id and the nome are fetched
					// by separate queries.
					string nomeDeclaSel = conMD.executeQueryComStringRetorno("Select nome from declarado where tpni = '" + Esc(tpNI) + "' and replace(replace(replace(replace(numni,',',''),'.',''),'-',''),'/','') = '" + Esc(NIDeclarado) + "' and id_declarante = '" + Esc(IDdeclarante) + "'");
					// An empty id means a new declarado. Otherwise consulta2 already holds the id
					// that the proprietario, movimento and cambio rows use.
					if (consulta2.Equals(""))
					{
						string command = "INSERT into declarado (codigo,id_declarante,nome_declarante,tpni,numni,tpdecla,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac) VALUES (p_codigo,p_iddec,p_decnom,p_tp,p_ni,p_fatc,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac)";

						//formatação CNPJ do Declarado
						if (!NIDeclarado.Equals("") && NIDeclarado.Length == 14)
						{
							// Masking happens only for the insert. The lookup used the unmasked
							// NI.
							NIDeclarado = NIDeclarado.Substring(0, 2) + "." + NIDeclarado.Substring(2, 3) + "." + NIDeclarado.Substring(5, 3) + "/" + NIDeclarado.Substring(8, 4) + "-" + NIDeclarado.Substring(12, 2);
						}

						//formatação CPF do Declarado
						if (!NIDeclarado.Equals("") && NIDeclarado.Length == 11)
						{
							NIDeclarado = NIDeclarado.Substring(0, 3) + "." + NIDeclarado.Substring(3, 3) + "." + NIDeclarado.Substring(6, 3) + "-" + NIDeclarado.Substring(9, 2);
						}

						command = command.Replace("p_codigo", "'"+ fn.NewCod("declarado") +"'");
						command = command.Replace("p_iddec", "'" + Esc(IDdeclarante) + "'");
						command = command.Replace("p_decnom", "'" + Esc(nomedecla) + "'");

						command = command.Replace("p_tp", "'" + Esc(tpNI) + "'");
						// Stored with dots turned into commas, for example 123,456,789-01.
						command = command.Replace("p_ni", "'" + Esc(NIDeclarado.Replace(".", ",")) + "'");
						command = command.Replace("p_fatc", "'" + Esc(fatca) + "'");
						command = command.Replace("p_numnif", "'" + Esc(NumeroNIF) + "'");
						command = command.Replace("p_paisnif", "'" + Esc(PaisEmissaoNIF) + "'");
						command = command.Replace("p_nom", "'" + Esc(NomeDeclarado) + "'");
						command = command.Replace("p_nasc", "'" + Esc(DataNasc) + "'");
						command = command.Replace("p_end", "'" + Esc(EnderecoLivre) + "'");
						command = command.Replace("p_paend", "'" + Esc(PaisEndereco) + "'");
						command = command.Replace("p_pare", "'" + Esc(Paisres) + "'");
						command = command.Replace("p_panac", "'" + Esc(paisnac) + "'");

						int retorno = conMD.executeCommand(command);
						// After a successful insert, the id and nome are read back so the rows
						// below link to the new declarado. If the insert fails, consulta2 stays
						// empty.
						if (retorno > 0)
						{
							// Stripped back to bare characters so it matches the stored numni once
							// its separators are removed.
							NIDeclarado = NIDeclarado.Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "").Replace(",", "");
							consulta2 = conMD.executeQueryComStringRetorno("Select id from declarado where tpni = '" + Esc(tpNI) + "' and replace(replace(replace(replace(numni,',',''),'.',''),'-',''),'/','') = '" + Esc(NIDeclarado) + "' and id_declarante = '" + Esc(IDdeclarante) + "'");
							nomeDeclaSel = conMD.executeQueryComStringRetorno("Select nome from declarado where tpni = '" + Esc(tpNI) + "' and replace(replace(replace(replace(numni,',',''),'.',''),'-',''),'/','') = '" + Esc(NIDeclarado) + "' and id_declarante = '" + Esc(IDdeclarante) + "'");
						}


					}
					////// fim declarado

					/////// proprietario
					XmlNodeList lstProprietario = lstEvtCadMovOpFin[i]["ideDeclarado"].GetElementsByTagName("Proprietarios");
					// Searches every descendant of ideDeclarado for Proprietarios, and handles
					// each match on its own.
					for (int k = 0; k < lstProprietario.Count; k++)
					{
						// tpNI, NIProprietario, Nome and Reportavel/Pais are required.
						string tp_ni = lstProprietario[k]["tpNI"].InnerText;
						string niproprietario = lstProprietario[k]["NIProprietario"].InnerText;
						string numnif = (lstProprietario[k]["NIF"] != null) ? lstProprietario[k]["NIF"]["NumeroNIF"].InnerText : "";
						string paisNIF = (lstProprietario[k]["NIF"] != null) ? lstProprietario[k]["NIF"]["PaisEmissaoNIF"].InnerText : "";
						string nome = lstProprietario[k]["Nome"].InnerText;
						// Unlike the declarado address, Endereco must exist when EnderecoLivre is
						// absent, or this line throws.
						string Endereco = (lstProprietario[k]["EnderecoLivre"] ?? lstProprietario[k]["Endereco"]["EnderecoLivre"]).InnerText;
						string PaisEnderecoProp = (lstProprietario[k]["PaisEndereco"] ?? lstProprietario[k]["Endereco"])["Pais"].InnerText;
						// Both the paisResid and PaisResid spellings are accepted, and one of them
						// must exist. A missing Pais child gives an empty string.
						string paisres = (lstProprietario[k]["paisResid"] ?? lstProprietario[k]["PaisResid"])["Pais"]?.InnerText ?? "";
						// PaisNacionalidade itself is required. Only its Pais child may be
						// missing.
						string paisnacProp = (lstProprietario[k]["PaisNacionalidade"]["Pais"] != null) ? lstProprietario[k]["PaisNacionalidade"]["Pais"].InnerText : "";
						string dtnasc = (lstProprietario[k]["DataNasc"] != null) ? lstProprietario[k]["DataNasc"].InnerText : "";
						// Same day/month/year conversion as DataNasc of the declarado.
						dtnasc = (!dtnasc.Equals("")) ? dtnasc.Substring(8, 2) + "/" + dtnasc.Substring(5, 2) + "/" + dtnasc.Substring(0, 4) : "";
						string reportaven = lstProprietario[k]["Reportavel"]["Pais"].InnerText;

						/// verifica se o Proprietario já está cadastrado.
						string consultaPrp = conMD.executeQueryComStringRetorno("Select id from proprietario where tpni = '" + Esc(tp_ni) + "' and replace(replace(replace(replace(numni,',',''),'.',''),'-',''),'/','') = '" + Esc(niproprietario) + "' and id_declarado = '" + Esc(consulta2) + "'");
						// Duplicate proprietarios are judged per declarado id (consulta2), by tpni
						// and the stripped NI. An existing match is skipped.
						if (consultaPrp.Equals(""))
						{
							// p_pk carries the declarante id and p_yiddecla the declarado id.
							string command = "INSERT into proprietario (codigo,id_declarante,id_declarado,nome_declarado,tpni,numni,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac,reporta) VALUES (p_codigo,p_pk,p_yiddecla,p_ynomdecla,p_tp,p_ni,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac,p_report)";
							//formatação CNPJ do Proprietário
							if (!niproprietario.Equals("") && niproprietario.Length == 14)
							{
								// The NI is masked only for storage, the same way as for the
								// declarado.
								niproprietario = niproprietario.Substring(0, 2) + "." + niproprietario.Substring(2, 3) + "." + niproprietario.Substring(5, 3) + "/" + niproprietario.Substring(8, 4) + "-" + niproprietario.Substring(12, 2);
							}

							//formatação CPF do Proprietário
							if (!niproprietario.Equals("") && niproprietario.Length == 11)
							{
								niproprietario = niproprietario.Substring(0, 3) + "." + niproprietario.Substring(3, 3) + "." + niproprietario.Substring(6, 3) + "-" + niproprietario.Substring(9, 2);
							}

							command = command.Replace("p_codigo", "'"+ fn.NewCod("proprietario") +"'");
							command = command.Replace("p_pk", "'" + Esc(IDdeclarante) + "'");
							command = command.Replace("p_yiddecla", "'" + Esc(consulta2) + "'");
							command = command.Replace("p_ynomdecla", "'" + Esc(nomeDeclaSel) + "'");
							command = command.Replace("p_tp", "'" + Esc(tp_ni) + "'");
							command = command.Replace("p_ni", "'" + Esc(niproprietario.Replace(".", ",")) + "'");
							command = command.Replace("p_numnif", "'" + Esc(numnif) + "'");
							command = command.Replace("p_paisnif", "'" + Esc(paisNIF) + "'");
							command = command.Replace("p_nom", "'" + Esc(nome) + "'");
							command = command.Replace("p_nasc", "'" + Esc(dtnasc) + "'");
							command = command.Replace("p_end", "'" + Esc(Endereco) + "'");
							command = command.Replace("p_paend", "'" + Esc(PaisEnderecoProp) + "'");
							command = command.Replace("p_pare", "'" + Esc(paisres) + "'");
							command = command.Replace("p_panac", "'" + Esc(paisnacProp) + "'");
							command = command.Replace("p_report", "'" + Esc(reportaven) + "'");

							// Each new proprietario is written once. The count is not used.
							int retorno = conMD.executeCommand(command);

						}
					}
					/////// fim proprietario

					//////// caixa ////////
					string mesano = lstEvtCadMovOpFin[i]["mesCaixa"]["anoMesCaixa"].InnerText;
					// A six-character anoMesCaixa, AAAAMM, becomes AAAA/MM. Other lengths are kept
					// as read. The result dates every movimento, pagacumulado and cambio row of
					// the event.
					mesano = (mesano.Length == 6) ? mesano.Substring(0, 4) + "/" + mesano.Substring(4, 2) : mesano;
					
					
					// conta	
					XmlNodeList lstContas = lstEvtCadMovOpFin[i]["mesCaixa"].GetElementsByTagName("Conta");
					//infoConta
					
					for (int j = 0; j < lstContas.Count; j++)
					{
						// Each Conta gives one movimento row. These infoConta children and
						// Reportavel/Pais are required.
						string reportavel = lstContas[j]["infoConta"]["Reportavel"]["Pais"].InnerText;
						string tpConta = lstContas[j]["infoConta"]["tpConta"].InnerText;
						string subTpConta = lstContas[j]["infoConta"]["subTpConta"].InnerText;
						string tpNum = lstContas[j]["infoConta"]["tpNumConta"].InnerText;
						string numConta = lstContas[j]["infoConta"]["numConta"].InnerText;
						string tpRela = lstContas[j]["infoConta"]["tpRelacaoDeclarado"].InnerText;
						
						// -1 and empty strings are what gets stored when the account has no
						// Intermediario or no matching intermediario row.
						string xIdInt = "-1";
						string xIdNomeInt = "";
						string xIdGiinInt = "";
						string xNiInt = "";
						string tpNiInt = "";
						if (lstContas[j]["infoConta"]["Intermediario"] != null)
						{
							tpNiInt = lstContas[j]["infoConta"]["Intermediario"]["tpNI"].InnerText;
							xNiInt = lstContas[j]["infoConta"]["Intermediario"]["NIIntermediario"].InnerText;

							// Asks for five columns. The result is split on '|', and indexes 1 to
							// 5 go to id, nome, giin, tpni and numni. When a row is found, its
							// stored tpni and numni replace the values read from the XML.
							string regInt = conMD.executeQueryComStringRetorno("Select id,nome,giin,tpni,numni from intermediario where tpni = '" + Esc(tpNiInt) + "' and replace(replace(replace(replace(numni,',',''),'.',''),'-',''),'/','') = '" + Esc(xNiInt) + "' and id_declarante = '" + Esc(IDdeclarante) + "'", 5);
							if (!regInt.Equals(""))
							{
								string[] regIntc = regInt.Split('|');
								xIdInt = regIntc[1];
								xIdNomeInt = regIntc[2];
								xIdGiinInt = regIntc[3];
								tpNiInt = regIntc[4];
								xNiInt = regIntc[5];
							}

						}

						// Same defaults for the Fundo link to a patrocinado row.
						string xIdPat = "-1";
						string xIdNomePat = "";
						string xIdGiinPat = "";
						string xCnpjPat = "";
						if (lstContas[j]["infoConta"]["Fundo"] != null)
						{
							xCnpjPat = lstContas[j]["infoConta"]["Fundo"]["CNPJ"].InnerText;

							// Matches the stripped stored cnpj against the raw Fundo CNPJ within
							// this declarante. Indexes 1 to 4 of the split result go to id, nome,
							// giin and cnpj.
							string regPat = conMD.executeQueryComStringRetorno("Select id,nome,giin,cnpj from patrocinado where replace(replace(replace(replace(cnpj,',',''),'.',''),'-',''),'/','') = '" + Esc(xCnpjPat) + "' and id_declarante = '" + Esc(IDdeclarante) + "'", 4);
							if (!regPat.Equals(""))
							{
								string[] regPatc = regPat.Split('|');
								xIdPat = regPatc[1];
								xIdNomePat = regPatc[2];
								xIdGiinPat = regPatc[3];
								xCnpjPat = regPatc[4];
							}
						}

						// NoTitulares is required.
						string numTitular = lstContas[j]["infoConta"]["NoTitulares"].InnerText;

						string dtEncCta = (lstContas[j]["infoConta"]["dtEncerramentoConta"] != null ) ? lstContas[j]["infoConta"]["dtEncerramentoConta"].InnerText : "";
						// Optional closing date, converted to DD/MM/AAAA when present.
						dtEncCta = (!dtEncCta.Equals("")) ? dtEncCta.Substring(8, 2) + "/" + dtEncCta.Substring(5, 2) + "/" + dtEncCta.Substring(0, 4) : "";
					
						//// saldo
						string saldoCre = lstContas[j]["infoConta"]["BalancoConta"]["totCreditos"].InnerText;
						string saldoDeb = lstContas[j]["infoConta"]["BalancoConta"]["totDebitos"].InnerText;
						string saldoCreMesma = lstContas[j]["infoConta"]["BalancoConta"]["totCreditosMesmaTitularidade"].InnerText;
						string saldoDebMesma = lstContas[j]["infoConta"]["BalancoConta"]["totDebitosMesmaTitularidade"].InnerText;
						string vlrUltDia = lstContas[j]["infoConta"]["BalancoConta"]["vlrUltDia"].InnerText;
						// PgtosAcum is required, since its total and its tpPgto children are read
						// without a null check.
						string saldoPag = lstContas[j]["infoConta"]["PgtosAcum"]["totPgtosAcum"].InnerText;

						// INSERT on table Movimento

						string inssql = "INSERT into movimento (codigo,id_declarante,id_declarado,nome_declarado,anomes,reportavel,tipoconta,subtipoconta,tiponumconta,numeroconta,tiporeldecla,idint,nomeint,giinint,tpniint,numniint,numtitular,dtencerramento,idpat,nomepat,giinpat,cnpjpat,totalcredito,totaldebito,totalcreditom,totaldebitom,valorultdia,totalpagacum,geradoXML) VALUES (@codigo,@id_declarante,@id_declarado,@nome_declarado,@anomes,@reportavel,@tipoconta,@subtipoconta,@tiponumconta,@numeroconta,@tiporeldecla,@idint,@nomeint,@giinint,@tpniint,@numniint,@numtitular,@dtencerramento,@idpat,@nomepat,@giinpat,@cnpjpat,@totalcredito,@totaldebito,@totalcremesma,@totaldebmesma,@valorultdia,@totalpagacum,@geradoXML)";
						// These placeholders start with '@', but they are still replaced as text
						// and not bound as parameters.
						inssql = inssql.Replace("@codigo", "'"+ fn.NewCod("movimento") +"'");
						inssql = inssql.Replace("@id_declarante", "'" + Esc(IDdeclarante) + "'");
						inssql = inssql.Replace("@id_declarado", "'" + Esc(consulta2) + "'");
						inssql = inssql.Replace("@nome_declarado", "'" + Esc(nomeDeclaSel) + "'");
						inssql = inssql.Replace("@anomes", "'" + Esc(mesano) + "'");
						inssql = inssql.Replace("@reportavel", "'" + Esc(reportavel) + "'");
						inssql = inssql.Replace("@tipoconta", "'" + Esc(tpConta) + "'");
						inssql = inssql.Replace("@subtipoconta", "'" + Esc(subTpConta) + "'");
						inssql = inssql.Replace("@tiponumconta", "'" + Esc(tpNum) + "'");
						inssql = inssql.Replace("@numeroconta", "'" + Esc(numConta) + "'");
						
						inssql = inssql.Replace("@tiporeldecla", "'" + Esc(tpRela) + "'");
						inssql = inssql.Replace("@idint", "'" + Esc(xIdInt) + "'");
						inssql = inssql.Replace("@nomeint", "'" + Esc(xIdNomeInt) + "'");
						inssql = inssql.Replace("@giinint", "'" + Esc(xIdGiinInt) + "'");
						inssql = inssql.Replace("@tpniint", "'" + Esc(tpNiInt) + "'");
						inssql = inssql.Replace("@numniint", "'" + Esc(xNiInt) + "'");
						inssql = inssql.Replace("@numtitular", "'" + Esc(numTitular) + "'");
						inssql = inssql.Replace("@dtencerramento", "'" + Esc(dtEncCta) + "'");
						inssql = inssql.Replace("@idpat", "'" + Esc(xIdPat) + "'");
						inssql = inssql.Replace("@nomepat", "'" + Esc(xIdNomePat) + "'");
						inssql = inssql.Replace("@giinpat", "'" + Esc(xIdGiinPat) + "'");
						inssql = inssql.Replace("@cnpjpat", "'" + Esc(xCnpjPat) + "'");
						
						//// saldo
						inssql = inssql.Replace("@totalcredito", "'" + Esc(saldoCre.ToString().Replace(".", "").Replace(",", ".")) + "'");
						// Amounts lose their dots, and the comma becomes the decimal point. For
						// example, 1.234,56 becomes 1234,56 and then 1234.56. Calling ToString on
						// a string returns the same text.
						inssql = inssql.Replace("@totaldebito", "'" + Esc(saldoDeb.ToString().Replace(".", "").Replace(",", ".")) + "'");
						inssql = inssql.Replace("@totalcremesma", "'" + Esc(saldoCreMesma.ToString().Replace(".", "").Replace(",", ".")) + "'");
						inssql = inssql.Replace("@totaldebmesma", "'" + Esc(saldoDebMesma.ToString().Replace(".", "").Replace(",", ".")) + "'");
						inssql = inssql.Replace("@valorultdia", "'" + Esc(vlrUltDia.ToString().Replace(".", "").Replace(",", ".")) + "'");
						inssql = inssql.Replace("@totalpagacum", "'" + Esc(saldoPag.ToString().Replace(".", "").Replace(",", ".")) + "'");

						// Every imported movimento row gets geradoXML 'NAO'.
						inssql = inssql.Replace("@geradoXML", "'NAO'");
						
						// executeCommand_RETID returns a numeric id for the new movimento row.
						// Each pagacumulado row stores it as id_movimento.
						long	idMovimento = conMD.executeCommand_RETID(inssql, "Movimento");

						// pagameto acumulados
						XmlNodeList lstPgtosAcum = lstContas[j]["infoConta"]["PgtosAcum"].GetElementsByTagName("tpPgto");
						// One pagacumulado row per tpPgto found anywhere under PgtosAcum, holding
						// the trimmed text.
						for (int l = 0; l < lstPgtosAcum.Count; l++)
						{
							string tipo = lstPgtosAcum[l].InnerText;

							string command = "Insert into pagacumulado (codigo,id_declarante,id_movimento,anomes,tipo) Values (p_cod,p_pk,p_id,p_ano,p_tp)";
							command = command.Replace("p_cod", "'"+ fn.NewCod("pagacumulado") +"'");
							// idMovimento is a number, so it is quoted without Esc.
							command = command.Replace("p_id", "'" + idMovimento + "'");
							command = command.Replace("p_ano", "'" + Esc(mesano) + "'");
							command = command.Replace("p_pk", "'" + Esc(IDdeclarante) + "'");
							command = command.Replace("p_tp", "'" + Esc(tipo.Trim()) + "'");
							int res = conMD.executeCommand(command);

						}
					}
					////// fim conta, informações da conta

					/// pagamentos relativo ao cambio
					XmlNodeList lstCambio = lstEvtCadMovOpFin[i]["mesCaixa"].GetElementsByTagName("Cambio");
			
					 /// verifica se existe os dados de cambiio
					if (lstCambio.Count >0)
					{
						// Only the first Cambio is read. A missing total defaults to 0.00, which
						// the amount conversion below turns into the text 000.
						string compra = (lstCambio[0]["totCompras"] != null) ? lstCambio[0]["totCompras"].InnerText : "0.00"; 
						string venda = (lstCambio[0]["totVendas"] != null) ? lstCambio[0]["totVendas"].InnerText: "0.00";
						string trans = (lstCambio[0]["totTransferencias"] != null) ? lstCambio[0]["totTransferencias"].InnerText: "0.00";
						// One cambio row per event, linked to the same declarante, declarado and
						// month as the movimento rows.
						string inssqlcamb = "INSERT into cambio (codigo,id_declarante,id_declarado,nome_declarado,anomes,totalcompra,totalvenda,totaltransf,geradoXML) VALUES (@codigo,@id_declarante,@id_declarado,@nome_declarado,@anomes,@totalcompra,@totalvenda,@totaltransf,@geradoXML)";
						inssqlcamb = inssqlcamb.Replace("@codigo", "'"+ fn.NewCod("cambio") +"'");
						inssqlcamb = inssqlcamb.Replace("@id_declarante", "'" + Esc(IDdeclarante) + "'");
						inssqlcamb = inssqlcamb.Replace("@id_declarado", "'" + Esc(consulta2) + "'");
						inssqlcamb = inssqlcamb.Replace("@nome_declarado", "'" + Esc(nomeDeclaSel) + "'");
						inssqlcamb = inssqlcamb.Replace("@anomes", "'" + Esc(mesano) + "'");
						inssqlcamb = inssqlcamb.Replace("@totalcompra", "'" + Esc(compra.ToString().Replace(".", "").Replace(",",".")) + "'");
						inssqlcamb = inssqlcamb.Replace("@totalvenda", "'" + Esc(venda.ToString().Replace(".", "").Replace(",", ".")) + "'");
						inssqlcamb = inssqlcamb.Replace("@totaltransf", "'" + Esc(trans.ToString().Replace(".", "").Replace(",", ".")) + "'");
						inssqlcamb = inssqlcamb.Replace("@geradoXML", "'NAO'");
						// The count is not used. The loop goes on to the next event.
						int result = conMD.executeCommand(inssqlcamb);

					}
				

				}

			}

			// Previdência Privada branch. For each evtMovPP whose declarado is already registered,
			// it inserts one previdencia row, then its aplicacao, resgate, beneficio and
			// portabilidade rows.
			if (radioButton7.Checked == true)
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(caminho);

				// At least one evtMovPP must be present.
				XmlNodeList lstEvtMovPP = doc.GetElementsByTagName("evtMovPP");
				if (lstEvtMovPP.Count < 1)
				{
					MessageBox.Show("Este XML não contém informações sobre Previdência Privada.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// One progress step per evtMovPP.
				progressBar.Maximum = lstEvtMovPP.Count;
				for (int i = 0; i < lstEvtMovPP.Count; i++)
				{
					progressBar.Value = i + 1;
					progressBar.Refresh();

					// ideDeclarante/cnpjDeclarante is required.
					string cnpjDeclarante = lstEvtMovPP[i]["ideDeclarante"]["cnpjDeclarante"].InnerText;


					//formatação CNPJ do declarante
					if (!cnpjDeclarante.Equals("") && cnpjDeclarante.Length == 14)
					{
						cnpjDeclarante = cnpjDeclarante.Substring(0, 2) + "." + cnpjDeclarante.Substring(2, 3) + "." + cnpjDeclarante.Substring(5, 3) + "/" + cnpjDeclarante.Substring(8, 4) + "-" + cnpjDeclarante.Substring(12, 2);
					}

					/////////// busca o declarante
					string IDdeclarante = "";
					string nomedecla = "";
					// A missing declarante stops the import here too.
					string consulta = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
					if (consulta.Equals(""))
					{
						MessageBox.Show("Declarante não cadastrado." + Environment.NewLine + Environment.NewLine + "CNPJ : " + cnpjDeclarante, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					else
					{
						IDdeclarante = conMD.executeQueryComStringRetorno("select id from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
						nomedecla = conMD.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + Esc(cnpjDeclarante.Replace(".", ",")) + "'");
					}

					////// declarado.
					string tpNI = lstEvtMovPP[i]["ideDeclarado"]["tpNI"].InnerText;
					// tpNI, NIDeclarado and NomeDeclarado are required.
					string NIDeclarado = lstEvtMovPP[i]["ideDeclarado"]["NIDeclarado"].InnerText;
					string NomeDeclarado = lstEvtMovPP[i]["ideDeclarado"]["NomeDeclarado"].InnerText;

					/// verifica se o Declarado já está cadastrado.
					string consulta2 = conMD.executeQueryComStringRetorno("Select id from declarado where tpni = '" + Esc(tpNI) + "' and replace(replace(replace(replace(numni,',',''),'.',''),'-',''),'/','') = '" + Esc(NIDeclarado) + "' and id_declarante = '" + Esc(IDdeclarante) + "'");
					// Same declarado lookup as in Movimento. This branch never inserts a
					// declarado, and events with an unknown one are skipped without a message.
					string nomeDeclaSel = conMD.executeQueryComStringRetorno("Select nome from declarado where tpni = '" + Esc(tpNI) + "' and replace(replace(replace(replace(numni,',',''),'.',''),'-',''),'/','') = '" + Esc(NIDeclarado) + "' and id_declarante = '" + Esc(IDdeclarante) + "'");

				// somente importa caso encontre na base
					if (!consulta2.Equals(""))
					{
						// AAAAMM becomes AAAA/MM, and other lengths are kept as read.
						string mesano = lstEvtMovPP[i]["mesCaixa"]["anoMesCaixa"].InnerText;
						mesano = (mesano.Length == 6) ? mesano.Substring(0, 4) + "/" + mesano.Substring(4, 2) : mesano;
					
					/// informações da conta de Previdencia
						string numeroproposta = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["numProposta"].InnerText;
						string numeroprocesso = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["numProcesso"].InnerText;
						string tpproduto = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["Produto"]["tpProduto"].InnerText;
						// Known product codes become code-plus-label text. Any other code is
						// stored as read.
						switch (tpproduto)
						{
							case "01":
								tpproduto = "01 - Previdência Tradicional";
								break;
							case "02":
								tpproduto = "02 - Previdência Tradicional FGB";
								break;
							case "03":
								tpproduto = "03 – PGBL";
								break;
							case "04":
								tpproduto = "04 – PAGP";
								break;
							case "05":
								tpproduto = "05 – PRGP";
								break;
							case "06":
								tpproduto = "06 - VI Tradicional";
								break;
							case "07":
								tpproduto = "07 – VGBL";
								break;
							case "08":
								tpproduto = "08 – VAGP";
								break;
							case "09":
								tpproduto = "09 – VRGP";
								break;
							case "90":
								tpproduto = "90- Contribuições Extraordinárias para o equacionamento de déficit";
								break;
							case "99":
								tpproduto = "99 – não tem a informação";
								break;
						}

                  
						string opctributacao = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["Produto"]["opcaoTributacao"].InnerText;
						// '1' gives the progressive label. Any other value, including empty, gives
						// the regressive label.
						opctributacao = (opctributacao.Equals("1")) ? "1 – Regime Progressivo" : "2 – Regime Regressivo";
						
						
					
						string tpplano = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["tpPlano"].InnerText;
						// Known plan codes become code-plus-label text, and unknown codes stay as
						// read.
						switch (tpplano)
						{
							case "01":
								tpplano = "01 - Pagamento único por sobrevivência";
								break;
							case "02":
								tpplano = "02 - Pecúlio cobertura temporária";
								break;
							case "03":
								tpplano = "03 - Pecúlio cobertura vitalícia";
								break;
							case "04":
								tpplano = "04 - Renda certa";
								break;
							case "05":
								tpplano = "05 - Renda de pensão por falecimento - cobertura temporária";
								break;
							case "06":
								tpplano = "06 - Renda de pensão por falecimento - cobertura vitalícia";
								break;
							case "07":
								tpplano = "07 - Renda imediata";
								break;
							case "08":
								tpplano = "08 - Renda por invalidez";
								break;
							case "09":
								tpplano = "09 - Renda por sobrevivência - benefício definido";
								break;
							case "10":
								tpplano = "10 - Renda por sobrevivência - contribuição definida";
								break;
							case "11":
								tpplano = "11 - Renda temporária";
								break;
							case "12":
								tpplano = "12 - Dotal";
								break;
							case "90":
								tpplano = "90 - Contribuições Extraordinárias para o equacionamento de déficit";
								break;
							case "99":
								tpplano = "99 - Não tem a informação";
								break;
						}
						
					
						///// operação da conta Previdencia
                    
						string saldoiniValpri = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["opPrevPriv"]["saldoInicial"]["vlrPrincipal"].InnerText;
						// saldoInicial and saldoFinal, each with vlrPrincipal and vlrRendimentos,
						// are required under opPrevPriv.
						string saldoiniValren = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["opPrevPriv"]["saldoInicial"]["vlrRendimentos"].InnerText;
						string saldofimValpri = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["opPrevPriv"]["saldoFinal"]["vlrPrincipal"].InnerText;
						string saldofimValren = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["opPrevPriv"]["saldoFinal"]["vlrRendimentos"].InnerText;

                

						//// INSERT into Previdencia
						string inssql = "INSERT into previdencia (codigo,id_declarado,nome_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,sdini_valpri,sdini_valren,sdfim_valpri,sdfim_valren,id_declarante,opc_tributacao,geradoXML) VALUES (@codigo,@id_declarado,@nome_declarado,@anomes,@num_proposta,@num_processo,@tp_produto,@tp_plano,@sdini_valpri,@sdini_valren,@sdfim_valpri,@sdfim_valren,@id_declarante,@opc_tributacao,@geradoXML)";
						// The '@' tokens are replaced as text, except @anomes and @id_declarante
						// in the operation inserts below.
						inssql = inssql.Replace("@codigo", "'"+ fn.NewCod("previdencia") +"'");
						inssql = inssql.Replace("@id_declarado", "'" + Esc(consulta2) + "'");
						inssql = inssql.Replace("@nome_declarado", "'" + Esc(nomeDeclaSel) + "'");
						inssql = inssql.Replace("@anomes", "'" + Esc(mesano) + "'");
						inssql = inssql.Replace("@num_proposta", "'" + Esc(numeroproposta) + "'");
						inssql = inssql.Replace("@num_processo", "'" + Esc(numeroprocesso) + "'");
						inssql = inssql.Replace("@tp_produto", "'" + Esc(tpproduto) + "'");
						inssql = inssql.Replace("@opc_tributacao", "'" + Esc(opctributacao) + "'");
						inssql = inssql.Replace("@tp_plano", "'" + Esc(tpplano) + "'");
						
						//// saldo
						inssql = inssql.Replace("@sdini_valpri", "'" + Esc(saldoiniValpri.ToString().Replace(".", "").Replace(",", ".")) + "'");
						inssql = inssql.Replace("@sdini_valren", "'" + Esc(saldoiniValren.ToString().Replace(".", "").Replace(",", ".")) + "'");
						inssql = inssql.Replace("@sdfim_valpri", "'" + Esc(saldofimValpri.ToString().Replace(".", "").Replace(",", ".")) + "'");
						inssql = inssql.Replace("@sdfim_valren", "'" + Esc(saldofimValren.ToString().Replace(".", "").Replace(",", ".")) + "'");
						inssql = inssql.Replace("@id_declarante", "'" + Esc(IDdeclarante) + "'");
						inssql = inssql.Replace("@geradoXML", "'NAO'");

						// The returned previdencia id is written into every operation row below as
						// id_previdencia.
						long idPrevidencia = conMD.executeCommand_RETID(inssql, "Previdencia");
	
						//// INSERT em operações da conta Previdencia.
						//// APLICACOES, RESGATES, BENEFICIO, PORTABILIDADE.
						int result = -1;

						/// aplicacoes
						XmlNodeList lstAplicacoes = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["opPrevPriv"].GetElementsByTagName("aplic");
						/// ressgates
						XmlNodeList lstResgate = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["opPrevPriv"].GetElementsByTagName("resg");
						/// beneficios
						XmlNodeList lstBeneficio = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["opPrevPriv"].GetElementsByTagName("benef");
						/// portabilidade
						XmlNodeList lstPortabilidade = lstEvtMovPP[i]["mesCaixa"]["infoPrevPriv"]["opPrevPriv"].GetElementsByTagName("portabilidade");

						// begin
						for (int j = 0; j < lstAplicacoes.Count; j++)
						{
							// vlrContribuicao, vlrCarregamento, vlrPartPF, vlrPartPJ and cnpj are
							// required in each aplic.
							string totalcontri = lstAplicacoes[j]["vlrContribuicao"].InnerText.ToString();
							string totMan = lstAplicacoes[j]["vlrCarregamento"].InnerText.ToString();
							string partpf = lstAplicacoes[j]["vlrPartPF"].InnerText.ToString();
							string partpj = lstAplicacoes[j]["vlrPartPJ"].InnerText.ToString();
							string cnpjpart = lstAplicacoes[j]["cnpj"].InnerText.ToString();
							//// INSERT aplicacoes (tabela aplicacao)
							string insAplic = "INSERT into aplicacao (codigo,id_previdencia,valtotcontri,valtotmanu,valpartpf,valpartpj,cnpjpart,anomes,id_declarante) VALUES (@codigo,@id_previdencia,@valtotcontri,@valtotmanu,@valpartpf,@valpartpj,@cnpjpart,@anomes,@id_declarante)";
							insAplic = insAplic.Replace("@codigo", "'"+ fn.NewCod("aplicacao") +"'");
                            insAplic = insAplic.Replace("@id_previdencia", "'" + idPrevidencia  +"'");

							// Same conversion as the other amounts: 1.234,56 becomes 1234.56.
							insAplic = insAplic.Replace("@valtotcontri", "'" + Esc(totalcontri.Replace(".", "").Replace(",", ".")) + "'");
									
                            insAplic = insAplic.Replace("@valtotmanu", "'" + Esc(totMan.ToString().Replace(".", "").Replace(",", ".")) + "'");
									
                            insAplic = insAplic.Replace("@valpartpf", "'" + Esc(partpf.ToString().Replace(".", "").Replace(",", ".")) + "'");
                            insAplic = insAplic.Replace("@valpartpj", "'" + Esc(partpj.ToString().Replace(".", "").Replace(",", ".")) + "'");
                            insAplic = insAplic.Replace("@cnpjpart", "'" + Esc(cnpjpart) + "'");
                       
							// @anomes and @id_declarante stay in the text and are passed with
							// their values to executeCommandParametros. The ?? operator keeps
							// those values non-null, and every other value is already inlined.
							result = conMD.executeCommandParametros(insAplic, "@anomes", mesano ?? "", "@id_declarante", IDdeclarante ?? "");

						}
						

						/// fim aplicacoes

						/// resgates
						
						for (int j = 0; j < lstResgate.Count; j++)
						{
							// Every resgate child read here is required.
							string aliqirrf = lstResgate[j]["vlrAliquotaIRRF"].InnerText.ToString();
							string anoCaren = lstResgate[j]["numAnosCarencia"].InnerText.ToString();
							string vlrPrincipal = lstResgate[j]["vlrResgatePrincipal"].InnerText.ToString();
							string vlrRendimentos = lstResgate[j]["vlrResgateRendimentos"].InnerText.ToString();
							string valirrf = lstResgate[j]["vlrIRRF"].InnerText.ToString();

							string insResgate = "INSERT into resgate (codigo,id_previdencia,valaliqirrf,anoscaren,valprincipal,valrendimento,valirrf,anomes,id_declarante) VALUES (@codigo,@id_previdencia,@valaliqirrf,@anoscaren,@valprincipal,@valrendimento,@valirrf,@anomes,@id_declarante)";
							insResgate = insResgate.Replace("@codigo", "'"+ fn.NewCod("resgate") +"'");
                            insResgate = insResgate.Replace("@id_previdencia", "'" + idPrevidencia  +"'");

							insResgate = insResgate.Replace("@valaliqirrf", "'" + Esc(aliqirrf.Replace(".", "").Replace(",", ".")) + "'");
									
                            // numAnosCarencia goes through the same dot-and-comma conversion as
                            // the amounts.
                            insResgate = insResgate.Replace("@anoscaren", "'" + Esc(anoCaren.Replace(".", "").Replace(",", ".")) + "'");
									
                            insResgate = insResgate.Replace("@valprincipal", "'" + Esc(vlrPrincipal.ToString().Replace(".", "").Replace(",", ".")) + "'");
                            insResgate = insResgate.Replace("@valrendimento", "'" + Esc(vlrRendimentos.ToString().Replace(".", "").Replace(",", ".")) + "'");
                            insResgate = insResgate.Replace("@valirrf", "'" + Esc(valirrf.Replace(".", "").Replace(",", ".")) + "'");
                       
							// The returned result is kept in result and never read.
							result = conMD.executeCommandParametros(insResgate, "@anomes", mesano ?? "", "@id_declarante", IDdeclarante ?? "");
						}
						/// fim resgates

						/// beneficios

						for (int j = 0; j < lstBeneficio.Count; j++)
						{
							string tpni = lstBeneficio[j]["tpNI"].InnerText.ToString();
							// NIParticipante is stored in the cpf column as read, without a mask.
							string niparticipante = lstBeneficio[j]["NIParticipante"].InnerText.ToString();
							string codreceita = lstBeneficio[j]["CodReceita"].InnerText.ToString();
							string prazo = lstBeneficio[j]["PrazoVigencia"].InnerText.ToString();
							string valmeninic = lstBeneficio[j]["vlrMensalInicial"].InnerText.ToString();

							string valbruto = lstBeneficio[j]["vlrBruto"].InnerText.ToString();
							string liquid = lstBeneficio[j]["vlrLiquido"].InnerText.ToString();
							string valiirf = lstBeneficio[j]["vlrIRRF"].InnerText.ToString();
							string aliqirrf = lstBeneficio[j]["vlrAliquotaIRRF"].InnerText.ToString();
							string mespagto = lstBeneficio[j]["competenciaPgto"].InnerText.ToString();

							string insBeneficio = "INSERT into beneficio (codigo,id_previdencia,cpf,codrec,prazo,valmensalini,valbruto,valliqui,valiirf,aliqirrf,mesparc,anomes,id_declarante) VALUES (@codigo,@id_previdencia,@cpf,@codrec,@prazo,@valmensalini,@valbruto,@valliqui,@valiirf,@aliqirrf,@mesparc,@anomes,@id_declarante)";
							insBeneficio = insBeneficio.Replace("@codigo", "'"+ fn.NewCod("beneficio") +"'");
                            insBeneficio = insBeneficio.Replace("@id_previdencia", "'" + idPrevidencia  +"'");

                            insBeneficio = insBeneficio.Replace("@cpf", "'" + Esc(niparticipante) + "'");

                            insBeneficio = insBeneficio.Replace("@codrec", "'" + Esc(codreceita) + "'");

                            insBeneficio = insBeneficio.Replace("@prazo", "'" + Esc(prazo) + "'");

                            insBeneficio = insBeneficio.Replace("@valmensalini", "'" + Esc(valmeninic.Replace(".", "").Replace(",", ".")) + "'");
									
                            insBeneficio = insBeneficio.Replace("@valbruto", "'" + Esc(valbruto.ToString().Replace(".", "").Replace(",", ".")) + "'");
									
                            insBeneficio = insBeneficio.Replace("@valliqui", "'" + Esc(liquid.ToString().Replace(".", "").Replace(",", ".")) + "'");
                            insBeneficio = insBeneficio.Replace("@valiirf", "'" + Esc(valiirf.Replace(".", "").Replace(",", ".")) + "'");
                            // The rate goes through the same dot-and-comma conversion as the
                            // amounts.
                            insBeneficio = insBeneficio.Replace("@aliqirrf", "'" + Esc(aliqirrf.Replace(".", "").Replace(",", ".")) + "'");
					
                            // competenciaPgto is stored as read in mesparc.
                            insBeneficio = insBeneficio.Replace("@mesparc", "'" + Esc(mespagto) + "'");
                       
							result = conMD.executeCommandParametros(insBeneficio, "@anomes", mesano ?? "", "@id_declarante", IDdeclarante ?? "");
						}
						/// fim beneficios


						/// portabilidade
						
						for (int j = 0; j < lstPortabilidade.Count; j++)
						{
							// indPortabilidade, CNPJ, CNPB_numProcesso and vlrPortabilidade are
							// required.
							string indPortabilidade = lstPortabilidade[j]["indPortabilidade"].InnerText.ToString();
							string cnpj = lstPortabilidade[j]["CNPJ"].InnerText.ToString();
							string cnpb = lstPortabilidade[j]["CNPB_numProcesso"].InnerText.ToString();
							string valor = lstPortabilidade[j]["vlrPortabilidade"].InnerText.ToString();

							// '1' and '2' become labelled text. Any other value is stored as an
							// empty string.
							indPortabilidade = (indPortabilidade.Equals("1")) ? "1-Para a entrada de um plano vindo de outro" : (indPortabilidade.Equals("2")) ? "2-Para a saída de um plano de previdência para outro" : "";

							string insPortabilidade = "INSERT into portabilidade (codigo,id_previdencia,indicativo,cnpj,cnpb,valor,anomes,id_declarante) VALUES (@codigo,@id_previdencia,@indicativo,@cnpj,@cnpb,@valor,@anomes,@id_declarante)";
							insPortabilidade = insPortabilidade.Replace("@codigo", "'"+ fn.NewCod("aplicacao") +"'");
                            insPortabilidade = insPortabilidade.Replace("@id_previdencia", "'" + idPrevidencia  +"'");

                            insPortabilidade = insPortabilidade.Replace("@indicativo", "'" + Esc(indPortabilidade) + "'");
														
                            insPortabilidade = insPortabilidade.Replace("@cnpj", "'" + Esc(cnpj) + "'");
									
                            insPortabilidade = insPortabilidade.Replace("@cnpb", "'" + Esc(cnpb) + "'");

                            // The amount is converted like the others, while the CNPJ and CNPB are
                            // stored as read.
                            insPortabilidade = insPortabilidade.Replace("@valor", "'" + Esc(valor.ToString().Replace(".", "").Replace(",", ".")) + "'");
									
                            result = conMD.executeCommandParametros(insPortabilidade, "@anomes", mesano ?? "", "@id_declarante", IDdeclarante ?? "");
						}
						/// fim portabilidade
						// end

							// fim if verifica se o declarado está cadastrado na base.
						}

					}
				}


			//////
			MessageBox.Show("Processo finalizado.", "Importação XML!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
			
		}

		/// <summary>
		/// On any mouse click on a node, unchecks every other node so the tree behaves like a
		/// single-choice list. The TreeView itself toggles the clicked node's checkbox. A check
		/// made with the keyboard does not raise this event, so several nodes can end up checked,
		/// and the import then takes the first.
		/// </summary>
		private void treeView_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			for (int i = 0; i<treeView.Nodes.Count;i++)
			{
				if (e.Node.Index != i)
				{
					treeView.Nodes[i].Checked = false;
				}
			}
		}

		/// <summary>
		/// load configs.
		/// </summary>
		/// 
		private void LoadConfigs()
		{
			// Reads the configuracoes row for id_declarante. When it is found, sets pathImport and
			// adds one node per .xml file in that folder.
			efinanceira.classe.Conexao con = new efinanceira.classe.Conexao();

			// id_declarante is still the empty string unless the caller assigned it before the
			// form loaded.
			string sql = "Select * from configuracoes where id_declarante = '" + Esc(id_declarante) + "'";
			string retorno = con.executeQueryComStringRetorno(sql, 19);
			if (!retorno.Equals(""))
			{
				// Field 19 of the '|'-split result is used as the import folder.
				pathImport = retorno.Split('|')[19].ToString();
				//////
				if (!pathImport.Equals(""))
				{
					// Lists only the top folder, and throws when the folder does not exist. That
					// exception propagates out of the Load handler.
					string[] files = System.IO.Directory.GetFiles(pathImport);

					for (int i = 0;i<files.Length; i++)
					{
						FileInfo fileInfo = new FileInfo(files[i]);
						FileSystemInfo dir = new FileInfo(files[i]);
						// The extension comparison is case-sensitive, so a file ending in .XML is
						// not listed.
						if (dir.Extension.Equals(".xml"))
						{
							// The node text is the file name only. The import adds pathImport back
							// in front of it.
							TreeNode node = treeView.Nodes.Add(dir.Name);
						}
					}
				}
				else
				{
					pathImport = "";
				}
			}
		}

		/// <summary>
		/// escapa o valor para uso em comando SQL.
		/// </summary>
		private static string Esc(string valor)
		{
			// A null becomes empty. MySqlHelper.EscapeString backslash-escapes quotes and
			// backslashes so the value stays inside the single quotes that callers add around it.
			return MySqlHelper.EscapeString(valor == null ? "" : valor);
		}

		/// <summary>
		/// Runs LoadConfigs before the form is first shown, and warns when no folder came back. The
		/// form stays open either way, with an empty tree.
		/// </summary>
		private void view_importar_xml_Load(object sender, System.EventArgs e)
		{
			LoadConfigs();
			if (pathImport.Equals(""))
			{
				MessageBox.Show("Caminho default dos arquivos a serem importados não informado.", "Atenção...", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		/// <summary>
		/// Limpar os recursos que estão sendo usados.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose call. Form then
			// releases its own resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código gerado pelo Windows Form Designer
		/// <summary>
		/// Método necessário para suporte ao Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(view_importar_xml));
            this.btnBusca = new System.Windows.Forms.Button();
            this.txtArquivo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.btnImportar = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // btnBusca
            // 
            this.btnBusca.Enabled = false;
            this.btnBusca.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBusca.Image = global::efinanceira.Properties.Resources.busca16x16;
            this.btnBusca.Location = new System.Drawing.Point(563, 26);
            this.btnBusca.Name = "btnBusca";
            this.btnBusca.Size = new System.Drawing.Size(36, 23);
            this.btnBusca.TabIndex = 42;
            this.btnBusca.UseVisualStyleBackColor = true;
            this.btnBusca.Visible = false;
            this.btnBusca.Click += new System.EventHandler(this.btnBusca_Click);
            // 
            // txtArquivo
            // 
            this.txtArquivo.Enabled = false;
            this.txtArquivo.Location = new System.Drawing.Point(19, 27);
            this.txtArquivo.Name = "txtArquivo";
            this.txtArquivo.Size = new System.Drawing.Size(538, 20);
            this.txtArquivo.TabIndex = 41;
            this.txtArquivo.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(7, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(166, 13);
            this.label2.TabIndex = 40;
            this.label2.Text = "Arquivo disponíveis no repositório";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton1.Location = new System.Drawing.Point(19, 197);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(76, 17);
            this.radioButton1.TabIndex = 45;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Declarante";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(7, 179);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 13);
            this.label4.TabIndex = 44;
            this.label4.Text = "XML";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton2.Location = new System.Drawing.Point(101, 197);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(125, 17);
            this.radioButton2.TabIndex = 46;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Abertura e-Financeira";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton3.Location = new System.Drawing.Point(232, 197);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(144, 17);
            this.radioButton3.TabIndex = 47;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Fechamento e-Financeira";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton4.Location = new System.Drawing.Point(382, 197);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(81, 17);
            this.radioButton4.TabIndex = 48;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "Patrocinado";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton5.Location = new System.Drawing.Point(469, 197);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(84, 17);
            this.radioButton5.TabIndex = 49;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "Intermediário";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton6.Location = new System.Drawing.Point(19, 220);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(146, 17);
            this.radioButton6.TabIndex = 50;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "Movimentação Financeira";
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // btnImportar
            // 
            this.btnImportar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnImportar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(81)))));
            this.btnImportar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportar.ForeColor = System.Drawing.Color.White;
            this.btnImportar.Location = new System.Drawing.Point(524, 290);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(75, 23);
            this.btnImportar.TabIndex = 55;
            this.btnImportar.Text = "&Importar";
            this.btnImportar.UseVisualStyleBackColor = false;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSair.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(83)))), ((int)(((byte)(65)))));
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.ForeColor = System.Drawing.Color.White;
            this.btnSair.Location = new System.Drawing.Point(19, 290);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 54;
            this.btnSair.Text = "&Sair";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(7, 246);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 56;
            this.label1.Text = "Progresso";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(19, 268);
            this.progressBar.MarqueeAnimationSpeed = 1;
            this.progressBar.Maximum = 0;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(580, 12);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 204;
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton7.Location = new System.Drawing.Point(171, 220);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(119, 17);
            this.radioButton7.TabIndex = 205;
            this.radioButton7.TabStop = true;
            this.radioButton7.Text = "Previdência Privada";
            this.radioButton7.UseVisualStyleBackColor = true;
            // 
            // treeView
            // 
            this.treeView.CheckBoxes = true;
            this.treeView.Location = new System.Drawing.Point(19, 24);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(580, 152);
            this.treeView.TabIndex = 214;
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            // 
            // view_importar_xml
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 321);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.radioButton7);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.radioButton6);
            this.Controls.Add(this.radioButton5);
            this.Controls.Add(this.radioButton4);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnBusca);
            this.Controls.Add(this.txtArquivo);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_importar_xml";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importar XML (Padrão Receita Federal)";
            this.Load += new System.EventHandler(this.view_importar_xml_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
