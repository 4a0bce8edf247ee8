/*
 * Reads and rewrites XML messages wrapped in a CEWrapper element, whose children Type, CE, ID,
 * Data, Channel and Extra1 carry routing fields and the payload. It also compares update manifests
 * to pick files to send. Most wrapper fields are found by unqualified name with
 * Descendants(...).First(), which throws when the field is missing. Payload elements inside Data
 * are looked up in the namespace of Data's first child element. Many methods mutate the XDocument
 * they are given and return that same instance, so callers sharing a document see the changes;
 * SetVesselID and the reformatting branch of EnsureDataTagFormatted work on a copy instead.
 * AddReceipts needs Data to hold a parsed element rather than escaped text, which is the
 * conversion EnsureDataTagFormatted performs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

using System.Threading.Tasks;

using System.Xml.Linq;

using ElogSupport.Services.Utility.Src;

using PolarisSiriusOne_DummyDriver.Services.Utility.src;

namespace ElogSupport.Services
{
    /// <summary>
    /// Static helpers with no fields, so all state lives in the XDocument or XElement arguments and
    /// in the files read from disk.
    /// </summary>
    public class XOperations
    {
        /// <summary>
        /// Parses the dictionary file on a pool thread and maps the grandchildren of the root: each
        /// grandchild's first child holds an integer value and its second child holds the key, so
        /// &lt;e&gt;&lt;v&gt;7&lt;/v&gt;&lt;k&gt;abc&lt;/k&gt;&lt;/e&gt; yields dict["abc"] = 7. A
        /// duplicate key makes Add throw ArgumentException, a non-integer value makes int.Parse
        /// throw, and fewer than two children makes ElementAt throw.
        /// </summary>
        public static async Task<Dictionary<string, int>> ParseDictionaryAsync()
        {
            //debug mode read the file directly from c:/ceelog/src/
			

			Dictionary<string, int> dict = new Dictionary<string, int>();

            //parse and add the data
            XDocument doc = await Task.Run(()=> XDocument.Parse(File.ReadAllText("C:/CEeLog/src/dictionary.xml")));

            await Task.Run(() =>
            {
                if (doc.Root != null)
                {
                    foreach (XElement e in doc.Root.Elements().Elements().ToList())
                    {
                        // Position decides the role of each child, not its name, so the child
                        // elements must stay in value-then-key order.
                        string bokmål = e.Elements().ElementAt(0).Value;
                        string Key = e.Elements().ElementAt(1).Value;
                        dict.Add(Key, int.Parse(bokmål));
                    }
                }
            });

            //order the dictionary by keylength then by key
            await Task.Run(() =>
            {
                dict.OrderBy(pair => pair.Key.Length).ThenByDescending(pair => pair.Key);
            });

            return dict;
        }

        /// <summary>
        /// Same mapping as ParseDictionaryAsync, but it reads and parses on the calling thread; a
        /// document without a root element gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, int> ParseDictionarySync()
        {
	        //debug mode read the file directly from c:/ceelog/src/
	        

	        Dictionary<string, int> dict = new Dictionary<string, int>();

	        XDocument doc = XDocument.Parse(File.ReadAllText("C:/CEeLog/src/dictionary.xml"));


			if (doc.Root != null)
	        {
		        foreach (XElement e in doc.Root.Elements().Elements().ToList())
		        {
			        string bokmål = e.Elements().ElementAt(0).Value;
			        string Key = e.Elements().ElementAt(1).Value;
			        dict.Add(Key, int.Parse(bokmål));
		        }

				dict.OrderBy(pair => pair.Key.Length).ThenByDescending(pair => pair.Key);
            }

            return dict;
        }

		#region DTP_read_operations

        /// <summary>
        /// Summary:
        /// Create the INI like wrapper type. This does not complete it, merely passes it along.
        /// </summary>
        /// <returns>The wrapper as a string, containing no records.</returns>
        public static string CreateIniWrapper()
        {
            // Builds a bare wrapper whose Type is INI and whose other fields are empty, apart from
            // a fixed request text in Data; ToString returns it indented and without an XML
            // declaration.
            XDocument doc = new(
                new XElement("CEWrapper"
                    , new XElement("Type", CommMsgType.INI)
                    , new XElement("CE", "")
                    , new XElement("ID", "")
                    , new XElement("Data", "Send mig Vessel ID og whatever andet, please and thank you")
                    , new XElement("Channel", "")
                    , new XElement("Extra1", "")
                ));

			return doc.ToString();
        }

        /// <summary>
        /// Updates the data in the wrapper to match that of the message to be sent.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="msgType"></param>
        /// <param name="type"></param>
        /// <param name="channelType"></param>
        /// <returns></returns>
        public static async Task<XDocument> UpdateWrapper(XDocument doc, CommMsgType msgType, CEType type, CommChannelType channelType)
        {
	        //update the CEWrapper definition to match with that of msgType, CEtype & ChannelType
	        XDocument fragment = await Task.Run(() =>
	        {
		        // Writes the enum names, which RetrieveMsgType, RetrieveCEType and
		        // DetermineChannelTag later parse back; the document is changed in place, so the
		        // returned fragment is the same object as doc.
		        doc.Descendants("Type").First().Value = msgType.ToString();
		        doc.Descendants("CE").First().Value = type.ToString();
		        doc.Descendants("Channel").First().Value = channelType.ToString();

		        return doc;
	        });

			return fragment;
        }

        /// <summary>
        /// Keeps one timestamp per call: if any SentDateTime exists at any depth, only the first
        /// one is overwritten; otherwise a new SentDateTime is appended as the record's last child.
        /// </summary>
        public static async Task AddOrUpdateSentDateTime(XElement record, DateTime now, XNamespace ns)
        {
	        await Task.Run(async () =>
	        {
		        if (record.Descendants(ns + "SentDateTime").Any())
		        {
			        await UpdateSentDateTime(record, now, ns);
		        }
		        else
		        {
			        await AddSentTime(record, now, ns);
		        }
	        });

		}

        public static async Task AddSentTime(XElement record, DateTime now, XNamespace ns)
        {
	        await Task.Run(() =>
	        {
		        // The date part is a four-digit year, two-digit month and two-digit day followed
		        // by a literal Z, and the Z is written whatever now.Kind is; hour and minute are
		        // not zero-padded, so 9:05 is stored as "9" and "5".
		        string date = now.Date.ToString("yyyy-MM-ddZ");
		        string hour = now.Hour.ToString();
		        string minute = now.Minute.ToString();

		        record.Add(new XElement(ns + "SentDateTime",
			        new XElement(ns + "Date", date),
			        new XElement(ns + "Hour", hour),
			        new XElement(ns + "Minute", minute)));
	        });
        }

        public static async Task UpdateSentDateTime(XElement element, DateTime now, XNamespace ns)
        {
	        await Task.Run(() =>
	        {
		        string Date = now.Date.ToString("yyyy-MM-ddZ");
		        string Hour = now.Hour.ToString();
		        string Minute = now.Minute.ToString();

		        // Only the first SentDateTime is updated, and its Date, Hour and Minute must
		        // already exist or First() throws.
		        XElement sentDateTime = element.Descendants(ns + "SentDateTime").First();

		        sentDateTime.Descendants(ns + "Date").First().Value = Date;
		        sentDateTime.Descendants(ns + "Hour").First().Value = Hour;
		        sentDateTime.Descendants(ns + "Minute").First().Value = Minute;
	        });
        }

        /// <summary>
        /// Runs synchronously and rebuilds a DateTime from fixed character positions: year at 0–3,
        /// month at 5–6 and day at 8–9, so the trailing Z written by AddSentTime is ignored. Hour
        /// "9" and minute "5" become 09:05:00 with seconds 0 and DateTimeKind.Unspecified.
        /// </summary>
        public static async Task<DateTime> GenerateDateTime(XNamespace ns, XElement elem)
        {
	        //takes an XElement containing the elements 'Date', 'Hour' and 'Minute' and generate a DateTime Object from that.
	        string date = elem.Descendants(ns + "Date").First().Value;

	        int hour = int.Parse(elem.Descendants(ns + "Hour").First().Value);
	        int minute = int.Parse(elem.Descendants(ns + "Minute").First().Value);

	        int year = int.Parse(date.Substring(0, 4));
	        int month = int.Parse(date.Substring(5, 2));
	        int day = int.Parse(date.Substring(8, 2));

	        DateTime dt = new(year, month, day, hour, minute, 0);

	        return dt;

        }

        public static async Task<string> RetrieveHarbourCodeFromDeparture(XDocument doc, XNamespace ns)
        {
	        try
	        {
		        // A missing Data or HarbourCode element makes First() throw, and the catch turns
		        // that into an empty string.
		        return doc.Descendants("Data").First().Descendants(ns + "HarbourCode").First() != null
			        ? doc.Descendants("Data").First().Descendants(ns + "HarbourCode").First().Value 
				        : "";
	        }
	        catch (Exception)
	        {
		        return "";
	        }
        }

        public static async Task<XNamespace> RetrieveNamespace(XDocument doc)
        {
	        XNamespace ns = "http://xml.elogbog.internal.fst.dk";

	        await Task.Run(() =>
	        {
		        // Takes the namespace of Data's first child element, which is XNamespace.None for
		        // an unqualified child; an exception from First() propagates out of the await.
		        ns = doc.Descendants("Data").First().Elements().First().Name.Namespace;
	        });

	        return ns;
        }

        public static async Task<string> RetrieveSeqNo(XDocument doc)
        {
	        #pragma warning disable CS8603 // Possible null reference return.
	        // Uses FirstOrDefault, so a wrapper without an ID element gives an empty string
	        // instead of throwing.
	        string seqNo = await Task.Run(() => doc.Descendants("ID").FirstOrDefault() != null ? doc.Descendants("ID").FirstOrDefault().Value : "");

	        return seqNo ?? "";
        }

        /// <summary>
        /// Retrieves the sequence number from the subject of an XElement.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="ns"></param>
        /// <returns></returns>
        public static async Task<int> RetrieveSeqNo(XElement element, XNamespace ns)
		{
			try
			{
				// Reads only the first SequenceNo under element; parse or lookup errors are
				// printed and then rethrown with their original stack by the bare throw.
				int seqNo = await Task.Run(() => int.Parse(element.Descendants(ns + "SequenceNo").First().Value));

				return seqNo;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);
				throw;
			}
		}

        /// <summary>
        /// Used for the RDR expansion, that replaces the Extra1
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="ns"></param>
        /// <returns></returns>
        public static async Task<string> RetrieveSequenceNumbers(XDocument doc, XNamespace ns)
        {
	        List<string> sequenceNumbers = new();

	        await Task.Run(() =>
	        {
		        // Collects every SequenceNo in document order, so records numbered 4, 5 and 6 give
		        // "4;5;6", and a document without any gives "".
		        foreach (XElement childElement in doc.Descendants(ns + "SequenceNo").ToList())
		        {
			        sequenceNumbers.Add(childElement.Value.ToString());
		        }
	        });

	        return String.Join(";", sequenceNumbers);
        }

        public static async Task<CommMsgType> RetrieveMsgType(XDocument doc)
        {
	        // Enum.Parse is case-sensitive and throws ArgumentException for unknown names; it also
	        // accepts numeric text, so "5" parses to the value 5 whether or not that value is
	        // named.
	        CommMsgType msgType = (CommMsgType)await Task.Run(()
		        => Enum.Parse(typeof(CommMsgType), doc.Descendants("Type").First().Value));

	        return msgType;
        }

        public static async Task<CommMsgType> DetermineMsgTypeOnReSend(XDocument doc)
        {
	        CommMsgType docType = await Task.Run(() =>
	        {
		        // A Type that is not a CommMsgType name stops the resend with an exception instead
		        // of falling back to a default.
		        if (Enum.TryParse(doc.Descendants("Type").First().Value, out CommMsgType type))
		        {
			        return type;
		        }
		        else
		        {
			        throw new Exception("Noget gik helt galt, håndter det - sandsynligvis gen-fremsendelse af kvittering.");
		        }
	        });

	        CommMsgType msgType = await Task.Run(() =>
	        {
		        // Chooses the type to resend: ELG is resent as RQR, the other listed types keep
		        // their own type, and any other parsed type throws.
		        switch (docType)
		        {
			        case CommMsgType.ELG:
				        return CommMsgType.RQR;
			        case CommMsgType.RQR:
				        return CommMsgType.RQR;
			        case CommMsgType.MSL:
				        return CommMsgType.MSL;
			        case CommMsgType.TST:
				        return CommMsgType.TST;
			        case CommMsgType.RUP:
				        return CommMsgType.RUP;
			        case CommMsgType.PUP:
				        return CommMsgType.PUP;
			        case CommMsgType.GAL:
				        return CommMsgType.GAL;
			        case CommMsgType.VER:
				        return CommMsgType.VER;
			        case CommMsgType.LOG:
				        return CommMsgType.LOG;
			        default:
				        throw new Exception("FATAL ERROR, PANIC ON THE TITANIC - lidt taktløst, men.. oh well");
		        }
	        });

	        return msgType;

        }

        public static async Task<string> RetrieveVesselID(XDocument doc)
        {
	        string s = "";
	        await Task.Run(() =>
	        {
		        // Value joins the text of all descendants, so the Vessel element is expected to
		        // hold plain text.
		        s = doc.Descendants("Vessel").First().Value;
	        });

				return s;
        }

        public static async Task<XDocument> SetVesselID(XDocument doc, string id)
        {
            // The XDocument copy constructor makes a deep copy, so only the returned document
            // carries the new ID and the caller's doc is unchanged.
            XDocument _doc = new(doc);
            await Task.Run(() =>
            {
                _doc.Descendants("Vessel").First().Value = id;
                return _doc;
            });

            return _doc;
        }

        public static async Task<CommChannelType> DetermineChannelTag(XDocument doc)
        {
	        // An unparseable Channel value keeps INT, but a missing Channel element still makes
	        // First() throw.
	        CommChannelType channelType = CommChannelType.INT;

	        await Task.Run(() =>
	        {
		        if (Enum.TryParse(doc.Descendants("Channel").First().Value, out CommChannelType ct))
		        {
			        channelType = ct;
		        }
	        });
			return channelType;
        }

        public static async Task<CEType> RetrieveCEType(XDocument doc)
        {
	        // Falls back to the value set here when CE is empty or not a CEType name; a missing CE
	        // element still throws.
	        CEType ce_type = CEType.Iridium;

	        await Task.Run(() =>
	        {
		        if (Enum.TryParse(doc.Descendants("CE").First().Value, out CEType _ceType))
		        {
			        ce_type = _ceType;
		        }
	        });


	        return ce_type;
        }

        public static async Task<string> GetDataTagValue(XDocument doc)
        {
	        string s = await Task.Run(()
		        => doc.Descendants("Data").First().Value);

	        return s;
        }

        public static async Task SetDataTagValueStringContent(XDocument doc, string msg)
        {
	        await Task.Run(() =>
	        {
		        // RemoveAll also strips attributes from Data, and the message is then stored as
		        // text, so any markup in msg is escaped on output; EnsureDataTagFormatted parses
		        // that text form back into an element.
		        doc.Descendants("Data").First().RemoveAll();
		        doc.Descendants("Data").First().Value = msg;
	        });
        }

        public static async Task<GAL_Type> RetrieveGALType(XDocument doc)
        {
	        GAL_Type type = await Task.Run(() => 
	        {
		        // COMPLETE is returned when Extra1 is empty or not a GAL_Type name.
		        GAL_Type _type = GAL_Type.COMPLETE;

		        if (Enum.TryParse(doc.Descendants("Extra1").First().Value, out GAL_Type t))
		        {
			        _type = t;
		        }

		        return _type;
	        });

	        return type;
		}
		#endregion
		#region reply_helpers
		/// <summary>
		/// <paragraph>
		///     Generates all the necessary information for every record at once.
		///</paragraph>
		///<paragraph>
		///		This replaces the content of the "Data" tag with a single ElectronicLogbookReply
		///		containing one reply record per record. Records forwarded to NOR or of hail
		///		message type FAN also get external acknowledgements.
		///</paragraph>
		/// </summary>
		public static async Task<XDocument> AddReceipts(XDocument doc, int logbook_no)
		{
			//just wrap the "data" node in the good element, so the parser can progress through everything
			// necessary to get the namespaces for future operations
			XElement elem = new(doc.Descendants("Data").First().Elements().First());
			Debug.WriteLine(elem);
			// Keeps only a copy of Data's first child element and drops every other node in Data.
			// If Data holds only text, First() throws, so the text form must be turned into an
			// element first, as EnsureDataTagFormatted does.
			doc.Descendants("Data").First().RemoveNodes();
			doc.Descendants("Data").First().Add(elem);

			XNamespace ns = doc.Descendants("Data").First().Elements().First().Name.Namespace;

			XDocument updated = await Task.Run(async () =>
			{
				// One UTC reading is shared by ReceivedDateTime and every external
				// acknowledgement; unlike AddSentTime, this date has no Z suffix, and hour and
				// minute are unpadded.
				DateTime now = DateTime.UtcNow;

				string date = now.Date.ToString("yyyy-MM-dd");
				string hour = now.Hour.ToString();
				string minute = now.Minute.ToString();

				// Reply skeleton: PageNo comes from logbook_no, and RecordCollection receives one
				// reply record for each Record found below.
				XElement newDoc = new(ns + "ElectronicLogbookReply",
					new XElement(ns + "PageNo", logbook_no),
					new XElement(ns + "GeneralStatus", "OK"),
					new XElement(ns + "ReceivedDateTime",
						new XElement(ns + "Date", date),
						new XElement(ns + "Hour", hour),
						new XElement(ns + "Minute", minute)),
					new XElement(ns + "Command", "NONE"),
					new XElement(ns + "RecordCollection")
				);

				// ToList takes a snapshot of the Record elements, because Data's content is
				// replaced at the end of this block; the search starts at the root, so it covers
				// the payload element inserted above.
				foreach (XElement rec in doc.Root.Descendants(ns + "Record").ToList())
				{
					// The copy keeps the record's element name and namespace; RemoveAll then
					// clears its children and attributes, so the reply record holds only what is
					// added next.
					XElement _rec = new(rec);

					string seqNo = rec.Descendants(ns + "SequenceNo").First().Value;

					Random rng = new();

					_rec.RemoveAll();
					_rec.Value = "";

					_rec.Add(new XElement(ns + "SequenceNo", seqNo));
					// Random.Next has an exclusive upper bound, so the code lies between 0 and
					// 9998; the UUID is a fresh GUID for each record.
					_rec.Add(new XElement(ns + "AcknowledgeCode", rng.Next(0, 9999)));
					_rec.Add(new XElement(ns + "UUID", Guid.NewGuid().ToString()));

					// _rec is added to the collection before its external acknowledgements are
					// attached, and they still appear in the reply because the same element object
					// is changed afterwards.
					if (newDoc.Descendants(ns + "RecordCollection").FirstOrDefault() != null)
					{
						newDoc.Descendants(ns + "RecordCollection").FirstOrDefault().Add(_rec);
					}

					// A record gets external acknowledgements when its first ForwardNation is NOR
					// or, failing that, its first HailMessageType is FAN.
					bool hasExtAck = await Task.Run(async () =>
					{
						bool norskMelding = await IsNorskMelding(rec, ns);
						if (!norskMelding) norskMelding = await IsHailMessageTypeCatch(rec, ns);

						return norskMelding;
					});

					if (hasExtAck)
					{
						// Appends two acknowledgements in order: a WAIT status, then an ACCEPTED
						// status, both with fixed message text and the shared timestamp.
						_rec.Add(new XElement(ns + "ExternalAcknowledgeCollection",

							new XElement(ns + "ExternalAcknowledge",
								new XElement(ns + "DateTime",
								new XElement(ns + "Date", date),
								new XElement(ns + "Hour", hour),
								new XElement(ns + "Minute", minute)),
							new XElement(ns + "ExternalAcknowledgeStatus", "WAIT"),
							new XElement(ns + "Message", "Melding sendt til NOR")),

							new XElement(ns + "ExternalAcknowledge",
								new XElement(ns + "DateTime",
									new XElement(ns + "Date", date),
									new XElement(ns + "Hour", hour),
									new XElement(ns + "Minute", minute)),
								new XElement(ns + "ExternalAcknowledgeStatus", "ACCEPTED"),
								new XElement(ns + "Message", "OK 518529 29-08-2023 10:51"))));
					}

				}

				// Replaces the whole payload with the reply, so the returned document is the input
				// doc changed in place.
				doc.Descendants("Data").First().RemoveAll();
				doc.Descendants("Data").First().Add(newDoc);

				return doc;
			});

			return updated;
		}

		private static async Task<bool> IsNorskMelding(XElement record, XNamespace ns)
		{
			return await Task.Run(() =>
			{
				// Only the first ForwardNation counts, and the match is exact and case-sensitive;
				// a record without one gives false.
				if (record.Descendants(ns + "ForwardNation").ToList().Count > 0)
				{
					if (record.Descendants(ns + "ForwardNation").First().Value.Equals("NOR"))
					{
						return true;
					}
					else return false;
				}
				else return false;
			});
		}

		private static async Task<bool> IsHailMessageTypeCatch(XElement record, XNamespace ns)
		{
			return await Task.Run(() =>
			{
				// Only the first HailMessageType counts, with the same exact, case-sensitive
				// match; a record without one gives false.
				if (record.Descendants(ns + "HailMessageType").ToList().Count > 0)
				{
					if (record.Descendants(ns + "HailMessageType").First().Value.Equals("FAN"))
					{
						return true;
					}
					else return false;
				}
				else return false;
			});
		}

        public static async Task<bool> HasVersionNumber(XDocument doc)
        {
	        bool b = await Task.Run(() =>
	        {
		        if (doc.Descendants("Data").First().Value == "")
		        {
			        return false;
		        }
		        else
		        {
			        // True when the first four characters of Data's text parse as an int:
			        // "0012..." gives true and "ABCD..." gives false; int.TryParse also accepts
			        // leading whitespace or a sign, so " -12..." counts too.
			        if (int.TryParse(doc.Descendants("Data").First().Value.Substring(0, 4), out int v))
			        {
				        return true;
			        }
			        else
			        {
				        return false;
			        }
		        }
	        });

	        return b;
        }

        /// <summary>
        /// Expects the header portion of the xml packet this file starts with.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="no"></param>
        /// <returns></returns>
        public static async Task<string> ParseFilename(XDocument doc, int no)
        {
	        try
	        {
				Console.WriteLine(doc);
				string filename = await Task.Run(async () =>
				{
					XDocument _doc = await Task.Run(() =>
					{

						// When Data holds escaped XML text instead of elements, the text is parsed
						// into a copy, so the caller's doc is left unchanged.
						if (doc.Descendants("Data").First().Elements().ToList().Count == 0)
						{
							XDocument copy = new(doc);
							XElement elem = XElement.Parse(copy.Descendants("Data").First().Value);
							copy.Descendants("Data").First().RemoveNodes();
							copy.Descendants("Data").First().Add(elem);
							return copy;
						}
						else
						{
							return doc;
						}
					});

					_doc = await EnsureDataTagFormatted(_doc);

					XNamespace ns = _doc.Descendants("Data").First().Elements().First().Name.Namespace;

					// Date is taken from the first DateTime element that has a Date child, while
					// Hour and Minute come from the first such descendants across all DateTime
					// elements.
					string _date = _doc.Descendants(ns + "DateTime").Elements(ns + "Date").First().Value;
					string hour = _doc.Descendants(ns + "DateTime").Descendants(ns + "Hour").First().Value;
					string minute = _doc.Descendants(ns + "DateTime").Descendants(ns + "Minute").First().Value;

					string year = _date.Substring(0, 4);
					string month = _date.Substring(5, 2);
					string day = _date.Substring(8, 2);

					// Builds yyyyMMddHHmm followed by no padded to at least four digits; Date text
					// with year, month and day digits at positions 0–3, 5–6 and 8–9, hour "7",
					// minute "5" and no 42 give those eight date digits, then "0705", then "0042".
					return year + month + day + int.Parse(hour).ToString("00") + int.Parse(minute).ToString("00") + no.ToString("0000");
				});

				return filename;
			}
	        catch (Exception ex)
	        {
		        Console.WriteLine(doc);
		        Console.WriteLine("Error parsing filename");
				Console.WriteLine(ex);
		        // Any parse or lookup failure is logged together with the document and replaced by
		        // a fixed fallback name instead of being thrown.
		        return "dummy_filename";
	        }
        }

		/// <summary>
		/// Custom implementation that is basically what the server uses.
		/// </summary>
		/// <param name="no"></param>
		/// <returns></returns>
		public static async Task<string> ParseFileNameCustomSimple(int no)
		{
			string filename = await Task.Run(() =>
			{
				// Uses local time, unlike the UTC timestamps in AddReceipts, with the same layout:
				// eight date digits, two-digit hour, two-digit minute, then no padded to four
				// digits.
				DateTime now = DateTime.Now;

				return now.Date.ToString("yyyyMMdd") + now.Hour.ToString("00") + now.Minute.ToString("00") + no.ToString("0000");
				
			});

			return filename;
		}

		public static async Task<XDocument> EnsureDataTagFormatted(XDocument doc)
		{
			XDocument _doc = await Task.Run(async () =>
			{
				// Reformats only when Data has no child elements; otherwise the same instance is
				// returned untouched.
				if (doc.Descendants("Data").First().Elements().ToList().Count() == 0)
				{
					XDocument formatted = new(doc);
					// XElement.Parse throws XmlException when the text is not a single well-formed
					// element, including when Data is empty.
					XElement elem = await Task.Run(() => XElement.Parse(formatted.Descendants("Data").First().Value));

					if (elem != null)
					{
						formatted.Descendants("Data").First().RemoveAll();
						formatted.Descendants("Data").First().Add(elem);
					}

					return formatted;
				}
				return doc;
			});

			return _doc;
		}

		public static async Task<XDocument> String2XML(string data)
		{
            // Throws XmlException on malformed input; the parse runs on a pool thread.
            XDocument fragment = await Task.Run(() => XDocument.Parse(data));

			return fragment;
		}

        public static async Task<bool> IsDeparture(XDocument doc, XNamespace ns)
		{
			// A departure is recognised by the first SequenceNo under Data being 0; a missing or
			// non-integer SequenceNo throws rather than returning false.
			int seqNo = int.Parse(doc.Descendants("Data").First().Descendants(ns + "SequenceNo").First().Value);

			if (seqNo == 0)
			{
				return true;
			}

			return false;


        }

		public static async Task<bool> IsArrival(XDocument doc, XNamespace ns)
		{
			try
			{
				// True if any Arrival element exists anywhere under Data; a missing Data element
				// gives false through the catch.
				return doc.Descendants("Data").First().Descendants(ns + "Arrival").Count() > 0;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static async Task<List<XElement>> GetUpdatedPrograms()
		{
			List<XElement> files = new();

			string local_path = "C:/CEeLog/src/client_updates/program_updates/local_manifest.xml";
			string global_path = "C:/CEeLog/src/client_updates/program_updates/global_manifest.xml";

			// Returns every global entry whose Navn is not in the local manifest or whose global
			// Version is strictly higher. With global A v3 and B v1 against local A v2, both are
			// returned; against local A v3 and B v1, none are. Entries found only locally are
			// ignored.
			if (File.Exists(local_path))
			{
				XDocument locals = XDocument.Parse(File.ReadAllText(local_path));
				XDocument globals = XDocument.Parse(File.ReadAllText(global_path));

				// The global root's namespace is also used to search the local manifest, so both
				// files must use the same namespace.
				XNamespace ns = globals.Root.Name.Namespace;

				List<XElement> locals_lst = locals.Descendants(ns + "ProgramList").First().Elements().ToList();
				List<XElement> globals_lst = globals.Descendants(ns + "ProgramList").First().Elements().ToList();

				await Task.Run(() =>
				{
					for (int i = 0; i < globals_lst.Count(); i++)
					{
						string name = globals_lst[i].Descendants(ns + "Navn").First().Value;

						if (locals_lst.Any(elem => elem.Descendants(ns + "Navn").First().Value == name))
						{
							XElement local = locals_lst.First(elem => elem.Descendants(ns + "Navn").First().Value == name);

							int localVersion = int.Parse(local.Descendants(ns + "Version").First().Value);
							int globalVersion = int.Parse(globals_lst[i].Descendants(ns + "Version").First().Value);

							//compare version-ish shit
							if (globalVersion > localVersion)
							{
								files.Add(globals_lst[i]);
							}

						}
						else
						{
							files.Add(globals_lst[i]);
						}
					}
				});

			}
			else
			{
				// Without a local manifest every global entry is returned; this method does not
				// write a local manifest afterwards.
				XNamespace ns = XDocument.Parse(File.ReadAllText(global_path)).Root.Name.Namespace;

				//copy everything there is to copy, unless there isn't anything to copy, then send back and empty list
				files = XDocument.Parse(File.ReadAllText(global_path)).Descendants(ns + "ProgramList").First().Elements().ToList();
			}

			return files;
		}

		public static async Task<List<XElement>> GetUpdatedData()
		{
			List<XElement> files = new();

			string local_path = "C:/CEeLog/src/client_updates/data_updates/local_manifest.xml";
			string global_path = "C:/CEeLog/src/client_updates/data_updates/global_manifest.xml";

			// The global manifest is read before the local one is checked, so a missing global
			// file throws in both branches.
			XDocument globals = XDocument.Parse(File.ReadAllText(global_path));
			XNamespace ns = globals.Root.Name.Namespace;

			Console.WriteLine(ns);

			if (File.Exists(local_path))
			{
				XDocument locals = XDocument.Parse(File.ReadAllText(local_path));


				// Same rule as GetUpdatedPrograms, keyed by the first Name element inside
				// TableList: a new entry or a strictly higher global version is selected.
				List<XElement> locals_lst = locals.Descendants(ns + "TableList").First().Elements().ToList();
				List<XElement> globals_lst = globals.Descendants(ns + "TableList").First().Elements().ToList();

				await Task.Run(() =>
				{
					for (int i = 0; i < globals_lst.Count(); i++)
					{
						Console.WriteLine("i get in the loop");

						string name = globals_lst[i].Descendants(ns + "Name").First().Value;

						if (locals_lst.Any(elem => elem.Descendants(ns + "Name").First().Value == name))
						{
							Console.WriteLine("i get in the if statement");

                            XElement local = locals_lst.First(elem => elem.Descendants(ns + "Name").First().Value == name);

							int globalVersion = int.Parse(globals_lst[i].Descendants(ns + "Version").First().Value);
							int localVersion = int.Parse(local.Descendants(ns + "Version").First().Value);

							//compare version-ish shit
							if (globalVersion > localVersion)
							{
								Console.WriteLine("globals ver: " + globalVersion.ToString());
								Console.WriteLine("locals ver: " + localVersion.ToString());
								files.Add(globals_lst[i]);
							}

						}
						else
						{
							files.Add(globals_lst[i]);
						}
					}
				});

			}
			else
			{
				//copy everything there is to copy, unless there isn't anything to copy, then send back and empty list
				return XDocument.Parse(File.ReadAllText(global_path)).Descendants(ns + "TableList").First().Elements().ToList();
			}

			return files;
		}

		/// <summary>
		/// Selects by Filename inside FileList, and any version difference counts, so global 2
		/// against local 3 is still returned.
		/// </summary>
		public static async Task<List<XElement>> GetUpdatedMisc()
		{
			List<XElement> files = new();

			string local_path = "C:/CEeLog/src/client_updates/misc_updates/local_manifest.xml";
			string global_path = "C:/CEeLog/src/client_updates/misc_updates/global_manifest.xml";

			if (File.Exists(local_path))
			{
				XDocument locals = XDocument.Parse(File.ReadAllText(local_path));
				XDocument globals = XDocument.Parse(File.ReadAllText(global_path));

				XNamespace ns = globals.Root.Name.Namespace;

				List<XElement> locals_lst = locals.Descendants(ns + "FileList").First().Elements().ToList();
				List<XElement> globals_lst = globals.Descendants(ns + "FileList").First().Elements().ToList();

				await Task.Run(() =>
				{
					for (int i = 0; i < globals_lst.Count(); i++)
					{
						string name = globals_lst[i].Descendants(ns + "Filename").First().Value;

						if (locals_lst.Any(elem => elem.Descendants(ns + "Filename").First().Value == name))
						{
							XElement local = locals_lst.First(elem => elem.Descendants(ns + "Filename").First().Value == name);

							int localVersion = int.Parse(local.Descendants(ns + "Version").First().Value);
							int globalVersion = int.Parse(globals_lst[i].Descendants(ns + "Version").First().Value);

							//compare version-ish shit
							if (globalVersion.CompareTo(localVersion) != 0)
							{
								files.Add(globals_lst[i]);
							}

						}
						else
						{
							files.Add(globals_lst[i]);
						}
					}
				});

			}
			else
			{
				XNamespace ns = XDocument.Parse(File.ReadAllText(global_path)).Root.Name.Namespace;

				//copy everything there is to copy, unless there isn't anything to copy, then send back and empty list
				files = XDocument.Parse(File.ReadAllText(global_path)).Descendants(ns + "FileList").First().Elements().ToList();
			}

			//save the global manifest to become the new local manifest here, thereby labelling everything file as copied
			XDocument.Parse(File.ReadAllText(global_path)).Save(local_path);

			return files;
		}
		#endregion
	}
}
