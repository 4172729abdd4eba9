/*
 * Runs an action and swallows any exception of a chosen type, as well as access violations, so the
 * caller carries on. The non-generic overload catches every Exception.
 */
using System;
using System.Runtime.ExceptionServices;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.DB.Component
{
    /// <summary>
    ///     安全执行器。为开发者在使用一些可能出现运行时错误的接口时提供一种常见的安全执行方案，避免因为未处理异常导致
    ///     Revit应用程序崩溃，捕获异常并忽略。目前需要安全执行的有：拆分构件等。
    /// </summary>
    public static class ModelComponentSafeExecutor
    {
        public static void Execute(Action invokable, object ex = null, ModelInstance modelInstance = null)
        {
            // Because T is Exception here, the first catch also takes access violations.
            Execute<Exception>(invokable, ex, modelInstance);
        }

        /// <summary>
        /// Under .NET Framework, this attribute lets the catch below receive an
        /// AccessViolationException, which would otherwise end the process.
        /// </summary>
        [HandleProcessCorruptedStateExceptions] // 应对AccessViolation异常
        public static void Execute<T>(Action invokable, object ex = null, ModelInstance modelInstance = null) where T : Exception
        {
            try
            {
                invokable();
            }
            catch (T)
            {
                // Nothing is logged or rethrown, so the caller cannot tell whether the action
                // completed.
                ; // 已知异常，忽略。
            }
            catch (AccessViolationException)
            {
                ; // 访问越界，可能原因：属性计算时超出范围的方向计算
            }
        }
    }
}
