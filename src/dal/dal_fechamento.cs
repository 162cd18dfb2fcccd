/*
 * Records semester closings (fechamento rows) for each reporting institution and stamps them with
 * the id of a generated XML. A closing is identified by institution, semestre and ano. Insert and
 * update both refuse a period that already exists, showing a message box and returning -1.
 * UpdateIdXML finds the row by that same period key rather than by id.
 */
using System;
using System.Linq;
using efinanceira.classe;
using efinanceira.dto;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace efinanceira.dal
{
    public class dal_fechamento
    {
        //--------------------------------------------------
        //Classes
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();
        //--------------------------------------------------
        //Escapa e coloca entre aspas um valor da instrução SQL
        private static string Aspas(string valor)
        {
            return "'" + MySqlHelper.EscapeString(valor ?? "") + "'";
        }
        //--------------------------------------------------
        //Insere um novo registro
        public int InserirDados(dto_fechamento dto, string status_aux)
        {
            int result = -1;
            string result_consulta="";
            string sql;
            if (status_aux == "G")
            {
                // On insert no id is excluded, so any existing row for this institution, semester
                // and year blocks the new one.
                sql = "SELECT id from fechamento WHERE id_declarante = p_iddecla and semestre = p_sem and ano = p_ano";
                sql = sql.Replace("p_iddecla", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_sem", Aspas(dto.Semestre));
                sql = sql.Replace("p_ano", Aspas(dto.Ano));
                result_consulta = conn.executeQueryComStringRetorno(sql);
                if (result_consulta != "")
                {
                    MessageBox.Show("Período de Fechamento já cadastrado.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                sql = "INSERT into fechamento (codigo,id_declarante,nome_declarante,semestre,ano,situacao,reportarcrs,reportarfatca)" +
                       " VALUES (p_codigo,p_iddecl,p_nomdecl,p_sem,p_ano,p_sit,p_crs,p_fatca)";
                sql = sql.Replace("p_codigo", Aspas(dto.Codigo));
                sql = sql.Replace("p_iddecl", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_nomdecl", Aspas(dto.Nome_declrante));
                sql = sql.Replace("p_sem", Aspas(dto.Semestre));
                sql = sql.Replace("p_ano", Aspas(dto.Ano));
                sql = sql.Replace("p_sit", Aspas(dto.Situacao));
                sql = sql.Replace("p_crs", Aspas(dto.Reportarcrs));
                sql = sql.Replace("p_fatca", Aspas(dto.Reportarfatca));
                result = Convert.ToInt32(conn.executeCommand_RETID(sql, "fechamento"));
            }
            if (status_aux == "A")
            {
                // On update the row's own id is excluded, appended as a quoted literal rather than
                // a placeholder. For example, editing row 7 from semester 1 to semester 2 of the
                // same year fails when a row other than 7 already holds semester 2.
                sql = "SELECT id from fechamento WHERE id_declarante = p_iddecla and semestre = p_sem and ano = p_ano and id <> " + Aspas(dto.Id);
                sql = sql.Replace("p_iddecla", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_sem", Aspas(dto.Semestre));
                sql = sql.Replace("p_ano", Aspas(dto.Ano));
                result_consulta = conn.executeQueryComStringRetorno(sql);
                if (result_consulta != "")
                {
                    MessageBox.Show("Período de Fechamento já cadastrado.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                // p_decla carries the institution id here, and p_id is replaced first; no other
                // token in this template starts with p_id.
                sql = "UPDATE fechamento set codigo = p_codigo, id_declarante = p_decla, nome_declarante = p_nomdecl,semestre = p_sem, ano = p_ano, situacao = p_sit,"+
                    " reportarcrs = p_crs, reportarfatca = p_fatca  WHERE id = p_id";
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_codigo", Aspas(dto.Codigo));
                sql = sql.Replace("p_decla", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_nomdecl", Aspas(dto.Nome_declrante));
                sql = sql.Replace("p_sem", Aspas(dto.Semestre));
                sql = sql.Replace("p_ano", Aspas(dto.Ano));
                sql = sql.Replace("p_sit", Aspas(dto.Situacao));
                sql = sql.Replace("p_crs", Aspas(dto.Reportarcrs));
                sql = sql.Replace("p_fatca", Aspas(dto.Reportarfatca));
                result = conn.executeCommand(sql);
            }
            return result;
        }
        //------------------------------------------------
        //Exclui um registro
        public int ExcluirDados(dto_fechamento dto)
        {
            // Deletes only the closing row and returns the executeCommand result; no other table
            // is touched.
            int result = -1;
            //excluir Fechamento
            string sql = "DELETE from fechamento WHERE id = p_id";
            sql = sql.Replace("p_id", Aspas(dto.Id));
            result = conn.executeCommand(sql);
            return result;
        }

        /// <summary>
        /// Matches by institution, semester and year, so every row with that key receives the XML
        /// id. The duplicate checks in InserirDados keep that to one row when all saves go through
        /// this class.
        /// </summary>
        public int UpdateIdXML(string idDeclarante,string semestre, string ano, string idXMLGerado)
        {
            int result = -1;
            string sql = "UPDATE fechamento set idxml = " + Aspas(idXMLGerado) + " WHERE id_declarante = " + Aspas(idDeclarante) + 
                " and semestre = " + Aspas(semestre) + " and ano = " + Aspas(ano);
            result = conn.executeCommand(sql);
            return result;
        }

    }
}
