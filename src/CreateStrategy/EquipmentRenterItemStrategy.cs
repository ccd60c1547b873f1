/*
 * Builds the EquipmentRenter offered for creation by taking the default item from
 * DefaultItemStrategy and marking it active.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Equipment.CreateStrategy
{
    public class EquipmentRenterItemStrategy : DefaultItemStrategy<EquipmentRenter>
    {
        public EquipmentRenterItemStrategy(UnitOfWorkBase uow, ICreateParam createParam) :
            base(uow, createParam)
        {
        }

        public override EquipmentRenter Get()
        {
            var item = base.Get();
            // Each renter made through this strategy starts active, whatever the default item
            // held.
            item.IsActive = true;
            return item;
        }
    }
}
