/*
 * Picks the strategy that builds a new EquipmentRenter for the create flow. The constructor passes
 * uow, create parameter, inspector and inspectorate to the base factory. GetStrategy hands only
 * uow and param on to EquipmentRenterItemStrategy.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Equipment.CreateStrategy
{
    public class EquipmentRenterGetItemForCreateStrategyFactory : GetItemForCreateStrategyFactory<EquipmentRenter>
    {
        #region Ctors

        public EquipmentRenterGetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param, Inspector inspector, Inspectorate inspectorate) :
            base(uow, param, inspector, inspectorate)
        {
        }

        #endregion Ctors

        #region GetItemForCreateStrategyFactory

        /// <summary>
        /// The inspector and inspectorate held by the base factory are not used here; the strategy
        /// gets only uow and param.
        /// </summary>
        protected override IGetItemForCreateStrategy<EquipmentRenter> GetStrategy()
        {
            return new EquipmentRenterItemStrategy(uow, param);
        }

        #endregion GetItemForCreateStrategyFactory
    }
}
