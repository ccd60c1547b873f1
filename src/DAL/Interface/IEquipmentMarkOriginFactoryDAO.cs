using IS.DaldeNia.Core.Data;
using System.Collections.Generic;

namespace IS.DaldeNia.DAL.Equipment.Interface
{
    public interface IEquipmentMarkOriginFactoryDAO
    {
        /// <summary>
        /// The links of that make.
        /// </summary>
        List<EquipmentMarkOriginFactory> Get(EquipmentMark equipmentMark);
    }
}
