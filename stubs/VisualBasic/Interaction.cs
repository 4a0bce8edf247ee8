// Stands in for Microsoft.VisualBasic.dll (Microsoft.VisualBasic.Interaction), which Debian's Mono lacks:
// GetSetting/SaveSetting keep a program's settings in the registry, as Visual Basic does, under
// HKEY_CURRENT_USER\Software\VB and VBA Program Settings\<program>\<section>. Mono's registry on Linux
// is file-backed (~/.mono/registry). Only the members the client calls.
using Microsoft.Win32;

namespace Microsoft.VisualBasic
{
    public static class Interaction
    {
        const string Root = @"Software\VB and VBA Program Settings\";

        /// <summary>
        /// Empty names are not refused here, while Visual Basic throws on them.
        /// </summary>
        public static string GetSetting(string AppName, string Section, string Key, string Default = "")
        {
            using (var key = Registry.CurrentUser.OpenSubKey(Root + AppName + @"\" + Section))
                return key?.GetValue(Key) as string ?? Default;
        }

        public static void SaveSetting(string AppName, string Section, string Key, string Setting)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(Root + AppName + @"\" + Section))
                key.SetValue(Key, Setting);
        }
    }
}
