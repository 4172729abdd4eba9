namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// How a window's preparation went.
    /// </summary>
    public enum UITypeResult
    {
        Succeed,
        Fail,
        /// <summary>The automatic method left components without a method: the window shows them.</summary>
        GoOn,
        /// <summary>Every component took a method.</summary>
        Nothing,
        /// <summary>No project is open.</summary>
        Unopenned,
        /// <summary>A run is going on.</summary>
        HasActive,
        /// <summary>Sending to or reading from a data service failed (this product has no such service).</summary>
        UpLoadDataSerErr,
        GetDataSerErr,
        /// <summary>The project has no components.</summary>
        Nomodeldata
    }
}
