/*
 * Internal interface with an integer Id and string Navn, Gade, HusNr, Postnr, ByNavn and
 * LandeKode.
 */
namespace Elog.Interfaces
{
	internal interface IVesselFoerer
	{
		int Id { get; set; }
		string Navn { get; set; }
		string Gade { get; set; }
		string HusNr { get; set; }
		string Postnr { get; set; }
		string ByNavn { get; set; }
		string LandeKode { get; set; }
	}
}
