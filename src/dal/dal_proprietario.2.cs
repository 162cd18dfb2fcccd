/*
 * Saves, edits and deletes proprietario rows by filling placeholder tokens in SQL text with
 * quoted, escaped DTO fields and running the text through Conexao. Before writing, InserirDados
 * looks for another row with the same numni. If one exists, it shows a message box and returns -1
 * without writing. Insert or update is chosen by status "G" or "A", and any other status returns
 * -1.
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
    public class dal_proprietario
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        /// <summary>
        /// Quotes and escapes one value; a null value becomes the empty literal ''.
        /// </summary>
        private static string Aspas(string valor)
        {
            return "'" + MySqlHelper.EscapeString(valor ?? "") + "'";
        }

        public int InserirDados(dto_proprietario dto, string status_aux)
        {
            int retorno = -1;
            string recebe = "";

            if (status_aux == "G") //se gravar
            {
                // On insert, numni must be unique only within the same id_declarado. The id <>
                // p_id clause leaves out the record's own row.
                string texto = "SELECT id from proprietario WHERE numni = p_ni AND id <> p_id and id_declarado = p_decla";
                texto = texto.Replace("p_ni", Aspas(dto.Numni));
                texto = texto.Replace("p_id", Aspas(dto.Id));
                texto = texto.Replace("p_decla", Aspas(dto.Id_declarado));
                recebe = conn.executeQueryComStringRetorno(texto);

                // Any non-empty result counts as a duplicate, and the method stops before the
                // INSERT is built.
                if (recebe != "")
                {
                    MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return -1;
                }
                // p_pk carries Id_declarante and p_yiddecla carries Id_declarado, so the token
                // names do not mirror the columns. Check the Replace lines when adding or moving a
                // column.
                texto = "INSERT into proprietario (codigo,id_declarante,id_declarado,nome_declarado,tpni,numni,numnif,paisnif,nome,dtnasc,endereco,paisend,paisres,paisnac,reporta)" +
        " VALUES (p_codigo,p_pk,p_yiddecla,p_ynomdecla,p_tp,p_ni,p_numnif,p_paisnif,p_nom,p_nasc,p_end,p_paend,p_pare,p_panac,p_report)";

                texto = texto.Replace("p_codigo", Aspas(dto.Codigo));
                texto = texto.Replace("p_pk", Aspas(dto.Id_declarante));
                texto = texto.Replace("p_yiddecla", Aspas(dto.Id_declarado));
                texto = texto.Replace("p_ynomdecla", Aspas(dto.Nome_declarado));
                texto = texto.Replace("p_tp", Aspas(dto.Tpni));
                // Replacement is plain text, and p_ni is safe only because no other token, such as
                // p_numnif or p_nasc, begins with it.
                texto = texto.Replace("p_ni", Aspas(dto.Numni));
                texto = texto.Replace("p_numnif", Aspas(dto.Numnif));
                texto = texto.Replace("p_paisnif", Aspas(dto.Paisnif));
                texto = texto.Replace("p_nom", Aspas(dto.Nome));
                // Dtnasc is written as a quoted string, so its text must already be in a form the
                // dtnasc column accepts.
                texto = texto.Replace("p_nasc", Aspas(dto.Dtnasc));
                texto = texto.Replace("p_end", Aspas(dto.Endereco));
                texto = texto.Replace("p_paend", Aspas(dto.Paisend));
                texto = texto.Replace("p_pare", Aspas(dto.Paisres));
                texto = texto.Replace("p_panac", Aspas(dto.Paisnac));
                texto = texto.Replace("p_report", Aspas(dto.Reportavel));

                retorno = conn.executeCommand(texto);

            }

            if (status_aux == "A") //se alterar
            {
                // When editing, the check drops the id_declarado filter, so numni must be unique
                // across the whole table.
                string texto = "SELECT id from proprietario WHERE numni = p_ni AND id <> p_id";
                texto = texto.Replace("p_ni", Aspas(dto.Numni));
                texto = texto.Replace("p_id", Aspas(dto.Id));
                recebe = conn.executeQueryComStringRetorno(texto);

                if (recebe != "")
                {
                    MessageBox.Show("Número do NI já cadastrado no sistema.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return -1;
                }

                texto = "UPDATE proprietario set codigo = p_codigo, id_declarante = p_pk,id_declarado = p_yiddecla, nome_declarado = p_ynomdecla,tpni = p_tp, numni = p_ni, numnif = p_numnif, paisnif = p_paisnif, nome = p_nom, dtnasc = p_nasc, " +
                    "endereco = p_end,paisend = p_paend, paisres  = p_pare,  paisnac = p_panac, reporta = p_report WHERE id = p_id";

                // p_id is used only in the WHERE clause, so the row keeps its id and every other
                // column is overwritten from the DTO.
                texto = texto.Replace("p_id", Aspas(dto.Id));
                texto = texto.Replace("p_codigo", Aspas(dto.Codigo));
                texto = texto.Replace("p_pk", Aspas(dto.Id_declarante));
                texto = texto.Replace("p_yiddecla", Aspas(dto.Id_declarado));
                texto = texto.Replace("p_ynomdecla", Aspas(dto.Nome_declarado));
                texto = texto.Replace("p_tp", Aspas(dto.Tpni));
                texto = texto.Replace("p_ni", Aspas(dto.Numni));
                texto = texto.Replace("p_numnif", Aspas(dto.Numnif));
                texto = texto.Replace("p_paisnif", Aspas(dto.Paisnif));
                texto = texto.Replace("p_nom", Aspas(dto.Nome));
                texto = texto.Replace("p_nasc", Aspas(dto.Dtnasc));
                texto = texto.Replace("p_end", Aspas(dto.Endereco));
                texto = texto.Replace("p_paend", Aspas(dto.Paisend));
                texto = texto.Replace("p_pare", Aspas(dto.Paisres));
                texto = texto.Replace("p_panac", Aspas(dto.Paisnac));
                texto = texto.Replace("p_report", Aspas(dto.Reportavel));

                retorno = conn.executeCommand(texto);
            }

            return retorno;
        }

        /// <summary>
        /// Deletes the single row whose id is dto.Id and returns the executeCommand result.
        /// </summary>
        public int ExcluirDados(dto_proprietario dto)
        {
            int retorno = -1;

            string texto = "DELETE from proprietario WHERE id = p_id";
            texto = texto.Replace("p_id", Aspas(dto.Id));

            retorno = conn.executeCommand(texto);

            return retorno;
        }
    }
}
