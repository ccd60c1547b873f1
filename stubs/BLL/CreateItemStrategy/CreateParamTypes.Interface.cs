// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
namespace IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface
{
    public interface ICreateParam
    {
    }
}
