/*
 * Inserts, updates and deletes titular rows using composite format strings whose numbered slots
 * are filled with values quoted and escaped by Valor. Status "G" inserts, "A" updates, and any
 * other status returns -1.
 */
using System;
using System.Linq;
using efinanceira.classe;
using MySql;
using MySql.Data.MySqlClient;
using MySqlX.XDevAPI.Relational;
using System.Windows.Forms;
using efinanceira.dto;
using System.Globalization;

namespace efinanceira.dal
{
    public class dal_titular
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        public int InserirDados(dto_titular dto, string status_aux)
        {
            int retorno = -1;

            if (status_aux == "G") //se gravar
            {

                string texto = "INSERT into titular (codigo,nome,cpfcnpj,nif,id_declarante) VALUES ({0},{1},{2},{3},{4})";


                // string.Format parses only the template, so braces inside an already quoted value
                // are copied as they are and are not read as slots.
                texto = string.Format(CultureInfo.InvariantCulture, texto, Valor(dto.Codigo), Valor(dto.Nome), Valor(dto.CpfCnpj), Valor(dto.Nif), Valor(dto.Id_declarante));

                retorno = conn.executeCommand(texto);

            }

            if (status_aux == "A") //se alterar
            {

                // Slot {0} is the id in the WHERE clause, so the argument list starts with dto.Id
                // and the column values fill slots 1 to 5. A new column needs a new slot number in
                // both the template and the argument list.
                string texto = "UPDATE titular set codigo = {1}, nome = {2}, cpfcnpj = {3}, nif = {4}, id_declarante = {5} WHERE id = {0}";

                texto = string.Format(CultureInfo.InvariantCulture, texto, Valor(dto.Id), Valor(dto.Codigo), Valor(dto.Nome), Valor(dto.CpfCnpj), Valor(dto.Nif), Valor(dto.Id_declarante));

                retorno = conn.executeCommand(texto);
            }

            return retorno;
        }

        public int ExcluirDados(dto_titular dto)
        {
            int retorno = -1;

            string texto = "DELETE from titular WHERE id = p_id";
            // The delete uses Replace instead of string.Format but applies the same Valor quoting
            // to the id.
            texto = texto.Replace("p_id", Valor(dto.Id));

            retorno = conn.executeCommand(texto);

            return retorno;
        } 

        /// <summary>
        /// Escapes a value and wraps it in single quotes; a null value becomes ''.
        /// </summary>
        private static string Valor(string valor)
        {
            return "'" + MySqlHelper.EscapeString(valor ?? string.Empty) + "'";
        }
    }
}
