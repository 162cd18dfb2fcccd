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
    public class dal_banco
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();


        public int InserirDados(dto.dto_banco dto, string status_aux)
        {
            int resp = -1;

            if (status_aux == "G") //INSERT
            {
                string query = "INSERT into banco (codigo,nomeBanco,paisOrigem,bicBanco,id_declarante) VALUES (@codigo,@nomeBanco,@paisOrigem,@bicBanco,@id_declarante)";

                query = query.Replace("@codigo", "'" + dto.Codigo + "'");
                query = query.Replace("@nomeBanco", "'" + dto.NomeBanco + "'");
                query = query.Replace("@paisOrigem", "'" + dto.PaisOrigem + "'");
                query = query.Replace("@bicBanco", "'" + dto.BicBanco + "'");
                query = query.Replace("@id_declarante", dto.Id_declarante);

                resp = conn.executeCommand(query);
            }
            if (status_aux == "A")
            {
                string query2 = "UPDATE banco set codigo = @codigo, nomeBanco = @nomeBanco, paisOrigem = @paisOrigem, bicBanco = @bicBanco,id_declarante = @id_declarante WHERE id = @p_id";

                query2 = query2.Replace("@p_id", dto.Id);
                query2 = query2.Replace("@codigo", "'" + dto.Codigo + "'");
                query2 = query2.Replace("@nomeBanco", "'" + dto.NomeBanco + "'");
                query2 = query2.Replace("@paisOrigem", "'" + dto.PaisOrigem + "'");
                query2 = query2.Replace("@bicBanco", "'" + dto.BicBanco + "'");
                query2 = query2.Replace("@id_declarante", dto.Id_declarante);
                
                resp = conn.executeCommand(query2);
            }
            return resp;
        }
        public int ExcluirDados(dto.dto_banco dto)
        {
            int resp = -1;
            string query = "DELETE from banco WHERE id = p_id";

            query = query.Replace("p_id", dto.Id);

            resp = conn.executeCommand(query);

            return resp;
        }
    }
}
