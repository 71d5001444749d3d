using System.Collections.Generic;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// A search against a data store: where to look, the query statement, how many rows and which fields to return.
    /// </summary>
    public class DataStoreQuery
    {
        public DataStoreQuery(string siteUrl, string library, QueryStatement query, int rowLimit)
        {
            SiteUrl = siteUrl;
            Library = library;
            Query = query;
            RowLimit = rowLimit;
            MetadataToReturn = new List<string>();
        }

        public string SiteUrl { get; set; }
        public string Library { get; set; }
        public QueryStatement Query { get; set; }
        public int RowLimit { get; set; }
        public bool Recursive { get; set; }
        public List<string> MetadataToReturn { get; private set; }
    }
}
