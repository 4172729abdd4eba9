/*
 * Holds, separately for each closed generic type argument, a static list of channel factories and
 * a current position used for failover. Initialize must run first. Given null or an empty list, it
 * only marks the pool invalid and leaves any earlier list and index in place. While invalid,
 * GetCurrentFactory returns null and ReportFailureAndRotate does nothing. Otherwise rotation logs
 * the failing binding name and advances cyclically.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using BriraLin.Framework;

namespace ChannelFailover
{
    /// <summary>
    /// 通道工厂池
    /// 1.每次获取 返回一个工厂，不修改对应工厂列表的索引属性 。外部维护当前索引变量
    /// 2.每次获取当前工厂， 返回当前索引的工厂
    /// 3.set工厂
    /// </summary>
    internal class ChannelFactoryPool<ChannelFactory> where ChannelFactory : class
    {
        static List<System.ServiceModel.ChannelFactory<ChannelFactory>> factories;

        static int factoryIndex;
        static int factoryCount;
        static bool isValid;

        public static List<System.ServiceModel.ChannelFactory<ChannelFactory>> GetFactories()
        {
            // Returns a new list, so callers can reorder or trim it without affecting the pool,
            // though the factory objects themselves are shared.
            return factories.ToList();
        }

        public static void SetValid(int index)
        {
            // Does nothing before a successful Initialize; otherwise an out-of-range index falls
            // back to 0. For example, with a count of 3, index 5 becomes 0.
            if (factoryCount > 0)
            {
                if (index < 0 || index >= factoryCount)
                {
                    factoryIndex = 0;
                }
                else
                {
                    factoryIndex = index;
                }
            }
        }

        public static void Initialize(List<System.ServiceModel.ChannelFactory<ChannelFactory>> factories)
        {
            if (factories == null || factories.Count == 0)
            {
                isValid = false;
                return;
            }

            // Keeps the caller's list reference itself, while factoryCount is captured once below.
            ChannelFactoryPool<ChannelFactory>.factories = factories;

            factoryIndex = 0;

            factoryCount = ChannelFactoryPool<ChannelFactory>.factories.Count;

            isValid = true;
        }

        public static System.ServiceModel.ChannelFactory<ChannelFactory> GetCurrentFactory()
        {
            if (!isValid) { return null; }

            return ChannelFactoryPool<ChannelFactory>.factories[factoryIndex];
        }

        public static void ReportFailureAndRotate()
        {
            if (!isValid) { return; }

            string msg = string.Format("【{0}】 无法连接.", ChannelFactoryPool<ChannelFactory>.factories[factoryIndex].Endpoint.Binding.Name);

            FrameworkSetting.Logger.Error(msg);

            // With a count of 3, index 2 advances to 3 and wraps back to 0.
            factoryIndex++;

            if (factoryIndex >= factoryCount) { factoryIndex = 0; } 
        }
    }
}
