/*
 * Inserts, updates and deletes resgate rows, each tied to a previdencia plan through
 * id_previdencia. Text fields are inserted quoted after Convert.ToString and
 * MySqlHelper.EscapeString. Numeric fields are inserted bare, after their decimal comma is turned
 * into a point. Status "G" or "A" picks insert or update, and any other status returns -1 without
 * touching the database.
 */
using System;
using System.Linq;
using efinanceira.classe;
using MySql;
using MySql.Data.MySqlClient;
using MySqlX.XDevAPI.Relational;
using System.Windows.Forms;
using efinanceira.dto;

namespace efinanceira.dal
{
    public class dal_resgate
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        public int InserirDados(dto_resgate dto, string status_aux)
        {
            int retorno = -1;

            if (status_aux == "G") //se gravar
            {

                string texto = "INSERT into resgate (codigo,id_previdencia,valaliqirrf,anoscaren,valprincipal,valrendimento,valirrf,anomes,id_declarante)" +
        " VALUES (@codigo,@id_previdencia,@valaliqirrf,@anoscaren,@valprincipal,@valrendimento,@valirrf,@anomes,@id_declarante)";

                texto = texto.Replace("@codigo", "'" + MySqlHelper.EscapeString(Convert.ToString(dto.Codigo)) + "'");
                texto = texto.Replace("@id_previdencia", "'" + MySqlHelper.EscapeString(Convert.ToString(dto.Id_previdencia)) + "'");
                // The rate, years and amounts are unquoted numeric literals: dots are stripped and
                // then the comma becomes the decimal point, so 27,5 becomes 27.5 and 1.000,00
                // becomes 1000.00. A whole number such as 10 stays 10.
                texto = texto.Replace("@valaliqirrf", dto.Valaliqirrf.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@anoscaren", dto.Anoscaren.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@valprincipal", dto.Valprincipal.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@valrendimento", dto.Valredimento.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@valirrf", dto.Valirrf.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@anomes", "'" + MySqlHelper.EscapeString(Convert.ToString(dto.Anomes)) + "'");
                texto = texto.Replace("@id_declarante", "'" + MySqlHelper.EscapeString(Convert.ToString(dto.Id_declarante)) + "'");



                retorno = conn.executeCommand(texto);

            }

            if (status_aux == "A") //se alterar
            {

                // The update locates the row by its own id and overwrites every column,
                // id_previdencia included.
                string texto = "UPDATE resgate set codigo = @codigo,id_previdencia = @id_previdencia, valaliqirrf = @valaliqirrf," +
                    "anoscaren = @anoscaren,valprincipal = @valprincipal,valrendimento = @valrendimento,valirrf = @valirrf, anomes = @anomes, id_declarante = @id_declarante " +
                    " WHERE id = @p_id";

                texto = texto.Replace("@p_id", "'" + MySqlHelper.EscapeString(Convert.ToString(dto.Id)) + "'");
                texto = texto.Replace("@codigo", "'" + MySqlHelper.EscapeString(Convert.ToString(dto.Codigo)) + "'");
                texto = texto.Replace("@id_previdencia", "'" + MySqlHelper.EscapeString(Convert.ToString(dto.Id_previdencia)) + "'");
                texto = texto.Replace("@valaliqirrf", dto.Valaliqirrf.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@anoscaren", dto.Anoscaren.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@valprincipal", dto.Valprincipal.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@valrendimento", dto.Valredimento.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@valirrf", dto.Valirrf.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@anomes", "'" + MySqlHelper.EscapeString(Convert.ToString(dto.Anomes)) + "'");
                texto = texto.Replace("@id_declarante", "'" + MySqlHelper.EscapeString(Convert.ToString(dto.Id_declarante)) + "'");

                retorno = conn.executeCommand(texto);
            }

            return retorno;
        }

        public int ExcluirDados(dto_resgate dto)
        {
            int retorno = -1;

            // Deletes by id_previdencia, so all rescues of that plan are removed, not only the row
            // in dto.Id. dal_previdencia clears the same table by the same key when it deletes a
            // plan.
            string texto = "DELETE from resgate WHERE id_previdencia = p_id";
            texto = texto.Replace("p_id", "'" + MySqlHelper.EscapeString(Convert.ToString(dto.Id_previdencia)) + "'");

            retorno = conn.executeCommand(texto);


            return retorno;
        }

    }
}
