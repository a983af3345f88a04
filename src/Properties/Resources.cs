/*
 * Exposes the clock skin images, which are stored as manifest resources in the assembly. There are
 * four skin sets, named system, trad, modern and flower, and each set has six images: a base image
 * plus _h, _m, _s, _dot and _highlights variants. Bitmap(Type, string) finds each image by
 * combining the namespace of Resources with the file name, so the embedded name must be, for
 * example, WelreLix.Components.Properties.system.png. If a resource is not embedded under that
 * exact name, the getter throws an exception instead of returning null.
 */
using System.Drawing;

namespace WelreLix.Components.Properties
{
    /// <summary>
    ///   时钟皮肤图片，每张是程序集中嵌入的 Resources\*.png
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Each read decodes the stream again and returns a new Bitmap, never a cached one, so two
        /// reads give two separate objects. The caller owns the result and must dispose it;
        /// otherwise GDI+ memory builds up each time a skin is reloaded.
        /// </summary>
        internal static Bitmap system
        {
            get { return new Bitmap(typeof(Resources), "system.png"); }
        }

        internal static Bitmap system_h
        {
            get { return new Bitmap(typeof(Resources), "system_h.png"); }
        }

        internal static Bitmap system_m
        {
            get { return new Bitmap(typeof(Resources), "system_m.png"); }
        }

        internal static Bitmap system_s
        {
            get { return new Bitmap(typeof(Resources), "system_s.png"); }
        }

        internal static Bitmap system_dot
        {
            get { return new Bitmap(typeof(Resources), "system_dot.png"); }
        }

        internal static Bitmap system_highlights
        {
            get { return new Bitmap(typeof(Resources), "system_highlights.png"); }
        }

        /// <summary>
        /// The trad set follows the same pattern as system, with a new Bitmap created on every
        /// read.
        /// </summary>
        internal static Bitmap trad
        {
            get { return new Bitmap(typeof(Resources), "trad.png"); }
        }

        internal static Bitmap trad_h
        {
            get { return new Bitmap(typeof(Resources), "trad_h.png"); }
        }

        internal static Bitmap trad_m
        {
            get { return new Bitmap(typeof(Resources), "trad_m.png"); }
        }

        internal static Bitmap trad_s
        {
            get { return new Bitmap(typeof(Resources), "trad_s.png"); }
        }

        internal static Bitmap trad_dot
        {
            get { return new Bitmap(typeof(Resources), "trad_dot.png"); }
        }

        internal static Bitmap trad_highlights
        {
            get { return new Bitmap(typeof(Resources), "trad_highlights.png"); }
        }

        /// <summary>
        /// The modern set, also decoded fresh on each access.
        /// </summary>
        internal static Bitmap modern
        {
            get { return new Bitmap(typeof(Resources), "modern.png"); }
        }

        internal static Bitmap modern_h
        {
            get { return new Bitmap(typeof(Resources), "modern_h.png"); }
        }

        internal static Bitmap modern_m
        {
            get { return new Bitmap(typeof(Resources), "modern_m.png"); }
        }

        internal static Bitmap modern_s
        {
            get { return new Bitmap(typeof(Resources), "modern_s.png"); }
        }

        internal static Bitmap modern_dot
        {
            get { return new Bitmap(typeof(Resources), "modern_dot.png"); }
        }

        internal static Bitmap modern_highlights
        {
            get { return new Bitmap(typeof(Resources), "modern_highlights.png"); }
        }

        /// <summary>
        /// The flower set, the last of the four, loaded the same way.
        /// </summary>
        internal static Bitmap flower
        {
            get { return new Bitmap(typeof(Resources), "flower.png"); }
        }

        internal static Bitmap flower_h
        {
            get { return new Bitmap(typeof(Resources), "flower_h.png"); }
        }

        internal static Bitmap flower_m
        {
            get { return new Bitmap(typeof(Resources), "flower_m.png"); }
        }

        internal static Bitmap flower_s
        {
            get { return new Bitmap(typeof(Resources), "flower_s.png"); }
        }

        internal static Bitmap flower_dot
        {
            get { return new Bitmap(typeof(Resources), "flower_dot.png"); }
        }

        internal static Bitmap flower_highlights
        {
            // The names are case-sensitive, so this file name must match the embedded resource
            // letter for letter.
            get { return new Bitmap(typeof(Resources), "flower_highlights.png"); }
        }
    }
}
