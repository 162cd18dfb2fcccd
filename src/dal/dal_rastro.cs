/*
 * Writes audit trail entries to the rastro table and reads back the latest registro value for a
 * module, operation and declarant. Entries are built only when status is "G". Values are escaped
 * and quoted, and the timestamp is formatted separately.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_rastro
    {
        classe.Conexao conn = new classe.Conexao();
        classe.funcoes funn = new classe.funcoes();

        private static string Escapar(object valor)
        {
            return valor == null ? "" : MySqlHelper.EscapeString(valor.ToString());
        }

        public int InserirDados(dto.dto_rastro dto, string status_aux)
        {
            int recordid = -1;
            string sql = "";

            if (status_aux == "G")
            {
                sql = "INSERT INTO rastro (id_user,nome_user,data_hora,modulo,operacao,registro,id_declarante) " +
                    "VALUES (@id_user,@nome_user,@data_hora,@modulo,@operacao,@registro,@id_declarante)";
                sql = sql.Replace("@id_user", "'" + Escapar(dto.Id_user) + "'");
                sql = sql.Replace("@nome_user", "'" + Escapar(dto.Nome_user) + "'");
                // Data_hora is written in a year-month-day layout with 24-hour time rather than
                // the culture's default format. It is not passed through Escapar.
                sql = sql.Replace("@data_hora", "'" + dto.Data_hora.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                sql = sql.Replace("@modulo", "'" + Escapar(dto.Modulo) + "'");
                sql = sql.Replace("@operacao", "'" + Escapar(dto.Operacao) + "'");
                sql = sql.Replace("@registro", "'" + Escapar(dto.Registro) + "'");
                sql = sql.Replace("@id_declarante", "'" + Escapar(dto.Id_declarante) + "'");
            }

            recordid = conn.executeCommand(sql);
            return recordid;
        }

        /// <summary>
        /// Returns the registro text of the newest row by data_hora that matches the DTO's Modulo,
        /// Operacao and Id_declarante. The other DAL classes treat an empty string from
        /// executeQueryComStringRetorno as "no row".
        /// </summary>
        public string GetLastReg(dto.dto_rastro dto)
        {
            string sql = "Select registro from rastro where modulo = '" + Escapar(dto.Modulo) + "' and operacao = '" + Escapar(dto.Operacao) + "' " +
                "and id_declarante = '" + Escapar(dto.Id_declarante) + "' order by data_hora desc limit 1";
            return conn.executeQueryComStringRetorno(sql);
        }
    }
}
