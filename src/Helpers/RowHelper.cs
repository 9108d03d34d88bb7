/*
 * Gathers static helpers for the configurator: status and text conversion, copying null-terminated
 * byte strings, marshaling structs to and from byte arrays, chunking sequences, reading an
 * RSA-protected license into an option mask, and parsing an Intel HEX file into a flat byte image.
 * It also clamps device values into NumericUpDown ranges with a user warning, flattens structs
 * into nested dictionaries, decrypts block-wise RSA text and lists serial ports from the registry.
 * Most methods stand alone and keep no state between calls; ExtractKeyValuesFromStructure reuses
 * StructureToByteArray, and LoadLicense depends on the separator string. Several helpers show
 * message boxes, so they belong on the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

using RowConfigurator.RowClasses;

namespace RowConfigurator.Helpers
{
    public static class RowHelper
    {
        /// <summary>
        /// Passed as the last argument of the image-write Communicate call in the device code.
        /// </summary>
        public const int IMAGE_LOAD_TIMEOUT = 10000;
        /// <summary>
        /// Milliseconds: the device code passes it to Thread.Sleep while waiting for the device to
        /// restart after a reset.
        /// </summary>
        public const int DEVICE_RESET_TIMEOUT = 10000;
        public const float THR_MAX_ADJ_COEF = 0.85f;

        public static readonly int KEY_SIZE = 2048;
        /// <summary>
        /// LoadLicense searches for this exact text, including the lone trailing \n, so the match
        /// fails if that line ends in \r\n; everything before it is ignored.
        /// </summary>
        public static readonly string separator = "!**************************************************************************!\n";

        /// <summary>
        /// Keys run from 0.5 to 10 in 0.5 steps and the mapped values fall as the key rises; other
        /// keys have no entry, so lookups must use one of these exact steps.
        /// </summary>
        public static readonly Dictionary<float, float> ThrHiValuesMap = new Dictionary<float, float>()
        {
            { 0.5f, 956681f },
            { 1f, 948595.5f },
            { 1.5f, 939145f },
            { 2f, 704053f },
            { 2.5f, 473201f },
            { 3f, 335661.5f },
            { 3.5f, 250492f },
            { 4f, 191982.5f },
            { 4.5f, 151855.5f },
            { 5f, 123152.5f },
            { 5.5f, 100932f },
            { 6f, 84618f },
            { 6.5f, 71569f },
            { 7f, 60927.5f },
            { 7.5f, 52336f },
            { 8f, 45998f },
            { 8.5f, 40021f },
            { 9f, 35022f },
            { 9.5f, 31127.5f },
            { 10f, 28134.5f }
        };

        public enum devStatus
        {
            OK,
            UNKNOWN,
            NO_CONNECTION,
            ALARM
        }

        /// <summary>
        /// Short labels for the status display; UNKNOWN reaches the final branch and becomes "N/A".
        /// </summary>
        public static string StatusToString(this devStatus status)
        {
            if (status == devStatus.OK)
                return "OK";
            else if (status == devStatus.ALARM)
                return "ALARM";
            else if (status == devStatus.NO_CONNECTION)
                return "N/C";
            else
                return "N/A";
        }

        /// <summary>
        /// Not the inverse of StatusToString for every value: only "OK" and "ALARM" round-trip,
        /// NO_CONNECTION is matched by its enum name rather than "N/C", and "N/A", null or any
        /// other text gives UNKNOWN. Matching is case-sensitive.
        /// </summary>
        public static devStatus StringToStatus(this string status)
        {
            if (status == "OK")
                return devStatus.OK;
            else if (status == "ALARM")
                return devStatus.ALARM;
            else if (status == "NO_CONNECTION")
                return devStatus.NO_CONNECTION;
            else
                return devStatus.UNKNOWN;
        }

        /// <summary>
        /// Reads at most size bytes from unmanaged memory and stops at the first zero byte, so the
        /// terminator is never part of the result; each byte becomes the char with the same code (0
        /// to 255). Example: bytes 41 42 00 43 with size 4 give "AB". The pointer must address size
        /// readable bytes unless a zero comes first.
        /// </summary>
        public static unsafe string BytesToString(byte* strBytes, int size)
        {
            char[] chars = new char[size];
            int i = 0;
            for (; i < size; i++)
            {
                char c = Convert.ToChar(strBytes[i]);
                if (c != 0)
                    chars[i] = c;
                else
                    break;
            }
            return new string(chars, 0, i);
        }

        /// <summary>
        /// Same as BytesToString for a managed array; if size exceeds the array length, indexing
        /// throws unless a zero byte ends the loop first.
        /// </summary>
        public static string ByteArrayToString(byte[] strBytes, int size)
        {
            char[] chars = new char[size];
            int i = 0;
            for (; i < size; i++)
            {
                char c = Convert.ToChar(strBytes[i]);
                if (c != 0)
                    chars[i] = c;
                else
                    break;
            }
            return new string(chars, 0, i);
        }

        /// <summary>
        /// Removes every space, then writes the low 8 bits of each remaining char, stopping at
        /// maxLen. No terminator is written and bytes past the copied text keep their old contents,
        /// so "A B" with maxLen 4 sets only the first two bytes to 'A' and 'B'.
        /// </summary>
        public static unsafe void StringToByte(string str, int maxLen, byte* bTarget)
        {
            char[] chars = str.Replace(" ", "").ToCharArray();
            for (int i = 0; i < chars.Length && i < maxLen; i++)
            {
                bTarget[i] = (byte)chars[i];
            }
        }

        /// <summary>
        /// Copies a marshalable struct into a new array of Marshal.SizeOf bytes through a temporary
        /// unmanaged block, which is freed before returning.
        /// </summary>
        public static byte[] StructureToByteArray(this object obj)
        {
            int len = Marshal.SizeOf(obj);
            byte[] arr = new byte[len];
            IntPtr ptr = Marshal.AllocHGlobal(len);
            Marshal.StructureToPtr(obj, ptr, true);
            Marshal.Copy(ptr, arr, 0, len);
            Marshal.FreeHGlobal(ptr);
            return arr;
        }

        /// <summary>
        /// Pins the array so the garbage collector cannot move it while Marshal.PtrToStructure
        /// reads a T from its start; the buffer must hold at least Marshal.SizeOf(T) bytes.
        /// </summary>
        public static T ByteArrayToStructure<T>(this byte[] buffer)
        {
            GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            T result = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            handle.Free();
            return result;
        }

        /// <summary>
        /// Splits a sequence into arrays of exactly size elements, padding the last with default(T)
        /// when items run out: five ints with size 2 give [1,2], [3,4], [5,0]. As an iterator, its
        /// argument checks run only when enumeration starts.
        /// </summary>
        public static IEnumerable<T[]> Chunkify<T>(this IEnumerable<T> source, int size)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            if (size < 1)
                throw new ArgumentOutOfRangeException("size");

            using (IEnumerator<T> iter = source.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    T[] chunk = new T[size];
                    chunk[0] = iter.Current;
                    for (int i = 1; i < size && iter.MoveNext(); i++)
                    {
                        chunk[i] = iter.Current;
                    }
                    yield return chunk;
                }
            }
        }

        /// <summary>
        /// Returns a mask decoded from a license file, or 0 when no file is found. A master license
        /// file at a fixed path wins if present, and the CryptConst key replaces rsaKey; otherwise
        /// the program folder is searched for a .lic file named after devSerial.
        /// </summary>
        public static int LoadLicense(string rsaKey, string devSerial)
        {
            int licenseMask = 0;
            try
            {
                string licenseFile = "";
                if (File.Exists("h:\\master_row.lic"))
                {
                    licenseFile = "h:\\master_row.lic";
                    rsaKey = CryptConst.MaterKey;
                }
                else
                {
                    string[] files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.lic");
                    for (int i = 0; i < files.Length; i++)
                    {
                        if (Path.GetFileNameWithoutExtension(files[i]) == devSerial)
                        {
                            licenseFile = files[i];
                            break;
                        }
                    }
                }

                if (licenseFile != "")
                {
                    using (StreamReader reader = new StreamReader(licenseFile))
                    {
                        string content = reader.ReadToEnd();
                        int pos = content.IndexOf(separator);
                        // pos must be above 0, so a separator at the very start of the file is
                        // rejected; only the text after it is decoded as Base64 and decrypted with
                        // RSAx set to SHA-1.
                        if (pos > 0)
                        {
                            string encoded = content.Substring(pos + separator.Length);
                            RSAx rsa = new RSAx(rsaKey, RowConst.KEY_SIZE);
                            rsa.RSAxHashAlgorithm = RSAxParameters.RSAxHashAlgorithm.SHA1;
                            byte[] decrypted = rsa.Decrypt(Convert.FromBase64String(encoded), false, true);
                            string text = Encoding.ASCII.GetString(decrypted);
                            // Decrypted ASCII is ';'-separated name=value pairs. Each pair whose
                            // value is exactly "1" ORs its position plus one into the mask, so
                            // "a=1;b=1" gives 1 | 2 = 3. Names are never checked, only positions.
                            string[] options = text.Split(';');
                            for (int i = 0; i < options.Length; i++)
                            {
                                string[] pair = options[i].Split('=');
                                if (pair.Length > 1 && pair[1] == "1")
                                {
                                    licenseMask |= i + 1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as bad Base64 or a decryption error, only reaches debug
                // output, and the mask built so far is returned.
                Debug.Write(string.Format("Error in license processing {0}", ex.Message));
            }
            return licenseMask;
        }

        public static List<byte> OpenHexFile(string sPath)
        {
            bool hasMoreLines = false;
            int imageSize = 0;
            // Prefilled with 0xFF so unwritten gaps read as 0xFF, which the trimming loop below
            // treats as the end of data.
            byte[] image = Enumerable.Repeat<byte>(0xFF, 49152).ToArray();

            using (StreamReader reader = new StreamReader(sPath))
            {
                do
                {
                    string line = reader.ReadLine();
                    hasMoreLines = line != null;
                    // Ends at end of stream or at the Intel HEX end-of-file record; lines after
                    // that record are never read.
                    if (!hasMoreLines || line.Equals(":00000001FF", StringComparison.CurrentCulture))
                        break;

                    // Hex pairs after ':' are parsed, and all bytes including the final checksum
                    // must sum to 0 mod 256. Example ":0100000055AA": bytes 01 00 00 00 55 AA sum
                    // to 256, the byte crc wraps to 0, and the line is accepted.
                    int count = (line.Length - 1) / 2;
                    byte crc = 0;
                    byte[] record = new byte[count];
                    for (int i = 0; i < count; i++)
                    {
                        byte value = byte.Parse(line.Substring(2 * i + 1, 2), NumberStyles.HexNumber);
                        record[i] = value;
                        crc += value;
                    }
                    if (crc != 0)
                        throw new Exception("Wrong CRC in HEX file string");

                    // Byte 0 is the data length, bytes 1 and 2 form a big-endian address, byte 3
                    // is the record type, and data starts at byte 4. In the example, one byte 0x55
                    // goes to address 0.
                    byte length = record[0];
                    int address = (record[1] << 8) + record[2];
                    byte recordType = record[3];

                    // Records at address 49152 or above are skipped entirely. Below it, imageSize
                    // adds every record's length whatever its type, but only type 0 records copy
                    // bytes.
                    if (address < 49152)
                    {
                        imageSize += length;
                        if (recordType == 0)
                        {
                            int pos = address;
                            for (int i = 4; i < 4 + length; i++)
                                image[pos++] = record[i];
                        }
                    }
                } while (hasMoreLines);
            }

            // Extends imageSize over further non-0xFF bytes. Two 16-byte records at 0 and 16 give
            // 32, and growth stops at the first 0xFF at or after index 32.
            while (imageSize < image.Length && image[imageSize] != 0xFF)
                imageSize++;

            return image.Take(imageSize).ToList();
        }

        /// <summary>
        /// Clamps a device value into the control's range; an out-of-range value shows a message
        /// box naming the control and the substitute, so this must run on the UI thread. For
        /// example, 150 with Maximum 100 returns 100 after the warning, while in-range values
        /// return unchanged.
        /// </summary>
        public static decimal CheckMinMax(NumericUpDown ctrl, decimal newvalue)
        {
            bool corrected = false;
            decimal result = newvalue;
            if (ctrl.Maximum < newvalue)
            {
                result = ctrl.Maximum;
                corrected = true;
            }
            else if (ctrl.Minimum > newvalue)
            {
                result = ctrl.Minimum;
                corrected = true;
            }

            if (corrected)
            {
                MessageBox.Show(
                    string.Format("Value {0} recieved from device is not correct.\nIt will be changed to closest value {1}.\nPlease update device settings.", newvalue, result),
                    string.Format("Wrong value recieved from device for control \"{0}\" ", ctrl.Name),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            return result;
        }

        /// <summary>
        /// Float overload: comparisons are made in double, and NaN, which fails every comparison,
        /// is caught first and mapped to Maximum with a warning.
        /// </summary>
        public static decimal CheckMinMax(NumericUpDown ctrl, float fNewValue)
        {
            bool corrected = false;
            decimal result = 0;
            double max = (double)ctrl.Maximum;
            double min = (double)ctrl.Minimum;

            if (double.IsNaN(fNewValue))
            {
                result = ctrl.Maximum;
                corrected = true;
            }
            else if (max < fNewValue)
            {
                result = ctrl.Maximum;
                corrected = true;
            }
            else if (min > fNewValue)
            {
                result = ctrl.Minimum;
                corrected = true;
            }
            else
            {
                result = (decimal)fNewValue;
            }

            if (corrected)
            {
                MessageBox.Show(
                    string.Format("Value {0} recieved from device is not correct.\nIt will be changed to closest value {1}.\nPlease update device settings.", fNewValue, result),
                    string.Format("Wrong value recieved from device for control \"{0}\" ", ctrl.Name),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            return result;
        }

        /// <summary>
        /// If the user cleared the box, the shown text is restored from the control's current Value
        /// so the field is not left empty.
        /// </summary>
        public static void AdjustEmptyValue(NumericUpDown ctrl)
        {
            if (ctrl != null && ctrl.Text == "")
            {
                ctrl.Text = ctrl.Value.ToString();
            }
        }

        /// <summary>
        /// Accepts only text that parses in the current culture and lies within -180 to 180
        /// inclusive. Otherwise it warns, using the box's AccessibleDescription as the field name,
        /// and resets the text to defValue.
        /// </summary>
        public static void AdjustEmptyGeo(TextBox txtCntr, double defValue = 0)
        {
            double value = 0;
            if (!double.TryParse(txtCntr.Text, out value) || value < -180 || value > 180)
            {
                MessageBox.Show(
                    string.Format("Invalid {0} value!\r\n Use xxx.xxxxx number -180 to 180 degrees.", txtCntr.AccessibleDescription),
                    "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtCntr.Text = defValue.ToString();
            }
        }

        /// <summary>
        /// Builds a dictionary keyed by public field name: primitive fields keep their boxed value,
        /// and other fields become nested dictionaries built by recursion.
        /// </summary>
        public static Dictionary<string, object> ExtractKeyValuesFromStructure(object structure)
        {
            Type type = structure.GetType();
            FieldInfo[] fields = type.GetFields();
            Dictionary<string, object> values = new Dictionary<string, object>();

            Array.ForEach(fields, field =>
            {
                if (field.FieldType.IsPrimitive)
                    values.Add(field.Name, field.GetValue(structure));
                else
                    values.Add(field.Name, ExtractKeyValuesFromStructure(field.GetValue(structure)));
            });

            // Arrays also get one entry per element keyed "0", "1" and so on; primitive elements
            // are stored as strings, unlike primitive fields above.
            if (structure.GetType().BaseType.Name == "Array")
            {
                int index = 0;
                foreach (object item in (Array)structure)
                {
                    if (item.GetType().IsPrimitive)
                        values.Add(index.ToString(), item.ToString());
                    else
                        values.Add(index.ToString(), ExtractKeyValuesFromStructure(item));
                    index++;
                }
            }
            else if (structure.GetType().Name.Contains("FixedBuffer"))
            {
                // Objects whose type name contains "FixedBuffer" are expanded to raw bytes through
                // StructureToByteArray, one string entry per byte keyed by index.
                int index = 0;
                foreach (byte b in StructureToByteArray(structure))
                {
                    values.Add(index.ToString(), b.ToString());
                    index++;
                }
            }
            return values;
        }

        /// <summary>
        /// Decrypts text made of fixed-width Base64 blocks, each one RSA block decrypted with OAEP
        /// padding, and joins the plaintext as ASCII.
        /// </summary>
        public static string DecryptString(string inputString, int dwKeySize, string xmlString)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(dwKeySize);
            rsa.FromXmlString(xmlString);
            // Base64 width of one dwKeySize/8-byte block, rounded up to whole 4-char groups: 2048
            // bits gives 256 bytes, 256 % 3 = 1, so 85 * 4 + 4 = 344 chars.
            int base64BlockSize = (dwKeySize / 8 % 3 != 0)
                ? dwKeySize / 8 / 3 * 4 + 4
                : dwKeySize / 8 / 3 * 4;
            // Integer division, so trailing characters shorter than a full block are ignored.
            int iterations = inputString.Length / base64BlockSize;
            ArrayList decrypted = new ArrayList();
            try
            {
                for (int i = 0; i < iterations; i++)
                {
                    byte[] block = Convert.FromBase64String(inputString.Substring(base64BlockSize * i, base64BlockSize));
                    // Each block's bytes are reversed before decryption, so the sender must have
                    // produced them in reversed order.
                    Array.Reverse(block);
                    decrypted.AddRange(rsa.Decrypt(block, true));
                }
            }
            catch (Exception ex)
            {
                // On any failure the exception text is returned in place of the plaintext.
                return ex.ToString();
            }
            return Encoding.ASCII.GetString(decrypted.ToArray(typeof(byte)) as byte[]);
        }

        /// <summary>
        /// Port names are the value data under the serial device map in HKLM, not the value names.
        /// </summary>
        public static string[] GetComPortsList()
        {
            List<string> ports = new List<string>();
            try
            {
                RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
                RegistryKey serialKey = baseKey.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM");
                string[] names = serialKey.GetValueNames();
                string port = "";
                for (int i = 0; i < names.Length; i++)
                {
                    port = serialKey.GetValue(names[i]).ToString();
                    ports.Add(port);
                }
            }
            catch (Exception ex)
            {
                // If the key is absent, OpenSubKey returns null and the resulting exception lands
                // here, so an empty array is returned.
                Debug.WriteLine(string.Format("Registry access error {0}", ex.ToString()));
            }
            return ports.ToArray();
        }
    }
}
