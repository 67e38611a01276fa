using System.Collections.Generic;
using System.Drawing;

namespace SelsaRen.Common.UI
{
    /// <summary>The stock 16x16 images.</summary>
    public enum Png16
    {
        StockCompareTwoFiles,
        StockHelp
    }

    /// <summary>The product's stock images by name; the artwork is absent, so each is a blank placeholder.</summary>
    public class Images
    {
        public static readonly Images Instance = new Images();

        private readonly Dictionary<Png16, Image> m_images = new Dictionary<Png16, Image>();

        public Image this[Png16 image]
        {
            get
            {
                Image result;
                if (!m_images.TryGetValue(image, out result))
                    m_images[image] = result = new Bitmap(16, 16);
                return result;
            }
        }
    }
}
