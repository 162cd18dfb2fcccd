/*
 * Inserts, updates and deletes beneficiario rows through this instance's Conexao. Each statement
 * is built with string.Format. Text fields are quoted by Aspas, while the declarant id and the row
 * id go in as raw text.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.dal
{
    public class dal_beneficiario
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        public int InserirDados(dto.dto_beneficiario dto, string status_aux)
        {
            int resp = -1;

            if (status_aux == "G") //INSERT
            {
                string query = "INSERT into beneficiario (codigo,nome,cpf,nif,id_declarante) VALUES (@codigo,@nome,@cpf,@nif,@id_declarante)";

                // The positional arguments fill the columns in order. Id_declarante is placed
                // without quotes, so it has to be numeric text.
                query = string.Format("INSERT into beneficiario (codigo,nome,cpf,nif,id_declarante) VALUES ({0},{1},{2},{3},{4})",
                    Aspas(dto.Codigo), Aspas(dto.Nome), Aspas(dto.Cpf), Aspas(dto.Nif), dto.Id_declarante);

                resp = conn.executeCommand(query);
            }
            if (status_aux == "A")
            {
                string query2 = "UPDATE beneficiario set codigo = @codigo, nome = @nome, cpf = @cpf, nif = @nif, id_declarante = @id_declarante WHERE id = @p_id";

                // {0} to {4} are the column values in order, and {5} is the row id in WHERE. That
                // id is also placed unquoted.
                query2 = string.Format("UPDATE beneficiario set codigo = {0}, nome = {1}, cpf = {2}, nif = {3}, id_declarante = {4} WHERE id = {5}",
                    Aspas(dto.Codigo), Aspas(dto.Nome), Aspas(dto.Cpf), Aspas(dto.Nif), dto.Id_declarante, dto.Id);

                resp = conn.executeCommand(query2);
            }
            return resp;
        }
        public int ExcluirDados(dto.dto_beneficiario dto)
        {
            int resp = -1;
            string query = "DELETE from beneficiario WHERE id = p_id";

            // dto.Id replaces p_id as raw text, so exactly the row with that numeric id is
            // deleted.
            query = query.Replace("p_id", dto.Id);

            resp = conn.executeCommand(query);

            return resp;
        }

        /// <summary>
        /// Wraps the value in single quotes after doubling any quote inside. Null becomes ''.
        /// </summary>
        private static string Aspas(object valor)
        {
            return "'" + Convert.ToString(valor).Replace("'", "''") + "'";
        }
    }
}
