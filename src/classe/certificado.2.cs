/*
 * Loads an X.509 certificate, either from a PFX file or by letting the user pick one from the
 * Windows personal store, and keeps it and some of its details in public fields for callers to
 * read.
 */
using System;



/// <summary>
/// Certificado
/// </summary>
namespace efinanceira.classe
{
    public class certificado
    {
        /// <summary>
        /// Set by ListaCertificados in both branches, and the only field the PFX-file branch fills;
        /// the detail fields below are filled only when the certificate comes from the store.
        /// </summary>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 cert;
        public byte[] rawdata;
        public System.String FriendlyName = String.Empty;
        public System.Boolean Verify = false;
        public System.String SimpleName = String.Empty;
        public System.String SignatureAlgorithm = String.Empty;
        public System.Security.Cryptography.AsymmetricAlgorithm PrivateKey;
        public System.String PublicKey = String.Empty;
        public System.Boolean Archived = false;
        public float Length = 0;

        /// <summary>
        /// Le Certificado a Partir de um arquivo PFX
        /// </summary>
        /// <param name="local">Abre o certificado do Usuario ou Maquina.  Somente se o caminho estiver em branco.</param>
        /// <param name="pathCert">Caminho do Arquivo Pfx.  Em Branco para Selecionar da Loja de Certificado</param>
        /// <param name="passCert">Senha do arquivo pfx</param>
        /// <returns>True = Ok ó False = Erro </returns>
        public System.Boolean ListaCertificados(System.String local, System.String pathCert, System.String passCert)
        {
            System.Boolean retorno = false;
            if (pathCert.Equals(""))
            {
                // The parameterless store is the current user's personal store, so any `local`
                // other than "USER" or "MACHINE" still falls back to the current user.
                System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store();
                if (local.Equals("USER"))
                {
                    store = new System.Security.Cryptography.X509Certificates.X509Store("MY", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
                }

                if (local.Equals("MACHINE"))
                {
                    store = new System.Security.Cryptography.X509Certificates.X509Store("MY", System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine);
                }

                store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);

                System.Security.Cryptography.X509Certificates.X509Certificate2Collection fcollection = (System.Security.Cryptography.X509Certificates.X509Certificate2Collection)store.Certificates;
                // Keeps only the certificates whose validity period covers the current local time,
                // so expired or not-yet-valid ones never reach the picker.
                System.Security.Cryptography.X509Certificates.X509Certificate2Collection collection = (System.Security.Cryptography.X509Certificates.X509Certificate2Collection)fcollection.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindByTimeValid, System.DateTime.Now, false);

                // Shows the selection dialog; multi-selection is allowed, and if the user cancels
                // or picks nothing, the loop does not run and the method returns false.
                System.Security.Cryptography.X509Certificates.X509Certificate2Collection scollection = System.Security.Cryptography.X509Certificates.X509Certificate2UI.SelectFromCollection(collection, "Test Certificate Select", "Select a certificate from the following list to get information on that certificate", System.Security.Cryptography.X509Certificates.X509SelectionFlag.MultiSelection);
                System.Security.Cryptography.X509Certificates.X509Certificate2Enumerator e = scollection.GetEnumerator();
                while (e.MoveNext())
                {
                    System.Security.Cryptography.X509Certificates.X509Certificate2 c = e.Current;
                    try
                    {
                        System.Security.Cryptography.X509Certificates.X509Certificate2Enumerator ec;
                        // `cert` is always taken from the first selected certificate, while the
                        // fields below are overwritten on each pass, so after several selections
                        // they describe the last certificate read without an exception.
                        if (scollection.Count > 0)
                        {
                            ec = scollection.GetEnumerator();
                            ec.MoveNext();
                            cert = ec.Current;
                        }

                        rawdata = c.RawData;
                        FriendlyName = c.FriendlyName;
                        // Verify builds the chain and checks it under the default policy; its
                        // result is stored, not used to reject the certificate.
                        Verify = c.Verify();
                        SimpleName = c.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, true);
                        SignatureAlgorithm = c.SignatureAlgorithm.FriendlyName;
                        PrivateKey = c.PrivateKey;
                        // Passing false exports only the public parameters to XML.
                        PublicKey = c.PublicKey.Key.ToXmlString(false);
                        Archived = c.Archived;
                        // Byte count of the encoded certificate, stored as a float.
                        Length = c.RawData.Length;
                        retorno = true;
                    }
                    catch (System.Security.Cryptography.CryptographicException erro)
                    {
                        // A later certificate read without error sets the result back to true, so
                        // the result reflects the last certificate processed.
                        retorno = false;
                        System.Windows.Forms.MessageBox.Show("Erro : " + System.Environment.NewLine + System.Environment.NewLine + erro.Message, "Atenção!!!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
                store.Close();
            }
            else
            {
                Crypt cp = new Crypt();
                // The stored password is passed through Crypt.Decrypt before being used to open
                // the PFX file; a wrong password or a missing file throws here instead of
                // returning false.
                cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(pathCert, cp.Decrypt(passCert));
                retorno = true;
            }
            return retorno;
        }
    }
}
