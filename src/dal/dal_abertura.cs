/*
 * Stores the abertura records of a declarant. InserirDados writes a new row or edits an existing
 * one, and both paths first refuse a declarant, semester and year that another row already uses.
 * ExcluirDados removes a row by id, and UpdateIdXML fills the idxml column of the row for a given
 * period. Each statement is built as text by replacing named placeholders in a SQL template with
 * quoted values escaped by Escapar, then run on the instance's own Conexao. An insert stores idxml
 * as an empty string until UpdateIdXML writes the real value.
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
    public class dal_abertura
    {
        /// <summary>
        /// Each dal_abertura creates its own Conexao, and every query and command in this class
        /// runs through it.
        /// </summary>
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        /// <summary>
        /// Turns any value into text and doubles each single quote so it can sit inside a '...' SQL
        /// literal: a'b becomes a''b. Convert.ToString gives an empty string for null, so a missing
        /// value is stored as ''.
        /// </summary>
        private static string Escapar(object valor)
        {
            return Convert.ToString(valor).Replace("'", "''");
        }

        /// <summary>
        /// status_aux picks the action. "G" inserts a new row and "A" updates the row whose id is
        /// dto.Id. Any other value runs nothing and returns -1.
        /// </summary>
        public int InserirDados(dto.dto_abertura dto, string status_aux)
        {
            // Stays -1 unless a branch reaches its command. A rejected duplicate period also
            // returns -1, through the early returns below.
            int resp = -1;

            if (status_aux == "G") //INSERT
            {
                // VERIFICAR A EXISTÊNCIA DO PERÍODO INFORMADO

                string query = "SELECT id from abertura WHERE id_declarante = p_iddecla and semestre = p_sem and ano = p_ano";
                // Each of the three placeholders appears once in the template, and none is the
                // start of another, so the order of these replacements doesn't matter.
                query = query.Replace("p_iddecla", "\'" + Escapar(dto.Id_declarante) + "\'");
                query = query.Replace("p_sem", "\'" + Escapar(dto.Semestre) + "\'");
                query = query.Replace("p_ano", "\'" + Escapar(dto.Ano) + "\'");

                // A non-empty result means some row already holds this declarant, semester and
                // year. The insert stops there, before anything is written.
                string idDeclaracao = conn.executeQueryComStringRetorno(query);

                if (idDeclaracao != "")
                {
                    // The user sees the warning from here, so the caller only receives -1 once the
                    // message has already been shown.
                    MessageBox.Show("Período de Abertura já cadastrado.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }

                // Columns and placeholders run in the same order. Adding a column means adding a
                // name and a placeholder at the same position, plus a matching Replace below.
                string query_ins = "insert into abertura" +
                               " (codigo,id_declarante,nome_declarante,semestre,ano,cpf,nome,setor,ddd,telefone,ramal,logradouro,numero,complemento,bairro,cep,municipio,uf," +
                               "cpfR,setorR,dddR,telefoneR,ramalR,cpfinfo,nomeinfo,setorinfo,dddinfo,telefoneinfo,logradouroinfo,numeroinfo,bairroinfo,cepinfo,municipioinfo,ufinfo,emailinfo,previdencia,tipoprev,idxml,cnpj) VALUES " +
                               "(p_codigo,p_iddecl,p_nomdecl,p_sem,p_ano,p_cpf,p_nom,p_set,p_dd,p_tel,p_ram,p_log,p_num,p_comp,p_bai,p_cep,p_muni,p_uf,"+
                               "p_REPcpf,p_REPset,p_REPdd,p_REPtel,p_REPram,x_cpfinfo,x_nomeinfo,x_setorinfo,x_dddinfo,x_telefoneinfo,x_logradouroinfo,x_numeroinfo,x_bairroinfo,x_cepinfo,x_municipioinfo,x_ufinfo,x_emailinfo,x_previdencia,x_tipoprev,x_pkid,x_cnpjrmf)";

                // Replace swaps every occurrence, so a placeholder that is the start of another
                // must be replaced after the longer one. p_nomdecl is replaced before p_nom for
                // this reason. Done the other way, with Nome set to Ana, p_nom would turn
                // p_nomdecl into 'Ana'decl.
                query_ins = query_ins.Replace("p_codigo", "\'" + Escapar(dto.Codigo) + "\'");
                query_ins = query_ins.Replace("p_iddecl", "\'" + Escapar(dto.Id_declarante) + "\'");
                query_ins = query_ins.Replace("p_nomdecl", "\'" + Escapar(dto.Nome_declrante) + "\'");
                query_ins = query_ins.Replace("p_sem", "\'" + Escapar(dto.Semestre) + "\'");
                query_ins = query_ins.Replace("p_ano", "\'" + Escapar(dto.Ano) + "\'");
                query_ins = query_ins.Replace("p_cpf", "\'" + Escapar(dto.Cpf) + "\'");
                query_ins = query_ins.Replace("p_nom", "\'" + Escapar(dto.Nome) + "\'");
                query_ins = query_ins.Replace("p_set", "\'" + Escapar(dto.Setor) + "\'");
                query_ins = query_ins.Replace("p_dd", "\'" + Escapar(dto.Ddd) + "\'");
                query_ins = query_ins.Replace("p_tel", "\'" + Escapar(dto.Telefone) + "\'");
                query_ins = query_ins.Replace("p_ram", "\'" + Escapar(dto.Ramal) + "\'");
                query_ins = query_ins.Replace("p_log", "\'" + Escapar(dto.Logradouro) + "\'");
                query_ins = query_ins.Replace("p_num", "\'" + Escapar(dto.Numero) + "\'");
                query_ins = query_ins.Replace("p_comp", "\'" + Escapar(dto.Complemento) + "\'");
                query_ins = query_ins.Replace("p_bai", "\'" + Escapar(dto.Bairro) + "\'");
                query_ins = query_ins.Replace("p_cep", "\'" + Escapar(dto.Cep) + "\'");
                query_ins = query_ins.Replace("p_muni", "\'" + Escapar(dto.Municipio) + "\'");
                query_ins = query_ins.Replace("p_uf", "\'" + Escapar(dto.Uf) + "\'");
                // The REP placeholders contain their own letters before the field part, so the
                // earlier p_cpf, p_set, p_dd, p_tel and p_ram replacements leave them untouched.
                // For example, p_REPcpf does not contain the text p_cpf.
                query_ins = query_ins.Replace("p_REPcpf", "\'" + Escapar(dto.CpfR) + "\'");
                query_ins = query_ins.Replace("p_REPset", "\'" + Escapar(dto.SetorR) + "\'");
                query_ins = query_ins.Replace("p_REPdd", "\'" + Escapar(dto.DddR) + "\'");
                query_ins = query_ins.Replace("p_REPtel", "\'" + Escapar(dto.TelefoneR) + "\'");
                query_ins = query_ins.Replace("p_REPram", "\'" + Escapar(dto.RamalR) + "\'");
                // The x_ placeholders fill the ...info columns from the dto's respfin properties.
                // Each one is a distinct whole word in the template.
                query_ins = query_ins.Replace("x_cpfinfo", "\'" + Escapar(dto.Cpfrespfin) + "\'");
                query_ins = query_ins.Replace("x_nomeinfo", "\'" + Escapar(dto.Nomerespfin) + "\'");
                query_ins = query_ins.Replace("x_setorinfo", "\'" + Escapar(dto.Setorrespfin) + "\'");
                query_ins = query_ins.Replace("x_dddinfo", "\'" + Escapar(dto.Dddrespfin) + "\'");
                query_ins = query_ins.Replace("x_telefoneinfo", "\'" + Escapar(dto.Telerespfin) + "\'");
                query_ins = query_ins.Replace("x_logradouroinfo", "\'" + Escapar(dto.Logradrespfin) + "\'");
                query_ins = query_ins.Replace("x_numeroinfo", "\'" + Escapar(dto.Numrespfin) + "\'");
                query_ins = query_ins.Replace("x_bairroinfo", "\'" + Escapar(dto.Bairrorespfin) + "\'");
                query_ins = query_ins.Replace("x_cepinfo", "\'" + Escapar(dto.Ceprespfin) + "\'");
                query_ins = query_ins.Replace("x_municipioinfo", "\'" + Escapar(dto.Municirespfin) + "\'");
                query_ins = query_ins.Replace("x_ufinfo", "\'" + Escapar(dto.Ufrespfin) + "\'");
                query_ins = query_ins.Replace("x_emailinfo", "\'" + Escapar(dto.Mailrespfin) + "\'");
                query_ins = query_ins.Replace("x_previdencia", "\'" + Escapar(dto.Previdencia) + "\'");
                query_ins = query_ins.Replace("x_tipoprev", "\'" + Escapar(dto.TipoPrevidencia) + "\'");
                // idxml starts as an empty string literal. UpdateIdXML later sets it on the row
                // matching this declarant, semester and year.
                query_ins = query_ins.Replace("x_pkid", "''");
                query_ins = query_ins.Replace("x_cnpjrmf", "\'" + Escapar(dto.Cnpj) + "\'");

                // resp carries whatever executeCommand reports for the insert.
                resp = conn.executeCommand(query_ins);
            }
            // This is a separate if, not an else, but status_aux can match only one of "G" and
            // "A", so at most one branch runs per call.
            if (status_aux == "A")
            {
                // The id <> dto.Id condition leaves the row being edited out of the duplicate
                // check. Saving a row without changing its period is therefore not reported as a
                // clash.
                string query2 = "SELECT id from abertura WHERE id_declarante = p_iddecla and semestre = p_sem and ano = p_ano and id <> " + dto.Id;
                query2 = query2.Replace("p_iddecla", "\'" + Escapar(dto.Id_declarante) + "\'");
                query2 = query2.Replace("p_sem", dto.Semestre);
                query2 = query2.Replace("p_ano", dto.Ano);

                // Any id returned here belongs to a different row with the same declarant,
                // semester and year, and that blocks the update.
                string idDeclaracao = conn.executeQueryComStringRetorno(query2);

                if (idDeclaracao != "")
                {
                    MessageBox.Show("Período de Abertura já cadastrado.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }

                // WHERE id = p_id limits the update to the row identified by dto.Id. Every listed
                // column is rewritten from the dto. idxml is not in the list, so an edit keeps the
                // stored XML id.
                string query_update = "UPDATE abertura set codigo = p_codigo, id_declarante = p_decla, nome_declarante = p_nomdecl," +
                               "semestre = p_sem, ano = p_ano, cpf = p_cpf, nome = p_nom, setor = p_set, ddd = p_dd, telefone = p_tel," +
                               "ramal = p_ram, logradouro = p_log, numero = p_num, complemento = p_comp, bairro = p_bai, cep = p_cep, municipio = p_muni," +
                               "uf = p_uf, cpfR = p_REPcpf, setorR = p_REPset, dddR = p_REPdd, telefoneR = p_REPtel, ramalR = p_REPram, cpfinfo = x_cpfinfo," +
                               "nomeinfo = x_nomeinfo,setorinfo = x_setorinfo,dddinfo = x_dddinfo,telefoneinfo = x_telefoneinfo,logradouroinfo = x_logradouroinfo," +
                               "numeroinfo = x_numeroinfo,bairroinfo = x_bairroinfo,cepinfo = x_cepinfo,municipioinfo = x_municipioinfo,ufinfo = x_ufinfo," +
                               "emailinfo = x_emailinfo,previdencia = x_previdencia, tipoprev = x_tipoprev, cnpj = x_cnpjrmf WHERE id = p_id";

                // dto.Id goes in without quotes, so it has to be plain numeric text for the WHERE
                // clause to parse.
                query_update = query_update.Replace("p_id", dto.Id);
                query_update = query_update.Replace("p_codigo", "\'" + Escapar(dto.Codigo) + "\'");
                query_update = query_update.Replace("p_decla", "\'" + Escapar(dto.Id_declarante) + "\'");
                // p_nomdecl is again replaced before p_nom, for the same prefix reason as in the
                // insert.
                query_update = query_update.Replace("p_nomdecl", "\'" + Escapar(dto.Nome_declrante) + "\'");
                query_update = query_update.Replace("p_sem", "\'" + Escapar(dto.Semestre) + "\'");
                query_update = query_update.Replace("p_ano", "\'" + Escapar(dto.Ano) + "\'");
                query_update = query_update.Replace("p_cpf", "\'" + Escapar(dto.Cpf) + "\'");
                query_update = query_update.Replace("p_nom", "\'" + Escapar(dto.Nome) + "\'");
                query_update = query_update.Replace("p_set", "\'" + Escapar(dto.Setor) + "\'");
                query_update = query_update.Replace("p_dd", "\'" + Escapar(dto.Ddd) + "\'");
                query_update = query_update.Replace("p_tel", "\'" + Escapar(dto.Telefone) + "\'");
                query_update = query_update.Replace("p_ram", "\'" + Escapar(dto.Ramal) + "\'");
                query_update = query_update.Replace("p_log", "\'" + Escapar(dto.Logradouro) + "\'");
                query_update = query_update.Replace("p_num", "\'" + Escapar(dto.Numero) + "\'");
                query_update = query_update.Replace("p_comp", "\'" + Escapar(dto.Complemento) + "\'");
                query_update = query_update.Replace("p_bai", "\'" + Escapar(dto.Bairro) + "\'");
                query_update = query_update.Replace("p_cep", "\'" + Escapar(dto.Cep) + "\'");
                query_update = query_update.Replace("p_muni", "\'" + Escapar(dto.Municipio) + "\'");
                query_update = query_update.Replace("p_uf", "\'" + Escapar(dto.Uf) + "\'");
                query_update = query_update.Replace("p_REPcpf", "\'" + Escapar(dto.CpfR) + "\'");
                query_update = query_update.Replace("p_REPset", "\'" + Escapar(dto.SetorR) + "\'");
                query_update = query_update.Replace("p_REPdd", "\'" + Escapar(dto.DddR) + "\'");
                query_update = query_update.Replace("p_REPtel", "\'" + Escapar(dto.TelefoneR) + "\'");
                query_update = query_update.Replace("p_REPram", "\'" + Escapar(dto.RamalR) + "\'");
                query_update = query_update.Replace("x_cpfinfo", "\'" + Escapar(dto.Cpfrespfin) + "\'");
                query_update = query_update.Replace("x_nomeinfo", "\'" + Escapar(dto.Nomerespfin) + "\'");
                query_update = query_update.Replace("x_setorinfo", "\'" + Escapar(dto.Setorrespfin) + "\'");
                query_update = query_update.Replace("x_dddinfo", "\'" + Escapar(dto.Dddrespfin) + "\'");
                query_update = query_update.Replace("x_telefoneinfo", "\'" + Escapar(dto.Telerespfin) + "\'");
                query_update = query_update.Replace("x_logradouroinfo", "\'" + Escapar(dto.Logradrespfin) + "\'");
                query_update = query_update.Replace("x_numeroinfo", "\'" + Escapar(dto.Numrespfin) + "\'");
                query_update = query_update.Replace("x_bairroinfo", "\'" + Escapar(dto.Bairrorespfin) + "\'");
                query_update = query_update.Replace("x_cepinfo", "\'" + Escapar(dto.Ceprespfin) + "\'");
                query_update = query_update.Replace("x_municipioinfo", "\'" + Escapar(dto.Municirespfin) + "\'");
                query_update = query_update.Replace("x_ufinfo", "\'" + Escapar(dto.Ufrespfin) + "\'");
                query_update = query_update.Replace("x_emailinfo", "\'" + Escapar(dto.Mailrespfin) + "\'");
                query_update = query_update.Replace("x_previdencia", "\'" + Escapar(dto.Previdencia) + "\'");
                query_update = query_update.Replace("x_tipoprev", "\'" + Escapar(dto.TipoPrevidencia) + "\'");
                query_update = query_update.Replace("x_cnpjrmf", "\'" + Escapar(dto.Cnpj) + "\'");

                // resp carries executeCommand's result for the update and is returned below.
                resp = conn.executeCommand(query_update);
            }
            return resp;
        }
        /// <summary>
        /// Deletes the abertura row whose id is dto.Id, inserted unquoted, and returns
        /// executeCommand's result.
        /// </summary>
        public int ExcluirDados(dto.dto_abertura dto)
        {
            int resp = -1;
            string query = "DELETE from abertura WHERE id = p_id";

            query = query.Replace("p_id", dto.Id);

            resp = conn.executeCommand(query);

            return resp;
        }

        /// <summary>
        /// Writes idXMLGerado into idxml for each abertura row matching the declarant, semester and
        /// year. The checks in InserirDados keep that combination unique. idDeclarante is placed
        /// unquoted, so it has to be numeric text, while semester and year are quoted.
        /// </summary>
        public int UpdateIdXML(string idDeclarante, string semestre, string ano, string idXMLGerado)
        {
            int resp = -1;
            string query = "UPDATE abertura set idxml = '"+idXMLGerado+ "' WHERE id_declarante = " + idDeclarante + " and semestre = '"+ semestre + "' and ano = '"+ano+"'";

            resp = conn.executeCommand(query);

            return resp;
        }

    }
}
