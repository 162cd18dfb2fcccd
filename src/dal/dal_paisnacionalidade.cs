/*
 * Keeps each holder's nationality countries in paisnacionalidade. Insert mode (G) returns 0
 * without writing when the holder already has the country. Update mode (A) rewrites the country of
 * one row by id. The two deletes remove a single row or all rows of a holder, with every value
 * escaped and quoted by Aspas.
 */
using System;
using System.Linq;
using efinanceira.classe;
using efinanceira.dto;
using MySql.Data.MySqlClient;

namespace efinanceira.dal
{
    public class dal_paisnacionalidade
    {
        //--------------------------------------------------
        //Classes
        Conexao conn = new Conexao();
        //--------------------------------------------------
        //Escapa e coloca entre aspas um valor da instrução SQL
        private static string Aspas(string valor)
        {
            // Null becomes an empty string, and the rest is escaped and put between single quotes
            // before it is spliced into SQL.
            return "'" + MySqlHelper.EscapeString(valor ?? "") + "'";
        }
        //--------------------------------------------------
        //Insere um novo registro
        public int InserirDados(dto_paisnacionalidade dto, string status_aux)
        {
            int result = -1;
            string sql;
            if (status_aux == "G")
            {
                sql = "SELECT id from paisnacionalidade WHERE id_declarado = p_iddec AND pais = p_pais";
                sql = sql.Replace("p_iddec", Aspas(dto.Id_declarado));
                sql = sql.Replace("p_pais", Aspas(dto.Pais));
                string result_consulta = conn.executeQueryComStringRetorno(sql);
                // A non-empty lookup result means the pair holder and country already exists, and
                // the method stops with 0 instead of inserting a second row.
                if (!result_consulta.Equals(""))
                {
                    return 0;
                }
                else
                {
                    sql = "INSERT into paisnacionalidade (id_declarado, pais) VALUES (p_iddec, p_pais)";
                    sql = sql.Replace("p_iddec", Aspas(dto.Id_declarado));
                    sql = sql.Replace("p_pais", Aspas(dto.Pais));
                    result = conn.executeCommand(sql);
                }
            }
            if (status_aux == "A")
            {
                sql = "UPDATE paisnacionalidade set pais = p_pais WHERE id = p_id";
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_pais", Aspas(dto.Pais));
                result = conn.executeCommand(sql);
            }
            return result;
        }
        //------------------------------------------------
        //Exclui um registro
        public int ExcluirDados(dto_paisnacionalidade dto)
        {
            string sql = "DELETE from paisnacionalidade WHERE id = " + Aspas(dto.Id);
            return conn.executeCommand(sql);
        }
        /// <summary>
        /// Deletes every nationality row of the holder in one statement and returns the
        /// executeCommand result.
        /// </summary>
        public int ExcluirPorDeclarado(string id_declarado)
        {
            string sql = "DELETE from paisnacionalidade WHERE id_declarado = " + Aspas(id_declarado);
            return conn.executeCommand(sql);
        }
    }
}
