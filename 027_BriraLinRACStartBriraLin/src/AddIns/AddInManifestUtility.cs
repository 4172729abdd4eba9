/*
 * Loads a Revit manifest after checking that the name is non-empty and ends in .addin, ignoring
 * case; any load failure is rethrown as a plain Exception without the original error.
 */
using System;
using System.IO;

namespace BriraLin.RAC.StartBriraLin.AddIns
{
	public static class AddInManifestUtility
	{
		public static RevitAddInManifest GetRevitAddInManifest(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("filename");
			}
			if (!fileName.ToLower().EndsWith(".addin"))
			{
				throw new ArgumentException("File extension is not \".addin\"");
			}
			RevitAddInManifest revitAddInManifest = new RevitAddInManifest();
			try
			{
				revitAddInManifest.Load(fileName);
			}
			catch
			{
				throw new Exception("加载 .addin 文件失败！");
			}
			return revitAddInManifest;
		}
	}
}
