using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace BriraLin.RAC.ParameterCalculators.Tests
{
    /// <summary>
    /// A double of an interface: answers the members it is given (by method name, "get_X" for a
    /// property) and throws on any other, so a test names every member the code under test calls.
    /// </summary>
    internal class Fake<T> : RealProxy where T : class
    {
        private readonly IDictionary<string, Func<object[], object>> _members;

        private Fake(IDictionary<string, Func<object[], object>> members) : base(typeof(T))
        {
            _members = members;
        }

        public static T Of(IDictionary<string, Func<object[], object>> members)
        {
            return (T)new Fake<T>(members).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Func<object[], object> member;
            if (call.MethodName == "Equals" || call.MethodName == "GetHashCode")
            {
                var self = GetTransparentProxy();
                member = a => a.Length == 0 ? (object)RuntimeHelpers.GetHashCode(self) : ReferenceEquals(self, a[0]);
            }
            else if (!_members.TryGetValue(call.MethodName, out member))
            {
                throw new NotSupportedException(typeof(T).Name + "." + call.MethodName);
            }
            return new ReturnMessage(member(call.InArgs), null, 0, call.LogicalCallContext, call);
        }
    }
}
