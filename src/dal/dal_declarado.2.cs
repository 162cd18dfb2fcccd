/*
 * Writes and removes rows of the declarado table. InserirDados takes a dto_declarado and a status
 * code. "G" runs a duplicate-NI check and then an INSERT. "A" runs the same check and then an
 * UPDATE by id. Any other code leaves the result at -1. Every value is escaped and quoted by Aspas
 * before it replaces a placeholder token in the statement text. ExcluirDados deletes the row and,
 * only when that delete reports affected rows, removes the movimento, proprietario, cambio and
 * previdencia data tied to it.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;
using MySql.Data.MySqlClient;


namespace efinanceira.dal
{
    public class dal_declarado
    {

        private Conexao conn = new Conexao();
        private funcoes funn = new funcoes();

        /// <summary>
        /// Turns a value into a quoted MySQL string literal: null becomes the empty literal '', and
        /// MySqlHelper.EscapeString escapes characters such as quotes and backslashes inside the
        /// value.
        /// </summary>
        private static string Aspas(string valor)
        {
            return "'" + MySqlHelper.EscapeString(valor ?? "") + "'";
        }
       
        /// <summary>
        /// Returns Conexao.executeCommand's result for the statement run. It returns -1 when the NI
        /// is already taken or when status_aux is neither "G" nor "A". On a duplicate it shows a
        /// stop-icon message box before returning, so this method talks to the user as well as to
        /// the database.
        /// </summary>
        public int InserirDados(dto_declarado dto, string status_aux)
        {
            int s1 = -1;
            string x1 = "";
            string sql = "";
            if (status_aux == "G")
            {
                // A non-empty result means the NI is already used. Uniqueness is per declarante
                // only, so the same NI under another id_declarante passes.
                sql = "SELECT id from declarado WHERE numni = p_ni AND id <> p_id and id_declarante = p_decla";
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_decla", Aspas(dto.Id_declarante));
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }

                // Each token is replaced by plain substring search, so no token may occur inside
                // another. A new token named p_n, for example, would also hit p_ni, p_nom and
                // p_nasc.
                sql = "INSERT into declarado (codigo,id_declarante,nome_declarante,tpni,numni,tpdecla,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac) VALUES (p_codigo,p_iddec,p_decnom,p_tp,p_ni,p_fatc,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac)";

                // Nome and Endereco are overwritten on the caller's dto with the output of both
                // funcoes helpers, so after the call the caller holds the values that were
                // written.
                dto.Nome = funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Nome, true));
                dto.Endereco = funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Endereco, true));

                sql = sql.Replace("p_codigo", Aspas(dto.Codigo));
                sql = sql.Replace("p_iddec", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_decnom", Aspas(dto.Nome_declrante));
                sql = sql.Replace("p_tp", Aspas(dto.Tpni));
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_fatc", Aspas(dto.Tpdeclarado));
                sql = sql.Replace("p_numnif", Aspas(dto.Numnif));
                sql = sql.Replace("p_paisnif", Aspas(dto.Paisnif));
                sql = sql.Replace("p_nom", Aspas(dto.Nome));
                sql = sql.Replace("p_nasc", Aspas(dto.Dtnasc));
                sql = sql.Replace("p_end", Aspas(dto.Endereco));
                sql = sql.Replace("p_paend", Aspas(dto.Paisend));
                sql = sql.Replace("p_pare", Aspas(dto.Paisres));
                sql = sql.Replace("p_panac", Aspas(dto.Paisnac));
                s1 = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                // Same duplicate rule as the insert branch. Here the id <> test keeps the record
                // being edited from matching itself when its NI is unchanged.
                sql = "SELECT id from declarado WHERE numni = p_ni AND id <> p_id and id_declarante = p_decla";
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_decla", Aspas(dto.Id_declarante));
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }


                sql = "UPDATE declarado set codigo = p_codigo, id_declarante = p_decid, nome_declarante = p_decnom,tpni = p_tp, numni = p_ni, tpdecla = p_fatc, numnif = p_numnif, paisnif = p_paisnif, nome = p_nom, dtnasc = p_nasc, endereco = p_end,paisend = p_paend, paisres  = p_pare,  paisnac = p_panac WHERE id = p_id";
                dto.Nome = funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Nome, true));
                dto.Endereco = funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Endereco, true));   
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_codigo", Aspas(dto.Codigo));
                sql = sql.Replace("p_decid", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_decnom", Aspas(dto.Nome_declrante));
                sql = sql.Replace("p_tp", Aspas(dto.Tpni));
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_fatc", Aspas(dto.Tpdeclarado));
                sql = sql.Replace("p_numnif", Aspas(dto.Numnif));
                sql = sql.Replace("p_paisnif", Aspas(dto.Paisnif));
                sql = sql.Replace("p_nom", Aspas(dto.Nome));
                sql = sql.Replace("p_nasc", Aspas(dto.Dtnasc));
                sql = sql.Replace("p_end", Aspas(dto.Endereco));
                sql = sql.Replace("p_paend", Aspas(dto.Paisend));
                sql = sql.Replace("p_pare", Aspas(dto.Paisres));
                sql = sql.Replace("p_panac", Aspas(dto.Paisnac));
                s1 = conn.executeCommand(sql);
            }
            return (s1);
        }

        /// <summary>
        /// Returns executeCommand's result for the main delete. The dependent deletes below run
        /// only when that value is above zero, so an unknown id leaves related tables untouched;
        /// their own results are not checked.
        /// </summary>
        public int ExcluirDados(dto_declarado dto)
        {
            int s1 = -1;
            string sql = "DELETE from declarado WHERE id = p_id";
            sql = sql.Replace("p_id", Aspas(dto.Id));
            s1 = conn.executeCommand(sql);
            if (s1 > 0)
            {
                /*Exlcui os movimentos do registro deletado*/
                /*E os pagamentos acumulados*/
                sql = "Select id from movimento where id_declarado = " + Aspas(dto.Id);
                // The movimento id is read before the movimento rows are deleted, because after
                // that delete this lookup would find nothing to pass to pagacumulado. The returned
                // id is spliced into the next statement without quotes.
                string old = conn.executeQueryComStringRetorno(sql);
                if (!(old.Equals("")))
                {
                    sql = "DELETE FROM pagacumulado WHERE id_movimento = " + old;
                    conn.executeCommand(sql);
                }                
                sql = "DELETE from movimento WHERE id_declarado = " + Aspas(dto.Id);
                conn.executeCommand(sql);
                sql = "DELETE from proprietario WHERE id_declarado = " + Aspas(dto.Id);
                conn.executeCommand(sql);
                sql = "DELETE from cambio WHERE id_declarado = " + Aspas(dto.Id);
                conn.executeCommand(sql);

                // Same order for previdencia: its id is read first, so the rows keyed by
                // id_previdencia can be removed before the previdencia row itself.
                sql = "Select id from previdencia where id_declarado = " + Aspas(dto.Id);
                string old2 = conn.executeQueryComStringRetorno(sql);
                if (!(old2.Equals("")))
                {
                    sql = "DELETE from aplicacao WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", old2);
                    conn.executeCommand(sql);
                    sql = "DELETE from resgate WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", old2);
                    conn.executeCommand(sql);
                    sql = "DELETE from beneficio WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", old2);
                    conn.executeCommand(sql);
                    sql = "DELETE from portabilidade WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", old2);
                    conn.executeCommand(sql);
                }
                sql = "DELETE from previdencia WHERE id_declarado = " + Aspas(dto.Id);
                conn.executeCommand(sql);
            }
            return (s1);
        }
    }
}
