/*
 * Business layer for the links between equipment marks and origin factories. Plain CRUD goes
 * through the web DAO under its generic interface. Get(mark) reaches the same DAO type through
 * IEquipmentMarkOriginFactoryDAO to list one mark's links.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Equipment;
using IS.DaldeNia.DAL.Equipment.Interface;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL.Equipment
{
    public class EquipmentMarkOriginFactoryBLL : AbstractCRUDBLL<EquipmentMarkOriginFactory>
    {
        #region Ctor
        public EquipmentMarkOriginFactoryBLL(List<UserRights> userRights, UnitOfWorkBase uow) :
            base(userRights, uow)
        {
        }
        #endregion Ctor

        #region BaseBLL

        public override IAbstractDAO<EquipmentMarkOriginFactory> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<EquipmentMarkOriginFactoryWebDAO, IAbstractDAO<EquipmentMarkOriginFactory>>();
        }

        #endregion BaseBLL

        #region EquipmentMarkOriginFactoryWebDAO
        /// <summary>
        /// Returns an empty list for a null mark without calling the DAO, so callers never get null
        /// back for that case.
        /// </summary>
        public List<EquipmentMarkOriginFactory> Get(EquipmentMark equipmentMark)
        {
            if(equipmentMark == null)
                return new List<EquipmentMarkOriginFactory>();
            // The same DAO class is requested under a second interface to reach its mark-specific
            // query.
            return GetDAOFactory().GetDAO<EquipmentMarkOriginFactoryWebDAO, IEquipmentMarkOriginFactoryDAO>()
                .Get(equipmentMark);
        }

        #endregion EquipmentMarkOriginFactoryWebDAO
    }
}
