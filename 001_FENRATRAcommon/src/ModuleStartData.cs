/*
 * Holds the current module name in one process-wide static property.
 */
namespace FENRATRA.common
{
    /// <summary>
    /// 02 - ModuleStartData
    /// </summary>
    public static class ModuleStartData
    {
        public static string ModuleName { get; set; }
    }
}
