/*
 * Names the list files in two enums. Each enum holds lowercase names and then, per its comment,
 * the uppercase names used by the REST API. Enum names are case-sensitive, so buyers and BUYERS
 * are separate members with different values.
 */
namespace ElogSupport.Services.Utility.Src
{
  /// <summary>
  /// Each uppercase member gets a value after all the lowercase ones, so adding a lowercase name
  /// renumbers every uppercase member.
  /// </summary>
  public enum PersonalListFilenames
  {
    buyers,
		catchareas,
		economicalregionsandnationcodes,
		geartypes,
		landingdeclarations,
		masters,
		nations,
		presentation,
		prefillspecies,
		species,
		// as the client's REST API (001 Elog/Integrations/Listener.cs) names its personal lists
		BUYERS, CATCH_AREAS, CATCH_AREAS_NationCodes, GEARS, HARBORS, MEMBERS, NATIONS, PRESERVATION, SPECIES, STATES
  }

  /// <summary>
  /// The same two-part layout as PersonalListFilenames, with different names.
  /// </summary>
  public enum MasterDataFilenames
  {
    buyers,
		catchareanations,
		catchareas,
		catchareasquares,
		countspecies,
		discard,
		economicalregions,
		fishinggear,
		focusareas,
		gearcategories,
		gearparameters,
		gearproblems,
		gearrecoverymeasures,
		habitatareas,
		hailfishareas,
		hailmessagetypes,
		harbourswithnations,
		linedefinitions,
		musselcatchareas,
		musselfarms,
		nafoareasquares,
		nations,
		neafcareas,
		neafcareasquares,
		panel,
		presentations,
		preservation,
		species,
		squarescatchareasecozones,
		standardmessages,
		targetspecies,
		usage,
		validhabitatareas,
		// as the client's REST API (001 Elog/Integrations/Listener.cs) names its master data lists
		BUYERS, CATCH_AREAS_NationCodes, CATCH_AREAS, CATCH_AREAS_Square_ICES, COUNTS_SPECIES, DISCARD_TYPES, ECONOMICAL_REGIONS,
		GEARS, GEARS_AREAS, GEARS_GROUPS, GEARS_PARAMETERS, GEARS_PROBLEMS, GEARS_RECOVERY, HABITATS_N2000MARINE, HAIL_AREAS,
		HARBORS, LINE_SHIFTS, MUSSEL_CATCH_AREAS, PRODUCTION_AREA, NAFOAREASQUARES, NATIONS, NEAFCAREASQUARES, PANELS, STATES,
		PRESERVATIONS, SPECIES, STANDARD_MESSAGES, TARGET_SPECIES, VTR_TYPES, WEATHER
  }
}
