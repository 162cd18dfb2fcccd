using efinanceira.classe;
using efinanceira.dto;
using System;

namespace efinanceira.dal
{
    public class dal_pagacumulado
    {
        Conexao conn = new Conexao();

        private static string Esc(object valor)
        {
            return Convert.ToString(valor).Replace("\\", "\\\\").Replace("'", "''");
        }

        public int InserirDados(dto_pagacumulado dto, string status_aux)
        {
            int mRetorno = -1;
            string varSQL;
            if (status_aux == "G")
            {
                varSQL = "INSERT into pagacumulado (codigo,id_movimento,anomes,tipo,id_declarante) VALUES (@codigo,@id_movimento,@anomes,@tipo,@id_declarante)";
                varSQL = varSQL.Replace("@codigo", "'" + Esc(dto.Codigo) + "'");
                varSQL = varSQL.Replace("@id_movimento", "'" + Esc(dto.Id_movimento) + "'");
                varSQL = varSQL.Replace("@anomes", "'" + Esc(dto.Anomes) + "'");
                varSQL = varSQL.Replace("@tipo", "'" + Esc(dto.Tipo) + "'");
                varSQL = varSQL.Replace("@id_declarante", "'" + Esc(dto.Id_declarante) + "'");
                mRetorno = conn.executeCommand(varSQL);
            }
            return mRetorno;
        }

        public int ExcluirDados(dto_pagacumulado dto)
        {
            string varSQL = "DELETE FROM pagacumulado WHERE id_movimento = '" + Esc(dto.Id_movimento) + "'";
            return conn.executeCommand(varSQL);
        }
    }
}
