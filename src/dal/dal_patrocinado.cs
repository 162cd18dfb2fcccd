/*
 * Saves and deletes rows of the patrocinado table by building MySQL statements as text, replacing
 * each named placeholder with an escaped value from the DTO wrapped in single quotes. InserirDados
 * reads a status flag: "G" inserts and "A" updates. Both branches first run a CNPJ duplicate
 * query, and if it finds a row they show a Windows Forms error box and return -1. ExcluirDados
 * removes rows by Id. Every statement runs through the class's Conexao instance, and
 * executeCommand's result is what callers get back.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_patrocinado
    {
        classe.Conexao conn = new classe.Conexao();
        classe.funcoes funn = new classe.funcoes();

        /// <summary>
        /// Turns any value into text that can sit between single quotes. A null value becomes an
        /// empty string, so the column receives '' rather than SQL NULL.
        /// </summary>
        private static string Escapar(object valor)
        {
            return valor == null ? "" : MySqlHelper.EscapeString(valor.ToString());
        }

        /// <summary>
        /// Returns -1 without touching the database when status_aux is neither "G" nor "A", or when
        /// the duplicate check finds a match. Otherwise it returns whatever executeCommand yields
        /// for the insert or update.
        /// </summary>
        public int InserirDados(dto.dto_patrocinado dto, string status_aux)
        {
            int recordid = -1;

            //verifica se o CNPJ já existe, a nao ser que seja alteraca e o id seja o mesmo
            string txt_check_cpf = "";

            if (status_aux == "G")
            {
                // For a new row the duplicate search covers only the same declarant. The id <>
                // p_id term leaves out the DTO's own Id.
                string sql_check_cpf = "SELECT id from patrocinado WHERE cnpj = p_cnpj AND id <> p_id and id_declarante = p_decla";
                // Placeholders are replaced as plain substrings. A new placeholder name must not
                // occur inside another one, or the longer name would be partly overwritten.
                sql_check_cpf = sql_check_cpf.Replace("p_cnpj", "'" + Escapar(dto.Cnpj) + "'");
                sql_check_cpf = sql_check_cpf.Replace("p_id", "'" + Escapar(dto.Id) + "'");
                sql_check_cpf = sql_check_cpf.Replace("p_decla", "'" + Escapar(dto.Id_declarante) + "'");

                txt_check_cpf = conn.executeQueryComStringRetorno(sql_check_cpf);
                // Any non-empty text from the query counts as another row holding this CNPJ, so
                // the user is warned and nothing is written.
                if (txt_check_cpf != "")
                {
                    System.Windows.Forms.MessageBox.Show("CNPJ já cadastrado no sistema.", "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return -1;
                }

                string sql = "INSERT into patrocinado (codigo,id_declarante,nome_declarante,cnpj,giin,nome,endereco,municipio,uf,pais,paisres,cep,categoria,numnif,paisnif,tiponif,reportarcrs,reportarfatca,tiponome,tipoendereco) " +
                    "VALUES (p_codigo,p_iddec,p_decnom,p_cnpj,p_giin,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden,p_cep,p_cat,p_nnif,p_panif,p_tpnif,p_crs,p_fatca,p_tpnom,p_tpende)";

                sql = sql.Replace("p_codigo", "'" + Escapar(dto.Codigo) + "'");
                sql = sql.Replace("p_iddec", "'" + Escapar(dto.Id_declarante) + "'");
                sql = sql.Replace("p_decnom", "'" + Escapar(dto.Nome_declrante) + "'");
                sql = sql.Replace("p_cnpj", "'" + Escapar(dto.Cnpj) + "'");
                sql = sql.Replace("p_giin", "'" + Escapar(dto.Giin) + "'");
                sql = sql.Replace("p_nom", "'" + Escapar(dto.Nome) + "'");
                sql = sql.Replace("p_end", "'" + Escapar(dto.Endereco) + "'");
                // Apostrophes in Municipio become spaces before escaping, so "Olho d'Água" is
                // stored as "Olho d Água". Replace is called on the property directly, so
                // Municipio must not be null here, unlike the fields that only pass through
                // Escapar.
                sql = sql.Replace("p_muni", "'" + Escapar(dto.Municipio.Replace("'", " ")) + "'");
                sql = sql.Replace("p_uf", "'" + Escapar(dto.Uf) + "'");
                sql = sql.Replace("p_pais", "'" + Escapar(dto.Pais) + "'");
                sql = sql.Replace("p_presiden", "'" + Escapar(dto.Paisres) + "'");
                sql = sql.Replace("p_cep", "'" + Escapar(dto.Cep) + "'");
                sql = sql.Replace("p_cat", "'" + Escapar(dto.Categoria) + "'");
                sql = sql.Replace("p_nnif", "'" + Escapar(dto.Numnif) + "'");
                sql = sql.Replace("p_panif", "'" + Escapar(dto.Paisnif) + "'");
                sql = sql.Replace("p_tpnif", "'" + Escapar(dto.Tiponif) + "'");
                sql = sql.Replace("p_crs", "'" + Escapar(dto.Reportarcrs) + "'");
                sql = sql.Replace("p_fatca", "'" + Escapar(dto.Reportarfatca) + "'");
                sql = sql.Replace("p_tpnom", "'" + Escapar(dto.Tiponome) + "'");
                sql = sql.Replace("p_tpende", "'" + Escapar(dto.Tipoendereco) + "'");

                recordid = conn.executeCommand(sql);
            }
            if (status_aux == "A")
            {
                // On update the duplicate search spans every declarant, unlike the insert branch.
                // Only the edited record (id = p_id) is left out, so saving a row with its own
                // unchanged CNPJ does not count as a duplicate.
                string sql_check_cpf = "SELECT id from patrocinado WHERE cnpj = p_cnpj AND id <> p_id";
                sql_check_cpf = sql_check_cpf.Replace("p_cnpj", "'" + Escapar(dto.Cnpj) + "'");
                sql_check_cpf = sql_check_cpf.Replace("p_id", "'" + Escapar(dto.Id) + "'");

                txt_check_cpf = conn.executeQueryComStringRetorno(sql_check_cpf);
                if (txt_check_cpf != "")
                {
                    System.Windows.Forms.MessageBox.Show("CNPJ já cadastrado no sistema!", "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return -1;
                }

                string sql = "UPDATE patrocinado set codigo = p_codigo, id_declarante = p_decid, nome_declarante = p_decnom, cnpj = p_cnpj, giin = p_giin, nome = p_nom, endereco = p_end,municipio = p_muni, uf = p_uf, pais  = p_pais,  " +
                    "paisres = p_presiden, cep = p_cep,categoria = p_cat,numnif = p_nnif,paisnif = p_panif,tiponif = p_tpnif, " +
                    "reportarcrs = p_crs,reportarfatca = p_fatca, tiponome = p_tpnom, tipoendereco = p_tpende WHERE id = p_id";

                // p_id fills the WHERE clause, so the update targets the row whose Id the DTO
                // carries and changes nothing if no such row exists.
                sql = sql.Replace("p_id", "'" + Escapar(dto.Id) + "'");
                sql = sql.Replace("p_codigo", "'" + Escapar(dto.Codigo) + "'");
                sql = sql.Replace("p_decid", "'" + Escapar(dto.Id_declarante) + "'");
                sql = sql.Replace("p_decnom", "'" + Escapar(dto.Nome_declrante) + "'");
                sql = sql.Replace("p_cnpj", "'" + Escapar(dto.Cnpj) + "'");
                sql = sql.Replace("p_giin", "'" + Escapar(dto.Giin) + "'");
                sql = sql.Replace("p_nom", "'" + Escapar(dto.Nome) + "'");
                sql = sql.Replace("p_end", "'" + Escapar(dto.Endereco) + "'");
                // Same apostrophe-to-space handling and non-null requirement as in the insert
                // branch.
                sql = sql.Replace("p_muni", "'" + Escapar(dto.Municipio.Replace("'", " ")) + "'");
                sql = sql.Replace("p_uf", "'" + Escapar(dto.Uf) + "'");
                sql = sql.Replace("p_pais", "'" + Escapar(dto.Pais) + "'");
                sql = sql.Replace("p_presiden", "'" + Escapar(dto.Paisres) + "'");
                sql = sql.Replace("p_cep", "'" + Escapar(dto.Cep) + "'");
                sql = sql.Replace("p_cat", "'" + Escapar(dto.Categoria) + "'");
                sql = sql.Replace("p_nnif", "'" + Escapar(dto.Numnif) + "'");
                sql = sql.Replace("p_panif", "'" + Escapar(dto.Paisnif) + "'");
                sql = sql.Replace("p_tpnif", "'" + Escapar(dto.Tiponif) + "'");
                sql = sql.Replace("p_crs", "'" + Escapar(dto.Reportarcrs) + "'");
                sql = sql.Replace("p_fatca", "'" + Escapar(dto.Reportarfatca) + "'");
                sql = sql.Replace("p_tpnom", "'" + Escapar(dto.Tiponome) + "'");
                sql = sql.Replace("p_tpende", "'" + Escapar(dto.Tipoendereco) + "'");

                recordid = conn.executeCommand(sql);
            }

            return recordid;
        }

        /// <summary>
        /// Deletes the rows whose id equals dto.Id and returns executeCommand's result. Only Id is
        /// read from the DTO.
        /// </summary>
        public int ExcluirDados(dto.dto_patrocinado dto)
        {
            int recordid = -1;
            string sql = "DELETE from patrocinado WHERE id = p_id";
            sql = sql.Replace("p_id", "'" + Escapar(dto.Id) + "'");
            recordid = conn.executeCommand(sql);

            return recordid;
        }
    }
}
