using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.DeductionCalculators;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>The host's window a command is sent to.</summary>
    public class Win32HwndObj
    {
        public Win32HwndObj(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }
    }

    /// <summary>The commands the host answers.</summary>
    public enum RacCommand : uint
    {
        /// <summary>The walls and protective layers overlapping a slab ("=project&amp;=slab"): their element ids, comma-separated.</summary>
        R_MENU_PROTECTIVE_LINER = 1
    }

    /// <summary>The components of a project by their element's id.</summary>
    public static class CompFactory
    {
        /// <summary>The component of the current project whose element has the id; null when none has.</summary>
        public static ModelInstance GetModel(Guid projectId, int id)
        {
            var model = CurrentModel.Model;
            if (model == null || (projectId != Guid.Empty && model.Id != projectId))
            {
                return null;
            }
            return CurrentModel.Instances.FirstOrDefault(c => c.Instance != null && c.Instance.Id.IntegerValue == id);
        }
    }
}

namespace rac_net
{
    /// <summary>
    /// The channel the calculators ask the host through: the host answers a command on the project's
    /// model (the current model of the calculation).
    /// </summary>
    public static class CommunicationWithRhinoScript
    {
        private static readonly ComponentType[] WallTypes = { ComponentType.Qiang, ComponentType.RenFangQiang };

        /// <summary>
        /// The host's answer to the command: for R_MENU_PROTECTIVE_LINER with "=project&amp;=slab", the
        /// element ids of the walls overlapping the slab, comma-separated (empty when there is none).
        /// </summary>
        public static string SendCommandGetResult(Win32HwndObj hwnd, uint command, string arguments, bool wait)
        {
            if (command != (uint)RacCommand.R_MENU_PROTECTIVE_LINER)
            {
                throw new NotSupportedException("Command " + command);
            }
            var values = (arguments ?? string.Empty).Split('&').Select(a => a.TrimStart('=')).ToList();
            Guid slabId;
            var slab = values.Count < 2 || !Guid.TryParse(values[1], out slabId) ? null : CurrentModel.Instances.FirstOrDefault(c => c.ID == slabId);
            var walls = slab == null ? new List<ModelInstance>() : CurrentModel.GetIntersectComponents(slab).Where(c => WallTypes.Contains(c.ComponentType) && c.Instance != null);
            return string.Join(",", walls.Select(w => w.Instance.Id.IntegerValue));
        }
    }
}
