/*
 * Describes a document with a settable Id, ProjectInfo and LastWorkset, plus read-only Feedback
 * and View objects.
 */
using System;
using BriraLin.GclZaojiaAPI.DB;

namespace BriraLin.GclZaojiaAPI.Gcl
{
    public interface IGclDoc
    {
        Guid Id { get; set; }
        ProjectInfo ProjectInfo { get; set; }
        Workset LastWorkset { get; set; }
        IFeedback Feedback { get; }
        IView View { get; }
    }
}
