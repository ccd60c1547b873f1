// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.Core.Data;
using System;

namespace IS.DaldeNia.Platform.BLL.Validate
{
    /// <summary>
    /// With the option on, the list is kept centrally and only the main office (code 0) may change
    /// it; with it off, a record may be changed only by its own office.
    /// </summary>
    public class CentralizationDictionaryValidateRightItem : ICheckRightItem
    {
        private readonly IGetOption _iGetOption;
        private readonly Int64 _optionType_Id;

        private String _errorMessage = "Редактирование, удаление записей и операций других инспекций запрещено.";

        public CentralizationDictionaryValidateRightItem(IGetOption iGetOption, Int64 optionType_Id)
        {
            _iGetOption = iGetOption;
            _optionType_Id = optionType_Id;
        }

        public Boolean CheckInspectorateCRUDRights<T>(Inspector inspector, T item, out Int64? itemInspectorate_Id)
        {
            itemInspectorate_Id = ((BaseEntity)(Object)item).Inspectorate_Id;

            Boolean isCentralized = _iGetOption.GetOptionBoolean(_optionType_Id);
            SetErrorMesage(isCentralized);

            if (isCentralized)
                return inspector.Inspectorate.Code == 0;
            return itemInspectorate_Id == inspector.Inspectorate.Id;
        }

        private void SetErrorMesage(Boolean isMain)
        {
            if (isMain)
                _errorMessage = "Управление данными в справочнике запрещено! Включен режим централизованного ведения справочника!";
            else
                _errorMessage = "Редактирование, удаление записей и операций других инспекций запрещено.";
        }

        public String GetErrorMessage()
        {
            return _errorMessage;
        }
    }
}
