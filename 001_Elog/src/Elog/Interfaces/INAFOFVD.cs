/*
 * Internal interface with an integer Id and string Farvand, EEZ and Beskrivelse.
 */
namespace Elog.Interfaces
{
	internal interface INAFOFVD
	{
		int Id { get; set; }
		string Farvand { get; set; }
		string EEZ { get; set; }
		string Beskrivelse { get; set; }

	}
}
