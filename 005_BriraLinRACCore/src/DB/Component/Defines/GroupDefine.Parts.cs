namespace BriraLin.RAC.Core.DB.Component.Defines
{
    public partial class GroupDefine
    {
        /// <summary>Whether the group stands for the parts of a component (deducted as its parts).</summary>
        public bool IsForParts { get; set; }
    }
}
