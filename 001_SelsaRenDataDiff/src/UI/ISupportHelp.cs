namespace SelsaRen.DataDiff.UI
{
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
