/*
 * Internal interface with an integer Id and string Kode, Tekst, Fiskeri and Lerk.
 */
namespace Elog.Interfaces
{
	internal interface IFiskeriAktivitet
	{
		int Id { get; set; }
		string Kode { get; set; }
		string Tekst { get; set; }
		string Fiskeri { get; set; }
		string Lerk { get; set; }
	}
}
