using IS.DaldeNia.Platform.Core.Data;
using System;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// A manufacturer of equipment.
    /// </summary>
    public class EquipmentOriginFactory : BaseEntity
    {
        public String Name { get; set; }
        public Boolean IsActive { get; set; }
    }

    public class EquipmentRenter : BaseEntity
    {
        public String Name { get; set; }
        public Boolean IsActive { get; set; }
    }

    /// <summary>
    /// A make of equipment, kept by another part of the program.
    /// </summary>
    public class EquipmentMark : BaseEntity
    {
    }

    public class EquipmentCertificate : BaseEntity
    {
    }

    /// <summary>
    /// Links a make to its manufacturer.
    /// </summary>
    public class EquipmentMarkOriginFactory : BaseEntity
    {
        public EquipmentMark EquipmentMark { get; set; }
        public EquipmentOriginFactory EquipmentOriginFactory { get; set; }
    }

    public class EquipmentMarkOriginFactoryCertificate : BaseEntity
    {
        public EquipmentCertificate EquipmentCertificate { get; set; }
        public EquipmentMarkOriginFactory EquipmentMarkOriginFactory { get; set; }
    }
}
