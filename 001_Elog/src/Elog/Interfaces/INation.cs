/*
 * Internal interface with an integer Id and string Navn, ISO3Code and ISO2Code.
 */
namespace Elog.Interfaces
{
	internal interface INation
	{
		int Id { get; set; }
		string Navn { get; set; }
		string ISO3Code { get; set; }
		string ISO2Code { get; set; }
	}
}
