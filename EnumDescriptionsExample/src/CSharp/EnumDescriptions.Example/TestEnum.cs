/*
 * Defines sample values numbered 0 to 6, some with DescriptionAttribute text and some without.
 */
using System.ComponentModel;

namespace EnumDescripions.Example
{
    enum TestEnum
    {
        [Description("Not Operational")]
        Nop = 0,

        /// <summary>
        /// Installation, Configuration and Uninstall have no Description attribute.
        /// </summary>
        Installation = 1,

        [Description("System Set-up")]
        SystemSetup = 2,

        [Description("Import / Export")]
        ImportExport = 3,

        Configuration = 4,

        [Description ("Help and Documentation")]
        Help = 5,

        Uninstall = 6
    }
}
