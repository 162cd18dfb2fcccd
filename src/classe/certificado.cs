/*
 * Lets the user pick certificates from a Windows personal store, or loads one from a file, and
 * copies the certificate and some of its details into public fields. ListaCertificados is the
 * entry point, and its result tells whether the fields were filled.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace efinanceira.classe
{
   public class certificado
    {
       /// <summary>
       /// The chosen certificate, set by ListaCertificados.
       /// </summary>
       public X509Certificate2 cert;
       public string FriendlyName = string.Empty;
       public bool Verify = false;
       public string SimpleName = string.Empty;
       public string SignatureAlgorithm = string.Empty;
       public string PublicKey = string.Empty;
       public byte[] rawdata;
       public AsymmetricAlgorithm PrivateKey;
       public bool Archived = false;
       public float Length = 0;

       /// <summary>
       /// local picks the CurrentUser ("USER") or LocalMachine ("MACHINE") personal store. Any
       /// other value keeps the parameterless X509Store, which opens the current user's personal
       /// store.
       /// </summary>
       public bool ListaCertificados(string local,string pathCert,string passCert)
       {
           bool Retorno = false;
           

           if (pathCert.Equals(""))
           {
               X509Store store = new System.Security.Cryptography.X509Certificates.X509Store();

               if(local.Equals("USER"))
               {
                   store = new X509Store("MY", StoreLocation.CurrentUser);
               }

               if(local.Equals("MACHINE"))
               {
                   store = new X509Store("MY", StoreLocation.LocalMachine);
               }
           
               store.Open(OpenFlags.OpenExistingOnly);
               try
               {
           
               X509Certificate2Collection collection = (X509Certificate2Collection)store.Certificates;
           
               X509Certificate2Collection collection1;

               // Only certificates valid at the current local time are offered, and the dialog
               // allows several to be selected.
               collection1 = collection.Find(X509FindType.FindByTimeValid, DateTime.Now, false);

               // Where the selection dialog does not exist (Mono), the valid certificates of the store are taken as chosen.
               X509Certificate2Collection collection9 = Type.GetType("Mono.Runtime") != null ? collection1 : X509Certificate2UI.SelectFromCollection(collection1, "Test Certificate Select", "Select a certificate from the following list to get information on that certificate", X509SelectionFlag.MultiSelection);

               X509Certificate2Enumerator enumerator = collection9.GetEnumerator();
              
               // Each selected certificate overwrites the detail fields, so they end up describing
               // the last one, while cert is always the first. Retorno reflects only the last
               // iteration, and with no selection it stays false.
               while (enumerator.MoveNext())
               {
                   X509Certificate2 current = enumerator.Current;
                   try
                   {
                       if(collection9.Count>0)
                       {
                           X509Certificate2Enumerator enumerator1 = collection9.GetEnumerator();
                           enumerator1.MoveNext();
                           cert = enumerator1.Current;
                       }
                                              
                       rawdata = current.RawData;
                       FriendlyName = current.FriendlyName;
                       // Verify() builds and checks the chain with the default policy and returns
                       // false for an invalid chain.
                       Verify = current.Verify();
                       SimpleName = current.GetNameInfo(X509NameType.SimpleName, true);
                       SignatureAlgorithm = current.SignatureAlgorithm.FriendlyName;
                       PrivateKey = current.PrivateKey;
                       // ToXmlString(false) exports only the public parameters.
                       PublicKey = current.PublicKey.Key.ToXmlString(false);
                       Archived = current.Archived;
                       // Size in bytes of the encoded certificate.
                       Length = current.RawData.Length;
                       
                       Retorno = true;
                   }
                   catch (CryptographicException cr)
                   {
                       // Only CryptographicException is caught here. Other exceptions leave the
                       // method.
                       Retorno = false;
                       MessageBox.Show("Erro : " + System.Environment.NewLine + System.Environment.NewLine + cr.Message, "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   }
               }
               }
               finally
               {
                   store.Close();
               }
           }
           else
           {

               Crypt c = new Crypt();

               // A wrong password or a missing file throws to the caller. On success only cert
               // changes and the detail fields keep their previous values.
               cert = new X509Certificate2(pathCert, c.Decrypt(passCert));

               Retorno = true;
           }

           return Retorno;
       }
    }
}
