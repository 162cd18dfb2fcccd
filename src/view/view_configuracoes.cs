/*
 * Loads and saves one declarant's settings row in the configuracoes table, keyed by id_declarante.
 * The caller must set id_declarante and cnpj_declarante before the form loads, because the Load
 * handler reads both. On load, the row's columns fill the form's controls, and the two password
 * columns pass through crypt.Decrypt. On save, the controls are gathered into named parameters
 * that either update the existing row or insert a new one.
 */
using System;
using System.Data;
using System.Windows.Forms;

using efinanceira.classe;

namespace efinanceira.view
{
    public partial class view_configuracoes : Form
    {
        /// <summary>
        /// Key used by both the load query and the save, so it must be set before the form is
        /// shown.
        /// </summary>
        public string id_declarante;
        /// <summary>
        /// Only used to build the label text at load.
        /// </summary>
        public string cnpj_declarante;

        private Conexao conn = new Conexao();
        private Crypt crypt = new Crypt();

        public view_configuracoes()
        {
            InitializeComponent();
        }

        private void view_configuracoes_Load(object sender, EventArgs e)
        {
            lblDeclarante.Text = "CNPJ Declarante : " + cnpj_declarante;
            // Index 0 gives both combos a default; if a stored row is found below, its text is
            // assigned over it.
            cboCertificado.SelectedIndex = 0;
            cboTpGeraId.SelectedIndex = 0;

            DataTable dt = conn.executeQueryParametros("Select certificado, logs, tpgeraid, idseq, idmisto, pathcert, passcert, localretxml, localgeraxml, tipo_db, schema_db, servidor_db, usuario, senha, servidor_app, lgpd, pathimport from configuracoes where id_declarante = @id", "@id", id_declarante);
            // With no stored row, every control keeps its designer value and the first combo items
            // stay selected.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                cboCertificado.Text = row["certificado"].ToString();
                txtLogs.Text = row["logs"].ToString();
                cboTpGeraId.Text = row["tpgeraid"].ToString();
                txtIdSeq.Text = row["idseq"].ToString();
                txtIdMisto.Text = row["idmisto"].ToString();
                txtPathCert.Text = row["pathcert"].ToString();
                txtPassCert.Text = crypt.Decrypt(row["passcert"].ToString());
                txtLocalRetXml.Text = row["localretxml"].ToString();
                txtLocalGeraXml.Text = row["localgeraxml"].ToString();
                cboTipoDB.Text = row["tipo_db"].ToString();
                txtSchemaDB.Text = row["schema_db"].ToString();
                txtServidorDB.Text = row["servidor_db"].ToString();
                txtUsuarioDB.Text = row["usuario"].ToString();
                txtSenhaDB.Text = crypt.Decrypt(row["senha"].ToString());
                txtServidorApp.Text = row["servidor_app"].ToString();
                // The flag is stored as "S" or "N"; any other value, including empty, leaves the
                // box unchecked.
                chkLGPD.Checked = row["lgpd"].ToString().Equals("S");
                txtPathImport.Text = row["pathimport"].ToString();
            }
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            // The array alternates parameter names and values. Both the update and the insert
            // statements use the same names, so one array serves either branch. Text box values
            // are trimmed but combo texts are not, and an empty password is stored as an empty
            // string instead of being passed to crypt.Encrypt.
            object[] parametros = {
                "@id_declarante", id_declarante,
                "@certificado", cboCertificado.Text,
                "@logs", txtLogs.Text.Trim(),
                "@tpgeraid", cboTpGeraId.Text,
                "@idseq", txtIdSeq.Text.Trim(),
                "@idmisto", txtIdMisto.Text.Trim(),
                "@pathcert", txtPathCert.Text.Trim(),
                "@passcert", txtPassCert.Text.Equals("") ? "" : crypt.Encrypt(txtPassCert.Text),
                "@localretxml", txtLocalRetXml.Text.Trim(),
                "@localgeraxml", txtLocalGeraXml.Text.Trim(),
                "@tipo_db", cboTipoDB.Text,
                "@schema_db", txtSchemaDB.Text.Trim(),
                "@servidor_db", txtServidorDB.Text.Trim(),
                "@usuario", txtUsuarioDB.Text.Trim(),
                "@senha", txtSenhaDB.Text.Equals("") ? "" : crypt.Encrypt(txtSenhaDB.Text),
                "@servidor_app", txtServidorApp.Text.Trim(),
                "@lgpd", chkLGPD.Checked ? "S" : "N",
                "@pathimport", txtPathImport.Text.Trim() };

            string sql;
            // Any existing row for the declarant selects the update; otherwise a new row is
            // inserted with the same columns.
            if (conn.executeQueryParametros("Select id from configuracoes where id_declarante = @id", "@id", id_declarante).Rows.Count > 0)
            {
                sql = "Update configuracoes set certificado = @certificado, logs = @logs, tpgeraid = @tpgeraid, idseq = @idseq, idmisto = @idmisto, pathcert = @pathcert, passcert = @passcert, " +
                      "localretxml = @localretxml, localgeraxml = @localgeraxml, tipo_db = @tipo_db, schema_db = @schema_db, servidor_db = @servidor_db, usuario = @usuario, senha = @senha, " +
                      "servidor_app = @servidor_app, lgpd = @lgpd, pathimport = @pathimport where id_declarante = @id_declarante";
            }
            else
            {
                sql = "Insert into configuracoes (id_declarante, certificado, logs, tpgeraid, idseq, idmisto, pathcert, passcert, localretxml, localgeraxml, tipo_db, schema_db, servidor_db, usuario, senha, servidor_app, lgpd, pathimport) " +
                      "Values (@id_declarante, @certificado, @logs, @tpgeraid, @idseq, @idmisto, @pathcert, @passcert, @localretxml, @localgeraxml, @tipo_db, @schema_db, @servidor_db, @usuario, @senha, @servidor_app, @lgpd, @pathimport)";
            }

            // A positive affected-row count counts as success and closes the form. Zero shows the
            // error and keeps the form open, so the user's edits remain for another try.
            if (conn.executeCommandParametros(sql, parametros) > 0)
            {
                MessageBox.Show("Parâmetros gravados com sucesso.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else
            {
                MessageBox.Show("Erro ao gravar os parâmetros.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes without writing, so any unsaved edits are discarded.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
