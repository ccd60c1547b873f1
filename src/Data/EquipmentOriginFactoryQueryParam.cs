using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using System;

namespace IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Equipment
{
    /// <summary>
    /// The manufacturer list's filter, filled with the current user's defaults.
    /// </summary>
    public class EquipmentOriginFactoryQueryParam : BaseQueryParam
    {
        public Int32? InspectorateCode { get; set; }
        public Boolean IsMain { get; set; }
        public Boolean? IsSelect { get; set; }
        public Boolean CentralizedMarkReference { get; set; }
    }
}
