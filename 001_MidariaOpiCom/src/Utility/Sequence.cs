/*
 * Process-wide named integer counters kept in one dictionary behind one lock. A name must first be
 * set with Initialize; Next and Last throw ApplicationException for any name that was never
 * initialized. For example, Initialize(name, 0) then Next returns 1, and Last then also returns 1.
 * RequestId is a ready-made counter name.
 */
using System;
using System.Collections.Generic;

namespace Midaria.OpiCom.Utility
{
    public static class Sequence
    {
        public const string RequestId = "RequestID";

        private static object _synchRoot;
        private static Dictionary<string, int> _sequenceValues;

        static Sequence()
        {
            _sequenceValues = new Dictionary<string, int>();
            _synchRoot = new object();
        }

        /// <summary>
        /// Calling Initialize again on an existing name resets it to initialValue instead of
        /// failing, so numbering restarts from there.
        /// </summary>
        public static void Initialize(string sequenceName, int initialValue)
        {
            lock (_synchRoot)
            {
                if (!_sequenceValues.ContainsKey(sequenceName))
                {
                    _sequenceValues.Add(sequenceName, initialValue);
                }
                else
                {
                    _sequenceValues[sequenceName] = initialValue;
                }
            }
        }

        public static int Next(string sequenceName)
        {
            int retVal;
            lock (_synchRoot)
            {
                if (_sequenceValues.ContainsKey(sequenceName))
                {
                    // The increment and the read happen under the same lock, so concurrent callers
                    // each get a distinct value.
                    retVal = ++_sequenceValues[sequenceName];
                }
                else
                {
                    throw new ApplicationException(string.Format("Sequence {0} not initialized", sequenceName));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the value most recently handed out, or the initial value if Next was never
        /// called, without advancing.
        /// </summary>
        public static int Last(string sequenceName)
        {
            int retVal;
            lock (_synchRoot)
            {
                if (_sequenceValues.ContainsKey(sequenceName))
                {
                    retVal = _sequenceValues[sequenceName];
                }
                else
                {
                    throw new ApplicationException(string.Format("Sequence {0} not initialized", sequenceName));
                }
            }
            return retVal;
        }
    }
}
