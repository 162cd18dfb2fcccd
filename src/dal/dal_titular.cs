/*
 * Adds, updates and deletes titular rows holding codigo, nome, cpfcnpj, nif and id_declarante.
 * Statements are built by putting escaped, single-quoted values in place of @-named placeholders.
 * Status "G" inserts, "A" updates the row with the DTO's Id, and any other flag returns -1 without
 * a query. ExcluirDados deletes by Id.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_titular
    {
        classe.Conexao conn = new classe.Conexao();
        classe.funcoes funn = new classe.funcoes();

        private static string Escapar(object valor)
        {
            return valor == null ? "" : MySqlHelper.EscapeString(valor.ToString());
        }

        /// <summary>
        /// No duplicate check is made on cpfcnpj before writing, unlike the CNPJ and NI checks in
        /// dal_patrocinado and dal_proprietario. The result is executeCommand's return value.
        /// </summary>
        public int InserirDados(dto.dto_titular dto, string status_aux)
        {
            int recordid = -1;

            if (status_aux == "G")
            {
                //Adiciona Titular >>>
                string sql = "INSERT into titular (codigo,nome,cpfcnpj,nif,id_declarante) " +
                    "VALUES (@codigo,@nome,@cpfcnpj,@nif,@id_declarante)";

                sql = sql.Replace("@codigo", "'" + Escapar(dto.Codigo) + "'");
                // "@nome" and "@nif" share only the "@n" prefix, so neither is replaced inside the
                // other and their order is free.
                sql = sql.Replace("@nome", "'" + Escapar(dto.Nome) + "'");
                sql = sql.Replace("@cpfcnpj", "'" + Escapar(dto.CpfCnpj) + "'");
                sql = sql.Replace("@nif", "'" + Escapar(dto.Nif) + "'");
                sql = sql.Replace("@id_declarante", "'" + Escapar(dto.Id_declarante) + "'");

                recordid = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                string sql = "UPDATE titular set codigo = @codigo, nome = @nome, cpfcnpj = @cpfcnpj, nif = @nif, id_declarante = @id_declarante " +
                    " WHERE id = @p_id";
                sql = sql.Replace("@p_id", "'" + Escapar(dto.Id) + "'");

                sql = sql.Replace("@codigo", "'" + Escapar(dto.Codigo) + "'");
                sql = sql.Replace("@nome", "'" + Escapar(dto.Nome) + "'");
                sql = sql.Replace("@cpfcnpj", "'" + Escapar(dto.CpfCnpj) + "'");
                sql = sql.Replace("@nif", "'" + Escapar(dto.Nif) + "'");
                sql = sql.Replace("@id_declarante", "'" + Escapar(dto.Id_declarante) + "'");

                recordid = conn.executeCommand(sql);
            }

            return recordid;
        }

        public int ExcluirDados(dto.dto_titular dto)
        {
            int recordid = -1;
            // Deletes the rows whose id equals dto.Id and returns executeCommand's result.
            string sql = "DELETE from titular WHERE id = p_id";
            sql = sql.Replace("p_id", "'" + Escapar(dto.Id) + "'");
            recordid = conn.executeCommand(sql);

            return recordid;
        }
    }
}
