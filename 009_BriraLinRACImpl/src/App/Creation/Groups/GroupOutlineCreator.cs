namespace App.Creation.Groups
{
    /// <summary>
    /// The outlines of the model's groups, for the intersections made over them.
    /// </summary>
    class GroupOutlineCreator
    {
        public bool IsCanceled { get; set; }
    }
}
