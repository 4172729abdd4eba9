/*
 * Holds open documents keyed by Guid, along with the active document.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.GclZaojiaAPI.Gcl
{
    public interface IGclSession
    {
        IGclDoc ActiveDoc { get; }
        IDictionary<Guid, IGclDoc> Docs { get; }
    }
}
