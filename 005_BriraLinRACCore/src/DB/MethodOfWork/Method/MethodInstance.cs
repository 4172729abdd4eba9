/*
 * Builds a per-instance copy of a method definition. CopyFromMethodDefine copies the definition's
 * matching properties onto a new MethodInstance with ValueInjecter's InjectFrom. It then gives the
 * copy a fresh id from the target ModelInstance's IdDispatcher, records that instance's Guid and
 * stores the auto flag. Each subject, property and feature item is copied into a new MethodItemIn
 * with its own dispatched id, so the copy's three item lists hold new objects.
 */
using System;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using Omu.ValueInjecter;

namespace BriraLin.RAC.Core.DB.MethodOfWork.Method
{
    public class MethodInstance:MethodBase
    {
        #region 字段

        private Guid _instanceGuid;
        private bool _isAuto;

        #endregion

        #region 属性

        public override MethodType MethodType
        {
            get { return MethodType.Instance; }
        }

        public Guid InstanceGuid
        {
            get { return _instanceGuid; }
            set { _instanceGuid = value; }
        }

        public bool IsAuto
        {
            get { return _isAuto; }
            set { _isAuto = value; }
        }

        #endregion

        #region 构造

        public MethodInstance()
        {
        }

        #endregion

        #region 函数

        public static MethodInstance CopyFromMethodDefine(MethodDefine which, ModelInstance inInstance, bool isAuto)
        {
            // InjectFrom fills the new object from the definition by property name; any Id it
            // brings over is overwritten on the next line by one from the target instance's
            // dispatcher.
            MethodInstance method = (MethodInstance) new MethodInstance().InjectFrom(which);
            method.Id = inInstance.IdDispatcher.GetId<MethodInstance>();
            method.InstanceGuid = inInstance.Guid;
            method.IsAuto = isAuto;
            method.SubjectItem = which.SubjectItem.Select(c =>
            {
                // The cast throws InvalidCastException if a definition item is not a MethodItemDe,
                // which aborts the whole copy.
                var defineMethod = (MethodItemDe) c;
                // The id is assigned after injection, so the defined item's own Id does not
                // replace the freshly dispatched one.
                var instance = new MethodItemIn();
                instance.InjectFrom(defineMethod);
                instance.Id = inInstance.IdDispatcher.GetId<MethodItemIn>();
                return instance;
            }).ToList();
            // Property items are copied the same way, each drawing another id from the same
            // dispatcher with the MethodItemIn type argument.
            method.PropertyItem = which.PropertyItem.Select(c =>
            {
                var defineMethod = (MethodItemDe) c;
                var instance = new MethodItemIn();
                instance.InjectFrom(defineMethod);
                instance.Id = inInstance.IdDispatcher.GetId<MethodItemIn>();
                return instance;
            }).ToList();
            // Feature items follow the same cast, inject and re-id steps.
            method.FeatureItem = which.FeatureItem.Select(c =>
            {
                var defineMethod = (MethodItemDe)c;
                var instance = new MethodItemIn();
                instance.InjectFrom(defineMethod);
                instance.Id = inInstance.IdDispatcher.GetId<MethodItemIn>();
                return instance;
            }).ToList();
            return method;
        }

        #endregion
    }
}
