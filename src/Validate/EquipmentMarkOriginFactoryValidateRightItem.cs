/*
 * Rights check for a link between an equipment mark and an origin factory. It applies the
 * centralized-dictionary rule to the mark, then to the origin factory, and allows the edit only if
 * both pass. On refusal it stores a message chosen by the option value.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.Validate;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.BLL.Interface;
using System;

namespace IS.DaldeNia.BLL.Equipment.Validate
{
    public class EquipmentMarkOriginFactoryValidateRightItem : ICheckRightItem
    {
        #region Fields

        /// <summary>
        /// Option source and id, shared by both nested checks and by the message choice.
        /// </summary>
        private readonly IGetOption _iGetOption;
        private readonly Int64 _optionType_Id;

        /// <summary>
        /// Message of the latest failed check. It stays unchanged after a successful call.
        /// </summary>
        private String _errorMessage = "Редактирование, удаление записей и операций других инспекций запрещено.";

        #endregion Fields

        #region Ctor

        EquipmentMarkOriginFactoryValidateRightItem()
        {
        }

        public EquipmentMarkOriginFactoryValidateRightItem(IGetOption iGetOption, Int64 optionTYpe_Id)
        {
            _iGetOption = iGetOption;
            _optionType_Id = optionTYpe_Id;
        }
        #endregion Ctor

        #region ICheckRightItem Members

        /// <summary>
        /// Items of any other type throw. The out id reflects the mark check if that fails,
        /// otherwise the factory check.
        /// </summary>
        public bool CheckInspectorateCRUDRights<T>(Inspector inspector, T item, out Int64? itemInspectorate_Id)
        {
            Boolean result = false;

            itemInspectorate_Id = null;

            if (!(item is EquipmentMarkOriginFactory))
                throw new Exception("Объект для проверки прав не является связкой завода и марки оборудования");

            result = new CentralizationDictionaryValidateRightItem(_iGetOption, _optionType_Id).CheckInspectorateCRUDRights<EquipmentMark>(inspector, ((EquipmentMarkOriginFactory)((Object)item)).EquipmentMark, out itemInspectorate_Id);

            // The factory is checked only when the mark passed, so a refused mark skips the second
            // check.
            if (result)
                result = new CentralizationDictionaryValidateRightItem(_iGetOption, _optionType_Id).CheckInspectorateCRUDRights<EquipmentOriginFactory>(inspector, ((EquipmentMarkOriginFactory)((Object)item)).EquipmentOriginFactory, out itemInspectorate_Id);

            // Re-reads the option: true selects the centralized-mode text, false the
            // other-inspectorate text.
            if (!result)
                SetErrorMesage(_iGetOption.GetOptionBoolean(_optionType_Id));

            return result;
        }

        private void SetErrorMesage(Boolean isMain)
        {
            if (isMain)
                _errorMessage = String.Format("Управление данными в справочнике запрещено! Включен режим централизованного ведения справочника!");
            else
                _errorMessage = "Редактирование, удаление записей и операций других инспекций запрещено.";
        }

        /// <summary>
        /// Returns the other-inspectorate text until a check fails.
        /// </summary>
        public string GetErrorMessage()
        {
            return _errorMessage;
        }

        #endregion ICheckRightItem Members
    }
}
