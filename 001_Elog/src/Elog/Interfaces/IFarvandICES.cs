/*
 * Internal interface with a settable integer Id and string IcesKode and Farvand.
 */
namespace Elog.Interfaces
{
	internal interface IFarvandICES
	{
		int Id { get; set; }
		string IcesKode { get; set; }
		string Farvand { get; set; }
	}
}
