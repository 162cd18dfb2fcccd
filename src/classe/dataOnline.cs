/*
 * Time from a network time server (SNTP, UDP 123), named by the setting ServidorHora, so that the
 * counter key's 30 days do not follow the local clock. When the server can't be reached it throws:
 * the caller then does not accept the counter key.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace efinanceira.classe
{
    public class dataOnline
    {
        public DateTime GetNetworkTime()
        {
            byte[] dados = new byte[48];
            dados[0] = 0x1B; // LI 0, versão 3, modo cliente
            IPAddress[] enderecos = Dns.GetHostAddresses(Properties.Settings.Default.ServidorHora);
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.ReceiveTimeout = 3000;
                socket.Connect(new IPEndPoint(Array.Find(enderecos, e => e.AddressFamily == AddressFamily.InterNetwork), Properties.Settings.Default.PortaServidorHora));
                socket.Send(dados);
                socket.Receive(dados);
            }
            // Transmit timestamp: segundos e fração desde 01/01/1900, big-endian, a partir do byte 40.
            ulong segundos = (ulong)dados[40] << 24 | (ulong)dados[41] << 16 | (ulong)dados[42] << 8 | dados[43];
            ulong fracao = (ulong)dados[44] << 24 | (ulong)dados[45] << 16 | (ulong)dados[46] << 8 | dados[47];
            if (segundos == 0)
                throw new InvalidOperationException("Servidor de hora não informou a data.");
            double milissegundos = segundos * 1000.0 + fracao * 1000.0 / 0x100000000L;
            return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milissegundos).ToLocalTime();
        }
    }
}
