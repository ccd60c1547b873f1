// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL.CreateItemStrategy
{
    public interface IGetItemForCreateStrategyFactory<T>
    {
        T GetItem();
    }

    /// <summary>
    /// Gives its strategy's new item, owned by the office it was given.
    /// </summary>
    public class GetItemForCreateStrategyFactory<T> : IGetItemForCreateStrategyFactory<T> where T : BaseEntity, new()
    {
        protected UnitOfWorkBase uow;
        protected ICreateParam param;
        private readonly Inspectorate _inspectorate;

        public GetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param, Inspector inspector, Inspectorate inspectorate)
        {
            this.uow = uow;
            this.param = param;
            _inspectorate = inspectorate;
        }

        protected virtual IGetItemForCreateStrategy<T> GetStrategy()
        {
            return new DefaultItemStrategy<T>(uow, param);
        }

        public T GetItem()
        {
            T item = GetStrategy().Get();
            item.Inspectorate_Id = _inspectorate.Id;
            return item;
        }
    }
}
