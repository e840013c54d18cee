/*
 * Provides AES encryption and decryption and RSA PKCS#1 v1.5 signing. CloudPayConfig reads its
 * settings once, when the class is first used, and falls back to CBC and PKCS7 when the mode or
 * padding setting is absent. CloudSecurity takes the key, IV, mode and padding as arguments; it
 * does not read CloudPayConfig itself. Each AES call builds a fresh Aes object through NewAes and
 * disposes it together with its transform.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>Keys of the cloud quick-pay gateway, read from the program's appSettings
    /// (CloudPaySecretKey, CloudPayIV, CloudPayCipher, CloudPayPadding, CloudPayPrivateKey,
    /// CloudPayPublicKey). The RSA keys are .NET XML key strings.</summary>
    public static class CloudPayConfig
    {
        /// <summary>
        /// Static initialisers run once, so a setting changed later is not picked up until the
        /// program restarts.
        /// </summary>
        public static string SecretKey = SettingsHelper.ReadSetting("CloudPaySecretKey") ?? "";
        public static string IV = SettingsHelper.ReadSetting("CloudPayIV") ?? "";
        public static string Cipher = SettingsHelper.ReadSetting("CloudPayCipher") ?? "CBC";
        public static string Padding = SettingsHelper.ReadSetting("CloudPayPadding") ?? "PKCS7";
        public static string PrivateKey = SettingsHelper.ReadSetting("CloudPayPrivateKey") ?? "";
        public static string PlutuspayPublicKey = SettingsHelper.ReadSetting("CloudPayPublicKey") ?? "";
    }

    /// <summary>AES and RSA for the cloud quick-pay gateway.</summary>
    public static class CloudSecurity
    {
        /// <summary>AES with the key and IV given as UTF-8 text, the cipher mode by name (CBC, ECB, ...)
        /// and the padding by name (PKCS7, Zeros, ...).</summary>
        public static byte[] AesEncrypt(byte[] data, string key, string iv, string cipher, string padding)
        {
            using (Aes aes = NewAes(key, iv, cipher, padding))
            using (ICryptoTransform t = aes.CreateEncryptor())
            {
                // Transforms the whole buffer in one call, and padding is added according to the
                // chosen mode.
                return t.TransformFinalBlock(data, 0, data.Length);
            }
        }

        public static byte[] AesDecrypt(byte[] data, string key, string iv, string cipher, string padding)
        {
            using (Aes aes = NewAes(key, iv, cipher, padding))
            using (ICryptoTransform t = aes.CreateDecryptor())
            {
                // With PKCS7 padding, a wrong key or corrupted data usually throws
                // CryptographicException here.
                return t.TransformFinalBlock(data, 0, data.Length);
            }
        }

        private static Aes NewAes(string key, string iv, string cipher, string padding)
        {
            Aes aes = Aes.Create();
            // The key is the UTF-8 bytes of the text, so it must come to 16, 24 or 32 bytes. For
            // example, 16 ASCII characters give AES-128; any other length makes this setter throw.
            aes.Key = Encoding.UTF8.GetBytes(key);
            // Names are matched ignoring case, so "cbc" becomes CBC. An unknown name throws
            // ArgumentException.
            aes.Mode = (CipherMode)Enum.Parse(typeof(CipherMode), cipher, true);
            // PaddingMode has no PKCS5 member, and with AES's 16-byte blocks PKCS5 padding is the
            // same as PKCS7, so the name is mapped to PKCS7.
            aes.Padding = (PaddingMode)Enum.Parse(typeof(PaddingMode), padding.Replace("PKCS5", "PKCS7"), true);
            // ECB uses no IV, so iv is ignored in that mode. Other modes need an iv whose UTF-8
            // form is exactly 16 bytes.
            if (aes.Mode != CipherMode.ECB)
            {
                aes.IV = Encoding.UTF8.GetBytes(iv);
            }
            return aes;
        }

        /// <summary>PKCS#1 v1.5 signatures.</summary>
        public static class RSA
        {
            public static byte[] SignData(byte[] data, string privateKeyXml, string hashAlgorithm)
            {
                using (System.Security.Cryptography.RSA rsa = System.Security.Cryptography.RSA.Create())
                {
                    // Expects an RSAKeyValue XML string. For signing, the string must include the
                    // private key parts.
                    rsa.FromXmlString(privateKeyXml);
                    // The name is upper-cased because HashAlgorithmName is matched by its exact
                    // name; for example, "sha256" becomes SHA256.
                    return rsa.SignData(data, new HashAlgorithmName(hashAlgorithm.ToUpperInvariant()), RSASignaturePadding.Pkcs1);
                }
            }

            public static bool VerifySign(byte[] data, byte[] signature, string publicKeyXml, string hashAlgorithm)
            {
                using (System.Security.Cryptography.RSA rsa = System.Security.Cryptography.RSA.Create())
                {
                    rsa.FromXmlString(publicKeyXml);
                    // A mismatched signature returns false rather than throwing.
                    return rsa.VerifyData(data, signature, new HashAlgorithmName(hashAlgorithm.ToUpperInvariant()), RSASignaturePadding.Pkcs1);
                }
            }
        }
    }
}
