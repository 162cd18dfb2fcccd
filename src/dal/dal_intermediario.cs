/*
 * Saves and deletes intermediaries (intermediario rows) linked to a reporting institution.
 * InserirDados inserts on G and rewrites all columns by id on A. Both first reject an NI already
 * used by another intermediary of the same institution, with a message box and -1. Values are
 * escaped and quoted by Aspas, then placed into a placeholder template by string replacement.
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
                sql = "SELECT id from intermediario WHERE numni = p_ni AND id <> p_id and id_declarante = p_decla";
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_decla", Aspas(dto.Id_declarante));
                result_consulta = conn.executeQueryComStringRetorno(sql);
                if (result_consulta != "")
                {
                    MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                // Placeholder tokens are filled one by one with plain string replacement, and none
                // of them occurs inside another in this template.
                sql = "INSERT into intermediario (codigo,id_declarante,nome_declarante,giin,tpni,numni,nome,endereco,municipio,uf,pais,paisres)" +
                       " VALUES (p_codigo,p_iddec,p_decnom,p_giin,p_tp,p_ni,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden)";
                sql = sql.Replace("p_codigo", Aspas(dto.Codigo));
                sql = sql.Replace("p_iddec", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_decnom", Aspas(dto.Nome_declrante));
                sql = sql.Replace("p_giin", Aspas(dto.Giin));
                sql = sql.Replace("p_tp", Aspas(dto.Tpni));
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_nom", Aspas(dto.Nome));
                sql = sql.Replace("p_end", Aspas(dto.Endereco));
                // Name and address are stored as given, and only apostrophes in the municipality
                // become spaces. Municipio must not be null, because Replace runs on it before
                // Aspas handles nulls.
                sql = sql.Replace("p_muni", Aspas(dto.Municipio.Replace("'", " ")));
                sql = sql.Replace("p_uf", Aspas(dto.Uf));
                sql = sql.Replace("p_pais", Aspas(dto.Pais));
                sql = sql.Replace("p_presiden", Aspas(dto.Paisres));
                result = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                sql = "SELECT id from intermediario WHERE numni = p_ni AND id <> p_id and id_declarante = p_decla";
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_decla", Aspas(dto.Id_declarante));
                result_consulta = conn.executeQueryComStringRetorno(sql);
                if (result_consulta != "")
                {
                    MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                // Every column of the row with this id is rewritten, including the institution id
                // and name, so a dto field left null becomes an empty string in the row.
                sql = "UPDATE Intermediario set codigo = p_codigo, id_declarante = p_decid, nome_declarante = p_decnom, giin = p_giin,tpni = p_tp, numni = p_ni, nome = p_nom,"+
                    " endereco = p_end,municipio = p_muni, uf = p_uf, pais  = p_pais,  paisres = p_presiden WHERE id = p_id";
                // p_id is replaced first; the institution id uses p_decid here, so no other token
                // in this template starts with p_id.
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_codigo", Aspas(dto.Codigo));
                sql = sql.Replace("p_decid", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_decnom", Aspas(dto.Nome_declrante));
                sql = sql.Replace("p_giin", Aspas(dto.Giin));
                sql = sql.Replace("p_tp", Aspas(dto.Tpni));
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_nom", Aspas(dto.Nome));
                sql = sql.Replace("p_end", Aspas(dto.Endereco));
                sql = sql.Replace("p_muni", Aspas(dto.Municipio.Replace("'", " ")));
                sql = sql.Replace("p_uf", Aspas(dto.Uf));
                sql = sql.Replace("p_pais", Aspas(dto.Pais));
                sql = sql.Replace("p_presiden", Aspas(dto.Paisres));
                result = conn.executeCommand(sql);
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
