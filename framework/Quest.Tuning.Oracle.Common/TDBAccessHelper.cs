using System.Data;
using OracleStandIn;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>Database look-ups of one connection profile (read from the Oracle stand-in).</summary>
    public class TDBAccessHelper
    {
        public TDBAccessHelper(string aConnectionProfile)
        {
            ConnProfileStr = aConnectionProfile;
        }

        public string ConnProfileStr { get; set; }

        /// <summary>0 when every profile is valid; else shows an error and returns non-zero.</summary>
        public static int IsConnectionProfileValid(string[] aConnectionProfiles, TBaseCommon.ProductModule aModule, bool aFlag1, bool aFlag2)
        {
            return (int)TConnectionManager.IsConnectionProfileValid(aConnectionProfiles, aModule);
        }

        /// <summary>True when the profile is valid; else shows an error.</summary>
        public bool CheckConnection()
        {
            return IsConnectionProfileValid(new string[] { ConnProfileStr }, TBaseCommon.ProductModule.Scanner, false, false) == 0;
        }

        /// <summary>A DataTable with one column ParsingUser: the schemas of the profile's database.</summary>
        public object Schemas
        {
            get
            {
                DataTable vTable = new DataTable("Schemas");
                vTable.Columns.Add("ParsingUser", typeof(string));
                foreach (string vSchema in OracleCatalog.Schemas(ConnProfileStr))
                    vTable.Rows.Add(vSchema);
                return vTable;
            }
        }
    }

    /// <summary>The scanner's database look-ups.</summary>
    public class TScanDBAccessHelper : TDBAccessHelper
    {
        public TScanDBAccessHelper(string aConnectionProfile)
            : base(aConnectionProfile)
        {
        }
    }
}
