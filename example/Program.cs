/*
 * Drives the manufacturer business layer end to end on a throwaway SQLite database built from
 * Schema.sql. A single unit of work backs every call, and rights come from one user whose office
 * has Id 1 and code 0, the main office. The second deactivation shows how a refusal comes back as
 * an error message.
 */
using IS.DaldeNia.BLL.Equipment;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Equipment;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.IO;

// Adds one manufacturer per argument to an in-memory database as a user of the main office,
// lists them, then deactivates the first one twice.
using SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
// An in-memory SQLite database lives only on this open connection, so the schema and every later
// call must go through this one unit of work.
UnitOfWorkBase uow = new UnitOfWorkBase(connection);
// Schema.sql is read from the program's own output folder, so it must be deployed next to the
// executable.
uow.CreateCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql"))).ExecuteNonQuery();

List<UserRights> userRights = new List<UserRights> { new UserRights { Inspector = new Inspector { Inspectorate = new Inspectorate { Id = 1, Code = 0 } } } };
EquipmentOriginFactoryBLL bll = new EquipmentOriginFactoryBLL(userRights, uow);

foreach (String name in args)
{
    EquipmentOriginFactory item = bll.GetItemForCreate(new DefaultCreateParam());
    item.Name = name;
    bll.Save(item);
}

List<EquipmentOriginFactory> list = bll.GetAll(new EquipmentOriginFactoryQueryParam());
foreach (EquipmentOriginFactory item in list)
    Console.WriteLine($"{item.Id}: {item.Name}, active: {item.IsActive}");

// Stops before list[0] is read when no names were passed.
if (list.Count == 0)
    return;
ResultSave result = bll.DeactivateItem(list[0].Id);
// Reads the record back by Id to show the stored IsActive flag.
Console.WriteLine($"Deactivate {list[0].Name}: {(result.IsSuccess ? "done" : result.ErrorMessage)}, active: {bll.GetById(list[0].Id).IsActive}");
// The record is now inactive, so this call is expected to fail and print its message.
result = bll.DeactivateItem(list[0].Id);
Console.WriteLine($"Deactivate {list[0].Name} again: {(result.IsSuccess ? "done" : result.ErrorMessage)}");
