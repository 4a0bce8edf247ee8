/*
 * Internal interface with an integer Id and string IcesKode, Farvand and EEZ.
 */
namespace Elog.Interfaces
{
	internal interface INEAFCFVDICES
	{
		int Id { get; set; }
		string IcesKode { get; set; }
		string Farvand { get; set; }
		string EEZ { get; set; }

	}
}
