/*
 * Builds LINQ to XML Record elements for four record kinds: fishing gear, catch, partner shift and
 * hail message. Each public Create...Record method writes SequenceNo, Status "Inserted" and the
 * optional ReplacesSequenceNo and InsertBeforeSequenceNo, then nests tags made by the private
 * helpers, all named in the caller's namespace. A helper given a null DTO returns null, and LINQ
 * to XML skips null content. A final pass then strips every descendant whose text is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Elog.ViewModels;

namespace Elog;

internal class RecordCreator
{
	public XElement CreateFishingGearRecord(CatchRecordDto.FishingGearDto fishingGearDto, int sequenceNo, int? replacesSequenceNo, int? insertBeforeSequenceNo, XNamespace ns)
	{
		// Unlike the catch record, this one has no DraftRecord or Comment, and FishingGear sits
		// directly under Record; with a null DTO and null sequence links, only SequenceNo and
		// Status remain.
		XElement record = new XElement(ns + "Record", new XElement(ns + "SequenceNo", sequenceNo), new XElement(ns + "Status", "Inserted"), new XElement(ns + "ReplacesSequenceNo", replacesSequenceNo), new XElement(ns + "InsertBeforeSequenceNo", insertBeforeSequenceNo), CreateFishingGearTag(fishingGearDto, ns));
		RemoveEmptyDescendantTags(record);
		return record;
	}

	public XElement CreateCatchRecord(CatchRecordDto catchRecordDto, int sequenceNo, int? replacesSequenceNo, int? insertBeforeSequenceNo, XNamespace ns)
	{
		CatchRecordDto.CatchDto @catch = catchRecordDto.Catch;
		// The comment is converted only when present; null stays null, and the empty Comment
		// element it produces is removed below.
		string comment = ((catchRecordDto.Comment != null) ? FormSupport.CommentToXML(catchRecordDto.Comment) : null);
		// Children appear in argument order. Example: a Catch with only Duration = 30 and a
		// StartDateTime whose Date, Hour and Minute are all null ends up holding just Duration,
		// because StartDateTime has empty text and is stripped along with its empty children.
		XElement record = new XElement(ns + "Record", new XElement(ns + "SequenceNo", sequenceNo), new XElement(ns + "DraftRecord", "N"), new XElement(ns + "Status", "Inserted"), new XElement(ns + "ReplacesSequenceNo", replacesSequenceNo), new XElement(ns + "InsertBeforeSequenceNo", insertBeforeSequenceNo), new XElement(ns + "Comment", comment), new XElement(ns + "Catch", CreatePartnerTag("Partner", @catch.Partner, ns), new XElement(ns + "CatchOperation", @catch.CatchOperation), new XElement(ns + "NumberOfPassiveFishingGear", @catch.NumberOfPassiveFishingGear), CreateFishingGearTag(@catch.FishingGear, ns), CreateGearProblemsTag(@catch.GearProblems, ns), new XElement(ns + "Duration", @catch.Duration), CreatePositionTag("StartPosition", @catch.StartPosition, ns), CreatePositionTag("EndPosition", @catch.EndPosition, ns), CreateDateTimeTag("StartDateTime", @catch.StartDateTime, ns), CreateDateTimeTag("EndDateTime", @catch.EndDateTime, ns), CreateDateTimeTag("Event1DateTime", @catch.Event1DateTime, ns), CreateDetailCollectionTag(@catch.DetailCollection, ns), new XElement(ns + "TrialCatch", @catch.TrialCatch)));
		// This must run after the whole tree is built, because an element's Value joins the text
		// of all its descendants. A Catch whose fields are all null therefore has Value "" and
		// goes as one unit, while a field set to 0 prints "0" and stays.
		RemoveEmptyDescendantTags(record);
		return record;
	}

	public XElement CreateShiftOfPartnerRecord(CatchRecordDto.PartnerDto partnerDto, CatchRecordDto.DateTimeDto dateTime, int sequenceNo, int? replacesSequenceNo, int? insertBeforeSequenceNo, XNamespace ns)
	{
		// If both partnerDto and dateTime are null, ShiftOfPartner has no children and is stripped
		// too.
		XElement record = new XElement(ns + "Record", new XElement(ns + "SequenceNo", sequenceNo), new XElement(ns + "Status", "Inserted"), new XElement(ns + "ReplacesSequenceNo", replacesSequenceNo), new XElement(ns + "InsertBeforeSequenceNo", insertBeforeSequenceNo), new XElement(ns + "ShiftOfPartner", CreatePartnerTag("NewPartner", partnerDto, ns), CreateDateTimeTag("DateTime", dateTime, ns)));
		RemoveEmptyDescendantTags(record);
		return record;
	}

	public XElement CreateNorHailMessageRecord(CatchRecordDto.CatchAreaDto catchAreaDto, CatchRecordDto.DateTimeDto dateTime, string operation, int sequenceNo, int? replacesSequenceNo, int? insertBeforeSequenceNo, XNamespace ns)
	{
		// HailMessageType, ForwardNation and Activity are fixed literals whatever the input;
		// catchAreaDto must be non-null because its two fields are read without a check.
		XElement record = new XElement(ns + "Record", new XElement(ns + "SequenceNo", sequenceNo), new XElement(ns + "Status", "Inserted"), new XElement(ns + "ReplacesSequenceNo", replacesSequenceNo), new XElement(ns + "InsertBeforeSequenceNo", insertBeforeSequenceNo), new XElement(ns + "HailMessage", new XElement(ns + "HailMessageType", "FAN"), new XElement(ns + "Operation", operation), CreateDateTimeTag("Event1DateTime", dateTime, ns), new XElement(ns + "ForwardNation", "NOR"), new XElement(ns + "CatchArea", new XElement(ns + "CatchAreaName", catchAreaDto.CatchAreaName), new XElement(ns + "NationCode", catchAreaDto.NationCode)), new XElement(ns + "Activity", "FIS")));
		RemoveEmptyDescendantTags(record);
		return record;
	}

	/// <summary>
	/// tagName lets one partner shape serve as Partner in catch records and as NewPartner in
	/// partner-shift records.
	/// </summary>
	private XElement CreatePartnerTag(string tagName, CatchRecordDto.PartnerDto partner, XNamespace ns)
	{
		if (partner == null)
		{
			return null;
		}
		return new XElement(ns + tagName, new XElement(ns + "VisibleIdentification", partner.VisibleIdentification), new XElement(ns + "Name", partner.Name), new XElement(ns + "FlagState", partner.FlagState), new XElement(ns + "RadioCallSign", partner.RadioCallSign), new XElement(ns + "EuIdent", partner.EuIdent));
	}

	private XElement CreateFishingGearTag(CatchRecordDto.FishingGearDto fishingGear, XNamespace ns)
	{
		if (fishingGear == null)
		{
			return null;
		}
		return new XElement(ns + "FishingGear", new XElement(ns + "GearCode", fishingGear.GearCode), new XElement(ns + "MeshSize", fishingGear.MeshSize), new XElement(ns + "Length", fishingGear.Length), new XElement(ns + "Height", fishingGear.Height), new XElement(ns + "Count", fishingGear.Count), new XElement(ns + "Panel", fishingGear.Panel));
	}

	/// <summary>
	/// This helper is public, unlike the other tag builders; its DateTime and Position children go
	/// through the shared helpers and follow the same null and empty rules.
	/// </summary>
	public XElement CreateGearProblemsTag(CatchRecordDto.GearProblemsDto gearProblems, XNamespace ns)
	{
		if (gearProblems == null)
		{
			return null;
		}
		return new XElement(ns + "GearProblems", new XElement(ns + "GearProblem", gearProblems.GearProblem), new XElement(ns + "GearProblemCode", gearProblems.GearProblemCode), new XElement(ns + "UnitsAffected", gearProblems.UnitsAffected), CreateDateTimeTag("DateTime", gearProblems.DateTime, ns), CreatePositionTag("Position", gearProblems.Position, ns), new XElement(ns + "RecoveryMeasure", gearProblems.RecoveryMeasure), new XElement(ns + "Comment", gearProblems.Comment));
	}

	private XElement CreateDateTimeTag(string tagName, CatchRecordDto.DateTimeDto dateTime, XNamespace ns)
	{
		if (dateTime == null)
		{
			return null;
		}
		return new XElement(ns + tagName, new XElement(ns + "Date", dateTime.Date), new XElement(ns + "Hour", dateTime.Hour), new XElement(ns + "Minute", dateTime.Minute));
	}

	/// <summary>
	/// Longitude and Latitude are decimals, which LINQ to XML writes in culture-invariant form.
	/// </summary>
	private XElement CreatePositionTag(string tagName, CatchRecordDto.PositionDto position, XNamespace ns)
	{
		if (position == null)
		{
			return null;
		}
		return new XElement(ns + tagName, new XElement(ns + "IcesSquare", position.IcesSquare), new XElement(ns + "Longitude", position.Longitude), new XElement(ns + "Latitude", position.Latitude));
	}

	/// <summary>
	/// The CatchArea wrapper is always emitted here, even when all its fields are null; the
	/// record-level cleanup drops it if no text remains.
	/// </summary>
	private XElement CreateDetailCollectionTag(CatchRecordDto.DetailCollectionDto detailCollection, XNamespace ns)
	{
		if (detailCollection == null)
		{
			return null;
		}
		return new XElement(ns + "DetailCollection", new XElement(ns + "CatchArea", CreatePositionTag("CatchPosition", detailCollection.CatchArea.CatchPosition, ns), new XElement(ns + "IcesSquare", detailCollection.CatchArea.IcesSquare), new XElement(ns + "CatchAreaName", detailCollection.CatchArea.CatchAreaName), new XElement(ns + "NationCode", detailCollection.CatchArea.NationCode), new XElement(ns + "Natura2000", detailCollection.CatchArea.Natura2000), new XElement(ns + "FishingDepth", detailCollection.CatchArea.FishingDepth), new XElement(ns + "BottomDepth", detailCollection.CatchArea.BottomDepth)), GetDetailTags(detailCollection.Details, ns));
	}

	/// <summary>
	/// A null list becomes an empty one, so DetailCollection gets no Detail children; otherwise
	/// each DTO yields one Detail, in list order.
	/// </summary>
	private List<XElement> GetDetailTags(List<CatchRecordDto.DetailDto> detailDtoList, XNamespace ns)
	{
		if (detailDtoList == null)
		{
			return new List<XElement>();
		}
		return detailDtoList.ConvertAll((CatchRecordDto.DetailDto detailDto) => new XElement(ns + "Detail", new XElement(ns + "SpeciesCode", detailDto.SpeciesCode), new XElement(ns + "Weight", detailDto.Weight), new XElement(ns + "Count", detailDto.Count), new XElement(ns + "CatchProperty", detailDto.CatchProperty), new XElement(ns + "DiscardRecord", detailDto.DiscardRecord), new XElement(ns + "DiscardReason", detailDto.DiscardReason)));
	}

	private void RemoveEmptyDescendantTags(XElement record)
	{
		// Descendants() excludes record itself, so Record always survives. Remove copies the
		// matches before detaching them, so a parent and its already-matched empty children can be
		// removed in one pass.
		record.Descendants().Where((XElement tag) => tag.Value == string.Empty).Remove();
	}
}
