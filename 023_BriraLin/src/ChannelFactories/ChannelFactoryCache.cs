/*
 * Static pool of WCF ChannelFactory<T> instances. Because the fields are static in a generic
 * class, each T gets its own list and counters.
 */
using System.ServiceModel;
using System.Collections.Generic;
using BriraLin.RAC.ExtensionService.Impl.Connections.Properties;
namespace ChannelFactories
{
    internal class ChannelFactoryCache<T> where T: class
    {
        private static List<ChannelFactory<T>> s_channelFactories;
        private static int s_factoryCount;
        private static int s_maxCount;
        private static bool s_isInitialized;
        internal static bool IsPoolFull()
        {
            // Uses equality, so a count above the configured maximum does not read as full.
            return ChannelFactoryCache<T>.s_factoryCount == Settings.Default.MaxChannelFactoriesPerPool;
        }
        internal static bool IsPoolEmpty()
        {
            // Reads the list itself, so s_channelFactories must be assigned before this is called.
            return ChannelFactoryCache<T>.s_channelFactories.Count == 0;
        }
    }
}
