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
    public class dal_titular
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        public int InserirDados(dto_titular dto, string status_aux)
        {
            int retorno = -1;

            if (status_aux == "G") //se gravar
            {

                string texto = "INSERT into titular (codigo,nome,cpfcnpj,nif,id_declarante) VALUES (@codigo,@nome,@cpfcnpj,@nif,@id_declarante)";


                texto = texto.Replace("@codigo", "'" + dto.Codigo + "'");
                texto = texto.Replace("@nome", "'" + dto.Nome + "'");
                texto = texto.Replace("@cpfcnpj", "'" + dto.CpfCnpj + "'");
                texto = texto.Replace("@nif", "'" + dto.Nif + "'");
                texto = texto.Replace("@id_declarante", dto.Id_declarante);

                retorno = conn.executeCommand(texto);

            }

            if (status_aux == "A") //se alterar
            {

                string texto = "UPDATE titular set codigo = @codigo, nome = @nome, cpfcnpj = @cpfcnpj, nif = @nif, id_declarante = @id_declarante WHERE id = @p_id";

                texto = texto.Replace("@p_id", dto.Id);
                texto = texto.Replace("@codigo", "'" + dto.Codigo + "'");
                texto = texto.Replace("@nome", "'" + dto.Nome + "'");
                texto = texto.Replace("@cpfcnpj", "'" + dto.CpfCnpj + "'");
                texto = texto.Replace("@nif", "'" + dto.Nif + "'");
                texto = texto.Replace("@id_declarante", dto.Id_declarante);

                retorno = conn.executeCommand(texto);
            }

            return retorno;
        }

        public int ExcluirDados(dto_titular dto)
        {
            int retorno = -1;

            string texto = "DELETE from titular WHERE id = p_id";
            texto = texto.Replace("p_id", dto.Id);

            retorno = conn.executeCommand(texto);

            return retorno;
        } 
    }
}
