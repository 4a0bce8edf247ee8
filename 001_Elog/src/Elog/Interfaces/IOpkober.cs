/*
 * Internal interface with an integer Id and string ISO3Code, Navn, CvrNo and No.
 */
namespace Elog.Interfaces
{
	internal interface IOpkober
	{
		int Id { get; set; }
		string ISO3Code { get; set; }
		string Navn { get; set; }
		string CvrNo { get; set; }
		string No { get; set; }
	}
}
