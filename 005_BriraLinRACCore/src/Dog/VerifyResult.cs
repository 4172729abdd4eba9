/*
 * Flag set of matched identities; Both is 0x03, so a result with Qd and De set equals Both.
 */
using System;

namespace BriraLin.RAC.Core.Dog
{
    // 身份匹配结果
    [System.Flags]
    public enum VerifyResult
    {
        None = 0x00,
        Qd = 0x01, //清单
        De = 0x02, // 定额
        Both = Qd | De //清单和定额
    }
}
