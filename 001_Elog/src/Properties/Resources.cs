// The client's image resources. The images themselves (Resources.resx and its files) are not in the
// tree, so each is drawn here: a small plain icon in the size the controls show it, or a blank one of
// that size where the art is missing. Every image and icon the client names.
namespace Elog.Properties
{
    internal static class Resources
    {
        static Bitmap Icon(int size, Color color)
        {
            var bmp = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bmp))
            using (var brush = new SolidBrush(color))
                g.FillRectangle(brush, 2, 2, size - 4, size - 4);
            return bmp;
        }

        static Bitmap Blank(int size) => new Bitmap(size, size);

        static Icon BlankIcon() => System.Drawing.Icon.FromHandle(Blank(32).GetHicon());

        /// <summary>The calendar button of ucDateTime.</summary>
        internal static Bitmap date_time => Icon(16, Color.SteelBlue);

        /// <summary>The GPS button of ucPosition.</summary>
        internal static Bitmap earth_location24 => Icon(24, Color.SeaGreen);

        // Buttons and flags (art missing: blank).
        internal static Bitmap Save_Send => Blank(32);
        internal static Bitmap exit => Blank(32);
        internal static Bitmap floppy_disk_green => Blank(32);
        internal static Bitmap navigate_down => Blank(32);
        internal static Bitmap navigate_left => Blank(32);
        internal static Bitmap navigate_left2 => Blank(32);
        internal static Bitmap navigate_right => Blank(32);
        internal static Bitmap navigate_right2 => Blank(32);
        internal static Bitmap navigate_up => Blank(32);
        internal static Bitmap Arrow_Up_Left => Blank(32);
        internal static Bitmap document_into => Blank(32);
        internal static Bitmap key_ok => Blank(32);
        internal static Bitmap check => Blank(32);
        internal static Bitmap redo => Blank(32);
        internal static Bitmap undo => Blank(32);
        internal static Bitmap satellite_dish => Blank(32);
        internal static Bitmap mail => Blank(32);
        internal static Bitmap mail2 => Blank(32);
        internal static Bitmap Server_plan_icon => Blank(32);
        internal static Bitmap Server_plan_icon1 => Blank(32);
        internal static Bitmap flag_eu => Blank(32);
        internal static Bitmap flag_norway => Blank(32);
        internal static Bitmap information2 => Blank(32);
        internal static Bitmap keyboard_key_123 => Blank(32);
        internal static Bitmap nafo_logo_2_small => Blank(32);
        internal static Bitmap arrow2_right_blue => Blank(32);
        internal static Bitmap Add16 => Blank(16);
        internal static Bitmap Minus16 => Blank(16);
        internal static Bitmap copy16 => Blank(16);
        internal static Bitmap delete216 => Blank(16);
        internal static Bitmap document_into16 => Blank(16);
        internal static Bitmap replace216 => Blank(16);
        internal static Bitmap sign_warning16 => Blank(16);
        internal static Bitmap delete2 => Blank(16);
        internal static Bitmap index_replace24 => Blank(24);
        internal static Bitmap flag_denmark32 => Blank(32);
        internal static Bitmap flag_united_kingdom32 => Blank(32);
        internal static Bitmap flag_generic32 => Blank(32);
        internal static Bitmap Neafc_logo_32 => Blank(32);

        // The window icons frmApiDataReader takes from the form it imports into (art missing: blank).
        internal static Icon frmarrival => BlankIcon();
        internal static Icon frmcatch => BlankIcon();
        internal static Icon frmdeparture => BlankIcon();

        // Status marks: a colour each, so the states stay apart (ucStatus, DeclarationGridHandler).
        internal static Bitmap bullet_ball_glass_green => Icon(16, Color.LimeGreen);
        internal static Bitmap bullet_ball_glass_red => Icon(16, Color.Red);
        internal static Bitmap declNotSend => Icon(16, Color.Gray);
        internal static Bitmap declInTransmitter => Icon(16, Color.Gold);
        internal static Bitmap declOK => Icon(16, Color.LimeGreen);
        internal static Bitmap declAwaitingExternal => Icon(16, Color.SteelBlue);
        internal static Bitmap declRejected => Icon(16, Color.Red);
    }
}
