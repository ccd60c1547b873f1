/*
 * Adds deactivation to the generic CRUD contract for origin-factory business objects.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL;
using System;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.BLL.Equipment.Interface
{
    public interface IEquipmentOriginFactoryBLL<T> : IAbstractCRUDBLL<T>
        where T : EquipmentOriginFactory, new()
    {
        #region Methods

        /// <summary>
        /// Returns the save result; failures are reported inside it rather than thrown.
        /// </summary>
        ResultSave DeactivateItem(Int64 id);

        #endregion Methods
    }
}
