/*
 * Writes a CoreProject's comparison settings to a randomly named file under Commons.TemporaryPath,
 * creating that folder if needed. Both databases are first marked to store their passwords in the
 * saved file.
 */
using System.IO;
using SelsaRen.Diff.Common;
using SelsaRen.Diff.Engine;
using SelsaRen.Diff.UI;

namespace SelsaRen.Diff.Integration
{
	internal class DiffTempProject : DiffProject
	{
		CoreProject coreProject;
		
		internal DiffTempProject(CoreProject project)
		{
			coreProject = project;
		}
		
		public void SaveTempProject()
		{
			base.FileName = Path.Combine(Commons.TemporaryPath, Path.GetRandomFileName());
			if (!Directory.Exists(Commons.TemporaryPath))
				Directory.CreateDirectory(Commons.TemporaryPath);
			
			this.IsDirty = true;
			this.IsExists = true;
			this.IsNew = false;
			
			coreProject.Database1.ForceStorePassword = true;
			coreProject.Database2.ForceStorePassword = true;

			base.Save(coreProject);
		}
	}
}
