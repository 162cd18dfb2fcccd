/*
 * Records audit-trail entries in the rastro table and reads back the latest registro for a given
 * module, operation and declarante. Values are placed into the SQL text with their single quotes
 * doubled, not through MySqlHelper.
 */
using efinanceira.classe;
using efinanceira.dto;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_rastro
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        public int InserirDados(dto_rastro dto, string status_aux)
        {
            int retorno = -1;
            string sql = "";
            string string_reg = "";

            // Only "G" builds an INSERT. For any other status, sql stays empty and that empty text
            // is still passed to executeCommand.
            if (status_aux == "G")
            {
                sql = @"INSERT INTO rastro (id_user,nome_user,data_hora,modulo,operacao,registro,id_declarante) VALUES (@id_user,@nome_user,@data_hora,@modulo,@operacao,@registro,@id_declarante)";

                sql = sql.Replace("@id_user", "'" + Esc(dto.Id_user) + "'");
                sql = sql.Replace("@nome_user", "'" + Esc(dto.Nome_user) + "'");
                // Data_hora is written as yyyy-MM-dd HH:mm:ss whatever the machine culture, and
                // GetLastReg orders by this column.
                sql = sql.Replace("@data_hora", "'" + dto.Data_hora.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                sql = sql.Replace("@modulo", "'" + Esc(dto.Modulo) + "'");
                sql = sql.Replace("@operacao", "'" + Esc(dto.Operacao) + "'");
                sql = sql.Replace("@registro", "'" + Esc(dto.Registro) + "'");
                sql = sql.Replace("@id_declarante", "'" + Esc(dto.Id_declarante) + "'");

            }

            retorno = conn.executeCommand(sql);
            return retorno;
        }

        public string GetLastReg(dto_rastro dto)
        {
            // Sorts by data_hora descending and keeps one row, so only the newest entry's registro
            // is returned.
            string sql = "Select registro from rastro where modulo = '" + Esc(dto.Modulo) + "' and operacao = '" + Esc(dto.Operacao) + "' and id_declarante = '" + Esc(Convert.ToString(dto.Id_declarante)) + "' order by data_hora desc limit 1";
            return conn.executeQueryComStringRetorno(sql);
        }

        /// <summary>
        /// Doubles each single quote, so O'Brien becomes O''Brien. A null value stays null, and
        /// concatenating it between two quotes yields ''.
        /// </summary>
        private static string Esc(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
    }
}
