/*
 * Table-kind component define; each new one gets a fresh Id, and GetCategory always reports Table.
 */
using System;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Defines
{
    public class TableDefine : ComponentDefine
    {
        public override ComponentCategory GetCategory()
        {
            return ComponentCategory.Table;
        }

        public TableDefine()
        {
            Id = Guid.NewGuid();
        }
    }
}
