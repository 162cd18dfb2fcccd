/*
 * Saves and deletes account holders (declarado rows) that belong to a reporting institution.
 * InserirDados inserts or updates depending on status_aux. Before either, it refuses an NI number
 * already used by another holder of the same institution. It then fills a SQL template by
 * replacing placeholder tokens with values escaped by Aspas, and runs it through the class's
 * Conexao. ExcluirDados first removes the holder's NIF, residence and nationality rows, then the
 * holder itself. Only if that delete reports rows does it go on to the movement, owner, exchange
 * and pension tables.
 */
using System;
using System.Linq;
using efinanceira.classe;
using efinanceira.dto;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace efinanceira.dal
{
    public class dal_declarado
    {
        //--------------------------------------------------
        //Classes
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();
        //--------------------------------------------------
        //Escapa e coloca entre aspas um valor da instrução SQL
        private static string Aspas(string valor)
        {
            return "'" + MySqlHelper.EscapeString(valor ?? "") + "'";
        }
        //--------------------------------------------------
        //Insere um novo registro
        public int InserirDados(dto_declarado dto, string status_aux)
        {
            int result = -1;
            string result_consulta ="";
            string sql;
            if (status_aux == "G")
            {
                // Another holder of the same declarante with this NI blocks the save. The id <>
                // clause lets an update keep its own NI, and the A branch repeats the same lookup.
                sql = "SELECT id from declarado WHERE numni = p_ni AND id <> p_id and id_declarante = p_decla";
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_decla", Aspas(dto.Id_declarante));
                // An empty string from the lookup is taken as no match; anything else counts as a
                // found id.
                result_consulta = conn.executeQueryComStringRetorno(sql);
                if (result_consulta != "")
                {
                    MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                // Placeholders are filled by plain string replacement, so no token may occur
                // inside another. The last five use an x_ prefix, which keeps p_tp and p_ni from
                // matching inside them.
                sql = "INSERT into declarado (codigo,id_declarante,nome_declarante,tpni,numni,tpdecla,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac,tppartsoc,tpnif,motivonotin,inddecpropcrs,tpnome)" +
                       " VALUES (p_codigo,p_iddec,p_decnom,p_tp,p_ni,p_fatc,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac,x_tpsoc,x_niftp,x_motivo,x_deccrs,x_tpnm)";
                // Name and address pass through both funcoes cleanup helpers and are written back
                // into dto. The caller's object therefore holds the cleaned text after the call,
                // even if the insert itself then fails.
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
                sql = sql.Replace("x_tpsoc", Aspas(dto.Tppartsoc));
                sql = sql.Replace("x_niftp", Aspas(dto.Tpnif));
                sql = sql.Replace("x_motivo", Aspas(dto.Motivonotin));
                sql = sql.Replace("x_deccrs", Aspas(dto.Inddecpropcrs));
                sql = sql.Replace("x_tpnm", Aspas(dto.Tpnome));
                result = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                sql = "SELECT id from declarado WHERE numni = p_ni AND id <> p_id and id_declarante = p_decla";
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_decla", Aspas(dto.Id_declarante));
                result_consulta = conn.executeQueryComStringRetorno(sql);
                if (result_consulta != "")
                {
                    MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                // Every column of the row chosen by id is rewritten, including id_declarante and
                // nome_declarante, so any dto field left null is stored as an empty string.
                sql = "UPDATE declarado set codigo = p_codigo, id_declarante = p_decid, nome_declarante = p_decnom,tpni = p_tp, numni = p_ni, tpdecla = p_fatc, numnif = p_numnif, paisnif = p_paisnif, nome = p_nom, dtnasc = p_nasc, endereco = p_end,paisend = p_paend, paisres  = p_pare,"+
                      "  paisnac = p_panac, tppartsoc = x_tpsoc, tpnif = x_niftp, motivonotin = x_motivo, inddecpropcrs = x_deccrs, tpnome = x_tpnm WHERE id = p_id";
                dto.Nome = funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Nome, true));
                dto.Endereco = funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Endereco, true));
                // p_id is replaced first, which works because no other token in this template
                // starts with p_id. The insert's p_iddec would be broken by it, so the declarante
                // id uses p_decid here.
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
                sql = sql.Replace("x_tpsoc", Aspas(dto.Tppartsoc));
                sql = sql.Replace("x_niftp", Aspas(dto.Tpnif));
                sql = sql.Replace("x_motivo", Aspas(dto.Motivonotin));
                sql = sql.Replace("x_deccrs", Aspas(dto.Inddecpropcrs));
                sql = sql.Replace("x_tpnm", Aspas(dto.Tpnome));
                result = conn.executeCommand(sql);
            }
            return result;
        }
        //------------------------------------------------
        //Exclui um registro
        public int ExcluirDados(dto_declarado dto)
        {
            int result = -1;
            //excluir NIF
            string sql = "DELETE from nif WHERE id_declarado = " + Aspas(dto.Id);
            conn.executeCommand(sql);

            //excluir Paisres
            sql = "DELETE from paisresid WHERE id_declarado = " + Aspas(dto.Id);
            conn.executeCommand(sql);

            //excluir País Nacionalidade
            sql = "DELETE from paisnacionalidade WHERE id_declarado = " + Aspas(dto.Id);
            conn.executeCommand(sql);

            //excluir declarado
            sql = "DELETE from declarado WHERE id = p_id";
            sql = sql.Replace("p_id", Aspas(dto.Id));
            result = conn.executeCommand(sql);
            if (result > 0)
            {
                //Pegar o id do movimento
                sql = "Select id from movimento where id_declarado = " + Aspas(dto.Id);
                // The movimento id must be read before movimento is deleted, because pagacumulado
                // is keyed by id_movimento and not by holder; after the movimento delete it could
                // no longer be found.
                string id_mov = conn.executeQueryComStringRetorno(sql);

                //excluir pagacumulado
                if (!id_mov.Equals(""))
                {
                    sql = "DELETE FROM pagacumulado WHERE id_movimento = " + id_mov;
                    conn.executeCommand(sql);
                }


                //excluir movimento
                sql = "DELETE from movimento WHERE id_declarado = " + Aspas(dto.Id);
                conn.executeCommand(sql);
                

                //excluir proprietario
                sql = "DELETE from proprietario WHERE id_declarado = " + Aspas(dto.Id);
                conn.executeCommand(sql);

                //excluir cambio
                sql = "DELETE from cambio WHERE id_declarado = " + Aspas(dto.Id);
                conn.executeCommand(sql);

                //Pegar o id da previdência
                sql = "Select id from previdencia where id_declarado = " + Aspas(dto.Id);
                string id_prev = conn.executeQueryComStringRetorno(sql);
                if (!id_prev.Equals(""))
                {
                    //excluir APLICACAO
                    sql = "DELETE from aplicacao WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", id_prev);
                    // result is not touched by these deletes or by the previdencia delete. After a
                    // successful holder delete, the method therefore returns the declarado count.
                    conn.executeCommand(sql);
                    
                    //excluir RESGATE
                    sql = "DELETE from resgate WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", id_prev);
                    conn.executeCommand(sql);
                    
                    //excluir BENEFICIO
                    sql = "DELETE from beneficio WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", id_prev);
                    conn.executeCommand(sql);
                    
                    //excluir PORTABILIDADE
                    sql = "DELETE from portabilidade WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", id_prev);
                    conn.executeCommand(sql);
                    
                }


                //excluir previdencia
                sql = "DELETE from previdencia WHERE id_declarado = " + Aspas(dto.Id);
                conn.executeCommand(sql);
                


            }
            return result;
        }


    }
}
