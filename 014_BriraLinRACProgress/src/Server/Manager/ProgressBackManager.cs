/*
 * Holds the process-wide WCF settings for the progress server. These are the named-pipe address it
 * hosts on, the bindings for hosting and for calling back, and the callback address that
 * cancellation is sent to. Each value is created on first read and cached in a static field. Start
 * overwrites the service address and sets the callback address, so it must run before any callback
 * proxy is built. Reads of HostUriAddress after Start return the given address.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;

using BriraLin.RAC.Progress.Server.Proxy;
using BriraLin.RAC.Progress.Core;

namespace BriraLin.RAC.Progress.Server.Manager
{
    public class ProgressBackManager
    {
        public readonly static Type HostType = typeof(ProgressServerProxy);
        public readonly static Type ContractType = typeof(IProgressBack);

        private ProgressBackManager()
        {
        }

        static ProgressBackManager instance;
        public static ProgressBackManager Instance { get { return instance ?? (instance = new ProgressBackManager()); } }

        static Binding hostBinding;
        static string uriString;
        /// <summary>
        /// The default address ends with the current process id, e.g. process 4120 hosts at
        /// .../ServiceProgress/4120, so servers running at the same time use different pipes.
        /// </summary>
        public static string HostUriAddress { get { return uriString ?? (uriString = "net.pipe://localhost/Pipes/ServiceProgress/" + Process.GetCurrentProcess().Id); } }

        static Binding CreateHostBinding()
        {
            // Every operation waits at most 30 seconds to open, send, receive or close before it
            // times out.
            var binding = new NetNamedPipeBinding
                        {
                            Security = { Mode = NetNamedPipeSecurityMode.Transport },
                            SendTimeout = new TimeSpan(0, 0, 30),
                            ReceiveTimeout = new TimeSpan(0, 0, 30),
                            OpenTimeout = new TimeSpan(0, 0, 30),
                            CloseTimeout = new TimeSpan(0, 0, 30),
                        };
            return binding;
        }
        public static Binding HostBinding { get { return hostBinding ?? (hostBinding = CreateHostBinding()); } }

        static Binding callBackBinding;
        public static Binding CallBackBinding { get { return callBackBinding ?? (callBackBinding = new NetNamedPipeBinding { Security = { Mode = NetNamedPipeSecurityMode.Transport } }); } }

        static string callBackEndPointAddress;
        /// <summary>
        /// Stays null until Start runs; ProgressBackClientProxy builds its endpoint from this
        /// value.
        /// </summary>
        public static string CallBackEndPointAddress { get { return callBackEndPointAddress; } }

        public void Start(string endPoint, string serviceAddress)
        {
            callBackEndPointAddress = endPoint;
            uriString = serviceAddress;
        }
    }
}
