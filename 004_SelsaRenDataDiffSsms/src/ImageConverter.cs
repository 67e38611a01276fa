using System.Drawing;

namespace SelsaRen.DataDiff.Ssms
{
    /// <summary>
    /// Class used for converting Image to IPictureDisp
    /// </summary>
    class ImageConverter : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Constructor of ImageConverter.
        /// </summary>
        internal ImageConverter()
            : 
        base("59EE46BA-677D-4d20-BF10-8D8067CB8B33")
        {
        }

        /// <summary>
        /// Method used for returning IPictureDisp from Image.
        /// </summary>
        /// <param name="image">Image which ha to be converted to IPictureDisp</param>
        public static stdole.IPictureDisp GetIPictureDispFromImage(
                                                   Image image)
        {
            // GetIPictureDispFromPicture is a protected static member of AxHost, which is why this
            // class derives from AxHost, so that it can reach it from a public static wrapper.
            return (stdole.IPictureDisp)System.Windows.Forms.AxHost.GetIPictureDispFromPicture(image);
        }

    }
}
