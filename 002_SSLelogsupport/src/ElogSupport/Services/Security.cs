/*
 * Offers reversible text transforms over a document's Data element plus standard AES helpers.
 * CustomEncrypt interleaves the nine characters of the key constant into the text at even
 * intervals. It then shifts each UTF-16 character's low byte up by one and its high byte down by
 * one. CustomDecrypt undoes the byte shift first and then drops the inserted characters. The plain
 * pair keeps a four-character version prefix untouched while the NoVersion pair transforms the
 * whole value, and Encrypt and Decrypt wrap Aes with a caller-supplied key and IV.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Threading.Tasks;
using System.Security.Cryptography;

namespace ElogSupport.Services
{
    public class Security
    {
        /// <summary>
        /// Its nine characters are what the custom transforms insert and later skip, so its length
        /// sets where CustomDecrypt cuts, and both directions must use the same constant.
        /// </summary>
        private const string secret = "SECRETKEY";
        private byte[] iv = new byte[16];

        public Security()
        {

        }

        public static async Task<XDocument> CustomEncrypt(XDocument doc)
        {
            string temp = doc.Descendants("Data").First().Value;

            // The first four characters are the version prefix Compressor writes; a value shorter
            // than four throws.
            string version = temp.Substring(0,4);

            string input = temp.Substring(4);

            string inserted = await Task.Run<string>(async () => 
            { 
                // Secret length: 9
                string final = "";

                // floor(100/9) = 11.111... = 11
                int interval = (int)Math.Floor((decimal)(input.Length / secret.Length));

                // Integer division already floors, so 100 characters give an interval of 11. Nine
                // blocks of key character plus 11 characters use 99, and the check below appends
                // the last one for 109 in total. With fewer than nine characters the interval is
                // 0, so the nine key characters come first and the whole input follows.
                int i = 0;
                int j = 0;

                // The inner task mutates i, j and final captured from the outer lambda; awaiting
                // it keeps them complete before final is returned.
                await Task.Run(() => 
                {
                    while(j < secret.Length)
                    {
                        final = final + secret[j] + input.Substring(i, interval);
                        i = i + interval;
                        j++;
                    }

                    if (final.Length < (input.Length + secret.Length))
                    {
                        // Substring will handle the rest for us
                        final = final + input.Substring(i);
                    }
                });

                return final;
            });

            byte[] bytes = Encoding.Unicode.GetBytes(inserted);
            byte[] encrypted = new byte[bytes.Length];

            await Task.Run(() => 
            {
                // Unicode here is UTF-16 little-endian, so even indexes hold each character's low
                // byte and odd indexes its high byte. The byte cast wraps, so 'A' (0x0041) becomes
                // 0xFF42.
                for(int i = 0; i < bytes.Length; i++)
                {
                    if (i == 0 || (i % 2) == 0)
                    {
                        encrypted[i] = (byte)(bytes[i] + 1);
                    }
                    else
                    {
                        encrypted[i] = (byte)(bytes[i] - 1);
                    }
                }
            });

            // The version is written back unchanged ahead of the shifted text.
            doc.Descendants("Data").First().Value = version + Encoding.Unicode.GetString(encrypted);
            return doc;
        }

        public static async Task<XDocument> CustomDecrypt(XDocument doc)
        {
            string version = doc.Descendants("Data").First().Value.Substring(0,4);

            string input = doc.Descendants("Data").First().Value.Substring(4);
            byte[] bytes = Encoding.Unicode.GetBytes(input);

            // The byte shift is undone before the key characters are removed, the reverse of
            // CustomEncrypt's order.
            byte[] decrypted = await Task.Run<byte[]>(async () =>
            {
                byte[] _bytes = new byte[bytes.Length];

                await Task.Run(() => 
                {
                    // (1)+(-1)+(1)+(-1)+(1)+(-1)..
                    for(int i = 0; i < bytes.Length; i++)
                    {
                        if (i == 0 || (i % 2) == 0)
                        {
                            _bytes[i] = (byte)(bytes[i] - 1);
                        }
                        else
                        {
                            _bytes[i] = (byte)(bytes[i] + 1);
                        }
                    }
                });

                return _bytes;
            });

            string updated = await Task.Run<string>(async () =>
            {
                // Get updated string
                string updatedString = Encoding.Unicode.GetString(decrypted);

                // Difference calcualtion and more
                int difference = updatedString.Length - secret.Length;
                // Subtracting the nine key characters recovers the original length, so the
                // interval matches CustomEncrypt's: 109 characters give 100 and an interval of 11.
                int interval = (int)Math.Floor((decimal)(difference / secret.Length));

                int i = 0;
                int j = 0;

                string final = "";

                await Task.Run(() => 
                {
                    // Each pass skips one key character at i and takes the next interval
                    // characters, so i advances by interval + 1. For 109 characters, nine passes
                    // cover 108 and the check below appends the final one.
                    while(j < secret.Length)
                    {
                        final = final + updatedString.Substring(i+1, interval);
                        i = i + interval + 1;
                        j++;
                    }

                    // If there are still something left to be inserted
                    if (final.Length < (updatedString.Length - secret.Length))
                    {
                        final = final + updatedString.Substring(i);
                    }
                });
                
                return final;
            });

            doc.Descendants("Data").First().Value = version + updated;
            return doc;
        }

        public static async Task<XDocument> CustomEncryptNoVersion(XDocument doc)
        {
            // Same transform as CustomEncrypt but over the whole Data value, with no
            // four-character prefix set aside.
            string input = doc.Descendants("Data").First().Value;

            string inserted = await Task.Run<string>(async () => 
            { 
                // Secret length: 9
                string final = "";

                // floor(100/9) = 11.111... = 11
                int interval = (int)Math.Floor((decimal)(input.Length / secret.Length));

                int i = 0;
                int j = 0;

                await Task.Run(() => 
                {
                    while(j < secret.Length)
                    {
                        final = final + secret[j] + input.Substring(i, interval);
                        i = i + interval;
                        j++;
                    }

                    if (final.Length < (input.Length + secret.Length))
                    {
                        // Substring will handle the rest for us
                        final = final + input.Substring(i);
                    }
                });

                return final;
            });

            byte[] bytes = Encoding.Unicode.GetBytes(inserted);
            byte[] encrypted = new byte[bytes.Length];

            await Task.Run(() => 
            {
                for(int i = 0; i < bytes.Length; i++)
                {
                    if (i == 0 || (i % 2) == 0)
                    {
                        encrypted[i] = (byte)(bytes[i] + 1);
                    }
                    else
                    {
                        encrypted[i] = (byte)(bytes[i] - 1);
                    }
                }
            });

            doc.Descendants("Data").First().Value = Encoding.Unicode.GetString(encrypted);
            return doc;
        }

        public static async Task<XDocument> CustomDecryptNoVersion(XDocument doc)
        {
            // Mirror of CustomDecrypt for values written by CustomEncryptNoVersion; a value made
            // by the prefixed variant would be split at different offsets.
            string input = doc.Descendants("Data").First().Value;
            byte[] bytes = Encoding.Unicode.GetBytes(input);

            byte[] decrypted = await Task.Run<byte[]>(async () =>
            {
                byte[] _bytes = new byte[bytes.Length];

                await Task.Run(() => 
                {
                    // (1)+(-1)+(1)+(-1)+(1)+(-1)..
                    for(int i = 0; i < bytes.Length; i++)
                    {
                        if (i == 0 || (i % 2) == 0)
                        {
                            _bytes[i] = (byte)(bytes[i] - 1);
                        }
                        else
                        {
                            _bytes[i] = (byte)(bytes[i] + 1);
                        }
                    }
                });

                return _bytes;
            });

            string updated = await Task.Run<string>(async () =>
            {
                // Get updated string
                string updatedString = Encoding.Unicode.GetString(decrypted);

                // Difference calcualtion and more
                int difference = updatedString.Length - secret.Length;
                int interval = (int)Math.Floor((decimal)(difference / secret.Length));

                int i = 0;
                int j = 0;

                string final = "";

                await Task.Run(() => 
                {
                    while(j < secret.Length)
                    {
                        final = final + updatedString.Substring(i+1, interval);
                        i = i + interval + 1;
                        j++;
                    }

                    // If there are still something left to be inserted
                    if (final.Length < (updatedString.Length - secret.Length))
                    {
                        final = final + updatedString.Substring(i);
                    }
                });
                
                return final;
            });

            doc.Descendants("Data").First().Value = updated;
            return doc;
        }

        /// <summary>
        /// Runs AES with the Aes defaults, CBC mode and PKCS7 padding, on a worker thread. The key
        /// must be 16, 24 or 32 bytes and the IV 16 bytes, or the property setters throw.
        /// </summary>
        public static async Task<byte[]> Encrypt(string plain_text, byte[] Key, byte[] IV)
        {
            // Clear text => Encrypt => binary/bytes
            byte[] encrypted = await Task.Run<byte[]>(() =>
            {
                byte[] _encrypted;
                using (Aes aesobj = Aes.Create())
                {
                    // Secret Key
                    aesobj.Key = Key;

                    // Initialization Vector
                    aesobj.IV = IV;

                    // Encryptor
                    ICryptoTransform encryptor = aesobj.CreateEncryptor(aesobj.Key, aesobj.IV);

                    using (MemoryStream msout = new MemoryStream())
                    {
                        using (CryptoStream cs = new CryptoStream(msout, encryptor, CryptoStreamMode.Write))
                        {
                            // Stream of data => write into buffer
                            // what you write to the cs (CryptoStream) gets encrypted and go to the memory
                            using (StreamWriter sw = new StreamWriter(cs))
                            {
                                // Write
                                sw.Write(plain_text);
                            }

                            // ToArray runs only after the StreamWriter is disposed, which also
                            // disposes the CryptoStream and flushes the final padded block;
                            // reading earlier would miss it. The StreamWriter writes the text as
                            // UTF-8 by default.
                            _encrypted = msout.ToArray();
                        }
                    }
                }

                return _encrypted;
            });

            return encrypted;
        }

        // <returns> Returns a string </returns>
        public static async Task<string> Decrypt(byte[] msg, byte[] Key, byte[] IV)
        {
            // Bytes => decrypt => clear text
            string text = await Task.Run<string>(() =>
            {
                // Decrypt needs the same key and IV as Encrypt; a mismatch normally throws a
                // CryptographicException about padding rather than returning wrong text.
                string _text = "";
                using (Aes aesobj = Aes.Create())
                {
                    // Secret Key
                    aesobj.Key = Key;

                    // Initialization Vector
                    aesobj.IV = IV;

                    // decryptor
                    ICryptoTransform decryptor = aesobj.CreateDecryptor(aesobj.Key, aesobj.IV);

                    using (MemoryStream msin = new MemoryStream(msg))
                    {
                        using (CryptoStream cs = new CryptoStream(msin, decryptor, CryptoStreamMode.Read))
                        {
                            // what is read from the cs (CryptoStream) gets decrypted
                            using (StreamReader sr = new StreamReader(cs))
                            {
                                // ReadToEnd drives the CryptoStream until the final block is
                                // unpadded, and StreamReader decodes it as UTF-8, matching the
                                // writer in Encrypt.
                                _text = sr.ReadToEnd();
                            }
                        }
                    }
                }

                return _text;
            });

            return text;
        }
    }
}
