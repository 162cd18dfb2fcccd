/*
 * Manages foreign accounts in contaexterior, together with their linked holders in titularrerct
 * and beneficiaries in beneficiariorerct. InserirDados writes or edits the account row.
 * InserirTitular and InserirBeneficiario each add one link row for an account id given as text,
 * and the Remove methods drop every link row of one kind for an account. ExcluirDados deletes the
 * account and then both kinds of link rows. All SQL is built as text and run on this instance's
 * Conexao.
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
    public class dal_conta_exterior
    {
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        /// <summary>
        /// Doubles single quotes for use inside a '...' literal. Convert.ToString turns null into
        /// an empty string.
        /// </summary>
        private static string Escapar(object valor)
        {
            return Convert.ToString(valor).Replace("'", "''");
        }

        /// <summary>
        /// Returns long so the insert path can pass back executeCommand_RETID's result. "G" inserts
        /// and "A" updates; any other status returns -1.
        /// </summary>
        public long InserirDados(dto.dto_conta_exterior dto, string status_aux)
        {
            int resp = -1;
            long resp_ = -1;

            if (status_aux == "G") //INSERT
            {
                string query = "INSERT into contaexterior (id_declarante,codigo,id_declarado,nome_declarado,id_banco,nome_banco,tipoconta,numeroconta,valor,moeda) " +
                    "VALUES (@id_declarante,@codigo,@id_declarado,@nome_declarado,@id_banco,@nome_banco,@tipoconta,@numeroconta,@valor,@moeda)";


                // Id_declarante goes in unquoted, so it has to be numeric text.
                query = query.Replace("@id_declarante", dto.Id_declarante);
                query = query.Replace("@codigo", "'" + Escapar(dto.Codigo) + "'");
                query = query.Replace("@id_declarado", "'" + Escapar(dto.Id_declarado) + "'");
                query = query.Replace("@nome_declarado", "'" + Escapar(dto.Nome_declarado) + "'");
                query = query.Replace("@id_banco", "'" + Escapar(dto.Id_banco) + "'");
                query = query.Replace("@nome_banco", "'" + Escapar(dto.Nome_banco) + "'");
                query = query.Replace("@tipoconta", "'" + Escapar(dto.Tipoconta) + "'");
                query = query.Replace("@numeroconta", "'" + Escapar(dto.Numeroconta) + "'");
                // The amount is converted from comma-decimal text to a dotted number, so 1.234,56
                // becomes 1234.56, and then placed inside quotes.
                query = query.Replace("@valor", "'" + dto.Valor.ToString().Replace(".", "").Replace(",", ".") + "'");
                query = query.Replace("@moeda", "'" + Escapar(dto.Moeda) + "'");

                // The table name is passed along with the statement, and the long that comes back
                // becomes the method's result.
                resp_ = conn.executeCommand_RETID(query, "contaexterior");
            }
            if (status_aux == "A")
            {
                string query2 = "UPDATE contaexterior set id_declarante = @id_declarante,codigo = @codigo,id_declarado = @id_declarado,nome_declarado = @nome_declarado,id_banco = @id_banco,nome_banco = @nome_banco,tipoconta = @tipoconta,numeroconta = @numeroconta,valor = @valor,moeda = @moeda WHERE id = @p_id";

                query2 = query2.Replace("@p_id", dto.Id);
                query2 = query2.Replace("@id_declarante", dto.Id_declarante);
                query2 = query2.Replace("@codigo", "\'" + Escapar(dto.Codigo) + "\'");
                query2 = query2.Replace("@id_declarado", "\'" + Escapar(dto.Id_declarado) + "\'");
                query2 = query2.Replace("@nome_declarado", "\'" + Escapar(dto.Nome_declarado) + "\'");
                query2 = query2.Replace("@id_banco", "\'" + Escapar(dto.Id_banco) + "\'");
                query2 = query2.Replace("@nome_banco", "\'" + Escapar(dto.Nome_banco) + "\'");
                query2 = query2.Replace("@tipoconta", "\'" + Escapar(dto.Tipoconta) + "\'");
                query2 = query2.Replace("@numeroconta", "\'" + Escapar(dto.Numeroconta) + "\'");
                query2 = query2.Replace("@valor", "'" + dto.Valor.ToString().Replace(".", "").Replace(",", ".") + "'");
                query2 = query2.Replace("@moeda", "\'" + Escapar(dto.Moeda) + "\'");
                
                // The int result of the update is widened into resp_ and returned.
                resp_ = conn.executeCommand(query2);
            }
            return resp_;
        }
        /// <summary>
        /// Adds one titularrerct row linking titular dto.Id to account idconta under the dto's
        /// declarant. Both ids and the declarant go in unquoted. Only the name is escaped and
        /// quoted.
        /// </summary>
        public int InserirTitular(dto.dto_titular dto, string idconta)
        {
            string query_ = "INSERT into titularrerct (id_declarante,id_contaexterior,id_titular,nome_titular) VALUES (@id_declarante,@id_contaexterior,@id_titular,@nome_titular)";                
            
            query_ = query_.Replace("@id_declarante", dto.Id_declarante);
            query_ = query_.Replace("@id_contaexterior", idconta);
            query_ = query_.Replace("@id_titular", dto.Id);
            query_ = query_.Replace("@nome_titular", "'"+Escapar(dto.Nome)+"'");

            int resp = conn.executeCommand(query_);

            return resp;
        }
        /// <summary>
        /// Deletes every titular link for account dto.Id under dto.Id_declarante, comparing both
        /// ids as quoted literals. Returns executeCommand's result.
        /// </summary>
        public int RemoveTitulares(dto.dto_conta_exterior dto)
        {
            
            string query_ = "Delete from titularrerct where id_declarante = '"+dto.Id_declarante+"' and id_contaexterior = '"+dto.Id+ "'";

            int resp = conn.executeCommand(query_);

            return resp;
        }

        /// <summary>
        /// Adds one beneficiariorerct row linking beneficiary dto.Id to account idconta. The ids
        /// are unquoted, and the name is escaped and quoted.
        /// </summary>
        public int InserirBeneficiario(efinanceira.dto.dto_beneficiario dto, string idconta)
        {
            string query_ = "INSERT into beneficiariorerct (id_declarante,id_contaexterior,id_beneficiario,nome_beneficiario) VALUES (@id_declarante,@id_contaexterior,@id_beneficiario,@nome_beneficiario)";

            query_ = query_.Replace("@id_declarante", dto.Id_declarante);
            query_ = query_.Replace("@id_contaexterior", idconta);
            query_ = query_.Replace("@id_beneficiario", dto.Id);
            query_ = query_.Replace("@nome_beneficiario", "'" + Escapar(dto.Nome) + "'");

            int resp = conn.executeCommand(query_);

            return resp;
        }
        /// <summary>
        /// Deletes every beneficiary link for account dto.Id under dto.Id_declarante, comparing
        /// both as quoted literals.
        /// </summary>
        public int RemoveBeneficiarios(efinanceira.dto.dto_conta_exterior dto)
        {

            string query_ = "Delete from beneficiariorerct where id_declarante = '" + dto.Id_declarante + "' and id_contaexterior = '" + dto.Id + "'";

            int resp = conn.executeCommand(query_);

            return resp;
        }

        /// <summary>
        /// Deletes the account row first and then its titular and beneficiary links. Only the
        /// account deletion's result is returned. The two link removals run whatever that result
        /// was, and their own results are discarded.
        /// </summary>
        public int ExcluirDados(dto.dto_conta_exterior dto)
        {
            int resp = -1;
            string query = "DELETE from contaexterior WHERE id = p_id";

            query = query.Replace("p_id", dto.Id);
            resp = conn.executeCommand(query);

            //removendo os titulares
            RemoveTitulares(dto);

            //removendo os beneficiarios
            RemoveBeneficiarios(dto);

            return resp;
        }
    }
}
