/*
 * A settable, parameterless Action named FeedbackFinished for a caller to assign.
 */
using System;

namespace BriraLin.RAC.Core.Core.GclAddIn
{
    public interface IGclFeedback
    {
        Action FeedbackFinished { get; set; }
    }
}
