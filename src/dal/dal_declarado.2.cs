using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;


namespace efinanceira.dal
{
    public class dal_declarado
    {

        private Conexao conn = new Conexao();
        private funcoes funn = new funcoes();
       
        public int InserirDados(dto_declarado dto, string status_aux)
        {
            int s1 = -1;
            string x1 = "";
            string sql = "";
            if (status_aux == "G")
            {
                sql = "SELECT id from declarado WHERE numni = p_ni AND id <> p_id and id_declarante = p_decla";
                sql = sql.Replace("p_ni", "'" + dto.Numni + "'");
                sql = sql.Replace("p_id", dto.Id);
                sql = sql.Replace("p_decla", dto.Id_declarante);
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }

                sql = "INSERT into declarado (codigo,id_declarante,nome_declarante,tpni,numni,tpdecla,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac) VALUES (p_codigo,p_iddec,p_decnom,p_tp,p_ni,p_fatc,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac)";

                dto.Nome = funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Nome, true));
                dto.Endereco = funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Endereco, true));

                sql = sql.Replace("p_codigo", "'" + dto.Codigo + "'");
                sql = sql.Replace("p_iddec", "'" + dto.Id_declarante + "'");
                sql = sql.Replace("p_decnom", "'" + dto.Nome_declrante + "'");
                sql = sql.Replace("p_tp", "'" + dto.Tpni + "'");
                sql = sql.Replace("p_ni", "'" + dto.Numni + "'");
                sql = sql.Replace("p_fatc", "'" + dto.Tpdeclarado + "'");
                sql = sql.Replace("p_numnif", "'" + dto.Numnif + "'");
                sql = sql.Replace("p_paisnif", "'" + dto.Paisnif + "'");
                sql = sql.Replace("p_nom", "'" + dto.Nome + "'");
                sql = sql.Replace("p_nasc", "'" + dto.Dtnasc + "'");
                sql = sql.Replace("p_end", "'" + dto.Endereco + "'");
                sql = sql.Replace("p_paend", "'" + dto.Paisend + "'");
                sql = sql.Replace("p_pare", "'" + dto.Paisres + "'");
                sql = sql.Replace("p_panac", "'" + dto.Paisnac + "'");
                s1 = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                sql = "SELECT id from declarado WHERE numni = p_ni AND id <> p_id and id_declarante = p_decla";
                sql = sql.Replace("p_ni", "'" + dto.Numni + "'");
                sql = sql.Replace("p_id", dto.Id);
                sql = sql.Replace("p_decla", dto.Id_declarante);
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }


                sql = "UPDATE declarado set codigo = p_codigo, id_declarante = p_decid, nome_declarante = p_decnom,tpni = p_tp, numni = p_ni, tpdecla = p_fatc, numnif = p_numnif, paisnif = p_paisnif, nome = p_nom, dtnasc = p_nasc, endereco = p_end,paisend = p_paend, paisres  = p_pare,  paisnac = p_panac WHERE id = p_id";
                dto.Nome = funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Nome, true));
                dto.Endereco = funn.RemoveCaractresEspeciais(funn.RemoveSpecialCharacters(dto.Endereco, true));   
                sql = sql.Replace("p_id", dto.Id);
                sql = sql.Replace("p_codigo", "'" + dto.Codigo + "'");
                sql = sql.Replace("p_decid", "'" + dto.Id_declarante + "'");
                sql = sql.Replace("p_decnom", "'" + dto.Nome_declrante + "'");
                sql = sql.Replace("p_tp", "'" + dto.Tpni + "'");
                sql = sql.Replace("p_ni", "'" + dto.Numni + "'");
                sql = sql.Replace("p_fatc", "'" + dto.Tpdeclarado + "'");
                sql = sql.Replace("p_numnif", "'" + dto.Numnif + "'");
                sql = sql.Replace("p_paisnif", "'" + dto.Paisnif + "'");
                sql = sql.Replace("p_nom", "'" + dto.Nome + "'");
                sql = sql.Replace("p_nasc", "'" + dto.Dtnasc + "'");
                sql = sql.Replace("p_end", "'" + dto.Endereco + "'");
                sql = sql.Replace("p_paend", "'" + dto.Paisend + "'");
                sql = sql.Replace("p_pare", "'" + dto.Paisres + "'");
                sql = sql.Replace("p_panac", "'" + dto.Paisnac + "'");
                s1 = conn.executeCommand(sql);
            }
            return (s1);
        }

        public int ExcluirDados(dto_declarado dto)
        {
            int s1 = -1;
            string sql = "DELETE from declarado WHERE id = p_id";
            sql = sql.Replace("p_id", dto.Id);
            s1 = conn.executeCommand(sql);
            if (s1 > 0)
            {
                /*Exlcui os movimentos do registro deletado*/
                /*E os pagamentos acumulados*/
                sql = "Select id from movimento where id_declarado = " + dto.Id;
                string old = conn.executeQueryComStringRetorno(sql);
                if (!(old.Equals("")))
                {
                    sql = "DELETE FROM pagacumulado WHERE id_movimento = " + old;
                    conn.executeCommand(sql);
                }                
                sql = "DELETE from movimento WHERE id_declarado = " + dto.Id;
                conn.executeCommand(sql);
                sql = "DELETE from proprietario WHERE id_declarado = " + dto.Id;
                conn.executeCommand(sql);
                sql = "DELETE from cambio WHERE id_declarado = " + dto.Id;
                conn.executeCommand(sql);

                sql = "Select id from previdencia where id_declarado = " + dto.Id;
                string old2 = conn.executeQueryComStringRetorno(sql);
                if (!(old2.Equals("")))
                {
                    sql = "DELETE from aplicacao WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", old2);
                    s1 = conn.executeCommand(sql);
                    sql = "DELETE from resgate WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", old2);
                    s1 = conn.executeCommand(sql);
                    sql = "DELETE from beneficio WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", old2);
                    s1 = conn.executeCommand(sql);
                    sql = "DELETE from portabilidade WHERE id_previdencia = p_id";
                    sql = sql.Replace("p_id", old2);
                    s1 = conn.executeCommand(sql);
                }
                sql = "DELETE from previdencia WHERE id_declarado = " + dto.Id;
                s1 = conn.executeCommand(sql);
            }
            return (s1);
        }
    }
}
