/*
 * Saves and deletes intermediario rows for a declarante. With "G", InserirDados checks that the NI
 * is not already used by another intermediario of the same declarante, then inserts. With "A", it
 * runs the same check and updates by id; any other status returns -1. Values are escaped and
 * quoted by Aspas before replacing placeholder tokens, and ExcluirDados deletes a single row by
 * id.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;
using MySql.Data.MySqlClient;


namespace efinanceira.dal
{
    public class dal_intermediario
    {

        private Conexao conn = new Conexao();
        private funcoes funn = new funcoes();

        /// <summary>
        /// Null becomes the empty literal '', so an absent value such as the GIIN is stored as an
        /// empty string.
        /// </summary>
        private static string Aspas(string valor)
        {
            return "'" + MySqlHelper.EscapeString(valor ?? "") + "'";
        }
       
        public int InserirDados(dto_intermediario dto, string status_aux)
        {
            int s1 = -1;
            string x1 = "";
            string sql = "";
            if (status_aux == "G")
            {
                // Uniqueness is per declarante. A non-empty id result means the NI is taken, so a
                // message box is shown and -1 returned without writing.
                sql = "SELECT id from intermediario WHERE numni = p_ni AND id <> p_id and id_declarante = p_decla";
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_decla", Aspas(dto.Id_declarante));
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }

                sql = "INSERT into intermediario (codigo,id_declarante,nome_declarante,giin,tpni,numni,nome,endereco,municipio,uf,pais,paisres) VALUES (p_codigo,p_iddec,p_decnom,p_giin,p_tp,p_ni,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden)";
                sql = sql.Replace("p_codigo", Aspas(dto.Codigo));
                sql = sql.Replace("p_iddec", Aspas(dto.Id_declarante));
                sql = sql.Replace("p_decnom", Aspas(dto.Nome_declrante));
                sql = sql.Replace("p_giin", Aspas(dto.Giin));
                sql = sql.Replace("p_tp", Aspas(dto.Tpni));
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_nom", Aspas(dto.Nome));
                sql = sql.Replace("p_end", Aspas(dto.Endereco));
                // Municipio is altered before Aspas: its quotes are turned into spaces, so D'Oeste
                // becomes D Oeste. A null Municipio throws, because Replace is called on it before
                // Aspas could substitute an empty string.
                sql = sql.Replace("p_muni", Aspas(dto.Municipio.Replace("'", " ")));
                sql = sql.Replace("p_uf", Aspas(dto.Uf));
                sql = sql.Replace("p_pais", Aspas(dto.Pais));
                sql = sql.Replace("p_presiden", Aspas(dto.Paisres));
                s1 = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                sql = "SELECT id from intermediario WHERE numni = p_ni AND id <> p_id and id_declarante = p_decla";
                sql = sql.Replace("p_ni", Aspas(dto.Numni));
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_decla", Aspas(dto.Id_declarante));
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }


                // The row is found by id only, so the declarante and NI in the dto both overwrite
                // the stored values once the check above has accepted that pair.
                sql = "UPDATE Intermediario set codigo = p_codigo, id_declarante = p_decid, nome_declarante = p_decnom, giin = p_giin,tpni = p_tp, numni = p_ni, nome = p_nom, endereco = p_end,municipio = p_muni, uf = p_uf, pais  = p_pais,  paisres = p_presiden WHERE id = p_id";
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
                s1 = conn.executeCommand(sql);
            }
            return (s1);
        }

        /// <summary>
        /// Returns executeCommand's result. No related rows are removed.
        /// </summary>
        public int ExcluirDados(dto_intermediario dto)
        {
            int s1 = -1;
            string sql = "DELETE from intermediario WHERE id = p_id";
            sql = sql.Replace("p_id", Aspas(dto.Id));
            s1 = conn.executeCommand(sql);
            return (s1);
        }
    }
}
