/*
 * Business layer for the origin-factory dictionary. It supplies DAOs and a default sort by Name,
 * and fills list-query defaults from the current user's inspectorate and the centralized-list
 * option. New items come from EquipmentOriginFactoryGetItemForCreateStrategyFactory, so they start
 * active. DeactivateItem turns an active factory off through the normal update save and reports
 * failures in a ResultSave instead of throwing.
 */
using IS.DaldeNia.BLL.Equipment.CreateStrategy;
using IS.DaldeNia.BLL.Equipment.Interface;
using IS.DaldeNia.BLL.Equipment.Validate;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Equipment;
using IS.DaldeNia.DAL.Equipment;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.BLL.Validate;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Common;
using System;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL.Equipment
{
    public class EquipmentOriginFactoryBLL : AbstractCRUDBLL<EquipmentOriginFactory, EquipmentOriginFactoryQueryParam>,
        IEquipmentOriginFactoryBLL<EquipmentOriginFactory>
    {
        #region Fields

        /// <summary>
        /// Backing field for the RegionOptionBLL property. It stays null until the property is
        /// first read.
        /// </summary>
        protected IGetOption regionOptionBLL;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// The rights check gets its own RegionOptionBLL and the centralized-list option, separate
        /// from the lazily created RegionOptionBLL property below.
        /// </summary>
        public EquipmentOriginFactoryBLL(List<UserRights> userRights, UnitOfWorkBase uow) :
            base(userRights, uow, new CentralizationDictionaryValidateRightItem(new RegionOptionBLL(userRights,uow), (Int64)NamesSaveSystemOption.EquipmentOriginFactory_CentralizedMarkReference))
        {
        }

        #endregion Ctor


        #region BaseBLL

        /// <summary>
        /// Created on first use from the stored rights and uow, then reused for the life of this
        /// instance; overriding allows another IGetOption source.
        /// </summary>
        protected virtual IGetOption RegionOptionBLL
        {
            get
            {
                if (regionOptionBLL == null)
                    regionOptionBLL = new RegionOptionBLL(_userRights, uow);
                return regionOptionBLL;
            }
        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<EquipmentOriginFactoryDAO, IAbstractGetAllDAO>();
        }

        public override IAbstractDAO<EquipmentOriginFactory> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<EquipmentOriginFactoryDAO, IAbstractDAO<EquipmentOriginFactory>>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("Name");
        }

        #endregion BaseBLL

        #region IEquipmentOriginFactoryBLL

        #region IEquipmentOriginFactoryBLL Members

        /// <summary>
        /// Deactivation is a soft change: the record is saved with IsActive false rather than
        /// deleted.
        /// </summary>
        public ResultSave DeactivateItem(Int64 id)
        {
            ResultSave result = new ResultSave();
            try
            {
                EquipmentOriginFactory equipmentOriginFactory = GetById(id);

                // Deactivating twice is an error. The second call throws, and the catch below
                // turns that into an error result.
                if (!equipmentOriginFactory.IsActive)
                    throw new Exception("Нельзя деактивировать неактивный завод-изготовитель.");

                equipmentOriginFactory.IsActive = false;

                // A save that returns an error result is passed back as is; only thrown exceptions
                // reach the catch.
                return SaveWithPrepareItem(equipmentOriginFactory, ExecuteType.Update, new QueryParamDeserialize(String.Empty), new BaseParamValidate());
            }
            catch (Exception ex)
            {
                // Any exception, including the inactive check, becomes an error on a fresh
                // ResultSave, so callers must inspect the result rather than expect an exception.
                result.SetError(ex.GetFullMessage());
                return result;
            }

        }
        #endregion

        /// <summary>
        /// Fills the list query before the base defaults run. A param of any other type throws
        /// here.
        /// </summary>
        protected override BaseQueryParam SetDefaultValuesBaseQueryParamForGetAll(BaseQueryParam param)
        {
            if (!(param is EquipmentOriginFactoryQueryParam))
                throw new Exception("param не является типом EquipmentOriginFactoryQueryParam.");

            EquipmentOriginFactoryQueryParam queryParams = (EquipmentOriginFactoryQueryParam)param;

            queryParams.InspectorateCode = CurrentUserInspectorate.Code;

            // IsMain depends only on the inspectorate code: code 0 gives true, and for example
            // code 5 gives false. InspectorateCode is copied in both cases.
            if (CurrentUserInspectorate.Code == 0)
                queryParams.IsMain = true;
            else
                queryParams.IsMain = false;

            //При первом открытии формы списка записей справочника снять галку "отбор", 
            //а при каждом последующем открытии формы списка записей справочника – 
            //считывать установленное значение из БД.
            if (!queryParams.IsSelect.HasValue)
                queryParams.IsSelect = false;

            // Read through the lazily created RegionOptionBLL, not the instance held by the rights
            // check built in the constructor.
            queryParams.CentralizedMarkReference = RegionOptionBLL.GetOptionBoolean((Int64)NamesSaveSystemOption.EquipmentOriginFactory_CentralizedMarkReference);

            // Base defaults are applied last, to the same object that was cast and filled above.
            return base.SetDefaultValuesBaseQueryParamForGetAll(queryParams);
        }

        protected override IGetItemForCreateStrategyFactory<EquipmentOriginFactory> GetCreateItemStrategyFactory(ICreateParam param)
        {
            return new EquipmentOriginFactoryGetItemForCreateStrategyFactory(uow, param, CurrentUserInspector, CurrentUserInspectorate);
        }

        #endregion IEquipmentOriginFactoryBLL
    }
}
