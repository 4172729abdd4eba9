/*
 * Holds one static, replaceable delegate that maps two strings to a VerifyResult; it is null until
 * assigned, so it should be set before it is invoked.
 */
namespace BriraLin.RAC.Core.Dog 
{
    using System;


    public static class DogVerify
    {
        private static Func<string, string, VerifyResult> verifyCalDbs;

        public static Func<string, string, VerifyResult> VerifyCalDbs
        {
            get { return DogVerify.verifyCalDbs; }
            set { DogVerify.verifyCalDbs = value; }
        }
    }
}
