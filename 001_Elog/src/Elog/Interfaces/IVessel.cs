/*
 * Internal interface with an integer Id, strings FtjID, Nation, Navn, IRCS, EUIdent, Telefon,
 * Email, ValideretHash and Key, an integer FK_VesselForer and a DateTime ValideretDatoTid.
 */
using System;

namespace Elog.Interfaces
{
	internal interface IVessel
	{
		int Id { get; set; }
		string FtjID { get; set; }
		string Nation { get; set; }
		string Navn { get; set; }
		string IRCS { get; set; }
		string EUIdent { get; set; }
		string Telefon { get; set; }
		string Email { get; set; }
		int FK_VesselForer { get; set; }
		DateTime ValideretDatoTid { get; set; }
		string ValideretHash { get; set; }
		string Key { get; set; }
	}
}
