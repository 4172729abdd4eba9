namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas
{
    /// <summary>
    /// These are the four edit operations on the choice-set tree, covering folders and sets.
    /// </summary>
    public enum ChoiceSetEditEnum
    {
        AddNewFolder,
        AddNewSet,
        RenameFolderName,
        RenameSetName,
        // The pane's names of the same edits (a rename is one for folders and sets).
        AddChoiceFolder = AddNewFolder,
        AddChoiceSet = AddNewSet,
        Rename = RenameFolderName
    }
}
