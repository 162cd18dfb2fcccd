/*
 * Stores semester closing records in the fechamento table, keyed by declarante, semestre and ano.
 * With "G", InserirDados refuses an existing period, then inserts and returns
 * executeCommand_RETID's value. With "A", it refuses a period held by another row, then updates by
 * id and returns executeCommand's result. Every value goes through Aspas. UpdateIdXML stamps an
 * XML id on a period by the same three keys, and ExcluirDados removes one row by id with no
 * cascade.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;
using MySql.Data.MySqlClient;


namespace efinanceira.dal
{
    public class dal_fechamento
    {

        private Conexao conn = new Conexao();
        private funcoes funn = new funcoes();

        /// <summary>
        /// Accepts any object. Convert.ToString gives "" for null, so a missing value is written as
        /// '' rather than NULL, and a number such as 2 becomes '2'.
        /// </summary>
        private static string Aspas(object valor)
        {
            return "'" + MySqlHelper.EscapeString(Convert.ToString(valor)) + "'";
        }
       
        public int InserirDados(dto_fechamento dto, string status_aux)
        {
            int s1 = -1;
            string x1 = "";
            string sql = "";
            if (status_aux == "G")
            {
                // The period key is declarante, semester and year. No id is excluded in this
                // branch, so any existing row for the period blocks the insert.
                sql = "SELECT id from fechamento WHERE id_declarante = p_iddecla and semestre = p_sem and ano = p_ano";
                sql = sql.Replace("p_iddecla", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_sem", Aspas(dto.Semestre));
                sql = sql.Replace("p_ano", Aspas(dto.Ano));
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("Período de Fechamento já cadastrado.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }

                // The month-pp columns use x_ tokens so the p_m1 to p_m6 replacements cannot reach
                // them. A token like p_m13pp would have its start consumed by the p_m1
                // replacement.
                sql = "INSERT into fechamento (codigo,id_declarante,nome_declarante,semestre,ano,situacao,reportavel,mes1,mes2,mes3,mes4,mes5,mes6,anual,mes1pp,mes2pp,mes3pp,mes4pp,mes5pp,mes6pp,mes13pp,contreport) VALUES (p_codigo,p_iddecl,p_nomdecl,p_sem,p_ano,p_sit,p_rep,p_m1,p_m2,p_m3,p_m4,p_m5,p_m6,p_anu,x_m1pp,x_m2pp,x_m3pp,x_m4pp,x_m5pp,x_m6pp,x_m13pp,x_cont)";
                sql = sql.Replace("p_codigo", Aspas(dto.Codigo));
                sql = sql.Replace("p_iddecl", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_nomdecl", Aspas(dto.Nome_declrante));
                sql = sql.Replace("p_sem", Aspas(dto.Semestre));
                sql = sql.Replace("p_ano", Aspas(dto.Ano));
                sql = sql.Replace("p_sit", Aspas(dto.Situacao));
                sql = sql.Replace("p_rep", Aspas(dto.Reportavel));
                sql = sql.Replace("p_m1", Aspas(dto.Mes1));
                sql = sql.Replace("p_m2", Aspas(dto.Mes2));
                sql = sql.Replace("p_m3", Aspas(dto.Mes3));
                sql = sql.Replace("p_m4", Aspas(dto.Mes4));
                sql = sql.Replace("p_m5", Aspas(dto.Mes5));
                sql = sql.Replace("p_m6", Aspas(dto.Mes6));
                sql = sql.Replace("p_anu", Aspas(dto.Anual));
                sql = sql.Replace("x_m1pp", Aspas(dto.Mes1pp));
                sql = sql.Replace("x_m2pp", Aspas(dto.Mes2pp));
                sql = sql.Replace("x_m3pp", Aspas(dto.Mes3pp));
                sql = sql.Replace("x_m4pp", Aspas(dto.Mes4pp));
                sql = sql.Replace("x_m5pp", Aspas(dto.Mes5pp));
                sql = sql.Replace("x_m6pp", Aspas(dto.Mes6pp));
                sql = sql.Replace("x_m13pp", Aspas(dto.Mes13pp));
                sql = sql.Replace("x_cont", Aspas(dto.ContasAReportar));
                // This branch returns executeCommand_RETID's value converted with Convert.ToInt32,
                // not executeCommand's result as the update branch does.
                s1 = Convert.ToInt32(conn.executeCommand_RETID(sql,"fechamento"));
            }
            if (status_aux == "A")
            {
                // Here the row's own id is excluded. Saving a record without changing its period
                // passes, but moving it onto a period another row already has is refused.
                sql = "SELECT id from fechamento WHERE id_declarante = p_iddecla and semestre = p_sem and ano = p_ano and id <> " + Aspas(dto.Id);
                sql = sql.Replace("p_iddecla", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_sem", Aspas(dto.Semestre));
                sql = sql.Replace("p_ano", Aspas(dto.Ano));
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("Período de Fechamento já cadastrado.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }

                sql = "UPDATE fechamento set codigo = p_codigo, id_declarante = p_decla, nome_declarante = p_nomdecl,semestre = p_sem, ano = p_ano, situacao = p_sit, reportavel = p_rep, mes1 = p_m1, mes2 = p_m2, mes3 = p_m3,mes4 = p_m4, mes5 = p_m5, mes6 = p_m6, anual = p_anu, mes1pp = x_m1pp, mes2pp = x_m2pp, mes3pp = x_m3pp,mes4pp = x_m4pp, mes5pp = x_m5pp, mes6pp = x_m6pp, mes13pp = x_m13pp, contreport = x_cont  WHERE id = p_id";
                // The statement uses p_decla, not p_iddecla, so replacing p_id first cannot match
                // inside the declarante token.
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_codigo", Aspas(dto.Codigo));
                sql = sql.Replace("p_decla", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_nomdecl", Aspas(dto.Nome_declrante));
                sql = sql.Replace("p_sem", Aspas(dto.Semestre));
                sql = sql.Replace("p_ano", Aspas(dto.Ano));
                sql = sql.Replace("p_sit", Aspas(dto.Situacao));
                sql = sql.Replace("p_rep", Aspas(dto.Reportavel));
                sql = sql.Replace("p_m1", Aspas(dto.Mes1));
                sql = sql.Replace("p_m2", Aspas(dto.Mes2));
                sql = sql.Replace("p_m3", Aspas(dto.Mes3));
                sql = sql.Replace("p_m4", Aspas(dto.Mes4));
                sql = sql.Replace("p_m5", Aspas(dto.Mes5));
                sql = sql.Replace("p_m6", Aspas(dto.Mes6));
                sql = sql.Replace("p_anu", Aspas(dto.Anual));
                sql = sql.Replace("x_m1pp", Aspas(dto.Mes1pp));
                sql = sql.Replace("x_m2pp", Aspas(dto.Mes2pp));
                sql = sql.Replace("x_m3pp", Aspas(dto.Mes3pp));
                sql = sql.Replace("x_m4pp", Aspas(dto.Mes4pp));
                sql = sql.Replace("x_m5pp", Aspas(dto.Mes5pp));
                sql = sql.Replace("x_m6pp", Aspas(dto.Mes6pp));
                sql = sql.Replace("x_m13pp", Aspas(dto.Mes13pp));
                sql = sql.Replace("x_cont", Aspas(dto.ContasAReportar));
                s1 = conn.executeCommand(sql);
            }
            return (s1);
        }

        /// <summary>
        /// Removes only the fechamento row. Unlike the declarado and declarante deletes, nothing
        /// else is touched, and executeCommand's result is returned as is.
        /// </summary>
        public int ExcluirDados(dto_fechamento dto)
        {
            int s1 = -1;
            string sql = "DELETE from fechamento WHERE id = p_id";
            sql = sql.Replace("p_id", Aspas(dto.Id));            
            s1 = conn.executeCommand(sql);


            return (s1);
        }
        /// <summary>
        /// Matches by declarante, semestre and ano rather than by id. InserirDados refuses a second
        /// row with the same three values, so this normally updates one row. Returns
        /// executeCommand's result.
        /// </summary>
        public int UpdateIdXML(string idDeclarante,string semestre, string ano, string idXMLGerado)
        {
            int s1 = -1;
            string sql = "UPDATE fechamento set idxml = " + Aspas(idXMLGerado) + " WHERE id_declarante = " + Aspas(idDeclarante) + " and semestre = " + Aspas(semestre) + " and ano = " + Aspas(ano);
            s1 = conn.executeCommand(sql);
            return (s1);
        }
    }
}
