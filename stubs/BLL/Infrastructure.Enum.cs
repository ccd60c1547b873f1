// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
namespace IS.DaldeNia.Platform.BLL.Infrastructure.Enum
{
    /// <summary>
    /// Ids of the options kept in the RegionOption table.
    /// </summary>
    public enum NamesSaveSystemOption
    {
        EquipmentOriginFactory_CentralizedMarkReference = 172
    }
}
