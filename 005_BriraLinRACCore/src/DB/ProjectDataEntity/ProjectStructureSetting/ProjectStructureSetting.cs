namespace BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting
{
    /// <summary>
    /// Any one project structure setting (Tcl, Qtcl, Kzdj, Jdff or Jglx), as the structure
    /// settings screen passes them to and from the project's settings manager.
    /// </summary>
    public abstract class ProjectStructureSetting
    {
    }
}
