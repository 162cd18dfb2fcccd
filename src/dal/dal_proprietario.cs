/*
 * Saves and deletes proprietario rows, each tied to a declarant and a declared record, using MySQL
 * statements built as text with escaped, single-quoted values. Before an insert ("G") or update
 * ("A") it searches for another row with the same numni. If one exists, it shows a Windows Forms
 * error and returns -1 without writing. Placeholders mix p_ and @ prefixes, and all of them are
 * replaced as plain text. ExcluirDados deletes by Id.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_proprietario
    {
        classe.Conexao conn = new classe.Conexao();
        classe.funcoes funn = new classe.funcoes();

        /// <summary>
        /// Null becomes an empty string, so unset DTO fields are stored as '' rather than NULL.
        /// </summary>
        private static string Escapar(object valor)
        {
            return valor == null ? "" : MySqlHelper.EscapeString(valor.ToString());
        }

        /// <summary>
        /// Returns -1 for an unknown status or a duplicate numni; otherwise it returns
        /// executeCommand's result.
        /// </summary>
        public int InserirDados(dto.dto_proprietario dto, string status_aux)
        {
            int recordid = -1;

            //verifica se o NI já existe, a nao ser que seja alteraca e o id seja o mesmo
            string txt_check_cpf = "";

            if (status_aux == "G")
            {
                // On insert the numni search covers only the same id_declarado, so the same number
                // can exist under a different declared record. The id <> p_id term leaves out the
                // DTO's own Id.
                string sql_check_cpf = "SELECT id from proprietario WHERE numni = p_ni AND id <> p_id and id_declarado = p_decla";
                sql_check_cpf = sql_check_cpf.Replace("p_ni", "'" + Escapar(dto.Numni) + "'");
                sql_check_cpf = sql_check_cpf.Replace("p_id", "'" + Escapar(dto.Id) + "'");
                sql_check_cpf = sql_check_cpf.Replace("p_decla", "'" + Escapar(dto.Id_declarado) + "'");

                txt_check_cpf = conn.executeQueryComStringRetorno(sql_check_cpf);
                // Any non-empty text returned counts as a match.
                if (txt_check_cpf != "")
                {
                    System.Windows.Forms.MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return -1;
                }
                string sql = "INSERT into proprietario (codigo,id_declarante,id_declarado,nome_declarado,tpni,numni,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac,reporta,tpprop,motivo,tpnome,inddecpropcrs) " +
                    "VALUES (p_codigo,p_pk,p_yiddecla,p_ynomdecla,p_tp,p_ni,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac,p_report,@tpprop,@motivo,@tpnome,@inddecpropcrs)";

                // Each placeholder is replaced as a plain substring, so a name that occurred
                // inside another would corrupt the longer one; for example, adding p_n next to
                // p_ni would overwrite the start of p_ni. The current names do not overlap.
                sql = sql.Replace("p_codigo", "'" + Escapar(dto.Codigo) + "'");
                sql = sql.Replace("p_pk", "'" + Escapar(dto.Id_declarante) + "'");
                sql = sql.Replace("p_yiddecla", "'" + Escapar(dto.Id_declarado) + "'");
                sql = sql.Replace("p_ynomdecla", "'" + Escapar(dto.Nome_declarado) + "'");
                sql = sql.Replace("p_tp", "'" + Escapar(dto.Tpni) + "'");
                sql = sql.Replace("p_ni", "'" + Escapar(dto.Numni) + "'");
                sql = sql.Replace("p_numnif", "'" + Escapar(dto.Numnif) + "'");
                sql = sql.Replace("p_paisnif", "'" + Escapar(dto.Paisnif) + "'");
                sql = sql.Replace("p_nom", "'" + Escapar(dto.Nome) + "'");
                // Dtnasc goes in as whatever text its ToString() yields. No date formatting is
                // applied here, unlike the Data_hora handling in dal_rastro.
                sql = sql.Replace("p_nasc", "'" + Escapar(dto.Dtnasc) + "'");
                sql = sql.Replace("p_end", "'" + Escapar(dto.Endereco) + "'");
                sql = sql.Replace("p_paend", "'" + Escapar(dto.Paisend) + "'");
                sql = sql.Replace("p_pare", "'" + Escapar(dto.Paisres) + "'");
                sql = sql.Replace("p_panac", "'" + Escapar(dto.Paisnac) + "'");
                sql = sql.Replace("p_report", "'" + Escapar(dto.Reportavel) + "'");
                sql = sql.Replace("@tpprop", "'" + Escapar(dto.Tpprop) + "'");
                sql = sql.Replace("@motivo", "'" + Escapar(dto.Motivo) + "'");
                sql = sql.Replace("@tpnome", "'" + Escapar(dto.Tpnome) + "'");
                sql = sql.Replace("@inddecpropcrs", "'" + Escapar(dto.Inddecpropcrs) + "'");

                recordid = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                // On update the numni search covers all rows regardless of id_declarado, so a
                // number used under any declared record blocks the change. Only the edited row
                // itself is left out.
                string sql_check_cpf = "SELECT id from proprietario WHERE numni = p_ni AND id <> p_id";
                sql_check_cpf = sql_check_cpf.Replace("p_ni", "'" + Escapar(dto.Numni) + "'");
                sql_check_cpf = sql_check_cpf.Replace("p_id", "'" + Escapar(dto.Id) + "'");

                txt_check_cpf = conn.executeQueryComStringRetorno(sql_check_cpf);
                if (txt_check_cpf != "")
                {
                    System.Windows.Forms.MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return -1;
                }

                string sql = "UPDATE proprietario set codigo = p_codigo, id_declarante = p_pk,id_declarado = p_yiddecla, nome_declarado = p_ynomdecla,tpni = p_tp, numni = p_ni, numnif = p_numnif, paisnif = p_paisnif, nome = p_nom, dtnasc = p_nasc, endereco = p_end,paisend = p_paend, paisres  = p_pare,  paisnac = p_panac, reporta = p_report, tpprop = @tpprop, motivo = @motivo, tpnome = @tpnome, inddecpropcrs = @inddecpropcrs WHERE id = p_id";

                // p_id is substituted first and serves only the WHERE clause, selecting the row
                // with dto.Id.
                sql = sql.Replace("p_id", "'" + Escapar(dto.Id) + "'");
                sql = sql.Replace("p_codigo", "'" + Escapar(dto.Codigo) + "'");
                sql = sql.Replace("p_pk", "'" + Escapar(dto.Id_declarante) + "'");
                sql = sql.Replace("p_yiddecla", "'" + Escapar(dto.Id_declarado) + "'");
                sql = sql.Replace("p_ynomdecla", "'" + Escapar(dto.Nome_declarado) + "'");
                sql = sql.Replace("p_tp", "'" + Escapar(dto.Tpni) + "'");
                sql = sql.Replace("p_ni", "'" + Escapar(dto.Numni) + "'");
                sql = sql.Replace("p_numnif", "'" + Escapar(dto.Numnif) + "'");
                sql = sql.Replace("p_paisnif", "'" + Escapar(dto.Paisnif) + "'");
                sql = sql.Replace("p_nom", "'" + Escapar(dto.Nome) + "'");
                sql = sql.Replace("p_nasc", "'" + Escapar(dto.Dtnasc) + "'");
                sql = sql.Replace("p_end", "'" + Escapar(dto.Endereco) + "'");
                sql = sql.Replace("p_paend", "'" + Escapar(dto.Paisend) + "'");
                sql = sql.Replace("p_pare", "'" + Escapar(dto.Paisres) + "'");
                sql = sql.Replace("p_panac", "'" + Escapar(dto.Paisnac) + "'");
                sql = sql.Replace("p_report", "'" + Escapar(dto.Reportavel) + "'");
                sql = sql.Replace("@tpprop", "'" + Escapar(dto.Tpprop) + "'");
                sql = sql.Replace("@motivo", "'" + Escapar(dto.Motivo) + "'");
                sql = sql.Replace("@tpnome", "'" + Escapar(dto.Tpnome) + "'");
                sql = sql.Replace("@inddecpropcrs", "'" + Escapar(dto.Inddecpropcrs) + "'");

                recordid = conn.executeCommand(sql);
            }

            return recordid;
        }

        /// <summary>
        /// Deletes the proprietario rows whose id equals dto.Id. Only this table is touched.
        /// </summary>
        public int ExcluirDados(dto.dto_proprietario dto)
        {
            int recordid = -1;
            string sql = "DELETE from proprietario WHERE id = p_id";
            sql = sql.Replace("p_id", "'" + Escapar(dto.Id) + "'");
            recordid = conn.executeCommand(sql);

            return recordid;
        }
    }
}
