// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// The caller's connection, opened if closed, which every DAO on this unit of work uses.
    /// </summary>
    public class UnitOfWorkBase
    {
        private readonly DbConnection _connection;

        public UnitOfWorkBase(DbConnection connection)
        {
            _connection = connection;
            if (_connection.State == ConnectionState.Closed)
                _connection.Open();
        }

        /// <summary>
        /// A command on this connection whose parameters @p0, @p1, ... take the given values.
        /// </summary>
        public DbCommand CreateCommand(String sql, params Object[] values)
        {
            DbCommand command = _connection.CreateCommand();
            command.CommandText = sql;
            for (Int32 i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }

    public interface IAbstractDAO<T>
    {
        /// <summary>
        /// Null when there is no such row.
        /// </summary>
        T GetById(Int64 id);

        /// <summary>
        /// Sets the item's Id.
        /// </summary>
        void Insert(T item);

        void Update(T item);

        void Delete(Int64 id);
    }

    public interface IAbstractGetAllDAO
    {
        IList GetAll(BaseQueryParam param, SortingValue sortingValue);
    }

    public class DAOFactory
    {
        private readonly UnitOfWorkBase _uow;

        public DAOFactory(UnitOfWorkBase uow)
        {
            _uow = uow;
        }

        public TInterface GetDAO<TDAO, TInterface>() where TDAO : TInterface
        {
            return (TInterface)Activator.CreateInstance(typeof(TDAO), _uow);
        }
    }

    /// <summary>
    /// The shared SQL base of the product's DAOs. The table is named after T; each property of T is
    /// the column of that name, and a property holding another entity is the column Name_Id, read
    /// back filled from that entity's row.
    /// </summary>
    public class SqlDAO<T> : IAbstractDAO<T> where T : BaseEntity, new()
    {
        protected readonly UnitOfWorkBase uow;

        private static readonly PropertyInfo[] _fields = typeof(T).GetProperties().Where(p => p.Name != "Id").ToArray();

        private static readonly String[] _columns = _fields.Select(p => IsEntity(p.PropertyType) ? p.Name + "_Id" : p.Name).ToArray();

        public SqlDAO(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        public T GetById(Int64 id)
        {
            return Select("Id = @p0", "Id", id).FirstOrDefault();
        }

        public void Insert(T item)
        {
            String parameters = String.Join(", ", _fields.Select((p, i) => "@p" + i));
            item.Id = Convert.ToInt64(uow.CreateCommand($"INSERT INTO {typeof(T).Name} ({String.Join(", ", _columns)}) VALUES ({parameters}) RETURNING Id", Values(item)).ExecuteScalar());
        }

        public void Update(T item)
        {
            String set = String.Join(", ", _columns.Select((c, i) => $"{c} = @p{i}"));
            uow.CreateCommand($"UPDATE {typeof(T).Name} SET {set} WHERE Id = @p{_fields.Length}", Values(item).Append(item.Id).ToArray()).ExecuteNonQuery();
        }

        public void Delete(Int64 id)
        {
            uow.CreateCommand($"DELETE FROM {typeof(T).Name} WHERE Id = @p0", id).ExecuteNonQuery();
        }

        /// <summary>
        /// Only the param's office when it names one, sorted by the SortingValue's column.
        /// </summary>
        public IList GetAll(BaseQueryParam param, SortingValue sortingValue)
        {
            if (param.inspectorate_Id.HasValue)
                return Select("Inspectorate_Id = @p0", sortingValue.Column, param.inspectorate_Id);
            return Select("1 = 1", sortingValue.Column);
        }

        protected List<T> Select(String where, String orderBy, params Object[] values)
        {
            List<Object[]> rows = new List<Object[]>();
            using (DbDataReader reader = uow.CreateCommand($"SELECT Id, {String.Join(", ", _columns)} FROM {typeof(T).Name} WHERE {where} ORDER BY {orderBy}", values).ExecuteReader())
                while (reader.Read())
                {
                    Object[] row = new Object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }

            // Referenced entities are read once the reader is closed.
            List<T> items = new List<T>();
            foreach (Object[] row in rows)
            {
                T item = new T { Id = Convert.ToInt64(row[0]) };
                for (Int32 i = 0; i < _fields.Length; i++)
                    _fields[i].SetValue(item, ReadValue(_fields[i].PropertyType, row[i + 1]));
                items.Add(item);
            }
            return items;
        }

        private Object ReadValue(Type type, Object value)
        {
            if (value is DBNull)
                return null;
            if (IsEntity(type))
                return ((dynamic)Activator.CreateInstance(typeof(SqlDAO<>).MakeGenericType(type), uow)).GetById(Convert.ToInt64(value));
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type);
        }

        private static Object[] Values(T item)
        {
            return _fields.Select(p => p.GetValue(item)).Select(value => value is BaseEntity entity ? entity.Id : value).ToArray();
        }

        private static Boolean IsEntity(Type type)
        {
            return typeof(BaseEntity).IsAssignableFrom(type);
        }
    }
}
