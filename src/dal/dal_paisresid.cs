/*
 * Keeps each holder's residence countries in paisresid. With status_aux G it inserts a holder and
 * country pair unless that pair already exists, in which case it returns 0. With A it changes the
 * country of one row found by id. The deletes take out one row by id or all rows of a holder.
 */
using System;
using System.Linq;
using efinanceira.classe;
using efinanceira.dto;
using MySql.Data.MySqlClient;

namespace efinanceira.dal
{
    public class dal_paisresid
    {
        //--------------------------------------------------
        //Classes
        Conexao conn = new Conexao();
        //--------------------------------------------------
        //Escapa e coloca entre aspas um valor da instrução SQL
        private static string Aspas(string valor)
        {
            // Null becomes an empty string, and the rest is escaped and quoted so it can be
            // spliced into the SQL text.
            return "'" + MySqlHelper.EscapeString(valor ?? "") + "'";
        }
        //--------------------------------------------------
        //Insere um novo registro
        public int InserirDados(dto_paisresid dto, string status_aux)
        {
            int result = -1;
            string sql;
            if (status_aux == "G")
            {
                sql = "SELECT id from paisresid WHERE id_declarado = p_iddec AND pais = p_pais";
                sql = sql.Replace("p_iddec", Aspas(dto.Id_declarado));
                sql = sql.Replace("p_pais", Aspas(dto.Pais));
                string result_consulta = conn.executeQueryComStringRetorno(sql);
                if (!result_consulta.Equals(""))
                {
                    return 0;
                }
                else
                {
                    sql = "INSERT into paisresid (id_declarado, pais) VALUES (p_iddec, p_pais)";
                    sql = sql.Replace("p_iddec", Aspas(dto.Id_declarado));
                    sql = sql.Replace("p_pais", Aspas(dto.Pais));
                    result = conn.executeCommand(sql);
                }
            }
            if (status_aux == "A")
            {
                sql = "UPDATE paisresid set pais = p_pais WHERE id = p_id";
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_pais", Aspas(dto.Pais));
                result = conn.executeCommand(sql);
            }
            return result;
        }
        //------------------------------------------------
        //Exclui um registro
        public int ExcluirDados(dto_paisresid dto)
        {
            string sql = "DELETE from paisresid WHERE id = " + Aspas(dto.Id);
            return conn.executeCommand(sql);
        }
        /// <summary>
        /// Removes all residence countries of the holder at once, whatever their number.
        /// </summary>
        public int ExcluirPorDeclarado(string id_declarado)
        {
            string sql = "DELETE from paisresid WHERE id_declarado = " + Aspas(id_declarado);
            return conn.executeCommand(sql);
        }
    }
}
