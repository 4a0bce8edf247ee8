/*
 * Internal interface with an integer Id and string Nr, Navn and AnlægsNr.
 */
namespace Elog.Interfaces
{
	internal interface IProductionAreas
	{
		int Id { get; set; }
		string Nr { get; set; }
		string Navn { get; set; }
		string AnlægsNr { get; set; }
	}
}
