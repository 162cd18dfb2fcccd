/*
 * Keeps the beneficio table in step with its dto. InserirDados inserts or updates one row, and
 * ExcluirDados deletes every row of a previdencia. Placeholders named with @ are replaced one by
 * one: text goes through Aspas, and the five value fields are rewritten from comma-decimal text
 * into unquoted dotted numbers. Each statement runs on the Conexao owned by the instance.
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
    public class dal_beneficio
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        /// <summary>
        /// Quotes a value as a SQL string literal, doubling inner quotes. Null becomes ''.
        /// </summary>
        private static string Aspas(object valor)
        {
            return "'" + Convert.ToString(valor).Replace("'", "''") + "'";
        }

        public int InserirDados(dto.dto_beneficio dto, string status_aux)
        {
            int resp = -1;

            // "G" inserts and "A" updates. Any other status runs nothing and returns -1.
            if (status_aux == "G") //INSERT
            {
                // All placeholder names are distinct, and none is the start of another, so the
                // order of the Replace calls below doesn't matter.
                string query = "INSERT into beneficio (codigo,id_previdencia,cpf,codrec,prazo,valmensalini,valbruto,valliqui,valiirf,aliqirrf,mesparc,anomes,id_declarante) VALUES (@codigo,@id_previdencia,@cpf,@codrec,@prazo,@valmensalini,@valbruto,@valliqui,@valiirf,@aliqirrf,@mesparc,@anomes,@id_declarante)";

                query = query.Replace("@codigo", Aspas(dto.Codigo));
                query = query.Replace("@id_previdencia", Aspas(dto.Id_previdencia));
                query = query.Replace("@cpf", Aspas(dto.Cpf));
                query = query.Replace("@codrec", Aspas(dto.Codrec));
                query = query.Replace("@prazo", Aspas(dto.Prazo));
                // Each value drops its dots and takes a dot for the comma: 12.500,75 becomes
                // 12500.75. aliqirrf follows the same rule, so a rate written 27,5 becomes 27.5.
                query = query.Replace("@valmensalini", dto.Valmensalini.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@valbruto", dto.Valbruto.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@valliqui", dto.Valliqui.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@valiirf", dto.Valiirf.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@aliqirrf", dto.Aliqirrf.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@mesparc", Aspas(dto.Mesparc));
                query = query.Replace("@anomes", Aspas(dto.Anomes));
                query = query.Replace("@id_declarante", Aspas(dto.Id_declarante));


                resp = conn.executeCommand(query);
            }
            if (status_aux == "A")
            {
                // The update template has no id_previdencia column, so an edit keeps the row's
                // existing previdencia link. The row is chosen by @p_id, which is quoted like the
                // text fields.
                string query2 = "UPDATE beneficio set codigo = @codigo,cpf = @cpf,codrec = @codrec,prazo = @prazo,valmensalini = @valmensalini,valbruto = @valbruto,valliqui = @valliqui,valiirf = @valiirf,aliqirrf = @aliqirrf,mesparc = @mesparc, anomes = @anomes, id_declarante = @id_declarante WHERE id = @p_id";

                query2 = query2.Replace("@p_id", Aspas(dto.Id));
                query2 = query2.Replace("@codigo", Aspas(dto.Codigo));
                query2 = query2.Replace("@id_previdencia", Aspas(dto.Id_previdencia));
                query2 = query2.Replace("@cpf", Aspas(dto.Cpf));
                query2 = query2.Replace("@codrec", Aspas(dto.Codrec));
                query2 = query2.Replace("@prazo", Aspas(dto.Prazo));
                query2 = query2.Replace("@valmensalini", dto.Valmensalini.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@valbruto", dto.Valbruto.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@valliqui", dto.Valliqui.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@valiirf", dto.Valiirf.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@aliqirrf", dto.Aliqirrf.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@mesparc", Aspas(dto.Mesparc));
                query2 = query2.Replace("@anomes", Aspas(dto.Anomes));
                query2 = query2.Replace("@id_declarante", Aspas(dto.Id_declarante));
                
                resp = conn.executeCommand(query2);
            }
            return resp;
        }
        public int ExcluirDados(dto.dto_beneficio dto)
        {
            int resp = -1;
            // Removes every beneficio row linked to dto.Id_previdencia, not a single row by id.
            string query = "DELETE from beneficio WHERE id_previdencia = p_id";

            query = query.Replace("p_id", Aspas(dto.Id_previdencia));

            resp = conn.executeCommand(query);

            return resp;
        }
    }
}
