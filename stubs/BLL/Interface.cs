// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.Core.Data;
using System;

namespace IS.DaldeNia.Platform.BLL.Interface
{
    public interface IAbstractCRUDBLL<T>
    {
        T GetById(Int64 id);

        T GetItemForCreate(ICreateParam param);

        ResultSave Save(T item);

        ResultSave Delete(Int64 id);
    }

    public interface IGetOption
    {
        Boolean GetOptionBoolean(Int64 id);
    }

    /// <summary>
    /// Whether an inspector may create, edit or delete an item.
    /// </summary>
    public interface ICheckRightItem
    {
        Boolean CheckInspectorateCRUDRights<T>(Inspector inspector, T item, out Int64? itemInspectorate_Id);

        String GetErrorMessage();
    }
}
