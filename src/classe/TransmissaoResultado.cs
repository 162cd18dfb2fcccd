/*
 * Plain holders shared by the transmission, receipt-analysis and validation screens.
 * TransmissaoResultado records one lot's outcome, LinhaResultadoRecibo one event row with its
 * SituacaoLinha state, and ValidaTelemetria keeps process-wide counters that a run zeroes with
 * Reset and reads back through Format.
 */
using System;

namespace efinanceira.classe
{
    /// <summary>Outcome of one lot sent by transmite_assincrono.EnviarXMLAsyncV2 (public fields: callers add to them with Interlocked).</summary>
    public class TransmissaoResultado
    {
        public bool Sucesso;
        public string XmlRetorno;
        public string Protocolo;
        public string CodigoErro;
        public string MensagemErro;
        /// <summary>
        /// These are fields rather than properties because Interlocked takes them by ref.
        /// </summary>
        public int TentativasFeitas;
        public long LatenciaMs;
    }

    public enum SituacaoLinha { NaoEnviado, Rejeitado, NaoLocalizado }

    /// <summary>One event of the receipt analysis (view_analise_recibos) that has no accepted receipt.</summary>
    public class LinhaResultadoRecibo
    {
        public SituacaoLinha Situacao { get; set; }
        public string SituacaoLabel { get; set; }
        public string AnoMesCaixa { get; set; }
        public string TpNI { get; set; }
        public string NiDeclarado { get; set; }
        public string NomeDeclarado { get; set; }
        public string IdEvento { get; set; }
        public string NumeroRecibo { get; set; }
        public string DescRetorno { get; set; }
        public string TipoErro { get; set; }
        public string CdErro { get; set; }
        public string LocalizacaoErro { get; set; }
        public string DescErro { get; set; }
    }

    /// <summary>Time counters of one validation run of view_valida (ticks of Stopwatch).</summary>
    public static class ValidaTelemetria
    {
        /// <summary>
        /// Static, so every thread and screen adds to the same counters until Reset.
        /// </summary>
        public static long XmlLoadTicks;
        public static long UiUpdateTicks;
        public static long FilesProcessed;

        public static void Reset()
        {
            XmlLoadTicks = 0;
            UiUpdateTicks = 0;
            FilesProcessed = 0;
        }

        public static string Format(TimeSpan total)
        {
            // Ticks become seconds by dividing by Stopwatch.Frequency; for example, XmlLoadTicks
            // of 2.5 × Frequency shows as 2.50s, with the current culture's decimal separator.
            double freq = System.Diagnostics.Stopwatch.Frequency;
            return "Arquivos: " + FilesProcessed + " | Total: " + total.TotalSeconds.ToString("N2") + "s | Leitura XML: "
                + (XmlLoadTicks / freq).ToString("N2") + "s | Tela: " + (UiUpdateTicks / freq).ToString("N2") + "s";
        }
    }
}
