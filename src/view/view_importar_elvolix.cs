/*
 * Imports a semicolon-separated CSV chosen by the user into database tables through the Conexao
 * helper, using one of two layouts picked by radio button. The movement layout validates each
 * non-blank line, inserts or updates its declarado and then inserts a movimento row. The pension
 * layout finds or creates the declarado, inserts a previdencia row, and adds optional aplicacao,
 * resgate and beneficio rows keyed by the new previdencia id. Problems accumulate in a text log
 * that is shown live in the output box and saved under the startup folder when the run ends. SQL
 * text comes from templates filled by BindSql, with EscapeSql and SqlNumber shaping the values.
 */
using efinanceira.classe;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;


#nullable disable
namespace efinanceira.view;

/// <summary>
/// Import form. The Load handler must run before an import, because it sets the log folder used for
/// the final log file. The public fields id_declaranteAUX and nome_declaranteAUX are only read
/// here, never assigned. They scope the movimento and previdência lookups and inserts, and they
/// name the declarante on declarados created by the pension import.
/// </summary>
public class view_importar_elvolix : Form
{
  private Button btnBusca;
  private TextBox txtArquivo;
  private Label label2;
  private ProgressBar progressBar;
  private Label lblProcess;
  private Label label1;
  private PictureBox pictureBox10;
  public Button btnImportar;
  public Button btnSair;
  private TextBox txtSaida;
  private Label label3;
  private RadioButton radioButton2;
  private RadioButton radioButton1;
  private Label label4;
  /// <summary>
  /// Helper used for removing special characters from names and addresses, for CPF and CNPJ
  /// check-digit validation, and for generating the codigo value of every inserted row through
  /// NewCod with a table name.
  /// </summary>
  private funcoes funn = new funcoes();
  /// <summary>
  /// Every lookup and write goes through this object. Throughout the form, an empty string returned
  /// by executeQueryComStringRetorno is treated as no matching row.
  /// </summary>
  private Conexao conn = new Conexao();
  /// <summary>
  /// Declarante id supplied from outside the form. It stays empty unless a caller sets it, and in
  /// that case the movimento and previdência lookups compare id_declarante against an empty string.
  /// </summary>
  public string id_declaranteAUX = "";
  /// <summary>
  /// Used only by the pension import, as nome_declarante when a missing declarado is created
  /// automatically.
  /// </summary>
  public string nome_declaranteAUX = "";
  private string appPath = Application.StartupPath;
  /// <summary>
  /// Empty until the Load handler fills it. Both import branches write their log file under this
  /// path when they finish.
  /// </summary>
  private string folder = "";
  private IContainer components = null;

  /// <summary>
  /// Win32 ShowWindow, called by both import branches on the process main window before reading the
  /// file. The calls are skipped when the platform is not Win32NT.
  /// </summary>
  [DllImport("user32.dll", EntryPoint = "ShowWindow")]
  public static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

  public view_importar_elvolix() => this.InitializeComponent();

  /// <summary>
  /// Doubles backslashes before quotes, so a backslash already in the text is escaped exactly once.
  /// For example, a\b becomes a\\b and O'X becomes O''X. Null is returned unchanged. Callers still
  /// add the surrounding single quotes themselves.
  /// </summary>
  private string EscapeSql(string value)
  {
    if (value == null)
      return value;
    return value.Replace("\\", "\\\\").Replace("'", "''");
  }

  /// <summary>
  /// Replaces each placeholder that starts with @ or p_ by its dictionary value, and leaves unknown
  /// placeholders as written. The lookbehind rejects matches preceded by a word character or @, so
  /// a column such as tp_produto is not read as p_produto. Regex.Replace scans only the template,
  /// so placeholder-like text inside a substituted value is not replaced again. Example: "VALUES
  /// (p_nom,p_tp)" with only p_nom mapped to 'X' gives "VALUES ('X',p_tp)".
  /// </summary>
  private string BindSql(string template, Dictionary<string, string> values)
  {
    return Regex.Replace(template, "(?<![\\w@])(?:@|p_)\\w+", m => values.TryGetValue(m.Value, out string v) ? v : m.Value);
  }

  /// <summary>
  /// Formats a value for direct insertion as a SQL literal. An empty string becomes NULL, and a
  /// value made of an optional minus, digits and at most one dot is returned unquoted. Anything
  /// else is wrapped in single quotes without further escaping. Callers convert Brazilian-formatted
  /// amounts first: "1.234,56" becomes "1234.56", which is returned bare. The default id "-1" also
  /// stays unquoted.
  /// </summary>
  private string SqlNumber(string value)
  {
    if (value == "")
      return "NULL";
    if (value == null || Regex.IsMatch(value, "^-?[0-9]*\\.?[0-9]*$"))
      return value;
    return "'" + value + "'";
  }

  /// <summary>
  /// Builds the log folder under the application startup path and creates it only when it is
  /// missing. The log file written at the end of each import depends on this.
  /// </summary>
  private void view_importar_elvolix_Load(object sender, EventArgs e)
  {
    this.folder = this.appPath + "\\logs\\importacao_csv";
    if (Directory.Exists(this.folder))
      return;
    Directory.CreateDirectory(this.folder);
  }

  /// <summary>
  /// Lets the user pick the file, and stores the path in the disabled text box only when the
  /// extension is .csv, compared without regard to case. The check repeats the dialog filter
  /// because a user can still type a different file name. Any other choice clears the box and shows
  /// an error.
  /// </summary>
  private void btnBusca_Click(object sender, EventArgs e)
  {
    OpenFileDialog openFileDialog = new OpenFileDialog();
    openFileDialog.Filter = "CSV Files (*.csv)|*.csv";
    openFileDialog.FilterIndex = 0;
    openFileDialog.DefaultExt = "csv";
    if (openFileDialog.ShowDialog() != DialogResult.OK)
      return;
    if (string.Equals(Path.GetExtension(openFileDialog.FileName), ".csv", StringComparison.OrdinalIgnoreCase))
    {
      this.txtArquivo.Text = openFileDialog.FileName;
    }
    else
    {
      MessageBox.Show("O tipo de arquivo selecionado não é suportado. Você deve selecionar um CSV.", "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      this.txtArquivo.Text = "";
    }
  }

  /// <summary>
  /// Runs the whole import on the UI thread. The branch is chosen by whichever radio button is
  /// checked, and the output box, label and progress bar are refreshed by hand so they repaint
  /// during the loop. Each branch reads all lines first, then validates and writes line by line,
  /// and finally saves the log text to a file.
  /// </summary>
  private void btnImportar_Click(object sender, EventArgs e)
  {
    string arquivo = this.txtArquivo.Text;
    // Nothing is read when no file was chosen, because the text box can only be filled through the
    // search button.
    if (arquivo.Equals(""))
    {
      MessageBox.Show("Por favor informe o arquivo a ser importado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }
    else
    {
      // Movement import, the layout checked by default. Each valid line either inserts or updates
      // a declarado, and only after that succeeds is a movimento row inserted for it.
      if (this.radioButton1.Checked)
      {
        this.txtSaida.Text = "";
        string log = "";
        bool hasError = false;
        int lineNumber = 0;
        // Collects every line before processing starts, so the progress bar maximum can be set to
        // the line count, blank lines included.
        ArrayList lines = new ArrayList();
        IntPtr mainWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
        if (Environment.OSVersion.Platform == PlatformID.Win32NT) ShowWindow(mainWindowHandle, 3);
        // FileShare.ReadWrite lets the file open even while another program has it open for
        // writing. This branch uses the StreamReader default encoding, unlike the pension branch.
        using (FileStream fileStream = File.Open(arquivo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
          using (BufferedStream bufferedStream = new BufferedStream(fileStream))
          {
            using (StreamReader streamReader = new StreamReader(bufferedStream))
            {
              string readLine = "";
              while (readLine != null)
              {
                readLine = streamReader.ReadLine();
                if (readLine != null)
                  lines.Add(readLine);
              }
              streamReader.Close();
            }
          }
        }
        // The bar starts at 1 because processed is first incremented before it is assigned.
        // processed counts only non-blank lines.
        this.progressBar.Minimum = 1;
        this.progressBar.Maximum = lines.Count;
        int processed = 0;
        // Both values are reassigned for every line by the declarado lookup below, so they never
        // carry a previous line's result.
        string existingDeclaradoId = "";
        bool declaradoExists = false;
        foreach (string rawLine in lines)
        {
          // Blank lines are skipped entirely, and they do not advance lineNumber. In this branch
          // the LINHA numbers in the log count non-blank lines only: with a blank second line, the
          // third line of the file is reported as LINHA 2.
          if (!rawLine.Equals(""))
          {
            // Apostrophes are turned into spaces before splitting, so in this branch EscapeSql
            // only has backslashes left to double.
            string line = rawLine.Replace("'", " ");
            ++processed;
            // The split keeps empty fields between consecutive semicolons, so field positions stay
            // fixed even when values are missing.
            string[] fields = line.Split(';').Select(field => this.EscapeSql(field)).ToArray();
            ++lineNumber;
            // A line with 100 to 111 fields passes this check. One with more than 111 fields is
            // logged and marked as an error but continues through validation, so all of its
            // messages are gathered while no insert or update runs.
            if (fields.Length > 111 || fields.Length < 100)
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 111 CAMPOS, QUANTIDADE ENCONTRADA : " + fields.Length.ToString() + Environment.NewLine;
              hasError = true;
            }
            // Indexes up to 99 are read below, so a line with fewer than 100 fields is abandoned
            // here. hasError is cleared first so that it does not affect the next line.
            if (fields.Length < 100)
            {
              this.txtSaida.Text = log;
              this.txtSaida.Refresh();
              hasError = false;
              continue;
            }
            // Fixed column positions of the declarado data in the movement layout. Name and
            // address go through RemoveSpecialCharacters before they are validated or stored.
            string cnpjDeclarante = fields[6];
            string cnpjFormatado = fields[6];
            string tipoNi = fields[8];
            string numeroNi = fields[12];
            string tipoDeclarado = fields[10];
            string numeroNif = fields[14];
            string paisNif = fields[15];
            string nome = this.funn.RemoveSpecialCharacters(fields[17], true);
            string dataNascimento = fields[18];
            string endereco = this.funn.RemoveSpecialCharacters(fields[19], true);
            string paisEndereco = fields[21];
            string paisResidencia = fields[24];
            string paisNacionalidade = fields[27];
            string idDeclarante = "";
            string nomeDeclarante = "";
            // Strips the punctuation, and when exactly 14 digits remain it rebuilds the masked
            // form. For example, 12345678000195 becomes 12.345.678/0001-95. Any other length
            // leaves cnpjFormatado as the raw field text.
            cnpjDeclarante = cnpjDeclarante.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
            if (cnpjDeclarante.Length == 14)
              cnpjFormatado = cnpjDeclarante.Substring(0, 2) + "." + cnpjDeclarante.Substring(2, 3) + "." + cnpjDeclarante.Substring(5, 3) + "/" + cnpjDeclarante.Substring(8, 4) + "-" + cnpjDeclarante.Substring(12, 2);
            if (cnpjDeclarante.Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE EM BRANCO" + Environment.NewLine;
              hasError = true;
            }
            if ((cnpjDeclarante != "" && !this.funn.VerificaCNPJ(cnpjDeclarante)) || (cnpjDeclarante != "" && Convert.ToDouble(cnpjDeclarante) == 0.0))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE INVÁLIDO" + Environment.NewLine;
              hasError = true;
            }
            // The declarante must already exist. The lookup compares cnpj with the formatted value
            // after its dots become commas, so 12.345.678/0001-95 is searched as
            // 12,345,678/0001-95.
            if (this.conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjFormatado.Replace(".", ",") + "'").Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 1 - CNPJ DECLARANTE NÃO CADASTRADO" + Environment.NewLine;
              hasError = true;
            }
            else
            {
              // On a match, the same id query is run again to keep the id, and a separate query
              // fetches the name used as nome_declarante.
              idDeclarante = this.conn.executeQueryComStringRetorno("select id from declarante where cnpj = '" + cnpjFormatado.Replace(".", ",") + "'");
              nomeDeclarante = this.conn.executeQueryComStringRetorno("select nome from declarante where cnpj = '" + cnpjFormatado.Replace(".", ",") + "'");
            }
            if (tipoNi.Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 2 - TIPO NI EM BRANCO" + Environment.NewLine;
              hasError = true;
            }
            // Accepted codes are 1 to 7 and 99. A blank value fails this list too, so it logs both
            // the blank message and the invalid message.
            if (!tipoNi.Equals("1") && !tipoNi.Equals("2") && !tipoNi.Equals("3") && !tipoNi.Equals("4") && !tipoNi.Equals("5") && !tipoNi.Equals("6") && !tipoNi.Equals("7") && !tipoNi.Equals("99"))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 2 - TIPO NI INVÁLIDO" + Environment.NewLine;
              hasError = true;
            }
            if (numeroNi.Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 3 - NÚMERO NI EM BRANCO" + Environment.NewLine;
              hasError = true;
            }
            // Only type 1 numbers are checked as CPF and type 2 as CNPJ, after removing dots,
            // dashes, slashes and commas. Other types are only required to be non-blank.
            if (tipoNi.Trim().Equals("1"))
            {
              string cpf = numeroNi;
              cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
              if ((cpf != "" && !this.funn.VerificaCPF(cpf)) || (cpf != "" && Convert.ToDouble(cpf) == 0.0))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 3 - CPF INVÁLIDO" + Environment.NewLine;
                hasError = true;
              }
            }
            if (tipoNi.Trim().Equals("2"))
            {
              string cnpj = numeroNi;
              cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
              if ((cnpj != "" && !this.funn.VerificaCNPJ(cnpj)) || (cnpj != "" && Convert.ToDouble(cnpj) == 0.0))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 3 - CNPJ INVÁLIDO" + Environment.NewLine;
                hasError = true;
              }
            }
            // Normalizes both the stored numni and the incoming number by removing dots, dashes,
            // commas, slashes and spaces, so masked and unmasked forms match. The search is
            // limited to the declarante found above. If that lookup failed, it searches
            // id_declarante = ''.
            existingDeclaradoId = this.conn.executeQueryComStringRetorno("SELECT id from declarado WHERE replace(replace(replace(replace(replace(numni,'.',''),'-',''),',',''),'/',''),' ','') = '" + numeroNi.Replace(".", "").Replace(",", "").Replace("/", "").Replace("-", "").Replace(" ", "") + "' and id_declarante = '" + idDeclarante + "'");
            if (!existingDeclaradoId.Equals(""))
            {
              // This message is informational. hasError is not set, and declaradoExists sends the
              // line to the UPDATE below instead of the INSERT.
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 3 - NÚMERO NI JÁ CADASTRADO, SERÁ ATUALIZADO" + Environment.NewLine;
              declaradoExists = true;
            }
            else
              declaradoExists = false;
            // A NIF number requires a country, and that country code must exist in the pais table.
            // With no NIF number, neither check runs.
            if (!numeroNif.Equals("") && paisNif.Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 6 - PAÍS NIF BRANCO" + Environment.NewLine;
              hasError = true;
            }
            if (!numeroNif.Equals("") && !paisNif.Equals("") && this.conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisNif + "'").Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 6 - PAÍS NIF INVÁLIDO" + Environment.NewLine;
              hasError = true;
            }
            if (nome.Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 7 - NOME EM BRANCO" + Environment.NewLine;
              hasError = true;
            }
            // A value made only of slashes or spaces counts as absent and is not checked.
            // Otherwise it must parse exactly as dd/MM/yyyy. With a null provider the current
            // culture supplies the separator, and impossible days such as the 31st of February
            // fail.
            if (!dataNascimento.Replace("/", "").Replace(" ", "").Equals(""))
            {
              DateTime result;
              bool dataValida = DateTime.TryParseExact(dataNascimento, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out result);
              if (!dataValida)
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 8 - DATA NASCIMENTO INVÁLIDA" + Environment.NewLine;
                hasError = true;
              }
              DateTime dataMinima = new DateTime(1900, 1, 1);
              // Runs only after a successful parse, so an unparseable date is logged once. A
              // parsed date before the start of 1900 gets the same message.
              if (dataValida && result < dataMinima)
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 8 - DATA NASCIMENTO INVÁLIDA" + Environment.NewLine;
                hasError = true;
              }
            }
            if (endereco.Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 9 - ENDEREÇO EM BRANCO" + Environment.NewLine;
              hasError = true;
            }
            if (paisEndereco.Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 10 - PAÍS ENDEREÇO EM BRANCO" + Environment.NewLine;
              hasError = true;
            }
            // Runs even when the country is blank, so a blank code is looked up as well and
            // normally adds the invalid message after the blank one. The residence country below
            // follows the same pattern.
            if (this.conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisEndereco + "'").Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 10 - PAÍS ENDEREÇO INVÁLIDO" + Environment.NewLine;
              hasError = true;
            }
            if (paisResidencia.Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 11 - PAÍS RESIDÊNCIA EM BRANCO" + Environment.NewLine;
              hasError = true;
            }
            if (this.conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + paisResidencia + "'").Equals(""))
            {
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 11 - PAÍS RESIDÊNCIA INVÁLIDO" + Environment.NewLine;
              hasError = true;
            }
            // The log is pushed to the screen once per line after all declarado checks, before any
            // write.
            this.txtSaida.Text = log;
            this.txtSaida.Refresh();
            // New declarado, only when no check failed. numni is stored with dots replaced by
            // commas, the same form the declarado lookup in the movimento part searches for.
            // Country codes are upper-cased.
            if (!hasError && !declaradoExists)
            {
              try
              {
                string query = this.BindSql("INSERT into declarado (codigo,id_declarante,nome_declarante,tpni,numni,tpdecla,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac) VALUES (p_codigo,p_iddec,p_decnom,p_tp,p_ni,p_fatc,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac)", new Dictionary<string, string>
                {
                  { "p_codigo", "'" + this.funn.NewCod("declarado") + "'" },
                  { "p_iddec", "'" + idDeclarante + "'" },
                  { "p_decnom", "'" + this.EscapeSql(nomeDeclarante) + "'" },
                  { "p_tp", "'" + tipoNi + "'" },
                  { "p_ni", "'" + numeroNi.Replace(".", ",") + "'" },
                  { "p_fatc", "'" + tipoDeclarado + "'" },
                  { "p_numnif", "'" + numeroNif + "'" },
                  { "p_paisnif", "'" + paisNif + "'" },
                  { "p_nom", "'" + nome + "'" },
                  { "p_nasc", "'" + dataNascimento + "'" },
                  { "p_end", "'" + endereco + "'" },
                  { "p_paend", "'" + paisEndereco.ToUpper() + "'" },
                  { "p_pare", "'" + paisResidencia.ToUpper() + "'" },
                  { "p_panac", "'" + paisNacionalidade.ToUpper() + "'" }
                });
                // A positive affected-row count is taken as success and only advances the progress
                // display. Zero rows, or any exception in the catch below, logs an insert error
                // and sets hasError, which blocks the movimento part.
                if (this.conn.executeCommand(query) > 0)
                {
                  this.lblProcess.Text = "Importanto " + processed.ToString().Trim() + "/" + lines.Count.ToString();
                  this.lblProcess.Refresh();
                  this.progressBar.Value = processed;
                  this.progressBar.Refresh();
                }
                else
                {
                  log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR O DECLARADO" + Environment.NewLine;
                  hasError = true;
                  this.txtSaida.Text = log;
                  this.txtSaida.Refresh();
                  this.lblProcess.Text = "Importanto " + processed.ToString().Trim() + "/" + lines.Count.ToString();
                  this.lblProcess.Refresh();
                  this.progressBar.Value = processed;
                  this.progressBar.Refresh();
                }
              }
              catch (Exception)
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR O DECLARADO" + Environment.NewLine;
                hasError = true;
                this.txtSaida.Text = log;
                this.txtSaida.Refresh();
                this.lblProcess.Text = "Importanto " + processed.ToString().Trim() + "/" + lines.Count.ToString();
                this.lblProcess.Refresh();
                this.progressBar.Value = processed;
                this.progressBar.Refresh();
              }
            }
            // Existing declarado. The UPDATE rewrites every column from the line and also assigns
            // a freshly generated codigo. The row is located by the id found earlier, passed
            // through SqlNumber, so a numeric id goes in unquoted.
            if (!hasError && declaradoExists)
            {
              try
              {
                string query = this.BindSql("UPDATE declarado set codigo = p_codigo, id_declarante = p_decid, nome_declarante = p_decnom,tpni = p_tp, numni = p_ni, tpdecla = p_fatc, numnif = p_numnif, paisnif = p_paisnif, nome = p_nom, dtnasc = p_nasc, endereco = p_end,paisend = p_paend, paisres  = p_pare,  paisnac = p_panac WHERE id = p_id", new Dictionary<string, string>
                {
                  { "p_id", this.SqlNumber(this.EscapeSql(existingDeclaradoId)) },
                  { "p_codigo", "'" + this.funn.NewCod("declarado") + "'" },
                  { "p_decid", "'" + idDeclarante + "'" },
                  { "p_decnom", "'" + this.EscapeSql(nomeDeclarante) + "'" },
                  { "p_tp", "'" + tipoNi + "'" },
                  { "p_ni", "'" + numeroNi.Replace(".", ",") + "'" },
                  { "p_fatc", "'" + tipoDeclarado + "'" },
                  { "p_numnif", "'" + numeroNif + "'" },
                  { "p_paisnif", "'" + paisNif + "'" },
                  { "p_nom", "'" + nome + "'" },
                  { "p_nasc", "'" + dataNascimento + "'" },
                  { "p_end", "'" + endereco + "'" },
                  { "p_paend", "'" + paisEndereco.ToUpper() + "'" },
                  { "p_pare", "'" + paisResidencia.ToUpper() + "'" },
                  { "p_panac", "'" + paisNacionalidade.ToUpper() + "'" }
                });
                // As with the insert, a positive affected-row count counts as success. Zero rows
                // or an exception logs an update error and sets hasError, which stops the
                // movimento insert for this line.
                if (this.conn.executeCommand(query) > 0)
                {
                  this.lblProcess.Text = "Importanto " + processed.ToString().Trim() + "/" + lines.Count.ToString();
                  this.lblProcess.Refresh();
                  this.progressBar.Value = processed;
                  this.progressBar.Refresh();
                }
                else
                {
                  log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO ATUALIZAR O DECLARADO" + Environment.NewLine;
                  hasError = true;
                  this.txtSaida.Text = log;
                  this.txtSaida.Refresh();
                  this.lblProcess.Text = "Importanto " + processed.ToString().Trim() + "/" + lines.Count.ToString();
                  this.lblProcess.Refresh();
                  this.progressBar.Value = processed;
                  this.progressBar.Refresh();
                }
              }
              catch (Exception)
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO ATUALIZAR O DECLARADO" + Environment.NewLine;
                hasError = true;
                this.txtSaida.Text = log;
                this.txtSaida.Refresh();
                this.lblProcess.Text = "Importanto " + processed.ToString().Trim() + "/" + lines.Count.ToString();
                this.lblProcess.Refresh();
                this.progressBar.Value = processed;
                this.progressBar.Refresh();
              }
            }
            // Movimento part, reached only when the declarado checks passed and its insert or
            // update succeeded. It re-reads the same NI columns as the declarado section and reads
            // the account data from fixed positions between 55 and 99.
            if (!hasError)
            {
              string tipoNiDeclarado = fields[8];
              string numeroNiDeclarado = fields[12];
              // Slashes are removed first, and any six-character result is rebuilt with a slash
              // after four characters. A value written YYYYMM or YYYY/MM is therefore stored as
              // YYYY/MM, while other lengths are kept without slashes.
              string anoMes = fields[55].Replace("/", "");
              if (anoMes.Length == 6)
                anoMes = anoMes.Substring(0, 4) + "/" + anoMes.Substring(4, 2);
              string reportavel = fields[67];
              string tipoConta = fields[69];
              string subtipoConta = fields[71];
              string tipoNumeroConta = fields[73];
              string numeroConta = fields[75];
              string tipoRelacao = fields[76];
              string numeroTitulares = fields[83];
              string dataEncerramento = fields[84];
              string tipoNiIntermediario = fields[80];
              string numeroNiIntermediario = fields[82];
              string cnpjPatrocinado = fields[87];
              string totalCredito = fields[89];
              string totalDebito = fields[90];
              string totalCreditoMesma = fields[91];
              string totalDebitoMesma = fields[92];
              string valorUltimoDia = fields[93];
              string totalPagamentosAcumulados = fields[99];
              string idDeclarado = "";
              string nomeDeclarado = "";
              // Intermediário and patrocinado ids default to -1, which SqlNumber writes as a bare
              // number when no lookup applies or no row is found.
              string idIntermediario = "-1";
              string nomeIntermediario = "";
              string giinIntermediario = "";
              string tpniIntermediario = "";
              string numniIntermediario = "";
              string idPatrocinado = "-1";
              string nomePatrocinado = "";
              string giinPatrocinado = "";
              string cnpjPatrocinadoCadastro = "";
              if (tipoNiDeclarado.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              if (!tipoNiDeclarado.Equals("1") && !tipoNiDeclarado.Equals("2") && !tipoNiDeclarado.Equals("3") && !tipoNiDeclarado.Equals("4") && !tipoNiDeclarado.Equals("5") && !tipoNiDeclarado.Equals("6") && !tipoNiDeclarado.Equals("7") && !tipoNiDeclarado.Equals("99"))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 1 - TIPO NI DECLARADO INVÁLIDO" + Environment.NewLine;
                hasError = true;
              }
              if (numeroNiDeclarado.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 2 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              // The declarado is looked up with the exact type and number, dots turned into commas
              // as in the insert above, under id_declaranteAUX rather than the declarante found
              // from this line. The row just written is therefore found only when those two ids
              // match.
              if (this.conn.executeQueryComStringRetorno("select id from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + numeroNiDeclarado.Replace(".", ",") + "' and id_declarante = '" + this.id_declaranteAUX + "'").Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | DECLARADO NÃO CADASTRADO" + Environment.NewLine;
                hasError = true;
              }
              else
              {
                idDeclarado = this.conn.executeQueryComStringRetorno("select id from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + numeroNiDeclarado.Replace(".", ",") + "' and id_declarante = '" + this.id_declaranteAUX + "'");
                nomeDeclarado = this.conn.executeQueryComStringRetorno("select nome from declarado where tpni = '" + tipoNiDeclarado + "' and numni = '" + numeroNiDeclarado.Replace(".", ",") + "' and id_declarante = '" + this.id_declaranteAUX + "'");
              }
              if (anoMes.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 3 - ANO/MÊS EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              if (reportavel.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 4 - REPORTAVEL EXTERIOR EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              // Reportável must be a code present in the pais table. A blank value is looked up
              // too, so it normally logs both messages.
              if (this.conn.executeQueryComStringRetorno("select descricao from pais where codigo = '" + reportavel + "'").Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 4 - REPORTAVEL EXTERIOR INVÁLIDO" + Environment.NewLine;
                hasError = true;
              }
              if (tipoConta.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 5 - TIPO DE CONTA EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              // Accepted account types are 1 to 5. Unlike the NI type check, blank is excluded
              // here, so a blank value logs only the blank message. The subtipo, número de conta
              // type and relação checks below follow the same pattern.
              if (!tipoConta.Equals("") && !tipoConta.Equals("1") && !tipoConta.Equals("2") && !tipoConta.Equals("3") && !tipoConta.Equals("4") && !tipoConta.Equals("5"))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 5 - TIPO DE CONTA INVÁLIDO" + Environment.NewLine;
                hasError = true;
              }
              if (subtipoConta.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 6 - SUBTIPO DE CONTA EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              // Accepted subtypes are the codes listed in this condition: 101 to 104, 198, 199,
              // 201 to 203, 299, 301 to 303, 399, 401, 402, 499 and 599.
              if (!subtipoConta.Equals("") && !subtipoConta.Equals("101") && !subtipoConta.Equals("102") && !subtipoConta.Equals("103") && !subtipoConta.Equals("104") && !subtipoConta.Equals("198") && !subtipoConta.Equals("199") && !subtipoConta.Equals("201") && !subtipoConta.Equals("202") && !subtipoConta.Equals("203") && !subtipoConta.Equals("299") && !subtipoConta.Equals("301") && !subtipoConta.Equals("302") && !subtipoConta.Equals("303") && !subtipoConta.Equals("399") && !subtipoConta.Equals("401") && !subtipoConta.Equals("402") && !subtipoConta.Equals("499") && !subtipoConta.Equals("599"))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 6 - SUBTIPO DE CONTA INVÁLIDO" + Environment.NewLine;
                hasError = true;
              }
              if (tipoNumeroConta.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 7 - TIPO NÚMERO DE CONTA EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              // The account number type must be one of the five listed OECD codes, compared
              // exactly as written. The stored value is upper-cased later, but that does not
              // affect this comparison.
              if (!tipoNumeroConta.Equals("") && !tipoNumeroConta.Equals("OECD601") && !tipoNumeroConta.Equals("OECD602") && !tipoNumeroConta.Equals("OECD603") && !tipoNumeroConta.Equals("OECD604") && !tipoNumeroConta.Equals("OECD605"))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 7 - TIPO NÚMERO DE CONTA INVÁLIDO" + Environment.NewLine;
                hasError = true;
              }
              if (numeroConta.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 8 - NÚMERO DE CONTA EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              if (tipoRelacao.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 9 - TIPO DE RELAÇÃO EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              if (!tipoRelacao.Equals("") && !tipoRelacao.Equals("1") && !tipoRelacao.Equals("2") && !tipoRelacao.Equals("3") && !tipoRelacao.Equals("4") && !tipoRelacao.Equals("5") && !tipoRelacao.Equals("6") && !tipoRelacao.Equals("17"))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 9 - TIPO DE RELAÇÃO INVÁLIDO" + Environment.NewLine;
                hasError = true;
              }
              if (numeroTitulares.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 10 - NÚMERO DE TITULARES EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              // Relação type 4 requires both the intermediário NI type and number. The lookup
              // below runs only when both are present.
              if (!tipoRelacao.Equals("") && tipoRelacao.Equals("4") && tipoNiIntermediario.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 12 - TIPO NI DO INTERMEDIÁRIO EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              if (!tipoRelacao.Equals("") && tipoRelacao.Equals("4") && numeroNiIntermediario.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 13 - NÚMERO NI DO INTERMEDIÁRIO EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              if (!tipoRelacao.Equals("") && tipoRelacao.Equals("4") && !numeroNiIntermediario.Equals("") && !tipoNiIntermediario.Equals(""))
              {
                string query = "Select id,nome,giin,tpni,numni from intermediario where tpni = '" + tipoNiIntermediario + "' and numni = '" + numeroNiIntermediario.Replace(".", ",") + "'";
                // The five-column result is split on the pipe character. Positions 1 to 5 are
                // read, so position 0 is skipped. A result with at most one piece is treated as no
                // intermediário found.
                string[] intermediario = this.conn.executeQueryComStringRetorno(query, 5).Split('|');
                if (intermediario.Length <= 1)
                {
                  log = log + "LINHA : " + lineNumber.ToString().Trim() + " | INTERMEDIÁRIO NÃO ENCONTRADO" + Environment.NewLine;
                  hasError = true;
                }
                else
                {
                  idIntermediario = intermediario[1];
                  nomeIntermediario = intermediario[2];
                  giinIntermediario = intermediario[3];
                  tpniIntermediario = intermediario[4];
                  numniIntermediario = intermediario[5];
                }
              }
              // Subtypes 301 to 303 require a patrocinado found by CNPJ, with dots turned into
              // commas before the comparison. Positions 1 to 4 of the split result hold id, name,
              // GIIN and CNPJ.
              if (!subtipoConta.Equals("") && (subtipoConta.Equals("301") || subtipoConta.Equals("302") || subtipoConta.Equals("303")))
              {
                string query = "Select id,nome,giin,cnpj from patrocinado where cnpj = '" + cnpjPatrocinado.Replace(".", ",") + "'";
                string[] patrocinado = this.conn.executeQueryComStringRetorno(query, 4).Split('|');
                if (patrocinado.Length <= 1)
                {
                  log = log + "LINHA : " + lineNumber.ToString().Trim() + " | PATROCINADO NÃO ENCONTRADO" + Environment.NewLine;
                  hasError = true;
                }
                else
                {
                  idPatrocinado = patrocinado[1];
                  nomePatrocinado = patrocinado[2];
                  giinPatrocinado = patrocinado[3];
                  cnpjPatrocinadoCadastro = patrocinado[4];
                }
              }
              // Rejects a repeated movimento. The key is declarante, declarado, year/month,
              // account type, subtype, account number type and account number. A match is logged
              // as an error, so nothing is inserted for the line.
              string idMovimento = this.conn.executeQueryComStringRetorno("select id from movimento where id_declarante = '" + this.id_declaranteAUX + "' and id_declarado = '" + idDeclarado + "' and anomes = '" + anoMes + "' and tipoconta = '" + tipoConta + "' and subtipoconta = '" + subtipoConta + "' and tiponumconta = '" + tipoNumeroConta + "' and numeroconta = '" + numeroConta + "'");
              if (!idMovimento.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | MOVIMENTO JÁ CADASTRADO : Declarado+AnoMes+TipoConta+SubTipoConta+TipoNumConta+NumeroConta" + Environment.NewLine;
                hasError = true;
              }
              // Progress is shown here for every line that reached the movimento checks, whether
              // or not the insert follows.
              this.txtSaida.Text = log;
              this.txtSaida.Refresh();
              this.lblProcess.Text = "Importanto " + processed.ToString().Trim() + "/" + lines.Count.ToString();
              this.lblProcess.Refresh();
              this.progressBar.Value = processed;
              this.progressBar.Refresh();
              if (!hasError)
              {
                try
                {
                  // Monetary columns drop thousands dots and turn the decimal comma into a dot
                  // before SqlNumber. For example, "10.500,75" becomes 10500.75, and a blank
                  // amount becomes NULL. geradoXML is always written as 'NAO'. Intermediário and
                  // patrocinado details come from the lookups, or stay empty when no lookup
                  // applied.
                  string query = this.BindSql("INSERT into movimento (codigo,id_declarante,id_declarado,nome_declarado,anomes,reportavel,tipoconta,subtipoconta,tiponumconta,numeroconta,tiporeldecla,idint,nomeint,giinint,tpniint,numniint,numtitular,dtencerramento,idpat,nomepat,giinpat,cnpjpat,totalcredito,totaldebito,totalcreditom,totaldebitom,valorultdia,totalpagacum,geradoXML) VALUES (@codigo,@id_declarante,@id_declarado,@nome_declarado,@anomes,@reportavel,@tipoconta,@subtipoconta,@tiponumconta,@numeroconta,@tiporeldecla,@idint,@nomeint,@giinint,@tpniint,@numniint,@numtitular,@dtencerramento,@idpat,@nomepat,@giinpat,@cnpjpat,@totalcredito,@totaldebito,@totalcremesma,@totaldebmesma,@valorultdia,@totalpagacum,@geradoXML)", new Dictionary<string, string>
                  {
                    { "@codigo", "'" + this.funn.NewCod("movimento") + "'" },
                    { "@id_declarante", "'" + this.id_declaranteAUX + "'" },
                    { "@id_declarado", "'" + idDeclarado + "'" },
                    { "@nome_declarado", "'" + this.EscapeSql(nomeDeclarado) + "'" },
                    { "@anomes", "'" + anoMes + "'" },
                    { "@reportavel", "'" + reportavel.ToUpper() + "'" },
                    { "@tipoconta", "'" + tipoConta + "'" },
                    { "@subtipoconta", "'" + subtipoConta + "'" },
                    { "@tiponumconta", "'" + tipoNumeroConta.ToUpper() + "'" },
                    { "@numeroconta", "'" + numeroConta + "'" },
                    { "@tiporeldecla", "'" + tipoRelacao + "'" },
                    { "@idint", this.SqlNumber(this.EscapeSql(idIntermediario)) },
                    { "@nomeint", "'" + this.EscapeSql(nomeIntermediario) + "'" },
                    { "@giinint", "'" + this.EscapeSql(giinIntermediario) + "'" },
                    { "@tpniint", "'" + this.EscapeSql(tpniIntermediario) + "'" },
                    { "@numniint", "'" + this.EscapeSql(numniIntermediario) + "'" },
                    { "@numtitular", "'" + numeroTitulares + "'" },
                    { "@dtencerramento", "'" + dataEncerramento + "'" },
                    { "@idpat", this.SqlNumber(this.EscapeSql(idPatrocinado)) },
                    { "@nomepat", "'" + this.EscapeSql(nomePatrocinado) + "'" },
                    { "@giinpat", "'" + this.EscapeSql(giinPatrocinado) + "'" },
                    { "@cnpjpat", "'" + this.EscapeSql(cnpjPatrocinadoCadastro) + "'" },
                    { "@totalcredito", this.SqlNumber(totalCredito.Replace(".", "").Replace(",", ".")) },
                    { "@totaldebito", this.SqlNumber(totalDebito.Replace(".", "").Replace(",", ".")) },
                    { "@totalcremesma", this.SqlNumber(totalCreditoMesma.Replace(".", "").Replace(",", ".")) },
                    { "@totaldebmesma", this.SqlNumber(totalDebitoMesma.Replace(".", "").Replace(",", ".")) },
                    { "@valorultdia", this.SqlNumber(valorUltimoDia.Replace(".", "").Replace(",", ".")) },
                    { "@totalpagacum", this.SqlNumber(totalPagamentosAcumulados.Replace(".", "").Replace(",", ".")) },
                    { "@geradoXML", "'NAO'" }
                  });
                  // Only failure needs handling here: zero affected rows or an exception both log
                  // the same movimento error. Success leaves the progress display as it was
                  // updated above.
                  if (this.conn.executeCommand(query) <= 0)
                  {
                    log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR O MOVIMENTO FINANCEIRO" + Environment.NewLine;
                    hasError = true;
                    this.txtSaida.Text = log;
                    this.txtSaida.Refresh();
                    this.lblProcess.Text = "Importanto " + processed.ToString().Trim() + "/" + lines.Count.ToString();
                    this.lblProcess.Refresh();
                    this.progressBar.Value = processed;
                    this.progressBar.Refresh();
                  }
                }
                catch (Exception)
                {
                  log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR O MOVIMENTO FINANCEIRO" + Environment.NewLine;
                  hasError = true;
                  this.txtSaida.Text = log;
                  this.txtSaida.Refresh();
                  this.lblProcess.Text = "Importanto " + processed.ToString().Trim() + "/" + lines.Count.ToString();
                  this.lblProcess.Refresh();
                  this.progressBar.Value = processed;
                  this.progressBar.Refresh();
                }
              }
            }
            // Clears the per-line error flag so that every line is judged on its own.
            hasError = false;
          }
        }
        // DateTime.Now.ToString() depends on the current culture. Slashes and colons are removed
        // so the timestamp fits in a file name, and spaces are kept. The file holds the final text
        // of the output box.
        string path = this.folder + "\\LOG_IMPORT_MOVFINAN_" + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".txt";
        StreamWriter streamWriter = new StreamWriter(path);
        streamWriter.WriteLine(this.txtSaida.Text.ToString());
        streamWriter.Close();
        MessageBox.Show("Processo Finalizado." + Environment.NewLine + "Log salvo em : " + path, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      // Pension import. Each line must have exactly 34 fields. It finds or creates the declarado,
      // inserts a previdencia row and uses the returned id to attach optional aplicacao, resgate
      // and beneficio rows.
      if (this.radioButton2.Checked)
      {
        this.txtSaida.Text = "";
        string log = "";
        bool hasError = false;
        int lineNumber = 0;
        long lastIdPrevi = -1;
        ArrayList lines = new ArrayList();
        IntPtr mainWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
        if (Environment.OSVersion.Platform == PlatformID.Win32NT) ShowWindow(mainWindowHandle, 3);
        using (FileStream fileStream = File.Open(arquivo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
          using (BufferedStream bufferedStream = new BufferedStream(fileStream))
          {
            // This branch decodes the file with the system default ANSI code page instead of the
            // StreamReader default.
            using (StreamReader streamReader = new StreamReader(bufferedStream, System.Text.Encoding.Default))
            {
              string readLine = "";
              while (readLine != null)
              {
                readLine = streamReader.ReadLine();
                if (readLine != null)
                  lines.Add(readLine);
              }
              streamReader.Close();
            }
          }
        }
        this.progressBar.Minimum = 1;
        this.progressBar.Maximum = lines.Count;
        // The second pair of assignments wins, so the bar runs from 0 to the total line count,
        // blank lines included.
        this.progressBar.Minimum = 0;
        this.progressBar.Maximum = lines.Count;
        foreach (string rawLine in lines)
        {
          // Here lineNumber advances for every line, blank ones too, so LINHA numbers in this log
          // match the file's line numbers. hasError is also reset at the start of each line.
          ++lineNumber;
          hasError = false;
          if (!rawLine.Equals(""))
          {
            // Unlike the movement branch, apostrophes are kept, and EscapeSql doubles them for the
            // SQL text.
            string[] fields = rawLine.Split(';').Select(field => this.EscapeSql(field)).ToArray();
            if (fields.Length == 34)
            {
              string tipoNi = fields[1];
              // A two-or-more-character type that starts with zero is reduced to its second
              // character. For example, 01 becomes 1, while 1 and 10 are left as they are.
              tipoNi = tipoNi.Length >= 2 && tipoNi.Substring(0, 1).Equals("0") ? tipoNi.Substring(1, 1) : tipoNi;
              string numeroNi = fields[2];
              string nome = this.funn.RemoveSpecialCharacters(fields[3], true);
              string anoMes = fields[4].Replace("/", "");
              if (anoMes.Length == 6)
                anoMes = anoMes.Substring(0, 4) + "/" + anoMes.Substring(4, 2);
              string numeroProposta = fields[5];
              string numeroProcesso = fields[6];
              string tipoProduto = fields[7];
              string opcaoTributacao = fields[8];
              string tipoPlano = fields[9];
              string saldoInicialPrincipal = fields[10];
              string saldoInicialRendimento = fields[11];
              string saldoFinalPrincipal = fields[32];
              string saldoFinalRendimento = fields[33];
              // A single-digit code is zero-padded before mapping, so 3 becomes 03 and is stored
              // as "03 – PGBL". A code missing from the switch is kept as its padded form.
              tipoProduto = tipoProduto.Length == 1 ? tipoProduto.PadLeft(2, '0') : tipoProduto;
              switch (tipoProduto)
              {
                case "01":
                  tipoProduto = "01 - Previdência Tradicional";
                  break;
                case "02":
                  tipoProduto = "02 - Previdência Tradicional FGB";
                  break;
                case "03":
                  tipoProduto = "03 – PGBL";
                  break;
                case "04":
                  tipoProduto = "04 – PAGP";
                  break;
                case "05":
                  tipoProduto = "05 – PRGP";
                  break;
                case "06":
                  tipoProduto = "06 - VI Tradicional";
                  break;
                case "07":
                  tipoProduto = "07 – VGBL";
                  break;
                case "08":
                  tipoProduto = "08 – VAGP";
                  break;
                case "09":
                  tipoProduto = "09 – VRGP";
                  break;
                case "90":
                  tipoProduto = "90- Contribuições Extraordinárias para o equacionamento de déficit";
                  break;
                case "99":
                  tipoProduto = "99 – não tem a informação";
                  break;
              }
              // The plan code gets the same padding and mapping as the product, for example 7
              // becomes "07 - Renda imediata". Unlisted codes stay as the padded code.
              tipoPlano = tipoPlano.Length == 1 ? tipoPlano.PadLeft(2, '0') : tipoPlano;
              switch (tipoPlano)
              {
                case "01":
                  tipoPlano = "01 - Pagamento único por sobrevivência";
                  break;
                case "02":
                  tipoPlano = "02 - Pecúlio cobertura temporária";
                  break;
                case "03":
                  tipoPlano = "03 - Pecúlio cobertura vitalícia";
                  break;
                case "04":
                  tipoPlano = "04 - Renda certa";
                  break;
                case "05":
                  tipoPlano = "05 - Renda de pensão por falecimento - cobertura temporária";
                  break;
                case "06":
                  tipoPlano = "06 - Renda de pensão por falecimento - cobertura vitalícia";
                  break;
                case "07":
                  tipoPlano = "07 - Renda imediata";
                  break;
                case "08":
                  tipoPlano = "08 - Renda por invalidez";
                  break;
                case "09":
                  tipoPlano = "09 - Renda por sobrevivência - benefício definido";
                  break;
                case "10":
                  tipoPlano = "10 - Renda por sobrevivência - contribuição definida";
                  break;
                case "11":
                  tipoPlano = "11 - Renda temporária";
                  break;
                case "12":
                  tipoPlano = "12 - Dotal";
                  break;
                case "90":
                  tipoPlano = "90 - Contribuições Extraordinárias para o equacionamento de déficit";
                  break;
                case "99":
                  tipoPlano = "99 - Não tem a informação";
                  break;
              }
              // Only 1 maps to the progressive regime. Every other value, blank included, is
              // stored as the regressive label.
              opcaoTributacao = opcaoTributacao.Equals("1") ? "1 – Regime Progressivo" : "2 – Regime Regressivo";
              string idDeclarado = "";
              string nomeDeclarado = "";
              if (tipoNi.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 2 - TIPO NI EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              if (!tipoNi.Equals("1") && !tipoNi.Equals("2") && !tipoNi.Equals("3") && !tipoNi.Equals("4") && !tipoNi.Equals("5") && !tipoNi.Equals("6") && !tipoNi.Equals("7") && !tipoNi.Equals("99"))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 2 - TIPO NI INVÁLIDO" + Environment.NewLine;
                hasError = true;
              }
              if (numeroNi.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 3 - NÚMERO NI EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              if (tipoNi.Trim().Equals("1"))
              {
                string cpf = numeroNi;
                cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                if ((cpf != "" && !this.funn.VerificaCPF(cpf)) || (cpf != "" && Convert.ToDouble(cpf) == 0.0))
                {
                  log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 3 - CPF INVÁLIDO" + Environment.NewLine;
                  hasError = true;
                }
              }
              if (tipoNi.Trim().Equals("2"))
              {
                string cnpj = numeroNi;
                cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "").Replace(",", "").Trim();
                if ((cnpj != "" && !this.funn.VerificaCNPJ(cnpj)) || (cnpj != "" && Convert.ToDouble(cnpj) == 0.0))
                {
                  log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 3 - CNPJ INVÁLIDO" + Environment.NewLine;
                  hasError = true;
                }
              }
              // The declarado lookup runs only when the NI checks passed. Otherwise idDeclarado
              // stays empty: the duplicate query below still runs with it, but hasError prevents
              // any insert.
              if (!hasError)
              {
                // Numbers are compared with dots, dashes, commas, slashes and spaces removed on
                // both sides. The three-column result is split on the pipe character, with id at
                // position 1 and name at position 2.
                string declarado = this.conn.executeQueryComStringRetorno("select id,nome,id_declarante from declarado where tpni = '" + tipoNi + "' and replace(replace(replace(replace(replace(numni,'.',''),'-',''),',',''),'/',''),' ','') = '" + numeroNi.Replace(".", "").Replace(",", "").Replace("/", "").Replace("-", "").Replace(" ", "") + "' and id_declarante = '" + this.id_declaranteAUX + "'", 3);
                if (declarado.Equals(""))
                {
                  try
                  {
                    // A missing declarado is created with placeholder data: blank NIF, type and
                    // birth date, '.' as the address and BR for all three countries. The number is
                    // stored exactly as written, because the lookup normalizes both sides anyway.
                    string query = this.BindSql("INSERT into declarado (codigo,id_declarante,nome_declarante,tpni,numni,tpdecla,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac) VALUES (p_codigo,p_iddec,p_decnom,p_tp,p_ni,p_fatc,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac)", new Dictionary<string, string>
                    {
                      { "p_codigo", "'" + this.funn.NewCod("declarado") + "'" },
                      { "p_iddec", "'" + this.id_declaranteAUX + "'" },
                      { "p_decnom", "'" + this.EscapeSql(this.nome_declaranteAUX) + "'" },
                      { "p_tp", "'" + tipoNi + "'" },
                      { "p_ni", "'" + numeroNi + "'" },
                      { "p_fatc", "''" },
                      { "p_numnif", "''" },
                      { "p_paisnif", "''" },
                      { "p_nom", "'" + nome + "'" },
                      { "p_nasc", "''" },
                      { "p_end", "'.'" },
                      { "p_paend", "'BR'" },
                      { "p_pare", "'BR'" },
                      { "p_panac", "'BR'" }
                    });
                    if (this.conn.executeCommand(query) > 0)
                    {
                      // The new row is found by repeating the same lookup, because executeCommand
                      // returns only a row count and not the new id.
                      declarado = this.conn.executeQueryComStringRetorno("select id,nome,id_declarante from declarado where tpni = '" + tipoNi + "' and replace(replace(replace(replace(replace(numni,'.',''),'-',''),',',''),'/',''),' ','') = '" + numeroNi.Replace(".", "").Replace(",", "").Replace("/", "").Replace("-", "").Replace(" ", "") + "' and id_declarante = '" + this.id_declaranteAUX + "'", 3);
                      idDeclarado = declarado.Split('|')[1].ToString();
                      nomeDeclarado = declarado.Split('|')[2].ToString();
                    }
                    else
                    {
                      log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR O DECLARADO" + Environment.NewLine;
                      hasError = true;
                      this.txtSaida.Text = log;
                      this.txtSaida.Refresh();
                      this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                      this.lblProcess.Refresh();
                      this.progressBar.Value = lineNumber;
                      this.progressBar.Refresh();
                    }
                  }
                  catch (Exception)
                  {
                    log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR O DECLARADO" + Environment.NewLine;
                    hasError = true;
                    this.txtSaida.Text = log;
                    this.txtSaida.Refresh();
                    this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                    this.lblProcess.Refresh();
                    this.progressBar.Value = lineNumber;
                    this.progressBar.Refresh();
                  }
                }
                else
                {
                  idDeclarado = declarado.Split('|')[1].ToString();
                  nomeDeclarado = declarado.Split('|')[2].ToString();
                  hasError = false;
                }
              }
              if (anoMes.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | CAMPO 3 - ANO/MÊS EM BRANCO" + Environment.NewLine;
                hasError = true;
              }
              // Rejects a repeated previdência. The key is declarante, declarado, year/month,
              // proposal number, process number, the mapped product and plan labels, and the tax
              // option label.
              string idPrevidencia = this.conn.executeQueryComStringRetorno("select id from previdencia where id_declarante = '" + this.id_declaranteAUX + "' and id_declarado = '" + idDeclarado + "' and anomes = '" + anoMes + "' and num_proposta = '" + numeroProposta + "' and num_processo = '" + numeroProcesso + "' and tp_produto = '" + tipoProduto + "' and tp_plano = '" + tipoPlano + "' and opc_tributacao = '" + opcaoTributacao + "'");
              if (!idPrevidencia.Equals(""))
              {
                log = log + "LINHA : " + lineNumber.ToString().Trim() + " | PREVIDÊNCIA JÁ CADASTRADA : Declarado+AnoMes+NumProposta+NumProcesso+TpProduto+TpPlano+OpcTributacao" + Environment.NewLine;
                hasError = true;
              }
              this.txtSaida.Text = log;
              this.txtSaida.Refresh();
              this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
              this.lblProcess.Refresh();
              this.progressBar.Value = lineNumber;
              this.progressBar.Refresh();
              // Set only after a confirmed insert. It gates all three child inserts, so a failed
              // previdência leaves the line with no children.
              bool previdenciaInserida = false;
              if (!hasError)
              {
                try
                {
                  string query = this.BindSql("INSERT into previdencia (codigo,id_declarado,nome_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,sdini_valpri,sdini_valren,sdfim_valpri,sdfim_valren,id_declarante,opc_tributacao,geradoXML) VALUES (@codigo,@id_declarado,@nome_declarado,@anomes,@num_proposta,@num_processo,@tp_produto,@tp_plano,@sdini_valpri,@sdini_valren,@sdfim_valpri,@sdfim_valren,@id_declarante,@opc_tributacao,@geradoXML)", new Dictionary<string, string>
                  {
                    { "@codigo", "'" + this.funn.NewCod("previdencia") + "'" },
                    { "@id_declarado", "'" + idDeclarado + "'" },
                    { "@nome_declarado", "'" + this.EscapeSql(nomeDeclarado) + "'" },
                    { "@anomes", "'" + anoMes + "'" },
                    { "@num_proposta", "'" + numeroProposta + "'" },
                    { "@num_processo", "'" + numeroProcesso + "'" },
                    { "@tp_produto", "'" + tipoProduto + "'" },
                    { "@opc_tributacao", "'" + opcaoTributacao + "'" },
                    { "@tp_plano", "'" + tipoPlano + "'" },
                    { "@sdini_valpri", this.SqlNumber(saldoInicialPrincipal.ToString().Replace(".", "").Replace(",", ".")) },
                    { "@sdini_valren", this.SqlNumber(saldoInicialRendimento.ToString().Replace(".", "").Replace(",", ".")) },
                    { "@sdfim_valpri", this.SqlNumber(saldoFinalPrincipal.ToString().Replace(".", "").Replace(",", ".")) },
                    { "@sdfim_valren", this.SqlNumber(saldoFinalRendimento.ToString().Replace(".", "").Replace(",", ".")) },
                    { "@id_declarante", "'" + this.id_declaranteAUX + "'" },
                    { "@geradoXML", "'NAO'" }
                  });
                  // executeCommand_RETID returns the new row's id. A value above zero counts as
                  // success, and the id is reused as id_previdencia for every child row of this
                  // line.
                  lastIdPrevi = this.conn.executeCommand_RETID(query, "Previdencia");
                  if (lastIdPrevi > 0L)
                  {
                    previdenciaInserida = true;
                  }
                  else
                  {
                    previdenciaInserida = false;
                    log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR A PREVIDENCIA" + Environment.NewLine;
                    hasError = true;
                    this.txtSaida.Text = log;
                    this.txtSaida.Refresh();
                    this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                    this.lblProcess.Refresh();
                    this.progressBar.Value = lineNumber;
                    this.progressBar.Refresh();
                  }
                }
                catch (Exception)
                {
                  log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR A PREVIDENCIA" + Environment.NewLine;
                  hasError = true;
                  this.txtSaida.Text = log;
                  this.txtSaida.Refresh();
                  this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                  this.lblProcess.Refresh();
                  this.progressBar.Value = lineNumber;
                  this.progressBar.Refresh();
                  previdenciaInserida = false;
                }
                // Each child block has its own try/catch, so a failure in one is logged and the
                // next block still runs. Nothing here removes the previdência row when a child
                // insert fails.
                if (previdenciaInserida)
                {
                  try
                  {
                    string valorContribuicao = fields[12];
                    string valorManutencao = fields[13];
                    string valorParteFisica = fields[14];
                    string valorParteJuridica = fields[15];
                    string cnpjParticipante = fields[16];
                    if (!valorContribuicao.Equals("") || !valorManutencao.Equals("") || !valorParteFisica.Equals("") || !valorParteJuridica.Equals("") || !cnpjParticipante.Equals(""))
                    {
                      // The PF and PJ parts, summed and rounded to two places, must equal the
                      // contribution. For example, 60 plus 40 requires 100. The raw text is parsed
                      // with the current culture, before the dot and comma conversion applied to
                      // the SQL values.
                      if (Math.Round(Convert.ToDouble(valorParteFisica) + Convert.ToDouble(valorParteJuridica), 2) != Convert.ToDouble(valorContribuicao))
                      {
                        log = log + "LINHA : " + lineNumber.ToString().Trim() + " |APLICAÇÃO| O VLR. CONTRIBUICAO DEVE SER A SOMA DA VLR. PARTPF MAIS VLR. PARTPJ : " + fields.Length.ToString() + Environment.NewLine;
                        hasError = true;
                        this.txtSaida.Text = log;
                        this.txtSaida.Refresh();
                        this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                        this.lblProcess.Refresh();
                        this.progressBar.Value = lineNumber;
                        this.progressBar.Refresh();
                      }
                      if (!hasError)
                      {
                        // The CNPJ participant is stored quoted as written. The amounts go through
                        // the same thousands-dot and decimal-comma conversion as the movimento
                        // totals.
                        string query = this.BindSql("INSERT into aplicacao (codigo,id_previdencia,valtotcontri,valtotmanu,valpartpf,valpartpj,cnpjpart,anomes,id_declarante) VALUES (@codigo,@id_previdencia,@valtotcontri,@valtotmanu,@valpartpf,@valpartpj,@cnpjpart,@anomes,@id_declarante)", new Dictionary<string, string>
                        {
                          { "@codigo", "'" + this.funn.NewCod("aplicacao") + "'" },
                          { "@id_previdencia", "'" + lastIdPrevi + "'" },
                          { "@valtotcontri", this.SqlNumber(valorContribuicao.Replace(".", "").Replace(",", ".")) },
                          { "@valtotmanu", this.SqlNumber(valorManutencao.ToString().Replace(".", "").Replace(",", ".")) },
                          { "@valpartpf", this.SqlNumber(valorParteFisica.ToString().Replace(".", "").Replace(",", ".")) },
                          { "@valpartpj", this.SqlNumber(valorParteJuridica.ToString().Replace(".", "").Replace(",", ".")) },
                          { "@cnpjpart", "'" + cnpjParticipante + "'" },
                          { "@anomes", "'" + anoMes + "'" },
                          { "@id_declarante", "'" + this.id_declaranteAUX + "'" }
                        });
                        if (this.conn.executeCommand(query) > 0)
                        {
                          this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                          this.lblProcess.Refresh();
                          this.progressBar.Value = lineNumber;
                          this.progressBar.Refresh();
                        }
                        else
                        {
                          log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR A APLICACAO" + Environment.NewLine;
                          hasError = true;
                          this.txtSaida.Text = log;
                          this.txtSaida.Refresh();
                          this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                          this.lblProcess.Refresh();
                          this.progressBar.Value = lineNumber;
                          this.progressBar.Refresh();
                        }
                      }
                    }
                  }
                  catch (Exception)
                  {
                    log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR A APLICACAO" + Environment.NewLine;
                    hasError = true;
                    this.txtSaida.Text = log;
                    this.txtSaida.Refresh();
                    this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                    this.lblProcess.Refresh();
                    this.progressBar.Value = lineNumber;
                    this.progressBar.Refresh();
                  }
                  // The resgate block runs whenever any of fields 17 to 21 is filled. It does not
                  // check hasError, so it is attempted even after an aplicação mismatch or
                  // failure. Its values have no consistency check.
                  try
                  {
                    string aliquotaIrrf = fields[17];
                    string anosCarencia = fields[18];
                    string valorPrincipal = fields[19];
                    string valorRendimento = fields[20];
                    string valorIrrf = fields[21];
                    if (!aliquotaIrrf.Equals("") || !anosCarencia.Equals("") || !valorPrincipal.Equals("") || !valorRendimento.Equals("") || !valorIrrf.Equals(""))
                    {
                      string query = this.BindSql("INSERT into resgate (codigo,id_previdencia,valaliqirrf,anoscaren,valprincipal,valrendimento,valirrf,anomes,id_declarante) VALUES (@codigo,@id_previdencia,@valaliqirrf,@anoscaren,@valprincipal,@valrendimento,@valirrf,@anomes,@id_declarante)", new Dictionary<string, string>
                      {
                        { "@codigo", "'" + this.funn.NewCod("resgate") + "'" },
                        { "@id_previdencia", "'" + lastIdPrevi + "'" },
                        { "@valaliqirrf", this.SqlNumber(aliquotaIrrf.Replace(".", "").Replace(",", ".")) },
                        { "@anoscaren", this.SqlNumber(anosCarencia.Replace(".", "").Replace(",", ".")) },
                        { "@valprincipal", this.SqlNumber(valorPrincipal.Replace(".", "").Replace(",", ".")) },
                        { "@valrendimento", this.SqlNumber(valorRendimento.ToString().Replace(".", "").Replace(",", ".")) },
                        { "@valirrf", this.SqlNumber(valorIrrf.Replace(".", "").Replace(",", ".")) },
                        { "@anomes", "'" + anoMes + "'" },
                        { "@id_declarante", "'" + this.id_declaranteAUX + "'" }
                      });
                      if (this.conn.executeCommand(query) > 0)
                      {
                        this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                        this.lblProcess.Refresh();
                        this.progressBar.Value = lineNumber;
                        this.progressBar.Refresh();
                      }
                      else
                      {
                        log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR O RESGATE" + Environment.NewLine;
                        hasError = true;
                        this.txtSaida.Text = log;
                        this.txtSaida.Refresh();
                        this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                        this.lblProcess.Refresh();
                        this.progressBar.Value = lineNumber;
                        this.progressBar.Refresh();
                      }
                    }
                  }
                  catch (Exception)
                  {
                    log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR O RESGATE" + Environment.NewLine;
                    hasError = true;
                    this.txtSaida.Text = log;
                    this.txtSaida.Refresh();
                    this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                    this.lblProcess.Refresh();
                    this.progressBar.Value = lineNumber;
                    this.progressBar.Refresh();
                  }
                  // Clears the flag so that earlier aplicação or resgate problems do not block the
                  // beneficio insert.
                  hasError = false;
                  try
                  {
                    string cpfBeneficiario = fields[23];
                    string codigoReceita = fields[24];
                    string prazo = fields[25];
                    string valorMensalInicial = fields[26];
                    string valorBruto = fields[27];
                    string valorLiquido = fields[28];
                    string valorImposto = fields[29];
                    string aliquotaImposto = fields[30];
                    string mesParcela = fields[31];
                    if (!cpfBeneficiario.Equals("") || !codigoReceita.Equals("") || !prazo.Equals("") || !valorMensalInicial.Equals("") || !valorBruto.Equals("") || !valorLiquido.Equals("") || !valorImposto.Equals("") || !aliquotaImposto.Equals("") || !mesParcela.Equals(""))
                    {
                      // Gross minus tax, rounded to two places, must equal the net value. For
                      // example, gross 1000 and tax 150 require a net of 850. A mismatch is logged
                      // and skips the insert.
                      if (Math.Round(Convert.ToDouble(valorBruto) - Convert.ToDouble(valorImposto), 2) != Convert.ToDouble(valorLiquido))
                      {
                        log = log + "LINHA : " + lineNumber.ToString().Trim() + " |BENEFICIO| O VALOR LIQUIDO DIFERE DO RESULTADO ENTRE VALOR BRUTO x IMPOSTO RENDA  : " + fields.Length.ToString() + Environment.NewLine;
                        hasError = true;
                        this.txtSaida.Text = log;
                        this.txtSaida.Refresh();
                        this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                        this.lblProcess.Refresh();
                        this.progressBar.Value = lineNumber;
                        this.progressBar.Refresh();
                      }
                      if (!hasError)
                      {
                        string query = this.BindSql("INSERT into beneficio (codigo,id_previdencia,cpf,codrec,prazo,valmensalini,valbruto,valliqui,valiirf,aliqirrf,mesparc,anomes,id_declarante) VALUES (@codigo,@id_previdencia,@cpf,@codrec,@prazo,@valmensalini,@valbruto,@valliqui,@valiirf,@aliqirrf,@mesparc,@anomes,@id_declarante)", new Dictionary<string, string>
                        {
                          { "@codigo", "'" + this.funn.NewCod("beneficio") + "'" },
                          { "@id_previdencia", "'" + lastIdPrevi + "'" },
                          { "@cpf", "'" + cpfBeneficiario + "'" },
                          { "@codrec", "'" + codigoReceita + "'" },
                          { "@prazo", "'" + prazo + "'" },
                          { "@valmensalini", this.SqlNumber(valorMensalInicial.Replace(".", "").Replace(",", ".")) },
                          { "@valbruto", this.SqlNumber(valorBruto.Replace(".", "").Replace(",", ".")) },
                          { "@valliqui", this.SqlNumber(valorLiquido.Replace(".", "").Replace(",", ".")) },
                          { "@valiirf", this.SqlNumber(valorImposto.Replace(".", "").Replace(",", ".")) },
                          { "@aliqirrf", this.SqlNumber(aliquotaImposto.Replace(".", "").Replace(",", ".")) },
                          { "@mesparc", "'" + mesParcela + "'" },
                          { "@anomes", "'" + anoMes + "'" },
                          { "@id_declarante", "'" + this.id_declaranteAUX + "'" }
                        });
                        if (this.conn.executeCommand(query) > 0)
                        {
                          this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                          this.lblProcess.Refresh();
                          this.progressBar.Value = lineNumber;
                          this.progressBar.Refresh();
                        }
                        else
                        {
                          log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR O BENEFICIO" + Environment.NewLine;
                          hasError = true;
                          this.txtSaida.Text = log;
                          this.txtSaida.Refresh();
                          this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                          this.lblProcess.Refresh();
                          this.progressBar.Value = lineNumber;
                          this.progressBar.Refresh();
                        }
                      }
                    }
                  }
                  catch (Exception)
                  {
                    log = log + "LINHA : " + lineNumber.ToString().Trim() + " | ERRO AO INSERIR O BENEFICIO" + Environment.NewLine;
                    hasError = true;
                    this.txtSaida.Text = log;
                    this.txtSaida.Refresh();
                    this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
                    this.lblProcess.Refresh();
                    this.progressBar.Value = lineNumber;
                    this.progressBar.Refresh();
                  }
                }
              }
              // Resets the flag once a 34-field line has been fully handled. The next line also
              // resets it at the top of the loop.
              hasError = false;
            }
            else
            {
              // A line whose field count is not exactly 34 is only logged with the count found.
              // Nothing is written for it.
              log = log + "LINHA : " + lineNumber.ToString().Trim() + " | LINHA DE REGISTRO INVÁLIDO, NECESSÁRIO TER 34 CAMPOS, QUANTIDADE ENCONTRADA : " + fields.Length.ToString() + Environment.NewLine;
              hasError = true;
              this.txtSaida.Text = log;
              this.txtSaida.Refresh();
              this.lblProcess.Text = "Importanto " + lineNumber.ToString().Trim() + "/" + lines.Count.ToString();
              this.lblProcess.Refresh();
              this.progressBar.Value = lineNumber;
              this.progressBar.Refresh();
            }
          }
        }
        // Same naming as the movement log, with a different prefix. The timestamp format depends
        // on the current culture.
        string path = this.folder + "\\LOG_IMPORT_PREVIDENCIA_" + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".txt";
        StreamWriter streamWriter = new StreamWriter(path);
        streamWriter.WriteLine(this.txtSaida.Text.ToString());
        streamWriter.Close();
        MessageBox.Show("Processo Finalizado." + Environment.NewLine + "Log salvo em : " + path, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }
  }

  /// <summary>
  /// Closes the form without any check, including between imports.
  /// </summary>
  private void btnSair_Click(object sender, EventArgs e) => this.Close();

  /// <summary>
  /// Disposes the designer component container when called from Dispose, then lets the base form
  /// release its controls.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Designer-built layout. It creates and places the controls, checks the Movimento Financeiro
  /// option by default, wires the click handlers for search, import and exit, and hooks the Load
  /// handler that prepares the log folder.
  /// </summary>
  private void InitializeComponent()
  {
    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (view_importar_elvolix));
    this.txtArquivo = new TextBox();
    this.label2 = new Label();
    this.btnBusca = new Button();
    this.progressBar = new ProgressBar();
    this.lblProcess = new Label();
    this.label1 = new Label();
    this.pictureBox10 = new PictureBox();
    this.btnImportar = new Button();
    this.btnSair = new Button();
    this.txtSaida = new TextBox();
    this.label3 = new Label();
    this.radioButton2 = new RadioButton();
    this.radioButton1 = new RadioButton();
    this.label4 = new Label();
    ((ISupportInitialize) this.pictureBox10).BeginInit();
    this.SuspendLayout();
    this.txtArquivo.Enabled = false;
    this.txtArquivo.Location = new Point(19, 28);
    this.txtArquivo.Name = "txtArquivo";
    this.txtArquivo.Size = new Size(700, 20);
    this.txtArquivo.TabIndex = 41;
    this.label2.AutoSize = true;
    this.label2.ForeColor = Color.Black;
    this.label2.Location = new Point(7, 9);
    this.label2.Name = "label2";
    this.label2.Size = new Size(43, 13);
    this.label2.TabIndex = 40;
    this.label2.Text = "Arquivo";
    this.btnBusca.FlatStyle = FlatStyle.Flat;
    this.btnBusca.Image = (Image) Properties.Resources.busca16x16;
    this.btnBusca.Location = new Point(725, 27);
    this.btnBusca.Name = "btnBusca";
    this.btnBusca.Size = new Size(36, 23);
    this.btnBusca.TabIndex = 42;
    this.btnBusca.UseVisualStyleBackColor = true;
    this.btnBusca.Click += new EventHandler(this.btnBusca_Click);
    this.progressBar.Location = new Point(24, 497);
    this.progressBar.Name = "progressBar";
    this.progressBar.Size = new Size(742, 23);
    this.progressBar.TabIndex = 74;
    this.lblProcess.AutoSize = true;
    this.lblProcess.ForeColor = Color.Black;
    this.lblProcess.Location = new Point(19, 479);
    this.lblProcess.Name = "lblProcess";
    this.lblProcess.Size = new Size(60, 13);
    this.lblProcess.TabIndex = 73;
    this.lblProcess.Text = "Importando";
    this.label1.AutoSize = true;
    this.label1.ForeColor = Color.FromArgb(227, 83, 65);
    this.label1.Location = new Point(37, 540);
    this.label1.Name = "label1";
    this.label1.Size = new Size(138, 13);
    this.label1.TabIndex = 72;
    this.label1.Text = "Informações sobre o Layout";
    this.pictureBox10.Image = (Image) Properties.Resources.info16x16;
    this.pictureBox10.Location = new Point(15, 538);
    this.pictureBox10.Name = "pictureBox10";
    this.pictureBox10.Size = new Size(16, 16);
    this.pictureBox10.SizeMode = PictureBoxSizeMode.AutoSize;
    this.pictureBox10.TabIndex = 71;
    this.pictureBox10.TabStop = false;
    this.btnImportar.Anchor = AnchorStyles.Bottom;
    this.btnImportar.BackColor = Color.FromArgb(0, 134, 81);
    this.btnImportar.FlatStyle = FlatStyle.Flat;
    this.btnImportar.ForeColor = Color.White;
    this.btnImportar.Location = new Point(691, 530);
    this.btnImportar.Name = "btnImportar";
    this.btnImportar.Size = new Size(75, 23);
    this.btnImportar.TabIndex = 70;
    this.btnImportar.Text = "&Importar";
    this.btnImportar.UseVisualStyleBackColor = false;
    this.btnImportar.Click += new EventHandler(this.btnImportar_Click);
    this.btnSair.Anchor = AnchorStyles.Bottom;
    this.btnSair.BackColor = Color.FromArgb(227, 83, 65);
    this.btnSair.FlatStyle = FlatStyle.Flat;
    this.btnSair.ForeColor = Color.White;
    this.btnSair.Location = new Point(610, 530);
    this.btnSair.Name = "btnSair";
    this.btnSair.Size = new Size(75, 23);
    this.btnSair.TabIndex = 69;
    this.btnSair.Text = "&Sair";
    this.btnSair.UseVisualStyleBackColor = false;
    this.btnSair.Click += new EventHandler(this.btnSair_Click);
    this.txtSaida.Location = new Point(24, 127);
    this.txtSaida.Multiline = true;
    this.txtSaida.Name = "txtSaida";
    this.txtSaida.ReadOnly = true;
    this.txtSaida.ScrollBars = ScrollBars.Vertical;
    this.txtSaida.Size = new Size(742, 349);
    this.txtSaida.TabIndex = 68;
    this.label3.AutoSize = true;
    this.label3.ForeColor = Color.Black;
    this.label3.Location = new Point(12, 111);
    this.label3.Name = "label3";
    this.label3.Size = new Size(36, 13);
    this.label3.TabIndex = 67;
    this.label3.Text = "Saída";
    this.radioButton2.AutoSize = true;
    this.radioButton2.FlatStyle = FlatStyle.Flat;
    this.radioButton2.Location = new Point(153, 76);
    this.radioButton2.Name = "radioButton2";
    this.radioButton2.Size = new Size(119, 17);
    this.radioButton2.TabIndex = 77;
    this.radioButton2.Text = "Previdência Privada";
    this.radioButton2.UseVisualStyleBackColor = true;
    this.radioButton1.AutoSize = true;
    this.radioButton1.Checked = true;
    this.radioButton1.FlatStyle = FlatStyle.Flat;
    this.radioButton1.Location = new Point(19, 76);
    this.radioButton1.Name = "radioButton1";
    this.radioButton1.Size = new Size(128, 17);
    this.radioButton1.TabIndex = 76;
    this.radioButton1.TabStop = true;
    this.radioButton1.Text = "Movimento Financeiro";
    this.radioButton1.UseVisualStyleBackColor = true;
    this.label4.AutoSize = true;
    this.label4.ForeColor = Color.Black;
    this.label4.Location = new Point(7, 58);
    this.label4.Name = "label4";
    this.label4.Size = new Size(28, 13);
    this.label4.TabIndex = 75;
    this.label4.Text = "Tipo";
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(778, 560);
    this.Controls.Add(this.radioButton2);
    this.Controls.Add(this.radioButton1);
    this.Controls.Add(this.label4);
    this.Controls.Add(this.progressBar);
    this.Controls.Add(this.lblProcess);
    this.Controls.Add(this.label1);
    this.Controls.Add(this.pictureBox10);
    this.Controls.Add(this.btnImportar);
    this.Controls.Add(this.btnSair);
    this.Controls.Add(this.txtSaida);
    this.Controls.Add(this.label3);
    this.Controls.Add(this.btnBusca);
    this.Controls.Add(this.txtArquivo);
    this.Controls.Add(this.label2);
    this.FormBorderStyle = FormBorderStyle.FixedSingle;
    this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = nameof (view_importar_elvolix);
    this.StartPosition = FormStartPosition.CenterScreen;
    this.Text = "Importar CSV Elvolix";
    this.Load += new EventHandler(this.view_importar_elvolix_Load);
    ((ISupportInitialize) this.pictureBox10).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
