/*
 * Internal interface with a settable integer Id and string Nation and Farvand.
 */
namespace Elog.Interfaces
{
	internal interface IFarvandNation
	{
		int Id { get; set; }
		string Nation { get; set; }
		string Farvand { get; set; }
	}
}
