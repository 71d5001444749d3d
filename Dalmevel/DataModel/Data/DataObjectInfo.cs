/*
 * Carries the item count that a data object converter reports for a data object.
 */
using Dalmevel.DataModel.Interfaces;
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Data
{
    [ComVisible(false)]
    public class DataObjectInfo
    {
        public int ItemCount
        {
            get;
            set;
        }
    }      
}
