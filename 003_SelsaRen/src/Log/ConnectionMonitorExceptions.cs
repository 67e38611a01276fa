/*
 * Two sealed, serializable LogException types report connection monitor failures, one for bad
 * configuration and one for runtime errors. Their constructors are internal, so only this assembly
 * creates them, while protected serialization constructors rebuild them from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace SelsaRen.Log
{
    [Serializable]
    public sealed class BadConnectionMonitorConfigurationException : LogException
    {
        #region Constructors

        internal BadConnectionMonitorConfigurationException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// The inner exception's message becomes this exception's message, so innerException must
        /// not be null.
        /// </summary>
        internal BadConnectionMonitorConfigurationException(Exception innerException)
            : base(innerException.Message, innerException)
        {

        }

        #endregion

        #region Methods

        /// <exclude/>
        protected BadConnectionMonitorConfigurationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }

    [Serializable]
    public sealed class ConnectionMonitorErrorException : LogException
    {
        #region Constructors

        /// <summary>
        /// The message is likewise taken from innerException, which must not be null.
        /// </summary>
        internal ConnectionMonitorErrorException(Exception innerException)
            : base(innerException.Message, innerException)
        {

        }

        #endregion

        #region Methods

        /// <exclude/>
        protected ConnectionMonitorErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
