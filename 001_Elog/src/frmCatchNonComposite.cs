/*
 * Declares, within the frmCatch form, a three-valued operation enum and two records, each holding
 * one grid row's values as strings with its row index and a boolean flag.
 */
using System.Resources;
using System.Windows.Forms;
namespace Elog;
public partial class frmCatch : Form
{
	private enum CatchOperation
	{
		SET,
		GET,
		BOTH
	}

	/// <summary>
	/// Weights and counts are typed as strings, so no numeric format or range is enforced here.
	/// </summary>
	internal record objectifiedDgvCatchRow
	{
		internal int RowIndex { get; set; }

		internal bool skalTaelles { get; set; }

		internal string CatchSpecies { get; set; }

		internal string CatchKg { get; set; }

		internal string CatchCount { get; set; }

		internal string CatchBMSKg { get; set; }

		internal string CatchBMSCount { get; set; }
	}

	/// <summary>
	/// Same shape as the catch row, with a reason string in place of the two BMS fields.
	/// </summary>
	internal record objectifiedDgvDicardRow
	{
		internal int RowIndex { get; set; }

		internal bool skalTaelles { get; set; }

		internal string DiscardSpecies { get; set; }

		internal string DiscardKg { get; set; }

		internal string DiscardCount { get; set; }

		internal string DiscardReason { get; set; }
	}
}
