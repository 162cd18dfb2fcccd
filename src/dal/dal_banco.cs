/*
 * Stores and deletes banco rows. The SQL text comes from string.Format templates: text values are
 * quoted by Aspas, and ids are normalised by Numero. Each statement runs on this instance's
 * Conexao.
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
    public class dal_banco
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();


        public int InserirDados(dto.dto_banco dto, string status_aux)
        {
            int resp = -1;

            if (status_aux == "G") //INSERT
            {
                string query = "INSERT into banco (codigo,nomeBanco,paisOrigem,bicBanco,id_declarante) VALUES ({0},{1},{2},{3},{4})";

                query = string.Format(query, Aspas(dto.Codigo), Aspas(dto.NomeBanco), Aspas(dto.PaisOrigem), Aspas(dto.BicBanco), Numero(dto.Id_declarante));

                resp = conn.executeCommand(query);
            }
            if (status_aux == "A")
            {
                // In the update template, {0} is the row id used in WHERE. That is why
                // Numero(dto.Id) comes first in the argument list and the column values follow as
                // {1} to {5}.
                string query2 = "UPDATE banco set codigo = {1}, nomeBanco = {2}, paisOrigem = {3}, bicBanco = {4},id_declarante = {5} WHERE id = {0}";

                query2 = string.Format(query2, Numero(dto.Id), Aspas(dto.Codigo), Aspas(dto.NomeBanco), Aspas(dto.PaisOrigem), Aspas(dto.BicBanco), Numero(dto.Id_declarante));
                
                resp = conn.executeCommand(query2);
            }
            return resp;
        }
        public int ExcluirDados(dto.dto_banco dto)
        {
            int resp = -1;
            string query = "DELETE from banco WHERE id = p_id";

            query = query.Replace("p_id", Numero(dto.Id));

            resp = conn.executeCommand(query);

            return resp;
        }

        /// <summary>
        /// Quotes a value as a SQL string literal after doubling inner quotes. Null becomes ''.
        /// </summary>
        private static string Aspas(object valor)
        {
            return "'" + Convert.ToString(valor).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Parses the text as a long and writes it back, so ids reach the SQL as plain digits: 007
        /// becomes 7. Non-numeric, empty or null input makes long.Parse throw before any SQL runs,
        /// and so does a value beyond the long range.
        /// </summary>
        private static string Numero(string valor)
        {
            return long.Parse(valor).ToString();
        }
    }
}
