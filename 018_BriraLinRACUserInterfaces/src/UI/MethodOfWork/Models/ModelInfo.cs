/*
 * Pairs a model's display name and Guid with its ModelDefine in plain settable properties. Nothing
 * links Id or Name to the define, so whoever fills an instance keeps the three consistent.
 */
using System;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Models
{
    public class ModelInfo
    {
        private string name;
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private Guid id;
        public Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        private ModelDefine modelDefine;
        public ModelDefine ModelDefine
        {
            get { return this.modelDefine; }
            set { this.modelDefine = value; }
        }



    }
}
