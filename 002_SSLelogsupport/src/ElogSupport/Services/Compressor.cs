/*
 * Packs the XML under the first Data element into one shorter text value, and unpacks it again.
 * Compress serializes a copy of Data's first child without formatting and shortens each Date
 * through CompressDate. It then swaps each dictionary tag for a two-character code and stores a
 * four-digit version plus the result as Data's text. DeCompress reverses the tag codes, restores
 * dates with DeCompressDate and parses the text back in as Data's child. Both change and return
 * the document passed in, and both need the same dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Threading.Tasks;

namespace ElogSupport.Services
{
    public class Compressor
    {
        public static async Task<XDocument> Compress(Dictionary<string,int> dict, XDocument doc, int version)
        {
            XDocument _doc = await Task.Run<XDocument>(() =>
            {
                return new XDocument(doc.Descendants("Data").First().FirstNode);
            });

            string c = await CompressDate(_doc.ToString(SaveOptions.DisableFormatting));

            string compressed = c;

            await Task.Run(() => 
            {
                foreach (var item in dict)
                {
                    string value = item.Key;
                    int index = item.Value;

                    // Each tag name becomes a marker plus the character of its int value, so
                    // "<Row>" with value 65 turns into ":A" and "</Row>" into ";A". The values
                    // must be distinct for DeCompress to undo this.
                    compressed = compressed.Replace("<" + value + ">", ":" + (char)index);
                    compressed = compressed.Replace("</" + value + ">", ";" + (char)index);
                }
            });

            // Setting Value replaces Data's child nodes with text, and "D4" pads the version, so 7
            // becomes "0007" ahead of the body.
            doc.Descendants("Data").First().Value = version.ToString("D" + 4.ToString()) + compressed;

            return doc;
        }

        public static async Task<XDocument> DeCompress(Dictionary<string,int> dict, XDocument doc)
        {
            if(doc.Root != null)
            {
                string decompressed = doc.Root.Descendants("Data").First().Value;
                
                await Task.Run(() => 
                {
                    foreach (var item in dict)
                    {
                        string value = item.Key;
                        int index = item.Value;

                        decompressed = decompressed.Replace(":" + (char)index, "<" + value + ">");
                        decompressed = decompressed.Replace(";" + (char)index, "</" + value + ">");
                    }
                });

                // Data is emptied first so its code text is not kept beside the restored element;
                // XElement.Parse throws unless the restored text is one well-formed element.
                doc.Descendants("Data").First().RemoveAll();
                doc.Descendants("Data").First().Value = "";
                doc.Descendants("Data").First().Add(XElement.Parse(await DeCompressDate(decompressed)));
            }
            return doc;
        }

        public static async Task<string> CompressDate(string doc)
        {
            int startPos = 1;
            var data = doc;
            int endPos = 0;
            string tmp = "";
            string tmp2 = "";

            await Task.Run(() =>
            {
                while(startPos > 0)
                {
                    // The search resumes 15 characters past the last match, which skips the
                    // 17-character element just written. The first pass starts at index 16, and -1
                    // from IndexOf ends the loop.
                    startPos = data.IndexOf("<Date>", startPos + 15);
                    
                    if(startPos > 0)
                    {
                        endPos = data.IndexOf("</Date>", startPos);
                        // tmp begins one character before "<Date>", so the date text starts at
                        // index 7. For "2021-03-15T08:00", the slices at 9, 12 and 15 are "21",
                        // "03" and "15", index 17 is "T", and each number plus 64 gives
                        // "<Date>UCOT</Date>". Anything after the eleventh character is dropped.
                        tmp = data.Substring( startPos-1, ((endPos - startPos) + 7));

                        tmp2 = "<Date>" + ((char)(( int.Parse(tmp.Substring(9,2)) ) + 64 )) + 
                                        ((char)(( int.Parse(tmp.Substring(12,2)) ) + 64 )) + 
                                        ((char)(( int.Parse(tmp.Substring(15,2)) ) + 64 )) + 
                                        tmp.Substring(17,1) + 
                                        "</Date>";
                        data = (data.Substring(0,startPos)) + tmp2 + (data.Substring(endPos+7));
                    }
                }
            });

            return data;
        }

        private static async Task<string> DeCompressDate(string doc)
        {
            int startPos = 1;
            var data = doc;
            int endPos = 0;
            string tmp = "";
            string tmp2 = "";

            await Task.Run(() => 
            {
                while(startPos > 0)
                {
                    startPos = data.IndexOf("<Date>", startPos + 15);
                    
                    if(startPos > 0)
                    {
                        endPos = data.IndexOf("</Date>", startPos);
                        tmp = data.Substring( startPos-1, ((endPos - startPos) + 7));

                        // Each code character minus 64 is printed as two digits behind a fixed
                        // "20", so 'U', 'C', 'O' and 'T' restore "2021-03-15T".
                        tmp2 = "<Date>20" + (tmp.Substring(7,1)[0] - 64).ToString("D2") + "-" +
                                            (tmp.Substring(8,1)[0] - 64).ToString("D2") + "-" +
                                            (tmp.Substring(9,1)[0] - 64).ToString("D2") + tmp.Substring(10,1) + "</Date>";

                        data = (data.Substring(0,startPos)) + tmp2 + (data.Substring(endPos+7));
                    }
                }
            });

            return data;
        }
    }
}
