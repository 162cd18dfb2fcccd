/*
 * Adds and removes pagacumulado rows for a movement through Conexao's parameterised command,
 * returning its result to the caller.
 */
using efinanceira.classe;
using efinanceira.dto;

namespace efinanceira.dal
{
    public class dal_pagacumulado
    {
        Conexao conn = new Conexao();

        public int InserirDados(dto_pagacumulado dto, string status_aux)
        {
            int mRetorno = -1;
            // Only status G inserts; any other status writes nothing and returns -1.
            if (status_aux == "G")
            {
                string varSQL = "INSERT into pagacumulado (codigo,id_movimento,anomes,tipo,id_declarante) VALUES (@codigo,@id_movimento,@anomes,@tipo,@id_declarante)";
                mRetorno = conn.executeCommandParametros(varSQL, "@codigo", dto.Codigo, "@id_movimento", dto.Id_movimento, "@anomes", dto.Anomes, "@tipo", dto.Tipo, "@id_declarante", dto.Id_declarante);
            }
            return mRetorno;
        }

        public int ExcluirDados(dto_pagacumulado dto)
        {
            // Removes every row of the movement, whatever its anomes, tipo or declarant.
            return conn.executeCommandParametros("DELETE FROM pagacumulado WHERE id_movimento = @id_movimento", "@id_movimento", dto.Id_movimento);
        }
    }
}
