// Stand-in for the Oracle database: connection profiles, schemas and object sources read from one XML catalog file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace OracleStandIn
{
    /// <summary>
    /// One object of a schema (Type = PROCEDURE|PACKAGE|FUNCTION|TRIGGER|VIEW|MATERIALIZED VIEW|TABLE).
    /// </summary>
    public class CatalogObject
    {
        public string Owner { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Source { get; set; }
    }

    /// <summary>
    /// The catalog file (env var SCANNER_ORACLE_CATALOG, else catalog.xml beside the program):
    /// <code>
    /// &lt;Catalog&gt;
    ///   &lt;Profile User="SCOTT" Database="ORCL"/&gt;
    ///   &lt;Database Name="ORCL"&gt;
    ///     &lt;Schema Name="SCOTT"&gt;
    ///       &lt;Object Name="EMP" Type="TABLE"/&gt;
    ///       &lt;Object Name="RAISE_SAL" Type="PROCEDURE"&gt;&lt;![CDATA[source text]]&gt;&lt;/Object&gt;
    ///     &lt;/Schema&gt;
    ///   &lt;/Database&gt;
    /// &lt;/Catalog&gt;
    /// </code>
    /// A profile string is "ConnectionProfile:" + USER + "@" + DATABASE. Names compare without case.
    /// The file is read again whenever its path, time or size changes.
    /// </summary>
    public static class OracleCatalog
    {
        public const string ProfilePrefix = "ConnectionProfile:";

        private static readonly object FLock = new object();
        private static string FLoadedKey;
        private static XElement FRoot;

        public static string CatalogPath
        {
            get
            {
                string vPath = Environment.GetEnvironmentVariable("SCANNER_ORACLE_CATALOG");
                if (string.IsNullOrEmpty(vPath))
                    vPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog.xml");
                return vPath;
            }
        }

        private static XElement Root()
        {
            lock (FLock)
            {
                string vPath = CatalogPath;
                string vKey = vPath;
                if (File.Exists(vPath))
                {
                    FileInfo vInfo = new FileInfo(vPath);
                    vKey += "|" + vInfo.LastWriteTimeUtc.Ticks + "|" + vInfo.Length;
                }
                if (vKey != FLoadedKey)
                {
                    FRoot = File.Exists(vPath) ? XDocument.Load(vPath).Root : new XElement("Catalog");
                    FLoadedKey = vKey;
                }
                return FRoot;
            }
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static string Attr(XElement aElement, string aName)
        {
            XAttribute vAttr = aElement.Attribute(aName);
            return vAttr == null ? "" : vAttr.Value;
        }

        /// <summary>
        /// USER and DATABASE of a profile string, or false when it is not one.
        /// </summary>
        private static bool Split(string aProfile, out string aUser, out string aDatabase)
        {
            aUser = null;
            aDatabase = null;
            if (aProfile == null || !aProfile.StartsWith(ProfilePrefix, StringComparison.Ordinal))
                return false;
            string vRest = aProfile.Substring(ProfilePrefix.Length);
            int vAt = vRest.LastIndexOf('@');
            if (vAt <= 0 || vAt == vRest.Length - 1)
                return false;
            aUser = vRest.Substring(0, vAt);
            aDatabase = vRest.Substring(vAt + 1);
            return true;
        }

        private static XElement FindProfile(string aProfile)
        {
            string vUser, vDatabase;
            if (!Split(aProfile, out vUser, out vDatabase))
                return null;
            foreach (XElement vProfile in Root().Elements("Profile"))
            {
                if (Same(Attr(vProfile, "User"), vUser) && Same(Attr(vProfile, "Database"), vDatabase))
                    return vProfile;
            }
            return null;
        }

        private static XElement FindDatabase(string aProfile)
        {
            XElement vProfile = FindProfile(aProfile);
            if (vProfile == null)
                return null;
            foreach (XElement vDatabase in Root().Elements("Database"))
            {
                if (Same(Attr(vDatabase, "Name"), Attr(vProfile, "Database")))
                    return vDatabase;
            }
            return null;
        }

        private static XElement FindSchema(string aProfile, string aSchema)
        {
            XElement vDatabase = FindDatabase(aProfile);
            if (vDatabase == null || aSchema == null)
                return null;
            foreach (XElement vSchema in vDatabase.Elements("Schema"))
            {
                if (Same(Attr(vSchema, "Name"), aSchema))
                    return vSchema;
            }
            return null;
        }

        public static string[] ProfileNames()
        {
            List<string> vNames = new List<string>();
            foreach (XElement vProfile in Root().Elements("Profile"))
                vNames.Add(ProfilePrefix + Attr(vProfile, "User") + "@" + Attr(vProfile, "Database"));
            return vNames.ToArray();
        }

        public static bool IsProfileValid(string aProfile)
        {
            return FindProfile(aProfile) != null;
        }

        /// <summary>
        /// The USER part of a profile string (null when the string is not a profile).
        /// </summary>
        public static string ProfileUser(string aProfile)
        {
            string vUser, vDatabase;
            return Split(aProfile, out vUser, out vDatabase) ? vUser : null;
        }

        public static string ProfileDatabase(string aProfile)
        {
            string vUser, vDatabase;
            return Split(aProfile, out vUser, out vDatabase) ? vDatabase : null;
        }

        /// <summary>
        /// The profile's user as the catalog spells it; null for an unknown profile.
        /// </summary>
        public static string CurrentSchema(string aProfile)
        {
            XElement vProfile = FindProfile(aProfile);
            return vProfile == null ? null : Attr(vProfile, "User");
        }

        public static string[] Schemas(string aProfile)
        {
            List<string> vNames = new List<string>();
            XElement vDatabase = FindDatabase(aProfile);
            if (vDatabase != null)
            {
                foreach (XElement vSchema in vDatabase.Elements("Schema"))
                    vNames.Add(Attr(vSchema, "Name"));
            }
            return vNames.ToArray();
        }

        public static CatalogObject[] Objects(string aProfile, string aSchema)
        {
            List<CatalogObject> vObjects = new List<CatalogObject>();
            XElement vSchema = FindSchema(aProfile, aSchema);
            if (vSchema != null)
            {
                foreach (XElement vObject in vSchema.Elements("Object"))
                {
                    vObjects.Add(new CatalogObject()
                    {
                        Owner = Attr(vSchema, "Name"),
                        Name = Attr(vObject, "Name"),
                        Type = Attr(vObject, "Type"),
                        Source = vObject.Value
                    });
                }
            }
            return vObjects.ToArray();
        }

        /// <summary>
        /// The source text of an object, or null when the profile, owner or object is unknown.
        /// </summary>
        public static string ObjectSource(string aProfile, string aOwner, string aName)
        {
            foreach (CatalogObject vObject in Objects(aProfile, aOwner))
            {
                if (Same(vObject.Name, aName))
                    return vObject.Source;
            }
            return null;
        }
    }
}
