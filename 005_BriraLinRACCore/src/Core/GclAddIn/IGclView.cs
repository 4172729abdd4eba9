/*
 * A settable Action<Guid>, LocateComponent, that is given a component's Guid.
 */
using System;

namespace BriraLin.RAC.Core.Core.GclAddIn
{
    public interface IGclView
    {
        Action<Guid> LocateComponent { get; set; }
    }

}
