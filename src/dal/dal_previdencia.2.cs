/*
 * Writes previdencia plan rows, and removes a plan together with its rows in the aplicacao,
 * resgate, beneficio and portabilidade tables. InserirDados builds an INSERT or an UPDATE, chosen
 * by status "G" or "A", by replacing @-tokens in template text. Text fields go in quoted and
 * escaped, and the four balances go in as bare decimals. The insert returns the result of
 * executeCommand_RETID, while the update returns the executeCommand result. ExcluirDados deletes
 * the plan first and clears the child tables only if that delete returns a positive result.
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
    public class dal_previdencia
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        private static string Aspas(string valor)
        {
            return "'" + MySqlHelper.EscapeString(valor ?? "") + "'";
        }

        /// <summary>
        /// The meaning of the return value depends on the branch: the executeCommand_RETID result
        /// after "G", the executeCommand result after "A", and -1 when status_aux matches neither.
        /// </summary>
        public int InserirDados(dto_previdencia dto, string status_aux)
        {
            int retorno = -1;
            long tlm = -1;

            if (status_aux == "G") //se gravar
            {

                // Some tokens differ from their column names: @pl_fechado fills plano_fechado,
                // @cnpj_plan fills cnpj_plano and @tppl_plano fills tpplano_fechado. A new column
                // needs a token in both lists and a matching Replace call.
                string texto = "INSERT into previdencia" +
        " (codigo,id_declarado,nome_declarado,anomes,num_proposta,num_processo,tp_produto,tp_plano,sdini_valpri,sdini_valren,sdfim_valpri,sdfim_valren,id_declarante,opc_tributacao,geradoXML,plano_fechado,cnpj_plano,tpplano_fechado)" +
        " VALUES (@codigo,@id_declarado,@nome_declarado,@anomes,@num_proposta,@num_processo,@tp_produto,@tp_plano,@sdini_valpri,@sdini_valren,@sdfim_valpri,@sdfim_valren,@id_declarante,@opc_tributacao,@geradoXML,@pl_fechado,@cnpj_plan,@tppl_plano)";



                texto = texto.Replace("@codigo", Aspas(dto.Codigo));
                texto = texto.Replace("@id_declarado", Aspas(dto.Id_declarado));
                texto = texto.Replace("@nome_declarado", Aspas(dto.Nome_declarado));
                texto = texto.Replace("@anomes", Aspas(dto.Anomes));
                texto = texto.Replace("@num_proposta", Aspas(dto.Num_proposta));
                texto = texto.Replace("@num_processo", Aspas(dto.Num_processo));
                texto = texto.Replace("@tp_produto", Aspas(dto.Tipo_produto));
                texto = texto.Replace("@tp_plano", Aspas(dto.Tipo_plano));
                // Each balance is written unquoted: dots are dropped and then the comma becomes
                // the decimal point, so 10.500,75 is stored as 10500.75. The value's text must
                // therefore use a comma as its decimal separator.
                texto = texto.Replace("@sdini_valpri", dto.Sdiniprin.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@sdini_valren", dto.Sdiniren.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@sdfim_valpri", dto.Sdfimprin.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@sdfim_valren", dto.Sdfimren.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@id_declarante", Aspas(dto.Id_declarante));
                texto = texto.Replace("@opc_tributacao", Aspas(dto.OpcTributacao));
                texto = texto.Replace("@geradoXML", Aspas(dto.GeradoXML));
                texto = texto.Replace("@pl_fechado", Aspas(dto.Planofechado));
                texto = texto.Replace("@cnpj_plan", Aspas(dto.Cnpjplano));
                texto = texto.Replace("@tppl_plano", Aspas(dto.Tpplanofechado));



                // executeCommand_RETID is called with the label "Previdencia", and its result goes
                // through Convert.ToInt32, which throws if that result is non-numeric text.
                retorno = Convert.ToInt32(conn.executeCommand_RETID(texto, "Previdencia"));

            }

            if (status_aux == "A") //se alterar
            {

                string texto = "UPDATE previdencia set codigo = @codigo," +
        "id_declarado = @id_declarado,nome_declarado = @nome_declarado," +
        "anomes = @anomes,num_proposta = @num_proposta,num_processo = @num_processo," +
        "tp_produto = @tp_produto,tp_plano = @tp_plano,sdini_valpri = @sdini_valpri," +
        "sdini_valren = @sdini_valren,sdfim_valpri = @sdfim_valpri,sdfim_valren = @sdfim_valren,id_declarante = @id_declarante," +
        "opc_tributacao = @opc_tributacao, geradoXML = @geradoXML, plano_fechado = @pl_fechado," +
        "cnpj_plano = @cnpj_plan, tpplano_fechado = @tppl_plano WHERE id = @p_id";

                texto = texto.Replace("@p_id", Aspas(dto.Id));
                texto = texto.Replace("@codigo", Aspas(dto.Codigo));
                texto = texto.Replace("@id_declarado", Aspas(dto.Id_declarado));
                texto = texto.Replace("@nome_declarado", Aspas(dto.Nome_declarado));
                texto = texto.Replace("@anomes", Aspas(dto.Anomes));
                texto = texto.Replace("@num_proposta", Aspas(dto.Num_proposta));
                texto = texto.Replace("@num_processo", Aspas(dto.Num_processo));
                texto = texto.Replace("@tp_produto", Aspas(dto.Tipo_produto));
                texto = texto.Replace("@tp_plano", Aspas(dto.Tipo_plano));
                texto = texto.Replace("@sdini_valpri", dto.Sdiniprin.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@sdini_valren", dto.Sdiniren.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@sdfim_valpri", dto.Sdfimprin.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@sdfim_valren", dto.Sdfimren.ToString().Replace(".", "").Replace(",", "."));
                texto = texto.Replace("@id_declarante", Aspas(dto.Id_declarante));
                texto = texto.Replace("@opc_tributacao", Aspas(dto.OpcTributacao));
                texto = texto.Replace("@geradoXML", Aspas(dto.GeradoXML));
                texto = texto.Replace("@pl_fechado", Aspas(dto.Planofechado));
                texto = texto.Replace("@cnpj_plan", Aspas(dto.Cnpjplano));
                texto = texto.Replace("@tppl_plano", Aspas(dto.Tpplanofechado));

                // The update branch uses plain executeCommand, so its return value is whatever
                // that method reports, not the value executeCommand_RETID would give.
                retorno = conn.executeCommand(texto);
            }

            return retorno;
        }

        /// <summary>
        /// Returns only the result of the plan delete; the results of the four child deletes are
        /// discarded.
        /// </summary>
        public int ExcluirDados(dto_previdencia dto)
        {
            int retorno = -1;

            string texto = "DELETE from previdencia WHERE id = p_id";
            texto = texto.Replace("p_id", Aspas(dto.Id));

            retorno = conn.executeCommand(texto);

            // Child rows are removed only when the plan delete returns a positive result, so an id
            // that matched no plan leaves any rows carrying it untouched.
            if (retorno > 0)
            { 
                // Each child table is cleared by id_previdencia, so all of the plan's rows in that
                // table go, not a single record.
                texto = "DELETE from aplicacao WHERE id_previdencia = p_id";
                texto = texto.Replace("p_id", Aspas(dto.Id));
                conn.executeCommand(texto);

                texto = "DELETE from resgate WHERE id_previdencia = p_id";
                texto = texto.Replace("p_id", Aspas(dto.Id));
                conn.executeCommand(texto);

                texto = "DELETE from beneficio WHERE id_previdencia = p_id";
                texto = texto.Replace("p_id", Aspas(dto.Id));
                conn.executeCommand(texto);

                texto = "DELETE from portabilidade WHERE id_previdencia = p_id";
                texto = texto.Replace("p_id", Aspas(dto.Id));
                conn.executeCommand(texto);
            }

            return retorno;
        }
    }
}
