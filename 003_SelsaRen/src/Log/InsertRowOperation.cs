/*
 * Represents a row insertion read from the log and dispatches visitors to their Insert-specific
 * overload. Its rows hold the state after the operation, because GetBlobDataRelation returns
 * AfterOperation. Blob fields are prepared only when the reading hint includes all of
 * InsertOperationLoadAll.
 */
using System;
using System.Reflection;
using SelsaRen.Engine;

namespace SelsaRen.Log
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [DefaultMember("Item")]
    [Serializable]
    public sealed class InsertRowOperation : InsertDeleteRowOperation
    {
        public override object Accept(IDmlLogOperationVisitor visitor)
        {
            return visitor.Visit(this);
        }

        public override object Accept(ILogOperationVisitor visitor)
        {
            return SelsaRen.Common.VisitorPatternHelper.AcceptVisitor<ILogOperation, InsertRowOperation, object>(this, visitor);
        }

        protected override BlobDataToOperationRelation GetBlobDataRelation()
        {
            // AfterOperation is used because an inserted row exists only after the operation.
            return BlobDataToOperationRelation.AfterOperation;
        }

        protected override bool ApplicablePrepareBlobFieldHintSetVirt(BlobDataToOperationRelation relation, int columnId)
        {
            bool retVal = false;
            LogReadingHint readingHint = ReadingHint;
            // Neither the relation nor the column matters here; only the InsertOperationLoadAll
            // bits in ReadingHint decide the result.
            if ((readingHint & LogReadingHint.InsertOperationLoadAll) == LogReadingHint.InsertOperationLoadAll)
            {
                retVal = true;
            }
            return retVal;
        }

        internal unsafe InsertRowOperation(ILogOperationSource source, boost.LogRecord* coreOperation, ITable table, LogReadingHint readingHint)
            : base(source, coreOperation, table, readingHint)
        {
        }

    }
}
