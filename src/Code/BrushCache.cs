/*
 * Turns color strings and Color values into SolidColorBrush objects and keeps them in one
 * dictionary under an upper-cased string key, so repeated lookups of the same color return the
 * same brush. The dictionary starts filled with the named colors from Brushes and the system-color
 * brushes from SystemColors, each wrapped in a getter that reads that property whenever it is
 * asked. Any other string is parsed by BrushConverter on first use, frozen and stored; any Color
 * is keyed by its invariant string form and turned into a new frozen brush on first use. Both
 * paths share the same dictionary, and every read or write of it happens inside a lock on the
 * dictionary itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace PelvaFen.Code
{
    /// <summary>
    /// Upper-cased string key to brush getter; a key added once is never removed or replaced, so
    /// the dictionary only grows with each distinct color asked for.
    /// </summary>
    public class BrushCache
    {
        /// <summary>
        /// Shared instance behind the static Get methods; the constructor is public, so another
        /// instance would hold its own separate dictionary.
        /// </summary>
        public static readonly BrushCache Instance = new BrushCache();

        /// <summary>
        /// Keys are the upper-cased input string or the invariant string of a Color, so ordinal
        /// comparison is enough, because case is already folded before each lookup.
        /// </summary>
        private readonly Dictionary<string, BrushGetter> _cache;

        /// <summary>
        /// The constructor runs before the instance can be shared between threads, so it fills the
        /// dictionary without taking the lock.
        /// </summary>
        public BrushCache()
        {
            _cache = new Dictionary<string, BrushGetter>(StringComparer.Ordinal);
            // Must run before any lookup, since a string such as "Red" relies on finding its
            // prepopulated "RED" entry instead of being parsed.
            Prepopulate(_cache);
        }

        /// <summary>
        /// Static shortcut to the shared instance's string lookup; it returns null for null or
        /// empty input as that method does.
        /// </summary>
        public static SolidColorBrush Get(string value)
        {
            return Instance.GetBrush(value);
        }

        /// <summary>
        /// Static shortcut to the shared instance's Color lookup.
        /// </summary>
        public static SolidColorBrush Get(Color color)
        {
            return Instance.GetBrush(color);
        }

        /// <summary>
        /// Null or empty input returns null instead of throwing, so callers can pass an unset value
        /// straight through.
        /// </summary>
        public SolidColorBrush GetBrush(string value)
        {
            if (String.IsNullOrEmpty(value))
                return null;

            // Upper-casing folds case before lookup, so "red", "Red" and "RED" all reach the same
            // "RED" entry, and "#ffff0000" and "#FFFF0000" share one entry too.
            var key = value.ToUpperInvariant();
            BrushGetter getter;
            // The fast path returns an existing entry under the lock, so it never reads the
            // dictionary while another thread adds to it. Only a miss falls through to the adding
            // section.
            lock (_cache)
                if (_cache.TryGetValue(key, out getter))
                    return getter.GetBrush();

            // The lock is taken again and the key checked again, because another thread may have
            // added the same key between the two locks; without the recheck, Dictionary.Add would
            // throw on the duplicate key.
            lock (_cache)
            {
                if (!_cache.TryGetValue(key, out getter))
                {
                    // cache this outside of the common set
                    var brush = (SolidColorBrush)new BrushConverter().ConvertFromString(value);
                    // Freezing makes the brush read-only, and a frozen brush can be used from any
                    // thread, which the dictionary needs because one instance is handed to every
                    // caller of that key.
                    brush.Freeze();

                    // Wrapping the already built brush means later hits return this same instance
                    // rather than building a new one.
                    getter = new BrushGetter(brush);
                    _cache.Add(key, getter);
                }

                return getter.GetBrush();
            }
        }

        /// <summary>
        /// Gets or creates a frozen brush for an exact Color, sharing the dictionary with the
        /// string lookup.
        /// </summary>
        public SolidColorBrush GetBrush(Color color)
        {
            // The invariant string of a Color is "#" plus alpha, red, green and blue in hex, for
            // example "#FFFF0000" for opaque red; that is the same key the string lookup makes
            // from "#ffff0000", so both calls return one brush, while "Red" maps to the separate
            // "RED" entry.
            var key = color.ToString(CultureInfo.InvariantCulture);
            BrushGetter getter;
            // Same fast path as the string lookup: a hit is returned under the lock without
            // building anything.
            lock (_cache)
                if (_cache.TryGetValue(key, out getter))
                    return getter.GetBrush();

            // Rechecked under the lock for the same reason as in the string lookup, so two threads
            // asking for the same new Color add it only once.
            lock (_cache)
            {
                if (!_cache.TryGetValue(key, out getter))
                {
                    // cache this outside of the common set
                    var brush = new SolidColorBrush(color);
                    // Frozen for the same cross-thread reason as the parsed brushes above.
                    brush.Freeze();

                    getter = new BrushGetter(brush);
                    _cache.Add(key, getter);
                }

                return getter.GetBrush();
            }
        }

        /// <summary>
        /// Each entry stores a function rather than a brush, so the Brushes or SystemColors
        /// property is read again on every lookup and its current result is returned. Keys are the
        /// property names in upper case, the form GetBrush produces from any input casing.
        /// Dictionary.Add throws on a repeated key, so each name can appear only once in this list.
        /// </summary>
        private void Prepopulate(Dictionary<string, BrushGetter> cache)
        {
            cache.Add("TRANSPARENT", new BrushGetter(() => Brushes.Transparent));
            // The Color lookup turns fully transparent white into this key, so such a Color
            // returns Brushes.Transparent too, and so does the string "#00ffffff" once
            // upper-cased.
            cache.Add("#00FFFFFF", new BrushGetter(() => Brushes.Transparent));
            cache.Add("ALICEBLUE", new BrushGetter(() => Brushes.AliceBlue));
            cache.Add("PALEGOLDENROD", new BrushGetter(() => Brushes.PaleGoldenrod));
            cache.Add("ORCHID", new BrushGetter(() => Brushes.Orchid));
            cache.Add("ORANGERED", new BrushGetter(() => Brushes.OrangeRed));
            cache.Add("ORANGE", new BrushGetter(() => Brushes.Orange));
            cache.Add("OLIVEDRAB", new BrushGetter(() => Brushes.OliveDrab));
            cache.Add("OLIVE", new BrushGetter(() => Brushes.Olive));
            cache.Add("OLDLACE", new BrushGetter(() => Brushes.OldLace));
            cache.Add("NAVY", new BrushGetter(() => Brushes.Navy));
            cache.Add("NAVAJOWHITE", new BrushGetter(() => Brushes.NavajoWhite));
            cache.Add("MOCCASIN", new BrushGetter(() => Brushes.Moccasin));
            cache.Add("MISTYROSE", new BrushGetter(() => Brushes.MistyRose));
            cache.Add("MINTCREAM", new BrushGetter(() => Brushes.MintCream));
            cache.Add("MIDNIGHTBLUE", new BrushGetter(() => Brushes.MidnightBlue));
            cache.Add("MEDIUMVIOLETRED", new BrushGetter(() => Brushes.MediumVioletRed));
            cache.Add("MEDIUMTURQUOISE", new BrushGetter(() => Brushes.MediumTurquoise));
            cache.Add("MEDIUMSPRINGGREEN", new BrushGetter(() => Brushes.MediumSpringGreen));
            cache.Add("MEDIUMSLATEBLUE", new BrushGetter(() => Brushes.MediumSlateBlue));
            cache.Add("LIGHTSKYBLUE", new BrushGetter(() => Brushes.LightSkyBlue));
            cache.Add("LIGHTSLATEGRAY", new BrushGetter(() => Brushes.LightSlateGray));
            cache.Add("LIGHTSTEELBLUE", new BrushGetter(() => Brushes.LightSteelBlue));
            cache.Add("LIGHTYELLOW", new BrushGetter(() => Brushes.LightYellow));
            cache.Add("LIME", new BrushGetter(() => Brushes.Lime));
            cache.Add("LIMEGREEN", new BrushGetter(() => Brushes.LimeGreen));
            cache.Add("PALEGREEN", new BrushGetter(() => Brushes.PaleGreen));
            cache.Add("LINEN", new BrushGetter(() => Brushes.Linen));
            cache.Add("MAROON", new BrushGetter(() => Brushes.Maroon));
            cache.Add("MEDIUMAQUAMARINE", new BrushGetter(() => Brushes.MediumAquamarine));
            cache.Add("MEDIUMBLUE", new BrushGetter(() => Brushes.MediumBlue));
            cache.Add("MEDIUMORCHID", new BrushGetter(() => Brushes.MediumOrchid));
            cache.Add("MEDIUMPURPLE", new BrushGetter(() => Brushes.MediumPurple));
            cache.Add("MEDIUMSEAGREEN", new BrushGetter(() => Brushes.MediumSeaGreen));
            cache.Add("MAGENTA", new BrushGetter(() => Brushes.Magenta));
            cache.Add("PALETURQUOISE", new BrushGetter(() => Brushes.PaleTurquoise));
            cache.Add("PALEVIOLETRED", new BrushGetter(() => Brushes.PaleVioletRed));
            cache.Add("PAPAYAWHIP", new BrushGetter(() => Brushes.PapayaWhip));
            cache.Add("SLATEGRAY", new BrushGetter(() => Brushes.SlateGray));
            cache.Add("SNOW", new BrushGetter(() => Brushes.Snow));
            cache.Add("SPRINGGREEN", new BrushGetter(() => Brushes.SpringGreen));
            cache.Add("STEELBLUE", new BrushGetter(() => Brushes.SteelBlue));
            cache.Add("TAN", new BrushGetter(() => Brushes.Tan));
            cache.Add("TEAL", new BrushGetter(() => Brushes.Teal));
            cache.Add("SLATEBLUE", new BrushGetter(() => Brushes.SlateBlue));
            cache.Add("THISTLE", new BrushGetter(() => Brushes.Thistle));
            cache.Add("TURQUOISE", new BrushGetter(() => Brushes.Turquoise));
            cache.Add("VIOLET", new BrushGetter(() => Brushes.Violet));
            cache.Add("WHEAT", new BrushGetter(() => Brushes.Wheat));
            cache.Add("WHITE", new BrushGetter(() => Brushes.White));
            cache.Add("WHITESMOKE", new BrushGetter(() => Brushes.WhiteSmoke));
            cache.Add("TOMATO", new BrushGetter(() => Brushes.Tomato));
            cache.Add("LIGHTSEAGREEN", new BrushGetter(() => Brushes.LightSeaGreen));
            cache.Add("SKYBLUE", new BrushGetter(() => Brushes.SkyBlue));
            cache.Add("SIENNA", new BrushGetter(() => Brushes.Sienna));
            cache.Add("PEACHPUFF", new BrushGetter(() => Brushes.PeachPuff));
            cache.Add("PERU", new BrushGetter(() => Brushes.Peru));
            cache.Add("PINK", new BrushGetter(() => Brushes.Pink));
            cache.Add("PLUM", new BrushGetter(() => Brushes.Plum));
            cache.Add("POWDERBLUE", new BrushGetter(() => Brushes.PowderBlue));
            cache.Add("PURPLE", new BrushGetter(() => Brushes.Purple));
            cache.Add("SILVER", new BrushGetter(() => Brushes.Silver));
            cache.Add("RED", new BrushGetter(() => Brushes.Red));
            cache.Add("ROYALBLUE", new BrushGetter(() => Brushes.RoyalBlue));
            cache.Add("SADDLEBROWN", new BrushGetter(() => Brushes.SaddleBrown));
            cache.Add("SALMON", new BrushGetter(() => Brushes.Salmon));
            cache.Add("SANDYBROWN", new BrushGetter(() => Brushes.SandyBrown));
            cache.Add("SEAGREEN", new BrushGetter(() => Brushes.SeaGreen));
            cache.Add("SEASHELL", new BrushGetter(() => Brushes.SeaShell));
            cache.Add("ROSYBROWN", new BrushGetter(() => Brushes.RosyBrown));
            cache.Add("YELLOW", new BrushGetter(() => Brushes.Yellow));
            cache.Add("LIGHTSALMON", new BrushGetter(() => Brushes.LightSalmon));
            cache.Add("LIGHTGREEN", new BrushGetter(() => Brushes.LightGreen));
            cache.Add("DARKRED", new BrushGetter(() => Brushes.DarkRed));
            cache.Add("DARKORCHID", new BrushGetter(() => Brushes.DarkOrchid));
            cache.Add("DARKORANGE", new BrushGetter(() => Brushes.DarkOrange));
            cache.Add("DARKOLIVEGREEN", new BrushGetter(() => Brushes.DarkOliveGreen));
            cache.Add("DARKMAGENTA", new BrushGetter(() => Brushes.DarkMagenta));
            cache.Add("DARKKHAKI", new BrushGetter(() => Brushes.DarkKhaki));
            cache.Add("DARKGREEN", new BrushGetter(() => Brushes.DarkGreen));
            cache.Add("DARKGRAY", new BrushGetter(() => Brushes.DarkGray));
            cache.Add("DARKGOLDENROD", new BrushGetter(() => Brushes.DarkGoldenrod));
            cache.Add("DARKCYAN", new BrushGetter(() => Brushes.DarkCyan));
            cache.Add("DARKBLUE", new BrushGetter(() => Brushes.DarkBlue));
            cache.Add("CYAN", new BrushGetter(() => Brushes.Cyan));
            cache.Add("CRIMSON", new BrushGetter(() => Brushes.Crimson));
            cache.Add("CORNSILK", new BrushGetter(() => Brushes.Cornsilk));
            cache.Add("CORNFLOWERBLUE", new BrushGetter(() => Brushes.CornflowerBlue));
            cache.Add("CORAL", new BrushGetter(() => Brushes.Coral));
            cache.Add("CHOCOLATE", new BrushGetter(() => Brushes.Chocolate));
            cache.Add("ANTIQUEWHITE", new BrushGetter(() => Brushes.AntiqueWhite));
            cache.Add("AQUA", new BrushGetter(() => Brushes.Aqua));
            cache.Add("AQUAMARINE", new BrushGetter(() => Brushes.Aquamarine));
            cache.Add("AZURE", new BrushGetter(() => Brushes.Azure));
            cache.Add("BEIGE", new BrushGetter(() => Brushes.Beige));
            cache.Add("BISQUE", new BrushGetter(() => Brushes.Bisque));
            cache.Add("DARKSALMON", new BrushGetter(() => Brushes.DarkSalmon));
            cache.Add("BLACK", new BrushGetter(() => Brushes.Black));
            cache.Add("BLUE", new BrushGetter(() => Brushes.Blue));
            cache.Add("BLUEVIOLET", new BrushGetter(() => Brushes.BlueViolet));
            cache.Add("BROWN", new BrushGetter(() => Brushes.Brown));
            cache.Add("BURLYWOOD", new BrushGetter(() => Brushes.BurlyWood));
            cache.Add("CADETBLUE", new BrushGetter(() => Brushes.CadetBlue));
            cache.Add("CHARTREUSE", new BrushGetter(() => Brushes.Chartreuse));
            cache.Add("BLANCHEDALMOND", new BrushGetter(() => Brushes.BlanchedAlmond));
            cache.Add("DARKSEAGREEN", new BrushGetter(() => Brushes.DarkSeaGreen));
            cache.Add("DARKSLATEBLUE", new BrushGetter(() => Brushes.DarkSlateBlue));
            cache.Add("DARKSLATEGRAY", new BrushGetter(() => Brushes.DarkSlateGray));
            cache.Add("HOTPINK", new BrushGetter(() => Brushes.HotPink));
            cache.Add("INDIANRED", new BrushGetter(() => Brushes.IndianRed));
            cache.Add("INDIGO", new BrushGetter(() => Brushes.Indigo));
            cache.Add("IVORY", new BrushGetter(() => Brushes.Ivory));
            cache.Add("KHAKI", new BrushGetter(() => Brushes.Khaki));
            cache.Add("LAVENDER", new BrushGetter(() => Brushes.Lavender));
            cache.Add("HONEYDEW", new BrushGetter(() => Brushes.Honeydew));
            cache.Add("LAVENDERBLUSH", new BrushGetter(() => Brushes.LavenderBlush));
            cache.Add("LEMONCHIFFON", new BrushGetter(() => Brushes.LemonChiffon));
            cache.Add("LIGHTBLUE", new BrushGetter(() => Brushes.LightBlue));
            cache.Add("LIGHTCORAL", new BrushGetter(() => Brushes.LightCoral));
            cache.Add("LIGHTCYAN", new BrushGetter(() => Brushes.LightCyan));
            cache.Add("LIGHTGOLDENRODYELLOW", new BrushGetter(() => Brushes.LightGoldenrodYellow));
            cache.Add("LIGHTGRAY", new BrushGetter(() => Brushes.LightGray));
            cache.Add("LAWNGREEN", new BrushGetter(() => Brushes.LawnGreen));
            cache.Add("LIGHTPINK", new BrushGetter(() => Brushes.LightPink));
            cache.Add("GREENYELLOW", new BrushGetter(() => Brushes.GreenYellow));
            cache.Add("GRAY", new BrushGetter(() => Brushes.Gray));
            cache.Add("DARKTURQUOISE", new BrushGetter(() => Brushes.DarkTurquoise));
            cache.Add("DARKVIOLET", new BrushGetter(() => Brushes.DarkViolet));
            cache.Add("DEEPPINK", new BrushGetter(() => Brushes.DeepPink));
            cache.Add("DEEPSKYBLUE", new BrushGetter(() => Brushes.DeepSkyBlue));
            cache.Add("DIMGRAY", new BrushGetter(() => Brushes.DimGray));
            cache.Add("DODGERBLUE", new BrushGetter(() => Brushes.DodgerBlue));
            cache.Add("GREEN", new BrushGetter(() => Brushes.Green));
            cache.Add("FIREBRICK", new BrushGetter(() => Brushes.Firebrick));
            cache.Add("FORESTGREEN", new BrushGetter(() => Brushes.ForestGreen));
            cache.Add("FUCHSIA", new BrushGetter(() => Brushes.Fuchsia));
            cache.Add("GAINSBORO", new BrushGetter(() => Brushes.Gainsboro));
            cache.Add("GHOSTWHITE", new BrushGetter(() => Brushes.GhostWhite));
            cache.Add("GOLD", new BrushGetter(() => Brushes.Gold));
            cache.Add("GOLDENROD", new BrushGetter(() => Brushes.Goldenrod));
            cache.Add("FLORALWHITE", new BrushGetter(() => Brushes.FloralWhite));
            cache.Add("YELLOWGREEN", new BrushGetter(() => Brushes.YellowGreen));
            // System-color entries keep the "Brush" suffix of the property name, so the string
            // "WindowBrush" finds its entry while "Window" does not and goes to BrushConverter
            // instead.
            cache.Add("INACTIVESELECTIONHIGHLIGHTBRUSH", new BrushGetter(() => SystemColors.InactiveSelectionHighlightBrush));
            cache.Add("WINDOWTEXTBRUSH", new BrushGetter(() => SystemColors.WindowTextBrush));
            cache.Add("WINDOWFRAMEBRUSH", new BrushGetter(() => SystemColors.WindowFrameBrush));
            cache.Add("WINDOWBRUSH", new BrushGetter(() => SystemColors.WindowBrush));
            cache.Add("SCROLLBARBRUSH", new BrushGetter(() => SystemColors.ScrollBarBrush));
            cache.Add("MENUTEXTBRUSH", new BrushGetter(() => SystemColors.MenuTextBrush));
            cache.Add("MENUHIGHLIGHTBRUSH", new BrushGetter(() => SystemColors.MenuHighlightBrush));
            cache.Add("MENUBARBRUSH", new BrushGetter(() => SystemColors.MenuBarBrush));
            cache.Add("MENUBRUSH", new BrushGetter(() => SystemColors.MenuBrush));
            cache.Add("INFOTEXTBRUSH", new BrushGetter(() => SystemColors.InfoTextBrush));
            cache.Add("INFOBRUSH", new BrushGetter(() => SystemColors.InfoBrush));
            cache.Add("INACTIVECAPTIONTEXTBRUSH", new BrushGetter(() => SystemColors.InactiveCaptionTextBrush));
            cache.Add("INACTIVECAPTIONBRUSH", new BrushGetter(() => SystemColors.InactiveCaptionBrush));
            cache.Add("INACTIVEBORDERBRUSH", new BrushGetter(() => SystemColors.InactiveBorderBrush));
            cache.Add("HOTTRACKBRUSH", new BrushGetter(() => SystemColors.HotTrackBrush));
            cache.Add("HIGHLIGHTTEXTBRUSH", new BrushGetter(() => SystemColors.HighlightTextBrush));
            cache.Add("HIGHLIGHTBRUSH", new BrushGetter(() => SystemColors.HighlightBrush));
            cache.Add("GRAYTEXTBRUSH", new BrushGetter(() => SystemColors.GrayTextBrush));
            cache.Add("GRADIENTINACTIVECAPTIONBRUSH", new BrushGetter(() => SystemColors.GradientInactiveCaptionBrush));
            cache.Add("GRADIENTACTIVECAPTIONBRUSH", new BrushGetter(() => SystemColors.GradientActiveCaptionBrush));
            cache.Add("DESKTOPBRUSH", new BrushGetter(() => SystemColors.DesktopBrush));
            cache.Add("CONTROLTEXTBRUSH", new BrushGetter(() => SystemColors.ControlTextBrush));
            cache.Add("CONTROLLIGHTLIGHTBRUSH", new BrushGetter(() => SystemColors.ControlLightLightBrush));
            cache.Add("CONTROLLIGHTBRUSH", new BrushGetter(() => SystemColors.ControlLightBrush));
            cache.Add("CONTROLDARKDARKBRUSH", new BrushGetter(() => SystemColors.ControlDarkDarkBrush));
            cache.Add("CONTROLDARKBRUSH", new BrushGetter(() => SystemColors.ControlDarkBrush));
            cache.Add("CONTROLBRUSH", new BrushGetter(() => SystemColors.ControlBrush));
            cache.Add("INACTIVESELECTIONHIGHLIGHTTEXTBRUSH", new BrushGetter(() => SystemColors.InactiveSelectionHighlightTextBrush));
            cache.Add("APPWORKSPACEBRUSH", new BrushGetter(() => SystemColors.AppWorkspaceBrush));
        }

        /// <summary>
        /// Dictionary value that holds either a fixed brush or a function producing one; each
        /// constructor sets one field and leaves the other null.
        /// </summary>
        private class BrushGetter
        {
            /// <summary>
            /// Set only for brushes built on a miss; null for prepopulated entries.
            /// </summary>
            private readonly SolidColorBrush _brush;
            /// <summary>
            /// Set only for prepopulated entries; it is run on each lookup rather than once.
            /// </summary>
            private readonly Func<SolidColorBrush> _func;

            /// <summary>
            /// Used by Prepopulate, so the wrapped property is not read until the first lookup of
            /// that key.
            /// </summary>
            public BrushGetter(Func<SolidColorBrush> func)
            {
                _brush = null;
                _func = func;
            }

            /// <summary>
            /// Used after a miss, when a frozen brush has already been built and should be returned
            /// unchanged from then on.
            /// </summary>
            public BrushGetter(SolidColorBrush brush)
            {
                _brush = brush;
                _func = null;
            }

            public SolidColorBrush GetBrush()
            {
                // A stored brush is returned as is; only when none is stored is the function
                // called, so prepopulated keys reflect the property's result at lookup time.
                return _brush ?? _func();
            }
        }
    }
}
