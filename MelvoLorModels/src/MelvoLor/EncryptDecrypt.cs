namespace MelvoLor
{
    using System.Security.Cryptography;
    using System.IO;
    using System.Text;

    public class EncryptDecrypt
    {
        private static RijndaelManaged getRijndaelManaged(string Password)
        {
            // Standardize password
            Password = Password.ToLower();

            //Set up the encryption objects
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            
            RijndaelCipher.KeySize = 256;
            RijndaelCipher.Padding = PaddingMode.Zeros;
            RijndaelCipher.Mode = CipherMode.ECB;
            RijndaelCipher.Key = GetKeyFromPassword(Password);

            return RijndaelCipher;
        }

        private static byte[] GetKeyFromPassword(string Password)
        {
            // This is just a standard
            SHA256 sha = new SHA256CryptoServiceProvider();
            return sha.ComputeHash(Encoding.ASCII.GetBytes(Password));
        }

        private static string GetPasswordFromPartialKeyAndSiteID(System.Guid SiteID, System.Guid PartialKey)
        {
            return PartialKey + SiteID.ToString();
        }

        /// <summary>
        ///  Opens the specified file and encrypts the bytes therein
        /// </summary>
        public static MemoryStream Encrypt(string UnencryptedFilePath, System.Guid SiteID, System.Guid PartialKey)
        {
            return Encrypt(UnencryptedFilePath, GetPasswordFromPartialKeyAndSiteID(SiteID, PartialKey));
        }

        /// <summary>
        /// Opens the file indicated and then submits the file's stream to the stream Encrypt method
        /// </summary>
        /// <returns>A memory stream of encrypted bytes</returns>
        public static MemoryStream Encrypt(string UnencryptedFilePath, string Password)
        {
            try
            {
                FileStream fs = File.OpenRead(UnencryptedFilePath);
                return Encrypt(fs, Password);
            }
            catch (System.Exception e)
            {
                Output.WriteError("Error gettign filestream: " + e);
                return null;
            }
        }

        /// <summary>
        /// Encrypts the bytes of the specified data stream and returns
        /// the encrypted bytes in the form of a MemoryStream
        /// </summary>
        /// <returns>Encrypted bytes in a MemoryStream</returns>
        public static MemoryStream Encrypt(Stream UnencryptedStream, System.Guid SiteID, System.Guid PartialKey)
        {
            return Encrypt(UnencryptedStream, PartialKey.ToString() + SiteID.ToString());
        }

        /// <summary>
        /// Encrypts the bytes of the specified data stream and returns
        /// the encrypted bytes in the form of a MemoryStream
        /// </summary>
        /// <returns>Encrypted bytes in a MemoryStream</returns>
        public static MemoryStream Encrypt(Stream UnencryptedStream, string Password)
        {
            try
            {
                // Rewind to the start
                UnencryptedStream.Seek(0, SeekOrigin.Begin);

                const int bufferSize = 128 * 1024;

                // create a new memory stream to hold the output
                MemoryStream outputStream = new MemoryStream();

                // Get the encryption objects from the password passed
                RijndaelManaged RijndaelCipher = getRijndaelManaged(Password);

                // Create the encryptor object
                ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor();

                // Create a cryto stream with transform applied
                CryptoStream EncryptStream = new CryptoStream(outputStream, Encryptor, CryptoStreamMode.Write);
                
                // Loop bytes throgh
                byte[] rawBytes = new byte[bufferSize];
                int fileReadCount;
                while ((fileReadCount = UnencryptedStream.Read(rawBytes, 0, rawBytes.Length)) > 0)
                {
                    EncryptStream.Write(rawBytes, 0, fileReadCount);
                }
                EncryptStream.FlushFinalBlock();
                UnencryptedStream.Flush();
                UnencryptedStream.Close();

                //we need to reset it so the first position we read is position 0
                outputStream.Position = 0;

                // return
                return outputStream;
            }
            catch (System.Exception e)
            {
                Output.WriteError("Error Encrypting: " + e);
                return null;
            }
        }

        /// <summary>
        ///  Opens the specified file and decrypts the bytes therein
        /// </summary>
        /// <returns>Decrypted file bytes in a MemoryStream</returns>
        public static MemoryStream Decrypt(string EncryptedFilePath, System.Guid SiteID, System.Guid PartialKey)
        {
            return Decrypt(EncryptedFilePath, PartialKey.ToString() + SiteID.ToString());
        }

        /// <summary>
        /// Opens the file indicated and then submits the file's stream to the stream Decrypt method
        /// </summary>
        /// <returns>Decrypted file bytes in a MemoryStream</returns>
        public static MemoryStream Decrypt(string EncryptedFilePath, string Password)
        {
            try
            {
                using (FileStream fs = File.OpenRead(EncryptedFilePath))
                    return Decrypt(fs, Password);
            }
            catch (System.Exception e)
            {
                Output.WriteError("Error gettign filestream: " + e);
                return null;
            }
        }

        /// <summary>
        /// Decrypts the bytes of the specified data stream and returns
        /// the decrypted bytes in the form of a MemoryStream
        /// </summary>
        /// <returns>Decrypted file bytes in a MemoryStream</returns>
        public static MemoryStream Decrypt(Stream EncryptedStream, System.Guid SiteID, System.Guid PartialKey)
        {
            return Decrypt(EncryptedStream, GetPasswordFromPartialKeyAndSiteID(SiteID, PartialKey));
        }

        /// <summary>
        /// Decrypts the bytes of the specified data stream and returns
        /// the decrypted bytes in the form of a MemoryStream
        /// </summary>
        /// <returns>Decrypted file bytes in a MemoryStream</returns>
        public static MemoryStream Decrypt(Stream EncryptedStream, string Password)
        {
            try
            {
                // Rewind to the start
                EncryptedStream.Seek(0, SeekOrigin.Begin);

                const int bufferSize = 128 * 1024;

                // create a new memory stream to hold the output
                MemoryStream outputStream = new MemoryStream();

                // Get the encryption objects from the password passed
                RijndaelManaged RijndaelCipher = getRijndaelManaged(Password);

                // Create the decryptor object
                ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor();

                // Create a cryto stream with transform applied and specify READ mode
                CryptoStream DecryptStream = new CryptoStream(EncryptedStream, Decryptor, CryptoStreamMode.Read);

                // Loop byte
                byte[] rawBytes = new byte[bufferSize];
                int fileReadCount;
                while ((fileReadCount = DecryptStream.Read(rawBytes, 0, rawBytes.Length)) > 0)
                {
                    outputStream.Write(rawBytes, 0, fileReadCount);
                }
                EncryptedStream.Flush();
                EncryptedStream.Close();

                //reset the stream position to 0 so the first thing we read is in position 0
                outputStream.Position = 0;

                // return
                return outputStream;
            }
            catch (System.Exception e)
            {
                Output.WriteError("Error Decrypting: " + e);
                return null;
            }
        }
    }
}
