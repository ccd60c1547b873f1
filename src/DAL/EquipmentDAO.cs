/*
 * Data-access classes built on SqlDAO over the caller's unit of work, for manufacturers, renters
 * and make/manufacturer links. The first two declare IAbstractGetAllDAO, whose members they
 * inherit from SqlDAO; the link class adds a lookup by make.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Equipment.Interface;
using IS.DaldeNia.Platform.DAL.Common;
using System.Collections.Generic;

namespace IS.DaldeNia.DAL.Equipment
{
    public class EquipmentOriginFactoryDAO : SqlDAO<EquipmentOriginFactory>, IAbstractGetAllDAO
    {
        public EquipmentOriginFactoryDAO(UnitOfWorkBase uow) :
            base(uow)
        {
        }
    }

    public class EquipmentRenterDAO : SqlDAO<EquipmentRenter>, IAbstractGetAllDAO
    {
        public EquipmentRenterDAO(UnitOfWorkBase uow) :
            base(uow)
        {
        }
    }

    /// <summary>
    /// Make/manufacturer links, each read back with its make and manufacturer.
    /// </summary>
    public class EquipmentMarkOriginFactoryWebDAO : SqlDAO<EquipmentMarkOriginFactory>, IEquipmentMarkOriginFactoryDAO
    {
        public EquipmentMarkOriginFactoryWebDAO(UnitOfWorkBase uow) :
            base(uow)
        {
        }

        public List<EquipmentMarkOriginFactory> Get(EquipmentMark equipmentMark)
        {
            // Filters on the EquipmentMark_Id column, passing the make's Id as @p0; a null make
            // throws when its Id is read.
            return Select("EquipmentMark_Id = @p0", "Id", equipmentMark.Id);
        }
    }
}
