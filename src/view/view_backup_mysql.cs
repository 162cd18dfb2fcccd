/*
 * Exports twenty-one database tables to semicolon-separated files in a folder the user picks. The
 * folder button fills the read-only path box through a folder dialog. The run button turns that
 * path into a SQL string literal and issues one SELECT ... INTO OUTFILE per table, in a fixed
 * order, through a single Conexao instance, then reports completion. Each file is named after its
 * table.
 */
using System;
using System.Windows.Forms;

namespace efinanceira.view
{
    public partial class view_backup_mysql : Form
    {   
        public view_backup_mysql()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a confirmed selection replaces the path, so cancelling keeps the previous text.
        /// Because txtLog is disabled, this dialog is the only way the path gets set on this form.
        /// </summary>
        private void btnLog_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = true;
            DialogResult result = folderBrowserDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                txtLog.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void btnExecutar_Click(object sender, EventArgs e)
        {
            // One connection object serves every export in turn.
            classe.Conexao funcBD = new classe.Conexao();

            // Backslashes become forward slashes because MySQL reads a backslash in a string
            // literal as an escape, and single quotes are doubled so the path stays inside the
            // quotes. Example: C:\dados\bk becomes C:/dados/bk, which gives
            // C:/dados/bk/abertura.csv below. An empty path yields /abertura.csv.
            string diretorio = txtLog.Text.Replace("\\","/").Replace("'", "''");
            string sql = "";

            // The MySQL server writes INTO OUTFILE files, so the folder is resolved on the
            // server's host, and MySQL refuses to overwrite a file that already exists. Each row
            // becomes one line, with its fields separated by semicolons.
            sql = "SELECT * FROM abertura INTO OUTFILE '"+diretorio+"/abertura.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM aplicacao INTO OUTFILE '" + diretorio + "/aplicacao.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM beneficio INTO OUTFILE '" + diretorio + "/beneficio.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM cambio INTO OUTFILE '" + diretorio + "/cambio.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM controle INTO OUTFILE '" + diretorio + "/controle.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM declarado INTO OUTFILE '" + diretorio + "/declarado.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM declarante INTO OUTFILE '" + diretorio + "/declarante.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM fechamento INTO OUTFILE '" + diretorio + "/fechamento.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM intermediario INTO OUTFILE '" + diretorio + "/intermediario.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM layouts INTO OUTFILE '" + diretorio + "/layouts.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM lote INTO OUTFILE '" + diretorio + "/lote.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM movimento INTO OUTFILE '" + diretorio + "/movimento.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM pagacumulado INTO OUTFILE '" + diretorio + "/pagacumulado.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM patrocinado INTO OUTFILE '" + diretorio + "/patrocinado.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM permissao INTO OUTFILE '" + diretorio + "/permissao.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM portabilidade INTO OUTFILE '" + diretorio + "/portabilidade.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM previdencia INTO OUTFILE '" + diretorio + "/previdencia.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM proprietario INTO OUTFILE '" + diretorio + "/proprietario.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM protocolo INTO OUTFILE '" + diretorio + "/protocolo.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM rastro INTO OUTFILE '" + diretorio + "/rastro.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            sql = "SELECT * FROM resgate INTO OUTFILE '" + diretorio + "/resgate.csv' FIELDS TERMINATED BY ';' LINES TERMINATED BY '\n'";
            funcBD.executeCommand(sql);

            // Shown once the last of the twenty-one export calls returns.
            MessageBox.Show("Processo finalizado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
