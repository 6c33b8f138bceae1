// Stand-in for the maker's Calsaria.Mts.Database library: the base of the device class.
using System.ComponentModel;

namespace Calsaria.Mts.Database
{
    /// <summary>
    /// Base of objects kept in the device lists.
    /// </summary>
    public class CDatabase
    {
        /// <summary>
        /// Free value of the user; hidden from binding until a program makes it browsable.
        /// </summary>
        [Browsable(false)]
        public object Tag { get; set; }
    }
}
