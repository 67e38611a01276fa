/*
 * Loads images stored as manifest resources in the assembly that defines Commons.
 * GetImageFromResources returns null for a null name or for a name with no matching resource;
 * otherwise it returns an Image decoded from the resource stream.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.UI.Forms;
using SelsaRen.DataDiff.Engine;
using SelsaRen.DataDiff.Engine.Metadata;
using SelsaRen.DataDiff.UI.Properties;
using SelsaRen.Common.Logging;
using System.Drawing;
using SelsaRen.DataDiff.UI.Classes;

namespace SelsaRen.DataDiff.UI
{
    /// <summary>
    /// Provides helper methods for loading embedded resources.
    /// </summary>
   public static class Commons
   {
       #region Constructors

       static Commons()
       {
       }

       #endregion

       #region Members

       /// <summary>
       /// Gets the image from resources.
       /// </summary>
       /// <param name="resource">The resource.</param>
       /// <returns></returns>
       public static Image GetImageFromResources(string resource)
       {
           Image image = null;
           if (resource != null)
           {
               Stream stream = Assembly.GetAssembly(typeof (Commons)).GetManifestResourceStream(resource);
               // The stream is left open, since Image.FromStream needs it to stay open for the
               // life of the image.
               if (stream != null)
               {
                   image = Image.FromStream(stream);
               }
           }
           return image;
       }

       #endregion
   }
}
