// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
using System;

namespace IS.DaldeNia.Platform.Core.Data
{
    public abstract class BaseEntity
    {
        /// <summary>
        /// 0 until the record is inserted.
        /// </summary>
        public Int64 Id { get; set; }

        /// <summary>
        /// The inspection office that owns the record.
        /// </summary>
        public Int64? Inspectorate_Id { get; set; }
    }

    /// <summary>
    /// An inspection office; code 0 is the main office.
    /// </summary>
    public class Inspectorate
    {
        public Int64 Id { get; set; }
        public Int32? Code { get; set; }
    }

    /// <summary>
    /// The signed-in user.
    /// </summary>
    public class Inspector
    {
        public Inspectorate Inspectorate { get; set; }
    }

    public class UserRights
    {
        public Inspector Inspector { get; set; }
    }
}
