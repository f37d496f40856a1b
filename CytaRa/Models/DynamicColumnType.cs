/*
 * Lists the ways a dynamic column can aggregate values; Default aliases Unique (0) and SumBasic
 * aliases Sum (1).
 */
using System;

namespace CytaRa.Models
{
    public enum DynamicColumnType { Unique, Sum, Count, Boolean, SumAdvanced, BasedSalesOrderQuantity, BasedSalesOrderPalletsQuantity, BasedProductPackagingQuantityNumberPacks, BasedProductPackagingQuantity, Default = Unique, SumBasic = Sum }
}
