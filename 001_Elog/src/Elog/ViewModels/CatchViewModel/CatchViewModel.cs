/*
 * Records a catch in the XML logbook, either as a new entry or as a correction of an existing
 * catch. Each catch becomes a run of consecutive records: an optional partner-shift start, a
 * fishing gear record, the catch record, an optional NorHailMessage and an optional partner-shift
 * end. UpdateAndSaveCurrentlogbook drives the steps in order. It works out which old sequence
 * numbers are replaced, assigns new numbers, finds insert-before positions and builds the records.
 * It then removes overwritten records, renumbers later records and their references, inserts the
 * new group, merges duplicate catch details and saves. Three dictionaries keyed by record type
 * carry the numbers from one step to the next.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Elog.Classes;
using Elog.Interfaces;
using NLog;

namespace Elog.ViewModels.CatchViewModel
{
    using Classes;

    public class CatchViewModel
    {
        /// <summary>
        /// Members are listed in the order their records occupy within a catch group; with a
        /// partner and a hail message, a lowest number L gives start L, gear L+1, catch L+2, hail
        /// L+3 and end L+4.
        /// </summary>
        public enum CatchInformationRecordTypes { ShiftOfPartnerStart, FishingGear, Catch, NorHailMessage, ShiftOfPartnerEnd }

        /// <summary>
        /// Used only to pass the shifted sequence numbers of catch records on to
        /// UpdateSequenceNosOfSetGears.
        /// </summary>
        private readonly IModel Model;
        /// <summary>
        /// Builds the XElement for each record type; one instance serves all calls on this view
        /// model.
        /// </summary>
        private readonly RecordCreator RecordCreator = new RecordCreator();

        public CatchViewModel(IModel model)
        {
            Model = model;
        }

        /// <summary>
        /// Loads the logbook and applies the catch, as a correction when selectedSequenceNo is
        /// non-null. It then merges duplicate details in the new Catch record and saves. Returns
        /// the new sequence number per record type; the result always contains FishingGear and
        /// Catch.
        /// </summary>
        public Dictionary<CatchInformationRecordTypes, int> UpdateAndSaveCurrentlogbook(CatchRecordDto catchRecordDto, string selectedSequenceNo)
        {
            var currentlogbook = LogbookXmlHelper.Connect();
            var newSequenceNos = UpdateCurrentLogbook(currentlogbook, catchRecordDto, selectedSequenceNo);
            // Runs after insertion because it finds the new Catch record by its final sequence
            // number.
            SumRelevantCatches(currentlogbook, newSequenceNos[CatchInformationRecordTypes.Catch]);
            LogbookXmlHelper.SaveLogBookXml(currentlogbook);
            return newSequenceNos;
        }

        /// <summary>
        /// Order matters: replaced numbers feed the new numbers, both feed the insert-before
        /// positions, and all three feed record creation. The methods here only read the logbook
        /// until UpdateCurrentlogbookWithNewRecords changes it.
        /// </summary>
        private Dictionary<CatchInformationRecordTypes, int> UpdateCurrentLogbook(XElement currentlogbook, CatchRecordDto catchRecordDto, string selectedSequenceNo)
        {
            // Namespace of every element this class reads or creates; SumRelevantCatches declares
            // the same value separately.
            var ns = (XNamespace)"http://xml.elogbog.internal.jaltanix.dk";
            
            var replacesSequenceNos = GetReplacesSequenceNos(selectedSequenceNo, currentlogbook, ns);
            var newSequenceNos = GetNewSequenceNos(
                catchRecordDto,
                replacesSequenceNos,
                selectedSequenceNo,
                currentlogbook,
                ns);

            var insertBeforeSequenceNos = GetInsertBeforeSequenceNos(newSequenceNos, replacesSequenceNos, currentlogbook, ns);
            var newRecords = CreateNewRecords(catchRecordDto, newSequenceNos, replacesSequenceNos, insertBeforeSequenceNos, currentlogbook, ns);

            UpdateCurrentlogbookWithNewRecords(
                newRecords,
                newSequenceNos,
                replacesSequenceNos,
                selectedSequenceNo,
                currentlogbook,
                ns);

            return newSequenceNos;
        }

        /// <summary>
        /// Maps each record type of the catch being corrected to the sequence number it replaces.
        /// The map is empty when no correction is made, or when the selected record is not OK and
        /// has no ReplacesSequenceNo. Otherwise numbers come from the original catch C: gear C-1,
        /// hail C+1, partner start C-2, partner end C+1 or C+2.
        /// </summary>
        public Dictionary<CatchInformationRecordTypes, int> GetReplacesSequenceNos(
            string selectedSequenceNo, 
            XElement currentlogbook, 
            XNamespace ns)
        {
            if (!InCorrectionMode(selectedSequenceNo))
            {
                return new Dictionary<CatchInformationRecordTypes, int>();
            }

            // Correction path: selectedSequenceNo must parse as an integer, or int.Parse throws.
            var originalCatchSequenceNo = int.Parse(selectedSequenceNo);
            var catchRecord = LogbookXmlHelper.GetRecordWithSequenceNo(selectedSequenceNo, currentlogbook, ns);
            
            // A selected record that is not OK is itself a correction, so the group is located
            // through the record it replaces; the partner and hail checks below then read that
            // record.
            if (LogbookXmlHelper.GetStatusOfRecord(catchRecord, ns) != "OK")
            {
                var originalCatchSeqNumberElement =
                    LogbookXmlHelper.GetTagFromRecord("ReplacesSequenceNo", catchRecord, ns);
                
                if(originalCatchSeqNumberElement == null)
                    return new Dictionary<CatchInformationRecordTypes, int>();
                
                originalCatchSequenceNo = int.Parse(originalCatchSeqNumberElement.Value);
                catchRecord = LogbookXmlHelper.GetRecordWithSequenceNo(originalCatchSeqNumberElement.Value, currentlogbook, ns);
            }

            // Example: original catch 12 with a partner and a hail message gives start 10, gear
            // 11, catch 12, hail 13, end 14.
            var willCreateNorHailMessage = ShouldCreateNorHailMessage(catchRecord, ns);
            var originalCatchHasPartner = HasPartner(catchRecord, ns);

            var replacesSequenceNos = new Dictionary<CatchInformationRecordTypes, int>
            {
                { CatchInformationRecordTypes.FishingGear, originalCatchSequenceNo - 1 },
                { CatchInformationRecordTypes.Catch, originalCatchSequenceNo }
            };

            if (willCreateNorHailMessage)
            {
                replacesSequenceNos.Add(CatchInformationRecordTypes.NorHailMessage,
                    originalCatchSequenceNo + 1);
            }

            if (originalCatchHasPartner)
            {
                replacesSequenceNos.Add(CatchInformationRecordTypes.ShiftOfPartnerStart,
                    originalCatchSequenceNo - 2);

                // The partner end follows the hail message when there is one, so it moves up by
                // one.
                var norHailMessageExists = willCreateNorHailMessage ? 1 : 0;

                replacesSequenceNos.Add(CatchInformationRecordTypes.ShiftOfPartnerEnd,
                    originalCatchSequenceNo + 1 + norHailMessageExists);
            }

            return replacesSequenceNos;
        }


        /// <summary>
        /// A null selection means a new catch; any non-null string is treated as a correction.
        /// </summary>
        private static bool InCorrectionMode(string selectedSequenceNo)
        {
            return selectedSequenceNo != null;
        }

        /// <summary>
        /// Reads the operation, area name and nation code from the first matching elements of a
        /// stored catch record; First() throws if any of them is absent.
        /// </summary>
        private static bool ShouldCreateNorHailMessage(
            XElement catchRecord, 
            XNamespace ns)
        {
            // A SET operation never produces a hail message, whatever the area.
            var catchOperation = catchRecord.Descendants(ns + "CatchOperation").First().Value;

            if (catchOperation.Equals("SET"))
            {
                return false;
            }

            var catchAreaName = catchRecord.Descendants(ns + "CatchAreaName").First().Value;
            var nationCode = catchRecord.Descendants(ns + "NationCode").First().Value;

            return IsInNorArea(catchAreaName, nationCode);
        }

        /// <summary>
        /// Same decision as the XML overload, taken from the DTO being saved instead of a stored
        /// record.
        /// </summary>
        private static bool ShouldCreateNorHailMessage(CatchRecordDto catchDTO)
        {
            // The operation is compared through its ToString() text, which must read SET exactly.
            var catchOperation = catchDTO.Catch.CatchOperation.ToString();

            if (catchOperation.Equals("SET"))
            {
                return false;
            }

            var catchAreaName = catchDTO.Catch.DetailCollection.CatchArea.CatchAreaName;
            var nationCode = catchDTO.Catch.DetailCollection.CatchArea.NationCode;

            return IsInNorArea(catchAreaName, nationCode);
        }

        /// <summary>
        /// True when the area name is the fixed code 3AN or the nation code is listed in
        /// Globals.NorwegianEcoZones; either condition alone is enough.
        /// </summary>
        private static bool IsInNorArea(string catchAreaName, string nationCode)
        {
            return catchAreaName == "3AN" || Globals.NorwegianEcoZones.Contains(nationCode);
        }

        /// <summary>
        /// Only Partner elements inside the Catch element count.
        /// </summary>
        private static bool HasPartner(XElement catchRecord, XNamespace ns)
        {
            return catchRecord.Descendants(ns + "Catch").Descendants(ns + "Partner").Any();
        }

        /// <summary>
        /// A null Partner on the DTO means this catch by itself needs no partner shift records.
        /// </summary>
        private static bool HasPartner(CatchRecordDto catchRecordDto)
        {
            return catchRecordDto.Catch.Partner != null;
        }

        /// <summary>
        /// Assigns numbers from the lowest free position L; gear and catch are always present. A
        /// partner, in the DTO or in the replaced group, moves gear and catch up by one and adds a
        /// start at L and an end after them. A hail message, needed now or present before, goes
        /// after the catch. Keeping a replaced hail type lets CreateNewRecord issue it with the
        /// Delete operation when the new data no longer needs one.
        /// </summary>
        public static Dictionary<CatchInformationRecordTypes, int> GetNewSequenceNos(
            CatchRecordDto catchRecordDto,
            Dictionary<CatchInformationRecordTypes, int> replacesSequenceNos,
            string selectedSequenceNo,
            XElement currentlogbook,
            XNamespace ns)
        {
            var lowestNewSequenceNumber = GetLowestNewSequenceNumber(replacesSequenceNos,
                selectedSequenceNo, currentlogbook, ns);

            var newSequenceNos = new Dictionary<CatchInformationRecordTypes, int>
            {
                { CatchInformationRecordTypes.FishingGear, lowestNewSequenceNumber },
                { CatchInformationRecordTypes.Catch, lowestNewSequenceNumber + 1 }
            };

            var hasPartner = HasPartner(catchRecordDto) ||
                             replacesSequenceNos.ContainsKey(CatchInformationRecordTypes.ShiftOfPartnerStart);
            var hasPartnerAsValue = hasPartner ? 1 : 0;

            var shouldCreateNorHailMessage = ShouldCreateNorHailMessage(catchRecordDto) ||
                                             replacesSequenceNos.ContainsKey(CatchInformationRecordTypes.NorHailMessage);
            var shouldCreateNorHailMessageAsValue = shouldCreateNorHailMessage ? 1 : 0;

            if (hasPartner)
            {
                // Example with L=10, partner and hail: start 10, end 10+3+1=14, then gear becomes
                // 11 and catch 12.
                newSequenceNos.Add(CatchInformationRecordTypes.ShiftOfPartnerStart, lowestNewSequenceNumber);
                newSequenceNos.Add(CatchInformationRecordTypes.ShiftOfPartnerEnd, lowestNewSequenceNumber + 3 + shouldCreateNorHailMessageAsValue);

                newSequenceNos[CatchInformationRecordTypes.FishingGear] += 1;
                newSequenceNos[CatchInformationRecordTypes.Catch] += 1;
            }

            if (shouldCreateNorHailMessage)
            {
                // With a partner the hail lands at L+3 (13 in the example); without one at L+2,
                // right after the catch.
                newSequenceNos.Add(CatchInformationRecordTypes.NorHailMessage, lowestNewSequenceNumber + 2 + hasPartnerAsValue);
            }

            return newSequenceNos;
        }

        /// <summary>
        /// New catches and corrections of an OK record are numbered from
        /// LogbookXmlHelper.GetNextSequenceNoFromElement. A selected record whose status is not OK
        /// is rebuilt at its own position: the group starts one below the selected catch, or two
        /// below when a partner is involved on either side.
        /// </summary>
        private static int GetLowestNewSequenceNumber(
            Dictionary<CatchInformationRecordTypes, int> replacesSequenceNoValues,
            string selectedSequenceNo,
            XElement currentlogbook,
            XNamespace ns)
        {
            if (!InCorrectionMode(selectedSequenceNo))
            {
                return LogbookXmlHelper.GetNextSequenceNoFromElement(currentlogbook);
            }

            var catchRecordToReplace =
                LogbookXmlHelper.GetRecordWithSequenceNo(selectedSequenceNo, currentlogbook, ns);

            // Correcting an OK record keeps the old records where they are and gives the new group
            // fresh numbers.
            if (LogbookXmlHelper.GetStatusOfRecord(catchRecordToReplace, ns) == "OK")
            {
                return LogbookXmlHelper.GetNextSequenceNoFromElement(currentlogbook);
            }

            var catchRecordHasPartner = HasPartner(catchRecordToReplace, ns);
            var correctedCatchHasPartner =
                replacesSequenceNoValues.ContainsKey(CatchInformationRecordTypes.ShiftOfPartnerStart);

            // Example: selected 12 with a partner gives 10; without one, 11.
            return (catchRecordHasPartner || correctedCatchHasPartner) ?
                int.Parse(selectedSequenceNo) - 2 :
                int.Parse(selectedSequenceNo) - 1;
        }

        /// <summary>
        /// Finds positions for records that the correction adds but the original group lacked: a
        /// new partner start, partner end or hail message. The result is empty when nothing is
        /// replaced or nothing such is added. A partner start goes before the gear record of the
        /// original catch. A partner end or hail goes before the first plain record after the
        /// original group and is left out when no such record exists.
        /// </summary>
        public Dictionary<CatchInformationRecordTypes, int> GetInsertBeforeSequenceNos(
            Dictionary<CatchInformationRecordTypes, int> newSequenceNos,
            Dictionary<CatchInformationRecordTypes, int> replacesSequenceNos,
            XElement currentlogbook,
            XNamespace ns)
        {
            // A new catch replaces nothing, so no record needs an insert-before position.
            if (!replacesSequenceNos.Any())
            {
                return new Dictionary<CatchInformationRecordTypes, int>();
            }

            var willCreateNewShiftOfPartnerStartAndNotReplaceOld = 
                WillCreateNewAndNotReplaceOld(
                    CatchInformationRecordTypes.ShiftOfPartnerStart, newSequenceNos, replacesSequenceNos);

            var willCreateNewHailMessageAndNotReplaceOld = 
                WillCreateNewAndNotReplaceOld(
                    CatchInformationRecordTypes.NorHailMessage, newSequenceNos, replacesSequenceNos);

            if (!willCreateNewShiftOfPartnerStartAndNotReplaceOld &&
                !willCreateNewHailMessageAndNotReplaceOld)
            {
                return new Dictionary<CatchInformationRecordTypes, int>();
            }

            // Resolves the replaced catch number through LogbookXmlHelper.GetOriginalSequenceNo;
            // both positions are computed from that number.
            var originalCatchSequenceNumber =
                GetSequenceNumberOfOriginalCatchRecord(
                    replacesSequenceNos, currentlogbook, ns);

            var lowerInsertBeforeSequenceNumber =
                originalCatchSequenceNumber - 1;

            var upperInsertBeforeSequenceNumber =
                GetUpperInsertBeforeSequenceNumber(
                    originalCatchSequenceNumber, currentlogbook, ns);

            var insertBeforeRecords = new Dictionary<CatchInformationRecordTypes, int>();
            if (willCreateNewShiftOfPartnerStartAndNotReplaceOld)
            {
                insertBeforeRecords.Add(CatchInformationRecordTypes.ShiftOfPartnerStart, lowerInsertBeforeSequenceNumber);

                // The partner start position is kept even when the upper position is null.
                if (upperInsertBeforeSequenceNumber != null)
                {
                    insertBeforeRecords.Add(CatchInformationRecordTypes.ShiftOfPartnerEnd, (int)upperInsertBeforeSequenceNumber);
                }
            }

            if (willCreateNewHailMessageAndNotReplaceOld && upperInsertBeforeSequenceNumber != null)
            {
                insertBeforeRecords.Add(CatchInformationRecordTypes.NorHailMessage, (int)upperInsertBeforeSequenceNumber);
            }

            return insertBeforeRecords;
        }

        private static int GetSequenceNumberOfOriginalCatchRecord(
            Dictionary<CatchInformationRecordTypes, int> replacesSequenceNoValues,
            XElement currentlogbook,
            XNamespace ns)
        {
            var correctedCatchSequenceNo =
                replacesSequenceNoValues[CatchInformationRecordTypes.Catch].ToString();
            var originalCatchSequenceNo =
                LogbookXmlHelper.GetOriginalSequenceNo(correctedCatchSequenceNo, currentlogbook, ns);

            return int.Parse(originalCatchSequenceNo);
        }

        /// <summary>
        /// True only for a type that gets a new number but had no record in the replaced group.
        /// </summary>
        private bool WillCreateNewAndNotReplaceOld(
            CatchInformationRecordTypes catchInformationRecordType,
            Dictionary<CatchInformationRecordTypes, int> newSequenceNos,
            Dictionary<CatchInformationRecordTypes, int> replacesSequenceNoValues)
        {
            return newSequenceNos.ContainsKey(catchInformationRecordType) &&
                   !replacesSequenceNoValues.ContainsKey(catchInformationRecordType);
        }

        /// <summary>
        /// Starts just after the catch, or after its hail message, and walks forward over records
        /// that carry ReplacesSequenceNo or InsertBeforeSequenceNo, since those come from earlier
        /// corrections. Returns the number of the first record with neither tag, or null when no
        /// record has the next number. Example: catch 12 with hail, record 14 a correction, record
        /// 15 plain, gives 15.
        /// </summary>
        private int? GetUpperInsertBeforeSequenceNumber(int catchSequenceNumber, XElement currentlogbook, XNamespace ns)
        {
            int? upperInsertBeforeSequenceNumber = catchSequenceNumber + 1;

            var catchRecord
                = LogbookXmlHelper.GetRecordWithSequenceNo(catchSequenceNumber.ToString(), currentlogbook, ns);

            var catchRecordWillCreateNorHailMessage = ShouldCreateNorHailMessage(catchRecord, ns);
            if (catchRecordWillCreateNorHailMessage)
            {
                upperInsertBeforeSequenceNumber++;
            }

            var recordAfterCatchRecord = LogbookXmlHelper.GetRecordWithSequenceNo(
                upperInsertBeforeSequenceNumber.ToString(), currentlogbook, ns);
            while (recordAfterCatchRecord != null)
            {
                if (LogbookXmlHelper.GetTagFromRecord("ReplacesSequenceNo", recordAfterCatchRecord , ns) == null &&
                    LogbookXmlHelper.GetTagFromRecord("InsertBeforeSequenceNo", recordAfterCatchRecord, ns) == null)
                {
                    break;
                }

                upperInsertBeforeSequenceNumber++;
                recordAfterCatchRecord = LogbookXmlHelper.GetRecordWithSequenceNo(
                    upperInsertBeforeSequenceNumber.ToString(), currentlogbook, ns);
            }

            return recordAfterCatchRecord != null ? upperInsertBeforeSequenceNumber : null;
        }

        /// <summary>
        /// Builds one record per entry of newSequenceNos, pairing it with that type's replaced and
        /// insert-before numbers, or null where the type has none. The result is keyed like
        /// newSequenceNos.
        /// </summary>
        public Dictionary<CatchInformationRecordTypes, XElement> CreateNewRecords(
            CatchRecordDto catchRecordDto,
            Dictionary<CatchInformationRecordTypes, int> newSequenceNos,
            Dictionary<CatchInformationRecordTypes, int> replacesSequenceNos,
            Dictionary<CatchInformationRecordTypes, int> insertBeforeSequenceNos,
            XElement currentlogbook,
            XNamespace ns)
        {
            var newRecords = new Dictionary<CatchInformationRecordTypes, XElement>();

            foreach (var catchTypeSequenceNumberPair in newSequenceNos)
            {
                var catchInformationRecordType = catchTypeSequenceNumberPair.Key;

                var newSequenceNumber = catchTypeSequenceNumberPair.Value;
                int? replacesSequenceNumber = replacesSequenceNos.ContainsKey(catchInformationRecordType)
                    ? replacesSequenceNos[catchInformationRecordType] : (int?)null;
                int? insertBeforeSequenceNumber = insertBeforeSequenceNos.ContainsKey(catchInformationRecordType)
                    ? insertBeforeSequenceNos[catchInformationRecordType] : (int?)null;

                var newRecord = CreateNewRecord(catchInformationRecordType, catchRecordDto, newSequenceNumber,
                    replacesSequenceNumber, insertBeforeSequenceNumber, currentlogbook, ns);
                newRecords.Add(catchInformationRecordType, newRecord);
            }

            return newRecords;
        }

        /// <summary>
        /// Dispatches on record type to RecordCreator. The partner start carries the DTO partner
        /// and start time, while the partner end passes a null partner with the end time. For
        /// NorHailMessage the operation, area and time are derived first. A type outside the switch
        /// yields null.
        /// </summary>
        public XElement CreateNewRecord(
            CatchInformationRecordTypes catchInformationRecordType,
            CatchRecordDto catchRecordDto,
            int newSequenceNumber,
            int? replacesSequenceNumber,
            int? insertBeforeSequenceNumber,
            XElement currentlogbook,
            XNamespace ns)
        {
            XElement newRecord = null;
            switch (catchInformationRecordType)
            {
                case CatchInformationRecordTypes.ShiftOfPartnerStart:
                    newRecord = RecordCreator.CreateShiftOfPartnerRecord(
                        catchRecordDto.Catch.Partner,
                        catchRecordDto.Catch.StartDateTime,
                        newSequenceNumber,
                        replacesSequenceNumber,
                        insertBeforeSequenceNumber,
                        ns);
                    break;

                case CatchInformationRecordTypes.FishingGear:
                    newRecord = RecordCreator.CreateFishingGearRecord(
                        catchRecordDto.Catch.FishingGear,
                        newSequenceNumber,
                        replacesSequenceNumber,
                        insertBeforeSequenceNumber,
                        ns);
                    break;

                case CatchInformationRecordTypes.Catch:
                    newRecord = RecordCreator.CreateCatchRecord(
                        catchRecordDto,
                        newSequenceNumber,
                        replacesSequenceNumber,
                        insertBeforeSequenceNumber,
                        ns);
                    break;

                case CatchInformationRecordTypes.NorHailMessage:
                    var norHailMessageOperation =
                        GetNorHailMessageOperation(catchRecordDto, replacesSequenceNumber);
                    var catchAreaDto = GetNorHailMessageCatchAreaDto(
                        catchRecordDto,
                        norHailMessageOperation,
                        replacesSequenceNumber,
                        currentlogbook,
                        ns);
                    var dateTimeDto = GetNorHailMessageDateTime(catchRecordDto);

                    newRecord = RecordCreator.CreateNorHailMessageRecord(
                        catchAreaDto,
                        dateTimeDto,
                        norHailMessageOperation,
                        newSequenceNumber,
                        replacesSequenceNumber, insertBeforeSequenceNumber, ns);
                    break;

                case CatchInformationRecordTypes.ShiftOfPartnerEnd:
                    newRecord = RecordCreator.CreateShiftOfPartnerRecord(
                        null,
                        catchRecordDto.Catch.EndDateTime,
                        newSequenceNumber,
                        replacesSequenceNumber,
                        insertBeforeSequenceNumber, 
                        ns);
                    break;
            }
            return newRecord;
        }

        /// <summary>
        /// Returns Create when nothing is replaced; otherwise Update if the new catch still needs a
        /// hail message, and Delete if it does not.
        /// </summary>
        private static string GetNorHailMessageOperation(
            CatchRecordDto catchRecordDto,
            int? replacesSequenceNumber)
        {
            if (replacesSequenceNumber == null)
            {
                return "Create";
            }

            return ShouldCreateNorHailMessage(catchRecordDto) ?
                "Update" :
                "Delete";
        }

        /// <summary>
        /// A Delete message repeats the area of the message it removes, read from the stored
        /// record, while Create and Update use the DTO area. Delete only arises with a replaced
        /// number, so the cast always has a value.
        /// </summary>
        private CatchRecordDto.CatchAreaDto GetNorHailMessageCatchAreaDto(
            CatchRecordDto catchRecordDto,
            string operation,
            int? replacesSequenceNumber,
            XElement currentlogbook,
            XNamespace ns)
        {
            return operation.Equals("Delete") ?
                GetCatchAreaFromPreviousHailMessage((int)replacesSequenceNumber, currentlogbook, ns) :
                catchRecordDto.Catch.DetailCollection.CatchArea;
        }

        /// <summary>
        /// Takes the first CatchArea under a HailMessage element of the replaced record; First()
        /// throws when those elements are absent.
        /// </summary>
        private static CatchRecordDto.CatchAreaDto GetCatchAreaFromPreviousHailMessage(
            int replacesSequenceNumber,
            XElement currentlogbook,
            XNamespace ns)
        {
            var replacedRecord = LogbookXmlHelper.GetRecordWithSequenceNo(replacesSequenceNumber.ToString(), currentlogbook, ns);

            var replacedCatchArea =
                replacedRecord.Descendants(ns + "HailMessage").Descendants(ns + "CatchArea").First();

            var catchAreaDto = new CatchRecordDto.CatchAreaDto
            {
                CatchAreaName = replacedCatchArea.Descendants(ns + "CatchAreaName").First().Value,
                NationCode = replacedCatchArea.Descendants(ns + "NationCode").First().Value
            };

            return catchAreaDto;
        }

        /// <summary>
        /// Prefers the end time and falls back to the start time when it is null.
        /// </summary>
        private static CatchRecordDto.DateTimeDto GetNorHailMessageDateTime(CatchRecordDto catchRecordDto)
        {
            var catchDto = catchRecordDto.Catch;
            return catchDto.EndDateTime != null ? catchDto.EndDateTime : catchDto.StartDateTime;
        }

        /// <summary>
        /// The order of steps is required. Overwritten records leave first, and later records are
        /// renumbered to free the new range. Only then is the new group inserted and referenced.
        /// Inserting before renumbering would make the renumbering query pick up the new records
        /// too.
        /// </summary>
        public void UpdateCurrentlogbookWithNewRecords(
            Dictionary<CatchInformationRecordTypes, XElement> newRecords,
            Dictionary<CatchInformationRecordTypes, int> newSequenceNos,
            Dictionary<CatchInformationRecordTypes, int> replacesSequenceNos,
            string selectedSequenceNo,
            XElement currentlogbook,
            XNamespace ns)
        {
            RemoveRecordsToOverwrite(replacesSequenceNos, selectedSequenceNo, currentlogbook, ns);

            UpdateSeqNoOfAndReferencesToRecordsAfter(newSequenceNos, currentlogbook, ns);

            InsertAndUpdateReferencesToNewRecords(newRecords, newSequenceNos, currentlogbook, ns);
        }

        /// <summary>
        /// ToArray materialises the matches before any removal, so removal does not run while the
        /// lazy query over Descendants is still being enumerated.
        /// </summary>
        private static void RemoveRecordsToOverwrite(
            Dictionary<CatchInformationRecordTypes, int> replacesSequenceNos,
            string selectedSequenceNo,
            XElement currentlogbook,
            XNamespace ns)
        {
            var recordsToOverwrite =
                GetRecordsToOverwrite(replacesSequenceNos, selectedSequenceNo, currentlogbook, ns).ToArray();

            foreach (var recordToReplace in recordsToOverwrite)
            {
                recordToReplace.Remove();
            }
        }

        /// <summary>
        /// Only a selected record with status Inserted has its group physically removed; other
        /// corrections keep the old records. The range runs from the gear record, or the partner
        /// start before it, up to the hail and partner end. Example: selected 12 with partner and
        /// hail gives 12-1-1=10 up to 12+1+1=14.
        /// </summary>
        private static IEnumerable<XElement> GetRecordsToOverwrite(
            Dictionary<CatchInformationRecordTypes, int> replacesSequenceNos,
            string selectedSequenceNo,
            XElement currentlogbook,
            XNamespace ns)
        {
            if (selectedSequenceNo == null)
            {
                return new Collection<XElement>();
            }

            var selectedRecord = LogbookXmlHelper.GetRecordWithSequenceNo(selectedSequenceNo, currentlogbook, ns);
            var statusOfSelectedRecord = LogbookXmlHelper.GetStatusOfRecord(selectedRecord, ns);

            if (statusOfSelectedRecord != "Inserted")
            {
                return new Collection<XElement>();
            }

            var selectedSequenceNoAsInt = int.Parse(selectedSequenceNo);

            // Either flag counts: a partner in the stored record or one in the replaced group.
            var partnerOffset = GetPartnerOffset(replacesSequenceNos, selectedRecord, ns);
            var norHailMessageOffset = GetNorHailMessageOffset(replacesSequenceNos, selectedRecord, ns);

            var minSequenceNo = selectedSequenceNoAsInt - 1 - partnerOffset;
            var maxSequenceNo = selectedSequenceNoAsInt + norHailMessageOffset + partnerOffset;

            // The query is lazy; RemoveRecordsToOverwrite materialises it before removing
            // anything.
            return currentlogbook.Descendants(ns + "Record").Where(record =>
            {
                var recordSequenceNo = int.Parse(LogbookXmlHelper.GetSequenceNoByRecord(record));
                return minSequenceNo <= recordSequenceNo && recordSequenceNo <= maxSequenceNo;
            });
        }

        private static int GetPartnerOffset(
            Dictionary<CatchInformationRecordTypes, int> replacesSequenceNos,
            XElement catchRecordToReplace,
            XNamespace ns)
        {
            var catchToReplaceHasPartner = HasPartner(catchRecordToReplace, ns);
            var willCreateNewShiftOfPartner =
                replacesSequenceNos.ContainsKey(CatchInformationRecordTypes.ShiftOfPartnerEnd);

            return (catchToReplaceHasPartner || willCreateNewShiftOfPartner) ? 1 : 0;
        }

        private static int GetNorHailMessageOffset(
            Dictionary<CatchInformationRecordTypes, int> replacesSequenceNos,
            XElement catchRecordToReplace,
            XNamespace ns)
        {
            var catchToReplaceWillCreateNorHailMessage = ShouldCreateNorHailMessage(catchRecordToReplace, ns);
            var willCreateNewNorHailMessage =
                replacesSequenceNos.ContainsKey(CatchInformationRecordTypes.NorHailMessage);

            return (catchToReplaceWillCreateNorHailMessage || willCreateNewNorHailMessage) ? 1 : 0;
        }

        /// <summary>
        /// Renumbers every record at or above the lowest new number so that it follows the highest
        /// new number. Offset is max new + 1 - min existing; for example, new 10..14 with existing
        /// records from 10 gives 15-10=5. It also shifts references inside those records, refreshes
        /// ReplacedBySequenceNo on the records they point to, and reports shifted catch records to
        /// the model.
        /// </summary>
        private void UpdateSeqNoOfAndReferencesToRecordsAfter(
            Dictionary<CatchInformationRecordTypes, int> newSequenceNos,
            XElement currentlogbook,
            XNamespace ns)
        {
            var minNewSequenceNoValue = newSequenceNos.Values.Min();
            // Deferred query; each later use filters again on the current SequenceNo values.
            var recordsAfterNewRecords = GetRecordsAfterSequenceNo(minNewSequenceNoValue, currentlogbook, ns);

            if (!recordsAfterNewRecords.Any())
            {
                return;
            }

            // Collected before the shift, so these are the old numbers of records containing a
            // Catch element, which the model then shifts by the same offset.
            var sequenceNosRemainingToUpdate = new List<string>();
            foreach (var recordAfterNewRecords in recordsAfterNewRecords)
            {
                if (recordAfterNewRecords.Descendants(ns + "Catch").Any())
                {
                    var recordSeqNo = LogbookXmlHelper.GetSequenceNoByRecord(recordAfterNewRecords);
                    sequenceNosRemainingToUpdate.Add(recordSeqNo);
                }
            }
            var minRecordsAfterSequenceNo = GetMinSequenceNoOfRecords(recordsAfterNewRecords, ns);
            // The +1 is the first number free after the new group.
            var maxNewSequenceNoValue = newSequenceNos.Values.Max() + 1;

            var sequenceNoOffset = maxNewSequenceNoValue - minRecordsAfterSequenceNo;

            // Only references to numbers at or above the first shifted record move; references to
            // earlier records stay valid. This must run before UpdateReferencesToRecords, which
            // looks records up by these values.
            IncrementReplacesSequenceNosFrom(minRecordsAfterSequenceNo, sequenceNoOffset, recordsAfterNewRecords, ns);

            IncrementSequenceNoOfRecords(sequenceNoOffset, recordsAfterNewRecords, ns);

            // Points each replaced record's ReplacedBySequenceNo at the shifted number of its
            // replacement.
            UpdateReferencesToRecords(recordsAfterNewRecords, currentlogbook, ns);

            UpdateSequenceNosOfSetGears(sequenceNosRemainingToUpdate, sequenceNoOffset);
        }

        /// <summary>
        /// Adds delta to each ReplacesSequenceNo value inside the records that is at least
        /// minSequenceNo; ToList fixes the element set before any value is rewritten.
        /// </summary>
        private static void IncrementReplacesSequenceNosFrom(
            int minSequenceNo,
            int delta,
            IEnumerable<XElement> records,
            XNamespace ns)
        {
            foreach (var reference in records.Descendants(ns + "ReplacesSequenceNo").ToList())
            {
                var referencedSequenceNo = int.Parse(reference.Value);
                if (referencedSequenceNo >= minSequenceNo)
                {
                    reference.Value = (referencedSequenceNo + delta).ToString();
                }
            }
        }

        private static IEnumerable<XElement> GetRecordsAfterSequenceNo(int sequenceNo, XElement currentlogbook, XNamespace ns)
        {
            return currentlogbook.Descendants(ns + "Record").Where(record => GetSequenceNoOfRecordAsInt(record) >= sequenceNo);
        }

        private static int GetSequenceNoOfRecordAsInt(XElement record)
        {
            return int.Parse(LogbookXmlHelper.GetSequenceNoByRecord(record));
        }

        /// <summary>
        /// Reads every SequenceNo element below the records. Min throws on empty input, which the
        /// caller rules out with its Any check.
        /// </summary>
        private static int GetMinSequenceNoOfRecords(IEnumerable<XElement> records, XNamespace ns)
        {
            return records.Descendants(ns + "SequenceNo").Select(record => int.Parse(record.Value)).Min();
        }

        /// <summary>
        /// Adds delta to the first SequenceNo element of each record.
        /// </summary>
        private static void IncrementSequenceNoOfRecords(
            int delta, 
            IEnumerable<XElement> records, 
            XNamespace ns)
        {
            foreach (var record in records)
            {
                var recordSequenceNoElement = record.Descendants(ns + "SequenceNo").First();
                var recordSequenceNo = int.Parse(recordSequenceNoElement.Value);
                recordSequenceNoElement.Value = (recordSequenceNo + delta).ToString();
            }
        }

        private static void UpdateReferencesToRecords(
            IEnumerable<XElement> records,
            XElement currentlogbook,
            XNamespace ns)
        {
            foreach (var record in records)
            {
                UpdateReferenceToRecord(record, currentlogbook, ns);
            }
        }

        /// <summary>
        /// Only records that correct another record are handled: the record named in
        /// ReplacesSequenceNo gets its ReplacedBySequenceNo set to this record's own number.
        /// </summary>
        private static void UpdateReferenceToRecord(
            XElement record, 
            XElement currentlogbook, 
            XNamespace ns)
        {
            var replacedSequenceNoElement = record.Descendants(ns + "ReplacesSequenceNo").FirstOrDefault();

            if (replacedSequenceNoElement != null)
            {
                var newReplacedBySequenceNoValue = record.Descendants(ns + "SequenceNo").First().Value;
                var correctedRecord =
                    LogbookXmlHelper.GetRecordWithSequenceNo(replacedSequenceNoElement.Value, currentlogbook, ns);

                UpdateOrSetReplacedBySequenceNo(newReplacedBySequenceNoValue, correctedRecord, ns);
            }
        }

        /// <summary>
        /// Delegates to the model with the old catch numbers and the offset.
        /// </summary>
        public void UpdateSequenceNosOfSetGears(List<string> sequenceNosToUpdate, int delta)
        {
            Model.UpdateSequenceNosOfSetGears(sequenceNosToUpdate, delta);
        }

        /// <summary>
        /// Overwrites an existing ReplacedBySequenceNo, or adds one directly after the first Status
        /// element.
        /// </summary>
        private static void UpdateOrSetReplacedBySequenceNo(
            string newReplacedBySequenceNoValue,
            XElement record,
            XNamespace ns)
        {
            var replacedBySequenceNoElement =
                record.Descendants(ns + "ReplacedBySequenceNo").FirstOrDefault();

            if (replacedBySequenceNoElement != null)
            {
                replacedBySequenceNoElement.Value = newReplacedBySequenceNoValue;
            }
            else
            {
                var newReplacedBySequenceNoElement =
                    new XElement(ns + "ReplacedBySequenceNo", newReplacedBySequenceNoValue);

                record.Descendants(ns + "Status").First().AddAfterSelf(newReplacedBySequenceNoElement);
            }
        }

        /// <summary>
        /// After insertion, each new record that replaces another marks the old one with the new
        /// record's number.
        /// </summary>
        private static void InsertAndUpdateReferencesToNewRecords(
            Dictionary<CatchInformationRecordTypes, XElement> newRecords,
            Dictionary<CatchInformationRecordTypes, int> newSequenceNos,
            XElement currentlogbook,
            XNamespace ns)
        {
            InsertNewRecords(newRecords, newSequenceNos, currentlogbook, ns);

            UpdateReferencesToRecords(newRecords.Values, currentlogbook, ns);
        }

        /// <summary>
        /// Sorts the new records by sequence number and inserts them as one block right after the
        /// record numbered one below the lowest new number. That record must exist. Example: new
        /// 10..14 go after record 9.
        /// </summary>
        private static void InsertNewRecords(
            Dictionary<CatchInformationRecordTypes, XElement> newRecords,
            Dictionary<CatchInformationRecordTypes, int> newSequenceNos,
            XElement currentlogbook,
            XNamespace ns)
        {
            var orderByRecords = newRecords.Values.OrderBy(record => GetSequenceNoOfRecordAsInt(record));
            var minSequenceNoOfNewRecords = newSequenceNos.Values.Min();
            var recordBeforeNewRecords =
                LogbookXmlHelper.GetRecordWithSequenceNo( 
                    (minSequenceNoOfNewRecords - 1).ToString(), currentlogbook, ns);

            // AddAfterSelf adds the sequence in order, so the block stays sorted.
            recordBeforeNewRecords.AddAfterSelf(orderByRecords);
        }

        /// <summary>
        /// Merges the non-discard Detail entries of the catch record numbered seqNo that share
        /// species code and catch property. Only a record whose first DiscardRecord is N is
        /// processed; otherwise nothing changes. Merged entries are appended to the first
        /// DetailCollection, after any discard details left there.
        /// </summary>
        private static void SumRelevantCatches(XElement item, int seqNo)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            var logbookDetails = item.Descendants(ns + "Record").Where(i =>
                int.Parse(i.Descendants(ns + "SequenceNo").First().Value) == seqNo
                && i.Descendants(ns + "DiscardRecord").Any() &&
                i.Descendants(ns + "DiscardRecord").First().Value == "N").FirstOrDefault();
            if (logbookDetails != null)
            {


                // The details are copied into DetailRec values before their XML entries are
                // removed below.
                var Allcatches =
                    logbookDetails.Descendants(ns + "DetailCollection").Descendants(ns + "Detail").Where(x =>
                    x.Descendants(ns + "DiscardRecord").First().Value == "N").ToList();

                var detailsList = new List<DetailRec>();

                foreach (var catchrec in Allcatches)
                {
                    var arec = new DetailRec
                    {
                        SpeciesCode = catchrec.Descendants(ns + "SpeciesCode").FirstOrDefault()?.Value,
                        Weight = catchrec.Descendants(ns + "Weight").FirstOrDefault()?.Value,
                        CatchProperty = catchrec.Descendants(ns + "CatchProperty").FirstOrDefault()?.Value,
                        DiscardRecord = catchrec.Descendants(ns + "DiscardRecord").FirstOrDefault()?.Value,
                        Count = catchrec.Descendants(ns + "Count").FirstOrDefault()?.Value ?? string.Empty
                    };
                    detailsList.Add(arec);
                }

                // Groups by species code and catch property; each group becomes one Detail.
                var othercatches = detailsList.GroupBy(x => new { x.SpeciesCode, x.CatchProperty }).ToList();


                // Removes the same elements that were copied into detailsList.
                logbookDetails.Descendants(ns + "DetailCollection").Descendants(ns + "Detail").Where(x =>
                    x.Descendants(ns + "DiscardRecord").First().Value == "N").Remove();

                foreach (var detail in othercatches)
                {
                    decimal csum = 0m;
                    int countsum = 0;
                    string species = "";
                    string DiscardRec = "";
                    string Catchprop = "";

                    // Species, property and discard value come from the last item. Species and
                    // property are equal within a group, and the filter above made every discard
                    // value N.
                    foreach (var item2 in detail)
                    {
                        
                        species = item2.SpeciesCode;
                        DiscardRec = item2.DiscardRecord;
                        Catchprop = item2.CatchProperty;
                        // An empty Count counts as 0; a null or empty weight is skipped, others
                        // are parsed with invariant culture. Example: two entries with weights
                        // 10.5 and 4.5 and counts 2 and empty give weight 15.0 and count 2.
                        var count = (item2.Count.Equals(String.Empty)) ? 0 : int.Parse(item2.Count);
                        countsum = countsum + count;
                        if (item2.Weight != "" && item2.Weight != null)
                        {
                            decimal c = decimal.Parse(item2.Weight, System.Globalization.CultureInfo.InvariantCulture);
                            csum = csum + c;
                        }
                    }
                    // A Count element is written only when the summed count is non-zero.
                    if (countsum != 0)
                        logbookDetails.Descendants(ns + "DetailCollection").First().Add(
                            new XElement(ns + "Detail",
                                new XElement(ns + "SpeciesCode", species),
                                new XElement(ns + "Weight", csum),
                                new XElement(ns + "Count", countsum),
                                new XElement(ns + "CatchProperty", Catchprop),
                                new XElement(ns + "DiscardRecord", DiscardRec)
                            ));
                    else
                        logbookDetails.Descendants(ns + "DetailCollection").First().Add(
                            new XElement(ns + "Detail",
                                new XElement(ns + "SpeciesCode", species),
                                new XElement(ns + "Weight", csum),
                                new XElement(ns + "CatchProperty", Catchprop),
                                new XElement(ns + "DiscardRecord", DiscardRec)
                            ));
                }

            }

        }
    }
}
