/*
 * Internal interface with an integer Id, string Kode and Beskrivelse, and integer ReqDybde.
 */
namespace Elog.Interfaces
{
	internal interface IEEZ
	{
		int Id { get; set; }
		string Kode { get; set; }
		string Beskrivelse { get; set; }
		int ReqDybde { get; set; }
	}
}
