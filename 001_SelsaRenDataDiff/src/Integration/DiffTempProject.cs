/*
 * Saves the comparison project to a new randomly named file in a temporary folder, creating that
 * folder if missing, then sets the project's state flags and calls the inherited Save.
 */
using System.IO;

using SelsaRen.DataDiff.Common;
using SelsaRen.DataDiff.UI.Classes;

namespace SelsaRen.DataDiff.Integration
{
    internal class DiffTempProject: DataDiffProject
    {
        #region Constructor

        /// <summary>
        /// Internal constructor
        /// </summary>
        internal DiffTempProject()
        {
        }

		public void SaveTempProject()
		{
			// Each call picks a fresh random name, so repeated saves write new files instead of
			// replacing the last one.
			FileName = Path.Combine(Commons.TemporaryPath
				, Path.GetRandomFileName());

			if (!Directory.Exists(Commons.TemporaryPath))
				Directory.CreateDirectory(Commons.TemporaryPath);

			IsDirty = true;
			IsExists = true;
			IsNew = false;


			Database1.DatabaseInfo.StoreEncryptedPassword = true;
			Database2.DatabaseInfo.StoreEncryptedPassword = true;
			Save();
		} 

		#endregion
	}
}
