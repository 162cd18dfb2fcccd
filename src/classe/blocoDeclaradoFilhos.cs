/*
 * Builds the XML fragments for a declared person's tax IDs (NIF), countries of residence and
 * nationalities as concatenated strings. Each kind has two entry points. One queries the nif,
 * paisresid or paisnacionalidade table by id_declarado through Conexao. The Core one takes rows
 * the caller already loaded. Both fall back to a single element built from the caller's legacy
 * values, and the private Monta*Legado helpers build that fallback. Values are trimmed, blank
 * items are skipped, optional NIF children appear only when filled, and the child order inside NIF
 * is fixed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace efinanceira.classe
{
    /// <summary>
    /// Monta os fragmentos XML dos filhos multivalorados do declarado:
    /// NIF, PaisResid e PaisNacionalidade. Usa as tabelas (nif, paisresid, paisnacionalidade)
    /// quando existirem, com FALLBACK para os campos legados do identificado
    /// (numnif/paisnif/tpnif/motivo, paisres, paisnac) se a query falhar ou não houver linhas.
    /// </summary>
    public static class blocoDeclaradoFilhos
    {
        /// <summary>Versão Conexao. Usada quando o solicitante tem id_declarado preenchido.
        /// Faz fallback para o legado se a query falhar/retornar vazio.</summary>
        public static string MontarBlocosNIF(string id_declarado, string fallbackNumnif, string fallbackPaisnif, string fallbackTpnif, string fallbackMotivo)
        {
            // A null or empty id skips the database and returns the legacy block. That block is
            // itself empty when fallbackNumnif is blank.
            if (string.IsNullOrEmpty(id_declarado)) return MontaNIFLegado(fallbackNumnif, fallbackPaisnif, fallbackTpnif, fallbackMotivo);
            Conexao objConexao = new Conexao();
            DataTable rows = null;
            try
            {
                // The id is placed in the SQL text after passing through EscapaSql. Any exception
                // from the query is swallowed, connection errors included, and the legacy block is
                // returned instead.
                rows = objConexao.executeQuery("Select numeronif, paisnif, tpnif, motivonotinreasonb from nif where id_declarado = '" + EscapaSql(id_declarado) + "'");
            }
            catch
            {
                return MontaNIFLegado(fallbackNumnif, fallbackPaisnif, fallbackTpnif, fallbackMotivo);
            }
            // Only a null or empty result falls back. If rows exist but every numeronif is blank,
            // the loop appends nothing and an empty string is returned. MontarBlocosNIFCore
            // instead falls back in that case.
            if (rows == null || rows.Rows.Count == 0) return MontaNIFLegado(fallbackNumnif, fallbackPaisnif, fallbackTpnif, fallbackMotivo);

            StringBuilder sb = new StringBuilder(256);
            for (int i = 0; i < rows.Rows.Count; i++)
            {
                // The ?? only covers a null reference. A database NULL arrives as DBNull, whose
                // ToString() is empty, so both cases become "" after Trim.
                string numnif = (rows.Rows[i]["numeronif"] ?? "").ToString().Trim();
                string paisnif = (rows.Rows[i]["paisnif"] ?? "").ToString().Trim();
                string tpnif = (rows.Rows[i]["tpnif"] ?? "").ToString().Trim();
                string motivo = (rows.Rows[i]["motivonotinreasonb"] ?? "").ToString().Trim();
                // A row without a number produces no NIF element at all, even when its country,
                // type or reason is filled.
                if (numnif.Equals("")) continue;
                // PaisEmissaoNIF is always written, and is empty when the country is blank.
                // Example: number 123, country BR, type 1 and no reason give
                // <NIF><NumeroNIF>123</NumeroNIF><PaisEmissaoNIF>BR</PaisEmissaoNIF><tpNIF>1</tpNIF></NIF>.
                sb.Append("<NIF><NumeroNIF>").Append(numnif).Append("</NumeroNIF><PaisEmissaoNIF>").Append(paisnif).Append("</PaisEmissaoNIF>");
                if (!tpnif.Equals("")) sb.Append("<tpNIF>").Append(tpnif).Append("</tpNIF>");
                if (!motivo.Equals("")) sb.Append("<motivoNoTINReasonB>").Append(motivo).Append("</motivoNoTINReasonB>");
                sb.Append("</NIF>");
            }
            return sb.ToString();
        }

        /// <summary>Versão Conexao para PaisResid. Fallback para legado.</summary>
        public static string MontarBlocosPaisResid(string id_declarado, string fallbackPaisres)
        {
            if (string.IsNullOrEmpty(id_declarado)) return MontaPaisResidLegado(fallbackPaisres);
            Conexao objConexao = new Conexao();
            DataTable rows = null;
            try
            {
                rows = objConexao.executeQuery("Select pais from paisresid where id_declarado = '" + EscapaSql(id_declarado) + "'");
            }
            catch
            {
                return MontaPaisResidLegado(fallbackPaisres);
            }
            // As with NIF, rows whose pais values are all blank yield an empty string rather than
            // the legacy country.
            if (rows == null || rows.Rows.Count == 0) return MontaPaisResidLegado(fallbackPaisres);

            StringBuilder sb = new StringBuilder(128);
            for (int i = 0; i < rows.Rows.Count; i++)
            {
                string pais = (rows.Rows[i]["pais"] ?? "").ToString().Trim();
                if (pais.Equals("")) continue;
                // Each non-blank country becomes its own element. Rows BR, blank and US give
                // <paisResid><Pais>BR</Pais></paisResid><paisResid><Pais>US</Pais></paisResid>.
                sb.Append("<paisResid><Pais>").Append(pais).Append("</Pais></paisResid>");
            }
            return sb.ToString();
        }

        /// <summary>Versão Conexao para PaisNacionalidade. Fallback para legado.</summary>
        public static string MontarBlocosPaisNacionalidade(string id_declarado, string fallbackPaisnac)
        {
            if (string.IsNullOrEmpty(id_declarado)) return MontaPaisNacionalidadeLegado(fallbackPaisnac);
            Conexao objConexao = new Conexao();
            DataTable rows = null;
            try
            {
                rows = objConexao.executeQuery("Select pais from paisnacionalidade where id_declarado = '" + EscapaSql(id_declarado) + "'");
            }
            catch
            {
                return MontaPaisNacionalidadeLegado(fallbackPaisnac);
            }
            if (rows == null || rows.Rows.Count == 0) return MontaPaisNacionalidadeLegado(fallbackPaisnac);

            StringBuilder sb = new StringBuilder(128);
            for (int i = 0; i < rows.Rows.Count; i++)
            {
                string pais = (rows.Rows[i]["pais"] ?? "").ToString().Trim();
                if (pais.Equals("")) continue;
                // The wrapper here starts with an uppercase P (PaisNacionalidade), while residence
                // uses paisResid. Each builder keeps its own casing.
                sb.Append("<PaisNacionalidade><Pais>").Append(pais).Append("</Pais></PaisNacionalidade>");
            }
            return sb.ToString();
        }

        // ---- Core List<DataRow>: montagem a partir de linhas já carregadas pelo chamador. ----

        /// <summary>Montagem em memória a partir das linhas filhas do declarado.
        /// Fallback para o legado se rows vazio ou sem NIF preenchido.</summary>
        public static string MontarBlocosNIFCore(IList<DataRow> rowsNif, string fallbackNumnif, string fallbackPaisnif, string fallbackTpnif, string fallbackMotivo)
        {
            // There is no database access or exception handling here. Every row must have the
            // numeronif, paisnif, tpnif and motivonotinreasonb columns, because the DataRow
            // indexer throws on a missing column.
            if (rowsNif == null || rowsNif.Count == 0) return MontaNIFLegado(fallbackNumnif, fallbackPaisnif, fallbackTpnif, fallbackMotivo);
            StringBuilder sb = new StringBuilder(256);
            for (int i = 0; i < rowsNif.Count; i++)
            {
                string numnif = (rowsNif[i]["numeronif"] ?? "").ToString().Trim();
                string paisnif = (rowsNif[i]["paisnif"] ?? "").ToString().Trim();
                string tpnif = (rowsNif[i]["tpnif"] ?? "").ToString().Trim();
                string motivo = (rowsNif[i]["motivonotinreasonb"] ?? "").ToString().Trim();
                if (numnif.Equals("")) continue;
                sb.Append("<NIF><NumeroNIF>").Append(numnif).Append("</NumeroNIF><PaisEmissaoNIF>").Append(paisnif).Append("</PaisEmissaoNIF>");
                if (!tpnif.Equals("")) sb.Append("<tpNIF>").Append(tpnif).Append("</tpNIF>");
                if (!motivo.Equals("")) sb.Append("<motivoNoTINReasonB>").Append(motivo).Append("</motivoNoTINReasonB>");
                sb.Append("</NIF>");
            }
            // Falls back when no row had a number. The caller therefore gets the legacy NIF
            // whenever the child rows contribute nothing.
            if (sb.Length == 0) return MontaNIFLegado(fallbackNumnif, fallbackPaisnif, fallbackTpnif, fallbackMotivo);
            return sb.ToString();
        }

        /// <summary>Versão Core para PaisResid. Fallback para legado.</summary>
        public static string MontarBlocosPaisResidCore(IList<DataRow> rowsPaisResid, string fallbackPaisres)
        {
            if (rowsPaisResid == null || rowsPaisResid.Count == 0) return MontaPaisResidLegado(fallbackPaisres);
            StringBuilder sb = new StringBuilder(128);
            for (int i = 0; i < rowsPaisResid.Count; i++)
            {
                // Each row must have a pais column.
                string pais = (rowsPaisResid[i]["pais"] ?? "").ToString().Trim();
                if (pais.Equals("")) continue;
                sb.Append("<paisResid><Pais>").Append(pais).Append("</Pais></paisResid>");
            }
            // An empty result after the loop, for example when every pais is blank, falls back to
            // the legacy single country.
            if (sb.Length == 0) return MontaPaisResidLegado(fallbackPaisres);
            return sb.ToString();
        }

        /// <summary>Versão Core para PaisNacionalidade. Fallback para legado.</summary>
        public static string MontarBlocosPaisNacionalidadeCore(IList<DataRow> rowsPaisNac, string fallbackPaisnac)
        {
            // Same rules as the residence variant: no rows, or only blank countries, give the
            // legacy nationality.
            if (rowsPaisNac == null || rowsPaisNac.Count == 0) return MontaPaisNacionalidadeLegado(fallbackPaisnac);
            StringBuilder sb = new StringBuilder(128);
            for (int i = 0; i < rowsPaisNac.Count; i++)
            {
                string pais = (rowsPaisNac[i]["pais"] ?? "").ToString().Trim();
                if (pais.Equals("")) continue;
                sb.Append("<PaisNacionalidade><Pais>").Append(pais).Append("</Pais></PaisNacionalidade>");
            }
            if (sb.Length == 0) return MontaPaisNacionalidadeLegado(fallbackPaisnac);
            return sb.ToString();
        }

        // ---- helpers de fallback (campos legados) ----

        private static string MontaNIFLegado(string numnif, string paisnif, string tpnif, string motivo)
        {
            // A blank or null number means no NIF element at all, whatever the other three values
            // are. Those values are trimmed and tolerate null.
            string n = (numnif ?? "").Trim();
            if (n.Equals("")) return "";
            string pais = (paisnif ?? "").Trim();
            string tp = (tpnif ?? "").Trim();
            string mot = (motivo ?? "").Trim();
            StringBuilder sb = new StringBuilder(160);
            // Ordem: NumeroNIF, PaisEmissaoNIF, tpNIF?, motivoNoTINReasonB?
            sb.Append("<NIF><NumeroNIF>").Append(n).Append("</NumeroNIF><PaisEmissaoNIF>").Append(pais).Append("</PaisEmissaoNIF>");
            if (!tp.Equals("")) sb.Append("<tpNIF>").Append(tp).Append("</tpNIF>");
            if (!mot.Equals("")) sb.Append("<motivoNoTINReasonB>").Append(mot).Append("</motivoNoTINReasonB>");
            sb.Append("</NIF>");
            return sb.ToString();
        }

        private static string MontaPaisResidLegado(string paisres)
        {
            string p = (paisres ?? "").Trim();
            // Returns "" for null or whitespace, otherwise one paisResid element holding the
            // trimmed country.
            return p.Equals("") ? "" : "<paisResid><Pais>" + p + "</Pais></paisResid>";
        }

        private static string MontaPaisNacionalidadeLegado(string paisnac)
        {
            string p = (paisnac ?? "").Trim();
            // Returns "" for null or whitespace, otherwise one PaisNacionalidade element holding
            // the trimmed country.
            return p.Equals("") ? "" : "<PaisNacionalidade><Pais>" + p + "</Pais></PaisNacionalidade>";
        }

        private static string EscapaSql(string valor)
        {
            // Doubles each backslash and each single quote. For example O'Brien becomes O''Brien
            // and a\b becomes a\\b. valor must not be null; every caller first checks id_declarado
            // with IsNullOrEmpty.
            return valor.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
