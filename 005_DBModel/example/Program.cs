// Example for MSSqlDBLib: stores a user with a window access, a message to a ship and a reference-data
// catalogue entry in ElogAdmin, reads them back and prints them. Here ElogAdmin is the SQLite stand-in's
// ElogAdmin.db in $ELOG_SQLITE_FOLDER (by default the working directory), made new when missing.
using System;
using System.Collections.Generic;
using MSSqlDBLib.DB.SqlServer;
using MSSqlDBLib.DB.SqlServer.DBAccess;
using MSSqlDBLib.DB.SqlServer.DBModel;

Console.OutputEncoding = new System.Text.UTF8Encoding(false);
Console.WriteLine("ElogAdmin kører: " + DBConfig.IsRunning());

WindowAccessRoles.AddWindowsAccessRole("Administrator");
Windows.AddWindow("frmBrugere", "Brugere og adgange", WindowAccessRoles.GetRoleID("Administrator").ToString());
Users.AddUser("B1234");
User user = Users.GetSingleUser("B1234");
UserAccesses.CreateOrUpdateUserAccess(new List<UserAccess> { new UserAccess(0, user.ID, Windows.GetSingleWindow("frmBrugere").ID, true, true, false) });
foreach (var (window, access) in UserAccesses.GetAccessesByBNoFKWithWindowName(user.ID))
    Console.WriteLine($"Bruger {user.ID} {user.BNo}: vindue {window}, må åbne {access.MayOpen}, må skrive {access.MayWrite}, må slette {access.MayDelete}");

int id = ToShipMessages.SendMessage(null, "42", "Husk landingsdeklarationen");
ToShipMessage message = ToShipMessages.GetSingleMessage(id);
Console.WriteLine($"Besked {message.ID} til fartøj {message.Recipient} fra {message.Sender}: {message.Message} ({message.TimeStamp:u})");

RefDataCatalogues.AddNewRefDataEntry("Ref_Art", "Arter", "SELECT * FROM ART");
RefDataCatalogues.IncrementVersion("Ref_Art", user.BNo);
RefDataCatalog entry = RefDataCatalogues.GetSingleRefData("Ref_Art");
Console.WriteLine($"Referencedata {entry.ID} {entry.TableID} ({entry.TableDescription}): aktiv version {entry.Activeversion}, {entry.OracleSql}");
