/*
 * Saves and deletes reporting institutions (declarante rows) and records the id of the XML
 * produced for one. InserirDados inserts on G and updates on A. Both first refuse a CNPJ held by
 * another institution, with a message box and -1, then fill a placeholder template with values
 * escaped by Aspas. ExcluirDados deletes the institution, and only if a row went does it clear the
 * tables linked to it by id_declarante.
 */
using System;
using System.Linq;
using efinanceira.classe;
using efinanceira.dto;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace efinanceira.dal
{
    public class dal_declarante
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
        public int InserirDados(dto_declarante dto, string status_aux)
        {
            int result = -1;
            string result_consulta="";
            string sql;
            if (status_aux == "G")
            {
                // A CNPJ must be unique across all institutions; the id <> clause lets an update
                // keep its own CNPJ.
                sql = "SELECT id from declarante WHERE cnpj = p_cnpj AND id <> p_id";
                sql = sql.Replace("p_cnpj", Aspas(dto.Cnpj));
                sql = sql.Replace("p_id", Aspas(dto.Id));
                result_consulta = conn.executeQueryComStringRetorno(sql);
                if (result_consulta != "")
                {
                    MessageBox.Show("CNPJ já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                sql = "INSERT into declarante (codigo,cnpj,giin,nome,endereco,municipio,uf,pais,paisres,cep,categoria,numnif,paisnif,tpnif,indcrs,indfatca,tpentidad,tpendereco)" +
                       " VALUES (p_codigo,p_cnpj,p_giin,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden,p_cep,p_catego,p_nnif,p_panif,p_tnif,p_indcrs,p_indfatca,p_tpentidad,p_tpendereco)";
                sql = sql.Replace("p_codigo", Aspas(dto.Codigo));
                sql = sql.Replace("p_cnpj", Aspas(dto.Cnpj));
                sql = sql.Replace("p_giin", Aspas(dto.Giin));
                sql = sql.Replace("p_nom", Aspas(dto.Nome));
                sql = sql.Replace("p_end", Aspas(dto.Endereco));
                // Apostrophes in the municipality become spaces before Aspas escapes the rest, so
                // Sant'Ana is stored as Sant Ana. Municipio must not be null, because Replace is
                // called on it before Aspas can turn a null into empty text.
                sql = sql.Replace("p_muni", Aspas(dto.Municipio.Replace("'", " ")));
                sql = sql.Replace("p_uf", Aspas(dto.Uf));
                sql = sql.Replace("p_pais", Aspas(dto.Pais));
                sql = sql.Replace("p_presiden", Aspas(dto.Paisres));
                sql = sql.Replace("p_cep", Aspas(dto.Cep));
                sql = sql.Replace("p_catego", Aspas(dto.Categotia));
                sql = sql.Replace("p_nnif", Aspas(dto.Numnif));
                sql = sql.Replace("p_panif", Aspas(dto.Paisnif));
                sql = sql.Replace("p_tnif", Aspas(dto.Tpnif));
                sql = sql.Replace("p_indcrs", Aspas(dto.IndicativoCRS));
                sql = sql.Replace("p_indfatca", Aspas(dto.IndicativoFATCA));
                sql = sql.Replace("p_tpentidad", Aspas(dto.TipoEntidade));
                sql = sql.Replace("p_tpendereco", Aspas(dto.TipoEndereco));
                result = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                sql = "SELECT id from declarante WHERE cnpj = p_cnpj AND id <> p_id";
                sql = sql.Replace("p_cnpj", Aspas(dto.Cnpj));
                sql = sql.Replace("p_id", Aspas(dto.Id));
                result_consulta = conn.executeQueryComStringRetorno(sql);
                if (result_consulta != "")
                {
                    MessageBox.Show("CNPJ já cadastrado no sistema!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                // Every column is rewritten for the row with this id, so a dto field left null is
                // stored as an empty string.
                sql = "UPDATE declarante set codigo = p_codigo, cnpj = p_cnpj, giin = p_giin, nome = p_nom, endereco = p_end,municipio = p_muni, uf = p_uf, pais  = p_pais,  paisres = p_presiden, cep = p_cep, categoria = p_catego,"+
                      " numnif = p_nnif, paisnif= p_panif ,tpnif = p_tnif, indcrs = p_indcrs, indfatca = p_indfatca,tpentidad = p_tpentidad, tpendereco = p_tpendereco  WHERE id = p_id";
                sql = sql.Replace("p_id", Aspas(dto.Id));
                sql = sql.Replace("p_codigo", Aspas(dto.Codigo));
                sql = sql.Replace("p_cnpj", Aspas(dto.Cnpj));
                sql = sql.Replace("p_giin", Aspas(dto.Giin));
                sql = sql.Replace("p_nom", Aspas(dto.Nome));
                sql = sql.Replace("p_end", Aspas(dto.Endereco));
                sql = sql.Replace("p_muni", Aspas(dto.Municipio.Replace("'", " ")));
                sql = sql.Replace("p_uf", Aspas(dto.Uf));
                sql = sql.Replace("p_pais", Aspas(dto.Pais));
                sql = sql.Replace("p_presiden", Aspas(dto.Paisres));
                sql = sql.Replace("p_cep", Aspas(dto.Cep));
                sql = sql.Replace("p_catego", Aspas(dto.Categotia));
                sql = sql.Replace("p_nnif", Aspas(dto.Numnif));
                sql = sql.Replace("p_panif", Aspas(dto.Paisnif));
                sql = sql.Replace("p_tnif", Aspas(dto.Tpnif));
                sql = sql.Replace("p_indcrs", Aspas(dto.IndicativoCRS));
                sql = sql.Replace("p_indfatca", Aspas(dto.IndicativoFATCA));
                sql = sql.Replace("p_tpentidad", Aspas(dto.TipoEntidade));
                sql = sql.Replace("p_tpendereco", Aspas(dto.TipoEndereco));
                result = conn.executeCommand(sql);
            }
            return result;
        }
        //------------------------------------------------
        //Exclui um registro
        public int ExcluirDados(dto_declarante dto)
        {
            // The institution row is deleted first. The dependent tables are cleared only when
            // that delete reports more than zero rows, so an unknown id leaves them untouched.
            int result = -1;
            //excluir declarante
            string sql = "DELETE from declarante WHERE id = p_id";
            sql = sql.Replace("p_id", Aspas(dto.Id));
            result = conn.executeCommand(sql);
            if (result > 0)
            {
                //excluir declarado
                sql = "DELETE from declarado WHERE id_declarante = " + Aspas(dto.Id);
                conn.executeCommand(sql);

                //excluir cambio
                sql = "DELETE from cambio WHERE id_declarante = " + Aspas(dto.Id);
                conn.executeCommand(sql);


                //excluir previdencia
                sql = "DELETE from previdencia WHERE id_declarante = " + Aspas(dto.Id);
                conn.executeCommand(sql);

                //excluir movimento
                sql = "DELETE from movimento WHERE id_declarante = " + Aspas(dto.Id);
                conn.executeCommand(sql);

                //excluir pagacumulado
                sql = "DELETE FROM pagacumulado WHERE id_declarante = " + Aspas(dto.Id);
                conn.executeCommand(sql);

                //excluir proprietário
                sql = "DELETE from proprietario WHERE id_declarante = " + Aspas(dto.Id);
                conn.executeCommand(sql);

                //excluir abertura
                sql = "DELETE from abertura WHERE id_declarante = " + Aspas(dto.Id);
                conn.executeCommand(sql);

                //excluir fechamento
                sql = "DELETE from fechamento WHERE id_declarante = " + Aspas(dto.Id);
                conn.executeCommand(sql);

                //excluir patrocinado
                sql = "DELETE from patrocinado WHERE id_declarante = " + Aspas(dto.Id);
                conn.executeCommand(sql);

                //excluir intermediário
                sql = "DELETE from intermediario WHERE id_declarante = " + Aspas(dto.Id);
                conn.executeCommand(sql);

            }

            // The value returned is the count from the declarante delete alone; the dependent
            // deletes do not change it.
            return result;
        }

        /// <summary>
        /// Writes the given XML id onto the institution row with this id and returns the
        /// executeCommand result, whether or not a row matched.
        /// </summary>
        public  int UpdateIdXML(string idDeclarante, string idXMLGerado)
        {
            int result = -1;
            string sql = "UPDATE declarante set idxml = " + Aspas(idXMLGerado) + " WHERE id = " + Aspas(idDeclarante);
            result = conn.executeCommand(sql);
            return result;
        }


    }
}
