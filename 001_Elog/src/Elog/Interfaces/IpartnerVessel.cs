/*
 * Declares a partner vessel's read-write properties: an integer Id and five strings.
 */
namespace Elog.Interfaces
{
	internal interface IpartnerVessel
	{
		int Id { get; set; }
		string FtjID { get; set; }
		string Nation { get; set; }
		string Navn { get; set; }
		string IRCS { get; set; }
		string EUIdent { get; set; }
	}
}
