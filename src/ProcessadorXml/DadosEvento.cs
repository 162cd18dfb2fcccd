namespace efinanceira.ProcessadorXml
{
    /// <summary>One event of a return file (recibo): its status and, when rejected, the first occurrence.</summary>
    public class DadosEvento
    {
        public string CdRetorno { get; set; }
        public string DescRetorno { get; set; }
        public string NumeroRecibo { get; set; }
        public string TipoErro { get; set; }
        public string CdErro { get; set; }
        public string LocalizacaoErro { get; set; }
        public string DescErro { get; set; }
    }

    /// <summary>One event of a generated lot file: who it declares and for which month.</summary>
    public class DadosEventoXML
    {
        public string TpNI { get; set; }
        public string NiDeclarado { get; set; }
        public string NomeDeclarado { get; set; }
        public string AnoMesCaixa { get; set; }
    }
}
