/*
 * Writes the hail message being edited on the form into the logbook XML held in _xml and saves it
 * to storage. Each SaveXml* variant checks the input boxes in gbHailList. For a new message it
 * creates a Record through a new*HailMessageRecord helper and finds it by the returned sequence
 * number. When loadSaved is true it instead snapshots the existing Rec with XElement.Parse and
 * edits it in place. handleBoxes, saveComment, Globals.PrepareForSentRec and
 * LogbookXmlHelper.SaveLogBookXml then complete the save, and the workOn* helpers share one rule:
 * append new child elements to the first HailMessage when new, overwrite existing values when
 * loaded.
 */
using Elog.Classes;
using System.Globalization;
using System.Xml.Linq;

namespace Elog
{
    public partial class frmHail : Form
    {
        /// <summary>
        /// Saves a control-number message and returns true only when both the trimmed control
        /// number and the trimmed comment are non-empty; otherwise it reports an error and returns
        /// false without touching _xml.
        /// </summary>
        private bool SaveXMLControlNo()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            XElement xe = null;

            string strcontrolnumber = txKontrolNummer.Text.Trim();

            // The comment text must contain at least one non-blank character, so a whitespace-only
            // comment is rejected here.
            if (strcontrolnumber != "" && string.IsNullOrEmpty(txComment.Text.Trim()) == false)
            {
                if (loadSaved == false)
                {
                    // For a new message both ControlNo and Comment are appended to the first
                    // HailMessage of the freshly created record, not to the Record itself.
                    string newSeqNo = newCtrlHailMessageRecord(_xml);
                    // Locates the new Record by matching its first SequenceNo against the
                    // generated one; First throws InvalidOperationException if no Record matches.
                    Rec = _xml.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == newSeqNo).First();
                    Rec.Descendants(ns + "HailMessage").First().Add(new XElement(ns + "ControlNo", strcontrolnumber));
                    Rec.Descendants(ns + "HailMessage").First().Add(new XElement(ns + "Comment", FormSupport.CommentToXML(txComment.Text)));
                }
                else
                {
                    // Parsing the serialized record yields a detached deep copy, so xe keeps the
                    // pre-edit state while Rec is changed below; xe stays null for new records.
                    xe = XElement.Parse(Rec.ToString());
                    // On an edit the first ControlNo and Comment are overwritten, and First throws
                    // if the loaded record lacks either element.
                    Rec.Descendants(ns + "ControlNo").First().Value = strcontrolnumber;
                    Rec.Descendants(ns + "Comment").First().Value = FormSupport.CommentToXML(txComment.Text);
                }
                // PrepareForSentRec receives the pre-edit copy (or null for a new record), the
                // whole document and the live record, and the document is saved only after it
                // returns.
                Globals.PrepareForSentRec(xe, _xml, Rec);
                LogbookXmlHelper.SaveLogBookXml(_xml);
                return true;
            }
            else
            {
                poperror.AddError("Både Kontrolnummer- og Bemærkningsfelt skal være udfyldt !", "");
                return false;
            }
        }

        /// <summary>
        /// Unlike the other variants, a box passes here when its Box value is "LOSNING" or OkTjek
        /// accepts it; Krav is not consulted.
        /// </summary>
        private bool SaveXmlDNK()
        {
            // Any error popup left from an earlier attempt is cleared so only this attempt's
            // messages are shown.
            if (poperror.Visible == true)
                poperror.ClearClose();

            int numOfBoxesOk = 0;

            foreach (var gbH in gbHailList)
            {
                if (gbH.Box == "LOSNING" || OkTjek(gbH.Box))
                    numOfBoxesOk++;
            }

            // If one or more inputs are incorrect
            if (gbHailList.Count != numOfBoxesOk)
            {
                poperror.AddError("Der er en eller flere fejl eller mangler !", "");
                return false;
            }

            // The first entry of gbHailList supplies the message and fishery codes, so the list
            // must hold at least one entry.
            string KMelding = gbHailList[0].KodeMelding;
            string KFiskeri = gbHailList[0].KodeFiskeri;

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xe = null;
            string newSeqNo = string.Empty;

            if (loadSaved == false)
            {
                newSeqNo = newHailMessageRecord(_xml, KMelding, KFiskeri);
                Rec = _xml.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == newSeqNo).First();
            }
            else
            {
                xe = XElement.Parse(Rec.ToString());
                // On an edit only FisheryType is refreshed from the first box; the other fields
                // are rewritten by handleBoxes.
                Rec.Descendants(ns + "FisheryType").First().Value = KFiskeri;
            }

            handleBoxes();

            // This check uses the untrimmed text, so a comment of only spaces still counts as
            // present and is written without trimming.
            if (txComment.Text.Length > 0)
            {
                string comment = FormSupport.CommentToXML(txComment.Text);
                if (loadSaved == false)
                {
                    // The Comment element is added directly under Record, not under HailMessage.
                    Rec.Add(new XElement(ns + "Comment", comment));
                }
                else
                {
                    // A loaded record may have been saved earlier without a comment, so the
                    // element is created here if it is absent rather than updated.
                    if (Rec.Descendants(ns + "Comment").Any() == false)
                    {
                        Rec.Add(new XElement(ns + "Comment", comment));
                    }
                    else
                        Rec.Descendants(ns + "Comment").First().Value = comment;
                }
            }
            else
                Rec.Descendants(ns + "Comment").Remove();

            Globals.PrepareForSentRec(xe, _xml, Rec);
            LogbookXmlHelper.SaveLogBookXml(_xml);
            return true;
        }

        /// <summary>
        /// Saves an EU message: it refuses when checkForMissingEntry reports a missing entry, then
        /// requires every box with a Krav other than "N" to pass OkTjek.
        /// </summary>
        private bool SaveXMLEU()
        {
            XNamespace ns;
            int numOfBoxesOk = 0;
            string KMelding;
            XElement xe = null;

            if (checkForMissingEntry(gbHailList[0])) { poperror.AddError("Der mangler en indsejling", ""); return false; }

            // For example, three boxes where the one marked Krav "N" fails OkTjek and the other
            // two pass still count 3 of 3, so the save proceeds.
            foreach (var gbH in gbHailList)
            {
                // Take care of the required fields
                if (gbH.Krav == "N" || OkTjek(gbH.Box))
                    numOfBoxesOk++;
            }

            // If one or more inputs are incorrect
            if (gbHailList.Count != numOfBoxesOk)
            {
                poperror.AddError("Ikke alle data er udfyldt", ""); return false;
            }

            KMelding = gbHailList[0].KodeMelding;
            ns = "http://xml.elogbog.internal.jaltanix.dk";

            if (loadSaved == false)
            {
                string newSeqNo = newEUHailMessageRecord(_xml, gbHailList[0].KodeMelding, gbHailList[0].KodeFiskeri);
                Rec = _xml.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == newSeqNo).First();
            }
            else
            {
                xe = XElement.Parse(Rec.ToString());
            }

            // handleBoxes must run after Rec is assigned, since it writes the box values into that
            // record.
            handleBoxes();
            saveComment();
            Globals.PrepareForSentRec(xe, _xml, Rec);
            LogbookXmlHelper.SaveLogBookXml(_xml);
            return true;
        }

        /// <summary>
        /// Saves a NAFO message with the same validation as the EU variant, then adds the
        /// NAFO-specific FishingDays and Activity fields before filling the boxes.
        /// </summary>
        private bool SaveXmlNAFO()
        {
            XNamespace ns;
            int numOfBoxesOk = 0;
            string KMelding;
            XElement xe = null;

            if (checkForMissingEntry(gbHailList[0] )) { poperror.AddError("Der mangler en indsejling", ""); return false; }

            foreach (var gbH in gbHailList)
            {
                // Take care of the required fields
                if (gbH.Krav == "N" || OkTjek(gbH.Box))
                    numOfBoxesOk++;
            }

            // If one or more inputs are incorrect
            if (gbHailList.Count != numOfBoxesOk)
            {
                poperror.AddError("Ikke alle data er udfyldt", ""); return false;
            }

            KMelding = gbHailList[0].KodeMelding;
            ns = "http://xml.elogbog.internal.jaltanix.dk";

            if (loadSaved == false)
            {
                string newSeqNo = newNAFOHailMessageRecord(_xml, gbHailList[0].KodeMelding, gbHailList[0].KodeFiskeri);
                Rec = _xml.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == newSeqNo).First();
            }
            else
            {
                xe = XElement.Parse(Rec.ToString());
            }

            // Before saving calculate the fishing days in NAFO waters in case of ACX
            if (Rec.Descendants(ns + "HailMessageType").First().Value == "ACX")
            {
                DateTime now = DateTime.Now;
                // The start of NAFO fishing is taken from the first HailMessage in the whole
                // document with ForwardNation "NAF" and type "ACE"; First throws if there is none.
                XElement ace = _xml
                              .Descendants(ns + "Record")
                              .Descendants(ns + "HailMessage")
                              .Where(i => i.Descendants(ns + "ForwardNation").First().Value == "NAF" && i.Descendants(ns + "HailMessageType").First().Value == "ACE")
                              .First();
                DateTime ad = LogbookXmlHelper.HandleCreationDateTime(ace);

                // Elapsed days are rounded up: an ACE created 2.1 days ago gives 3, and one
                // created half a day ago gives 1.
                Double fishingDays = Math.Ceiling((now - ad).TotalDays);
                // A new record gets a FishingDays element appended, while a loaded one must
                // already contain it, otherwise First throws.
                if (loadSaved == false)
                    Rec.Descendants(ns + "HailMessage").First().Add(new XElement(ns + "FishingDays", fishingDays));
                else
                    Rec.Descendants(ns + "FishingDays").First().Value = fishingDays.ToString();
            }

            // For an ACT message to NAFO the activity is set
            if (Rec.Descendants(ns + "ForwardNation").First().Value == "NAF" && Rec.Descendants(ns + "HailMessageType").First().Value == "ACT")
            {
                // Add new element
                if (loadSaved == false)
                    Rec.Descendants(ns + "HailMessage").First().Add(new XElement(ns + "Activity", "EMP"));
                else
                    Rec.Descendants(ns + "Activity").First().Value = "EMP";
            }

            handleBoxes();
            saveComment();
            Globals.PrepareForSentRec(xe, _xml, Rec);
            LogbookXmlHelper.SaveLogBookXml(_xml);
            return true;
        }

        /// <summary>
        /// Saves a NEAFC message; a missing active entry is only a warning here, and the user may
        /// choose to continue with a passive message.
        /// </summary>
        private bool SaveXmlNEAFC()
        {
            int numOfBoxesOk = 0;
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            string KMelding;
            XElement xe = null;

            // check for a previous active message
            if (checkForMissingEntry(gbHailList[0]))
            {
                DialogResult res;
                res = MessageBox.Show("Der mangler en aktiv NEAFC melding. Vil du alligevel oprette en passiv NEAFC melding?", "Advarsel", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                // Answering No aborts with an error and returns false; Yes falls through to the
                // normal validation.
                if (res == DialogResult.No)
                {
                    poperror.AddError("Du ønskede ikke at fortsætte", "Der mangler en indsejling (aktiv NEAFC melding)");
                    return false;
                }
            }

            foreach (var gbH in gbHailList)
            {
                // Take care of the required fields
                if (gbH.Krav == "N" || OkTjek(gbH.Box))
                    numOfBoxesOk++;
            }

            // If one or more inputs are incorrect
            if (gbHailList.Count != numOfBoxesOk)
            {
                poperror.AddError("Ikke alle data er udfyldt", "");
                return false;
            }

            KMelding = gbHailList[0].KodeMelding;

            if (loadSaved == false)
            {
                string newSeqNo = newNEAFCHailMessageRecord(_xml, gbHailList[0].KodeMelding, gbHailList[0].KodeFiskeri);
                Rec = _xml.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == newSeqNo).First();
            }
            else
            {
                xe = XElement.Parse(Rec.ToString());
            }

            // Because we need to handle the fishing days when sending an active message when a valid passive previously was sent/accepted.
            if (Rec.Descendants(ns + "HailMessageType").First().Value == "XCX")
            {
                // With no XCE the start is the current moment, so the elapsed time is near zero
                // and Math.Ceiling gives 0 or 1 depending on whether the clock has ticked between
                // the two reads.
                DateTime now = DateTime.Now;

                if (_xml
                              .Descendants(ns + "Record")
                              .Descendants(ns + "HailMessage")
                              .Where(i => i.Descendants(ns + "ForwardNation").First().Value == "XNE" && i.Descendants(ns + "HailMessageType").First().Value == "XCE").Any())
                {

                    XElement xee = _xml
                                  .Descendants(ns + "Record")
                                  .Descendants(ns + "HailMessage")
                                  .Where(i => i.Descendants(ns + "ForwardNation").First().Value == "XNE" && i.Descendants(ns + "HailMessageType").First().Value == "XCE")
                                  .First();

                    now = LogbookXmlHelper.HandleCreationDateTime(xee);
                }


                AddFishingdays(now);
            }

            handleBoxes();
            saveComment();
            Globals.PrepareForSentRec(xe, _xml, Rec);
            LogbookXmlHelper.SaveLogBookXml(_xml);
            return true;

        }
        /// <summary>
        /// Saves a message forwarded via the NOR route; unlike the EU, NAFO and NEAFC variants it
        /// runs no missing-entry check.
        /// </summary>
        private bool SaveXmlNOR()
        {
            XNamespace ns;
            int numOfBoxesOk = 0;
            string KMelding;
            XElement xe = null;

            foreach (var gbH in gbHailList)
            {
                // Take care of the required fields
                if (gbH.Krav == "N" || OkTjek(gbH.Box))
                    numOfBoxesOk++;
            }

            // If one or more inputs are incorrect
            if (gbHailList.Count != numOfBoxesOk)
            {
                poperror.AddError("Ikke alle data er udfyldt", ""); return false;
            }

            KMelding = gbHailList[0].KodeMelding;
            ns = "http://xml.elogbog.internal.jaltanix.dk";

            if (loadSaved == false)
            {
                string newSeqNo = newNORHailMessageRecord(_xml, gbHailList[0].KodeMelding, gbHailList[0].KodeFiskeri);
                Rec = _xml.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == newSeqNo).First();
            }
            else
            {
                xe = XElement.Parse(Rec.ToString());
                // When the first Status of a loaded record is "OK", its first Operation under
                // HailMessage is changed to "Update" before the box values are rewritten.
                if (Rec.Descendants(ns + "Status").First().Value == "OK")
                    Rec.Descendants(ns + "HailMessage").Descendants(ns + "Operation").First().Value = "Update";
            }

            handleBoxes();
            // Here PrepareForSentRec runs before saveComment, so when it is called Rec does not
            // yet hold this save's comment change.
            Globals.PrepareForSentRec(xe, _xml, Rec);

            saveComment();
            LogbookXmlHelper.SaveLogBookXml(_xml);

            return true;

        }


        /// <summary>
        /// Writes the comment box into Rec, or removes every Comment element when the box is empty.
        /// Used by the EU, NAFO, NEAFC and NOR saves.
        /// </summary>
        private void saveComment()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            if (txComment.Text.Length > 0)
            {
                // The length check above uses the raw text, so a whitespace-only box passes it and
                // is trimmed to an empty string before conversion.
                string comment = FormSupport.CommentToXML(txComment.Text.Trim());
                if (loadSaved == false)
                {
                    Rec.Add(new XElement(ns + "Comment", comment));
                }
                else
                {
                    if (Rec.Descendants(ns + "Comment").Any() == false)
                    {
                        Rec.Add(new XElement(ns + "Comment", comment));
                    }
                    else
                        Rec.Descendants(ns + "Comment").First().Value = comment;
                }
            }
            else
                Rec.Descendants(ns + "Comment").Remove();
        }

        /// <summary>
        /// Test if there could be an entry missing
        /// uses the forward nation key and the message key as indications
        /// </summary>
        /// <param name="myGbHail"></param>
        /// <returns></returns>
        private bool checkForMissingEntry(gbHail myGbHail)
        {
            // Returns true only for three combinations: XEU with COX, NAF with ACX, and XNE with
            // XCX, each when the matching Indsejling lookup finds no entry; every other pair
            // returns false.
            string ForwardNation = myGbHail.ForwardNation;
            string HailMessageType = myGbHail.KodeMelding;
            bool ans = false;

            if (ForwardNation == "XEU" && HailMessageType == "COX" && !LogbookXmlHelper.IndsejlingExistsForEU()) return true;
            else if (ForwardNation == "NAF" && HailMessageType == "ACX" && !LogbookXmlHelper.IndsejlingExistsForNAFO()) return true;
            else if (ForwardNation == "XNE" && HailMessageType == "XCX" && !LogbookXmlHelper.IndsejlingExists()) return true;
            else
                return ans;
        }

        /// <summary>
        /// Reads the stored logbook through Connect rather than _xml and looks only at the first
        /// NotificationType in document order, returning true when that one is "PRELIMINARY".
        /// </summary>
        private bool hasAPreviousOfPreliminary()
        {
            bool ans = false;
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            XElement xe = LogbookXmlHelper.Connect();

            if (xe.Descendants(ns + "Record").Descendants(ns + "HailMessage").Descendants(ns + "NotificationType").Any())
            {
                ans = xe.Descendants(ns + "Record").Descendants(ns + "HailMessage").Descendants(ns + "NotificationType").First().Value == "PRELIMINARY";
            }

            return ans;

        }

        /// <summary>
        /// Used to get the date/time of the most recent PRELIMINARY hailmessage
        /// </summary>
        /// <returns></returns>
        private static DateTimeRecord GetMostRecentPreliminarytHailmessageTime()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xe = LogbookXmlHelper.Connect();

            // Keeps records whose HailMessage has any PRELIMINARY NotificationType and sorts them
            // by SequenceNo as strings. '9' ranks above '10', so the ordering is correct only when
            // sequence numbers have equal length.
            var linedUp =
               from record in xe.Descendants(ns + "Record")
               where record.Descendants(ns + "HailMessage").Descendants(ns + "NotificationType").Any(notification => notification.Value == "PRELIMINARY")
               orderby record.Descendants(ns + "SequenceNo").FirstOrDefault().Value descending
               select record;

            //The orderby in the query sorts by SequenceNo here = date YYYMMDD + x
            if (linedUp.Any())
            {
                return LogbookXmlHelper.GetEvent1DateTimeRecord(linedUp.FirstOrDefault());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Stores whole days since indsejlningsTid, rounded up: an entry two days and four hours
        /// ago gives 3.
        /// </summary>
        private void AddFishingdays(DateTime indsejlningsTid)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // If we are saving a new message just add new element   
            Double fishingDays = Math.Ceiling((DateTime.Now - indsejlningsTid ).TotalDays);

            if (loadSaved == false)
            {
                Rec.Descendants(ns + "HailMessage").First().Add(new XElement(ns + "FishingDays", fishingDays));
            }
            else // Else we go for the Update 
            {
                // Because Ceiling yields a whole number, ToString produces no decimal separator; a
                // loaded record must already contain FishingDays, or First throws.
                Rec.Descendants(ns + "FishingDays").First().Value = fishingDays.ToString();
            }
        }

        private void workOnDATOTID(string XmlTagname)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // The combined local date and time is converted to UTC first, so the stored date can
            // differ from the one shown; local 00:30 at UTC+1 becomes 23:30 on the previous day.
            DateTime dat = ucDateTimeDatoTid.CombinedDateTime().ToUniversalTime();
            string itemdate = dat.Date.ToString("yyyy-MM-dd") + "Z";
            // Hour and minute are written without zero padding: 14:05 UTC gives Hour "14" and
            // Minute "5".
            string itemhour = dat.Hour.ToString();
            string itemminute = dat.Minute.ToString();

            // If we are save a nrew message just at new element   
            if (loadSaved == false)
            {
                Rec.Descendants(ns + "HailMessage")
                    .First()
                    .Add(
                    new XElement(ns + XmlTagname,
                        new XElement(ns + "Date", itemdate),
                        new XElement(ns + "Hour", itemhour),
                        new XElement(ns + "Minute", itemminute)
                        )
                    );
            }
            else // Else we go for the Update 
            {
                DateTime dato = ucDateTimeDatoTid.CombinedDateTime().ToUniversalTime();
                // The update path builds the same "yyyy-MM-dd" plus "Z" form by hand and passes
                // the tag name to SetEvent1DateTime.
                string itemdato = dato.Year.ToString() + "-" + dato.Month.ToString("00") + "-" + dato.Day.ToString("00") + "Z";
                string itemhor = dato.Hour.ToString();
                string itemminut = dato.Minute.ToString();

                SetEvent1DateTime(Rec, itemdato, itemhor, itemminut, XmlTagname);
            }
        }

        private void workOnDATOTID2(string XmlTagname)
        {
            // DateTime.MinValue from the second picker means no second time was entered, so
            // nothing is added or updated.
            if (ucDateTimeDatoTid2.CombinedDateTime() == DateTime.MinValue) return;
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            DateTime dat = ucDateTimeDatoTid2.CombinedDateTime().ToUniversalTime();
            string itemdate = dat.Date.ToString("yyyy-MM-dd") + "Z";
            string itemhour = dat.Hour.ToString();
            string itemminute = dat.Minute.ToString();

            // If we are save a nrew message just at new element   
            if (loadSaved == false)
            {
                Rec.Descendants(ns + "HailMessage")
                    .First()
                    .Add(
                        new XElement(ns + XmlTagname,
                            new XElement(ns + "Date", itemdate),
                            new XElement(ns + "Hour", itemhour),
                            new XElement(ns + "Minute", itemminute)
                            )
                    );
            }
            else // Else we go for the Update 
            {
                DateTime dato = ucDateTimeDatoTid2.CombinedDateTime().ToUniversalTime();
                string itemdato = dato.Year.ToString() + "-" + dato.Month.ToString("00") + "-" + dato.Day.ToString("00") + "Z";
                string itemhor = dato.Hour.ToString();
                string itemminut = dato.Minute.ToString();

                // Unlike the first time field, SetEvent2DateTime is called without the tag name.
                SetEvent2DateTime(Rec, itemdato, itemhor, itemminut);
            }
        }

        /// <summary>
        /// Common for Breddegrad og Længdegrad 
        /// </summary>
        /// <param name="XmlTagname"></param>
        private void workOnPOSITION(string XmlTagname)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // Coordinates come from ucPosition1 as decimal degrees and are written with en-US
            // formatting so the separator is always '.', e.g. "55.5" rather than "55,5".
            decimal itemlat = ucPosition1.LatitudeDecimalDegree;
            decimal itemlon = ucPosition1.LongitudeDecimalDegree;

            // If we are save a nrew message just at new element   
            if (loadSaved == false)
            {
                Rec.Descendants(ns + "HailMessage")
                    .First()
                    .Add(
                        new XElement(ns + XmlTagname,
                            new XElement(ns + "Longitude", itemlon.ToString(new CultureInfo("en-US"))),
                            new XElement(ns + "Latitude", itemlat.ToString(new CultureInfo("en-US")))
                            )
                    );
            }
            else // Else we go for the Update 
            {
                // The update changes the first Longitude and Latitude anywhere under HailMessage
                // and is not limited to XmlTagname, so with two positions it edits the first in
                // document order.
                Rec.Descendants(ns + "HailMessage").Descendants(ns + "Longitude").First().Value = itemlon.ToString(new CultureInfo("en-US"));
                Rec.Descendants(ns + "HailMessage").Descendants(ns + "Latitude").First().Value = itemlat.ToString(new CultureInfo("en-US"));
            }
        }

        /// <summary>
        /// Common for Breddegrad2 og Længdegrad2 
        /// </summary>
        /// <param name="XmlTagname"></param>
        private void workOnPOSITION2(string XmlTagname)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            decimal itemlat = ucPosition3.LatitudeDecimalDegree;
            decimal itemlon = ucPosition3.LongitudeDecimalDegree;

            // The second position is written only when both coordinates are non-zero, so a point
            // with latitude 0 or longitude 0 is not stored.
            if (itemlat != 0 && itemlon != 0)
            {
                // If we are save a nrew message just at new element   
                if (loadSaved == false)
                {
                    Rec.Descendants(ns + "HailMessage")
                        .First()
                        .Add(
                            new XElement(ns + XmlTagname,
                                new XElement(ns + "Longitude", itemlon.ToString(new CultureInfo("en-US"))),
                                new XElement(ns + "Latitude", itemlat.ToString(new CultureInfo("en-US")))
                                )
                        );
                }
                else // Else we go for the Update 
                {
                    // Here the update is limited to the element named XmlTagname, so the first
                    // position is not touched.
                    Rec.Descendants(ns + "HailMessage").Descendants(ns + XmlTagname).Descendants(ns + "Longitude").First().Value = itemlon.ToString(new CultureInfo("en-US"));
                    Rec.Descendants(ns + "HailMessage").Descendants(ns + XmlTagname).Descendants(ns + "Latitude").First().Value = itemlat.ToString(new CultureInfo("en-US"));
                }
            }
        }

        private void workOnHavn(string XmlTagname)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // The port box holds combined code and description text, which FormSupport splits into
            // the name and the code.
            string itemhavn = FormSupport.GetDescriptionFromCodeDescription2(cbHavn.Text);
            string hCode = FormSupport.GetCodeFromCodeDescription2(cbHavn.Text);
            // FirstOrDefault yields null when no entry in havn has this LoCode, and a new XElement
            // with null content is written as an empty NationCode element.
            var country = havn.Where(x => x.LoCode == hCode).Select(x=>x.ISO3Code).FirstOrDefault();

            // If we are save a nrew message just at new element   
            if (loadSaved == false)
            {
                Rec.Descendants(ns + "HailMessage")
                    .First()
                    .Add(
                        new XElement(ns + XmlTagname,
                            new XElement(ns + "HarbourCode", hCode),
                            new XElement(ns + "NationCode", country),
                            new XElement(ns + "HarbourName", itemhavn)
                            )
                    );
            }
            else // Else we go for the Update 
            {
                // The update searches the whole record for XmlTagname, not only the HailMessage,
                // and First throws if the element is missing.
                Rec.Descendants(ns + XmlTagname).Descendants(ns + "HarbourCode").First().Value = hCode;
                Rec.Descendants(ns + XmlTagname).Descendants(ns + "HarbourName").First().Value = itemhavn;
                Rec.Descendants(ns + XmlTagname).Descendants(ns + "NationCode").First().Value = country;
            }
        }

        /// <summary>
        /// Stores only the code part of the selected Målart2 entry, appending it to a new record or
        /// overwriting the first matching element of a loaded one.
        /// </summary>
        private void workOnMålart2(string XmlTagname)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // Tag: Målart2
            string MålArt2 = FormSupport.GetCodeFromCodeDescription(cbMålart2.Text);

            // If we are save a nrew message just at new element   
            if (loadSaved == false)
            {
                Rec.Descendants(ns + "HailMessage")
                    .First()
                    .Add(
                        new XElement(ns + XmlTagname, MålArt2));
            }
            else // Else we go for the Update 
            {
                Rec.Descendants(ns + "HailMessage").Descendants(ns + XmlTagname).First().Value = MålArt2;
            }
        }

        private void workOnFARVANDEEZ(string XmlTagname)
        {

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";


            // Catch area and nation code are both taken as the code part of their combo box text.
            string Farvand = FormSupport.GetCodeFromCodeDescription(cbFarvand.Text);
            string Eez = FormSupport.GetCodeFromCodeDescription(cbEez.Text);

            // If we are save a nrew message just at new element   
            if (loadSaved == false)
            {
                Rec.Descendants(ns + "HailMessage")
                    .First()
                    .Add(
                        new XElement(ns + XmlTagname,
                            new XElement(ns + "CatchAreaName", Farvand),
                            new XElement(ns + "NationCode", Eez)
                            )
                    );
            }
            else // Else we go for the Update 
            {
                // A loaded record must already hold CatchAreaName and NationCode under XmlTagname,
                // otherwise First throws InvalidOperationException.
                Rec.Descendants(ns + "HailMessage").Descendants(ns + XmlTagname).Descendants(ns + "CatchAreaName").First().Value = Farvand;
                Rec.Descendants(ns + "HailMessage").Descendants(ns + XmlTagname).Descendants(ns + "NationCode").First().Value = Eez;
            }
        }

    }
}
