/*
 * Collects element ids per Revit model and hands them back once: AddElementId queues an id without
 * duplicates, and GetElementIds returns the queued ids and empties the queue. Both go through
 * GetLocateComponentInfo, which finds the model's record or creates it on first use. The MEF
 * Shared policy gives one instance per container, so every importer sees the same records.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RevitModel;
using System.Linq;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.Common.LocateComponent
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LocateComponentManager
    {
        private readonly IList<LocateComponentInfo> records = new List<LocateComponentInfo>();

        public void AddElementId(IRevitModel revitModel, Autodesk.Revit.DB.ElementId elementId)
        {
            LocateComponentInfo info = this.GetLocateComponentInfo( revitModel );
            // A linear Contains check, so adding the same id twice keeps a single entry.
            if ( info.ElementIds.Contains( elementId ) ) return;
            info.ElementIds.Add( elementId );
        }

        public IList<Autodesk.Revit.DB.ElementId> GetElementIds(IRevitModel revitModel)
        {
            LocateComponentInfo info = GetLocateComponentInfo( revitModel );
            // The copy is taken before Clear, so the caller keeps the ids while the record is
            // emptied; a second call with nothing added in between returns an empty list.
            IList<Autodesk.Revit.DB.ElementId> elementIds = new List<Autodesk.Revit.DB.ElementId>( info.ElementIds );
            info.ElementIds.Clear();

            return elementIds;
        }

        private LocateComponentInfo GetLocateComponentInfo( IRevitModel revitModel )
        {
            // Linear search by BelongTo; records are never removed, so each model seen keeps one
            // entry for the manager's lifetime.
            LocateComponentInfo info = this.records.FirstOrDefault( ( item ) =>
                                                                    {
                                                                        return item.BelongTo( 
                                                                            revitModel );
                                                                    } );

            if ( info == null )
            {
                info = new LocateComponentInfo( revitModel );
                this.records.Add( info );
            }

            return info;
        }
    }
}
