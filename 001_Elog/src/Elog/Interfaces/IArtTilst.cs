/*
 * Internal interface pairing two settable strings, FAOKode and TilstandsKode.
 */
namespace Elog.Interfaces
{
	internal interface IArtTilst
	{
		string FAOKode { get; set; }
		string TilstandsKode { get; set; }
	}
}
