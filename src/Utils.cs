/*
 * Shared static helpers. They cover XML serialization through a fixed table of prebuilt
 * XmlSerializers, unique file naming in the Data folder, ordinal substitution in label text, an
 * HTTP check for a published file, brace detection, and restoring bundled images to the Graphics
 * folder. The static constructor builds the serializer table once, and only LabelSet,
 * List<LabelSet>, PrintParams and PelvaFenParams are supported. The stream and file overloads all
 * go through GetSerializer.
 */
using PelvaFen.Code;
using PelvaFen.Code.XmlElements;
using PelvaFen.Translations;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;



namespace PelvaFen
{
    public static class Utils
    {

        /// <summary>
        /// Serializers are only looked up here, never built. A type not in the table throws
        /// NotSupportedException naming that type.
        /// </summary>
        public static XmlSerializer GetSerializer(Type type)
        {
            Check.IsNotNull(type, "type");

            XmlSerializer serializer;
            if (!_serializers.TryGetValue(type, out serializer))
            {
                string message = string.Format(
                    CultureInfo.InvariantCulture,
                    "Serializer for {0} is not configured.", type.Name);

                throw new NotSupportedException(message);
            }

            return serializer;
        }

        public static void Serialize<TData>(TData data, Stream output)
        {
            // CloseOutput false leaves the caller's stream open when the writer is disposed;
            // disposing the writer still flushes the XML into it.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                CloseOutput = false,
            };

            using (XmlWriter writer = XmlWriter.Create(output, settings))
            {
                GetSerializer(typeof(TData)).Serialize(writer, data);
            }
        }

        public static void Deserialize<TData>(Stream input, out TData data)
        {
            // CloseInput false leaves the stream open for the caller after reading.
            XmlReaderSettings settings = new XmlReaderSettings
            {
                CloseInput = false,
            };

            using (XmlReader reader = XmlReader.Create(input, settings))
            {
                data = (TData)GetSerializer(typeof(TData)).Deserialize(reader);
            }
        }


        public static void Serialize<TData>(TData data, string fileName)
        {
            // FileMode.Create overwrites an existing file.
            using (FileStream file = new FileStream(fileName, FileMode.Create))
            {
                Serialize(data, file);
            }
        }

        public static void Deserialize<TData>(string fileName, out TData result)
        {
            // FileMode.Open throws if the file does not exist.
            using (FileStream file = new FileStream(fileName, FileMode.Open))
            {
                Deserialize(file, out result);
            }
        }

        public static String GetNextFileName(string fileName)
        {
            // Returns the first name not yet present in Data, without directory or extension. For
            // example, if a.txt exists this gives a(1); if a(1).txt also exists, it gives a(2).
            fileName = Globals.baseDir + "\\Data\\" + fileName;
            string extension = Path.GetExtension(fileName);
            int i = 0;
            while (File.Exists(fileName))
            {
                if (i == 0)
                    fileName = fileName.Replace(extension, "(" + ++i + ")" + extension);
                else
                    fileName = fileName.Replace("(" + i + ")" + extension, "(" + ++i + ")" + extension);

            }
            fileName = Path.GetFileNameWithoutExtension(fileName);
            return fileName;
        }
        #region ReplaceSpecialOrdinal

        /// <summary>
        /// Parses the digits right after '#', adds ordinal, and writes the sum back zero-padded to
        /// the same digit count, dropping the '#' and keeping the text that follows. For example,
        /// "A#09b" with ordinal 3 gives "A12b", and "#99" with 5 grows to "104". If nothing or a
        /// non-digit follows '#', parsing throws and the text comes back unchanged.
        /// </summary>
        public static string ReplaceSpecialOrdinal(string text, int indexof, int ordinal) {
            try
            {
                //glowna eleiminacja #
                string only_ordinal = text.Substring(indexof + 1);
                string reference = "0123456789";

                int last = 0;

                for (int i = 0; i < only_ordinal.Length; i++)
                {
                    if (!reference.Contains(only_ordinal[i])) break;
                    else last = i;

                }

                // last is the index of the last digit in the leading run. It starts at 0, so a
                // non-digit first character makes int.Parse fail.
                string literki = only_ordinal.Substring(last + 1);

                int number = int.Parse(only_ordinal.Substring(0, last + 1));
                number += ordinal;

                text = text.Substring(0, indexof) + number.ToString("D" + (last + 1)) + literki;
                return text;
            }
            catch (Exception) {
                return text; }
        }
        #endregion

      

        public static bool CheckNewVersion(string fileName)
        {
            try
            {
                // Returns true only for a 200 response. GetResponse throws on error statuses and
                // network failures, and every exception yields false. The call is synchronous and
                // blocks the caller.
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.update.example/" + fileName);
                using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }


        /** Sprawdza czy tekst zawiera '{' i '}' */
        public static bool IsImportTagExist(string TextValue)
        {
            // Only the counts are checked, not the order or pairing: "}x{" gives true, "{x" gives
            // false, and null or empty gives false.
            if (string.IsNullOrEmpty(TextValue))
                return false;
            else
            {
                int startTag = TextValue.Count(s => s == '{');
                int endTag = TextValue.Count(s => s == '}');

                return startTag > 0 && endTag > 0;
            }
        }

        private static readonly Dictionary<Type, XmlSerializer> _serializers;

        static Utils()
        {
            // Passing the Element subclasses as extra types lets the serializer write and read
            // these concrete types where a base type is declared.
            Type[] elementTypes = new Type[] { typeof(EL_Line), typeof(EL_Rectangle), typeof(EL_TextBox), typeof(EL_Graphics) };
            Type[] extraTypes = new Type[] { typeof(String), typeof(double) };
            _serializers = new Dictionary<Type, XmlSerializer>
                              {
                                  { typeof(LabelSet), new XmlSerializer(typeof(LabelSet), elementTypes) },
                                  { typeof(List<LabelSet>), new XmlSerializer(typeof(List<LabelSet>) , elementTypes) },
                                  { typeof(PrintParams), new XmlSerializer(typeof(PrintParams), extraTypes) },
                                  { typeof(PelvaFenParams), new XmlSerializer(typeof(PelvaFenParams), extraTypes) },
                              };
        }




        /// <summary>
        /// Restores each listed image from the application's resources into the Graphics folder
        /// when it is missing; existing files are left untouched.
        /// </summary>
        public static void CheckNeededFilesExist()
        {
            CheckNeededFilesExist("empty.bmp");
            CheckNeededFilesExist("male.bmp");
            CheckNeededFilesExist("female.bmp");
            CheckNeededFilesExist("tag.bmp");
            CheckNeededFilesExist("nofile.png");
        }

        private static void CheckNeededFilesExist(string filename)
        {
            string path = Path.Combine(Globals.baseDir, "Graphics" , filename);

            if (File.Exists(path))
                return;

            // Resolved relative to the Images/ folder of resources built into the application.
            Uri imageResourceLocation = new Uri("pack://application:,,,/Images/");
            Uri uri = new Uri(imageResourceLocation, filename);

            var resource = System.Windows.Application.GetResourceStream(uri);
            var stream = resource.Stream;
            using (stream)
            {
                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    // Copies in 64 KB chunks until Read returns 0. The Graphics folder must
                    // already exist, since FileStream does not create directories.
                    byte[] buffer = new byte[65536];
                    int count;
                    while ((count = stream.Read(buffer, 0, 65536)) > 0)
                        fs.Write(buffer, 0, count);
                    fs.Flush();
                }
            }
        }
    }


}
