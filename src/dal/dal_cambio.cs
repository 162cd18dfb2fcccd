/*
 * Maintains the cambio table: InserirDados inserts or edits a row, and ExcluirDados deletes one
 * row by id. Each statement is a template whose @ placeholders are replaced in turn. Text fields
 * are wrapped in quotes after Escapar, and the three totals are converted from comma-decimal text
 * into unquoted numbers. The statement runs on this instance's Conexao. The geradoXML, idevento
 * and xml columns are written together with the other fields on every insert and every update.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.dal
{
    public class dal_cambio
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        /// <summary>
        /// Null gives an empty string, so absent fields are stored as '' and not as NULL. Otherwise
        /// each single quote is doubled, turning a'b into a''b.
        /// </summary>
        private static string Escapar(object valor)
        {
            return valor == null ? "" : valor.ToString().Replace("'", "''");
        }

        public int InserirDados(dto.dto_cambio dto, string status_aux)
        {
            int resp = -1;

            // "G" inserts and "A" updates. Any other status runs nothing and returns -1.
            if (status_aux == "G") //INSERT
            {
                // Replace is case-sensitive, so @xml does not match inside @geradoXML.
                // @id_declarante and @id_declarado differ before they end, so neither replacement
                // catches the other.
                string query = "INSERT into cambio (codigo,id_declarante,id_declarado,nome_declarado,anomes,numprocjud,numvara,numsecao,numsubsecao,dtconcessao,dtcassacao,totalcompra,totalvenda,totaltransf,geradoXML,idevento,xml) VALUES (@codigo,@id_declarante,@id_declarado,@nome_declarado,@anomes,@numprocjud,@numvara,@numsecao,@numsubsecao,@dtconcessao,@dtcassacao,@totalcompra,@totalvenda,@totaltransf,@geradoXML,@idevento,@xml)";

                query = query.Replace("@codigo", "'" + Escapar(dto.Codigo) + "'");
                query = query.Replace("@id_declarante", "'" + Escapar(dto.Id_declarante) + "'");
                query = query.Replace("@id_declarado", "'" + Escapar(dto.Id_declarado) + "'");
                query = query.Replace("@nome_declarado", "'" + Escapar(dto.Nome_declarado) + "'");
                query = query.Replace("@anomes", "'" + Escapar(dto.Anomes) + "'");
                query = query.Replace("@numprocjud", "'" + Escapar(dto.Numprocjud) + "'");
                query = query.Replace("@numvara", "'" + Escapar(dto.Numvara) + "'");
                query = query.Replace("@numsecao", "'" + Escapar(dto.Numsecao) + "'");
                query = query.Replace("@numsubsecao", "'" + Escapar(dto.Numsubsecao) + "'");
                // Dates go in as the dto's own text inside quotes, with no reformatting, so their
                // format is whatever the dto holds.
                query = query.Replace("@dtconcessao", "'" + Escapar(dto.Dtconcessao) + "'");
                query = query.Replace("@dtcassacao", "'" + Escapar(dto.Dtcassacao) + "'");
                // The totals are written without quotes after conversion: 1.000,50 becomes
                // 1000.50.
                query = query.Replace("@totalcompra", dto.Totalcompra.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@totalvenda", dto.Totalvenda.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@totaltransf", dto.Totaltransf.ToString().Replace(".", "").Replace(",", "."));
                query = query.Replace("@geradoXML", "'" + Escapar(dto.GeradoXML) + "'");
                query = query.Replace("@idevento", "'" + Escapar(dto.IdEvento) + "'");
                query = query.Replace("@xml", "'" + Escapar(dto.Xml) + "'");

                resp = conn.executeCommand(query);
            }
            if (status_aux == "A")
            {
                // Every column, the xml payload included, is overwritten from the dto. The row is
                // chosen by @p_id.
                string query2 = "UPDATE cambio set codigo = @codigo, id_declarante = @id_declarante, id_declarado = @id_declarado, nome_declarado = @nome_declarado,anomes = @anomes, numprocjud = @numprocjud, numvara = @numvara, numsecao = @numsecao, numsubsecao = @numsubsecao,dtconcessao = @dtconcessao, dtcassacao = @dtcassacao, totalcompra = @totalcompra, totalvenda = @totalvenda,totaltransf = @totaltransf, geradoXML = @geradoXML, idevento = @idevento, xml = @xml WHERE id = @p_id";

                // The id is inserted raw, so dto.Id has to be numeric text for the WHERE clause to
                // parse.
                query2 = query2.Replace("@p_id", dto.Id);
                query2 = query2.Replace("@codigo", "'" + Escapar(dto.Codigo) + "'");
                query2 = query2.Replace("@id_declarante", "'" + Escapar(dto.Id_declarante) + "'");
                query2 = query2.Replace("@id_declarado", "'" + Escapar(dto.Id_declarado) + "'");
                query2 = query2.Replace("@nome_declarado", "'" + Escapar(dto.Nome_declarado) + "'");
                query2 = query2.Replace("@anomes", "'" + Escapar(dto.Anomes) + "'");
                query2 = query2.Replace("@numprocjud", "'" + Escapar(dto.Numprocjud) + "'");
                query2 = query2.Replace("@numvara", "'" + Escapar(dto.Numvara) + "'");
                query2 = query2.Replace("@numsecao", "'" + Escapar(dto.Numsecao) + "'");
                query2 = query2.Replace("@numsubsecao", "'" + Escapar(dto.Numsubsecao) + "'");
                query2 = query2.Replace("@dtconcessao", "'" + Escapar(dto.Dtconcessao) + "'");
                query2 = query2.Replace("@dtcassacao", "'" + Escapar(dto.Dtcassacao) + "'");
                query2 = query2.Replace("@totalcompra", dto.Totalcompra.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@totalvenda", dto.Totalvenda.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@totaltransf", dto.Totaltransf.ToString().Replace(".", "").Replace(",", "."));
                query2 = query2.Replace("@geradoXML", "'" + Escapar(dto.GeradoXML) + "'");
                query2 = query2.Replace("@idevento", "'" + Escapar(dto.IdEvento) + "'");
                query2 = query2.Replace("@xml", "'" + Escapar(dto.Xml) + "'");


                resp = conn.executeCommand(query2);
            }
            return resp;
        }
        public int ExcluirDados(dto.dto_cambio dto)
        {
            int resp = -1;
            string query = "DELETE from cambio WHERE id = p_id";

            // Deletes the single cambio row whose id is dto.Id, placed as raw text, and returns
            // executeCommand's result.
            query = query.Replace("p_id", dto.Id);

            resp = conn.executeCommand(query);

            return resp;
        }
    }
}
