using System;

namespace CytaRa.Models
{
    public enum DynamicColumnType { Unique, Sum, Count, Boolean }
}
