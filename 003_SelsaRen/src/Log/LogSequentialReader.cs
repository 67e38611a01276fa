/*
 * Enumerates log operations from a LogSource between two Lsn limits, in the direction the reading
 * hint selects. Each GetEnumerator call creates its own engine sequential reader, so separate
 * enumerations do not share a position. MoveToNext walks native log records until UpdateCurrent
 * accepts one or a limit or the end of the log is reached. Disposing the enumerator disposes its
 * native reader.
 */
using System.Collections;
using System.Collections.Generic;
using System;

namespace SelsaRen.Log
{
    public sealed partial class LogSequentialReader : ILogOperationSourceSequentialReader
    {
        private LogSource m_source;
        private LogReadingHint m_readingHint;
        private Lsn m_lowerLimit;
        private Lsn m_upperLimit;

        public IEnumerator GetEnumerator()
        {
            // A fresh native reader is taken from the source on every call, and the enumerator
            // then owns it.
            return new Enumerator(m_source, m_source.GetCoreSequentialReader(), m_readingHint, m_lowerLimit, m_upperLimit);
        }

        System.Collections.Generic.IEnumerator<ILogOperation> System.Collections.Generic.IEnumerable<ILogOperation>.GetEnumerator()
        {
            return new Enumerator(m_source, m_source.GetCoreSequentialReader(), m_readingHint, m_lowerLimit, m_upperLimit);
        }

        public ILogOperationSource Source
        {
            get
            {
                return m_source;
            }
        }

        public LogReadingHint ReadingHint
        {
            get
            {
                return m_readingHint;
            }
        }

        partial class Enumerator : IEnumerator<ILogOperation>
        {
            private LogSource m_source;
            private SelsaRen.Common.NativeSequentialReaderHandle m_coreReader;
            private LogReadingHint m_readingHint;
            private ILogOperation m_current;
            private bool m_beforeBeginning;
            private Lsn m_lowerLimit;
            private Lsn m_upperLimit;

            ILogOperation IEnumerator<ILogOperation>.Current
            {
                get
                {
                    return m_current;
                }
            }

            public virtual object Current
            {
                get
                {
                    return m_current;
                }
            }

            private unsafe bool MoveToNext()
            {
                SelsaRen.EngineCore.LogSourceSequentialReader* reader = m_coreReader.Ptr;

                // With the Descending bit set, the end condition is IsLogReaderAtEnd; otherwise it
                // is HasNextLogRecord.
                if ((m_readingHint & LogReadingHint.Descending) == LogReadingHint.Descending)
                {
                    // An empty log returns false before ReaderWithinLimits or UpdateCurrent is
                    // ever called.
                    if (global::Module1.IsLogReaderAtEnd(reader))
                        return false;
                    do
                    {
                        // Reaching the Lsn limits ends enumeration outright instead of skipping
                        // one record.
                        if (!ReaderWithinLimits(reader))
                            return false;
                        // When UpdateCurrent returns false the record is passed over, and the loop
                        // tries again while records remain.
                        if (UpdateCurrent())
                            return true;
                    }
                    while (!global::Module1.IsLogReaderAtEnd(reader));
                }
                else
                {
                    // This mirrors the descending branch, with HasNextLogRecord as the test both
                    // before and after each attempt.
                    if (!global::Module1.HasNextLogRecord(reader))
                        return false;
                    do
                    {
                        if (!ReaderWithinLimits(reader))
                            return false;
                        if (UpdateCurrent())
                            return true;
                    } while (global::Module1.HasNextLogRecord(reader));
                }
                return false;
            }

            protected virtual void Dispose(bool disposing)
            {
                // Only an explicit Dispose releases the native reader; Dispose(false) does
                // nothing.
                if (disposing)
                    m_coreReader.Dispose();
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
