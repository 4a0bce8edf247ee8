/*
 * Internal interface with integer Id and Kategori and a string Tekst.
 */
namespace Elog.Interfaces
{
	internal interface IHailGearCategoryer
	{
		int Id { get; set; }
		int Kategori { get; set; }
		string Tekst { get; set; }
	}
}
