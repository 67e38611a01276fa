using System;
using System.Collections;
using System.Collections.Generic;

namespace SelsaRen.Common
{
    #region OneOnOneBoundedBuffer class

    /// <summary>
    /// A generic implementation of the OneOnOneBoundedBuffer able to work with all types of 
    /// data. The specific type is passed when declaring a new instance of the class.
    /// </summary>
    /// <typeparam name="T"> The type of data that the object will process. </typeparam>
    public partial class OneOnOneBoundedBuffer<T> : IEnumerable<T>
    {

        #region BufferEnumerator class

        /// <summary>
        /// Enumerating consumes the buffer. Each MoveNext dequeues an item, so the items are
        /// removed and cannot be enumerated again, and Reset does nothing.
        /// </summary>
        private class BufferEnumerator<T1> : IEnumerator<T1>
        {
            private OneOnOneBoundedBuffer<T1> m_oBuffer;
            private T1 m_objCurrent;

            public BufferEnumerator(OneOnOneBoundedBuffer<T1> buffer)
            {
                m_oBuffer = buffer;
            }

            public T1 GenericCurrent { get { return m_objCurrent; } }

            T1 IEnumerator<T1>.Current { get { return GenericCurrent; } }

            public object Current { get { return m_objCurrent; } }

            public virtual bool MoveNext()
            {
                m_objCurrent = m_oBuffer.Dequeue();
                // Returns false once the end has been dequeued. The value fetched on that last
                // call still sits in Current.
                return !m_oBuffer.EndIsDequeued;
            }

            public virtual void Reset()
            { }

            protected virtual void Dispose(bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        }

        #endregion

    }

    #endregion
}
