/*
 * Hands out System.Drawing fonts from a static list, creating and storing a Font only the first
 * time a given name, height and style is requested.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BrareRel
{
    public static class FontCache
    {
        public static List<Modelfont> FontList = new List<Modelfont>();

        public struct Modelfont
        {
            public string fontName;
            public int fontHeight;
            public FontStyle fontStyle;
            public Font myFont;
        }

        public static Font GetFontObject(string fontname, int fontheight, FontStyle fontstyle)
        {
            Modelfont entry = new Modelfont();

            try
            {
                if (FontList.Count > 0)
                {
                    foreach (var item in FontList)
                    {
                        if (item.fontName == fontname && item.fontHeight == fontheight && item.fontStyle == fontstyle)
                        {
                            // Matching requests get the same Font instance, so it is shared by all
                            // callers rather than owned by any one of them.
                            return item.myFont;
                        }
                    }
                }

                entry.fontName = fontname;
                entry.fontHeight = fontheight;
                entry.fontStyle = fontstyle;
                entry.myFont = new Font(fontname, fontheight, fontstyle);
                FontList.Add(entry);
            }
            catch (Exception s)
            {
                // If creating the font throws, nothing is stored and null is returned, because
                // myFont in the unset entry keeps its default.
                var msg = s.Message;
            }
            return entry.myFont;
        }
    }
}
