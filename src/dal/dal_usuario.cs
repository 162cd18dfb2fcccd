/*
 * Saves user accounts and their menu permission flags to MySQL. Each statement is built as SQL
 * text with every value escaped and single-quoted, then handed to the connection helper. Both save
 * methods take a mode string: "G" runs an INSERT, "A" runs an UPDATE keyed on the row id, and any
 * other value runs nothing and returns -1. Passwords are encrypted through the shared Crypt
 * instance before they reach the query, so callers pass them as plain text. All values, numbers
 * included, reach MySQL as quoted strings.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using efinanceira.classe;
namespace efinanceira.dal
{
    /// <summary>
    /// Each public method builds exactly one complete statement and runs it at once through the
    /// helpers below.
    /// </summary>
    public class dal_usuario
    {
        /// <summary>
        /// One connection helper serves every method of this instance; each statement goes through
        /// its executeCommand, and that result is returned to the caller unchanged.
        /// </summary>
        private Conexao conn = new Conexao();
        funcoes funn = new funcoes();
        /// <summary>
        /// Used only by InserirDados, on both insert and update, to encrypt the password before it
        /// is written.
        /// </summary>
        Crypt crypt = new Crypt();

        /// <summary>
        /// Turns any value into escaped SQL string content. Convert.ToString maps null to an empty
        /// string, so a null field is stored as '' rather than NULL. MySqlHelper.EscapeString
        /// escapes quotes and backslashes, so a name like O'Brien stays inside the single quotes
        /// placed around it.
        /// </summary>
        private string Esc(object valor)
        {
            return MySqlHelper.EscapeString(Convert.ToString(valor));
        }

        public int InserirDados(dto.dto_usuario dto, string status_aux)
        {
            // This -1 is what the method returns when status_aux is neither "G" nor "A".
            int retorno_db = -1;
            String query = "";
            if (status_aux == "G")
            {
                // Senha must hold the plain password: it is encrypted here on every save, so
                // passing a value already read back encrypted would encrypt it a second time.
                string passAES = crypt.Encrypt(dto.Senha);
                query = "INSERT into usuario (codigo,nome_usuario,senha,dtini,dtfim,admin,renova,troca,dtvenc,ad) VALUES (@codigo,@nome_usuario,@senha,@dtini,@dtfim,@admin,@renova,@troca,@dtvenc,@ad)";

                // The values go to the statement as parameters, so no value can be taken for a placeholder.
                retorno_db = conn.executeCommandParametros(query, "@codigo", dto.Codigo, "@nome_usuario", dto.Nome_usuario, "@senha", passAES, "@dtini", dto.Dtini, "@dtfim", dto.Dtfim, "@admin", dto.Admin, "@renova", dto.Renova, "@troca", dto.Troca, "@dtvenc", dto.Dtvenc, "@ad", dto.Ad);
            }
            // A separate if rather than else-if; status_aux cannot equal both codes, so at most
            // one branch runs.
            if (status_aux == "A")
            {
                string passAES = crypt.Encrypt(dto.Senha);
                // Every column, codigo and senha included, is rewritten; fields left empty in the
                // dto overwrite stored data with empty strings.
                query = "UPDATE usuario set codigo = @codigo, nome_usuario = @nome_usuario, senha = @senha, dtini = @dtini, dtfim = @dtfim,admin = @admin, renova = @renova, troca = @troca, dtvenc = @dtvenc, ad = @ad WHERE id = @p_id";

                // The row is matched on dto.Id, while codigo is only another column being set.
                retorno_db = conn.executeCommandParametros(query, "@p_id", dto.Id, "@codigo", dto.Codigo, "@nome_usuario", dto.Nome_usuario, "@senha", passAES, "@dtini", dto.Dtini, "@dtfim", dto.Dtfim, "@admin", dto.Admin, "@renova", dto.Renova, "@troca", dto.Troca, "@dtvenc", dto.Dtvenc, "@ad", dto.Ad);
            }
            return retorno_db;
        }
        /// <summary>
        /// Deletes only the usuario row with that id; permission rows for the user are left
        /// untouched by this method.
        /// </summary>
        public int ExcluirDados(dto.dto_usuario dto)
        {
            int retorno_db = -1;
            // The bare p_id token, without @, is replaced once with the quoted, escaped id; for
            // example, Id 7 gives DELETE from usuario WHERE id = '7'.
            String query = "DELETE from usuario WHERE id = p_id";

            query = query.Replace("p_id", "" + "'" + Esc(dto.Id) + "'" + "");
            retorno_db = conn.executeCommand(query);

            return retorno_db;
        }

        /// <summary>
        /// Saves one permission row holding a flag per menu node plus lgpd, using the same "G"/"A"
        /// modes and the same -1 result as InserirDados.
        /// </summary>
        public int InserirDadosPermissoes(dto.dto_permissao dto, string status_aux)
        {
            int retorno_db = -1;
            String query = "";
            if (status_aux == "G")
            {
                // The column list and the value list are matched by position: 62 columns, each
                // value at the same index as its column. Adding, removing or moving a node means
                // editing both lists at the same place, or values land in the wrong columns.
                query = "INSERT INTO permissao (id_usuario,node0,node1,node1_1,node1_2,node1_3,node1_4,node2,node2_1,node2_2,node2_3,node2_4,node3,node3_1,node3_2,node3_3,node3_4,node4,node4_1,node4_2,node4_3,node4_4,node5,node5_1,node5_2,node5_3,node5_4,node6,node6_1,node6_2,node6_3,node6_4,node7,node7_1,node7_1_1,node7_1_2,node7_1_3,node7_1_4,node7_2,node7_2_1,node7_2_2,node7_2_3,node7_2_4,node7_3,node7_3_1,node7_3_2,node7_3_3,node7_3_4,node8,node8_1,node8_2,node8_3,node8_4,node9,node10,node11,node12,node13,node14,node15,node16,lgpd) " +
                        "VALUES (" +
                        "'" + Esc(dto.IdUsuario) + "'," +
                        "'" + Esc(dto.Node0) + "'," +
                        "'" + Esc(dto.Node1) + "'," +
                        "'" + Esc(dto.Node1_1) + "'," +
                        "'" + Esc(dto.Node1_2) + "'," +
                        "'" + Esc(dto.Node1_3) + "'," +
                        "'" + Esc(dto.Node1_4) + "'," +
                        "'" + Esc(dto.Node2) + "'," +
                        "'" + Esc(dto.Node2_1) + "'," +
                        "'" + Esc(dto.Node2_2) + "'," +
                        "'" + Esc(dto.Node2_3) + "'," +
                        "'" + Esc(dto.Node2_4) + "'," +
                        "'" + Esc(dto.Node3) + "'," +
                        "'" + Esc(dto.Node3_1) + "'," +
                        "'" + Esc(dto.Node3_2) + "'," +
                        "'" + Esc(dto.Node3_3) + "'," +
                        "'" + Esc(dto.Node3_4) + "'," +
                        "'" + Esc(dto.Node4) + "'," +
                        "'" + Esc(dto.Node4_1) + "'," +
                        "'" + Esc(dto.Node4_2) + "'," +
                        "'" + Esc(dto.Node4_3) + "'," +
                        "'" + Esc(dto.Node4_4) + "'," +
                        "'" + Esc(dto.Node5) + "'," +
                        "'" + Esc(dto.Node5_1) + "'," +
                        "'" + Esc(dto.Node5_2) + "'," +
                        "'" + Esc(dto.Node5_3) + "'," +
                        "'" + Esc(dto.Node5_4) + "'," +
                        "'" + Esc(dto.Node6) + "'," +
                        "'" + Esc(dto.Node6_1) + "'," +
                        "'" + Esc(dto.Node6_2) + "'," +
                        "'" + Esc(dto.Node6_3) + "'," +
                        "'" + Esc(dto.Node6_4) + "'," +
                        "'" + Esc(dto.Node7) + "'," +
                        "'" + Esc(dto.Node7_1) + "'," +
                        "'" + Esc(dto.Node7_1_1) + "'," +
                        "'" + Esc(dto.Node7_1_2) + "'," +
                        "'" + Esc(dto.Node7_1_3) + "'," +
                        "'" + Esc(dto.Node7_1_4) + "'," +
                        "'" + Esc(dto.Node7_2) + "'," +
                        "'" + Esc(dto.Node7_2_1) + "'," +
                        "'" + Esc(dto.Node7_2_2) + "'," +
                        "'" + Esc(dto.Node7_2_3) + "'," +
                        "'" + Esc(dto.Node7_2_4) + "'," +
                        "'" + Esc(dto.Node7_3) + "'," +
                        "'" + Esc(dto.Node7_3_1) + "'," +
                        "'" + Esc(dto.Node7_3_2) + "'," +
                        "'" + Esc(dto.Node7_3_3) + "'," +
                        "'" + Esc(dto.Node7_3_4) + "'," +
                        "'" + Esc(dto.Node8) + "'," +
                        "'" + Esc(dto.Node8_1) + "'," +
                        "'" + Esc(dto.Node8_2) + "'," +
                        "'" + Esc(dto.Node8_3) + "'," +
                        "'" + Esc(dto.Node8_4) + "'," +
                        "'" + Esc(dto.Node9) + "'," +
                        "'" + Esc(dto.Node10) + "'," +
                        "'" + Esc(dto.Node11) + "'," +
                        "'" + Esc(dto.Node12) + "'," +
                        "'" + Esc(dto.Node13) + "'," +
                        "'" + Esc(dto.Node14) + "'," +
                        "'" + Esc(dto.Node15) + "'," +
                        "'" + Esc(dto.Node16) +"','" +
                        "" + Esc(dto.Lgpd) + "')";

                retorno_db = conn.executeCommand(query);
            }
            if (status_aux == "A")
            {
                // The row is found by the permission row's own dto.Id, not by user. id_usuario is
                // overwritten too, so the dto's IdUsuario decides which user the row belongs to
                // after the update.
                query = "UPDATE permissao set id_usuario = '" + Esc(dto.IdUsuario) + "'" + ",node0 = '" + Esc(dto.Node0) + "'" + ",node1 = '" + Esc(dto.Node1) + "'" + ",node1_1 = '" + Esc(dto.Node1_1) + "'" + ",node1_2 = '" + Esc(dto.Node1_2) + "'" + ",node1_3 = '" + Esc(dto.Node1_3) + "'" + ",node1_4 = '" + Esc(dto.Node1_4) + "'" +
                    ",node2 = '" + Esc(dto.Node2) + "'" + ",node2_1 = '" + Esc(dto.Node2_1) + "'" + ",node2_2 = '" + Esc(dto.Node2_2) + "'" + ",node2_3 = '" + Esc(dto.Node2_3) + "'" + ",node2_4 = '" + Esc(dto.Node2_4) + "'" +
                    ",node3 = '" + Esc(dto.Node3) + "'" + ",node3_1 = '" + Esc(dto.Node3_1) + "'" + ",node3_2 = '" + Esc(dto.Node3_2) + "'" + ",node3_3 = '" + Esc(dto.Node3_3) + "'" + ",node3_4 = '" + Esc(dto.Node3_4) + "'" +
                    ",node4 = '" + Esc(dto.Node4) + "'" + ",node4_1 = '" + Esc(dto.Node4_1) + "'" + ",node4_2 = '" + Esc(dto.Node4_2) + "'" + ",node4_3 = '" + Esc(dto.Node4_3) + "'" + ",node4_4 = '" + Esc(dto.Node4_4) + "'" +
                    ",node5 = '" + Esc(dto.Node5) + "'" + ",node5_1 = '" + Esc(dto.Node5_1) + "'" + ",node5_2 = '" + Esc(dto.Node5_2) + "'" + ",node5_3 = '" + Esc(dto.Node5_3) + "'" + ",node5_4 = '" + Esc(dto.Node5_4) + "'" +
                    ",node6 = '" + Esc(dto.Node6) + "'" + ",node6_1 = '" + Esc(dto.Node6_1) + "'" + ",node6_2 = '" + Esc(dto.Node6_2) + "'" + ",node6_3 = '" + Esc(dto.Node6_3) + "'" + ",node6_4 = '" + Esc(dto.Node6_4) + "'" +
                    ",node7 = '" + Esc(dto.Node7) + "'" + ",node7_1 = '" + Esc(dto.Node7_1) + "'" + ",node7_1_1 = '" + Esc(dto.Node7_1_1) + "'" + ",node7_1_2 = '" + Esc(dto.Node7_1_2) + "'" + ",node7_1_3 = '" + Esc(dto.Node7_1_3) + "'" + ",node7_1_4 = '" + Esc(dto.Node7_1_4) + "'" +
                    ",node7_2 = '" + Esc(dto.Node7_2) + "'" + ",node7_2_1 = '" + Esc(dto.Node7_2_1) + "'" + ",node7_2_2 = '" + Esc(dto.Node7_2_2) + "'" + ",node7_2_3 = '" + Esc(dto.Node7_2_3) + "'" + ",node7_2_4 = '" + Esc(dto.Node7_2_4) + "'" +
                    ",node7_3 = '" + Esc(dto.Node7_3) + "'" + ",node7_3_1 = '" + Esc(dto.Node7_3_1) + "'" + ",node7_3_2 = '" + Esc(dto.Node7_3_2) + "'" + ",node7_3_3 = '" + Esc(dto.Node7_3_3) + "'" + ",node7_3_4 = '" + Esc(dto.Node7_3_4) + "'" +
                    ",node8 = '" + Esc(dto.Node8) + "'" + ",node8_1 = '" + Esc(dto.Node8_1) + "'" + ",node8_2 = '" + Esc(dto.Node8_2) + "'" + ",node8_3 = '" + Esc(dto.Node8_3) + "'" + ",node8_4 = '" + Esc(dto.Node8_4) + "'" +
                    ",node9 = '" + Esc(dto.Node9) + "'" + ",node10 = '" + Esc(dto.Node10) + "'" + ",node11 = '" + Esc(dto.Node11) + "'" + ",node12 = '" + Esc(dto.Node12) + "'" + ",node13 = '" + Esc(dto.Node13) + "'" + ",node14 = '" + Esc(dto.Node14) + "'" + ",node15 = '" + Esc(dto.Node15) + "'" + ",node16 = '" + Esc(dto.Node16) + "', " +
                    "lgpd = '" + Esc(dto.Lgpd) + "' " +
                    "WHERE id = '" + Esc(dto.Id) + "'";

                retorno_db = conn.executeCommand(query);
            }
            return retorno_db;
        }

    }
}
