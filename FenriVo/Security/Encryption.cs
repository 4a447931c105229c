/*
 * Converts strings to and from Base64 text using Triple DES in ECB mode with PKCS7 padding, keyed
 * by the static key string encoded as Latin-1. Each call builds a fresh provider and reads key
 * again, so Encrypt and Decrypt must see the same value. NewKey returns a random key in the same
 * encoding that can be assigned to key.
 */
using System;
using System.Text;

namespace FenriVo.Security
{
    public static class Encryption
    {
        public static string key = "REPLACE_WITH_24_CHAR_KEY";

        public static string Encrypt(string input)
        {
            if (input == null)
            {
                return null;
            }

            byte[] inputBytes = Encoding.UTF8.GetBytes(input);

            System.Security.Cryptography.TripleDESCryptoServiceProvider des = new System.Security.Cryptography.TripleDESCryptoServiceProvider();

            // Code page 28591 maps each character to one byte, so the key string must be 16 or 24
            // characters long for Triple DES to accept it.
            des.Key = Encoding.GetEncoding(28591).GetBytes(key);
            des.Mode = System.Security.Cryptography.CipherMode.ECB;
            des.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            var desEncrypt = des.CreateEncryptor();

            // Example: "abc" is 3 UTF-8 bytes, padded to one 8-byte block, which gives 12 Base64
            // characters.
            byte[] outputBytes = desEncrypt.TransformFinalBlock(inputBytes, 0, inputBytes.Length);
            des.Clear();
            return Convert.ToBase64String(outputBytes, 0, outputBytes.Length);
        }

        public static string Decrypt(string input)
        {
            //If the input is null, code will break

            if (input == null)
            {
                return null;
            }

            //If the input is empty, code will break
            if (input == string.Empty)
            {
                // Empty text becomes the encrypted empty string, one block holding only padding,
                // so decryption returns an empty string.
                input = Encrypt(string.Empty);
            }

            var inputBytes = Convert.FromBase64String(input);
            System.Security.Cryptography.TripleDESCryptoServiceProvider des = new System.Security.Cryptography.TripleDESCryptoServiceProvider();

            des.Key = Encoding.GetEncoding(28591).GetBytes(key);
            des.Mode = System.Security.Cryptography.CipherMode.ECB;
            des.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            var desDecrypt = des.CreateDecryptor();

            var outputBytes = desDecrypt.TransformFinalBlock(inputBytes, 0, inputBytes.Length);
            des.Clear();
            return Encoding.UTF8.GetString(outputBytes);
        }

        public static string NewKey()
        {
            System.Security.Cryptography.TripleDES des = System.Security.Cryptography.TripleDES.Create();

            return Encoding.GetEncoding(28591).GetString(des.Key);
        }
    }
}
