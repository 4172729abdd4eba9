/*
 * Keeps the verify and user-behavior channel factory pools pointed at a reachable endpoint, and
 * remembers the chosen position in a per-user registry value under SubKey. ValidVerifyFacotry is
 * the entry point. If a stored value exists, it restores that index to both pools and probes the
 * current verify factory by creating a channel and calling Connecting. If that probe fails, or
 * nothing is stored, ReSearch probes each verify factory in list order, stops at the first
 * success, and applies that index to both pools and to the registry. Both pools receive the same
 * index, so position n in one is paired with position n in the other.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.BriraLinInfo;
using BriraLin.ExterenalService.Core;
using System.Xml.Serialization;
using BriraLin.RAC.ExtensionService.Impl.FactoryPool;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;
using BriraLin.Framework;
using ChannelFailover;
using Microsoft.Win32;
using System.Linq;

namespace BriraLin.RAC.ExtensionService.Impl
{
    public abstract class ClientServiceBase
    {
        private static readonly object locker = new object();

        public static string SubKey
        {
            get
            {
                // The key lives under HKEY_CURRENT_USER, and its path changes with the partner
                // code and project year. A different year therefore reads a separate key with no
                // stored index.
                return string.Format(@"Software\{0}\{1}\ExtensionService\BriraLin.RAC", BriraLinInfos.Copyright.PartnerCode, CoreSetting.ProjectVersion.Year);
            }
        }

        #region 静态方法

        /// <summary>
        /// Creates the key only when opening it returns null, then closes the new handle at once
        /// because every caller reopens the key afterwards.
        /// </summary>
        private static void CreateSubKey()
        {
            using (RegistryKey hkcu = Registry.CurrentUser)
            {
                using (RegistryKey pKey = hkcu.OpenSubKey(SubKey))
                {
                    if (pKey == null)
                    {
                        var nKey = hkcu.CreateSubKey(SubKey);

                        if (nKey != null)
                        {
                            nKey.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls CreateSubKey first so the open normally finds the key; the returned read-only
        /// handle belongs to the caller, who must dispose it.
        /// </summary>
        private static RegistryKey SubKeyCurrent
        {
            get
            {
                CreateSubKey();

                using (RegistryKey hkcu = Registry.CurrentUser)
                {
                    RegistryKey subKey = hkcu.OpenSubKey(SubKey);

                    return subKey;
                }
            }
        }

        /// <summary>
        /// Opens the key with write access (second argument true); the caller owns the returned
        /// handle and disposes it.
        /// </summary>
        private static RegistryKey SubKeyWritter
        {
            get
            {
                CreateSubKey();

                using (RegistryKey hkcu = Registry.CurrentUser)
                {
                    RegistryKey subKey = hkcu.OpenSubKey(SubKey, true);

                    return subKey;
                }
            }
        }

        /// <summary>
        /// Returns true only when the stored index value exists; a null key handle also yields
        /// false.
        /// </summary>
        private static bool HasKey
        {
            get
            {
                var key = SubKeyCurrent;
                if (key != null)
                {
                    using (key)
                    {
                        return key.GetValue("invlaidFactoryIndex") != null;
                    }
                }
                return false;

            }
        }

        /// <summary>
        /// Falls back to 0 when the value is absent or does not parse, because TryParse sets index
        /// to 0 on failure. For example, "2" gives 2 and "x" gives 0.
        /// </summary>
        private static int InnerFactoryIndex
        {
            get
            {
                int index = 0;

                var subKey = SubKeyCurrent;

                try
                {
                    var value = subKey.GetValue("invlaidFactoryIndex");

                    if (value != null)
                    {
                        int.TryParse(value.ToString(), out index);
                    }
                }
                finally
                {
                    if (subKey != null)
                    {
                        subKey.Dispose();
                    }
                }

                return index;

            }
            // Writes an int, which SetValue stores as a DWORD value.
            set
            {
                using (var writter = SubKeyWritter)
                {
                    writter.SetValue("invlaidFactoryIndex", value);
                }
            }
        }

        /// <summary>
        /// Starts every factory as untested (false); the ContainsKey check keeps Add from throwing
        /// if the same factory appears twice.
        /// </summary>
        private static Dictionary<ChannelFactory<IVerifyService>, bool> GetTestVerifyRecord(List<ChannelFactory<IVerifyService>> factories)
        {
            Dictionary<ChannelFactory<IVerifyService>, bool> testVerifyReuslts = new Dictionary<ChannelFactory<IVerifyService>, bool>();

            foreach (ChannelFactory<IVerifyService> factory in factories)
            {
                if (!testVerifyReuslts.ContainsKey(factory)) { testVerifyReuslts.Add(factory, false); }
            }

            return testVerifyReuslts;
        }

        private static void ValidVerifyFacotry()
        {
            if (HasKey)
            {
                int index = InnerFactoryIndex;

                // SetValid resets an out-of-range index to 0, so a stale stored index still lands
                // on some factory.
                ChannelFactoryPool<IVerifyService>.SetValid(index);

                ChannelFactoryPool<IUserBehaviorsService>.SetValid(index);

                var factory = ChannelFactoryPool<IVerifyService>.GetCurrentFactory();

                // If the pool was never initialized, the factory is null, TestVerify catches the
                // resulting exception and returns false, and ReSearch runs.
                if (!TestVerify(factory))
                {
                    ReSearch();
                }

            }
            else { ReSearch(); }
        }

        /// <summary>
        /// Treats any exception from creating or using the channel as an unreachable endpoint.
        /// </summary>
        private static bool TestVerify(ChannelFactory<IVerifyService> factory)
        {
            bool result = false;
            try
            {
                factory.CreateChannel().Connecting();
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        private static void ReSearch()
        {
            var factories = ChannelFactoryPool<IVerifyService>.GetFactories();
            var testVerifyReuslts = GetTestVerifyRecord(factories);

            foreach (var factory in factories)
            {
                // 需要注意通道的多次打开和关闭
                //判断对应工厂服务是否可用，如果可用则退出循环
                bool validResult = TestVerify(factory);

                testVerifyReuslts[factory] = validResult;

                // Stopping at the first success leaves every later factory marked false.
                if (validResult) { break; }
            }

            // The loop marks at most one factory true, so this yields that factory, or null when
            // every probe failed.
            var testFactory = testVerifyReuslts.Keys.FirstOrDefault(factory => testVerifyReuslts.ContainsKey(factory) && testVerifyReuslts[factory]);

            //如果有验证成功的工厂则设置合法的工厂验证和用户行为工厂，并保存注册表。
            if (testFactory != null)
            {
                // With factories A, B and C where A fails and B succeeds, the index is 1, and it
                // is applied to both pools and stored.
                int factoryIndex = factories.IndexOf(testFactory);

                ChannelFactoryPool<IVerifyService>.SetValid(factoryIndex);
                ChannelFactoryPool<IUserBehaviorsService>.SetValid(factoryIndex);
                InnerFactoryIndex = factoryIndex;                    
            }
            //如果没有工厂验证成功，则不做设置。                
        } 
        #endregion
    }
}
