/*
 * WebClient that adds the certificate held in cert to every request it creates, for
 * client-certificate authentication.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace efinanceira.classe
{
    public class MyClient : WebClient
    {
        public X509Certificate2 cert;
        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            var httpWebRequest = request as HttpWebRequest;
            // Throws NullReferenceException when the request is not an HttpWebRequest.
            httpWebRequest.ClientCertificates.Add(cert);
            return request;
        }
    }
}
