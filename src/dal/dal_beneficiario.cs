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
    public class dal_beneficiario
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        public int InserirDados(dto.dto_beneficiario dto, string status_aux)
        {
            int resp = -1;

            if (status_aux == "G") //INSERT
            {
                string query = "INSERT into beneficiario (codigo,nome,cpf,nif,id_declarante) VALUES (@codigo,@nome,@cpf,@nif,@id_declarante)";

                query = query.Replace("@codigo", "'" + dto.Codigo + "'");
                query = query.Replace("@nome", "'" + dto.Nome + "'");
                query = query.Replace("@cpf", "'" + dto.Cpf + "'");
                query = query.Replace("@nif", "'" + dto.Nif + "'");
                query = query.Replace("@id_declarante", dto.Id_declarante);

                resp = conn.executeCommand(query);
            }
            if (status_aux == "A")
            {
                string query2 = "UPDATE beneficiario set codigo = @codigo, nome = @nome, cpf = @cpf, nif = @nif, id_declarante = @id_declarante WHERE id = @p_id";

                query2 = query2.Replace("@p_id", dto.Id);
                query2 = query2.Replace("@codigo", "'" + dto.Codigo + "'");
                query2 = query2.Replace("@nome", "'" + dto.Nome + "'");
                query2 = query2.Replace("@cpf", "'" + dto.Cpf + "'");
                query2 = query2.Replace("@nif", "'" + dto.Nif + "'");
                query2 = query2.Replace("@id_declarante", dto.Id_declarante);

                resp = conn.executeCommand(query2);
            }
            return resp;
        }
        public int ExcluirDados(dto.dto_beneficiario dto)
        {
            int resp = -1;
            string query = "DELETE from beneficiario WHERE id = p_id";

            query = query.Replace("p_id", dto.Id);

            resp = conn.executeCommand(query);

            return resp;
        }
    }
}
