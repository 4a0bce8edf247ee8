/*
 * Internal interface with an integer Id and string FAOKode, DNKTekst, FAOTekst, RedskabsAktivitet
 * and RedskabsStatus.
 */
namespace Elog.Interfaces
{
	internal interface IRedskab
	{
		int Id { get; set; }
		string FAOKode { get; set; }
		string DNKTekst { get; set; }
		string FAOTekst { get; set; }
		string RedskabsAktivitet { get; set; }
		string RedskabsStatus { get; set; }
	}
}
