/*
 * Internal interface with a settable integer Id and string Kode and Beskrivelse.
 */
namespace Elog.Interfaces
{
	internal interface IIndsatsOmråder
	{
		int Id { get; set; }
		string Kode { get; set; }
		string Beskrivelse { get; set; }
	}
}
