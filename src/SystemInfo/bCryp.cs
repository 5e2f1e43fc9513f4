/*
 * Encrypts and decrypts byte arrays, Base64 strings and whole files with Rijndael. Overloads
 * taking a password build one PasswordDeriveBytes over that password and the fixed Salt, then draw
 * a 32-byte key followed by a 16-byte IV. The same password therefore always yields the same key
 * and IV, and each Decrypt overload reverses its matching Encrypt. The byte-array overloads with
 * explicit Key and IV do the transform through a CryptoStream over a MemoryStream, and the string
 * and password overloads wrap them. The file overloads stream one byte at a time instead.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Web;
using System.Web.UI;

namespace SystemInfo 
{
    public class bCryp
    {
        /// <summary>
        /// Every password overload uses this salt. Changing it means data encrypted before the
        /// change cannot be decrypted with the same password.
        /// </summary>
        private static readonly byte[] Salt = new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c };

        public bCryp() {
        
        }


        /// <summary>
        /// Key and IV must have lengths Rijndael accepts, or the setters throw; the password
        /// overloads pass 32 and 16 bytes. Closing cs flushes the final padded block into ms, so
        /// ToArray is read only after Close.
        /// </summary>
        public  byte[] Encrypt(byte[] clearData , byte[] Key , byte[] IV)
        {
            MemoryStream ms = new MemoryStream();


            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;

            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);

            

            cs.Write(clearData, 0, clearData.Length);

            cs.Close();

            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }


        /// <summary>
        /// The text is encoded as UTF-16 through Encoding.Unicode and the ciphertext is returned as
        /// Base64. Decrypt(string, string) must undo both steps in reverse.
        /// </summary>
        public string Encrypt(string clearText, string Password)
        {

            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pwdDeriveB = new PasswordDeriveBytes(Password, Salt);
            // Successive GetBytes calls continue one derived stream, so the key must be taken
            // before the IV, in the same order as in Decrypt. Swapping the calls gives a different
            // key.
            byte[] encryptedData = Encrypt(clearBytes, pwdDeriveB.GetBytes(32), pwdDeriveB.GetBytes(16));
            return Convert.ToBase64String(encryptedData);

        }


        public byte[] Encrypt(byte[] clearData , string Password)
        {
            
            PasswordDeriveBytes pwdDeriveB;
            pwdDeriveB = new PasswordDeriveBytes(Password, Salt);
            return Encrypt(clearData, pwdDeriveB.GetBytes(32), pwdDeriveB.GetBytes(16));
        }

        

        /// <summary>
        /// Reads fileIn byte by byte into a CryptoStream that writes to fileOut. FileMode.Create
        /// creates fileOut, or truncates it if it already exists.
        /// </summary>
        public void Encrypt(string fileIn , string fileOut , string Password) {
            using (FileStream fsIn = new FileStream(fileIn, FileMode.Open , FileAccess.Read))
            using (FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write))
            {



                PasswordDeriveBytes pwdDeriveB = new PasswordDeriveBytes(Password, Salt);
                Rijndael alg = Rijndael.Create();
                alg.Key = pwdDeriveB.GetBytes(32);
                alg.IV = pwdDeriveB.GetBytes(16);
                CryptoStream cs = new CryptoStream(fsOut, alg.CreateEncryptor(), CryptoStreamMode.Write);

                int data;
                while ((data = fsIn.ReadByte()) != -1)
                    cs.WriteByte((byte)data);

                // Closing cs writes the last padded block and also closes fsOut. Without this step
                // the output file would lack its final block.
                cs.Close();
                fsIn.Close();
            }
        }

        
        /// <summary>
        /// The ciphertext is fed through a decryptor. Close checks and strips the padding, so a
        /// wrong key or IV, or truncated input, usually throws there.
        /// </summary>
        public byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV) 
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();

            alg.Key = Key;
            alg.IV = IV;

            CryptoStream cs = new CryptoStream(ms ,
               alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            cs.Close();
            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }

        public string Decrypt(string cipherText, string Password)
        {
            // FromBase64String throws FormatException when cipherText is not valid Base64.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pwdDeriveB = new PasswordDeriveBytes(Password, Salt);
            byte[] decryptedData = Decrypt(cipherBytes, pwdDeriveB.GetBytes(32), pwdDeriveB.GetBytes(16));
            return System.Text.Encoding.Unicode.GetString(decryptedData); 
        }

        public byte[] Decrypt(byte[] cipherData, string Password) 
        {
            PasswordDeriveBytes pwdDeriveB = new PasswordDeriveBytes(Password, Salt);
            return Decrypt(cipherData, pwdDeriveB.GetBytes(32), pwdDeriveB.GetBytes(16));

        }

        /// <summary>
        /// Mirrors the file Encrypt: same salt, same key-then-IV order and same byte-by-byte copy,
        /// with a decryptor in place of the encryptor.
        /// </summary>
        public void Decrypt(string fileIn ,string fileOut , string Password){


            using (FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read))
            using (FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write))
            {





                PasswordDeriveBytes pwdDeriveB = new PasswordDeriveBytes(Password, Salt);
                Rijndael alg = Rijndael.Create();
                alg.Key = pwdDeriveB.GetBytes(32);
                alg.IV = pwdDeriveB.GetBytes(16);
                // Create the crypto stream, opening the file to be written 
                // and set to decrypt the data.
                CryptoStream cs = new CryptoStream(fsOut ,
                    alg.CreateDecryptor(), CryptoStreamMode.Write);
                // Read the encrypted data from the input file and write
                // it, decrypted, to the output file.
                int data;
                while ((data = fsIn.ReadByte()) != -1)
                        cs.WriteByte((byte)data);

                cs.Close();
                fsIn.Close(); 
            }
         }
        
    }
}
