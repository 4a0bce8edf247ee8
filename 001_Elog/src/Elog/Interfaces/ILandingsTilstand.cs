/*
 * Internal interface with an integer Id, string Kode, Tekst and Beskrivelse, and integer
 * Sortering.
 */
namespace Elog.Interfaces
{
	internal interface ILandingsTilstand
	{
		int Id { get; set; }
		string Kode { get; set; }
		string Tekst { get; set; }
		string Beskrivelse { get; set; }
		int Sortering { get; set; }
	}
}
