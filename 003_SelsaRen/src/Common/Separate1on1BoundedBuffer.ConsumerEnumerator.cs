/*
 * Enumerates a Consumer by pulling from it on demand: each MoveNext stores the result of the
 * consumer's Dequeue as the current item, then reports whether the consumer's end has been
 * dequeued. There is no snapshot, so the sequence is whatever the consumer yields next.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SelsaRen.Common
{
    #region Separate1on1BoundedBuffer class

    public partial class Separate1on1BoundedBuffer<T>
    {
        #region Consumer
        public partial class Consumer : IEnumerable<T>
        {
            #region ConsumerEnumerator

            private class ConsumerEnumerator : IEnumerator<T>
            {

                private Separate1on1BoundedBuffer<T>.Consumer m_theConsumer;
                private T m_objCurrent;

                public ConsumerEnumerator(Separate1on1BoundedBuffer<T>.Consumer consumer)
                {
                    m_theConsumer = consumer;
                }

                public T GenericCurrent { get { return m_objCurrent; } }

                T IEnumerator<T>.Current { get { return GenericCurrent; } }

                public object Current { get { return m_objCurrent; } }

                public virtual bool MoveNext()
                {
                    m_objCurrent = m_theConsumer.Dequeue();
                    // The value from the call that reaches the end is still stored as the current
                    // item. False is returned, so foreach stops without handing it out.
                    return !m_theConsumer.EndIsDequeued;
                }

                /// <summary>
                /// Because items come from Dequeue, a pass after Reset continues from wherever the
                /// consumer now is, not from the first item.
                /// </summary>
                public virtual void Reset()
                {
                    // does nothing to the enumerator
                }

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
    #endregion
}
