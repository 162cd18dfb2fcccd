/*
 * Writes and removes rows of the declarante table and records an XML id on it. InserirDados uses
 * status "G" for a CNPJ-uniqueness check followed by an INSERT, and "A" for the same check
 * followed by an UPDATE by id; other codes return -1. Values pass through Esc, which doubles
 * single quotes, and are then wrapped in quotes before replacing placeholder tokens, while the id
 * is inserted bare. ExcluirDados deletes the declarante and, when that succeeds, every row keyed
 * by its id_declarante in ten related tables.
 */
using System;
using System.Windows.Forms;
using efinanceira.classe;
using efinanceira.dto;


namespace efinanceira.dal
{
    public class dal_declarante
    {

        private Conexao conn = new Conexao();
        private funcoes funn = new funcoes();

        /// <summary>
        /// Convert.ToString turns null into an empty string, and each ' becomes '', the SQL form of
        /// a quote inside a literal, so O'Neil is written as 'O''Neil'.
        /// </summary>
        private static string Esc(object v)
        {
            return Convert.ToString(v).Replace("'", "''");
        }
     
        public int InserirDados(dto_declarante dto, string status_aux)
        {
            int s1 = -1;
            string x1 = "";
            string sql = "";
            if (status_aux == "G")
            {
                // The CNPJ must be unique across all declarantes. The row with the dto's own id is
                // excluded, so saving an unchanged CNPJ does not block the save. dto.Id goes in
                // without quotes, as a bare number.
                sql = "SELECT id from declarante WHERE cnpj = p_cnpj AND id <> p_id";
                sql = sql.Replace("p_cnpj", "'" + dto.Cnpj + "'");
                sql = sql.Replace("p_id", dto.Id);
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("CNPJ já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }
                
                // Tokens are replaced by substring match, and p_pais would also match inside a
                // token named p_paisres. The residence-country token p_presiden avoids that
                // overlap.
                sql = "INSERT into declarante (codigo,cnpj,giin,nome,endereco,municipio,uf,pais,paisres,cep,categoria,numnif,paisnif,tpnif) VALUES (p_codigo,p_cnpj,p_giin,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden,p_cep,p_catego,p_nnif,p_panif,p_tnif)";
                sql = sql.Replace("p_codigo", "'" + Esc(dto.Codigo) + "'");
                sql = sql.Replace("p_cnpj", "'" + Esc(dto.Cnpj) + "'");
                sql = sql.Replace("p_giin", "'" + Esc(dto.Giin) + "'");
                sql = sql.Replace("p_nom", "'" + Esc(dto.Nome) + "'");
                sql = sql.Replace("p_end", "'" + Esc(dto.Endereco) + "'");
                // Municipio has its quotes replaced by spaces instead of going through Esc, so
                // D'Oeste is stored as D Oeste. A null Municipio throws here, because Replace is
                // called on it directly.
                sql = sql.Replace("p_muni", "'" + dto.Municipio.Replace("'", " ") + "'");
                sql = sql.Replace("p_uf", "'" + Esc(dto.Uf) + "'");
                sql = sql.Replace("p_pais", "'" + Esc(dto.Pais) + "'");
                sql = sql.Replace("p_presiden", "'" + Esc(dto.Paisres) + "'");
                sql = sql.Replace("p_cep", "'" + Esc(dto.Cep) + "'");
                sql = sql.Replace("p_catego", "'" + Esc(dto.Categotia) + "'");
                sql = sql.Replace("p_nnif", "'" + Esc(dto.Numnif) + "'");
                sql = sql.Replace("p_panif", "'" + Esc(dto.Paisnif) + "'");
                sql = sql.Replace("p_tnif", "'" + Esc(dto.Tpnif) + "'");
                s1 = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                sql = "SELECT id from declarante WHERE cnpj = p_cnpj AND id <> p_id";
                sql = sql.Replace("p_cnpj", "'" + dto.Cnpj + "'");
                sql = sql.Replace("p_id", dto.Id);
                x1 = conn.executeQueryComStringRetorno(sql);
                if (x1 != "")
                { MessageBox.Show("CNPJ já cadastrado no sistema!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop); return -1; }

                sql = "UPDATE declarante set codigo = p_codigo, cnpj = p_cnpj, giin = p_giin, nome = p_nom, endereco = p_end,municipio = p_muni, uf = p_uf, pais  = p_pais,  paisres = p_presiden, cep = p_cep, categoria = p_catego, numnif = p_nnif, paisnif= p_panif ,tpnif = p_tnif WHERE id = p_id";
                sql = sql.Replace("p_id", dto.Id);
                sql = sql.Replace("p_codigo", "'" + Esc(dto.Codigo) + "'");
                sql = sql.Replace("p_cnpj", "'" + Esc(dto.Cnpj) + "'");
                sql = sql.Replace("p_giin", "'" + Esc(dto.Giin) + "'");
                sql = sql.Replace("p_nom", "'" + Esc(dto.Nome) + "'");
                sql = sql.Replace("p_end", "'" + Esc(dto.Endereco) + "'");
                sql = sql.Replace("p_muni", "'" + dto.Municipio.Replace("'", " ") + "'");
                sql = sql.Replace("p_uf", "'" + Esc(dto.Uf) + "'");
                sql = sql.Replace("p_pais", "'" + Esc(dto.Pais) + "'");
                sql = sql.Replace("p_presiden", "'" + Esc(dto.Paisres) + "'");
                sql = sql.Replace("p_cep", "'" + Esc(dto.Cep) + "'");
                sql = sql.Replace("p_catego", "'" + Esc(dto.Categotia) + "'");
                sql = sql.Replace("p_nnif", "'" + Esc(dto.Numnif) + "'");
                sql = sql.Replace("p_panif", "'" + Esc(dto.Paisnif) + "'");
                sql = sql.Replace("p_tnif", "'" + Esc(dto.Tpnif) + "'");
                s1 = conn.executeCommand(sql);
            }
            return (s1);
        }

        /// <summary>
        /// The cascade runs only when the declarante delete affected rows. It removes data directly
        /// by id_declarante, including declarado, without the per-declarado id lookups that
        /// dal_declarado.ExcluirDados performs, and it ignores each statement's result.
        /// </summary>
        public int ExcluirDados(dto_declarante dto)
        {
            int s1 = -1;
            string sql = "DELETE from declarante WHERE id = p_id";
            sql = sql.Replace("p_id", dto.Id);
            s1 = conn.executeCommand(sql);

            if (s1 > 0)
            {
                /*Exlcui os movimentos do registro deletado*/
                /*E os pagamentos acumulados*/
                sql = "DELETE from declarado WHERE id_declarante = " + dto.Id;
                conn.executeCommand(sql);
                sql = "DELETE from cambio WHERE id_declarante = " + dto.Id;
                conn.executeCommand(sql);
                sql = "DELETE from previdencia WHERE id_declarante = " + dto.Id;
                conn.executeCommand(sql);
                sql = "DELETE from movimento WHERE id_declarante = " + dto.Id;
                conn.executeCommand(sql);
                sql = "DELETE FROM pagacumulado WHERE id_declarante = " + dto.Id;
                conn.executeCommand(sql);
                sql = "DELETE from proprietario WHERE id_declarante = " + dto.Id;
                conn.executeCommand(sql);
                sql = "DELETE from abertura WHERE id_declarante = " + dto.Id;
                conn.executeCommand(sql);
                sql = "DELETE from fechamento WHERE id_declarante = " + dto.Id;
                conn.executeCommand(sql);
                sql = "DELETE from patrocinado WHERE id_declarante = " + dto.Id;
                conn.executeCommand(sql);
                sql = "DELETE from intermediario WHERE id_declarante = " + dto.Id;
                conn.executeCommand(sql);
            }
            return (s1);
        }

        /// <summary>
        /// Writes idXMLGerado into the idxml column of the declarante row and returns
        /// executeCommand's result. The XML id is wrapped in quotes unescaped and the declarante id
        /// is placed bare.
        /// </summary>
        public int UpdateIdXML(string idDeclarante, string idXMLGerado)
        {
            int s1 = -1;
            string sql = "UPDATE declarante set idxml = '" + idXMLGerado + "' WHERE id = " + idDeclarante;
            s1 = conn.executeCommand(sql);
            return (s1);
        }
    }
}
