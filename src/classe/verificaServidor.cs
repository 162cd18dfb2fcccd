/*
 * Compares the running application's file version with a copy in a server folder. If the two
 * differ and the user agrees, it starts autoupdate.exe and exits. Executa looks up that folder for
 * id_declarante in the configuracoes table, so id_declarante must be set before the call.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace efinanceira.classe
{
    public class verificaServidor
    {
        /// <summary>
        /// Key used in the configuracoes lookup; it is empty until the caller assigns it.
        /// </summary>
        public string id_declarante = "";

        public void Executa()
        {
            string path_atual = Path.GetDirectoryName(Application.ExecutablePath);
            string path_auto_update = path_atual + "\\autoupdate.exe";
            string path_app = path_atual + "\\efinanceira.exe";
            String versionInfo = FileVersionInfo.GetVersionInfo(path_app).FileVersion;

            Conexao conec = new Conexao();
            // A null id is treated as empty. Backslashes and single quotes are doubled before the
            // value is placed inside the quoted SQL literal, so O'X becomes 'O''X'.
            string id_seguro = (id_declarante ?? "").Replace("\\", "\\\\").Replace("'", "''");
            string sql = "Select servidor_app from configuracoes where id_declarante = '" + id_seguro + "'";
            string id_decl = conec.executeQueryComStringRetorno(sql);

            // Nothing happens unless a folder was returned and it holds efinanceira.exe.
            if (!id_decl.Equals("") && File.Exists(id_decl + "/efinanceira.exe"))
            {
                string versionInfo_serv = FileVersionInfo.GetVersionInfo(id_decl + "/efinanceira.exe").FileVersion;
                // Versions are compared as strings for inequality, so any difference, whether the
                // server copy is older or newer, triggers the prompt.
                if (versionInfo_serv != versionInfo)
                {
                    if (MessageBox.Show("Versão de atualização encontrada." + Environment.NewLine + "Versão atual : " + versionInfo + Environment.NewLine + "Versão Servidor : " + versionInfo_serv + Environment.NewLine + "Deseja atualizar a aplicação agora ?",
                        "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        StringBuilder sb = new StringBuilder();
                        // Four quoted arguments are passed, in this order: current version, server
                        // version, local executable path and server executable path.
                        sb.Append('\"').Append(versionInfo).Append('\"').Append(" ").Append('\"').Append(versionInfo_serv).Append('\"').Append(" ").Append('\"').Append(path_app).Append('\"').Append(" ").Append('\"').Append(id_decl + "/efinanceira.exe").Append('\"');
                        ProcessStartInfo pInfo = new ProcessStartInfo(path_auto_update);
                        pInfo.WindowStyle = ProcessWindowStyle.Normal;
                        pInfo.Arguments = sb.ToString();
                        Process.Start(pInfo);
                        // Exit follows Start without waiting, so the updater runs while this
                        // process shuts down.
                        Application.Exit();
                    }
                }
            }
        }
    }
}
