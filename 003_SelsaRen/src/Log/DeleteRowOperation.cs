/*
 * Represents a row deletion read from the log and sends visitors to their Delete-specific
 * overload. Its rows describe the data as it stood before the operation, because
 * GetBlobDataRelation returns BeforeOperation to the shared InsertDeleteRowOperation reading code.
 * Blob fields are prepared only when the reading hint asks for all delete data.
 */
using System.Reflection;
using System;

namespace SelsaRen.Log
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [DefaultMember("Item")]
    [Serializable]
    public sealed class DeleteRowOperation : InsertDeleteRowOperation
    {
        public override object Accept(IDmlLogOperationVisitor visitor)
        {
            return visitor.Visit(this);
        }

        public override object Accept(ILogOperationVisitor visitor)
        {
            return SelsaRen.Common.VisitorPatternHelper.AcceptVisitor<ILogOperation, DeleteRowOperation, object>(this, visitor);
        }

        protected override BlobDataToOperationRelation GetBlobDataRelation()
        {
            // InsertDeleteRowOperation passes this relation to ReadCoreOperation during lazy
            // initialization.
            return BlobDataToOperationRelation.BeforeOperation;
        }

        protected override bool ApplicablePrepareBlobFieldHintSetVirt(BlobDataToOperationRelation relation, int columnId)
        {
            bool retVal = false;
            LogReadingHint readingHint = ReadingHint;
            // This ignores relation and columnId. The equality test requires every bit of
            // DeleteOperationLoadAll to be present in ReadingHint, not just any one of them.
            if ((readingHint & LogReadingHint.DeleteOperationLoadAll) == LogReadingHint.DeleteOperationLoadAll)
            {
                retVal = true;
            }
            return retVal;
        }

        internal unsafe DeleteRowOperation(ILogOperationSource source, boost.LogRecord* coreOperation, ITable table, LogReadingHint readingHint)
            : base(source, coreOperation, table, readingHint)
        {
        }
    }
}
