/*
 * Builds the EquipmentOriginFactory offered for creation by taking the default item from
 * DefaultItemStrategy and switching it on.
 */
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Core.Data;

namespace IS.DaldeNia.BLL.Equipment.CreateStrategy
{
    public class EquipmentOriginFactoryItemStrategy : DefaultItemStrategy<EquipmentOriginFactory>
    {
        public EquipmentOriginFactoryItemStrategy(UnitOfWorkBase uow, ICreateParam createParam) :
            base(uow, createParam)
        {
        }

        public override EquipmentOriginFactory Get()
        {
            EquipmentOriginFactory item = base.Get();
            // New factories start active. DeactivateItem in EquipmentOriginFactoryBLL refuses
            // items that are already inactive.
            item.IsActive = true;
            return item;
        }
    }
}
