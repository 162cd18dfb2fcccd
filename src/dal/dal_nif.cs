/*
 * Stores a holder's foreign tax numbers (nif rows), each tied to a declarado id. InserirDados
 * inserts when status_aux is G, skipping an exact repeat of holder, number and country, and
 * updates by id when it is A. The two deletes remove either one row or all rows of a holder, and
 * every value is escaped and quoted by Aspas.
 */
using System;
using System.Linq;
using efinanceira.classe;
using efinanceira.dto;
using MySql.Data.MySqlClient;

namespace efinanceira.dal
{
    public class dal_nif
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
        public int InserirDados(dto_nif dto, string status_aux)
        {
            int result = -1;
            string sql;
            if (status_aux == "G")
            {
                sql = "SELECT id from nif WHERE id_declarado = p_iddec AND numeronif = p_num AND paisnif = p_pais";
                sql = sql.Replace("p_iddec", Aspas(dto.Id_declarado));
                sql = sql.Replace("p_num", Aspas(dto.Numeronif));
                sql = sql.Replace("p_pais", Aspas(dto.Paisnif));
                string result_consulta = conn.executeQueryComStringRetorno(sql);
                if (!result_consulta.Equals(""))
                {
                    return 0;
                }
                else
                {
                    sql = "INSERT into nif (id_declarado, numeronif, paisnif, tpnif, motivonotinreasonb) VALUES (p_iddec, p_num, p_pais, p_tp, p_motivo)";
                    sql = sql.Replace("p_iddec", Aspas(dto.Id_declarado));
                    sql = sql.Replace("p_num", Aspas(dto.Numeronif));
                    sql = sql.Replace("p_pais", Aspas(dto.Paisnif));
                    sql = sql.Replace("p_tp", Aspas(dto.Tpnif));
                    // The reason text defaults to an empty string before both cleanup helpers run,
                    // so a null Motivonotinreasonb is stored as empty text.
                    sql = sql.Replace("p_motivo", Aspas(funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Motivonotinreasonb ?? "", true))));
                    result = conn.executeCommand(sql);
                }
            }
            if (status_aux == "A")
            {
                // No duplicate lookup runs on update, and id_declarado is left unchanged; only
                // number, country, type and reason are rewritten for the row with this id.
                sql = "UPDATE nif set numeronif = p_num, paisnif = p_pais, tpnif = p_tp, motivonotinreasonb = p_motivo WHERE id = p_id";
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_num", Aspas(dto.Numeronif));
                sql = sql.Replace("p_pais", Aspas(dto.Paisnif));
                sql = sql.Replace("p_tp", Aspas(dto.Tpnif));
                sql = sql.Replace("p_motivo", Aspas(funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Motivonotinreasonb ?? "", true))));
                result = conn.executeCommand(sql);
            }
            return result;
        }
        //------------------------------------------------
        //Exclui um registro
        public int ExcluirDados(dto_nif dto)
        {
            string sql = "DELETE from nif WHERE id = " + Aspas(dto.Id);
            return conn.executeCommand(sql);
        }
        /// <summary>
        /// Removes every NIF of one holder in a single statement and returns the executeCommand
        /// result.
        /// </summary>
        public int ExcluirPorDeclarado(string id_declarado)
        {
            string sql = "DELETE from nif WHERE id_declarado = " + Aspas(id_declarado);
            return conn.executeCommand(sql);
        }
    }
}
