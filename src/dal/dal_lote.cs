/*
 * Inserts and deletes rows of the loteDeclarado table from a dto_lote. Every value is escaped and
 * quoted before being substituted into the SQL text, and Conexao runs the statement.
 */
using efinanceira.classe;
using efinanceira.dto;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_lote
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        private static string Esc(object valor)
        {
            return Convert.ToString(valor).Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Each of the six values, including the count, is written as a quoted text literal. The
        /// placeholders do not share prefixes, so their order does not matter.
        /// </summary>
        public int InserirDados(dto_lote dto)
        {
            int mRetorno = -1;
            string varSQL = "INSERT into loteDeclarado (id_declarante,id_declarado,lote_count,lote_identify,anomes,tipo) VALUES (@declarante,@declarado,@count,@identify,@anomes,@tipo)";
            varSQL = varSQL.Replace("@declarante", "'"+Esc(dto.IdDeclarante)+"'");
            varSQL = varSQL.Replace("@declarado", "'"+Esc(dto.IdDeclarado)+"'");
            varSQL = varSQL.Replace("@count", "'"+Esc(dto.LoteCount)+"'");
            varSQL = varSQL.Replace("@identify", "'"+Esc(dto.LoteIdentify)+"'");
            varSQL = varSQL.Replace("@anomes", "'"+Esc(dto.AnoMes)+"'");
            varSQL = varSQL.Replace("@tipo", "'"+Esc(dto.Tipo)+"'");
            mRetorno = conn.executeCommand(varSQL);
            return mRetorno;
        }

        public int ExcluirDados(dto_lote dto)
        {
            int mRetorno = -1;
            // Removes every row for the given declarante, anomes and tipo, whatever its declarado
            // or lote values.
            string varSQL = "DELETE from loteDeclarado WHERE id_declarante = '"+Esc(dto.IdDeclarante)+ "' and anomes = '" + Esc(dto.AnoMes) +"' and tipo = '" + Esc(dto.Tipo) + "'";
            mRetorno = conn.executeCommand(varSQL);
            return mRetorno;
        }
    }
}
