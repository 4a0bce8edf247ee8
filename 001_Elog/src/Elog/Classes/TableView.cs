/*
 * Defines a static list of table descriptors for reference-data checks and sorting. Each TableView
 * names a table, flags whether it needs reference data, gives a creation method's name as text and
 * may name a sort column. TableViewList exposes the list through one public static field that is
 * built once. The whole program therefore shares that one list, and any caller can change it.
 */
using System.Collections.Generic;
namespace Elog.Classes;
// Class used to CheckRefData also used for the sorting
public class TableView
{ 
   /// <summary>
   /// Stored with the exact spelling used below, including letters such as å and ø, so lookups must
   /// use the same characters.
   /// </summary>
   public string TableName { get; set; }
   /// <summary>
   /// False only for the seven Ref_Mine tables and Besked; true for the other 34 entries, including
   /// Vms.
   /// </summary>
   public bool RequireReferenceData { get; set; }
   /// <summary>
   /// Holds a method name as plain text, so the compiler does not check it against any real method;
   /// renaming a method needs a matching edit here.
   /// </summary>
   public string CreateMethod { get; set; }
   /// <summary>
   /// Left unset, and therefore null, on 18 of the 42 entries: Ref_FarvandSkifteLinier and every
   /// entry from Ref_XmlTags to Vms.
   /// </summary>
   public string SortUnit { get; set; }
 }
/// <summary>
/// Holds no instance state; the list is reached through the static field, so no instance is needed.
/// </summary>
public class TableViewList
{


    /// <summary>
    /// Class to hold the view setup of the tables in the form....
    /// </summary>
    public TableViewList()
    {
    }

    /// <summary>
    /// Despite its Get prefix, this is a public static field rather than a method or property, so
    /// it is built once and every caller sees the same list. Entries keep the order written here;
    /// for example, Ref_MineArt directly follows Ref_Art.
    /// </summary>
    public static List<TableView> GetTableList = new List<TableView>()
        {
            new TableView() {TableName = "Ref_ReasonEntry", RequireReferenceData=true, CreateMethod="CreateReasonEntry", SortUnit="Id"},
            new TableView() {TableName = "Ref_NEAFCFVDICES", RequireReferenceData=true, CreateMethod="CreateNEAFCFVDICES", SortUnit="Id"},
            new TableView() {TableName = "Ref_NAFOFVD", RequireReferenceData=true, CreateMethod="CreateNAFOFVD", SortUnit="Id"},
            new TableView() {TableName = "Ref_Kvalitet", RequireReferenceData=true, CreateMethod="CreateKvalitet", SortUnit="Id"},
            new TableView() {TableName = "Besked", RequireReferenceData=false, CreateMethod="CreateMessage", SortUnit="Id"},
            new TableView() {TableName = "Ref_Art", RequireReferenceData=true, CreateMethod="CreateSpeciesTable", SortUnit="FAOKode"},
            new TableView() {TableName = "Ref_MineArt", RequireReferenceData=false, CreateMethod="CreateMySpeciesTable", SortUnit="FAOKode"},
            new TableView() {TableName = "Ref_HailNationPNO", RequireReferenceData=true, CreateMethod="CreateHailNationPNO", SortUnit="Id"},
            new TableView() {TableName = "Ref_MålartsGrupper", RequireReferenceData=true, CreateMethod="CreateTargetSpeciesGroup", SortUnit="Id"},
            new TableView() {TableName = "Ref_Nation", RequireReferenceData=true, CreateMethod="CreateNationTable", SortUnit="ISO3Code"},
            new TableView() {TableName = "Ref_MineNation", RequireReferenceData=false, CreateMethod="CreateMyNationTable", SortUnit="ISO3Code"},
            new TableView() {TableName = "Ref_Farvande", RequireReferenceData=true, CreateMethod="CreateAreasTable", SortUnit="Kode"},
            new TableView() {TableName = "Ref_MineFarvande", RequireReferenceData=false, CreateMethod="CreateMyAreasTable", SortUnit="Kode"},
            new TableView() {TableName = "Ref_FarvandICES", RequireReferenceData=true, CreateMethod="CreateAreasICESTable", SortUnit="IcesKode"},
            new TableView() {TableName = "Ref_FarvandMuslingN2000", RequireReferenceData=true, CreateMethod="CreateAreasClamsN2000Table", SortUnit="MFarvand"},
            new TableView() {TableName = "Ref_FarvandNation", RequireReferenceData=true, CreateMethod="CreateAreasNationTable", SortUnit="Farvand"},
            new TableView() {TableName = "Ref_FarvandSkifteLinier", RequireReferenceData=true, CreateMethod="CreateAreashiftLinesTable"},
            new TableView() {TableName = "Ref_EEZ", RequireReferenceData=true, CreateMethod="CreateEEZTable", SortUnit="Kode"},
            new TableView() {TableName = "Ref_MineEEZ", RequireReferenceData=false, CreateMethod="CreateMyEEZTable", SortUnit="Kode"},
            new TableView() {TableName = "Ref_LandingsTilstand", RequireReferenceData=true, CreateMethod="CreatePresentationTable", SortUnit="Kode"},
            new TableView() {TableName = "Ref_MineLandingsTilstand", RequireReferenceData=false, CreateMethod="CreateMyPresentationTable", SortUnit="Kode"},
            new TableView() {TableName = "Ref_Redskab", RequireReferenceData=true, CreateMethod="CreateGearsTable", SortUnit="FAOKode"},
            new TableView() {TableName = "Ref_RedskabParameter", RequireReferenceData=true, CreateMethod="CreateGearParameterTable", SortUnit="Parameter"},
            new TableView() {TableName = "Ref_Panel", RequireReferenceData=true, CreateMethod="CreatePanelTable", SortUnit="Nr"},
            new TableView() {TableName = "Ref_ArtTilst", RequireReferenceData=true, CreateMethod="CreateSpeciesModeTable", SortUnit="FAOKode"},
            new TableView() {TableName = "Ref_XmlTags", RequireReferenceData=true, CreateMethod="CreateXmlTagsTable"},
            new TableView() {TableName = "Ref_IndsatsOmråder", RequireReferenceData=true, CreateMethod="CreateEffortAreasTable"},
            new TableView() {TableName = "Ref_Havn", RequireReferenceData=true, CreateMethod="CreateHabourTable"},

            new TableView() {TableName = "Ref_MineHavn", RequireReferenceData=false, CreateMethod="CreateMyHabourTable"},
            new TableView() {TableName = "Ref_Opkøber", RequireReferenceData=true, CreateMethod="CreateBuyerTable"},
            new TableView() {TableName = "Ref_MineOpkøber", RequireReferenceData=false, CreateMethod="CreateMyBuyerTable"},
            new TableView() {TableName = "Ref_Konservering", RequireReferenceData=true, CreateMethod="CreatePreservationTable"},
            new TableView() {TableName = "Ref_RedskabRecovery", RequireReferenceData=true, CreateMethod="CreateGearsRecoveryTable"},
            new TableView() {TableName = "Ref_DanskMelding", RequireReferenceData=true, CreateMethod="CreateDanishMessageTable"},
            new TableView() {TableName = "Ref_NatRfmoMelding", RequireReferenceData=true, CreateMethod="CreateNatRfmoMessageTable"},
            new TableView() {TableName = "Ref_DiscardTyper", RequireReferenceData=true, CreateMethod="CreateDiscardTypesTable"},
            new TableView() {TableName = "Ref_FiskeriAktivitet", RequireReferenceData=true, CreateMethod="CreateFishingActivityTable"},
            new TableView() {TableName = "Ref_HailAreas", RequireReferenceData=true, CreateMethod="CreateHailAreasTable"},
            new TableView() {TableName = "Ref_StandardBesked", RequireReferenceData=true, CreateMethod="CreateStandardMessageTable"},
            new TableView() {TableName = "Ref_RedskabProblemer", RequireReferenceData=true, CreateMethod="CreateGearProblems"},
            new TableView() {TableName = "Ref_MuslingeProdOmråder", RequireReferenceData=true, CreateMethod="CreateProductionAreas"},
            new TableView() {TableName = "Vms", RequireReferenceData=true, CreateMethod="CreatePositionTable"},
        };
     
}
