/*
 * Checks the equipment business layer and its rights checks on SQLite. Manufacturers, renters and
 * make/manufacturer links are saved, listed, edited, deleted and deactivated by a main-office user
 * and by another office's user, first with region option 172 off and then with it on. The
 * rights-check tests build their items in memory and read only the option table.
 */
using IS.DaldeNia.BLL.Equipment.Validate;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Equipment;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace IS.DaldeNia.BLL.Equipment.Tests
{
    /// <summary>
    /// Each test runs on a new in-memory database made from the shipped schema.
    /// </summary>
    public class EquipmentTests : IDisposable
    {
        /// <summary>
        /// Expected when option 172 is off and the user's office does not own the record.
        /// </summary>
        private const String OtherOfficeMessage = "Редактирование, удаление записей и операций других инспекций запрещено.";
        /// <summary>
        /// Expected when option 172 is on and the user is not in the main office.
        /// </summary>
        private const String CentralizedMessage = "Управление данными в справочнике запрещено! Включен режим централизованного ведения справочника!";

        // The main office: Id 1, code 0. Another office: Id 2, code 5.
        private static readonly List<UserRights> Main = User(1, 0);
        private static readonly List<UserRights> Other = User(2, 5);

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own connection and its
        /// own empty database.
        /// </summary>
        private readonly SqliteConnection _connection = new SqliteConnection("Data Source=:memory:");
        private readonly UnitOfWorkBase uow;

        public EquipmentTests()
        {
            // The schema must run on this same connection, because an in-memory database is not
            // shared between connections.
            uow = new UnitOfWorkBase(_connection);
            uow.CreateCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql"))).ExecuteNonQuery();
        }

        public void Dispose()
        {
            // Disposing the connection drops the in-memory database with it.
            _connection.Dispose();
        }

        /// <summary>
        /// Builds a rights list for one user whose office has the given Id and code.
        /// </summary>
        private static List<UserRights> User(Int64 id, Int32 code)
        {
            return new List<UserRights> { new UserRights { Inspector = new Inspector { Inspectorate = new Inspectorate { Id = id, Code = code } } } };
        }

        /// <summary>
        /// Turns on option 172,
        /// NamesSaveSystemOption.EquipmentOriginFactory_CentralizedMarkReference; until this row
        /// exists, the option reads as off.
        /// </summary>
        private void SetCentralized()
        {
            uow.CreateCommand("INSERT INTO RegionOption (Id, Value) VALUES (172, 1)").ExecuteNonQuery();
        }

        /// <summary>
        /// Creates the item through the given user's BLL, so that user's office owns it, and fails
        /// the test at once if the save is refused; the returned item carries its new Id.
        /// </summary>
        private EquipmentOriginFactory AddFactory(List<UserRights> user, String name)
        {
            var bll = new EquipmentOriginFactoryBLL(user, uow);
            var item = bll.GetItemForCreate(new DefaultCreateParam());
            item.Name = name;
            Assert.True(bll.Save(item).IsSuccess);
            return item;
        }

        /// <summary>
        /// Builds an unsaved link whose make and manufacturer belong to the given offices; only the
        /// offices are set, because the rights-check tests need nothing else.
        /// </summary>
        private static EquipmentMarkOriginFactory Link(Int64 markOffice, Int64 factoryOffice)
        {
            return new EquipmentMarkOriginFactory
            {
                EquipmentMark = new EquipmentMark { Inspectorate_Id = markOffice },
                EquipmentOriginFactory = new EquipmentOriginFactory { Inspectorate_Id = factoryOffice }
            };
        }

        [Fact]
        public void ManufacturerListIsSortedByNameAndFillsTheParam()
        {
            // Names are added out of order and by two offices, so an A, B, C result shows the list
            // is sorted by name and, for the main office, not limited to its own records.
            AddFactory(Main, "B");
            AddFactory(Other, "C");
            AddFactory(Main, "A");
            var param = new EquipmentOriginFactoryQueryParam();
            Assert.Equal(new[] { "A", "B", "C" }, new EquipmentOriginFactoryBLL(Main, uow).GetAll(param).Select(f => f.Name));
            // GetAll is expected to fill the param: the user's code 0, the main-office flag true,
            // a null IsSelect turned to false, and CentralizedMarkReference false while option 172
            // is off.
            Assert.Equal((0, true, false, false), (param.InspectorateCode, param.IsMain, param.IsSelect, param.CentralizedMarkReference));

            SetCentralized();
            param = new EquipmentOriginFactoryQueryParam { IsSelect = true };
            new EquipmentOriginFactoryBLL(Other, uow).GetAll(param);
            // With the option on and office code 5 asking, the code and flags follow that user,
            // and the IsSelect set by the caller stays true.
            Assert.Equal((5, false, true, true), (param.InspectorateCode, param.IsMain, param.IsSelect, param.CentralizedMarkReference));
        }

        [Fact]
        public void ManufacturerIsCreatedEditedAndDeletedBehindTheCentralizedListCheck()
        {
            var other = new EquipmentOriginFactoryBLL(Other, uow);
            var item = AddFactory(Other, "A");
            // The new item comes back active and owned by office 2, the office that created it.
            Assert.Equal((true, 2L), (item.IsActive, item.Inspectorate_Id));
            item.Name = "B";
            Assert.True(other.Save(item).IsSuccess);
            Assert.Equal("B", other.GetById(item.Id).Name);
            // With the option off, ownership decides, so the main office (Id 1) may not delete
            // office 2's record.
            Assert.Equal(OtherOfficeMessage, new EquipmentOriginFactoryBLL(Main, uow).Delete(item.Id).ErrorMessage);

            SetCentralized();
            // With the option on, ownership no longer counts: code 5 is refused, and only code 0
            // may delete.
            Assert.Equal(CentralizedMessage, other.Delete(item.Id).ErrorMessage);
            Assert.True(new EquipmentOriginFactoryBLL(Main, uow).Delete(item.Id).IsSuccess);
            // GetById is expected to give null for a deleted row.
            Assert.Null(other.GetById(item.Id));
        }

        [Fact]
        public void DeactivateItemSavesAnActiveManufacturerInactiveAndRefusesTheRest()
        {
            var bll = new EquipmentOriginFactoryBLL(Main, uow);
            Int64 id = AddFactory(Main, "A").Id;
            // An active manufacturer of the user's own office deactivates and is stored inactive.
            Assert.True(bll.DeactivateItem(id).IsSuccess);
            Assert.False(bll.GetById(id).IsActive);
            // A second call on the now inactive record fails with a message of its own, different
            // from both constants.
            Assert.Equal("Нельзя деактивировать неактивный завод-изготовитель.", bll.DeactivateItem(id).ErrorMessage);
            // At this point only one row exists, so id + 100 names no record and the call must
            // fail.
            Assert.False(bll.DeactivateItem(id + 100).IsSuccess);

            Int64 otherId = AddFactory(Other, "B").Id;
            // While the option is off, office 2's record is refused to the main office and stays
            // active.
            Assert.Equal(OtherOfficeMessage, bll.DeactivateItem(otherId).ErrorMessage);
            Assert.True(bll.GetById(otherId).IsActive);
        }

        [Fact]
        public void RentersAreSavedDeletedAndListedByOffice()
        {
            var main = new EquipmentRenterBLL(Main, uow);
            var other = new EquipmentRenterBLL(Other, uow);
            foreach (String name in new[] { "C", "A", "B" })
            {
                // C is created by the main office and A and B by office 2, so each item is owned
                // by the office of the BLL that created it. All three are then saved through the
                // main office's BLL, and each save is expected to succeed.
                var item = (name == "C" ? main : other).GetItemForCreate(new DefaultCreateParam());
                item.Name = name;
                Assert.True(main.Save(item).IsSuccess);
            }
            // Renter A keeps Inspectorate_Id 2 and starts active, even though the main office
            // saved it.
            var renter = Assert.Single(other.GetAll(new BaseQueryParam()), r => r.Name == "A");
            Assert.Equal((true, 2L), (renter.IsActive, renter.Inspectorate_Id));
            // The main office sees all three renters by name, while office 2 sees only its own A
            // and B.
            Assert.Equal(new[] { "A", "B", "C" }, main.GetAll(new BaseQueryParam()).Select(r => r.Name));
            Assert.Equal(new[] { "A", "B" }, other.GetAll(new BaseQueryParam()).Select(r => r.Name));

            renter.Name = "D";
            Assert.True(main.Save(renter).IsSuccess);
            // After the rename, office 2's list is B, D, so index 0 deletes B and leaves only D.
            Assert.True(main.Delete(other.GetAll(new BaseQueryParam())[0].Id).IsSuccess);
            Assert.Equal(new[] { "D" }, other.GetAll(new BaseQueryParam()).Select(r => r.Name));
        }

        [Fact]
        public void LinksAreSavedReadByMakeAndDeleted()
        {
            var mark = new EquipmentMark { Inspectorate_Id = 1 };
            var otherMark = new EquipmentMark { Inspectorate_Id = 1 };
            // The makes are inserted directly through SqlDAO, owned by office 1, so the links have
            // real rows to point to.
            new SqlDAO<EquipmentMark>(uow).Insert(mark);
            new SqlDAO<EquipmentMark>(uow).Insert(otherMark);
            var factory = AddFactory(Main, "A");

            var bll = new EquipmentMarkOriginFactoryBLL(Main, uow);
            var link = new EquipmentMarkOriginFactory { EquipmentMark = mark, EquipmentOriginFactory = factory };
            Assert.True(bll.Save(link).IsSuccess);
            Assert.True(bll.Save(new EquipmentMarkOriginFactory { EquipmentMark = otherMark, EquipmentOriginFactory = factory }).IsSuccess);

            // Only the link of mark comes back, with its make's Id and the manufacturer's Name
            // read from the manufacturer's own row.
            var read = Assert.Single(bll.Get(mark));
            Assert.Equal((link.Id, mark.Id, "A"), (read.Id, read.EquipmentMark.Id, read.EquipmentOriginFactory.Name));
            // A null make is expected to give an empty list, not an error.
            Assert.Empty(bll.Get(null));
            Assert.True(bll.Delete(link.Id).IsSuccess);
            Assert.Empty(bll.Get(mark));
            // Deleting one link leaves the other make's link in place.
            Assert.Single(bll.Get(otherMark));
        }

        [Fact]
        public void LinkCheckPassesOnlyWhenTheMakeAndThenTheManufacturerPass()
        {
            // Option 172 has no row in this test, so the check runs with the option off.
            var check = new EquipmentMarkOriginFactoryValidateRightItem(new RegionOptionBLL(Main, uow), 172L);
            var inspector = Other[0].Inspector;
            // The inspector belongs to office 2, and a link whose make and manufacturer are both
            // office 2 passes.
            Assert.True(check.CheckInspectorateCRUDRights(inspector, Link(2, 2), out Int64? office));
            Assert.False(check.CheckInspectorateCRUDRights(inspector, Link(3, 4), out office));
            // When both offices differ, the make's office 3 is reported, so the make is checked
            // first.
            Assert.Equal(3, office);
            Assert.False(check.CheckInspectorateCRUDRights(inspector, Link(2, 4), out office));
            // Once the make passes, the manufacturer's office 4 is reported.
            Assert.Equal(4, office);
            // An item that is not a link must throw exactly Exception, because Assert.Throws
            // rejects subclasses.
            Assert.Throws<Exception>(() => check.CheckInspectorateCRUDRights(inspector, new EquipmentMark(), out office));
        }

        [Fact]
        public void LinkCheckMessageTellsWhetherTheCentralizedListRefused()
        {
            var check = new EquipmentMarkOriginFactoryValidateRightItem(new RegionOptionBLL(Main, uow), 172L);
            Assert.False(check.CheckInspectorateCRUDRights(Other[0].Inspector, Link(3, 3), out Int64? office));
            // With the option off, the failed check reports the other-office message.
            Assert.Equal(OtherOfficeMessage, check.GetErrorMessage());

            SetCentralized();
            // With the option on, even a link owned by office 2 fails for code 5, and the message
            // switches to the centralized one.
            Assert.False(check.CheckInspectorateCRUDRights(Other[0].Inspector, Link(2, 2), out office));
            Assert.Equal(CentralizedMessage, check.GetErrorMessage());
        }

        [Fact]
        public void CertificateCheckPassesOnlyWhenTheCertificateAndThenTheLinkPass()
        {
            var check = new EquipmentMarkOriginFactoryCertificateValidateRightItem(new RegionOptionBLL(Main, uow), 172L);
            var inspector = Other[0].Inspector;
            // Wraps a link in a certificate owned by the given office.
            Func<Int64, EquipmentMarkOriginFactory, EquipmentMarkOriginFactoryCertificate> certificate = (office, link) =>
                new EquipmentMarkOriginFactoryCertificate { EquipmentCertificate = new EquipmentCertificate { Inspectorate_Id = office }, EquipmentMarkOriginFactory = link };
            Assert.True(check.CheckInspectorateCRUDRights(inspector, certificate(2, Link(2, 2)), out Int64? office));
            Assert.False(check.CheckInspectorateCRUDRights(inspector, certificate(3, Link(4, 4)), out office));
            // The certificate's office 3 is reported over the link's office 4, so the certificate
            // is checked before its link.
            Assert.Equal(3, office);
            Assert.False(check.CheckInspectorateCRUDRights(inspector, certificate(2, Link(2, 4)), out office));
            // The certificate passes, and the office 4 of the link's manufacturer is reported.
            Assert.Equal(4, office);
            // A bare link given to the certificate check is expected to throw Exception.
            Assert.Throws<Exception>(() => check.CheckInspectorateCRUDRights(inspector, Link(2, 2), out office));
        }
    }
}
