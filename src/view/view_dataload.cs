/*
 * Windows Forms screen that lets the user pick a layout and a CSV file, then creates a timestamped
 * file in a DATALOAD folder beside the executable and asks MySQL to bulk-load that file into
 * efinanceira.declarado with LOAD DATA INFILE. The Execute handler validates both fields and opens
 * a writer and FileInfo for the new file, then hands control to DataLoadExecute, which closes the
 * writer and calls DataLoadMySql. Progress is appended to the static saidaTela log and copied into
 * the console-style text box after each stage. Most fields are static, so every instance of the
 * form shares them and they keep their values between runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace efinanceira.view
{
    public class view_dataload : Form
    {
        /// <summary>
        /// Output file name with a leading backslash, so it is appended directly to folder to form
        /// the full path.
        /// </summary>
        public static string arquivoEscrita = "";
        public static string arquivoLeitura = "";
        public static string id_declarante = "";
        public static string nome_declarante = "";
        public string idDeclarante = "";
        public string NomeDeclarante = "";
       
        public static long countEntrada = 0;
        public static long countSaida = 0;
        public static long countThread = 0;
        public static classe.funcoes funn = new classe.funcoes();

        public static System.Text.StringBuilder DataLoadDeclarado = new System.Text.StringBuilder();  
        public static List<Thread> listaThread = new List<Thread>();
        /// <summary>
        /// Recreated on each DataLoadExecute call; IniciaProcesso waits for it to be empty.
        /// </summary>
        public static Queue<string> linhas;
        public static StreamWriter TW;
        public static object locker = new object();

        private string appPath = Application.StartupPath;
        private string folder = "";
        
        public static FileInfo fileInfo = null;
        public static string saidaTela = "";

        /// <summary>
        /// Win32 ShowWindow; DataLoadExecute passes 3, which is SW_MAXIMIZE.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, int cmdShow);
        private Label label1;
        private TextBox txtLayout;
        private Button btnPesqLayout;
        private TextBox txtIdDataLoad;
        private TextBox txtCSV;
        private Label label2;
        private Button btnPesqCSV;
        private Label label3;
        private TextBox txtSaida;
        private Button btnSair;
        private Button btnExecutar;
        private IContainer components = null;

        /// <summary>
        /// CreateDirectory also succeeds when the folder already exists, so the check only skips a
        /// redundant call.
        /// </summary>
        public view_dataload()
        {
            InitializeComponent();
            folder = appPath + @"\" + "DATALOAD";
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }
       
        /// <summary>
        /// Shows the layout picker modally and copies its returned name and id once it closes; an
        /// empty name makes Execute refuse to run.
        /// </summary>
        private void btnPesqLayout_Click(object sender, EventArgs e)
        {
            view_layouts f = new view_layouts();
            f.ShowDialog();
            this.txtLayout.Text = f.nomeRet;
            this.txtIdDataLoad.Text = f.idRet;
        }
        private void btnPesqCSV_Click(object sender, EventArgs e)
        {
            var pesqArquivo = new System.Windows.Forms.OpenFileDialog();
            pesqArquivo.Filter = "CSV Files (*.csv)|*.csv";
            pesqArquivo.FilterIndex = 0;
            pesqArquivo.DefaultExt = "csv";

            if (pesqArquivo.ShowDialog() == DialogResult.OK)
            {
                // The extension is checked again, case-insensitively, because the dialog filter
                // does not stop the user typing another name; on a mismatch the field is cleared.
                if (!string.Equals(Path.GetExtension(pesqArquivo.FileName), ".csv", StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("O tipo de arquivo selecionado não é suportado. Você deve selecionar um CSV.", "Tipo inválido de arquivo.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtCSV.Text = "";
                    return;
                }
                else
                {
                    txtCSV.Text = pesqArquivo.FileName;
                }
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
       
        private void btnExecutar_Click(object sender, EventArgs e)
        {
            string Layout = txtLayout.Text;
            // This local hides the static arquivoLeitura field; the static is assigned later in
            // DataLoadExecute.
            string arquivoLeitura = txtCSV.Text;

            if (Layout.Equals(""))
            {
                MessageBox.Show("Por favor informe o layout.", "Atenção!!!", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
                if (arquivoLeitura.Equals(""))
                {
                    MessageBox.Show("Por favor informe o arquivo CSV a ser importado.", "Atenção!!!", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    // The name comes from the current time with '/' and ':' removed, so its form
                    // follows the current culture's date format and any space in that format stays
                    // in the name. Two runs in the same second get the same name, and the writer
                    // overwrites the earlier file.
                    arquivoEscrita = @"\dataload_" + DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".csv";
                    TW = new StreamWriter(folder + arquivoEscrita); 
                    // Same path as TW, kept for the IsFileLocked and verifyFile checks.
                    fileInfo = new FileInfo(folder + arquivoEscrita);
                    DataLoadExecute(arquivoLeitura);
                }
        }

        /// <summary>
        /// Runs on the UI thread, so the message loop is blocked until it returns; each Refresh
        /// forces the text box to repaint between stages.
        /// </summary>
        private void DataLoadExecute(string arquivo)
        {
            arquivoLeitura = arquivo;

            saidaTela = saidaTela + "DON'T CLOSE THE PROCESS, WAITING FOR TERMINATE..." + DateTime.Now.ToString() + Environment.NewLine;
            saidaTela = saidaTela + "START CREATE DATALOAD......: " + DateTime.Now.ToString() + Environment.NewLine;
            saidaTela = saidaTela + "CALL GC COLLECT.....: " + DateTime.Now.ToString() + Environment.NewLine;
            
            txtSaida.Text = saidaTela;
            txtSaida.Refresh();
            GC.Collect();            

            id_declarante = idDeclarante;
            nome_declarante = NomeDeclarante;

            linhas = new Queue<string>();
            Process currentProcess = Process.GetCurrentProcess();
            // Acts on the process's main window, which may be a different form from this one.
            ShowWindow(currentProcess.MainWindowHandle, 3);            
            // Closing flushes the writer and releases the output file before the server is asked
            // to read it.
            TW.Close();

            saidaTela = saidaTela + "FINISH CREATE DATALOAD.....: " + DateTime.Now.ToString() + Environment.NewLine;
            saidaTela = saidaTela + "START DATALOAD IN MYSQL.....: " + DateTime.Now.ToString() + Environment.NewLine;

            txtSaida.Text = saidaTela;
            txtSaida.Refresh();

            DataLoadMySql(folder + arquivoEscrita);

            saidaTela = saidaTela + "FINISH DATALOAD IN MYSQL.....: " + DateTime.Now.ToString() + Environment.NewLine;
            saidaTela = saidaTela + "FINISH ALL PROCESS.....: " + DateTime.Now.ToString() + Environment.NewLine;

            txtSaida.Text = saidaTela;
            txtSaida.Refresh();
        }

        public void DataLoadMySql(string arquivo)
        {
            try
            {
              classe.Conexao conexaoMySql = new classe.Conexao();

              // Doubles backslashes and escapes single quotes so the path survives as a MySQL
              // string literal, e.g. C:\app\DATALOAD\x.csv becomes C:\\app\\DATALOAD\\x.csv; a
              // null path becomes an empty literal.
              string caminho = (arquivo ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
              // LOAD DATA INFILE without LOCAL reads the file from the MySQL server host,
              // splitting fields on ';' and using the default line terminator.
              string par = "LOAD DATA INFILE '" + caminho + "' " +
                            "INTO TABLE efinanceira.declarado " +
                            "FIELDS TERMINATED BY ';'";
             
              conexaoMySql.executeCommand(par);
            }
            catch (Exception)
            {
                // The exception detail is dropped; DataLoadExecute still appends its finish lines
                // after this returns.
                saidaTela = saidaTela + "ERROR PROCESS DATALOAD IN MYSQL.....: " + DateTime.Now.ToString() + Environment.NewLine;
                txtSaida.Text = saidaTela;
                txtSaida.Refresh();
            }
        }

        //Metodo Reservado.      
        private static void IniciaProcesso()
        {
            // Waits 10 seconds, then loops until other threads have drained linhas, and only then
            // closes the writer.
            Thread.Sleep(10000);
            while (linhas.Count > 0)
            {
            }
            TW.Close();
        }

        private static void VerificaThread()
        {
            Console.WriteLine("READ THREAD ALIVE : " + DateTime.Now.ToString());
            // Keeps scanning until every tracked thread has finished and been removed from
            // listaThread.
            while (listaThread.Count > 0)
            {
                for (int i = 0; i < listaThread.Count; i++)
                {
                    if (listaThread[i].IsAlive == false)
                        listaThread.RemoveAt(i);
                }
            }
                        
            Console.WriteLine("LINES WRITES : " + countSaida.ToString());
            clearVariable();
            GC.Collect();
            // After a 100-second wait the writer is closed and the method blocks on a console key
            // press.
            Thread.Sleep(100000);
            TW.Close();
            Console.WriteLine("PROCESS FINISH : " + DateTime.Now.ToString());
            Console.ReadKey();
        }

        public static void verifyFile()
        {
            // Polls every 100 seconds until the output file can be opened exclusively.
            while (IsFileLocked(fileInfo))
            {
                Thread.Sleep(100000);
            }
        }

        /// <summary>
        /// Returns true whenever the read open throws IOException, which covers sharing violations
        /// and also a missing file, since FileNotFoundException derives from IOException.
        /// </summary>
        public static bool IsFileLocked(string file)
        {
            try
            {
                using (File.OpenRead(file))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }
        public static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;
            try
            {
                // FileShare.None fails if any other handle is open on the file, so any reader or
                // writer counts as a lock; a missing file also reports true.
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return false;
        }

        /// <summary>
        /// Resets the shared thread list and input counter and sets locker to null, so a later lock
        /// on locker throws ArgumentNullException until it is reassigned; countSaida is not reset.
        /// </summary>
        private static void clearVariable() 
        {
            listaThread.Clear();
            locker = null;          
            countEntrada = 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(view_dataload));
            this.label1 = new Label();
            this.txtLayout = new TextBox();
            this.btnPesqLayout = new Button();
            this.txtIdDataLoad = new TextBox();
            this.txtCSV = new TextBox();
            this.label2 = new Label();
            this.btnPesqCSV = new Button();
            this.label3 = new Label();
            this.txtSaida = new TextBox();
            this.btnSair = new Button();
            this.btnExecutar = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Layout de Leitura";
            this.txtLayout.Enabled = false;
            this.txtLayout.Location = new System.Drawing.Point(8, 25);
            this.txtLayout.Name = "txtLayout";
            this.txtLayout.Size = new System.Drawing.Size(570, 20);
            this.txtLayout.TabIndex = 1;
            this.btnPesqLayout.FlatStyle = FlatStyle.Flat;
            this.btnPesqLayout.Image = (Image)resources.GetObject("btnPesqLayout.Image");
            this.btnPesqLayout.Location = new System.Drawing.Point(584, 23);
            this.btnPesqLayout.Name = "btnPesqLayout";
            this.btnPesqLayout.Size = new System.Drawing.Size(31, 23);
            this.btnPesqLayout.TabIndex = 9;
            this.btnPesqLayout.UseVisualStyleBackColor = true;
            this.btnPesqLayout.Click += new System.EventHandler(this.btnPesqLayout_Click);
            this.txtIdDataLoad.Enabled = false;
            this.txtIdDataLoad.Location = new System.Drawing.Point(8, 400);
            this.txtIdDataLoad.Name = "txtIdDataLoad";
            this.txtIdDataLoad.Size = new System.Drawing.Size(22, 20);
            this.txtIdDataLoad.TabIndex = 10;
            this.txtIdDataLoad.Visible = false;
            this.txtCSV.Enabled = false;
            this.txtCSV.Location = new System.Drawing.Point(8, 70);
            this.txtCSV.Name = "txtCSV";
            this.txtCSV.Size = new System.Drawing.Size(566, 20);
            this.txtCSV.TabIndex = 12;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Arquivo .CSV a ser importado";
            this.btnPesqCSV.FlatStyle = FlatStyle.Flat;
            this.btnPesqCSV.Image = (Image)resources.GetObject("btnPesqCSV.Image");
            this.btnPesqCSV.Location = new System.Drawing.Point(584, 68);
            this.btnPesqCSV.Name = "btnPesqCSV";
            this.btnPesqCSV.Size = new System.Drawing.Size(31, 23);
            this.btnPesqCSV.TabIndex = 13;
            this.btnPesqCSV.UseVisualStyleBackColor = true;
            this.btnPesqCSV.Click += new System.EventHandler(this.btnPesqCSV_Click);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Saída da Importação";
            this.txtSaida.BackColor = System.Drawing.Color.Black;
            this.txtSaida.ForeColor = System.Drawing.Color.Lime;
            this.txtSaida.Location = new System.Drawing.Point(8, 126);
            this.txtSaida.Multiline = true;
            this.txtSaida.Name = "txtSaida";
            this.txtSaida.Size = new System.Drawing.Size(607, 265);
            this.txtSaida.TabIndex = 15;
            this.btnSair.BackColor = System.Drawing.Color.FromArgb(227, 83, 65);
            this.btnSair.FlatStyle = FlatStyle.Flat;
            this.btnSair.ForeColor = System.Drawing.Color.White;
            this.btnSair.Location = new System.Drawing.Point(459, 397);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 17;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            this.btnExecutar.BackColor = System.Drawing.Color.FromArgb(0, 134, 81);
            this.btnExecutar.FlatStyle = FlatStyle.Flat;
            this.btnExecutar.ForeColor = System.Drawing.Color.White;
            this.btnExecutar.Location = new System.Drawing.Point(540, 397);
            this.btnExecutar.Name = "btnExecutar";
            this.btnExecutar.Size = new System.Drawing.Size(75, 23);
            this.btnExecutar.TabIndex = 16;
            this.btnExecutar.Text = "Executar";
            this.btnExecutar.UseVisualStyleBackColor = false;
            this.btnExecutar.Click += new System.EventHandler(this.btnExecutar_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 426);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnExecutar);
            this.Controls.Add(this.txtSaida);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnPesqCSV);
            this.Controls.Add(this.txtCSV);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtIdDataLoad);
            this.Controls.Add(this.btnPesqLayout);
            this.Controls.Add(this.txtLayout);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "view_dataload";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DataLoad MySql";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
