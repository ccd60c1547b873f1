// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IS.DaldeNia.Platform.BLL
{
    /// <summary>
    /// CRUD for one entity on a unit of work, for the first inspector of the user-rights list. With a
    /// rights check given, each save and delete must pass it.
    /// </summary>
    public abstract class AbstractCRUDBLL<T, TQueryParam> : IAbstractCRUDBLL<T>
        where T : BaseEntity, new()
        where TQueryParam : BaseQueryParam
    {
        #region Fields

        protected List<UserRights> _userRights;
        protected UnitOfWorkBase uow;
        private readonly ICheckRightItem _checkRightItem;

        #endregion Fields

        #region Ctor

        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, ICheckRightItem checkRightItem = null)
        {
            _userRights = userRights;
            this.uow = uow;
            _checkRightItem = checkRightItem;
        }

        #endregion Ctor

        #region Overridable

        protected Inspector CurrentUserInspector => _userRights[0].Inspector;

        protected Inspectorate CurrentUserInspectorate => CurrentUserInspector.Inspectorate;

        protected DAOFactory GetDAOFactory()
        {
            return new DAOFactory(uow);
        }

        public abstract IAbstractDAO<T> GetCRUDDAO();

        protected virtual IAbstractGetAllDAO GetAllDAO()
        {
            return (IAbstractGetAllDAO)GetCRUDDAO();
        }

        protected virtual SortingValue DefaultSortGetAll()
        {
            return new SortingValue("Id");
        }

        protected virtual BaseQueryParam SetDefaultValuesBaseQueryParamForGetAll(BaseQueryParam param)
        {
            return param;
        }

        protected virtual IGetItemForCreateStrategyFactory<T> GetCreateItemStrategyFactory(ICreateParam param)
        {
            return new GetItemForCreateStrategyFactory<T>(uow, param, CurrentUserInspector, CurrentUserInspectorate);
        }

        #endregion Overridable

        #region IAbstractCRUDBLL

        public List<T> GetAll(TQueryParam param)
        {
            return GetAllDAO().GetAll(SetDefaultValuesBaseQueryParamForGetAll(param), DefaultSortGetAll()).Cast<T>().ToList();
        }

        public T GetById(Int64 id)
        {
            return GetCRUDDAO().GetById(id);
        }

        public T GetItemForCreate(ICreateParam param)
        {
            return GetCreateItemStrategyFactory(param).GetItem();
        }

        public ResultSave Save(T item)
        {
            return SaveWithPrepareItem(item, item.Id == 0 ? ExecuteType.Insert : ExecuteType.Update, new QueryParamDeserialize(String.Empty), new BaseParamValidate());
        }

        public ResultSave Delete(Int64 id)
        {
            ResultSave result = CheckRights(GetById(id));
            if (result.IsSuccess)
                GetCRUDDAO().Delete(id);
            return result;
        }

        protected ResultSave SaveWithPrepareItem(T item, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize, BaseParamValidate baseParamValidate)
        {
            ResultSave result = CheckRights(item);
            if (!result.IsSuccess)
                return result;
            if (executeType == ExecuteType.Insert)
                GetCRUDDAO().Insert(item);
            else
                GetCRUDDAO().Update(item);
            return result;
        }

        private ResultSave CheckRights(T item)
        {
            ResultSave result = new ResultSave();
            if (_checkRightItem != null && !_checkRightItem.CheckInspectorateCRUDRights(CurrentUserInspector, item, out Int64? itemInspectorate_Id))
                result.SetError(_checkRightItem.GetErrorMessage());
            return result;
        }

        #endregion IAbstractCRUDBLL
    }

    public abstract class AbstractCRUDBLL<T> : AbstractCRUDBLL<T, BaseQueryParam> where T : BaseEntity, new()
    {
        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, ICheckRightItem checkRightItem = null) :
            base(userRights, uow, checkRightItem)
        {
        }
    }

    public class ResultSave
    {
        public String ErrorMessage { get; private set; }

        public Boolean IsSuccess => ErrorMessage == null;

        public void SetError(String errorMessage)
        {
            ErrorMessage = errorMessage;
        }
    }

    /// <summary>
    /// Reads the region's options from the RegionOption table; an option with no row is off.
    /// </summary>
    public class RegionOptionBLL : IGetOption
    {
        private readonly UnitOfWorkBase _uow;

        public RegionOptionBLL(List<UserRights> userRights, UnitOfWorkBase uow)
        {
            _uow = uow;
        }

        public Boolean GetOptionBoolean(Int64 id)
        {
            Object value = _uow.CreateCommand("SELECT Value FROM RegionOption WHERE Id = @p0", id).ExecuteScalar();
            return value != null && Convert.ToBoolean(value);
        }
    }
}
