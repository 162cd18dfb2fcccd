/*
 * Inserts, updates and deletes portabilidade rows keyed to a previdencia plan through
 * id_previdencia. It fills @-named tokens in SQL text and runs the text through Conexao.
 * InserirDados picks insert or update from the status "G" or "A" and returns -1 for any other
 * status. Text fields are inserted quoted, while valor is inserted as a bare number after
 * reformatting.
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
    public class dal_portabilidade
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        public int InserirDados(dto_portabilidade dto, string status_aux)
        {
            int retorno = -1;

            if (status_aux == "G") //se gravar
            {

                string texto = "INSERT into portabilidade (codigo,id_previdencia,indicativo,cnpj,cnpb,valor,anomes,id_declarante)" +
        " VALUES (@codigo,@id_previdencia,@indicativo,@cnpj,@cnpb,@valor,@anomes,@id_declarante)";

                texto = texto.Replace("@codigo", "'" + Esc(dto.Codigo) + "'");
                texto = texto.Replace("@id_previdencia", "'" + Esc(dto.Id_previdencia) + "'");
                texto = texto.Replace("@indicativo", "'" + Esc(dto.Indicativo) + "'");
                texto = texto.Replace("@cnpj", "'" + Esc(dto.Cnpj) + "'");
                texto = texto.Replace("@cnpb", "'" + Esc(dto.Cnpb) + "'");
                // Valor is written unquoted as a number: dots are removed first and then the comma
                // becomes the decimal point, so the text 1.234,56 becomes 1234.56. The value's
                // text must use a comma as its decimal separator.
                texto = texto.Replace("@valor", dto.Valor.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@anomes", "'" + Esc(dto.Anomes) + "'");
                texto = texto.Replace("@id_declarante", "'" + Esc(dto.Id_declarante) + "'");



                retorno = conn.executeCommand(texto);

            }

            if (status_aux == "A") //se alterar
            {

                // The WHERE clause targets the row's own id, and every other column,
                // id_previdencia included, is overwritten from the DTO.
                string texto = "UPDATE portabilidade set codigo = @codigo,id_previdencia = @id_previdencia,indicativo = @indicativo,cnpj = @cnpj,cnpb = @cnpb,valor = @valor, anomes = @anomes, id_declarante = @id_declarante WHERE id = @p_id";

                texto = texto.Replace("@p_id", dto.Id);
                texto = texto.Replace("@codigo", "'" + dto.Codigo + "'");
                texto = texto.Replace("@id_previdencia", "'" + dto.Id_previdencia + "'");
                texto = texto.Replace("@indicativo", "'" + dto.Indicativo + "'");
                texto = texto.Replace("@cnpj", "'" + dto.Cnpj + "'");
                texto = texto.Replace("@cnpb", "'" + dto.Cnpb + "'");
                texto = texto.Replace("@valor", dto.Valor.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@anomes", "'" + dto.Anomes + "'");
                texto = texto.Replace("@id_declarante", "'" + dto.Id_declarante + "'");

                retorno = conn.executeCommand(texto);
            }

            return retorno;
        }

        /// <summary>
        /// Converts any value to text first, so a null object becomes empty text before escaping.
        /// Callers add the surrounding quotes themselves.
        /// </summary>
        private static string Esc(object valor)
        {
            return MySqlHelper.EscapeString(Convert.ToString(valor));
        }

        public int ExcluirDados(dto_portabilidade dto)
        {
            int retorno = -1;

            // Deletes every portability row of the plan in Id_previdencia, not a single row.
            string texto = "DELETE from portabilidade WHERE id_previdencia = p_id";
            texto = texto.Replace("p_id", "'" + Esc(dto.Id_previdencia) + "'");

            retorno = conn.executeCommand(texto);

            return retorno;
        }

    }
}
