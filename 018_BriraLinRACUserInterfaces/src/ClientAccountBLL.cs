/*
 * Lazily creates the client-verification and user-behavior service channels from the factories
 * held by ClientTcp's shared instance, and caches them per ClientAccountBLL object. Both
 * properties and all instances create channels under one static lock. Creating the verification
 * channel also parses its endpoint address into PortItem's IP, port and transport and marks the
 * client as connected. Any exception during creation makes the getter return null, so callers must
 * check for null.
 */
using System;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.ExtensionService.Core.Data;
using System.ServiceModel.Description;
using System.ServiceModel;
using UserInterfaces.UI.Activate.BLL;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// 客戶端賬戶的業務邏輯處理
    /// 
    /// </summary>
    class ClientAccountBLL
    {
        #region 定義數據

        /// <summary>
        /// Static, so channel creation in every instance and in both properties runs under this one
        /// lock.
        /// </summary>
        private static object ltslock = new object();

        private IClientVerifyService client = null;                 //訪問服務驗證客戶端的接口對象
        private IUserBehaviorsDataService userBehaviorsClient = null;//訪問用戶行為數據服務的接口對象

        #endregion

        #region 生成實例

        /// <summary>
        /// Returns a new object on every read, so channels cached by one instance are not reused by
        /// the next; keep the reference to reuse them.
        /// </summary>
        public static ClientAccountBLL Instance
        {
            get
            {
                return new ClientAccountBLL();
            }
        }

        private ClientAccountBLL()
        {
        }

        #endregion

        #region 訪問Account服務

        /// <summary>
        /// 設置訪問服務驗證客戶端的接口對象
        /// </summary>
        public IClientVerifyService ClientVerify
        {
            get
            {
                try
                {
                    if (client == null)
                    {
                        lock (ltslock)
                        {
                            client = ClientTcp.GetInstance().ChannelFactory.CreateChannel();
                            string[] address = ((DuplexChannelFactory<IClientVerifyService>)ClientTcp.GetInstance().ChannelFactory).Endpoint.Address.ToString().Split('/');
                            if (address.Length == 5)
                            {
                                // Five segments: the text of segment 3 before its first '.'
                                // becomes the IP, segment 4 becomes the port, and the transport is
                                // fixed to TCP.
                                PortItem.Ip = address[3].Split('.')[0];
                                PortItem.Port = address[4];
                                PortItem.Wc = "TCP";
                            }
                            else if (address.Length == 4)
                            {
                                // Four segments: segment 2 must hold at least two ':'-separated
                                // parts, read as IP, port and, when present, transport.
                                PortItem.Ip = address[2].Split(':')[0];
                                PortItem.Port = address[2].Split(':')[1];
                                if (address[2].Split(':').Length > 2)
                                    PortItem.Wc = address[2].Split(':')[2];
                            }
                            // Set after any channel creation that gets this far, even when the
                            // address has neither four nor five segments and PortItem's IP and
                            // port stay unchanged.
                            PortItem.IsClientConnectService = true;
                        }
                    }
                    return client;
                }
                catch (Exception)
                {
                    // If parsing throws after client was assigned, the next read returns that
                    // channel without parsing the address again.
                    return null;
                }
            }
            private set
            {
                client = value;
            }
        }

        /// <summary>
        /// 設置訪問用戶行為數據服務的接口對象
        /// </summary>
        public IUserBehaviorsDataService UserBehaviorsClient
        {
            get
            {
                try
                {
                    if (userBehaviorsClient == null)
                    {
                        lock (ltslock)
                        {
                            // Unlike ClientVerify, this creates the channel only and does not
                            // update PortItem.
                            userBehaviorsClient = ClientTcp.GetInstance().UserBehaviorsChannelFactory.CreateChannel();
                        }
                    }
                    return userBehaviorsClient;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            private set
            {
                userBehaviorsClient = value;
            }
        }

        #endregion
    }
}
