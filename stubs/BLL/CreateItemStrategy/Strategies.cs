// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies
{
    public interface IGetItemForCreateStrategy<T>
    {
        T Get();
    }

    public class DefaultItemStrategy<T> : IGetItemForCreateStrategy<T> where T : new()
    {
        public DefaultItemStrategy(UnitOfWorkBase uow, ICreateParam createParam)
        {
        }

        public virtual T Get()
        {
            return new T();
        }
    }
}
