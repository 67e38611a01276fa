using System.Collections.Generic;
using System.Drawing;

namespace SelsaRen.Common.UI
{
    /// <summary>The product's 16x16 images.</summary>
    public enum Png16
    {
        StockCompareTwoFiles,
        StockHelp,
        appbar_backup,
        appbar_database,
        appbar_delete_clock,
        appbar_tag,
        appbar_page_copy
    }

    /// <summary>
    /// The product's images by name. The image files are not in the repository: each name gives a
    /// blank 16x16 placeholder.
    /// </summary>
    public class Images
    {
        private readonly Dictionary<Png16, Image> m_images = new Dictionary<Png16, Image>();

        public static readonly Images Instance = new Images();

        public Image this[Png16 name]
        {
            get
            {
                Image image;
                if (!m_images.TryGetValue(name, out image))
                    m_images[name] = image = new Bitmap(16, 16);
                return image;
            }
        }
    }
}
