/*
 * Writes rows of the movimento table from a dto_movimento. InserirDados inserts for status "G" and
 * updates for status "A". ExcluirDados deletes a movimento by id and then its pagacumulado rows.
 * Statements are built as text by replacing @ placeholders in a template. Most values are escaped
 * and quoted. Ids and the six totals go in unquoted. All statements run through
 * Conexao.executeCommand, whose result is returned.
 */
using efinanceira.classe;
using efinanceira.dto;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_movimento
    {
        /// <summary>
        /// Connection helper that runs every statement here; each dal_movimento instance creates
        /// its own.
        /// </summary>
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        /// <summary>
        /// Doubles backslashes and single quotes so a value can sit inside a '...' literal; for
        /// example d'agua becomes d''agua. A null value becomes an empty string.
        /// </summary>
        private static string Esc(object valor)
        {
            return Convert.ToString(valor).Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Chooses the statement by exact, case-sensitive match on status_aux. Any value other than
        /// "G" or "A" runs nothing and returns -1.
        /// </summary>
        public int InserirDados(dto_movimento dto, string status_aux)
        {
            int mRetorno = -1;
            string varSQL;
            if(status_aux == "G")
            {
                // The column and VALUES lists are positional and must stay aligned. totalcreditom
                // and totaldebitom use the placeholders @totalcremesma and @totaldebmesma. Names
                // like @totalcreditom would be cut into by the earlier Replace of @totalcredito,
                // because String.Replace matches substrings.
                varSQL = "INSERT into movimento (codigo,id_declarante,id_declarado,nome_declarado,anomes,numprocjud,numvara,numsecao,numsubsecao,dtconcessao,dtcassacao,reportavel,tipoconta,subtipoconta,tiponumconta,numeroconta,tiporeldecla,idint,nomeint,giinint,tpniint,numniint,numtitular,dtencerramento,idpat,nomepat,giinpat,cnpjpat,totalcredito,totaldebito,totalcreditom,totaldebitom,valorultdia,totalpagacum,geradoXML,idevento,xml,tppagacum,moeda,dtabertura,forma,celular,macadress,inatividade,ndocumentada) VALUES (@codigo,@id_declarante,@id_declarado,@nome_declarado,@anomes,@numprocjud,@numvara,@numsecao,@numsubsecao,@dtconcessao,@dtcassacao,@reportavel,@tipoconta,@subtipoconta,@tiponumconta,@numeroconta,@tiporeldecla,@idint,@nomeint,@giinint,@tpniint,@numniint,@numtitular,@dtencerramento,@idpat,@nomepat,@giinpat,@cnpjpat,@totalcredito,@totaldebito,@totalcremesma,@totaldebmesma,@valorultdia,@totalpagacum,@geradoXML,@idevento,@xml,@tppagacum,@moeda,@dtabertura,@forma,@celular,@macadress,@inatividade,@ndocumentada)";
                varSQL = varSQL.Replace("@codigo", "'" + Esc(dto.Codigo) + "'");
                varSQL = varSQL.Replace("@id_declarante", "'" + Esc(dto.Id_declarante) + "'");
                varSQL = varSQL.Replace("@id_declarado", "'" + Esc(dto.Id_declarado) + "'");
                varSQL = varSQL.Replace("@nome_declarado", "'" + Esc(dto.Nome_declarado) + "'");
                varSQL = varSQL.Replace("@anomes", "'" + Esc(dto.Anomes) + "'");
                varSQL = varSQL.Replace("@numprocjud", "'" + Esc(dto.Numprocjud) + "'");
                varSQL = varSQL.Replace("@numvara", "'" + Esc(dto.Numvara) + "'");
                varSQL = varSQL.Replace("@numsecao", "'" + Esc(dto.Numsecao) + "'");
                varSQL = varSQL.Replace("@numsubsecao", "'" + Esc(dto.Numsubsecao) + "'");
                varSQL = varSQL.Replace("@dtconcessao", "'" + Esc(dto.Dtconcessao) + "'");
                varSQL = varSQL.Replace("@dtcassacao", "'" + Esc(dto.Dtcassacao) + "'");
                varSQL = varSQL.Replace("@reportavel", "'" + Esc(dto.Reportavel) + "'");
                varSQL = varSQL.Replace("@tipoconta", "'" + Esc(dto.Tipoconta) + "'");
                varSQL = varSQL.Replace("@subtipoconta", "'" + Esc(dto.Subtipoconta) + "'");
                varSQL = varSQL.Replace("@tiponumconta", "'" + Esc(dto.Tiponumconta) + "'");
                varSQL = varSQL.Replace("@numeroconta", "'" + Esc(dto.Numeroconta) + "'");
                varSQL = varSQL.Replace("@tiporeldecla", "'" + Esc(dto.Tiporeldecla) + "'");
                // Idint goes in without quotes or escaping. It must already be a complete SQL
                // literal, such as a number or NULL.
                varSQL = varSQL.Replace("@idint", dto.Idint);
                varSQL = varSQL.Replace("@nomeint", "'" + Esc(dto.Nomeint) + "'");
                varSQL = varSQL.Replace("@giinint", "'" + Esc(dto.Giinint) + "'");
                varSQL = varSQL.Replace("@tpniint", "'" + Esc(dto.Tpniint) + "'");
                varSQL = varSQL.Replace("@numniint", "'" + Esc(dto.Numniint) + "'");
                varSQL = varSQL.Replace("@numtitular", "'" + Esc(dto.Numtitular) + "'");
                varSQL = varSQL.Replace("@dtencerramento", "'" + Esc(dto.Dtencerramento) + "'");
                // Like Idint, Idpat is spliced in raw and must already be a valid SQL literal.
                varSQL = varSQL.Replace("@idpat", dto.Idpat);
                varSQL = varSQL.Replace("@nomepat", "'" + Esc(dto.Nomepat) + "'");
                varSQL = varSQL.Replace("@giinpat", "'" + Esc(dto.Giinpat) + "'");
                varSQL = varSQL.Replace("@cnpjpat", "'" + Esc(dto.Cnpjpat) + "'");
                // Turns the text form of the total into a dot-decimal number: every '.' is
                // dropped, then ',' becomes '.'. For example, 1.234,56 becomes 1234,56 and then
                // 1234.56. The result is written unquoted as a numeric literal. The same
                // conversion is applied to the other five totals below.
                varSQL = varSQL.Replace("@totalcredito", dto.Totalcredito.ToString().Replace(".","").Replace(",", "."));
                varSQL = varSQL.Replace("@totaldebito", dto.Totaldebito.ToString().Replace(".", "").Replace(",", "."));
                varSQL = varSQL.Replace("@totalcremesma", dto.Totalcreditom.ToString().Replace(".", "").Replace(",", "."));
                varSQL = varSQL.Replace("@totaldebmesma", dto.Totaldebitom.ToString().Replace(".", "").Replace(",", "."));
                varSQL = varSQL.Replace("@valorultdia", dto.Valorultdia.ToString().Replace(".", "").Replace(",", "."));
                varSQL = varSQL.Replace("@totalpagacum",dto.Totalpagacum.ToString().Replace(".", "").Replace(",", "."));
                varSQL = varSQL.Replace("@geradoXML", "'" + Esc(dto.GeradoXML) + "'");
                varSQL = varSQL.Replace("@idevento", "'" + Esc(dto.Idevento) + "'");
                // The full XML text is stored escaped and quoted like any other text field.
                varSQL = varSQL.Replace("@xml", "'" + Esc(dto.Xml) + "'");
                varSQL = varSQL.Replace("@tppagacum", "'" + Esc(dto.TpPagAcum) + "'");
                varSQL = varSQL.Replace("@moeda", "'" + Esc(dto.Moeda) + "'");
                varSQL = varSQL.Replace("@dtabertura", "'" + Esc(dto.DataAbertura) + "'");
                varSQL = varSQL.Replace("@forma", "'" + Esc(dto.FormaAbertura) + "'");
                varSQL = varSQL.Replace("@celular", "'" + Esc(dto.Celular) + "'");
                varSQL = varSQL.Replace("@macadress", "'" + Esc(dto.Macadress) + "'");
                varSQL = varSQL.Replace("@inatividade", "'" + Esc(dto.Inatividade) + "'");
                varSQL = varSQL.Replace("@ndocumentada", "'" + Esc(dto.NaoDocumentada) + "'");
                // Unlike dal_layouts, every value here has already been substituted into the text,
                // so the plain executeCommand is used.
                mRetorno = conn.executeCommand(varSQL);
            }
            if(status_aux == "A")
            {
                // Uses the same columns and placeholder names as the insert, in SET form, plus a
                // WHERE on id. Both replacement lists must be changed together when a column is
                // added.
                varSQL = "UPDATE movimento set codigo = @codigo, id_declarante = @id_declarante, id_declarado = @id_declarado, nome_declarado = @nome_declarado,anomes = @anomes, numprocjud = @numprocjud, numvara = @numvara, numsecao = @numsecao, numsubsecao = @numsubsecao,dtconcessao = @dtconcessao, dtcassacao = @dtcassacao, reportavel = @reportavel, tipoconta = @tipoconta,subtipoconta = @subtipoconta, tiponumconta = @tiponumconta, numeroconta = @numeroconta, tiporeldecla = @tiporeldecla,idint = @idint, nomeint = @nomeint, giinint = @giinint, tpniint = @tpniint, numniint = @numniint, numtitular = @numtitular,dtencerramento = @dtencerramento, idpat = @idpat, nomepat = @nomepat, giinpat = @giinpat, cnpjpat = @cnpjpat,totalcredito = @totalcredito, totaldebito = @totaldebito, totalcreditom = @totalcremesma, totaldebitom = @totaldebmesma,valorultdia = @valorultdia, totalpagacum = @totalpagacum, geradoXML =  @geradoXML, idevento = @idevento, xml = @xml, tppagacum = @tppagacum, moeda = @moeda, dtabertura = @dtabertura, forma = @forma, celular = @celular, macadress = @macadress, inatividade = @inatividade, ndocumentada = @ndocumentada  WHERE id = @p_id";
                // The id goes in unquoted and unescaped, so it must be a bare numeric text. For
                // example, "42" gives WHERE id = 42.
                varSQL = varSQL.Replace("@p_id", dto.Id);
                varSQL = varSQL.Replace("@codigo", "'" + Esc(dto.Codigo) + "'");
                varSQL = varSQL.Replace("@id_declarante", "'" + Esc(dto.Id_declarante) + "'");
                varSQL = varSQL.Replace("@id_declarado", "'" + Esc(dto.Id_declarado) + "'");
                varSQL = varSQL.Replace("@nome_declarado", "'" + Esc(dto.Nome_declarado) + "'");
                varSQL = varSQL.Replace("@anomes", "'" + Esc(dto.Anomes) + "'");
                varSQL = varSQL.Replace("@numprocjud", "'" + Esc(dto.Numprocjud) + "'");
                varSQL = varSQL.Replace("@numvara", "'" + Esc(dto.Numvara) + "'");
                varSQL = varSQL.Replace("@numsecao", "'" + Esc(dto.Numsecao) + "'");
                varSQL = varSQL.Replace("@numsubsecao", "'" + Esc(dto.Numsubsecao) + "'");
                varSQL = varSQL.Replace("@dtconcessao", "'" + Esc(dto.Dtconcessao) + "'");
                varSQL = varSQL.Replace("@dtcassacao", "'" + Esc(dto.Dtcassacao) + "'");
                varSQL = varSQL.Replace("@reportavel", "'" + Esc(dto.Reportavel) + "'");
                varSQL = varSQL.Replace("@tipoconta", "'" + Esc(dto.Tipoconta) + "'");
                varSQL = varSQL.Replace("@subtipoconta", "'" + Esc(dto.Subtipoconta) + "'");
                varSQL = varSQL.Replace("@tiponumconta", "'" + Esc(dto.Tiponumconta) + "'");
                varSQL = varSQL.Replace("@numeroconta", "'" + Esc(dto.Numeroconta) + "'");
                varSQL = varSQL.Replace("@tiporeldecla", "'" + Esc(dto.Tiporeldecla) + "'");
                // As in the insert, Idint and Idpat are substituted raw, while the surrounding
                // fields are quoted.
                varSQL = varSQL.Replace("@idint", dto.Idint);
                varSQL = varSQL.Replace("@nomeint", "'" + Esc(dto.Nomeint) + "'");
                varSQL = varSQL.Replace("@giinint", "'" + Esc(dto.Giinint) + "'");
                varSQL = varSQL.Replace("@tpniint", "'" + Esc(dto.Tpniint) + "'");
                varSQL = varSQL.Replace("@numniint", "'" + Esc(dto.Numniint) + "'");
                varSQL = varSQL.Replace("@numtitular", "'" + Esc(dto.Numtitular) + "'");
                varSQL = varSQL.Replace("@dtencerramento", "'" + Esc(dto.Dtencerramento) + "'");
                varSQL = varSQL.Replace("@idpat", dto.Idpat);
                varSQL = varSQL.Replace("@nomepat", "'" + Esc(dto.Nomepat) + "'");
                varSQL = varSQL.Replace("@giinpat", "'" + Esc(dto.Giinpat) + "'");
                varSQL = varSQL.Replace("@cnpjpat", "'" + Esc(dto.Cnpjpat) + "'");
                // Uses the same comma-to-dot conversion as the insert, so 1.234,56 is stored as
                // 1234.56.
                varSQL = varSQL.Replace("@totalcredito", dto.Totalcredito.ToString().Replace(".","").Replace(",", "."));
                varSQL = varSQL.Replace("@totaldebito", dto.Totaldebito.ToString().Replace(".", "").Replace(",", "."));
                varSQL = varSQL.Replace("@totalcremesma", dto.Totalcreditom.ToString().Replace(".", "").Replace(",", "."));
                varSQL = varSQL.Replace("@totaldebmesma", dto.Totaldebitom.ToString().Replace(".", "").Replace(",", "."));
                varSQL = varSQL.Replace("@valorultdia", dto.Valorultdia.ToString().Replace(".", "").Replace(",", "."));
                varSQL = varSQL.Replace("@totalpagacum",dto.Totalpagacum.ToString().Replace(".", "").Replace(",", "."));
                varSQL = varSQL.Replace("@geradoXML", "'" + Esc(dto.GeradoXML) + "'");
                varSQL = varSQL.Replace("@idevento", "'" + Esc(dto.Idevento) + "'");
                varSQL = varSQL.Replace("@xml", "'" + Esc(dto.Xml) + "'");
                varSQL = varSQL.Replace("@tppagacum", "'" + Esc(dto.TpPagAcum) + "'");
                varSQL = varSQL.Replace("@moeda", "'" + Esc(dto.Moeda) + "'");
                varSQL = varSQL.Replace("@dtabertura", "'" + Esc(dto.DataAbertura) + "'");
                varSQL = varSQL.Replace("@forma", "'" + Esc(dto.FormaAbertura) + "'");
                varSQL = varSQL.Replace("@celular", "'" + Esc(dto.Celular) + "'");
                varSQL = varSQL.Replace("@macadress", "'" + Esc(dto.Macadress) + "'");
                varSQL = varSQL.Replace("@inatividade", "'" + Esc(dto.Inatividade) + "'");
                varSQL = varSQL.Replace("@ndocumentada", "'" + Esc(dto.NaoDocumentada) + "'");
                // The result of the update is what InserirDados returns for status "A".
                mRetorno = conn.executeCommand(varSQL);
            }

            // Holds -1 when no branch ran; otherwise it holds the helper's result for the
            // statement that ran.
            return mRetorno;
        }

        /// <summary>
        /// Deletes the movimento row and, only when that delete reports a count above zero, its
        /// pagacumulado rows. It returns the count from the first delete.
        /// </summary>
        public int ExcluirDados(dto_movimento dto)
        {
            int mRetorno = -1;
            string varSQL = "DELETE from movimento WHERE id = p_id";
            // dto.Id replaces the bare p_id unquoted, so it must be numeric text.
            varSQL = varSQL.Replace("p_id", dto.Id);
            mRetorno = conn.executeCommand(varSQL);
            // When nothing was deleted (0) or the helper returned a negative value, the
            // pagacumulado rows are left untouched.
            if(mRetorno > 0)
            {
                // Removes all pagacumulado rows linked through id_movimento. The result of this
                // second delete is ignored and does not affect the returned value.
                varSQL = "DELETE FROM pagacumulado WHERE id_movimento = " + dto.Id;
                conn.executeCommand(varSQL);
            }
            return mRetorno;
        }
    }
}
