using efinanceira.classe;
using efinanceira.dto;
using System;
using System.Linq;

namespace efinanceira.dal
{
    public class dal_rastro
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        public int InserirDados(dto_rastro dto, string status_aux)
        {
            int retorno = -1;
            string sql = "";
            string string_reg = "";

            if (status_aux == "G")
            {
                sql = @"INSERT INTO rastro (id_user,nome_user,data_hora,modulo,operacao,registro,id_declarante) VALUES (@id_user,@nome_user,@data_hora,@modulo,@operacao,@registro,@id_declarante)";

                sql = sql.Replace("@id_user", dto.Id_user);
                sql = sql.Replace("@nome_user", "'" + dto.Nome_user + "'");
                sql = sql.Replace("@data_hora", "'" + dto.Data_hora.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                sql = sql.Replace("@modulo", "'" + dto.Modulo + "'");
                sql = sql.Replace("@operacao", "'" + dto.Operacao + "'");
                sql = sql.Replace("@registro", "'" + dto.Registro + "'");
                sql = sql.Replace("@id_declarante", dto.Id_declarante);

            }

            retorno = conn.executeCommand(sql);
            return retorno;
        }

        public string GetLastReg(dto_rastro dto)
        {
            string sql = "Select registro from rastro where modulo = '" + dto.Modulo + "' and operacao = '" + dto.Operacao + "' and id_declarante = " + dto.Id_declarante + " order by data_hora desc limit 1";
            return conn.executeQueryComStringRetorno(sql);
        }
    }
}
