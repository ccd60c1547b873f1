// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
using System;

namespace IS.DaldeNia.Platform.BLL.Param
{
    public class QueryParamDeserialize
    {
        public QueryParamDeserialize(String value)
        {
        }
    }

    public class BaseParamValidate
    {
    }
}
