/*
 * Orders KeyAction items for sorting, either by one property read through a PropertyDescriptor or,
 * when none is given, by the items themselves. Descending reverses the order. The parameterless
 * constructor means no property and Ascending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BELNEZO.Core.Terminal
{
    public class KeyActionComparer : System.Collections.Generic.IComparer<KeyAction>
    {
        private const string ArgumentsMustBeOfKeyActionType = "Arguments must be of KeyAction type";
        private const ListSortDirection defaultSortDirection = ListSortDirection.Ascending;
        /// <summary>
        /// A null property is what makes Compare fall back to CompareObjects.
        /// </summary>
        private const PropertyDescriptor defaultSortProperty = null;
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;
        public KeyActionComparer()
            : this(defaultSortProperty, defaultSortDirection)
        {
            
        }
        public KeyActionComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            this.sortProperty = property;
            this.sortDirection = direction;
        }
        public PropertyDescriptor SortPropertyCore
        {
            get
            {
                return sortProperty;
            }
        }
        public ListSortDirection SortDirectionCore
        {
            get
            {
                return sortDirection;
            }
        }

        /// <summary>
        /// Null items throw ArgumentException. Descending multiplies by -1, so 3 becomes -3 and 0
        /// stays 0.
        /// </summary>
        public virtual int Compare(KeyAction x, KeyAction y)
        {
            int result = 0;

            // Check for if x and y are null
            if (x == null || y == null)
            {
                throw new ArgumentException(ArgumentsMustBeOfKeyActionType);
            }

            if (sortProperty == null)
            {
                result = CompareObjects(x, y);
            }
            else
            {
                // Get property values
                object xValue = sortProperty.GetValue(x);
                object yValue = sortProperty.GetValue(y);

                result = CompareValues(xValue, yValue);
            }
            if (sortDirection == ListSortDirection.Descending)
                return result * -1;
            else
                return result;
        }
        /// <summary>
        /// Uses IComparable on x, or else on y with the arguments swapped. If neither implements it
        /// the result is 0, and the pair counts as equal.
        /// </summary>
        private int CompareObjects(object xValue, object yValue)
        {
            int result = 0;

            if (xValue is IComparable)
                result = ((IComparable)xValue).CompareTo(yValue);
            else if (yValue is IComparable)
                result = ((IComparable)yValue).CompareTo(xValue);

            return result;
        }
        /// <summary>
        /// Works like CompareObjects but adds a string fallback: unequal non-comparable values
        /// compare by ToString, so values printing "B" and "A" give a positive result. Equal
        /// values, including two nulls, give 0.
        /// </summary>
        private int CompareValues(object xValue, object yValue)
        {
            int result = 0;

            if (xValue is IComparable)
                result = ((IComparable)xValue).CompareTo(yValue);
            else if (yValue is IComparable)
                result = ((IComparable)yValue).CompareTo(xValue);
            else if (!object.Equals(xValue, yValue))
                result = xValue.ToString().CompareTo(yValue.ToString());

            // not comparable, compare ToString
            return result;
        }

    }
}
