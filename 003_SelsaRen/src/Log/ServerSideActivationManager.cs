/*
 * Keeps a shared memory key and two events for activation message exchange. OnRead subscribers
 * supply incoming bytes and OnWrite subscribers send outgoing text. The protected raise methods
 * call whoever is subscribed and return a default when no one is.
 */
using System.Runtime.CompilerServices;

namespace SelsaRen.Log 
{ 
    public class ServerSideActivationManager
    {
        /// <summary>
        /// Success is zero and the two failures are nonzero codes.
        /// </summary>
        public enum ServerSideActivationErrors {
            IncorrectArguments = 536871683,
            UnknownException = 536871680,
            Success = 0,
        }

        public delegate byte[] ReadActivationEventHandler();//receive data

        public delegate bool WriteActivationEventHandler(string info);//send data

        private ReadActivationEventHandler m_readActivationEvent;
        private WriteActivationEventHandler m_writeActivationEvent;

        /// <summary>
        /// Unique shared memory key
        /// </summary>
        private string m_sharedMemoryKey;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sharedMemoryKey"></param>
        public ServerSideActivationManager(string sharedMemoryKey)
        {
            // The key is stored as given, with no null or empty check.
            m_sharedMemoryKey = sharedMemoryKey;
        }

        #region Maintaining message exchange with client
        public event ReadActivationEventHandler OnRead
        {
            // Synchronized locks on the instance, so concurrent add and remove calls cannot lose a
            // handler while the delegate is recombined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_readActivationEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_readActivationEvent -= value; }
        }

        protected byte[] raise_OnRead()
        {
            // Copying to a local means a concurrent remove between the null check and the call
            // cannot leave a null delegate to invoke.
            var evt = m_readActivationEvent;

            // With several subscribers the multicast call runs all of them but returns only the
            // last handler's bytes.
            if (evt != null)
                return evt();

            // Null here means nobody is subscribed.
            return null;
        }


        public event WriteActivationEventHandler OnWrite
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_writeActivationEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_writeActivationEvent -= value; }
        }

        protected bool raise_OnWrite(string value0)
        {
            var evt = m_writeActivationEvent;

            if (evt != null)
                return evt(value0);

            // With no subscriber the write reports failure.
            return false;
        }
        #endregion
    }
}
