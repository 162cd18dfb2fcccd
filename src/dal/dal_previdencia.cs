/*
 * Persists previdencia records and removes a record together with its linked aplicacao, resgate,
 * beneficio and portabilidade rows. Statements are built as text: text fields are escaped and
 * quoted, and the four Sd* amounts are written as unquoted numbers. "G" inserts through
 * executeCommand_RETID and "A" updates through executeCommand, so the two branches take their
 * return values from different Conexao methods.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_previdencia
    {
        classe.Conexao conn = new classe.Conexao();
        classe.funcoes funn = new classe.funcoes();

        private static string Escapar(object valor)
        {
            return valor == null ? "" : MySqlHelper.EscapeString(valor.ToString());
        }

        /// <summary>
        /// Returns -1 for any status other than "G" or "A". No duplicate check is made before
        /// writing.
        /// </summary>
        public int InserirDados(dto.dto_previdencia dto, string status_aux)
        {
            int recordid = -1;

            if (status_aux == "G")
            {
                string sql = "INSERT into previdencia (codigo,id_declarado,nome_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,sdini_valpri,sdini_valren,sdfim_valpri,sdfim_valren,id_declarante,opc_tributacao,geradoXML,plano_fechado,cnpj_plano,tpplano_fechado) " +
                    "VALUES (@codigo,@id_declarado,@nome_declarado,@anomes,@num_proposta,@num_processo,@tp_produto,@tp_plano,@sdini_valpri,@sdini_valren,@sdfim_valpri,@sdfim_valren,@id_declarante,@opc_tributacao,@geradoXML,@pl_fechado,@cnpj_plan,@tppl_plano)";

                // Three placeholders differ from their column names (@pl_fechado, @cnpj_plan,
                // @tppl_plano). Each must stay out of every other placeholder's text; for example,
                // @tp_plano is not a substring of @tppl_plano, so their order is free.
                sql = sql.Replace("@codigo", "'" + Escapar(dto.Codigo) + "'");
                sql = sql.Replace("@id_declarado", "'" + Escapar(dto.Id_declarado) + "'");
                sql = sql.Replace("@nome_declarado", "'" + Escapar(dto.Nome_declarado) + "'");
                sql = sql.Replace("@anomes", "'" + Escapar(dto.Anomes) + "'");
                sql = sql.Replace("@num_proposta", "'" + Escapar(dto.Num_proposta) + "'");
                sql = sql.Replace("@num_processo", "'" + Escapar(dto.Num_processo) + "'");
                sql = sql.Replace("@tp_produto", "'" + Escapar(dto.Tipo_produto) + "'");
                sql = sql.Replace("@tp_plano", "'" + Escapar(dto.Tipo_plano) + "'");
                // The four amounts go in unquoted: dots are dropped and commas become dots, so
                // "10.500,75" becomes 10500.75. This gives a valid number only when ToString
                // writes comma decimals with dot grouping.
                sql = sql.Replace("@sdini_valpri", dto.Sdiniprin.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@sdini_valren", dto.Sdiniren.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@sdfim_valpri", dto.Sdfimprin.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@sdfim_valren", dto.Sdfimren.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@id_declarante", "'" + Escapar(dto.Id_declarante) + "'");
                sql = sql.Replace("@opc_tributacao", "'" + Escapar(dto.OpcTributacao) + "'");
                sql = sql.Replace("@geradoXML", "'" + Escapar(dto.GeradoXML) + "'");
                sql = sql.Replace("@pl_fechado", "'" + Escapar(dto.Planofechado) + "'");
                sql = sql.Replace("@cnpj_plan", "'" + Escapar(dto.Cnpjplano) + "'");
                sql = sql.Replace("@tppl_plano", "'" + Escapar(dto.Tpplanofechado) + "'");

                // The insert result comes from executeCommand_RETID with the "Previdencia" tag and
                // goes through Convert.ToInt32. A null result gives 0, and text that is not an
                // integer throws instead of returning.
                recordid = Convert.ToInt32(conn.executeCommand_RETID(sql, "Previdencia"));
            }
            if (status_aux == "A")
            {
                string sql = "UPDATE previdencia set codigo = @codigo,id_declarado = @id_declarado,nome_declarado = @nome_declarado,anomes = @anomes,num_proposta = @num_proposta,num_processo = @num_processo,tp_produto = @tp_produto,tp_plano = @tp_plano,sdini_valpri = @sdini_valpri,sdini_valren = @sdini_valren,sdfim_valpri = @sdfim_valpri,sdfim_valren = @sdfim_valren,id_declarante = @id_declarante,opc_tributacao = @opc_tributacao, geradoXML = @geradoXML, plano_fechado = @pl_fechado,cnpj_plano = @cnpj_plan, tpplano_fechado = @tppl_plano WHERE id = @p_id";
                // @p_id fills only the WHERE clause, so the update touches the row with dto.Id.
                sql = sql.Replace("@p_id", "'" + Escapar(dto.Id) + "'");

                sql = sql.Replace("@codigo", "'" + Escapar(dto.Codigo) + "'");
                sql = sql.Replace("@id_declarado", "'" + Escapar(dto.Id_declarado) + "'");
                sql = sql.Replace("@nome_declarado", "'" + Escapar(dto.Nome_declarado) + "'");
                sql = sql.Replace("@anomes", "'" + Escapar(dto.Anomes) + "'");
                sql = sql.Replace("@num_proposta", "'" + Escapar(dto.Num_proposta) + "'");
                sql = sql.Replace("@num_processo", "'" + Escapar(dto.Num_processo) + "'");
                sql = sql.Replace("@tp_produto", "'" + Escapar(dto.Tipo_produto) + "'");
                sql = sql.Replace("@tp_plano", "'" + Escapar(dto.Tipo_plano) + "'");
                sql = sql.Replace("@sdini_valpri", dto.Sdiniprin.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@sdini_valren", dto.Sdiniren.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@sdfim_valpri", dto.Sdfimprin.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@sdfim_valren", dto.Sdfimren.ToString().Replace(".", "").Replace(",", "."));
                sql = sql.Replace("@id_declarante", "'" + Escapar(dto.Id_declarante) + "'");
                sql = sql.Replace("@opc_tributacao", "'" + Escapar(dto.OpcTributacao) + "'");
                sql = sql.Replace("@geradoXML", "'" + Escapar(dto.GeradoXML) + "'");
                sql = sql.Replace("@pl_fechado", "'" + Escapar(dto.Planofechado) + "'");
                sql = sql.Replace("@cnpj_plan", "'" + Escapar(dto.Cnpjplano) + "'");
                sql = sql.Replace("@tppl_plano", "'" + Escapar(dto.Tpplanofechado) + "'");

                recordid = conn.executeCommand(sql);
            }

            return recordid;
        }

        /// <summary>
        /// The parent row is deleted first, and the four child tables are cleared only when that
        /// delete reports more than 0. For example, an Id with no previdencia row gives 0, and any
        /// aplicacao, resgate, beneficio or portabilidade rows carrying that Id are left in place.
        /// </summary>
        public int ExcluirDados(dto.dto_previdencia dto)
        {
            int recordid = -1;

            string sql1 = "DELETE from previdencia WHERE id = p_id";
            sql1 = sql1.Replace("p_id", "'" + Escapar(dto.Id) + "'");
            recordid = conn.executeCommand(sql1);
            if(recordid > 0)
            {
                // The child deletes run in sequence and their results are not checked, so the
                // method's return value reflects only the parent delete.
                string sql2 = "DELETE from aplicacao WHERE id_previdencia = p_id";
                sql2 = sql2.Replace("p_id", "'" + Escapar(dto.Id) + "'");
                conn.executeCommand(sql2);

                string sql3 = "DELETE from resgate WHERE id_previdencia = p_id";
                sql3 = sql3.Replace("p_id", "'" + Escapar(dto.Id) + "'");
                conn.executeCommand(sql3);

                string sql4 = "DELETE from beneficio WHERE id_previdencia = p_id";
                sql4 = sql4.Replace("p_id", "'" + Escapar(dto.Id) + "'");
                conn.executeCommand(sql4);

                string sql5 = "DELETE from portabilidade WHERE id_previdencia = p_id";
                sql5 = sql5.Replace("p_id", "'" + Escapar(dto.Id) + "'");
                conn.executeCommand(sql5);
            }


            return recordid;
        }
    }
}
