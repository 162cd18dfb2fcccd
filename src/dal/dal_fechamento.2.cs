using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;


namespace efinanceira.dal
{
    public class dal_fechamento
    {

        private Conexao conn = new Conexao();
        private funcoes funn = new funcoes();
       
        public int InserirDados(dto_fechamento dto, string status_aux)
        {
            int s1 = -1;
            string x1 = "";
            string sql = "";
            if (status_aux == "G")
            {
                sql = "SELECT id from fechamento WHERE id_declarante = p_iddecla and semestre = p_sem and ano = p_ano";
                sql = sql.Replace("p_iddecla", "'" + dto.Id_declarante + "'");
                sql = sql.Replace("p_sem", dto.Semestre);
                sql = sql.Replace("p_ano", dto.Ano);
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("Período de Fechamento já cadastrado.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }

                sql = "INSERT into fechamento (codigo,id_declarante,nome_declarante,semestre,ano,situacao,reportavel,mes1,mes2,mes3,mes4,mes5,mes6,anual,mes1pp,mes2pp,mes3pp,mes4pp,mes5pp,mes6pp,mes13pp,contreport) VALUES (p_codigo,p_iddecl,p_nomdecl,p_sem,p_ano,p_sit,p_rep,p_m1,p_m2,p_m3,p_m4,p_m5,p_m6,p_anu,x_m1pp,x_m2pp,x_m3pp,x_m4pp,x_m5pp,x_m6pp,x_m13pp,x_cont)";
                sql = sql.Replace("p_codigo", "'" + dto.Codigo + "'");
                sql = sql.Replace("p_iddecl", "'" + dto.Id_declarante + "'");
                sql = sql.Replace("p_nomdecl", "'" + dto.Nome_declrante + "'");
                sql = sql.Replace("p_sem", "'" + dto.Semestre + "'");
                sql = sql.Replace("p_ano", "'" + dto.Ano + "'");
                sql = sql.Replace("p_sit", "'" + dto.Situacao + "'");
                sql = sql.Replace("p_rep", "'" + dto.Reportavel + "'");
                sql = sql.Replace("p_m1", "'" + dto.Mes1 + "'");
                sql = sql.Replace("p_m2", "'" + dto.Mes2 + "'");
                sql = sql.Replace("p_m3", "'" + dto.Mes3 + "'");
                sql = sql.Replace("p_m4", "'" + dto.Mes4 + "'");
                sql = sql.Replace("p_m5", "'" + dto.Mes5 + "'");
                sql = sql.Replace("p_m6", "'" + dto.Mes6 + "'");
                sql = sql.Replace("p_anu", "'" + dto.Anual + "'");
                sql = sql.Replace("x_m1pp", "'" + dto.Mes1pp + "'");
                sql = sql.Replace("x_m2pp", "'" + dto.Mes2pp + "'");
                sql = sql.Replace("x_m3pp", "'" + dto.Mes3pp + "'");
                sql = sql.Replace("x_m4pp", "'" + dto.Mes4pp + "'");
                sql = sql.Replace("x_m5pp", "'" + dto.Mes5pp + "'");
                sql = sql.Replace("x_m6pp", "'" + dto.Mes6pp + "'");
                sql = sql.Replace("x_m13pp", "'" + dto.Mes13pp + "'");
                sql = sql.Replace("x_cont", "'" + dto.ContasAReportar + "'");
                s1 = Convert.ToInt32(conn.executeCommand_RETID(sql,"fechamento"));
            }
            if (status_aux == "A")
            {
                sql = "SELECT id from fechamento WHERE id_declarante = p_iddecla and semestre = p_sem and ano = p_ano and id <> " + dto.Id;
                sql = sql.Replace("p_iddecla", "'" + dto.Id_declarante + "'");
                sql = sql.Replace("p_sem", dto.Semestre);
                sql = sql.Replace("p_ano", dto.Ano);
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("Período de Fechamento já cadastrado.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }

                sql = "UPDATE fechamento set codigo = p_codigo, id_declarante = p_decla, nome_declarante = p_nomdecl,semestre = p_sem, ano = p_ano, situacao = p_sit, reportavel = p_rep, mes1 = p_m1, mes2 = p_m2, mes3 = p_m3,mes4 = p_m4, mes5 = p_m5, mes6 = p_m6, anual = p_anu, mes1pp = x_m1pp, mes2pp = x_m2pp, mes3pp = x_m3pp,mes4pp = x_m4pp, mes5pp = x_m5pp, mes6pp = x_m6pp, mes13pp = x_m13pp, contreport = x_cont  WHERE id = p_id";
                sql = sql.Replace("p_id", dto.Id);
                sql = sql.Replace("p_codigo", "'" + dto.Codigo + "'");
                sql = sql.Replace("p_decla", "'" + dto.Id_declarante + "'");
                sql = sql.Replace("p_nomdecl", "'" + dto.Nome_declrante + "'");
                sql = sql.Replace("p_sem", "'" + dto.Semestre + "'");
                sql = sql.Replace("p_ano", "'" + dto.Ano + "'");
                sql = sql.Replace("p_sit", "'" + dto.Situacao + "'");
                sql = sql.Replace("p_rep", "'" + dto.Reportavel + "'");
                sql = sql.Replace("p_m1", "'" + dto.Mes1 + "'");
                sql = sql.Replace("p_m2", "'" + dto.Mes2 + "'");
                sql = sql.Replace("p_m3", "'" + dto.Mes3 + "'");
                sql = sql.Replace("p_m4", "'" + dto.Mes4 + "'");
                sql = sql.Replace("p_m5", "'" + dto.Mes5 + "'");
                sql = sql.Replace("p_m6", "'" + dto.Mes6 + "'");
                sql = sql.Replace("p_anu", "'" + dto.Anual + "'");
                sql = sql.Replace("x_m1pp", "'" + dto.Mes1pp + "'");
                sql = sql.Replace("x_m2pp", "'" + dto.Mes2pp + "'");
                sql = sql.Replace("x_m3pp", "'" + dto.Mes3pp + "'");
                sql = sql.Replace("x_m4pp", "'" + dto.Mes4pp + "'");
                sql = sql.Replace("x_m5pp", "'" + dto.Mes5pp + "'");
                sql = sql.Replace("x_m6pp", "'" + dto.Mes6pp + "'");
                sql = sql.Replace("x_m13pp", "'" + dto.Mes13pp + "'");
                sql = sql.Replace("x_cont", "'" + dto.ContasAReportar + "'");
                s1 = conn.executeCommand(sql);
            }
            return (s1);
        }

        public int ExcluirDados(dto_fechamento dto)
        {
            int s1 = -1;
            string sql = "DELETE from fechamento WHERE id = p_id";
            sql = sql.Replace("p_id", dto.Id);            
            s1 = conn.executeCommand(sql);


            return (s1);
        }
        public int UpdateIdXML(string idDeclarante,string semestre, string ano, string idXMLGerado)
        {
            int s1 = -1;
            string sql = "UPDATE fechamento set idxml = '" + idXMLGerado + "' WHERE id_declarante = " + idDeclarante + " and semestre = '" + semestre + "' and ano = '" + ano + "'";
            s1 = conn.executeCommand(sql);
            return (s1);
        }
    }
}
