/*
 * Decides which features are licensed on this machine. It reads an encrypted license file,
 * decrypts it with a key built from the first network adapter's MAC address, and collects the ID
 * attribute of every Feature element into a static list. Valid loads that list lazily on its first
 * call and then answers membership queries against it. GetHardwareCode and DecodeCode convert the
 * machine code to and from Base64 over its UTF-16 bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HiQnetServerMonitor;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace Features
{
    public class Feature
    {
        public Feature()
        {
        }

        /// <summary>
        /// Feature IDs read from the license file. It is shared by all callers and filled only once
        /// per process.
        /// </summary>
        static List<string> _lf = new List<string>();
        private static bool _loaded = false;
         /// <summary>
         /// Valid compares IDs with ordinal, case-sensitive matching, so license IDs must match
         /// these braced strings exactly.
         /// </summary>
         public const string CONFIG_WRITER = "{9B7D9616-4819-433A-8CCF-29E3F92FA080}";
         public const string SELF_HEAL = "{9C9CDC82-1EE1-4A05-ADE4-7F0998A6098D}";
         public const string PRODUCT_TRANSCEND = "{242C856D-2A38-4301-BEEF-1566E1EC3B86}";
         public const string PRODUCT_PELLENOR = "{175892F7-7EC7-4296-8E50-BEF42CA5B126}";
         public const string RALRAREX_AVB_1722_MODE = "{B67ED6C8-AD15-44E7-AF4C-298298EA1FD9}";
         public const string PRODUCT_CAN_ACCESS_AES67 = "{84E8B45E-3197-41D9-9040-3D9B97DEB451}";
         private const string FILENAME = "licensefile.alic";



        /// <summary>
        /// Uses the first adapter that EnumerateNICS returns. If no adapter is listed, it uses a
        /// fixed fallback, so the derived key and hardware code always exist.
        /// </summary>
        private static string GetCode()
        {
            string mac = string.Empty;

            List<NetworkAdapter> nicArray = NetworkAdapterHelper.EnumerateNICS(true);
            if (nicArray.Count > 0)
            {
                mac = nicArray[0].MACAddress;
            }
            else
            {
                mac =  "00:01:02:03:04:FF";
            }

            return mac;
        }


        /// <summary>
        /// Writes each char as a low byte then a high byte. For example, "A" (0x41) becomes bytes
        /// 41 00, which encode to "QQA=".
        /// </summary>
        private static string EncodeCode(string code)
        {
            byte[] bytes = new byte[code.Length * 2];
            for (int index = 0; index < code.Length; ++index)
            {
                bytes[index * 2] = (byte)(code[index] & 0xff);
                bytes[index * 2 + 1] = (byte)((code[index] & 0xff00) >> 8);
            }

            return Convert.ToBase64String(bytes);
        }


        public static string GetHardwareCode()
        {
            return EncodeCode(GetCode());
        }

        /// <summary>
        /// XORs each byte with the low byte of the key char at the same position modulo the key
        /// length. Running it twice restores the input, so decoding reuses it. An empty key makes
        /// the modulo throw.
        /// </summary>
        private static void EncodeFile( ref byte[] bytes, string key )
        {
            for( int index = 0; index < bytes.Length; ++index)
            {
                bytes[index] = (byte)((bytes[index] ^ key[index % key.Length]) & 0xff);
            }
        }
        private static string EncodeLicenseFile(string file, string key)
        {
            byte[] bytes = new byte[file.Length * 2];
            // Copies the chars' raw UTF-16 memory, two bytes per char, before XOR and Base64.
            System.Buffer.BlockCopy(file.ToCharArray(), 0, bytes, 0, bytes.Length);

            EncodeFile(ref bytes, key);
            return Convert.ToBase64String(bytes);
        }

        private static string DecodeLicenseFile(string file, string key)
        {
            byte[] bytes = Convert.FromBase64String(file);
            EncodeFile(ref bytes, key);
            char[] cbytes = new char[bytes.Length / 2];
            // An odd byte count makes this copy throw, and LoadLicenseFile then treats the license
            // as holding no features.
            System.Buffer.BlockCopy(bytes, 0, cbytes, 0, bytes.Length);

            return new string(cbytes);
        }

        public static string DecodeCode(string base64code)
        {
            string code = string.Empty;
            byte[] bytes = Convert.FromBase64String(base64code);

            // Reverses EncodeCode by pairing bytes as low plus high times 256. An odd byte count
            // throws on the last pair.
            for (int index = 0; index < bytes.Length; index += 2)
            {
                char val = (char)((char)bytes[index] + (char)bytes[index + 1] * 256);
                code += val.ToString();
            }

            return code;
        }

        private static void LoadLicenseFile()
        {
            // The file lives in the parent of the application's common data folder, not in the
            // folder itself.
            string fileName = Path.Combine(Directory.GetParent(Application.CommonAppDataPath).FullName, FILENAME);

            try
            {
                if (File.Exists(fileName) == true)
                {
                    string file = string.Empty;


                    StreamReader sr = new StreamReader(fileName);

                    file = sr.ReadToEnd();
                    sr.Close();

                    string key = KeyFile.GenerateKey(Features.Feature.GetCode());
                    string res2 = Features.Feature.DecodeLicenseFile(file, key);
                    XmlTextReader reader = new XmlTextReader(new StringReader(res2));
                    // Clearing the resolver stops the parser from fetching external resources
                    // named in the decrypted XML.
                    reader.XmlResolver = null;

                    reader.MoveToContent();



                    for (; reader.EOF == false; reader.Read())
                    {
                        if (reader.Name == "Feature")
                        {
                            reader.MoveToAttribute("ID");
                            _lf.Add(reader.Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any read, decrypt or parse failure leaves no feature licensed, rather than a
                // partial list.
                _lf.Clear();
            }
            finally
            {
                // Set even after a failure or a missing file, so loading is never retried and
                // later calls see the same result.
                _loaded = true;
            }
        }
        public static bool Valid(string feature)
        {
            if (!_loaded)
            {
                LoadLicenseFile();
            }

            if (_lf.Contains( feature) == true)
            {
                return true;
            }
            return false;
        }
    }
}
