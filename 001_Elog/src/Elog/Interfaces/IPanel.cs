/*
 * Internal interface with integer Id and Nr and string Tekst, TekstLang and LovligFarvand.
 */
namespace Elog.Interfaces
{
	internal interface IPanel
	{
		int Id { get; set; }
		int Nr { get; set; }
		string Tekst { get; set; }
		string TekstLang { get; set; }
		string LovligFarvand { get; set; }
	}
}
