namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    /// <summary>
    /// Reads a Revit .addin manifest file.
    /// </summary>
    public static class AddInManifestUtility
    {
        public static RevitAddInManifest GetRevitAddInManifest(string fileName)
        {
            RevitAddInManifest revitAddInManifest = new RevitAddInManifest();
            revitAddInManifest.Load(fileName);
            return revitAddInManifest;
        }
    }
}
