/*
 * Maps each DynamicColumnType value to a Portuguese display name for the interface, falling back
 * to the enum's identifier for any value that has no entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CytaRa.Models;

namespace CytaRa.Sage50c
{
    public static class EnumHelper
    {
        /// <summary>
        /// A kind missing from this table still appears in the result, under its identifier name.
        /// </summary>
        private static readonly Dictionary<DynamicColumnType, string> DynamicColumnTypeNames = new Dictionary<DynamicColumnType, string>
        {
            { DynamicColumnType.Unique, "Único" },
            { DynamicColumnType.Sum, "Soma" },
            { DynamicColumnType.Count, "Contagem" },
            { DynamicColumnType.Boolean, "Sim/Não" },
            { DynamicColumnType.SumAdvanced, "Soma avançada" },
            { DynamicColumnType.BasedSalesOrderQuantity, "Quantidade da encomenda" },
            { DynamicColumnType.BasedSalesOrderPalletsQuantity, "Paletes da encomenda" },
            { DynamicColumnType.BasedProductPackagingQuantityNumberPacks, "Número de embalagens do artigo" },
            { DynamicColumnType.BasedProductPackagingQuantity, "Quantidade por embalagem do artigo" },
        };

        /// <summary>Each kind of dynamic column with its name in the add-in's language.</summary>
        public static Dictionary<DynamicColumnType, string> GetEnumLocalizedValues()
        {
            // Distinct keeps ToDictionary from throwing on a duplicate key when two enum names
            // share one value; the order follows Enum.GetValues, which sorts by underlying value.
            return Enum.GetValues(typeof(DynamicColumnType)).Cast<DynamicColumnType>().Distinct()
                .ToDictionary(t => t, t => DynamicColumnTypeNames.TryGetValue(t, out string name) ? name : t.ToString());
        }
    }
}
