/*
 * Writes rows of the layouts table from a dto_layouts. InserirDados inserts or updates depending
 * on a one-letter status, and ExcluirDados deletes a row by id. Each statement is built as text:
 * named @ placeholders in a SQL template are swapped one at a time with String.Replace. Only
 * codigo, nome and id are escaped and wrapped in quotes. The other replaced fields go in exactly
 * as the dto holds them. The last eleven columns are not replaced in the text but handed to the
 * Conexao helper as name/value pairs. Each method returns the helper's result, or -1 when no
 * statement runs.
 */
using efinanceira.classe;
using efinanceira.dto;
using System;

namespace efinanceira.dal
{
    public class dal_layouts
    {
        /// <summary>
        /// Connection helper that runs every statement built in this class. Each dal_layouts
        /// instance creates its own.
        /// </summary>
        Conexao conn = new Conexao();
        funcoes funn = new funcoes();

        /// <summary>
        /// Prepares a value for use inside a single-quoted SQL literal. It doubles backslashes and
        /// then single quotes, so d'agua becomes d''agua and a\b becomes a\\b. Convert.ToString
        /// turns a null object into an empty string, so a null value ends up as the empty literal
        /// ''. Callers add the surrounding quotes themselves.
        /// </summary>
        private static string Esc(object valor)
        {
            return Convert.ToString(valor).Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Inserts a row when status_aux is "G" and updates one when it is "A", returning what the
        /// helper reports. The comparisons are exact and case-sensitive, so any other status,
        /// including "g" or null, runs nothing and returns -1.
        /// </summary>
        public int InserirDados(dto_layouts dto, string status_aux)
        {
            // Stays -1 unless one of the two branches below runs a statement.
            int mRetorno = -1;
            string varSQL;
            if(status_aux == "G")
            {
                // The column list and the VALUES list are positional and must stay in the same
                // order. Three placeholders are named differently from their columns: nomed uses
                // @declanom, totcredmm uses @cremesma and totdebmm uses @debmesma. This naming
                // matters because String.Replace matches substrings. A placeholder called @nomed
                // would be cut into by the earlier Replace of @nome, and @totcredmm by the Replace
                // of @totcredm. The rule is that no placeholder may begin with the full text of
                // another placeholder.
                varSQL = "INSERT INTO layouts (codigo,nome,cnpjdeclad,tpnid,numnid,tpdeclad,numnifd,paisnifd,nomed,dtnascd,ended,paised,paisrd,paisnd,tpnim,numnim,anomesm,paisrm,tpcontam, tpsubcontam,numcontam,relacaom,numtitm,dtfecham,tpniim,numniim,cnpjpartm,totcredm,totdebm,totcredmm,totdebmm,valvultm,totpagm,tpnic,numnic,anomesc,totcompc,totvendac,tottransfc,tpnip,numnip,anomesp,numpropp,numprocep,tpprodp,opctribp,tpplanop,sdiniprip,sdinirenp,sdfimprip,sdfimrenp,valtotcontrpa,valtotmanupa,valpartpfpa,valpartpjpa,cnpjpartpa,valaliqirrfpr,anoscpr,valresgpripr,valresgrendpr,valirrfpr,cpfcpb,codrecpb,prazopb,valmesinipb,valbrutopb,valirrfpb,aliqirrfpb,indicpp,cnpjpp,cnpbpp,valorpp,tpnumconta,valliquib,mespagb,tppagacum,plfechado,cnpjplano,tpplanofechado,tppartsoc,tpnome,tpnif,inddecpropcrs,motivonotin,dtabertura,forma,celular,macadress,inativa,ndocumentada) VALUES (@codigo,@nome,@cnpjdeclad,@tpnid,@numnid,@tpdeclad,@numnifd,@paisnifd,@declanom,@dtnascd,@ended,@paised,@paisrd,@paisnd,@tpnim,@numnim,@anomesm,@paisrm,@tpcontam,@tpsubcontam,@numcontam,@relacaom,@numtitm,@dtfecham,@tpniim,@numniim,@cnpjpartm,@totcredm,@totdebm,@cremesma,@debmesma,@valvultm,@totpagm,@tpnic,@numnic,@anomesc,@totcompc,@totvendac,@tottransfc,@tpnip,@numnip,@anomesp,@numpropp,@numprocep,@tpprodp,@opctribp,@tpplanop,@sdiniprip,@sdinirenp,@sdfimprip,@sdfimrenp,@valtotcontrpa,@valtotmanupa,@valpartpfpa,@valpartpjpa,@cnpjpartpa,@valaliqirrfpr,@anoscpr,@valresgpripr,@valresgrendpr,@valirrfpr,@cpfcpb,@codrecpb,@prazopb,@valmesinipb,@valbrutopb,@valirrfpb,@aliqirrfpb,@indicpp,@cnpjpp,@cnpbpp,@valorpp,@tpnumconta,@valliquib,@mespagb,@tppagacum,@plfechado,@cnpjplano,@tpplanofechado,@tppartsoc,@tpnome,@tpnif,@inddecpropcrs,@motivonotin,@dtabertura,@forma,@celular,@macadress,@inativa,@ndocumentada)";
                // Only codigo and nome are escaped and quoted here. The Replace calls that follow
                // splice the dto strings in unchanged. Each of those values must therefore already
                // be a complete SQL literal, such as a number, NULL or text that already carries
                // its quotes. An empty string would leave a gap in the VALUES list.
                varSQL = varSQL.Replace("@codigo", "'" + Esc(dto.Codigo) + "'");
                varSQL = varSQL.Replace("@nome", "'" + Esc(dto.Nome) + "'");
                varSQL = varSQL.Replace("@cnpjdeclad", dto.Cnpjdeclad);
                varSQL = varSQL.Replace("@tpnid", dto.Tpnid);
                varSQL = varSQL.Replace("@numnid", dto.Numnid);
                varSQL = varSQL.Replace("@tpdeclad", dto.Tpdeclad);
                varSQL = varSQL.Replace("@numnifd", dto.Numnifd);
                varSQL = varSQL.Replace("@paisnifd", dto.Paisnifd);
                // @declanom fills the nomed column; see the naming rule on the template above.
                varSQL = varSQL.Replace("@declanom", dto.Nomed);
                varSQL = varSQL.Replace("@dtnascd", dto.Dtnascd);
                varSQL = varSQL.Replace("@ended", dto.Ended);
                varSQL = varSQL.Replace("@paised", dto.Paised);
                varSQL = varSQL.Replace("@paisrd", dto.Paisrd);
                varSQL = varSQL.Replace("@paisnd", dto.Paisnd);
                varSQL = varSQL.Replace("@tpnim", dto.Tpnim);
                varSQL = varSQL.Replace("@numnim", dto.Numnim);
                varSQL = varSQL.Replace("@anomesm", dto.Anomesm);
                varSQL = varSQL.Replace("@paisrm", dto.Paisrm);
                varSQL = varSQL.Replace("@tpcontam", dto.Tpcontam);
                varSQL = varSQL.Replace("@tpsubcontam", dto.Tpsubcontam);
                varSQL = varSQL.Replace("@numcontam", dto.Numcontam);
                varSQL = varSQL.Replace("@relacaom", dto.Relacaom);
                varSQL = varSQL.Replace("@numtitm", dto.Numtitm);
                varSQL = varSQL.Replace("@dtfecham", dto.Dtfecham);
                varSQL = varSQL.Replace("@tpniim", dto.Tpniim);
                varSQL = varSQL.Replace("@numniim", dto.Numniim);
                varSQL = varSQL.Replace("@cnpjpartm", dto.Cnpjpartm);
                // Running this before @cremesma and @debmesma causes no harm, because those two
                // names do not start with @totcredm or @totdebm.
                varSQL = varSQL.Replace("@totcredm", dto.Totcredm);
                varSQL = varSQL.Replace("@totdebm", dto.Totdebm);
                varSQL = varSQL.Replace("@cremesma", dto.Totcredmm);
                varSQL = varSQL.Replace("@debmesma", dto.Totdebmm);
                varSQL = varSQL.Replace("@valvultm", dto.Valvultm);
                varSQL = varSQL.Replace("@totpagm", dto.Totpagm);
                // @tpnic, @tpnim, @tpnid, @tpnip and @tpniim share the start @tpni, but none is
                // the whole beginning of another. That is also why the unreplaced @tpnif further
                // on survives all of these calls.
                varSQL = varSQL.Replace("@tpnic", dto.Tpnic);
                varSQL = varSQL.Replace("@numnic", dto.Numnic);
                varSQL = varSQL.Replace("@anomesc", dto.Anomesc);
                varSQL = varSQL.Replace("@totcompc", dto.Totcompc);
                varSQL = varSQL.Replace("@totvendac", dto.Totvendac);
                varSQL = varSQL.Replace("@tottransfc", dto.Tottransfc);
                varSQL = varSQL.Replace("@tpnip", dto.Tpnip);
                varSQL = varSQL.Replace("@numnip", dto.Numnip);
                varSQL = varSQL.Replace("@anomesp", dto.Anomesp);
                varSQL = varSQL.Replace("@numpropp", dto.Numpropp);
                varSQL = varSQL.Replace("@numprocep", dto.Numprocep);
                varSQL = varSQL.Replace("@tpprodp", dto.Tpprodp);
                varSQL = varSQL.Replace("@opctribp", dto.Opctribp);
                varSQL = varSQL.Replace("@tpplanop", dto.Tpplanop);
                varSQL = varSQL.Replace("@sdiniprip", dto.Sdiniprip);
                varSQL = varSQL.Replace("@sdinirenp", dto.Sdinirenp);
                varSQL = varSQL.Replace("@sdfimprip", dto.Sdfimprip);
                varSQL = varSQL.Replace("@sdfimrenp", dto.Sdfimrenp);
                varSQL = varSQL.Replace("@valtotcontrpa", dto.Valtotcontrpa);
                varSQL = varSQL.Replace("@valtotmanupa", dto.Valtotmanupa);
                varSQL = varSQL.Replace("@valpartpfpa", dto.Valpartpfpa);
                varSQL = varSQL.Replace("@valpartpjpa", dto.Valpartpjpa);
                varSQL = varSQL.Replace("@cnpjpartpa", dto.Cnpjpartpa);
                varSQL = varSQL.Replace("@valaliqirrfpr", dto.Valaliqirrfpr);
                varSQL = varSQL.Replace("@anoscpr", dto.Anoscpr);
                varSQL = varSQL.Replace("@valresgpripr", dto.Valresgpripr);
                varSQL = varSQL.Replace("@valresgrendpr", dto.Valresgrendpr);
                varSQL = varSQL.Replace("@valirrfpr", dto.Valirrfpr);
                varSQL = varSQL.Replace("@cpfcpb", dto.Cpfcpb);
                varSQL = varSQL.Replace("@codrecpb", dto.Codrecpb);
                varSQL = varSQL.Replace("@prazopb", dto.Prazopb);
                varSQL = varSQL.Replace("@valmesinipb", dto.Valmesinipb);
                varSQL = varSQL.Replace("@valbrutopb", dto.Valbrutopb);
                varSQL = varSQL.Replace("@valirrfpb", dto.Valirrfpb);
                varSQL = varSQL.Replace("@aliqirrfpb", dto.Aliqirrfpb);
                varSQL = varSQL.Replace("@indicpp", dto.Indicpp);
                varSQL = varSQL.Replace("@cnpjpp", dto.Cnpjpp);
                varSQL = varSQL.Replace("@cnpbpp", dto.Cnpbpp);
                varSQL = varSQL.Replace("@valorpp", dto.Valorpp);
                varSQL = varSQL.Replace("@tpnumconta", dto.Tpnumconta);
                varSQL = varSQL.Replace("@valliquib", dto.Valliquib);
                varSQL = varSQL.Replace("@mespagb", dto.Mespagb);
                varSQL = varSQL.Replace("@tppagacum", dto.TpPagAcum);
                // @plfechado feeds the plfechado column from dto.Planofechado. @tpplanofechado
                // does not contain @plfechado, so the two Replace calls do not collide.
                varSQL = varSQL.Replace("@plfechado", dto.Planofechado);
                varSQL = varSQL.Replace("@cnpjplano", dto.Cnpjplano);
                varSQL = varSQL.Replace("@tpplanofechado", dto.Tpplanofechado);
                // The eleven placeholders from @tppartsoc to @ndocumentada are still in the text
                // at this point. They are passed to executeCommandParametros as alternating name
                // and value arguments. Since every Replace above runs first, none of the replaced
                // names may be a prefix of these eleven, or they would be altered before the
                // helper receives them.
                mRetorno = conn.executeCommandParametros(varSQL,
                    "@tppartsoc", dto.Tppartsoc, "@tpnome", dto.Tpnome, "@tpnif", dto.Tpnif, "@inddecpropcrs", dto.Inddecpropcrs,
                    "@motivonotin", dto.Motivonotin, "@dtabertura", dto.Dtabertura, "@forma", dto.Forma, "@celular", dto.Celular,
                    "@macadress", dto.Macadress, "@inativa", dto.Inativa, "@ndocumentada", dto.Ndocumentada);
            }
            // This is a separate if rather than else-if. The two branches test different literals,
            // so at most one of them runs per call.
            if (status_aux == "A")
            {
                // Uses the same columns as the insert, in SET form, and picks the row by id. The
                // placeholder names, including the @declanom, @cremesma and @debmesma renames,
                // match the insert. The two replacement lists are therefore line-for-line alike. A
                // column added to one statement needs the same change in the other statement and
                // in both lists.
                varSQL = "UPDATE layouts set codigo = @codigo,nome = @nome,cnpjdeclad = @cnpjdeclad,tpnid = @tpnid,numnid = @numnid,tpdeclad = @tpdeclad,numnifd = @numnifd,paisnifd = @paisnifd,nomed = @declanom,dtnascd = @dtnascd,ended = @ended,paised = @paised,paisrd = @paisrd,paisnd = @paisnd,tpnim = @tpnim,numnim = @numnim,anomesm = @anomesm,paisrm = @paisrm,tpcontam = @tpcontam,tpsubcontam = @tpsubcontam,numcontam = @numcontam,relacaom = @relacaom,numtitm = @numtitm,dtfecham = @dtfecham,tpniim = @tpniim,numniim = @numniim,cnpjpartm = @cnpjpartm,totcredm = @totcredm,totdebm = @totdebm,totcredmm = @cremesma,totdebmm = @debmesma,valvultm = @valvultm,totpagm = @totpagm,tpnic = @tpnic,numnic = @numnic,anomesc = @anomesc,totcompc = @totcompc,totvendac = @totvendac,tottransfc = @tottransfc,tpnip = @tpnip,numnip = @numnip,anomesp = @anomesp,numpropp = @numpropp,numprocep = @numprocep,tpprodp = @tpprodp,opctribp = @opctribp,tpplanop = @tpplanop,sdiniprip = @sdiniprip,sdinirenp = @sdinirenp,sdfimprip = @sdfimprip,sdfimrenp = @sdfimrenp,valtotcontrpa = @valtotcontrpa,valtotmanupa = @valtotmanupa,valpartpfpa = @valpartpfpa,valpartpjpa = @valpartpjpa,cnpjpartpa = @cnpjpartpa,valaliqirrfpr = @valaliqirrfpr,anoscpr = @anoscpr,valresgpripr = @valresgpripr,valresgrendpr = @valresgrendpr,valirrfpr = @valirrfpr,cpfcpb = @cpfcpb,codrecpb = @codrecpb,prazopb = @prazopb,valmesinipb = @valmesinipb,valbrutopb = @valbrutopb,valirrfpb = @valirrfpb,aliqirrfpb = @aliqirrfpb,indicpp = @indicpp,cnpjpp = @cnpjpp,cnpbpp = @cnpbpp,valorpp = @valorpp, tpnumconta = @tpnumconta,valliquib = @valliquib, mespagb = @mespagb, tppagacum = @tppagacum, plfechado = @plfechado, cnpjplano = @cnpjplano ,tpplanofechado = @tpplanofechado,tppartsoc = @tppartsoc,tpnome = @tpnome,tpnif = @tpnif,inddecpropcrs = @inddecpropcrs,motivonotin = @motivonotin,dtabertura = @dtabertura,forma = @forma,celular = @celular,macadress = @macadress,inativa = @inativa,ndocumentada = @ndocumentada WHERE id = @p_id";
                // The id is escaped and quoted, so it is compared as a text literal: an id of 42
                // gives WHERE id = '42'. No other placeholder starts with @p_id, so replacing it
                // first disturbs nothing.
                varSQL = varSQL.Replace("@p_id", "'" + Esc(dto.Id) + "'");

                // From here on the replacements repeat the insert branch one for one, including
                // the unquoted values that must already be SQL literals.
                varSQL = varSQL.Replace("@codigo", "'" + Esc(dto.Codigo) + "'");
                varSQL = varSQL.Replace("@nome", "'" + Esc(dto.Nome) + "'");
                varSQL = varSQL.Replace("@cnpjdeclad", dto.Cnpjdeclad);
                varSQL = varSQL.Replace("@tpnid", dto.Tpnid);
                varSQL = varSQL.Replace("@numnid", dto.Numnid);
                varSQL = varSQL.Replace("@tpdeclad", dto.Tpdeclad);
                varSQL = varSQL.Replace("@numnifd", dto.Numnifd);
                varSQL = varSQL.Replace("@paisnifd", dto.Paisnifd);
                varSQL = varSQL.Replace("@declanom", dto.Nomed);
                varSQL = varSQL.Replace("@dtnascd", dto.Dtnascd);
                varSQL = varSQL.Replace("@ended", dto.Ended);
                varSQL = varSQL.Replace("@paised", dto.Paised);
                varSQL = varSQL.Replace("@paisrd", dto.Paisrd);
                varSQL = varSQL.Replace("@paisnd", dto.Paisnd);
                varSQL = varSQL.Replace("@tpnim", dto.Tpnim);
                varSQL = varSQL.Replace("@numnim", dto.Numnim);
                varSQL = varSQL.Replace("@anomesm", dto.Anomesm);
                varSQL = varSQL.Replace("@paisrm", dto.Paisrm);
                varSQL = varSQL.Replace("@tpcontam", dto.Tpcontam);
                varSQL = varSQL.Replace("@tpsubcontam", dto.Tpsubcontam);
                varSQL = varSQL.Replace("@numcontam", dto.Numcontam);
                varSQL = varSQL.Replace("@relacaom", dto.Relacaom);
                varSQL = varSQL.Replace("@numtitm", dto.Numtitm);
                varSQL = varSQL.Replace("@dtfecham", dto.Dtfecham);
                varSQL = varSQL.Replace("@tpniim", dto.Tpniim);
                varSQL = varSQL.Replace("@numniim", dto.Numniim);
                varSQL = varSQL.Replace("@cnpjpartm", dto.Cnpjpartm);
                varSQL = varSQL.Replace("@totcredm", dto.Totcredm);
                varSQL = varSQL.Replace("@totdebm", dto.Totdebm);
                varSQL = varSQL.Replace("@cremesma", dto.Totcredmm);
                varSQL = varSQL.Replace("@debmesma", dto.Totdebmm);
                varSQL = varSQL.Replace("@valvultm", dto.Valvultm);
                varSQL = varSQL.Replace("@totpagm", dto.Totpagm);
                varSQL = varSQL.Replace("@tpnic", dto.Tpnic);
                varSQL = varSQL.Replace("@numnic", dto.Numnic);
                varSQL = varSQL.Replace("@anomesc", dto.Anomesc);
                varSQL = varSQL.Replace("@totcompc", dto.Totcompc);
                varSQL = varSQL.Replace("@totvendac", dto.Totvendac);
                varSQL = varSQL.Replace("@tottransfc", dto.Tottransfc);
                varSQL = varSQL.Replace("@tpnip", dto.Tpnip);
                varSQL = varSQL.Replace("@numnip", dto.Numnip);
                varSQL = varSQL.Replace("@anomesp", dto.Anomesp);
                varSQL = varSQL.Replace("@numpropp", dto.Numpropp);
                varSQL = varSQL.Replace("@numprocep", dto.Numprocep);
                varSQL = varSQL.Replace("@tpprodp", dto.Tpprodp);
                varSQL = varSQL.Replace("@opctribp", dto.Opctribp);
                varSQL = varSQL.Replace("@tpplanop", dto.Tpplanop);
                varSQL = varSQL.Replace("@sdiniprip", dto.Sdiniprip);
                varSQL = varSQL.Replace("@sdinirenp", dto.Sdinirenp);
                varSQL = varSQL.Replace("@sdfimprip", dto.Sdfimprip);
                varSQL = varSQL.Replace("@sdfimrenp", dto.Sdfimrenp);
                varSQL = varSQL.Replace("@valtotcontrpa", dto.Valtotcontrpa);
                varSQL = varSQL.Replace("@valtotmanupa", dto.Valtotmanupa);
                varSQL = varSQL.Replace("@valpartpfpa", dto.Valpartpfpa);
                varSQL = varSQL.Replace("@valpartpjpa", dto.Valpartpjpa);
                varSQL = varSQL.Replace("@cnpjpartpa", dto.Cnpjpartpa);
                varSQL = varSQL.Replace("@valaliqirrfpr", dto.Valaliqirrfpr);
                varSQL = varSQL.Replace("@anoscpr", dto.Anoscpr);
                varSQL = varSQL.Replace("@valresgpripr", dto.Valresgpripr);
                varSQL = varSQL.Replace("@valresgrendpr", dto.Valresgrendpr);
                varSQL = varSQL.Replace("@valirrfpr", dto.Valirrfpr);
                varSQL = varSQL.Replace("@cpfcpb", dto.Cpfcpb);
                varSQL = varSQL.Replace("@codrecpb", dto.Codrecpb);
                varSQL = varSQL.Replace("@prazopb", dto.Prazopb);
                varSQL = varSQL.Replace("@valmesinipb", dto.Valmesinipb);
                varSQL = varSQL.Replace("@valbrutopb", dto.Valbrutopb);
                varSQL = varSQL.Replace("@valirrfpb", dto.Valirrfpb);
                varSQL = varSQL.Replace("@aliqirrfpb", dto.Aliqirrfpb);
                varSQL = varSQL.Replace("@indicpp", dto.Indicpp);
                varSQL = varSQL.Replace("@cnpjpp", dto.Cnpjpp);
                varSQL = varSQL.Replace("@cnpbpp", dto.Cnpbpp);
                varSQL = varSQL.Replace("@valorpp", dto.Valorpp);
                varSQL = varSQL.Replace("@tpnumconta", dto.Tpnumconta);
                varSQL = varSQL.Replace("@valliquib", dto.Valliquib);
                varSQL = varSQL.Replace("@mespagb", dto.Mespagb);
                varSQL = varSQL.Replace("@tppagacum", dto.TpPagAcum);
                varSQL = varSQL.Replace("@plfechado", dto.Planofechado);
                varSQL = varSQL.Replace("@cnpjplano", dto.Cnpjplano);
                varSQL = varSQL.Replace("@tpplanofechado", dto.Tpplanofechado);
                // The same eleven name/value pairs as the insert fill the trailing SET
                // assignments. The WHERE clause was already resolved as text above.
                mRetorno = conn.executeCommandParametros(varSQL,
                    "@tppartsoc", dto.Tppartsoc, "@tpnome", dto.Tpnome, "@tpnif", dto.Tpnif, "@inddecpropcrs", dto.Inddecpropcrs,
                    "@motivonotin", dto.Motivonotin, "@dtabertura", dto.Dtabertura, "@forma", dto.Forma, "@celular", dto.Celular,
                    "@macadress", dto.Macadress, "@inativa", dto.Inativa, "@ndocumentada", dto.Ndocumentada);
            }

            // Holds -1 when status_aux matched neither "G" nor "A"; otherwise it holds the
            // helper's result for the statement that ran.
            return mRetorno;
        }

        /// <summary>
        /// Deletes the layouts row whose id equals dto.Id and returns the helper's result. The
        /// template uses a bare p_id without @. That text occurs only once, so the single Replace
        /// changes only the WHERE value, giving for example WHERE id = '42'.
        /// </summary>
        public int ExcluirDados(dto_layouts dto)
        {
            int mRetorno = -1;
            string varSQL = "DELETE FROM layouts WHERE id = p_id";
            varSQL = varSQL.Replace("p_id", "'" + Esc(dto.Id) + "'");
            mRetorno = conn.executeCommand(varSQL);
            return mRetorno;
        }
    }
}
