/*
 * Internal interface with an integer Id, string Kode, Navn and Type, and integer Sortering.
 */
namespace Elog.Interfaces
{
	internal interface IFarvande
	{
		int Id { get; set; }
		string Kode { get; set; }
		string Navn { get; set; }
		string Type { get; set; }
		int Sortering { get; set; }
	}
}
