/*
 * Stands in for the chart control's list data provider: the program binds each chart to one of its
 * sample lists with "DataSource = new ListProvider(list)". A list of numbers (List<uint>,
 * List<long> ...) gives one series; a list of objects (MemoryUsage, AspRequests, WebConnections)
 * gives one series per public numeric property of the item type, in declaration order, named after
 * the property. The list is read afresh on every ReloadData, so the chart follows it as it grows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace ChartFX.WinForms.DataProviders
{
    public class ListProvider
    {
        private readonly IList list;

        public ListProvider(IList list)
        {
            this.list = list;
        }

        /// <summary>
        /// Copies the list's values into data, which the caller has emptied.
        /// </summary>
        internal void Load(ChartData data)
        {
            Type itemType = ItemType();
            if (IsNumber(itemType))
            {
                data.values.Add(list.Cast<object>().Select(ToDouble).ToList());
                data.seriesNames.Add(null);
                return;
            }
            IEnumerable<PropertyInfo> properties = itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property => property.CanRead && property.GetIndexParameters().Length == 0 && IsNumber(property.PropertyType))
                .OrderBy(property => property.MetadataToken);
            foreach (PropertyInfo property in properties)
            {
                data.values.Add(list.Cast<object>().Select(item => ToDouble(property.GetValue(item, null))).ToList());
                data.seriesNames.Add(property.Name);
            }
        }

        /// <summary>
        /// The T of an IList&lt;T&gt;, else the type of the first item.
        /// </summary>
        private Type ItemType()
        {
            Type genericList = list.GetType().GetInterfaces()
                .FirstOrDefault(type => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IList<>));
            if (genericList != null)
            {
                return genericList.GetGenericArguments()[0];
            }
            return list.Count > 0 && list[0] != null ? list[0].GetType() : typeof(object);
        }

        private static bool IsNumber(Type type)
        {
            TypeCode code = Type.GetTypeCode(type);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }

        private static double ToDouble(object value)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
