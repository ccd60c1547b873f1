/*
 * Business layer for equipment renters. It provides the renter DAO for lists and CRUD and sorts
 * lists by Name by default. It limits list queries to the current user's inspectorate unless that
 * inspectorate's code is 0. New renters come from EquipmentRenterGetItemForCreateStrategyFactory
 * and start active.
 */
using IS.DaldeNia.BLL.Equipment.CreateStrategy;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Equipment;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL.Equipment
{
    public class EquipmentRenterBLL : AbstractCRUDBLL<EquipmentRenter>
    {
        #region Ctor
        public EquipmentRenterBLL(List<UserRights> userRights, UnitOfWorkBase uow) :
            base(userRights, uow)
        {
        }
        #endregion Ctor

        #region BaseBLL

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<EquipmentRenterDAO, IAbstractGetAllDAO>();
        }

        public override IAbstractDAO<EquipmentRenter> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<EquipmentRenterDAO, IAbstractDAO<EquipmentRenter>>();
        }

        protected override BaseQueryParam SetDefaultValuesBaseQueryParamForGetAll(BaseQueryParam param)
        {
            // The filter uses the inspectorate Id, while the test uses its Code. For example, code
            // 3 with Id 17 sets inspectorate_Id to 17, and code 0 sets it to null.
            if (CurrentUserInspectorate.Code != 0)
                param.inspectorate_Id = CurrentUserInspectorate.Id;
            else
                param.inspectorate_Id = null;

            // Base defaults run after the inspectorate filter is set on the same param.
            return base.SetDefaultValuesBaseQueryParamForGetAll(param);
        }

        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("Name");
        }

        protected override IGetItemForCreateStrategyFactory<EquipmentRenter> GetCreateItemStrategyFactory(ICreateParam param)
        {
            return new EquipmentRenterGetItemForCreateStrategyFactory(uow, param, CurrentUserInspector, CurrentUserInspectorate);
        }
        #endregion BaseBLL
    }
}
