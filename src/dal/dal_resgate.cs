/*
 * Inserts, updates and deletes resgate rows that belong to a previdencia record, using MySQL
 * statements built by text substitution. Codigo, Id_previdencia, Anomes and Id_declarante are
 * escaped and quoted. The five numeric fields, including Anoscaren, are written as unquoted
 * numbers. "G" inserts, "A" updates by Id, and any other flag returns -1.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_resgate
    {
        classe.Conexao conn = new classe.Conexao();
        classe.funcoes funn = new classe.funcoes();

        private static string Escapar(object valor)
        {
            return valor == null ? "" : MySqlHelper.EscapeString(valor.ToString());
        }

        public int InserirDados(dto.dto_resgate dto, string status_aux)
        {
            int recordid = -1;

            if (status_aux == "G")
            {
                string sql = "INSERT into resgate (codigo,id_previdencia,valaliqirrf,anoscaren,valprincipal,valrendimento,valirrf,anomes,id_declarante) " +
                    "VALUES (@codigo,@id_previdencia,@valaliqirrf,@anoscaren,@valprincipal,@valrendimento,@valirrf,@anomes,@id_declarante)";

                sql = sql.Replace("@codigo", "'" + Escapar(dto.Codigo) + "'");
                sql = sql.Replace("@id_previdencia", "'" + Escapar(dto.Id_previdencia) + "'");
                // Each numeric value has its dots dropped and its commas turned into dots, so
                // "1.500,00" becomes 1500.00. This is a valid literal only when ToString uses
                // comma decimals with dot grouping. Anoscaren goes through the same conversion, so
                // a whole value such as 5 stays 5.
                sql = sql.Replace("@valaliqirrf", dto.Valaliqirrf.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@anoscaren", dto.Anoscaren.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@valprincipal", dto.Valprincipal.ToString().Replace(".", "").Replace(",", "."));
                // The DTO property is spelled Valredimento, while the placeholder and column are
                // valrendimento. A rename on either side must keep them paired.
                sql = sql.Replace("@valrendimento", dto.Valredimento.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@valirrf", dto.Valirrf.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@anomes", "'" + Escapar(dto.Anomes) + "'");
                sql = sql.Replace("@id_declarante", "'" + Escapar(dto.Id_declarante) + "'");

                recordid = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                string sql = "UPDATE resgate set codigo = @codigo,id_previdencia = @id_previdencia, valaliqirrf = @valaliqirrf,anoscaren = @anoscaren,valprincipal = @valprincipal,valrendimento = @valrendimento,valirrf = @valirrf, anomes = @anomes, id_declarante = @id_declarante " +
                    " WHERE id = @p_id";
                // @p_id fills only the WHERE clause, so the row with dto.Id is the one updated.
                // id_previdencia itself can be reassigned by the update.
                sql = sql.Replace("@p_id", "'" + Escapar(dto.Id) + "'");

                sql = sql.Replace("@codigo", "'" + Escapar(dto.Codigo) + "'");
                sql = sql.Replace("@id_previdencia", "'" + Escapar(dto.Id_previdencia) + "'");
                sql = sql.Replace("@valaliqirrf", dto.Valaliqirrf.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@anoscaren", dto.Anoscaren.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@valprincipal", dto.Valprincipal.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@valrendimento", dto.Valredimento.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@valirrf", dto.Valirrf.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@anomes", "'" + Escapar(dto.Anomes) + "'");
                sql = sql.Replace("@id_declarante", "'" + Escapar(dto.Id_declarante) + "'");

                recordid = conn.executeCommand(sql);
            }

            return recordid;
        }

        /// <summary>
        /// Removes every resgate row linked to dto.Id_previdencia, not a single row by id.
        /// dal_previdencia issues the same delete when a previdencia record is removed.
        /// </summary>
        public int ExcluirDados(dto.dto_resgate dto)
        {
            int recordid = -1;
            string sql = "DELETE from resgate WHERE id_previdencia = p_id";
            sql = sql.Replace("p_id", "'" + Escapar(dto.Id_previdencia) + "'");
            recordid = conn.executeCommand(sql);

            return recordid;
        }
    }
}
