// The program's images. One class under four names (ImageResources, a, IconCache, Icons); the art itself is lost, so
// every image is a blank (transparent) placeholder of the size its control shows.
using System.Drawing;

namespace App.Shortcuts
{
    /// <summary>
    /// Static factories for the program's images, each returning a new square Bitmap of 16, 32 or
    /// 48 pixels a side. Every call makes a new object, so two calls never share one, and the
    /// caller owns and should dispose what it gets.
    /// </summary>
    public class ImageResources
    {
        private static Bitmap Blank(int size)
        {
            // A Bitmap made from a size alone has the 32-bit ARGB format with all pixels zero,
            // which is fully transparent.
            return new Bitmap(size, size);
        }

        public static Bitmap ActionImageOne() { return Blank(16); }
        public static Bitmap ActionImageTwo() { return Blank(16); }
        public static Bitmap ActionImageThree() { return Blank(16); }
        public static Bitmap ActionImageFour() { return Blank(16); }
        public static Bitmap ActionImageFive() { return Blank(16); }
        public static Bitmap ActionImageSix() { return Blank(16); }
        public static Bitmap ApplyImage() { return Blank(16); }
        /// <summary>
        /// B, b, E, e and K give 32-pixel images, while d, F and i give 16-pixel ones.
        /// </summary>
        public static Bitmap B() { return Blank(32); }
        public static Bitmap b() { return Blank(32); }
        public static Bitmap d() { return Blank(16); }
        public static Bitmap E() { return Blank(32); }
        public static Bitmap e() { return Blank(32); }
        public static Bitmap F() { return Blank(16); }
        public static Bitmap i() { return Blank(16); }
        public static Bitmap K() { return Blank(32); }
        public static Bitmap CheckedBoxImage() { return Blank(16); }
        public static Bitmap UncheckedBoxImage() { return Blank(16); }
        /// <summary>
        /// From here on the images are 48 pixels, except GetApplicationImage at 32.
        /// </summary>
        public static Bitmap CommandImage() { return Blank(48); }
        public static Bitmap DailyImage() { return Blank(48); }
        public static Bitmap HibernateFileImage() { return Blank(48); }
        public static Bitmap HibernateImage() { return Blank(48); }
        public static Bitmap IdleImage() { return Blank(48); }
        public static Bitmap PowerSourceImage() { return Blank(48); }
        public static Bitmap RestartImage() { return Blank(48); }
        public static Bitmap ShutdownImage() { return Blank(48); }
        public static Bitmap SleepImage() { return Blank(48); }
        public static Bitmap TimeImage() { return Blank(48); }
        public static Bitmap GetApplicationImage() { return Blank(32); }
        public static Bitmap GetIntroImage() { return Blank(48); }
        public static Bitmap GetNameImage() { return Blank(48); }
        public static Bitmap GetOptionsImage() { return Blank(48); }
        public static Bitmap GetRunImage() { return Blank(48); }
        public static Bitmap GetHibernateImage() { return Blank(48); }
        public static Bitmap GetRestartImage() { return Blank(48); }
        public static Bitmap GetShutdownImage() { return Blank(48); }
        public static Bitmap GetSleepImage() { return Blank(48); }
        public static Bitmap GetTerminateImage() { return Blank(48); }
        public static Bitmap GetWakeImage() { return Blank(48); }
    }

    /// <summary>
    /// a, IconCache and Icons add no members, so a call through any of them, such as
    /// Icons.SleepImage(), runs the ImageResources method.
    /// </summary>
    public class a : ImageResources { }

    public class IconCache : ImageResources { }

    public class Icons : ImageResources { }
}
