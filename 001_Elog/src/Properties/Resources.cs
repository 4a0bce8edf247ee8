// The client's image resources. The images themselves (Resources.resx and its files) are not in the
// tree, so each is drawn here: a small plain icon in the size the controls show it. Only the images
// the controls in the build use.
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

        /// <summary>The calendar button of ucDateTime.</summary>
        internal static Bitmap date_time => Icon(16, Color.SteelBlue);

        /// <summary>The GPS button of ucPosition.</summary>
        internal static Bitmap earth_location24 => Icon(24, Color.SeaGreen);
    }
}
