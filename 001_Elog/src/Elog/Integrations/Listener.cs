/*
 * Runs a small HTTP server on the loopback address where a local client can read the entry
 * assembly version, the current logbook file, GPS positions, and master-data or personal lists,
 * and can upload catch, departure and arrival reports as text files. StartListening owns the one
 * static HttpListener and serves requests one at a time. It blocks for a request, picks a handler
 * by substring match on the lowercased raw URL, and awaits that handler before waiting again. Each
 * handler sets the status and then calls Respond, which writes the body and closes the response
 * stream. StopListening and CloseListener end the loop by clearing the flag and stopping the
 * listener.
 */
#pragma warning disable IDE1006
using System.Net;
using System.Diagnostics;
using System.IO;
using ElogSupport.Services.Utility.Src;
using Elog.Integrations.REST_API;

namespace Elog.Integrations
{

    /// <summary>
    /// All state is static: the running loop, the two stop methods and IsRunning share the listener
    /// field and the loop flag.
    /// </summary>
    public class Listener
    {
        /// <summary>
        /// Assigned by the using statement in StartListening and cleared by CloseListener. Null
        /// means no listener has been created yet, or the last one was closed.
        /// </summary>
        private static HttpListener listener;
        /// <summary>
        /// Loop condition for StartListening. It is only checked between requests, so clearing it
        /// alone does not wake a loop that is blocked waiting for a request.
        /// </summary>
        private static bool flag = false;
        /// <summary>
        /// Returns false when no listener exists; otherwise returns whether that listener has been
        /// started and not yet stopped.
        /// </summary>
        public static bool IsRunning()
        {
            if (listener != null)
            {
                return listener.IsListening;
            }
            return false;
        }
        /// <summary>
        /// Full shutdown: clears the flag, stops and closes the listener, and drops the reference.
        /// After this, IsRunning reports false and the next StartListening builds a new listener.
        /// Exceptions from Stop or Close are only written to debug output, so callers never see
        /// them.
        /// </summary>
        public static void CloseListener()
        {
            try
            {

                if (listener != null)
                {
                    // Cleared first so that a loop finishing its current request leaves instead of
                    // waiting for another one.
                    flag = false;
                    listener.Stop();
                    listener.Close();
                    listener = null;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }


        }
        /// <summary>
        /// Stops accepting requests but keeps the instance, so IsRunning turns false while the
        /// field stays set. A pending GetContext then ends with an exception, which sends
        /// StartListening to its outer catch; that catch closes and clears the listener.
        /// </summary>
        public static void StopListening()
        {
            if (listener != null)
            {
                flag = false;
                listener.Stop();
            }
        }
        /// <summary>
        /// Creates and starts the listener, then loops: wait for one request, route it, await its
        /// handler, and repeat. GetContext is a blocking call and every handler is awaited before
        /// the next wait, so requests are served strictly one after another. The method returns
        /// only after the loop ends or after a failure has closed the listener.
        /// </summary>
        public static async Task StartListening()
        {
            try
            {
                flag = true;
                // The using disposes the listener when the loop exits. It also assigns the shared
                // field, so the stop methods and IsRunning can reach the listener while the loop
                // runs.
                using (listener = new HttpListener())
                {
                    // Only requests sent to this loopback address and port reach the loop. If the
                    // prefix cannot be registered, Start throws and control goes to the outer
                    // catch.
                    listener.Prefixes.Add("http://127.0.0.1:8095/");
                    listener.Start();
                    while (flag)
                    {
                        // Runs on every pass of the loop, before each wait for a request.
                        foreach (string s in listener.Prefixes.ToList())
                        {
                            FormSupport.Dp("listener listening on: " + s);
                        }

                        // Blocks until a request arrives. If the listener is stopped during the
                        // wait, this call throws and control goes to the outer catch, not the
                        // per-request one.
                        HttpListenerContext context = listener.GetContext();
                        // An exception from routing or from a handler aborts only this request's
                        // connection. The loop then goes on to wait for the next request.
                        try
                        {
                        // The URL is lowercased only for matching, so routes are case-insensitive.
                        // The handlers split the original RawUrl, so they see the case the client
                        // sent. Cases are tried in order, and the first guard whose substring
                        // occurs anywhere in the URL wins; /x/elog/v1/position/... also matches
                        // the position route.
                        switch (context.Request.RawUrl.ToLowerInvariant())
                        {
                            case var s when s.Contains("elog/v1/version/client"):
                                await ReturnClientVersion(context);
                                break;
                            case var s when s.Contains("elog/v1/logbook"):
                                // The logbook is served only if the file exists at the moment of
                                // this check; otherwise the client gets 400.
                                if (File.Exists(Elog.Classes.FolderInfo.CurrentLogBook + "/" + "currentlogbook.xml"))
                                    await ReturnFile(context, Elog.Classes.FolderInfo.CurrentLogBook + "/" + "currentlogbook.xml");
                                else
                                    await ReturnBadInput(context);
                                break;
                            case var s when s.Contains("elog/v1/position"):
                                await ReturnLatestPosition(context);
                                break;
                            case var s when s.Contains("elog/v1/masterdata"):
                                // The last segment names the list. ValidateFilename drops a
                                // trailing .txt, so /elog/v1/masterdata/BUYERS.txt and
                                // /elog/v1/masterdata/BUYERS select the same list.
                                string[] arr1 = context.Request.RawUrl.Split("/");
                                // The Task.Run is awaited, so the work runs on a pool thread but
                                // the next request still cannot start before this one finishes.
                                await Task.Run(async () =>
                                {
                                    var filename_ext = await ValidateFilename(arr1, "masterdata");
                                    if (filename_ext != null)
                                    {
                                        var (filename, ext) = filename_ext.Value;
                                        // This TryParse overload is case-sensitive, so buyers
                                        // gives 400 while BUYERS is served. It also accepts a
                                        // plain number, which becomes the enum value with that
                                        // number. A number with no named member falls through to
                                        // the N/A default in ReturnFullList.
                                        if (Enum.TryParse(filename, out MasterDataFilenames res))
                                        {
                                            await ReturnFullList(res, context);
                                        }
                                        else
                                        {
                                            await ReturnBadInput(context);
                                        }
                                    }
                                    else
                                    {
                                        await ReturnBadInput(context);
                                    }
                                });
                                break;
                            // Same validation and parsing as the masterdata route, but against
                            // PersonalListFilenames and the personal getters.
                            case var s when s.Contains("elog/v1/personal_list"):
                                string[] arr4 = context.Request.RawUrl.Split("/");
                                await Task.Run(async () =>
                                {
                                    var filename_ext = await ValidateFilename(arr4, "personal_list");
                                    if (filename_ext != null)
                                    {
                                        var (filename, ext) = filename_ext.Value;
                                        if (Enum.TryParse(filename, out PersonalListFilenames res))
                                        {

                                            await ReturnPersonalList(res, context);
                                        }
                                        else
                                        {
                                            await ReturnBadInput(context);
                                        }
                                    }
                                    else
                                    {
                                        await ReturnBadInput(context);
                                    }
                                });
                                break;
                            case var s when s.Contains("elog/v1/catch"):
                                // Upload route: the last segment, minus any .txt, becomes part of
                                // the saved file name. For /elog/v1/catch/trip1.txt received at
                                // 14:05:09, the body goes to
                                // ApiDataFolder/catch_trip1_14-05-09.txt; trip1 without .txt gives
                                // the same path.
                                string[] arr = context.Request.RawUrl.Split("/");
                                await Task.Run(async () =>
                                {
                                    var filename_ext = await ValidateFilename(arr, "catch");
                                    if (filename_ext != null)
                                    {
                                        var (filename, ext) = filename_ext.Value;
                                        // The time stamp has one-second resolution. Two uploads
                                        // with the same name on the same route within one second
                                        // target the same path, and the later write replaces the
                                        // earlier file.
                                        await ProcessRequest(context, Elog.Classes.FolderInfo.ApiDataFolder + "/" + "catch" + "_" + filename + "_" + DateTime.Now.ToString("HH-mm-ss") + ext);
                                    }
                                    else
                                    {
                                        await ReturnBadInput(context);

                                    }
                                });
                                break;
                            // Same flow as the catch route, with departure as the file name
                            // prefix.
                            case var s when s.Contains("elog/v1/departure"):
                                string[] arr2 = context.Request.RawUrl.Split("/");
                                await Task.Run(async () =>
                                {
                                    var filename_ext = await ValidateFilename(arr2, "departure");
                                    if (filename_ext != null)
                                    {
                                        var (filename, ext) = filename_ext.Value;
                                        await ProcessRequest(context, Elog.Classes.FolderInfo.ApiDataFolder + "/" + "departure" + "_" + filename + "_" + DateTime.Now.ToString("HH-mm-ss") + ext);

                                    }
                                    else
                                    {
                                        await ReturnBadInput(context);

                                    }
                                });
                                break;
                            // Same flow as the catch route, with arrival as the file name prefix.
                            case var s when s.Contains("elog/v1/arrival"):
                                string[] arr3 = context.Request.RawUrl.Split("/");
                                await Task.Run(async () =>
                                {
                                    var filename_ext = await ValidateFilename(arr3, "arrival");
                                    if (filename_ext != null)
                                    {
                                        var (filename, ext) = filename_ext.Value;
                                        await ProcessRequest(context, Elog.Classes.FolderInfo.ApiDataFolder + "/" + "arrival" + "_" + filename + "_" + DateTime.Now.ToString("HH-mm-ss") + ext);
                                    }
                                    else
                                    {
                                        await ReturnBadInput(context);

                                    }
                                });
                                break;
                            // Any URL that contains none of the route substrings gets 400.
                            default:
                                await ReturnBadInput(context);
                                break;
                        }
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine(ex);
                            // Abort drops the connection without sending a status or body, because
                            // the response may already be partly written or closed by Respond.
                            context.Response.Abort();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when Start fails or when a stop wakes GetContext. The listener is
                // aborted, and CloseListener then clears the flag and the shared field so a new
                // StartListening begins from scratch. CloseListener swallows its own exceptions.
                Debug.WriteLine(ex);
                listener?.Abort();
                Debug.WriteLine("i get in here, too");
                CloseListener();
            }
        }

        /// <summary>
        /// Builds a new Model for each request, fetches the collection for the requested list, and
        /// writes it as text through StringFormatHelper.BuildString. No status is set here, so the
        /// response keeps HttpListenerResponse's default 200, including in the N/A case.
        /// </summary>
        private static async Task ReturnFullList(MasterDataFilenames name, HttpListenerContext context)
        {
            Model model = new();
            switch (name)
            {
                //BUYERS
                case MasterDataFilenames.BUYERS:
                    var buyers = model.GetAllBuyers();
                    await Respond(await StringFormatHelper.BuildString(buyers), context.Response.OutputStream);
                    break;
                //AREAS_NATIONS
                case MasterDataFilenames.CATCH_AREAS_NationCodes:
                    var catchareanations = model.GetAllAreasNations();
                    await Respond(await StringFormatHelper.BuildString(catchareanations), context.Response.OutputStream);
                    break;
                //CATCH_AREAS
                case MasterDataFilenames.CATCH_AREAS:
                    var catch_areas = model.GetAllAreas();
                    await Respond(await StringFormatHelper.BuildString(catch_areas), context.Response.OutputStream);
                    break;
                //AREAS_SQUARES_ICES
                case MasterDataFilenames.CATCH_AREAS_Square_ICES:
                    var catchareasquares = model.GetAllAreasICES();
                    await Respond(await StringFormatHelper.BuildString(catchareasquares), context.Response.OutputStream);
                    break;

                //COUNTS_SPECIES
                case MasterDataFilenames.COUNTS_SPECIES:
                    var countspecies = model.GetAllSpecies();
                    await Respond(await StringFormatHelper.BuildString(countspecies), context.Response.OutputStream);
                    break;
                //DISCARD_TYPES
                case MasterDataFilenames.DISCARD_TYPES:
                    var discard = model.GetAllDiscardTypes();
                    await Respond(await StringFormatHelper.BuildString(discard), context.Response.OutputStream);
                    break;
                //ECONOMICAL_REGIONS
                case MasterDataFilenames.ECONOMICAL_REGIONS:
                    var economicalregions = model.GetAllEEZ();
                    await Respond(await StringFormatHelper.BuildString(economicalregions), context.Response.OutputStream);
                    break;
                //GEARS
                case MasterDataFilenames.GEARS:
                    var gear = model.GetAllGears();
                    // The gear list is passed together with the full gear parameter list to the
                    // two-argument BuildString.
                    var gear_parameters = model.GetAllGearsParameters();
                    await Respond(await StringFormatHelper.BuildString(gear, gear_parameters), context.Response.OutputStream);
                    break;
                //GEARS_AREAS
                case MasterDataFilenames.GEARS_AREAS:
                    var focusareas = model.GetAllEffortsAreas();
                    await Respond(await StringFormatHelper.BuildString(focusareas), context.Response.OutputStream);
                    break;

                //GEARS_GROUPS
                case MasterDataFilenames.GEARS_GROUPS:
                    var categories = model.GetAllHailGearCategories();
                    await Respond(await StringFormatHelper.BuildString(categories), context.Response.OutputStream);
                    break;
                //GEARS_PARAMETERS
                case MasterDataFilenames.GEARS_PARAMETERS:
                    var parameters = model.GetAllGearsParameters();
                    await Respond(await StringFormatHelper.BuildString(parameters), context.Response.OutputStream);
                    break;
                //GEARS_PROBLEMS
                case MasterDataFilenames.GEARS_PROBLEMS:
                    var problems = model.GetAllGearProblems();
                    await Respond(await StringFormatHelper.BuildString(problems), context.Response.OutputStream);
                    break;
                //GEARS_RECOVERY
                case MasterDataFilenames.GEARS_RECOVERY:
                    var measures = model.GetAllGearsRecoveries();
                    await Respond(await StringFormatHelper.BuildString(measures), context.Response.OutputStream);
                    break;
                //HABITATS_N2000MARINE
                case MasterDataFilenames.HABITATS_N2000MARINE:
                    var habitat_areas = model.GetAllAreasClamsN2000();
                    await Respond(await StringFormatHelper.BuildString(habitat_areas), context.Response.OutputStream);
                    break;
                //HAIL_AREAS
                case MasterDataFilenames.HAIL_AREAS:
                    var hail_areas = model.GetAllHailAreas();
                    await Respond(await StringFormatHelper.BuildString(hail_areas), context.Response.OutputStream);
                    break;
                //HARBORS
                case MasterDataFilenames.HARBORS:
                    var harbours = model.GetAllPorts();
                    await Respond(await StringFormatHelper.BuildString(harbours), context.Response.OutputStream);
                    break;
                //LINE_SHIFTS
                case MasterDataFilenames.LINE_SHIFTS:
                    var lines = model.GetAreasShiftLines();
                    await Respond(await StringFormatHelper.BuildString(lines), context.Response.OutputStream);
                    break;

                //MUSSEL_CATCH_AREAS
                case MasterDataFilenames.MUSSEL_CATCH_AREAS:
                    // Mussel areas are the general area list filtered by an exact, case-sensitive
                    // Type match. An area whose Type is null throws here, and the dispatcher then
                    // aborts the request.
                    var mussel_catch_areas = model.GetAllAreas().Where(a=>a.Type.Equals("MUSLING")).ToList();
                    await Respond(await StringFormatHelper.BuildString(mussel_catch_areas), context.Response.OutputStream);
                    break;

                //PRODUCTION_AREA
                case MasterDataFilenames.PRODUCTION_AREA:
                    var farms = model.GetAllProductionAreas();
                    await Respond(await StringFormatHelper.BuildString(farms), context.Response.OutputStream);
                    break;
                //NAFOAREASQUARES
                case MasterDataFilenames.NAFOAREASQUARES:
                    // Same filtering as the mussel areas, with NAFO as the type.
                    var nafoareasquares = model.GetAllAreas().Where( a=>a.Type.Equals("NAFO")).ToList();
                    await Respond(await StringFormatHelper.BuildString(nafoareasquares), context.Response.OutputStream);
                    break;
                //NATIONS
                case MasterDataFilenames.NATIONS:
                    var nations = model.GetAllNations();
                    await Respond(await StringFormatHelper.BuildString(nations), context.Response.OutputStream);
                    break;
                //NEAFCAREASQUARES
                case MasterDataFilenames.NEAFCAREASQUARES:
                    // Same filtering, with INT_DIV as the type.
                    var neafcareasquares = model.GetAllAreas().Where(a => a.Type.Equals("INT_DIV")).ToList();
                    await Respond(await StringFormatHelper.BuildString(neafcareasquares), context.Response.OutputStream);
                    break;
                //PANELS
                case MasterDataFilenames.PANELS:
                    var panels = model.GetAllPanels();
                    await Respond(await StringFormatHelper.BuildString(panels), context.Response.OutputStream);
                    break;

                //LANDING_STATES
                case MasterDataFilenames.STATES:
                    var declarations = model.GetAllPresentation();
                    await Respond(await StringFormatHelper.BuildString(declarations), context.Response.OutputStream);
                    break;
                //PRESERVATIONS
                case MasterDataFilenames.PRESERVATIONS:
                    var preservations = model.GetAllPreservations();
                    await Respond(await StringFormatHelper.BuildString(preservations), context.Response.OutputStream);
                    break;
                //SPECIES
                case MasterDataFilenames.SPECIES:
                    // Reads the same source as COUNTS_SPECIES, so both lists return the same
                    // content.
                    var species = model.GetAllSpecies();
                    await Respond(await StringFormatHelper.BuildString(species), context.Response.OutputStream);
                    break;
                //STANDARD_MESSAGES
                case MasterDataFilenames.STANDARD_MESSAGES:
                    var stndrd_messages = model.GetAllStandardMessages();
                    await Respond(await StringFormatHelper.BuildString(stndrd_messages), context.Response.OutputStream);
                    break;
                //TARGET_SPECIES
                case MasterDataFilenames.TARGET_SPECIES:
                    var targetspecies = model.GetAllTargetSpeciesGroups();
                    await Respond(await StringFormatHelper.BuildString(targetspecies), context.Response.OutputStream);
                    break;
                
                //VTR_TYPES
                case MasterDataFilenames.VTR_TYPES:
                // These names, and any enum value without its own case, answer N/A with status 200
                // rather than 400.
                case MasterDataFilenames.WEATHER:
                default:
                    await Respond("N/A", context.Response.OutputStream);
                    break;
            }
        }
        /// <summary>
        /// Personal counterpart of ReturnFullList. Most cases use the Model's My getters, MEMBERS
        /// uses the full vessel master list, and GEARS pairs the user's gears with all gear
        /// parameters. Unmatched values get N/A with the default 200 status.
        /// </summary>
        private static async Task ReturnPersonalList(PersonalListFilenames name, HttpListenerContext context)
        {
            Model model = new();
            switch (name)
            {
                //BUYERS
                case PersonalListFilenames.BUYERS:
                    var buyers = model.GetMyBuyers();
                    await Respond(await StringFormatHelper.BuildString(buyers), context.Response.OutputStream);
                    break;
                //CATCH_AREAS
                case PersonalListFilenames.CATCH_AREAS:
                    var catch_areas = model.GetMyAreas();
                    await Respond(await StringFormatHelper.BuildString(catch_areas), context.Response.OutputStream);
                    break;
                //CATCH_AREAS_NationCodes
                case PersonalListFilenames.CATCH_AREAS_NationCodes:
                    var regions_codes = model.GetMyEEZ();
                    await Respond(await StringFormatHelper.BuildString(regions_codes), context.Response.OutputStream);
                    break;
                //GEARS
                case PersonalListFilenames.GEARS:
                    var my_gear = model.GetMyGears();
                    var gear_parameters = model.GetAllGearsParameters();
                    await Respond(await StringFormatHelper.BuildString(my_gear, gear_parameters), context.Response.OutputStream);
                    break;
                //HARBORS
                case PersonalListFilenames.HARBORS:
                    var declarations = model.GetMyPorts();
                    await Respond(await StringFormatHelper.BuildString(declarations), context.Response.OutputStream);
                    break;
                //MEMBERS
                case PersonalListFilenames.MEMBERS:
                    var masters = model.GetAllVesselMasters();
                    await Respond(await StringFormatHelper.BuildString(masters), context.Response.OutputStream);
                    break;
                //NATIONS
                case PersonalListFilenames.NATIONS:
                    var nations = model.GetMyNations();
                    await Respond(await StringFormatHelper.BuildString(nations), context.Response.OutputStream);
                    break;
                //LANDING_STATES
                case PersonalListFilenames.PRESERVATION:
                    // PRESERVATION and STATES both read GetMyPresentation, so they return the same
                    // content.
                    var presentations = model.GetMyPresentation();
                    await Respond(await StringFormatHelper.BuildString(presentations), context.Response.OutputStream);
                    break;
                //SPECIES
                case PersonalListFilenames.SPECIES:
                    var pref_species = model.GetMySpecies();
                    await Respond(await StringFormatHelper.BuildString(pref_species), context.Response.OutputStream);
                    break;
                //STATES
                case PersonalListFilenames.STATES:
                    var states = model.GetMyPresentation();
                    await Respond(await StringFormatHelper.BuildString(states), context.Response.OutputStream);
                    break;
                default:
                    await Respond("N/A", context.Response.OutputStream);
                    break;
            }
        }
        /// <summary>
        /// Checks the last URL segment and returns it without a trailing .txt, paired with .txt as
        /// the extension, or returns null when the segment is not usable. Examples: trip1.txt gives
        /// (trip1, .txt). abc is shorter than four characters and gives null. A trailing slash
        /// leaves an empty last segment, which gives null, as does a segment equal to elog, v1 or
        /// the route name. RawUrl keeps any query string, so the query stays part of this segment.
        /// </summary>
        private static async Task<(string, string)?> ValidateFilename(string[] arr, string endpoint)
        {
            var filename = arr[^1];
            if (filename.Equals("elog") || filename.Equals("v1") || filename.Equals(endpoint) || filename.Equals(""))
            {
                return null;
            }
            if (filename.Length < 4)
            {
                return null;
            }
            // Only an exact lowercase .txt suffix is removed, so file.TXT keeps its suffix. A
            // segment of exactly .txt passes the length check and leaves an empty name, so a catch
            // upload then saves as catch__HH-mm-ss.txt.
            filename = filename.Substring(filename.Length - 4).Equals(".txt") ? filename.Substring(0, filename.Length - 4) : filename;
            return (filename, ".txt");
        }
        //GET v1/position/yyyyMMddhhmmss
        private static async Task ReturnLatestPosition(HttpListenerContext context)
        {
            var arr = context.Request.RawUrl.Split("/");
            // The date is read as yyyyMMdd from the second-to-last segment and the time as HHmmss
            // from the last; time segment 123045 gives 12:30:45. A segment that is too short,
            // contains non-digits or names an impossible date makes these calls throw, and the
            // dispatcher aborts the request.
            var date = arr[^2];
            var time = arr[^1];
            var year = int.Parse(date.Substring(0, 4));
            var month = int.Parse(date.Substring(4, 2));
            var day = int.Parse(date.Substring(6, 2));
            var hour = int.Parse(time.Substring(0, 2));
            var minute = int.Parse(time.Substring(2, 2));
            var second = int.Parse(time.Substring(4, 2));

            // Marked as UTC, so the digits from the URL are taken as a UTC time.
            DateTime dt = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);

            var position = await Task.Run(() =>
            {
                var gpslistSupp = new Elog.Classes.GpsListSupport();
                // Each returned item has a ts timestamp and gps.lat and gps.lon values, which the
                // loop below formats.
                var myGpsList = gpslistSupp.GetGpsData(1, dt);
                var return_str = "";
                foreach (var gps in myGpsList)
                {
                    int deg = 0;
                    decimal dec_min = 0;
                    int sign = 0;
                    string lonLatindicator;

                    // Splits decimal degrees into whole degrees, decimal minutes and a sign. The
                    // sign picks N or S here, and E or W for longitude below; zero counts as N and
                    // E.
                    GpsSupport.FromDecimalDegreesToDegreeDecimalMinute(gps.gps.lat, ref deg, ref dec_min, ref sign);
                    lonLatindicator = sign >= 0 ? "N" : "S";

                    int deg2 = 0;
                    decimal dec_min2 = 0;
                    int sign2 = 0;
                    string lonLatindicator2;
                    GpsSupport.FromDecimalDegreesToDegreeDecimalMinute(gps.gps.lon, ref deg2, ref dec_min2, ref sign2);
                    lonLatindicator2 = sign2 >= 0 ? "E" : "W";


                    // One line per fix: date and time, then degrees, minutes and hemisphere for
                    // latitude, then the same for longitude, ending in a newline. An empty list
                    // gives an empty body of length 0.
                    return_str += gps.ts.Year.ToString() + "-" + gps.ts.Month.ToString("00") + "-" + gps.ts.Day.ToString("00") + " " + gps.ts.Hour.ToString("00") + ":" + gps.ts.Minute.ToString("00") + ":" + gps.ts.Second.ToString("00") + " " + deg.ToString() + " " + dec_min.ToString() + " " + lonLatindicator + " " + deg2.ToString() + " " + dec_min2.ToString() + " " + lonLatindicator2 + '\n';
                }
                return return_str;
            });
            // The length is the UTF-8 byte count. It matches what Respond writes, because a
            // StreamWriter created without an encoding uses UTF-8 with no byte order mark.
            context.Response.ContentLength64 = System.Text.Encoding.UTF8.GetByteCount(position);
            context.Response.StatusCode = (int)HttpStatusCode.OK;
            await Respond(position, context.Response.OutputStream);
        }
        //GET v1/version/client
        private static async Task ReturnClientVersion(HttpListenerContext context)
        {
            // Sends the entry assembly's version as plain text with status 200 and a matching
            // content length.
            var version = await Task.Run(() =>
            {
                // Using Assembly...
                return System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            });

            context.Response.ContentLength64 = System.Text.Encoding.UTF8.GetByteCount(version);
            context.Response.StatusCode = (int)HttpStatusCode.OK;
            await Respond(version, context.Response.OutputStream);
        }

        //GET v1/logbook
        [Obsolete]
        private static async Task ReturnCurrentLogbook(HttpListenerContext context)
        {
            var doc = await Task.Run(async () =>
            {
                using (FileStream stream = new FileStream(Elog.Classes.FolderInfo.CurrentLogBook + "currentlogbook.xml", FileMode.Open, FileAccess.Read))
                {
                    return await DummyClient.Services.Wrapper.WrapElogXML(await System.Xml.Linq.XDocument.LoadAsync(stream, System.Xml.Linq.LoadOptions.None, new CancellationToken()), false);
                }
            });

            context.Response.ContentLength64 = System.Text.Encoding.UTF8.GetByteCount(doc.ToString());
            context.Response.StatusCode = (int)HttpStatusCode.OK;
            await Respond(doc.ToString(), context.Response.OutputStream);
        }

        /// <summary>
        /// Reads the whole request body as text, decoded with the encoding the request declares,
        /// and writes it to path as UTF-8, replacing any file already there. CreateDirectory makes
        /// sure ApiDataFolder exists and does nothing if it already does. The 200 status and the
        /// succes body are sent only after the file is written; if reading or writing fails, the
        /// dispatcher aborts the connection instead.
        /// </summary>
        private static async Task ProcessRequest(HttpListenerContext context, string path)
        {
            var arr = context.Request.RawUrl.Split("/");
            var filename = arr[^1];
            String input = "";
            Directory.CreateDirectory(Elog.Classes.FolderInfo.ApiDataFolder);
            await Task.Run(async () =>
            {
                using (Stream body = context.Request.InputStream)
                using (StreamReader reader = new StreamReader(body, context.Request.ContentEncoding))
                {
                    input = reader.ReadToEnd();
                    await Task.Run(async () =>
                    {
                        using (StreamWriter writer = new StreamWriter(path))
                        {
                            await writer.WriteAsync(input);
                        }
                    });
                }
            });
            context.Response.StatusCode = (int)HttpStatusCode.OK;
            await Respond("succes", context.Response.OutputStream);
        }

        /// <summary>
        /// Reads the file at path as UTF-8 text and sends it with status 200 and a matching content
        /// length. If the file disappears between the dispatcher's existence check and this read,
        /// the open throws and the request is aborted.
        /// </summary>
        private static async Task ReturnFile(HttpListenerContext context, string path)
        {

            var s = await Task.Run(async () =>
            {
                using (StreamReader reader = File.OpenText(path))
                {
                    return await reader.ReadToEndAsync();
                }
            });
            context.Response.ContentLength64 = System.Text.Encoding.UTF8.GetByteCount(s);
            context.Response.StatusCode = (int)HttpStatusCode.OK;
            await Respond(s, context.Response.OutputStream);
        }
        /// <summary>
        /// Writes the response text and then disposes both the writer and the stream. For a
        /// response output stream, this closes the response. Status and headers must therefore be
        /// set before this call, and no second write can follow it.
        /// </summary>
        private static async Task Respond(string response, Stream _stream)
        {
            await Task.Run(() =>
            {
                using (var stream=_stream)
                using(StreamWriter writer = new StreamWriter(stream))
                {
                    writer.Write(response);
                }
            });
        }
        /// <summary>
        /// Sends status 400 with a fixed text body and no explicit content length.
        /// </summary>
        private static async Task ReturnBadInput(HttpListenerContext context)
        {
            context.Response.StatusCode = (int)HttpStatusCode.BadRequest;
            await Respond("Bad Request, Fejl i Input", context.Response.OutputStream);
        }

    }


}
