/*
 * Base for service channels. Each instance takes the channel factory that the failover pool holds
 * as current at construction. HandleException reports the failure so the pool rotates, logs the
 * error, and then always throws: a CertificateException for security negotiation or web errors,
 * and a plain Exception otherwise.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ComponentModel.Composition;
using System.Net;
using BriraLin.ExterenalService.Core;
using BriraLin.Framework;
using System.ServiceModel.Security;

namespace ServiceChannels
{
    internal abstract class ServiceChannelHost<T> where T : class
    {
        #region Protected

        private ChannelFactory<T> exterenalServiceChannelFactory;

        /// <summary>
        /// 外部连接服务通道
        /// </summary>
        protected ChannelFactory<T> GetChannelFactory()
        {
            return exterenalServiceChannelFactory;
        }

        #endregion Protected

        protected ServiceChannelHost()
            : base()
        {
            // Captured once per instance, so a later rotation of the pool does not change this
            // instance's factory.
            exterenalServiceChannelFactory = ChannelFailover.ChannelFactoryPool<T>.GetCurrentFactory();
        }

        protected void HandleException(Exception ex)
        {
            ChannelFailover.ChannelFactoryPool<T>.ReportFailureAndRotate();
            if (ex is SecurityNegotiationException || ex is WebException)
            {
                FrameworkSetting.Logger.Error("证书异常：" + ex.Message, ex);
                throw new BriraLin.RAC.ExtensionService.Core.Exceptions.CertificateException("证书异常");
            }
            FrameworkSetting.Logger.Error("连接服务器失败：" + ex.Message, ex);
            throw new Exception("连接服务器失败");
        }
    }
}
