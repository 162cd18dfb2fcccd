/*
 * Writes portabilidade rows linked to a previdencia record through MySQL statements built as text.
 * Status "G" inserts, "A" updates by Id, and ExcluirDados removes rows by their previdencia link.
 * Text fields are escaped and quoted, while Valor is written as an unquoted number.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_portabilidade
    {
        classe.Conexao conn = new classe.Conexao();
        classe.funcoes funn = new classe.funcoes();

        private static string Escapar(object valor)
        {
            return valor == null ? "" : MySqlHelper.EscapeString(valor.ToString());
        }

        /// <summary>
        /// Returns -1 when status_aux is neither "G" nor "A"; otherwise it returns executeCommand's
        /// result. No duplicate check is made.
        /// </summary>
        public int InserirDados(dto.dto_portabilidade dto, string status_aux)
        {
            int recordid = -1;

            if (status_aux == "G")
            {
                string sql = "INSERT into portabilidade (codigo,id_previdencia,indicativo,cnpj,cnpb,valor,anomes,id_declarante) " +
                    "VALUES (@codigo,@id_previdencia,@indicativo,@cnpj,@cnpb,@valor,@anomes,@id_declarante)";

                sql = sql.Replace("@codigo", "'" + Escapar(dto.Codigo) + "'");
                sql = sql.Replace("@id_previdencia", "'" + Escapar(dto.Id_previdencia) + "'");
                sql = sql.Replace("@indicativo", "'" + Escapar(dto.Indicativo) + "'");
                sql = sql.Replace("@cnpj", "'" + Escapar(dto.Cnpj) + "'");
                sql = sql.Replace("@cnpb", "'" + Escapar(dto.Cnpb) + "'");
                // Valor goes in as an unquoted numeric literal: dots are removed and commas become
                // dots, so a ToString text of "1.234,56" becomes 1234.56. This holds only while
                // ToString writes comma decimals with dot grouping, so the current culture must
                // use that layout.
                sql = sql.Replace("@valor", dto.Valor.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@anomes", "'" + Escapar(dto.Anomes) + "'");
                sql = sql.Replace("@id_declarante", "'" + Escapar(dto.Id_declarante) + "'");

                recordid = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                
                string sql = "UPDATE portabilidade set codigo = @codigo,id_previdencia = @id_previdencia,indicativo = @indicativo,cnpj = @cnpj,cnpb = @cnpb,valor = @valor, anomes = @anomes, id_declarante = @id_declarante WHERE id = @p_id";
                // None of the other placeholders contains "@p_id", so replacing it first does not
                // alter them. It fills only the WHERE clause.
                sql = sql.Replace("@p_id", "'" + Escapar(dto.Id) + "'");

                sql = sql.Replace("@codigo", "'" + Escapar(dto.Codigo) + "'");
                sql = sql.Replace("@id_previdencia", "'" + Escapar(dto.Id_previdencia) + "'");
                sql = sql.Replace("@indicativo", "'" + Escapar(dto.Indicativo) + "'");
                sql = sql.Replace("@cnpj", "'" + Escapar(dto.Cnpj) + "'");
                sql = sql.Replace("@cnpb", "'" + Escapar(dto.Cnpb) + "'");
                sql = sql.Replace("@valor", dto.Valor.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@anomes", "'" + Escapar(dto.Anomes) + "'");
                sql = sql.Replace("@id_declarante", "'" + Escapar(dto.Id_declarante) + "'");

                recordid = conn.executeCommand(sql);
            }

            return recordid;
        }

        public int ExcluirDados(dto.dto_portabilidade dto)
        {
            int recordid = -1;
            // Deletes every portabilidade row linked to dto.Id_previdencia rather than a single
            // row by id. dal_previdencia runs the same statement when its parent row is deleted.
            string sql = "DELETE from portabilidade WHERE id_previdencia = p_id";
            sql = sql.Replace("p_id", "'" + Escapar(dto.Id_previdencia) + "'");
            recordid = conn.executeCommand(sql);

            return recordid;
        }
    }
}
