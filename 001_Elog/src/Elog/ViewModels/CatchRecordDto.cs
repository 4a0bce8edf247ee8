/*
 * Plain mutable DTOs for one catch record: a Comment plus a CatchDto whose nested partner, gear,
 * gear-problem, position, date-time and detail types match the elements RecordCreator writes. A
 * null DTO or null value produces no XML element, while zero or non-empty text is written.
 */
using System;
using System.Collections.Generic;

namespace Elog.ViewModels;

public class CatchRecordDto
{
	public class CatchDto
	{
		public PartnerDto Partner { get; set; }

		public string CatchOperation { get; set; }

		public int? NumberOfPassiveFishingGear { get; set; }

		public FishingGearDto FishingGear { get; set; }

		public GearProblemsDto GearProblems { get; set; }

		public int? Duration { get; set; }

		public PositionDto StartPosition { get; set; }

		public PositionDto EndPosition { get; set; }

		public DateTimeDto StartDateTime { get; set; }

		public DateTimeDto EndDateTime { get; set; }

		public DateTimeDto Event1DateTime { get; set; }

		public DetailCollectionDto DetailCollection { get; set; }

		public string TrialCatch { get; set; }
	}

	public class PartnerDto
	{
		public string VisibleIdentification { get; set; }

		public string Name { get; set; }

		public string FlagState { get; set; }

		public string RadioCallSign { get; set; }

		public string EuIdent { get; set; }
	}

	public class FishingGearDto
	{
		public string GearCode { get; set; }

		public int? MeshSize { get; set; }

		public int? Length { get; set; }

		public int? Height { get; set; }

		public int? Count { get; set; }

		public int? Panel { get; set; }
	}

	public class GearProblemsDto
	{
		public int? GearProblem { get; set; }

		public string GearProblemCode { get; set; }

		public int? UnitsAffected { get; set; }

		public DateTimeDto DateTime { get; set; }

		public PositionDto Position { get; set; }

		public string RecoveryMeasure { get; set; }

		public string Comment { get; set; }
	}

	/// <summary>
	/// Shared by StartPosition, EndPosition, the gear-problem Position and CatchPosition;
	/// RecordCreator supplies the tag name each time.
	/// </summary>
	public class PositionDto
	{
		public string IcesSquare { get; set; }

		public decimal? Longitude { get; set; }

		public decimal? Latitude { get; set; }
	}

	public class DateTimeDto
	{
		/// <summary>
		/// Date is text passed through unchanged, while Hour and Minute are written as integers
		/// when set.
		/// </summary>
		public string Date { get; set; }

		public int? Hour { get; set; }

		public int? Minute { get; set; }
	}

	public class DetailCollectionDto
	{
		/// <summary>
		/// RecordCreator reads CatchArea members without a null check, so a DetailCollectionDto
		/// needs a CatchArea.
		/// </summary>
		public CatchAreaDto CatchArea { get; set; }

		/// <summary>
		/// May be null, which yields no Detail elements rather than an error.
		/// </summary>
		public List<DetailDto> Details { get; set; }
	}

	public class CatchAreaDto
	{
		public PositionDto CatchPosition { get; set; }

		public string IcesSquare { get; set; }

		public string CatchAreaName { get; set; }

		public string NationCode { get; set; }

		public string Natura2000 { get; set; }

		public string FishingDepth { get; set; }

		public string BottomDepth { get; set; }
	}

	public class DetailDto
	{
		public string SpeciesCode { get; set; }

		public decimal? Weight { get; set; }

		public int? Count { get; set; }

		public string CatchProperty { get; set; }

		public string DiscardRecord { get; set; }

		public string DiscardReason { get; set; }
	}

	/// <summary>
	/// Passed through FormSupport.CommentToXML before writing, but only when not null.
	/// </summary>
	public string Comment { get; set; }

	public CatchDto Catch { get; set; }
}
