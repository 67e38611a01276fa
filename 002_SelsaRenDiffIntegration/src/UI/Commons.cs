using System.Drawing;
using System.Drawing.Imaging;
using SelsaRen.Diff.Common;
using SelsaRen.Diff.Engine;
using SelsaRen.Diff.Integration.UI.Controls.Compare;

namespace SelsaRen.Diff.UI
{
    /// <summary>What the compare window's panels share: the project, its folder and image helpers.</summary>
    public static class Commons
    {
        public static string TemporaryPath
        {
            get { return IntegrationCompareControl.TemporaryPath; }
        }

        /// <summary>The project the panels edit: the engine's temporary project at the time of the call.</summary>
        public static CoreProject Tp
        {
            get { return Core.TempProject; }
        }

        /// <summary>The project file open in the main window; in the integration there is none.</summary>
        public static DiffProject RootDiffProject { get; private set; }

        public static void Init()
        {
            RootDiffProject = new DiffProject();
        }

        /// <summary>A copy of the image drawn with the given opacity (0 to 1).</summary>
        public static Image SetImageOpacity(Image image, double opacity)
        {
            Bitmap result = new Bitmap(image.Width, image.Height);
            using (Graphics graphics = Graphics.FromImage(result))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix { Matrix33 = (float)opacity });
                graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }
    }

	/// <summary>
	/// Implemented by objects that can show help.
	/// </summary>
	internal interface ISupportHelp
	{
		/// <summary>
		/// Shows help for object
		/// </summary>
		void ShowHelp();
	}
}
