/*
 * Picks the strategy that builds a new EquipmentOriginFactory when the create flow needs one. The
 * constructor forwards the unit of work, create parameter, current inspector and inspectorate to
 * the base factory. GetStrategy then pairs the stored uow and param with
 * EquipmentOriginFactoryItemStrategy.
 */
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Core.Data;

namespace IS.DaldeNia.BLL.Equipment.CreateStrategy
{
    public class EquipmentOriginFactoryGetItemForCreateStrategyFactory : GetItemForCreateStrategyFactory<EquipmentOriginFactory>
    {
        #region Ctors

        public EquipmentOriginFactoryGetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param, Inspector inspector, Inspectorate inspectorate) :
            base(uow, param, inspector, inspectorate)
        {
        }

        #endregion Ctors

        #region GetItemForCreateStrategyFactory

        /// <summary>
        /// The inspector and inspectorate given to the constructor are not handed to the strategy;
        /// it only gets uow and param.
        /// </summary>
        protected override IGetItemForCreateStrategy<EquipmentOriginFactory> GetStrategy()
        {
            return new EquipmentOriginFactoryItemStrategy(uow, param);
        }

        #endregion GetItemForCreateStrategyFactory
    }
}
