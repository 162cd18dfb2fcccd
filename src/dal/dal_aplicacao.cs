/*
 * Writes and deletes rows of the aplicacao table. InserirDados builds an INSERT or UPDATE by
 * replacing @-named placeholders: text values are quoted through Aspas, and the four amounts are
 * reformatted into unquoted numbers. The statement then runs on this instance's Conexao.
 * ExcluirDados removes rows by their previdencia link rather than by their own id.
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
    public class dal_aplicacao
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        /// <summary>
        /// Wraps a value in single quotes after doubling any quote inside it: a'b becomes 'a''b',
        /// and null becomes ''.
        /// </summary>
        private static string Aspas(object valor)
        {
            return "'" + Convert.ToString(valor).Replace("'", "''") + "'";
        }

        public int InserirDados(dto.dto_aplicacao dto, string status_aux)
        {
            int resp = -1;

            // "G" inserts and "A" updates the row whose id is dto.Id. Any other status runs
            // nothing and returns -1.
            if (status_aux == "G") //INSERT
            {
                string query = "INSERT into aplicacao (codigo,id_previdencia,valtotcontri,valtotmanu,valpartpf,valpartpj,cnpjpart,anomes,id_declarante) VALUES (@codigo,@id_previdencia,@valtotcontri,@valtotmanu,@valpartpf,@valpartpj,@cnpjpart,@anomes,@id_declarante)";

                query = query.Replace("@codigo", Aspas(dto.Codigo));
                query = query.Replace("@id_previdencia", Aspas(dto.Id_previdencia));
                // Amounts become SQL numbers by dropping dots and turning the comma into the
                // decimal point, so they are expected as comma-decimal text with dots only as
                // group marks. For example, 1.234,56 becomes 1234.56, written without quotes.
                query = query.Replace("@valtotcontri", dto.Valtotcontri.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@valtotmanu", dto.Valtotmanu.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@valpartpf", dto.Valpartpf.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@valpartpj", dto.Valpartpj.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@cnpjpart", Aspas(dto.Cnpjpart));
                query = query.Replace("@anomes", Aspas(dto.Anomes));
                query = query.Replace("@id_declarante", Aspas(dto.Id_declarante));
                
                resp = conn.executeCommand(query);
            }
            if (status_aux == "A")
            {
                // The row id gets the distinct name @p_id, so replacing it cannot touch any column
                // placeholder. Like the text fields, the id is quoted.
                string query2 = "UPDATE aplicacao set codigo = @codigo,id_previdencia = @id_previdencia,valtotcontri = @valtotcontri,valtotmanu = @valtotmanu,valpartpf = @valpartpf,valpartpj = @valpartpj,cnpjpart = @cnpjpart, anomes = @anomes, id_declarante = @id_declarante WHERE id = @p_id";

                query2 = query2.Replace("@p_id", Aspas(dto.Id));
                query2 = query2.Replace("@codigo", Aspas(dto.Codigo));
                query2 = query2.Replace("@id_previdencia", Aspas(dto.Id_previdencia));
                query2 = query2.Replace("@valtotcontri", dto.Valtotcontri.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@valtotmanu", dto.Valtotmanu.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@valpartpf", dto.Valpartpf.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@valpartpj", dto.Valpartpj.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@cnpjpart", Aspas(dto.Cnpjpart));
                query2 = query2.Replace("@anomes", Aspas(dto.Anomes));
                query2 = query2.Replace("@id_declarante", Aspas(dto.Id_declarante));
                
                resp = conn.executeCommand(query2);
            }
            return resp;
        }
        public int ExcluirDados(dto.dto_aplicacao dto)
        {
            int resp = -1;
            // Deletes every aplicacao row tied to dto.Id_previdencia, so all entries for that
            // previdencia go at once. It does not delete a single row by id.
            string query = "DELETE from aplicacao WHERE id_previdencia = p_id";

            query = query.Replace("p_id", Aspas(dto.Id_previdencia));

            resp = conn.executeCommand(query);

            return resp;
        }
    }
}
