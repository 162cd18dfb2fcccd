/*
 * Describes RSA signatures using PKCS#1 v1.5 over a SHA-256 digest, so code that resolves a
 * SignatureDescription gets a matching formatter and deformatter.
 */
using System;
using System.Security.Cryptography;

namespace efinanceira.classe
{
    public class RSAPKCS1SHA256SignatureDescription : SignatureDescription
    {
        public RSAPKCS1SHA256SignatureDescription()
        {
            // The base class uses these full type names to create the key, digest, formatter and
            // deformatter instances.
            base.KeyAlgorithm = typeof(RSACryptoServiceProvider).FullName;
            base.DigestAlgorithm = typeof(SHA256Managed).FullName;
            base.FormatterAlgorithm = typeof(RSAPKCS1SignatureFormatter).FullName;
            base.DeformatterAlgorithm = typeof(RSAPKCS1SignatureDeformatter).FullName;
        }

        public override AsymmetricSignatureDeformatter CreateDeformatter(AsymmetricAlgorithm key)
        {
            // A null key throws ArgumentNullException; the deformatter verifies SHA256 hashes.
            if (key == null)
                throw new ArgumentNullException("key");
            RSAPKCS1SignatureDeformatter item = new RSAPKCS1SignatureDeformatter(key);
            item.SetHashAlgorithm("SHA256");
            return item;
        }

        public override AsymmetricSignatureFormatter CreateFormatter(AsymmetricAlgorithm key)
        {
            // A null key throws ArgumentNullException; the formatter signs SHA256 hashes.
            if (key == null)
                throw new ArgumentNullException("key");
            RSAPKCS1SignatureFormatter item = new RSAPKCS1SignatureFormatter(key);
            item.SetHashAlgorithm("SHA256");
            return item;
        }

    }
}
