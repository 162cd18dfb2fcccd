/*
 * Saves, updates and deletes rows of the patrocinado and patrocinado_fechamento tables in MySQL.
 * It builds SQL text from DTO fields and runs it through a Conexao instance. Each field is escaped
 * with MySqlHelper.EscapeString, wrapped in single quotes, and then replaces a placeholder token
 * in a statement template. InserirDados handles both insert and update, chosen by the status code
 * "G" or "A". For patrocinado it first looks for another row with the same CNPJ, and if it finds
 * one it stops with a message box and returns -1.
 */
using System;
using System.Linq;
using efinanceira.classe;
using MySql;
using MySql.Data.MySqlClient;
using MySqlX.XDevAPI.Relational;
using System.Windows.Forms;
using efinanceira.dto;

namespace efinanceira.dal
{
    public class dal_patrocinado
    {
        /// <summary>
        /// Each instance creates its own Conexao, and every statement in the class runs through it.
        /// </summary>
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        /// <summary>
        /// Turns a value into a quoted, escaped SQL string literal. A null value becomes the empty
        /// literal '', so no placeholder is ever left unfilled.
        /// </summary>
        private static string Aspas(string valor)
        {
            return "'" + MySqlHelper.EscapeString(valor ?? "") + "'";
        }

        /// <summary>
        /// Returns -1 when status_aux is neither "G" nor "A", or when a duplicate CNPJ blocks the
        /// save; otherwise it returns the executeCommand result. From the return value alone, a
        /// caller cannot tell a rejected duplicate from an unknown status; only the message box
        /// shown to the user marks the duplicate.
        /// </summary>
        public int InserirDados(dto_patrocinado dto, string status_aux)
        {
            int retorno = -1;
            string recebe = "";

            if (status_aux == "G") //se gravar
            {
                // On insert, the CNPJ must be unique only within the same declarante. The id <>
                // p_id clause leaves out the record's own row when an existing id is passed in.
                string texto = "SELECT id from patrocinado WHERE cnpj = p_cnpj AND id <> p_id and id_declarante = p_decla";
                texto = texto.Replace("p_cnpj", Aspas(dto.Cnpj));
                texto = texto.Replace("p_id", Aspas(dto.Id));
                texto = texto.Replace("p_decla", Aspas(dto.Id_declarante));
                recebe = conn.executeQueryComStringRetorno(texto);

                // Any non-empty result means another row matched; the empty string is read as no
                // match.
                if (recebe != "")
                {
                    MessageBox.Show("CNPJ já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return -1;
                }

                // Placeholders are filled by plain text replacement, so a token must not begin
                // with a token that is replaced before it. For example, p_pais is replaced before
                // p_presiden and p_panif, which works only because neither of them starts with
                // p_pais.
                texto = "INSERT into patrocinado (codigo,id_declarante,nome_declarante,cnpj,giin,nome,endereco,municipio,uf,pais,paisres,cep,categoria,numnif,paisnif,tiponif)" +
        " VALUES (p_codigo,p_iddec,p_decnom,p_cnpj,p_giin,p_nom,p_end,p_muni,p_uf,p_pais,p_presiden,p_cep,p_cat,p_nnif,p_panif,p_tpnif)";

                texto = texto.Replace("p_codigo", Aspas(dto.Codigo));
                texto = texto.Replace("p_iddec", Aspas(dto.Id_declarante));
                texto = texto.Replace("p_decnom", Aspas(dto.Nome_declrante));
                texto = texto.Replace("p_cnpj", Aspas(dto.Cnpj));
                texto = texto.Replace("p_giin", Aspas(dto.Giin));
                texto = texto.Replace("p_nom", Aspas(dto.Nome));
                texto = texto.Replace("p_end", Aspas(dto.Endereco));
                // Apostrophes in the municipality are turned into spaces before escaping, so
                // D'Oeste is stored as D Oeste.
                texto = texto.Replace("p_muni", Aspas(dto.Municipio.Replace("'", " ")));
                texto = texto.Replace("p_uf", Aspas(dto.Uf));
                texto = texto.Replace("p_pais", Aspas(dto.Pais));
                texto = texto.Replace("p_presiden", Aspas(dto.Paisres));
                texto = texto.Replace("p_cep", Aspas(dto.Cep));
                texto = texto.Replace("p_cat", Aspas(dto.Categoria));
                texto = texto.Replace("p_nnif", Aspas(dto.Numnif));
                texto = texto.Replace("p_panif", Aspas(dto.Paisnif));
                texto = texto.Replace("p_tpnif", Aspas(dto.Tiponif));

                retorno = conn.executeCommand(texto);

            }

            // Status codes are compared exactly and case-sensitively, so "a" or "g" matches
            // neither branch and the method returns -1.
            if (status_aux == "A") //se alterar
            {
                // Unlike the insert check, this one has no id_declarante filter, so when editing,
                // the CNPJ must be unique across all declarantes.
                string texto = "SELECT id from patrocinado WHERE cnpj = p_cnpj AND id <> p_id";
                texto = texto.Replace("p_cnpj", Aspas(dto.Cnpj));
                texto = texto.Replace("p_id", Aspas(dto.Id));
                recebe = conn.executeQueryComStringRetorno(texto);

                if (recebe != "")
                {
                    MessageBox.Show("CNPJ já cadastrado no sistema!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return -1;
                }

                texto = "UPDATE patrocinado set codigo = p_codigo, id_declarante = p_decid, nome_declarante = p_decnom, cnpj = p_cnpj, giin = p_giin, nome = p_nom, endereco = p_end," +
                    "municipio = p_muni, uf = p_uf, pais  = p_pais,  paisres = p_presiden, cep = p_cep," +
                    "categoria = p_cat,numnif = p_nnif,paisnif = p_panif,tiponif = p_tpnif WHERE id = p_id";

                // p_id appears only in the WHERE clause here, and p_decid does not contain the
                // text p_id, so replacing it first leaves the other tokens intact.
                texto = texto.Replace("p_id", Aspas(dto.Id));
                texto = texto.Replace("p_codigo", Aspas(dto.Codigo));
                texto = texto.Replace("p_decid", Aspas(dto.Id_declarante));
                texto = texto.Replace("p_decnom", Aspas(dto.Nome_declrante));
                texto = texto.Replace("p_cnpj", Aspas(dto.Cnpj));
                texto = texto.Replace("p_giin", Aspas(dto.Giin));
                texto = texto.Replace("p_nom", Aspas(dto.Nome));
                texto = texto.Replace("p_end", Aspas(dto.Endereco));
                texto = texto.Replace("p_muni", Aspas(dto.Municipio.Replace("'", " ")));
                texto = texto.Replace("p_uf", Aspas(dto.Uf));
                texto = texto.Replace("p_pais", Aspas(dto.Pais));
                texto = texto.Replace("p_presiden", Aspas(dto.Paisres));
                texto = texto.Replace("p_cep", Aspas(dto.Cep));
                texto = texto.Replace("p_cat", Aspas(dto.Categoria));
                texto = texto.Replace("p_nnif", Aspas(dto.Numnif));
                texto = texto.Replace("p_panif", Aspas(dto.Paisnif));
                texto = texto.Replace("p_tpnif", Aspas(dto.Tiponif));

                retorno = conn.executeCommand(texto);
            }

            return retorno;
        }

        /// <summary>
        /// Deletes the single row whose id is dto.Id and returns the executeCommand result.
        /// </summary>
        public int ExcluirDados(dto_patrocinado dto)
        {
            int retorno = -1;

            string texto = "DELETE from patrocinado WHERE id = p_id";
            texto = texto.Replace("p_id", Aspas(dto.Id));

            retorno = conn.executeCommand(texto);

            return retorno;
        }
    }

    /// <summary>
    /// Persistence for patrocinado_fechamento rows, each tied to a closing through id_fechamento.
    /// It performs no duplicate check before writing.
    /// </summary>
    public class dal_patrocinadoFechamento
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        private static string Aspas(string valor)
        {
            return "'" + MySqlHelper.EscapeString(valor ?? "") + "'";
        }

        /// <summary>
        /// Uses the same "G"/"A" dispatch as dal_patrocinado.InserirDados and returns -1 for any
        /// other status.
        /// </summary>
        public int InserirDados(dto_patrocinado_fechamento dto, string status_aux)
        {
            int retorno = -1;

            if (status_aux == "G") //se gravar
            {

                // The tokens start with @ but are filled by text replacement, not bound as
                // MySqlCommand parameters.
                string texto = "INSERT into patrocinado_fechamento (id_fechamento,cnpj,giin,contasreport,patencerrado,giinencerrado)" +
        " VALUES (@idfech,@cnpj,@giin,@contrep,@encerrpat,@encerrginn)";

                texto = texto.Replace("@idfech", Aspas(dto.IdFechmaneto));
                texto = texto.Replace("@cnpj", Aspas(dto.Cnpj));
                texto = texto.Replace("@giin", Aspas(dto.Giin));
                texto = texto.Replace("@contrep", Aspas(dto.ContasAReportar));
                texto = texto.Replace("@encerrpat", Aspas(dto.PatEncerrado));
                texto = texto.Replace("@encerrginn", Aspas(dto.GiinEncerrado));
                retorno = conn.executeCommand(texto);

            }

            if (status_aux == "A") //se alterar
            {

                // The row is located by its own id, while id_fechamento is rewritten from the DTO,
                // so an edit can move the row to another closing.
                string texto = "UPDATE patrocinado_fechamento set id_fechamento = @idfech,cnpj = @cnpj,giin = @giin,contasreport = @contrep,patencerrado = @encerrpat, giinencerrado = @encerrginn WHERE id = @p_id";
                texto = texto.Replace("@p_id", Aspas(dto.Id));
                texto = texto.Replace("@idfech", Aspas(dto.IdFechmaneto));
                texto = texto.Replace("@cnpj", Aspas(dto.Cnpj));
                texto = texto.Replace("@giin", Aspas(dto.Giin));
                texto = texto.Replace("@contrep", Aspas(dto.ContasAReportar));
                texto = texto.Replace("@encerrpat", Aspas(dto.PatEncerrado));
                texto = texto.Replace("@encerrginn", Aspas(dto.GiinEncerrado));
                retorno = conn.executeCommand(texto);
            }

            return retorno;
        }

        public int ExcluirDados(dto_patrocinado_fechamento dto)
        {
            int retorno = -1;

            // Deletes by id_fechamento, so every row of the closing in IdFechmaneto is removed in
            // one statement, not only the row in dto.Id.
            string texto = "DELETE from patrocinado_fechamento WHERE id_fechamento = p_id";
            texto = texto.Replace("p_id", Aspas(dto.IdFechmaneto));

            retorno = conn.executeCommand(texto);

            return retorno;
        }

    }
}
