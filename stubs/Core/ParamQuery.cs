// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
using System;

namespace IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery
{
    public class BaseQueryParam
    {
        /// <summary>
        /// A list shows only this office's records; null shows all.
        /// </summary>
        public Int64? inspectorate_Id { get; set; }
    }

    /// <summary>
    /// The column a list is sorted by.
    /// </summary>
    public class SortingValue
    {
        public SortingValue(String column)
        {
            Column = column;
        }

        public String Column { get; }
    }
}
