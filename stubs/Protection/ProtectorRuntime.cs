// Stand-in for the protector's runtime as the protected code calls it (018's TrialPeriod file): its start-up call,
// its licence pre-check with the handlers it takes, and its hidden-string table, under the obfuscated names the code
// calls (no vendor source recalled; written from those calls). The runtime itself can't be had: the start-up call
// does nothing, the pre-check finds no licence, and no hidden string is decoded.
using System;
using System.Collections.Generic;

namespace TBKcGNBukRRqSwYhiJO
{
    /// <summary>The protector's start-up, called at the top of every protected constructor.</summary>
    public static class aoLVisB3AUqOtOKwsv1
    {
        /// <summary>Nothing to start: no protector runs here.</summary>
        public static void BNu7Lr9zT4bRf()
        {
        }
    }
}

namespace k5rqxcomE9yK2sKvG7
{
    /// <summary>The protector's licence: its pre-check and the handlers told when the licence changes.</summary>
    public static class iqXSiK2hiXLsn0b125
    {
        private static readonly List<Action> handlers = new List<Action>();

        /// <summary>Whether the protector holds a licence: never here, so the checks behind it refuse.</summary>
        public static bool gY3VkcrYv()
        {
            return false;
        }

        /// <summary>Keeps a handler to be told when the licence changes; no licence changes here, so none is called.</summary>
        public static void TEnpaJglU(Action handler)
        {
            handlers.Add(handler);
        }

        /// <summary>The same for the licence's other change.</summary>
        public static void qw64x9QXH(Action handler)
        {
            handlers.Add(handler);
        }
    }
}

namespace eFyCv9BwRWcEeOmromP
{
    /// <summary>The protector's hidden strings: not decoded here, so a member that rests on one fails saying so.</summary>
    public static class UlHdFgBFnTH3Q9WPiHT
    {
        public static string dOk7AgUZXx4(int id)
        {
            throw new NotSupportedException("The protector's hidden string " + id + " is not decoded here.");
        }
    }
}
