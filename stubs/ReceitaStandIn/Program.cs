/*
 * Starts the stand-in of the tax authority's e-Financeira services (Servidor.cs) on 127.0.0.1.
 * mono ReceitaStandIn.exe <porta> [--pendentes N] [--falhas N]
 *   --pendentes N: GETs of a lot or query answered "em processamento" before the result
 *   --falhas N: the next N lot receptions answered 503
 */
using System;
using System.Threading;

namespace ReceitaStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            int porta = args.Length > 0 ? int.Parse(args[0]) : 8765;
            var s = new Servidor(porta);
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--pendentes") s.PendentesLote = s.PendentesConsulta = int.Parse(args[i + 1]);
                if (args[i] == "--falhas") s.FalhasRecepcao = int.Parse(args[i + 1]);
            }
            Console.WriteLine("Receita stand-in: " + s.Base("1") + " (produção), " + s.Base("2") + " (homologação)");
            Console.WriteLine("Certificado para CertificadoRFBProducao/CertificadoRFBHomologacao: " + Servidor.CertificadoPublico);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
