// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
namespace IS.DaldeNia.Platform.Core.Data.Enum
{
    public enum ExecuteType
    {
        Insert,
        Update
    }
}
