using Microsoft.VisualBasic;
namespace Elog.Classes;
/// <summary>
/// Interaction settings are stored per user under ProgramName, then the section, then the key.
/// </summary>
public class RegBaseSupport
{
    // Gets or sets The name of the group whose key setting is being accessed or set.
    string ProgramName = "JALTANIX Elog";
    // Gets or sets the group of key settings being accessed or set., simple hardcoded key
    string KeyDatabase = "Database";
    // Gets or sets the group of key settings being accessed or set., simple hardcoded key
    string KeyVisuelt = "Visuelt";

    public void SetDatabaseTjek()
    {
        // The flag is stored as the text "1" or "0", not as a bool.
        Interaction.SaveSetting(ProgramName, KeyDatabase, "Tjek", "1");
    }

    public void ClearDatabaseTjek()
    {
        Interaction.SaveSetting(ProgramName, KeyDatabase, "Tjek", "0");
    }
    //Is test turned on
    public string GetDatabaseTjek()
    {
        // Returns "0" when the flag was never saved.
        return Interaction.GetSetting(ProgramName, KeyDatabase, "Tjek", "0").ToString();
    }
    public void SetZoomFactor(int Factor)
    {
        Interaction.SaveSetting(ProgramName, KeyVisuelt, "ZoomFactor", Factor.ToString());
    }
    public void ClearZoomFactor()
    {
        Interaction.SaveSetting(ProgramName, KeyVisuelt, "ZoomFactor", "100");
    }
    public int GetZoomFactor()
    {
        string Tall = "100";
        Tall = Interaction.GetSetting(ProgramName, KeyVisuelt, "ZoomFactor", "100").ToString();
        if(Tall == null)
        {
            Tall = "100";
        }

        // Convert.ToInt16 throws on non-numeric text or on values above 32767. The default is 100
        // when nothing is saved.
        return Convert.ToInt16(Tall);
    }
}
