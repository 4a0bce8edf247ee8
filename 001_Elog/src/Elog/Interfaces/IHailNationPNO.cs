/*
 * Internal interface with an integer Id, string NationKode and PNOKode, and integer Frist.
 */
namespace Elog.Interfaces
{
	internal interface IHailNationPNO
	{
		int Id { get; set; }
		string NationKode { get; set; }
		string PNOKode { get; set; }
		int Frist { get; set; }
	}
}
