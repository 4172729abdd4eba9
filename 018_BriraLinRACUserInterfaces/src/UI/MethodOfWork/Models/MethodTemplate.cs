/*
 * Holds one method template's data in plain read-write properties, each over a private field, with
 * no logic beyond get and set. MethodDatas uses the same MethodDataBase element type that
 * CommonService builds and flattens. A new instance has null strings and lists, 0 for Id, false
 * for both flags and DateTime.MinValue for CreatedDate until a caller assigns them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Models
{
    /// <summary>
    /// Setters store whatever is assigned, null included. Nothing ties Id, Ids, ComponentName or
    /// MethodDatas to one another, so callers keep them consistent.
    /// </summary>
    public class MethodTemplate
    {
        private string componentName;
        public string ComponentName
        {
            get { return this.componentName; }
            set { this.componentName = value; }
        }

        private DateTime createdDate;
        public DateTime CreatedDate
        {
            get { return this.createdDate; }
            set { this.createdDate = value; }
        }

        private string description;
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        private int id;
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// No list is created here. Ids stays null until assigned, so readers must check for null
        /// before enumerating it.
        /// </summary>
        private IList<int> ids;
        public IList<int> Ids
        {
            get { return this.ids; }
            set { this.ids = value; }
        }

        /// <summary>
        /// IsDefault and IsParam are independent flags. The class does not stop both from being
        /// true, and it does not limit how many templates are marked default.
        /// </summary>
        private bool isDefault;
        public bool IsDefault
        {
            get { return this.isDefault; }
            set { this.isDefault = value; }
        }

        private bool isParam;
        public bool IsParam
        {
            get { return this.isParam; }
            set { this.isParam = value; }
        }

        private string judgeCondition;
        public string JudgeCondition
        {
            get { return this.judgeCondition; }
            set { this.judgeCondition = value; }
        }

        private string name;
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private string propType;
        public string PropType
        {
            get { return this.propType; }
            set { this.propType = value; }
        }

        private string materials;
        public string Materials
        {
            get { return this.materials; }
            set { this.materials = value; }
        }

        private string note;
        public string Note
        {
            get { return this.note; }
            set { this.note = value; }
        }

        private string reference;
        public string Reference
        {
            get { return this.reference; }
            set { this.reference = value; }
        }

        private string qdDbName;
        public string QdDbName
        {
            get { return this.qdDbName; }
            set { this.qdDbName = value; }
        }

        /// <summary>
        /// This list may hold a tree of MethodDataBase nodes or an already flattened list of them;
        /// the property does not tell which one it holds.
        /// </summary>
        private IList<MethodDataBase> methodDatas;
        public IList<MethodDataBase> MethodDatas
        {
            get { return this.methodDatas; }
            set { this.methodDatas = value; }
        }

      
    }
}
