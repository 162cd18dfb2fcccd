/*
 * Saves and deletes intermediaries (intermediario rows) linked to a reporting institution.
 * InserirDados inserts on G and rewrites all columns by id on A. Both first reject an NI already
 * used by another intermediary of the same institution, with a message box and -1. Values go
 * to the statements as parameters; ExcluirDados escapes and quotes its id with Aspas.
 * ExcluirDados removes one row by id and touches no dependent table.
 */
using System;
using System.Linq;
using efinanceira.classe;
using efinanceira.dto;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace efinanceira.dal
{
    public class dal_intermediario
    {
        //--------------------------------------------------
        //Classes
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();
        //--------------------------------------------------
        //Escapa e coloca entre aspas um valor da instrução SQL
        private static string Aspas(string valor)
        {
            // Null becomes an empty string, and the rest is escaped by MySqlHelper.EscapeString
            // and put between single quotes.
            return "'" + MySqlHelper.EscapeString(valor ?? "") + "'";
        }
        //--------------------------------------------------
        //Insere um novo registro
        public int InserirDados(dto_intermediario dto, string status_aux)
        {
            int result = -1;
            string result_consulta="";
            string sql;
            if (status_aux == "G")
            {
                // The NI must be unique only within one institution: the same NI under a different
                // id_declarante is accepted, and id <> lets an update keep its own NI.
                sql = "SELECT id from intermediario WHERE numni = @p_ni AND id <> @p_id and id_declarante = @p_decla";
                result_consulta = conn.executeQueryComStringRetornoParametros(sql, 1, "@p_ni", dto.Numni ?? "", "@p_id", dto.Id ?? "", "@p_decla", dto.Id_declarante ?? "");
                if (result_consulta != "")
                {
                    MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                // The values go as parameters, so a value that holds the text of another
                // placeholder is stored as typed.
                sql = "INSERT into intermediario (codigo,id_declarante,nome_declarante,giin,tpni,numni,nome,endereco,municipio,uf,pais,paisres)" +
                       " VALUES (@p_codigo,@p_iddec,@p_decnom,@p_giin,@p_tp,@p_ni,@p_nom,@p_end,@p_muni,@p_uf,@p_pais,@p_presiden)";
                // Name and address are stored as given, and only apostrophes in the municipality
                // become spaces. Municipio must not be null, because Replace runs on it.
                result = conn.executeCommandParametros(sql, "@p_codigo", dto.Codigo ?? "", "@p_iddec", dto.Id_declarante ?? "", "@p_decnom", dto.Nome_declrante ?? "",
                    "@p_giin", dto.Giin ?? "", "@p_tp", dto.Tpni ?? "", "@p_ni", dto.Numni ?? "", "@p_nom", dto.Nome ?? "", "@p_end", dto.Endereco ?? "",
                    "@p_muni", dto.Municipio.Replace("'", " "), "@p_uf", dto.Uf ?? "", "@p_pais", dto.Pais ?? "", "@p_presiden", dto.Paisres ?? "");
            }
            if (status_aux == "A")
            {
                sql = "SELECT id from intermediario WHERE numni = @p_ni AND id <> @p_id and id_declarante = @p_decla";
                result_consulta = conn.executeQueryComStringRetornoParametros(sql, 1, "@p_ni", dto.Numni ?? "", "@p_id", dto.Id ?? "", "@p_decla", dto.Id_declarante ?? "");
                if (result_consulta != "")
                {
                    MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                // Every column of the row with this id is rewritten, including the institution id
                // and name, so a dto field left null becomes an empty string in the row.
                sql = "UPDATE Intermediario set codigo = @p_codigo, id_declarante = @p_decid, nome_declarante = @p_decnom, giin = @p_giin,tpni = @p_tp, numni = @p_ni, nome = @p_nom,"+
                    " endereco = @p_end,municipio = @p_muni, uf = @p_uf, pais  = @p_pais,  paisres = @p_presiden WHERE id = @p_id";
                result = conn.executeCommandParametros(sql, "@p_id", dto.Id ?? "", "@p_codigo", dto.Codigo ?? "", "@p_decid", dto.Id_declarante ?? "", "@p_decnom", dto.Nome_declrante ?? "",
                    "@p_giin", dto.Giin ?? "", "@p_tp", dto.Tpni ?? "", "@p_ni", dto.Numni ?? "", "@p_nom", dto.Nome ?? "", "@p_end", dto.Endereco ?? "",
                    "@p_muni", dto.Municipio.Replace("'", " "), "@p_uf", dto.Uf ?? "", "@p_pais", dto.Pais ?? "", "@p_presiden", dto.Paisres ?? "");
            }
            return result;
        }
        //------------------------------------------------
        //Exclui um registro
        public int ExcluirDados(dto_intermediario dto)
        {
            // Removes only the intermediary row and returns the executeCommand result; the initial
            // -1 is always overwritten.
            int result = -1;
            //excluir Intermediario
            string sql = "DELETE from intermediario WHERE id = p_id";
            sql = sql.Replace("p_id", Aspas(dto.Id));
            result = conn.executeCommand(sql);
            return result;
        }
    }
}
