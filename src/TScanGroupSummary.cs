/*
 * Holds the figures for one group in a group report: identity and comment, job counts by outcome,
 * SQL counts by category, and job counts by type, all set from outside. Derived properties add
 * these up. NumOfJobsTotal sums the job outcomes and NumOfSQLTotal the SQL categories. NumOfJobs
 * sums the twelve job-type counts, and NumOfJobType reduces the same counts to 0 or 1. Properties
 * marked Obsolete with error set cannot be referenced from compiled code, and their fields enter
 * no total.
 */
using System;

namespace Quest.Tuning.Oracle.Scanner
{
    public class TScanGroupSummary
    {
        /// <summary>
        /// Text fields start as String.Empty rather than null.
        /// </summary>
        private string FGroupID = String.Empty;
        private string FGroupName = String.Empty;
        private string FGroupConn = String.Empty;
        /// <summary>
        /// Stays default(DateTime) until ModifyDate is set.
        /// </summary>
        private DateTime FModifiedDate;
        private string FUserComment = String.Empty;

        /// <summary>
        /// Of these outcome counters, only completed, aborted, error and blank enter
        /// NumOfJobsTotal.
        /// </summary>
        private Int32 FNumOfJobsComplted;
        private Int32 FNumOfJobsObjectNotFound;
        private Int32 FNumOfJobsAborted;
        private Int32 FNumOfJobsError;
        private Int32 FNumOfJobsBlank;
        private Int32 FNumOfJobsFailedToSetSchema;
        private Int32 FNumOfJobsFileNotFound;
        private Int32 FNumOfJobsInspectorNotFound;

        /// <summary>
        /// NumOfSQLTotal adds up these four counters.
        /// </summary>
        private Int32 FNumOfSQLSimple;
        private Int32 FNumOfSQLComplex;
        private Int32 FNumOfSQLProblematic;
        private Int32 FNumOfSQLInvalid;

        /// <summary>
        /// Per-type job counts; every one except FUnknownCount feeds NumOfJobs and NumOfJobType.
        /// </summary>
        private Int32 FPAJobCount;
        private Int32 FBinaryFileCount;
        private Int32 FCobolFileCount;
        private Int32 FSQLPlusFileCount;
        private Int32 FDBObjectProcedureCount;
        private Int32 FDBObjectPackageCount;
        private Int32 FDBObjectFunctionCount;
        private Int32 FDBObjectMViewCount;
        private Int32 FDBObjectTriggerCount;
        private Int32 FDBObjectViewCount;
        private Int32 FUnknownCount;
        private Int32 FOthersCount;
        private Int32 FInspectorCount;

        public TScanGroupSummary()
        { }

        public string GroupID
        {
            get { return this.FGroupID; }
            set { this.FGroupID = value; }
        }

        public string GroupName
        {
            get { return this.FGroupName; }
            set { this.FGroupName = value; }
        }

        public string GroupConn
        {
            get { return this.FGroupConn; }
            set { this.FGroupConn = value; }
        }

        public DateTime ModifyDate
        {
            get { return this.FModifiedDate; }
            set { this.FModifiedDate = value; }
        }

        public string UserComment
        {
            get { return this.FUserComment; }
            set { this.FUserComment = value; }
        }

        public Int32 NumOfJobsCompleted
        {
            get { return this.FNumOfJobsComplted; }
            set { this.FNumOfJobsComplted = value; }
        }

        /// <summary>
        /// Obsolete with error set to true makes any reference to this property a compile error.
        /// Its field is not counted in NumOfJobsTotal.
        /// </summary>
        [Obsolete("In Group Report it is belong error", true)]   
        public Int32 NumOfJobsObjectNotFound
        {
            get { return this.FNumOfJobsObjectNotFound; }
            set { this.FNumOfJobsObjectNotFound = value; }
        }

        public Int32 NumOfJobsAborted
        {
            get { return this.FNumOfJobsAborted; }
            set { this.FNumOfJobsAborted = value; }
        }

        public Int32 NumOfJobsError
        {
            get { return this.FNumOfJobsError; }
            set { this.FNumOfJobsError = value; }
        }

        public Int32 NumOfJobsBlank
        {
            get { return this.FNumOfJobsBlank; }
            set { this.FNumOfJobsBlank = value; }
        }
        
            

        [Obsolete("In Group Report it is belong error", true)]	
        public Int32 NumOfJobsFailedToSetSchema
        {
            get { return this.FNumOfJobsFailedToSetSchema; }
            set { this.FNumOfJobsFailedToSetSchema = value; }
        }

        [Obsolete("In Group Report it is belong error", true)]	
        public Int32 NumOfJobsFileNotFound
        {
            get { return this.FNumOfJobsFileNotFound; }
            set { this.FNumOfJobsFileNotFound = value; }
        }

       [Obsolete("In Group Report it is belong error", true)]	
       public Int32 NumOfJobsInspectorNotFound
        {
            get { return this.FNumOfJobsInspectorNotFound; }
            set { this.FNumOfJobsInspectorNotFound = value; }
        }

        public Int32 NumOfJobsTotal
        {
            // For example, 5 completed, 1 aborted, 0 blank and 2 error give 8. In the default
            // unchecked context, a sum past Int32.MaxValue wraps to a negative number.
            get { return this.FNumOfJobsComplted + this.FNumOfJobsAborted + 
                this.FNumOfJobsBlank + this.FNumOfJobsError; }
        }

        public Int32 NumOfSQLSimple
        {
            get { return this.FNumOfSQLSimple; }
            set { this.FNumOfSQLSimple = value; }
        }

        public Int32 NumOfSQLComplex
        {
            get { return this.FNumOfSQLComplex; }
            set { this.FNumOfSQLComplex = value; }
        }

        public Int32 NumOfSQLProblematic
        {
            get { return this.FNumOfSQLProblematic; }
            set { this.FNumOfSQLProblematic = value; }
        }

        public Int32 NumOfSQLInvalid
        {
            get { return this.FNumOfSQLInvalid; }
            set { this.FNumOfSQLInvalid = value; }
        }

        public Int32 NumOfSQLTotal
        {
            // For example, 10 simple, 4 complex, 2 problematic and 1 invalid give 17.
            get { return this.FNumOfSQLSimple + this.FNumOfSQLComplex + 
                this.FNumOfSQLProblematic + this.FNumOfSQLInvalid; }
        }

        public Int32 PAJobCount
        {
            get { return FPAJobCount; }
            set { FPAJobCount = value; }
        }

        public Int32 BinaryFileCount
        {
            get { return FBinaryFileCount; }
            set { FBinaryFileCount = value; }
        }

        public Int32 CobolFileCount
        {
            get { return FCobolFileCount; }
            set { FCobolFileCount = value; }
        }

        public Int32 SQLPlusFileCount
        {
            get { return FSQLPlusFileCount; }
            set { FSQLPlusFileCount = value; }
        }

        public Int32 DBObjectProcedureCount
        {
            get { return FDBObjectProcedureCount; }
            set { FDBObjectProcedureCount = value; }
        }

        public Int32 DBObjectPackageCount
        {
            get { return FDBObjectPackageCount; }
            set { FDBObjectPackageCount = value; }
        }

        public Int32 DBObjectFunctionCount
        {
            get { return FDBObjectFunctionCount; }
            set { FDBObjectFunctionCount = value; }
        }

        public Int32 DBObjectMViewCount
        {
            get { return FDBObjectMViewCount; }
            set { FDBObjectMViewCount = value; }
        }

        public Int32 DBObjectTriggerCount
        {
            get { return FDBObjectTriggerCount; }
            set { FDBObjectTriggerCount = value; }
        }

        public Int32 DBObjectViewCount
        {
            get { return FDBObjectViewCount; }
            set { FDBObjectViewCount = value; }
        }

        /// <summary>
        /// Excluded from both NumOfJobs and NumOfJobType.
        /// </summary>
        [Obsolete("In Group Report it is belong others count", true)]
        public Int32 UnknownCount
        {
            get { return FUnknownCount; }
            set { FUnknownCount = value; }
        }

        public Int32 OthersCount
        {
            get { return FOthersCount; }
            set { FOthersCount = value; }
        }

        public Int32 InspectorCount
        {
			get { return FInspectorCount ; }
			set { FInspectorCount =  value; }
        }

        public Int32 NumOfJobType
        {
            get
            {
                // Returns 1 as soon as any of the twelve counts is at least 1, and 0 when all are
                // 0 or negative. It does not count distinct types: three non-zero types still give
                // 1.
                if (this.FPAJobCount < 1 &&
                    this.FBinaryFileCount < 1 &&
                    this.FCobolFileCount < 1  &&
                    this.FSQLPlusFileCount < 1 &&
                    this.FDBObjectProcedureCount < 1 &&
                    this.FDBObjectPackageCount < 1 &&
                    this.FDBObjectFunctionCount < 1 &&
                    this.FDBObjectMViewCount < 1 &&
                    this.FDBObjectTriggerCount < 1 &&
                    this.FDBObjectViewCount < 1 &&
                    this.FInspectorCount < 1 &&
                    this.FOthersCount < 1)
                    return 0;
                else return 1;                    
            }
        }

        public Int32 NumOfJobs
        {
            get
            {
                // Adds the same twelve counts that NumOfJobType checks, so when NumOfJobType is 0
                // this sum is at most 0. It counts jobs by type while NumOfJobsTotal counts them
                // by outcome, and nothing here checks that the two agree.
                return this.FPAJobCount + this.FBinaryFileCount + this.FCobolFileCount + this.FSQLPlusFileCount +this.FDBObjectProcedureCount +
                    this.FDBObjectPackageCount + this.FDBObjectFunctionCount + this.FDBObjectMViewCount + this.FDBObjectTriggerCount
                    + this.FDBObjectViewCount+ this.FInspectorCount+this.FOthersCount;
            }
        }
    }
}
