// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;

namespace IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes
{
    /// <summary>
    /// What a caller passes for a plain new record.
    /// </summary>
    public class DefaultCreateParam : ICreateParam
    {
    }
}
