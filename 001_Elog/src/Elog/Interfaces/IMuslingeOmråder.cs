/*
 * Internal interface with a settable integer Id and string Kode and Tekst.
 */
namespace Elog.Interfaces
{
	internal interface IMuslingeOmråder
	{
		int Id { get; set; }
		string Kode { get; set; }
		string Tekst { get; set; }
	}
}
