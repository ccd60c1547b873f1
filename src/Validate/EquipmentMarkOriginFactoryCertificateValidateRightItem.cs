/*
 * Rights check for a certificate linked to a mark/origin-factory pair. It first checks the
 * certificate with the centralized-dictionary rule, then checks the pair with
 * EquipmentMarkOriginFactoryValidateRightItem. If either check refuses, it stores a message chosen
 * by the same option.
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
    public class EquipmentMarkOriginFactoryCertificateValidateRightItem : ICheckRightItem
    {
        #region Fields

        /// <summary>
        /// Option source and option id, passed unchanged to every nested check and to the message
        /// choice.
        /// </summary>
        private readonly IGetOption _iGetOption;
        private readonly Int64 _optionType_Id;

        /// <summary>
        /// Holds the message of the latest failed check. It is not reset when a later check passes.
        /// </summary>
        private String _errorMessage = "Редактирование, удаление записей и операций других инспекций запрещено.";

        #endregion Fields

        #region Ctor

        EquipmentMarkOriginFactoryCertificateValidateRightItem()
        {
        }

        public EquipmentMarkOriginFactoryCertificateValidateRightItem(IGetOption iGetOption, Int64 optionTYpe_Id)
        {
            _iGetOption = iGetOption;
            _optionType_Id = optionTYpe_Id;
        }
        #endregion Ctor

        #region ICheckRightItem Members

        /// <summary>
        /// Any item of another type throws. itemInspectorate_Id comes from the last check that ran:
        /// the certificate check alone if it fails, otherwise the pair check.
        /// </summary>
        public bool CheckInspectorateCRUDRights<T>(Inspector inspector, T item, out Int64? itemInspectorate_Id)
        {
            Boolean result = false;

            itemInspectorate_Id = null;

            if (!(item is EquipmentMarkOriginFactoryCertificate))
                throw new Exception("Объект для проверки прав не является связкой завода и марки оборудования");

            result = new CentralizationDictionaryValidateRightItem(_iGetOption, _optionType_Id).CheckInspectorateCRUDRights<EquipmentCertificate>(inspector, ((EquipmentMarkOriginFactoryCertificate)((Object)item)).EquipmentCertificate, out itemInspectorate_Id);

            if (result)
            {
                // Runs only when the certificate passes; both checks must succeed for true.
                result = new EquipmentMarkOriginFactoryValidateRightItem(_iGetOption, _optionType_Id).CheckInspectorateCRUDRights<EquipmentMarkOriginFactory>(inspector, ((EquipmentMarkOriginFactoryCertificate)((Object)item)).EquipmentMarkOriginFactory, out itemInspectorate_Id);
            }

            // The option value is read again here to pick the text: true gives the
            // centralized-mode message, false gives the other-inspectorate message.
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
        /// Meaningful after a false result from CheckInspectorateCRUDRights. Before any failure it
        /// returns the other-inspectorate text.
        /// </summary>
        public string GetErrorMessage()
        {
            return _errorMessage;
        }

        #endregion ICheckRightItem Members
    }
}
