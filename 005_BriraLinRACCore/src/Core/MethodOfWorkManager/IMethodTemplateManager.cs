using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.MethodOfWorkManager
{
    /// <summary>
    /// 做法模板管理类
    /// </summary>
    public interface IMethodTemplateManager
    {
        #region 清单做法模板
        /// <summary>
        /// 获取全部清单做法模板
        /// </summary>
        /// <returns></returns>
        IList<QdMethodTemplate> GetAllQdMethodTemplates();

        /// <summary>
        /// 获取指定构件类型的全部清单做法模板
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        IList<QdMethodTemplate> GetQdMethodTemplate(ComponentType type);

        /// <summary>
        /// 根据构件类型和清单模板ID获取指定的清单做法模板
        /// </summary>
        /// <param name="type"></param>
        /// <param name="qdTemplateId"></param>
        /// <returns></returns>
        IList<QdMethodTemplate> GetQdMethodTemplate(ComponentType type, string qdTemplateId);

        /// <summary>
        /// 获取清单ID为的清单模板清单项
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        QdMethodQdItem GetQdMethodQdItem(int id);

        /// <summary>
        /// 获取补充子目ID为的清单模板补充子目
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        IList<QdMethodDeItem> GetQdMethodDeItem(int id);

        /// <summary>
        /// 获取清单ID为的清单模板特征
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        IList<QdMethodFeature> GetQdMethodFeature(int id);

        /// <summary>
        /// 添加清单做法模板
        /// </summary>
        /// <param name="qdTemplate"></param>
        void AddQdMethodTemplate(QdMethodTemplate qdTemplate);

        /// <summary>
        /// 添加清单模板清单项
        /// </summary>
        /// <param name="qdItem"></param>
        void AddQdMethodQdItem(QdMethodQdItem qdItem);

        /// <summary>
        /// 添加清单模板补充子目
        /// </summary>
        /// <param name="deItem"></param>
        void AddQdMethodDeItem(QdMethodDeItem deItem);

        /// <summary>
        /// 添加清单模板特征
        /// </summary>
        /// <param name="feature"></param>
        void AddQdMethodFeature(QdMethodFeature feature);

        /// <summary>
        /// 移除所有的清单做法模板
        /// </summary>
        /// <param name="isClearAll">是否清空所有清单做法</param>
        /// <param name="type"></param>
        /// <param name="qdTemplateId"></param>
        void RemoveQdMethodTemplate(ComponentType type, string qdTemplateId, bool isClearAll);

        /// <summary>
        /// 移除清单做法模板和该模板相关的所有构件
        /// </summary>
        /// <param name="qdTemplate"></param>
        void RemoveQdMethodTemplate(QdMethodTemplate qdTemplate);

        /// <summary>
        /// 清单做法模板上移
        /// </summary>
        /// <param name="qdTemplate"></param>
        void MoveUpQdMethodTemplate(QdMethodTemplate qdTemplate);

        /// <summary>
        /// 清单做法模板下移
        /// </summary>
        /// <param name="qdTemplate"></param>
        void MoveDownQdMethodTemplate(QdMethodTemplate qdTemplate);

        /// <summary>
        /// 删除与当前清单模板关联的所有构件
        /// </summary>
        /// <param name="qdItem"></param>
        void RemoveQdMethodQdItem(QdMethodQdItem qdItem);

        /// <summary>
        /// 删除清单的补充子目
        /// </summary>
        /// <param name="deItem"></param>
        void RemoveQdMethodDeItem(QdMethodDeItem deItem);

        /// <summary>
        /// 删除清单模板对应的特征
        /// </summary>
        /// <param name="feature"></param>
        void RemoveQdMethodFeature(QdMethodFeature feature);
        #endregion

        #region 补充子目模板
        /// <summary>
        /// 获取全部补充子目模板
        /// </summary>
        /// <returns></returns>
        IList<DeMethodTemplate> GetAllDeMethodTemplates();

        /// <summary>
        /// 获取指定构件类型的全部补充子目模板
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        IList<DeMethodTemplate> GetDeMethodTemplate(ComponentType type);

        /// <summary>
        /// 根据构件类型和规则子目模板ID获取指定的补充子目模板
        /// </summary>
        /// <param name="type"></param>
        /// <param name="deTemplateId"></param>
        /// <returns></returns>
        IList<DeMethodTemplate> GetDeMethodTemplate(ComponentType type, string deTemplateId);

        /// <summary>
        /// 获取计算规则ID为的补充子目模板补充子目
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        DeMethodDeItem GetDeMethodDeItem(int id);

        /// <summary>
        /// 添加补充子目模板
        /// </summary>
        /// <param name="deTemplate"></param>
        void AddDeMethodTemplate(DeMethodTemplate deTemplate);

        /// <summary>
        /// 添加补充子目模板补充子目
        /// </summary>
        /// <param name="deItem"></param>
        void AddDeMethodDeItem(DeMethodDeItem deItem);

        /// <summary>
        /// 移除补充子目模板（是否清空所有做法）
        /// </summary>
        /// <param name="isClearAll">是否清空所有补充子目做法</param>
        /// <param name="type"></param>
        /// <param name="deTemplateId"></param>
        void RemoveDeMethodTemplate(ComponentType type, string deTemplateId, bool isClearAll);

        /// <summary>
        /// 移除补充子目模板和该模板相关的所有构件
        /// </summary>
        /// <param name="deTemplate"></param>
        void RemoveDeMethodTemplate(DeMethodTemplate deTemplate);

        /// <summary>
        /// 补充子目模板上移
        /// </summary>
        /// <param name="deTemplate"></param>
        void MoveUpDeMethodTemplate(DeMethodTemplate deTemplate);

        /// <summary>
        /// 补充子目模板下移
        /// </summary>
        /// <param name="deTemplate"></param>
        void MoveDownDeMethodTemplate(DeMethodTemplate deTemplate);

        /// <summary>
        /// 删除补充子目模板模板补充子目
        /// </summary>
        /// <param name="deItem"></param>
        void RemoveDeMethodDeItem(DeMethodDeItem deItem);
        #endregion

        #region
        /// <summary>
        /// 获取下一个做法子目ID
        /// </summary>
        /// <param name="workMode">做法模式</param>
        /// <returns></returns>
        int GetNextMethodItemId(Mode workMode);

        /// <summary>
        /// 获取下一个做法子目ID
        /// </summary>
        /// <param name="getClear">是否清空已取出的做法ID</param>
        /// <returns></returns>
        int GetNextMethodItemId( bool getClear );

        /// <summary>
        /// 获取下一个清单做法子目ID
        /// </summary>
        /// <returns></returns>
        int GetNextQdMethodItemId();

        /// <summary>
        /// 获取下一个补充子目做法子目ID
        /// </summary>
        /// <returns></returns>
        int GetNextDeMethodItemId();

        /// <summary>
        /// 清空
        /// </summary>
        void Clear(bool isClearAll);

        /// <summary>
        /// Reports whether the manager holds no templates; the meaning of empty follows the
        /// implementation's own stores.
        /// </summary>
        bool IsEmpty();
        #endregion
    }
}
