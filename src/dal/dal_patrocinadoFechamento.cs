/*
 * Inserts, updates and deletes patrocinado_fechamento rows by text substitution. Each escaped
 * value is wrapped in single quotes in place of an @-prefixed name, so these names are not MySQL
 * parameters. InserirDados uses status "G" to insert and "A" to update, and returns -1 for any
 * other flag. ExcluirDados clears every row of one closing.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_patrocinadoFechamento
    {
        classe.Conexao conn = new classe.Conexao();
        classe.funcoes funn = new classe.funcoes();

        private static string Escapar(object valor)
        {
            return valor == null ? "" : MySqlHelper.EscapeString(valor.ToString());
        }

        /// <summary>
        /// No duplicate check runs before writing. The return value is executeCommand's result, or
        /// -1 for an unknown status.
        /// </summary>
        public int InserirDados(dto.dto_patrocinado_fechamento dto, string status_aux)
        {
            int recordid = -1;

            if (status_aux == "G")
            {
                string sql = "INSERT into patrocinado_fechamento (id_fechamento,cnpj,giin,contasreport,patencerrado,giinencerrado) " +
                    "VALUES (@idfech,@cnpj,@giin,@contrep,@encerrpat,@encerrginn)";

                sql = sql.Replace("@idfech", "'" + Escapar(dto.IdFechmaneto) + "'");
                sql = sql.Replace("@cnpj", "'" + Escapar(dto.Cnpj) + "'");
                sql = sql.Replace("@giin", "'" + Escapar(dto.Giin) + "'");
                sql = sql.Replace("@contrep", "'" + Escapar(dto.ContasAReportar) + "'");
                sql = sql.Replace("@encerrpat", "'" + Escapar(dto.PatEncerrado) + "'");
                sql = sql.Replace("@encerrginn", "'" + Escapar(dto.GiinEncerrado) + "'");

                recordid = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
               
                string sql = "UPDATE patrocinado_fechamento set id_fechamento = @idfech,cnpj = @cnpj,giin = @giin,contasreport = @contrep,patencerrado = @encerrpat, giinencerrado = @encerrginn WHERE id = @p_id";
  
                sql = sql.Replace("@idfech", "'" + Escapar(dto.IdFechmaneto) + "'");
                sql = sql.Replace("@cnpj", "'" + Escapar(dto.Cnpj) + "'");
                sql = sql.Replace("@giin", "'" + Escapar(dto.Giin) + "'");
                sql = sql.Replace("@contrep", "'" + Escapar(dto.ContasAReportar) + "'");
                sql = sql.Replace("@encerrpat", "'" + Escapar(dto.PatEncerrado) + "'");
                sql = sql.Replace("@encerrginn", "'" + Escapar(dto.GiinEncerrado) + "'");
                // @p_id fills only the WHERE clause and selects the row by dto.Id, while
                // id_fechamento itself is one of the columns the update can change. No other
                // placeholder contains "@p_id", so replacing it last gives the same text as
                // replacing it first.
                sql = sql.Replace("@p_id", "'" + Escapar(dto.Id) + "'");

                recordid = conn.executeCommand(sql);
            }

            return recordid;
        }

        public int ExcluirDados(dto.dto_patrocinado_fechamento dto)
        {
            int recordid = -1;
            // Deletes by id_fechamento rather than id, using IdFechmaneto from the DTO, so every
            // row of that closing is removed at once.
            string sql = "DELETE from patrocinado_fechamento WHERE id_fechamento = p_id";
            sql = sql.Replace("p_id", "'" + Escapar(dto.IdFechmaneto) + "'");
            recordid = conn.executeCommand(sql);

            return recordid;
        }
    }
}
