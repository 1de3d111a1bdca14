/*
 * Describes a failed job deletion. The base loadXML parses the error itself, and on success the
 * same XML is parsed again as a ScanJob to give the job that could not be deleted. The deleted and
 * not-deleted groups are filled only through their setters.
 */
using Quest.Tuning.Common;

namespace Quest.Tuning.Oracle.Scanner
{
    public class TScanDeleteJobError : TNonDispatchCOMError
    {
        private ScanJob FJobFailedtoDelete;
        private Group FJobsDeleted;
        private Group FJobsNotDeleted;

        public TScanDeleteJobError()
        {
            FJobFailedtoDelete = null;
            FJobsDeleted = null;
            FJobsNotDeleted = null;
        }

        public ScanJob JobFailedtoDelete { get { return this.FJobFailedtoDelete; } }
        public Group JobsDeleted { get { return this.FJobsDeleted; } set { this.FJobsDeleted = value; } }
        public Group JobsNotDeleted { get { return this.FJobsNotDeleted; } set { this.FJobsNotDeleted = value; } }
        

        /// <summary>
        /// Returns false and leaves JobFailedtoDelete unchanged when the base parse fails.
        /// Otherwise it replaces JobFailedtoDelete with a new ScanJob read from the whole error
        /// XML.
        /// </summary>
        public bool loadXML(string aXML)
        {
            if (base.loadXML(aXML))
            {
                FJobFailedtoDelete = new ScanJob(aXML);
                return true;
            }
            else
            {
                return false;
            }
        }

    } //end class
}
