// Stand-in for the outside thumbnail library that reads the preview picture of a third-game map.
// Only the one member the program calls is here: it reads the file as a picture and throws when
// the file is none, as the library throws on a file without a preview.
using System.Drawing;

namespace ThumbnailExtractor
{
    public static class ThumbnailExtractor
    {
        public static Bitmap Get_Bitmap(string path)
        {
            return new Bitmap(path);
        }
    }
}
